/*
 * Moves the company-library folders and documents picked on the client into one destination folder
 * chosen from a drop-down. On first load the drop-down is filled with every folder's full
 * backslash path, and Save is enabled only for users with the library-modify right. On save,
 * pipe-separated keys from a hidden field are loaded and split into folders and documents, and a
 * FolderNode tree is built with a key-to-node dictionary. Moves into the folder itself or one of
 * its descendants are rejected, clashing names get a numeric suffix, documents are moved before
 * folders, and the dialog closes with a refresh signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee;

public partial class Dialogs_CompanyLibrary_MoveCompanyLibItem : Valraria.Employee.MaxData, IRequiresSessionState
{
	private Valraria.Administrator.StrResourceMgr m_StrResMgr;

	#region methods
	/// <summary>
	/// method to replace the strings on the interface with the 
	/// correct language resource strings.
	/// </summary>
	private void SetInterfaceStrings()
	{
		Title = HeaderTitleLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_CLIB_MoveTo");

		imgLinkSave.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
		imgLinkCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

		lblPropTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_CLIB_FolderProps");
		lblFolderTitle.Text = this.m_StrResMgr.GetString(-1, "GEN_CLIB_FolderName") + ":";

		hidConfirmMsg.Value = this.m_StrResMgr.GetString(-1, "MSG_CLIB_MULTI_MOVE_CONFIRM");
	}
	#endregion

	#region Event handlers

	protected void Page_Load(object sender, EventArgs e)
	{
		m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		if (!Page.IsPostBack)
		{
			SetInterfaceStrings();
			this.imgLinkSave.Enabled = ((User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value;

			CompanyLibAccess ca = Master.CreateCompanyLibAccess(LoginString);
			AddFolderToDropdownList(ca, null, null);
		}
	}

	/// <summary>
	/// Fills the list depth-first, so each folder is followed by its subfolders, with siblings
	/// sorted by name ignoring case. For example, top-level folders "B" and "a", where "a" holds
	/// "x", give the order a, a\x, B. Each item's value is the folder key.
	/// </summary>
	private void AddFolderToDropdownList(CompanyLibAccess ca, string folderKey, string parentFullName)
	{
		CompanyLibInfoList fl = ca.ReadFolderList(folderKey);
		List<CompanyLibInfo> cl = new List<CompanyLibInfo>();
		foreach (CompanyLibFolderInfo fi in fl)
		{
			cl.Add(fi);
		}
		cl.Sort(FolderNode.CompareFolderByName);
		foreach (CompanyLibFolderInfo fi in cl)
		{
			string name = null;
			if (String.IsNullOrEmpty(parentFullName))
			{
				name = String.Format("{0}", fi.Name.Value);
			}
			else
			{
				name = String.Format(@"{0}\{1}", parentFullName, fi.Name.Value);
			}
			ListItem item = new ListItem(name, fi.Key);
			item.Attributes.Add("title", name);
			ddlFolderList.Items.Add(item);
			AddFolderToDropdownList(ca, fi.Key, name);
		}
	}

	protected override void OnInit(EventArgs e)
	{
		base.OnInit(e);
		this.OpenDB();
	}

	protected void imgLinkSave_OnClick(object sender, EventArgs e)
	{
		// The right is checked again on postback; without it the click returns without moving
		// anything or showing a message.
		if (!((User)Session["loggedInUser"]).Rights.CompanyLibraryModify.Value)
		{
			return;
		}
		try
		{
			CompanyLibAccess ca = Master.CreateCompanyLibAccess(LoginString);

			string selNodeKeys = hidSelNodeKeys.Value;
			// Empty entries are dropped, so "k1|k2||" yields two keys; each key is URL-decoded
			// before it is looked up.
			string[] itemKeyArray = selNodeKeys.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			// Load the objects to be moved and separate folder and file items
			CompanyLibInfoList fls = new CompanyLibInfoList();
			CompanyLibInfoList dls = new CompanyLibInfoList();
			foreach (string itemKey in itemKeyArray)
			{
				try
				{
					// An item whose lookup throws is left out silently, and the remaining items
					// are still moved.
					CompanyLibInfo ci = ca.ReadList(Search.KEY(Server.UrlDecode(itemKey)))[0];
					if (ci.DataType == LibraryDataType.Folder)
					{
						fls.Add(ci);
					}
					else
					{
						dls.Add(ci);
					}
				}
				catch
				{ }
			}

			// Filled by LoadFolderTree with every folder's key; a key missing from it throws, and
			// that error ends up in the validator.
			Dictionary<string, FolderNode> nodeDict = new Dictionary<string, FolderNode>();
			// Store the keys of the folders to be moved
			List<string> mfnl = new List<string>();
			// Store the names of the items in the destination folder
			List<string> fndl = new List<string>();
			// Load folder tree from the database
			FolderNode root = FolderNode.LoadFolderTree(ca, nodeDict);
			foreach (CompanyLibFolderInfo fi in fls)
			{
				mfnl.Add(fi.Key);
			}
			// Names already in the destination; each moved item's name is added too, so two moved
			// items cannot end up with the same name.
			foreach (CompanyLibInfo ci in ca.ReadList(ddlFolderList.SelectedValue, null))
			{
				fndl.Add(ci.Name.Value);
			}

			FolderNode dest = nodeDict[ddlFolderList.SelectedValue];

			// Every folder is checked before anything moves, so one invalid folder cancels the
			// whole operation.
			foreach (CompanyLibInfo fi in fls)
			{
				FolderNode targetFolder = nodeDict[fi.Key];
				if (targetFolder.Key == dest.Key
					|| dest.IsAncestorNode(targetFolder))
				{
					throw new Exception("Folder cannot be moved to itself or its child folder.");
				}
			}

			foreach (CompanyLibDocInfo di in dls)
			{
				// Documents already in the destination are skipped; the key comparison ignores
				// case.
				if (String.Compare(di.ParentFolder, dest.Key, true) == 0)
					continue;

				bool moveInFolderTree = false;
				string parentFolderKey = di.ParentFolder;
				// Walks up the parents; if any of them is a folder being moved, the document goes
				// with that folder and is not moved on its own.
				while (parentFolderKey != null
						&& parentFolderKey != root.Key)
				{
					if (mfnl.Contains(parentFolderKey))
					{
						moveInFolderTree = true;
						break;
					}
					parentFolderKey = nodeDict[parentFolderKey].ParentNode.Key;
				}
				if (!moveInFolderTree)
				{
					CompanyLibDocInfo doc = di;
					int nextId = 1;
					string origName = di.Name.Value;
					// Matching ignores case. If "Report" and "Report 1" already exist, the name
					// becomes "Report 2".
					while (FolderNode.ContainItem(fndl, di.Name.Value))
					{
						di.Name.Value = String.Format("{0} {1}", origName, nextId++);
					}
					if (String.Compare(origName, di.Name.Value, true) != 0)
					{
						// A fresh document record is read before the new name is applied and
						// saved, and that record is then used for the move.
						doc = ca.ReadDocumentInfo(di.Key);
						doc.Name.Value = di.Name.Value;
						ca.Update(doc);
					}
					ca.Move(doc, dest.Key);
					fndl.Add(doc.Name.Value);
				}
			}
			foreach (CompanyLibFolderInfo di in fls)
			{
				if (String.Compare(di.ParentFolder, dest.Key, true) == 0)
					continue;
				// A folder whose ancestor folder is also being moved travels with that folder.
				if (mfnl.Any(k => nodeDict[di.Key].IsAncestorNode(nodeDict[k])))
					continue;

				int nextId = 1;
				string origName = di.Name.Value;
				while (FolderNode.ContainItem(fndl, di.Name.Value))
				{
					di.Name.Value = String.Format("{0} {1}", origName, nextId++);
				}
				if (String.Compare(origName, di.Name.Value, true) != 0)
				{
					ca.Update(di);
				}
				ca.Move(di, dest.Key);
				fndl.Add(di.Name.Value);
			}
			// Reached only when nothing threw; the return value tells the opener to refresh.
			ClientScript.RegisterStartupScript(GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='refresh'; window.close();"));
		}
		catch (Exception ex)
		{
			// Moves done before the exception stay in place; only the message is shown.
			vcmError.ErrorMessage = ex.Message;
			vcmError.IsValid = false;
		}
	}
	#endregion
}

/// <summary>
/// In-memory folder tree; ParentNode links let ancestor checks walk upward without further database
/// reads.
/// </summary>
class FolderNode
{
	public string Name;
	public string Key;
	public FolderNode ParentNode;
	public List<FolderNode> ChildNodes;
	public CompanyLibFolderInfo FolderInfo;
	public FolderNode()
	{
		Name = Key = null;
		ParentNode = null;
		FolderInfo = null;
		ChildNodes = new List<FolderNode>();
	}
	public FolderNode(CompanyLibFolderInfo fi, FolderNode parentNode)
		: this()
	{
		Name = fi.Name.Value;
		Key = fi.Key;
		ParentNode = parentNode;
		FolderInfo = fi;
	}

	public static bool ContainItem(List<string> nameList, string name)
	{
		foreach (string item in nameList)
		{
			if (String.Compare(name, item, true) == 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// A null entry sorts before a non-null one; names compare ignoring case.
	/// </summary>
	public static int CompareFolderByName(CompanyLibInfo x, CompanyLibInfo y)
	{
		if (x == null && y != null)
		{
			return -1;
		}
		if (x != null && y == null)
		{
			return 1;
		}
		if (x == null && y == null)
		{
			return 0;
		}
		return String.Compare(x.Name.Value, y.Name.Value, true);
	}

	/// <summary>
	/// Returns true when node is a strict ancestor of this node; the node itself does not count.
	/// Keys are compared case-sensitively here.
	/// </summary>
	public bool IsAncestorNode(FolderNode node)
	{
		for (FolderNode n = ParentNode; n != null; n = n.ParentNode)
		{
			if (n.Key == node.Key)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Recurses through every subfolder; each node is added to nodeDict, and a duplicate key makes
	/// Dictionary.Add throw.
	/// </summary>
	public static void AddSubFolders(CompanyLibAccess ca, FolderNode parentNode, Dictionary<string, FolderNode> nodeDict)
	{
		CompanyLibInfoList lst;
		if (parentNode == null)
		{
			lst = ca.ReadFolderList(null);
		}
		else
		{
			lst = ca.ReadFolderList(parentNode.Key);
		}

		FolderNode newNode;
		foreach (CompanyLibFolderInfo fi in lst)
		{
			newNode = new FolderNode(fi, parentNode);
			if (parentNode != null)
			{
				parentNode.ChildNodes.Add(newNode);
			}

			if (nodeDict != null)
			{
				nodeDict.Add(newNode.Key, newNode);
			}
			AddSubFolders(ca, newNode, nodeDict);
		}
	}

	public static FolderNode LoadFolderTree(CompanyLibAccess ca)
	{
		return LoadFolderTree(ca, null);
	}
	
	/// <summary>
	/// The synthetic root has a null key, so the top-level folders are read first; only the first
	/// top-level folder is returned, or null if there are none.
	/// </summary>
	public static FolderNode LoadFolderTree(CompanyLibAccess ca, Dictionary<string, FolderNode> nodeDict)
	{
		FolderNode root = new FolderNode();
		AddSubFolders(ca, root, nodeDict);
		if (root != null && root.ChildNodes.Count > 0)
		{
			return root.ChildNodes[0];
		}
		return null;
	}
}
