/*
 * Shows the user-defined-field (UDF) setup tab as a tree and prepares setups for editing. On first
 * load and on refresh, LoadUDFList reads the setup list for the client type named by the current
 * tab's upper-cased ID. It sorts the list and nests each setup under the folder named by its
 * ParentFolder key, below a root labelled with the session's database name. Each node value is a
 * two-letter type code, '@' and the setup key; selecting a node splits that value, and StartEdit
 * either creates a blank setup of that type or reads the stored one (optionally as a copy) into
 * session state for WriteToDatabase. LoadUDFList stores the client code in Session["UdfClient"],
 * and the reads, name checks and writes all branch on it, so it must run first.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Administrator;

public partial class Dialogs_TabbedDialogs_Tabs_SetupUdfTab : MaxContentControl
{
    const string UdfItemSessionVarID = "UdfItemStorage";

    /// <summary>
    /// Taken from session on every Page_Load; the validation helpers format their messages with it,
    /// so they need Page_Load to have run first.
    /// </summary>
    private StrResourceMgr m_StrResMgr = null;

    /// <summary>
    /// Pairs a tree node with the collection shown under it and a display name. The text-based
    /// constructors make a node that expands rather than selects when clicked. The node-wrapping
    /// constructor leaves ItemName unset, and the default one leaves every field null.
    /// </summary>
    private class RootNode
    {
        public TreeNode Node;
        public CollectionBase MemberList;
        public string ItemName;
        public RootNode(string NodeText, string NodeValue, CollectionBase Members)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = NodeText;
        }
        public RootNode(string NodeText, string NodeValue, CollectionBase Members, string ItemDisplayName)
        {
            Node = new TreeNode(NodeText, NodeValue);
            Node.SelectAction = TreeNodeSelectAction.Expand;
            MemberList = Members;
            ItemName = ItemDisplayName;
        }
        public RootNode(TreeNode ExistingNode, CollectionBase Members)
        {
            Node = ExistingNode;
            MemberList = Members;
        }
        public RootNode()
        {
            Node = null;
            MemberList = null;
        }
    }

    /// <summary>
    /// Refresh controls displayed by tab
    /// </summary>
    public override void RefreshContent()
    {
        base.RefreshContent();
        //force fresh populate of UDF tree and highlight of UDF last viewed by this user
        LastSelectedKey = CurrentSelectedTreeNodeValuePath.Value;
        // Resets the selection to a bare folder code; PopulateUdfTreeBranch replaces it with the
        // first top-level node's path if the list has any top-level setup.
        CurrentSelectedTreeNodeValuePath.Value = "FO@";
        LoadUDFList(this.TabDialog.CurrentTab.ID.ToUpper());
    }

    /// <summary>
    /// Process custom events triggered by the client-side script
    /// </summary>
    protected void HiddenPostbackButton_Click(object sender, EventArgs e)
    {
        // LastSelectedKey was cleared in Page_Load, so this reload re-expands only a newly
        // inserted setup, not a previous selection.
        LoadUDFList(this.TabDialog.CurrentTab.ID.ToUpper());
    }


    /// <summary>
    /// Holds the value path captured by RefreshContent for a single request; cleared in Page_Load
    /// and again once the matching setup has been found.
    /// </summary>
    string LastSelectedKey = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
		// Cleared on every request so a selection captured by an earlier refresh is not reapplied.
		LastSelectedKey = string.Empty;

        // The session must already hold the resource manager; GetString is called on it directly
        // in the next lines.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        lblName.Text = m_StrResMgr.GetString(-1, "FLD_UDF_NAME");
        lblType.Text = m_StrResMgr.GetString(-1, "FLD_UDF_TYPE");
        lblReqBy.Text = m_StrResMgr.GetString(-1, "FLD_UDF_REQ_BY");

		// Exposes the client IDs of the hidden fields and the postback button as global script
		// variables so the client-side tree and edit scripts can find them; each block has its own
		// key, so each is emitted once per page.
		Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentSelectedTreeNodeValuePath", "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";", true);
		Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerHiddenPostbackButton", "var HiddenPostbackButton=\"" + HiddenPostbackButton.ClientID + "\";", true);
		// Double quotes in the localized message are backslash-escaped so the text stays inside
		// the script string literal.
		Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerUnableDeleteMessage", "var UnableDeleteMessage = \"" + m_StrResMgr.GetString(-1, "MSG_SETUP_UDF_DEL_UNABLE").Replace("\"", "\\\"") + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerHiddenNewlyCreatedItemValue", "var hidNewlyCreatedNode=\"" + hidNewlyCreatedNode.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerFieldsInFormulas", "var FieldsInFormulas=\"" + FieldsInFormulas.ClientID + "\";", true);

        EnableDisableControlsForUserRights(false);

        // The tree is built only on the first request; postbacks keep the view-state tree unless
        // RefreshContent or the hidden button reloads it.
        if (!IsPostBack)
        {
			LoadUDFList(TabDialog.CurrentTab.ID.ToUpper());
            MainUdfPanel.Visible = true; 
        }
    }

    #region LoadUDFList

    /// <summary>
    /// Builds the whole tree for one client type: reads its setups, reorders them, records which
    /// ones formulas use, then renders the root and branches. type must be one of the five codes in
    /// the switch; any other value leaves udflist null and the loop below throws.
    /// </summary>
    private void LoadUDFList(string type)
    {
        UdfTreeView.RootNodeStyle.CssClass = "toolbar_text_bold";
        UdfTreeView.NodeStyle.CssClass = "toolbar_text";
        UdfTreeView.HoverNodeStyle.Font.Underline = true;

		UdfSetupList udflist = null;
        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
		udfAccess.GetLoggedInUser(Session["loginString"].ToString());

        // Stays empty for USER, which makes the formula-usage check below skip every setup.
        string clientKey = "";
        switch ((type))
        {
            case "AB":
                udflist = udfAccess.ReadAbEntryUdfSetupList();
                Session["UdfClient"] = "AB";
                clientKey = new AbEntry().Key;
                break;
            case "OPP":
                udflist = udfAccess.ReadOpportunityUdfSetupList();
                Session["UdfClient"] = "OPP";
                clientKey = new Opportunity().Key;
                break;
            case "CS":
                udflist = udfAccess.ReadCSCaseUdfSetupList();
                Session["UdfClient"] = "CS";
                clientKey = new CSCase().Key;
                break;
            case "CAM":
                udflist = udfAccess.ReadCampaignUdfSetupList();
                Session["UdfClient"] = "CAM";
                clientKey = new AutomatedCampaign().Key;
                break;
            case "USER":
                udflist = udfAccess.ReadUserUdfSetupList();
                Session["UdfClient"] = "USER";
                break;
        }

        // Keys are strings, so setups order by the text of AlternateSortValue followed by the
        // name, not by numeric value.
        SortedList list = new SortedList();
		foreach (UdfSetup setup in udflist)
		{
			string key = setup.AlternateSortValue.ToString() + setup.Name.ToString();
			// Appending 'A' until the key is free keeps every setup: two setups that both produce
			// 'Age' stay, the second under 'AgeA'.
			while (list.ContainsKey(key))
				key += "A"; //same value for different fields. can occur - eg. empty string - so disambiguate
			list.Add(key, setup);
		}
		// The list is emptied and refilled in sorted order because PopulateUdfTreeBranch walks it
		// in order, so siblings come out sorted.
		udflist.Clear();
		string formulaFields = "";
		foreach (UdfSetup setup in list.Values)
		{
			udflist.Add(setup);
			// Formula usage is checked only when the client type has an entity key. The result is
			// stored as ',k1,k2,' so that searching for ',k1,' cannot match part of another key.
			if ((0 < clientKey.Length) && udfAccess.IsFieldInUseByFormulas(setup.Key, clientKey))
			{
				formulaFields += setup.Key.ToString();
				formulaFields += ",";
			}
		}
		if (0 < formulaFields.Length)
		{
			formulaFields = "," + formulaFields;
			FieldsInFormulas.Value = formulaFields;
		}
		else
		{
			FieldsInFormulas.Value = "";
		}

		UdfTreeView.Nodes.Clear();

        string DBDisplayName;

        // The display name must be a string in session. Characters such as &, =, ?, |, % and
        // backslash are removed. The two double-space passes turn runs of up to four spaces into
        // one, and the result is HTML-encoded because it is placed in node markup.
        DBDisplayName = Session["DBDisplayName"] as string;
        DBDisplayName = Server.HtmlEncode(
            DBDisplayName.Replace("&", "")
                         .Replace("=", "")
                         .Replace("?", "")
                         .Replace("|", "")
                         .Replace("%", "")
                         .Replace("\\", "")
                         .Replace("  ", " ")
                         .Replace("  ", " "));

		// Clicking the root clears both hidden fields, so no setup counts as selected or newly
		// created.
		string getRootAction = "document.getElementById(CurrentSelectedTreeNodeValuePath).value = ''; document.getElementById(hidNewlyCreatedNode).value = '';";

		TreeNode treeNode = new TreeNode("<span onclick=\"" + getRootAction + "\"><img border=0 src=\"../../images/Content/UDFs/ICO_UDF_folder_16.gif\"/>&nbsp" + "[" + DBDisplayName + "]" + "</span>");
		treeNode.Expanded = true;
		treeNode.ShowCheckBox = false;

		Valraria.Data.UserAccess ua = this.TabDialog.Master.CreateUserAccess(this.TabDialog.LoginString);
		// The recursion starts at folder key '' and level 0, so top-level setups are those whose
		// ParentFolder is empty.
		PopulateUdfTreeBranch(ua, udflist, "", treeNode, 0, true);
		UdfTreeView.Nodes.Add(treeNode);
	}

	/// <summary>
	/// Produces the markup used as a node's text. An outer div carries the node value and the
	/// deletable flag for the client selection script, followed by a name column narrowed by
	/// indentation and then the type and requested-by columns. The label width shrinks 20px per
	/// level to keep columns aligned: level 3 gives 245-60=185px; from level 12 on it is a fixed
	/// 5px.
	/// </summary>
	private static string MakeUdfTableNode(System.Web.HttpServerUtility Server, Valraria.Data.UserAccess ua, UdfSetup setup, TreeNode treeNode, int level, bool clickable)
	{
        int labelwidth = 245;
        int indentwidth = 20; //fixed ident width

        if ((level * indentwidth) < labelwidth)
            labelwidth -= (level * indentwidth);
        else
            labelwidth = 5;

        // bool.ToString() gives 'True' or 'False', which is lowered to a JavaScript literal for
        // the script call.
        string deletable = setup.Deletable.ToString().ToLower();
        string selectTreeViewTableNodeAction = string.Format("if (selectTreeViewTableNode) selectTreeViewTableNode(this,'{0}', {1});", treeNode.Value, deletable);

        string treeNodeCssClass = "AspNet-TreeView";

        if (treeNode.Selected)
            treeNodeCssClass += " AspNet-TreeView-Selected";

        string clickableAttrib = string.Empty;
        // Only clickable nodes get an onclick on their inner spans that also opens the editor with
        // the setup key; the outer div selects the node in every case.
        if (clickable)
            clickableAttrib = string.Format(" onclick=\"{0};return editUdf('{1}');\"", selectTreeViewTableNodeAction, setup.Key);

		string grayItem = string.Empty;
		// Inactive setups get an extra class so they display grayed.
		if (setup.Inactive.Value)
            grayItem = " grayItem";

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("<div key=\"{3}\" deletable=\"{4}\" class=\"{0}{1}\" style=\"cursor:pointer;height:16px;padding:2px;\" onclick=\"{2};return false;\">", 
            treeNodeCssClass, grayItem, selectTreeViewTableNodeAction, treeNode.Value,deletable);
		sb.AppendFormat("<div style='float:left;width:{0}px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=\"underline\";' onmouseout='this.style.textDecoration=\"\";'>", 
            labelwidth);
        // Only the name is HTML-encoded here; the type text is a fixed label, and the requested-by
        // name is encoded inside its own helper.
        sb.AppendFormat("<span{0}>{1}<span style=\"white-space:nowrap;\">{2}</span></span>", clickableAttrib, GetImageTag(setup), Server.HtmlEncode(setup.Name.Value));

		sb.AppendFormat("</div>{0}{1}</table>", GetTypeCell(setup, clickableAttrib), GetRequestedByCell(ua, setup, clickableAttrib));

		return sb.ToString();
	}

	/// <summary>
	/// Maps the exact runtime type to an icon name, so a subclass of these types matches no branch.
	/// Mandatory non-folder setups use the '_mandatory' variant; for example, a mandatory date
	/// setup gives ICO_UDF_date_mandatory_16.gif.
	/// </summary>
	private static string GetImageTag(UdfSetup setup)
	{
		string strPath = "";

		if (setup.GetType() == typeof(UdfSetupAlphanumeric))
		{
			strPath = "alphanumeric";
		}
		else if (setup.GetType() == typeof(UdfSetupNumeric))
		{
			strPath = "numeric";
		}
		else if (setup.GetType() == typeof(UdfSetupDate))
		{
			strPath = "date";
		}
		else if (setup.GetType() == typeof(UdfSetupTable))
		{
			strPath = "table";
		}
		else if (setup.GetType() == typeof(UdfSetupYesNoTable))
		{
			strPath = "yesno";
		}
		else if (setup.GetType() == typeof(UdfSetupFolder))
		{
			strPath = "folder";
		}
		else if (setup.GetType() == typeof(UdfSetupAlphanumericFormula) ||
			setup.GetType() == typeof(UdfSetupNumericFormula) ||
			setup.GetType() == typeof(UdfSetupDateFormula))
		{
			strPath = "formula";
		}

		if (setup.Mandatory.Value && (!(setup.GetType() == typeof(UdfSetupFolder))))
		{
			strPath += "_mandatory";
		}

		return @"<img style=""margin-right:5px;"" border=""0"" align=""absmiddle"" src=""../../images/Content/UDFs/ICO_UDF_" + strPath + "_16.gif" + @""" />";
	}

	/// <summary>
	/// Resolves RequestedBy to a user's friendly name through UserAccess and encodes it; it uses
	/// HttpContext.Current, so it needs a live request.
	/// </summary>
	private static string GetRequestedByCell(Valraria.Data.UserAccess ua, UdfSetup setup, string clickAttribute)
	{
        return @"<div style='margin-left:2px;float:left;width:185px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=""underline"";' onmouseout='this.style.textDecoration="""";'>" +
			@"<span style=""white-space:nowrap;""" + clickAttribute + @">" +
			System.Web.HttpContext.Current.Server.HtmlEncode(ua.GetUsersFriendlyNameByKey(setup.RequestedBy.ToString()))
			+ @"</span></div>";
	}

	/// <summary>
	/// Uses the same exact-type checks as GetImageTag, except that alphanumeric setups with
	/// Encrypted set get their own label. The labels are literal English, not resource strings.
	/// </summary>
	private static string GetTypeCell(UdfSetup setup, string clickAttribute)
	{
		string strType = "";
		if (setup.GetType() == typeof(UdfSetupAlphanumeric))
		{
			if (((UdfSetupAlphanumeric)setup).Encrypted.Value)
			{
				strType = "Alpha-Encrypted";
			}
			else
			{
				strType = "Alphanumeric";
			}
		}
		else if (setup.GetType() == typeof(UdfSetupNumeric))
		{
			strType = "Numeric";
		}
		else if (setup.GetType() == typeof(UdfSetupDate))
		{
			strType = "Date";
		}
		else if (setup.GetType() == typeof(UdfSetupTable))
		{
			strType = "Table";
		}
		else if (setup.GetType() == typeof(UdfSetupYesNoTable))
		{
			strType = "Yes/No";
		}
		else if (setup.GetType() == typeof(UdfSetupFolder))
		{
			strType = "Folder";
		}
		else if (setup.GetType() == typeof(UdfSetupAlphanumericFormula) ||
			setup.GetType() == typeof(UdfSetupNumericFormula) ||
			setup.GetType() == typeof(UdfSetupDateFormula))
		{
			strType = "Formula";
		}

		return @"<div style='float:left;width:145px;overflow:hidden;cursor:pointer;' onmouseover='this.style.textDecoration=""underline"";' onmouseout='this.style.textDecoration="""";'>" +
			@"<span style=""white-space:nowrap;""" + clickAttribute + @">" +
			strType + @"</span></div>";
	}
    
	/// <summary>
	/// Gives the two-letter code put before '@' in each node value, which StartEdit reads back. The
	/// checks are separate ifs, but each compares one exact type, so at most one of them sets the
	/// result; all three formula types share 'CA'.
	/// </summary>
	private string GetFieldTypePrefix(UdfSetup setup)
	{
		string strType = "";
		if (setup.GetType() == typeof(UdfSetupAlphanumeric))
		{
			strType = "AL";
		}
		if (setup.GetType() == typeof(UdfSetupNumeric))
		{
			strType = "NU";
		}
		if (setup.GetType() == typeof(UdfSetupDate))
		{
			strType = "DA";
		}
		if (setup.GetType() == typeof(UdfSetupTable))
		{
			strType = "TA";
		}
		if (setup.GetType() == typeof(UdfSetupYesNoTable))
		{
			strType = "YN";
		}
		if (setup.GetType() == typeof(UdfSetupAlphanumericFormula) ||
			setup.GetType() == typeof(UdfSetupNumericFormula) ||
			setup.GetType() == typeof(UdfSetupDateFormula))
		{
			strType = "CA";
		}
		if (setup.GetType() == typeof(UdfSetupFolder))
		{
			strType = "FO";
		}
		return strType;
	}

	/// <summary>
	/// Adds every setup whose ParentFolder equals folderKey under node, then recurses into each
	/// folder using that folder's key. Each call therefore scans the whole list again. Level 0 is
	/// the top level; the first top-level setup found sets the selected-path field.
	/// </summary>
	private void PopulateUdfTreeBranch(Valraria.Data.UserAccess ua, 
        UdfSetupList setupList, string folderKey, TreeNode node, int level, bool clickable)
    {
        bool bFirstSearch = true;

        foreach (UdfSetup setup in setupList)
        {
            if (0 == folderKey.CompareTo(setup.ParentFolder.Value))
            {
                TreeNode branch = new TreeNode();

				// Node values look like 'TA@' followed by the key; UdfTreeView_SelectedNodeChanged
				// splits on '@' to recover the code and key.
				string strKey = this.GetFieldTypePrefix(setup) + "@" + setup.Key;

				branch.Value = strKey;
                branch.ShowCheckBox = false;
                branch.ToolTip = setup.Name.Value;
                branch.SelectAction = TreeNodeSelectAction.Select;

                if (0 == level)
                {
                    if (bFirstSearch)
                    {
                        CurrentSelectedTreeNodeValuePath.Value = branch.ValuePath;
                        bFirstSearch = false;
                    }
                }                

                branch.Text = MakeUdfTableNode(Server, ua, setup, branch, level, clickable);
                branch.Expanded = false;
                // The branch is attached before recursing, so every ancestor chain reaches the
                // root, which ExpandParentFolders relies on.
                node.ChildNodes.Add(branch);

                if (setup.GetType() == typeof(UdfSetupFolder))
                {
                    int childLevel = level + 1;
                    PopulateUdfTreeBranch(ua, setupList, setup.Key, branch, childLevel, clickable);
                }

                // After an insert, the new key is matched once: its ancestors are expanded, the
                // session value is blanked so later reloads do not repeat this, and the node value
                // goes to a hidden field for client script.
                if ((Session["NewlyInsertedUDFKey"] != null) &&
                    (setup.Key == Session["NewlyInsertedUDFKey"].ToString()))
                {
                    ExpandParentFolders(branch);
                    Session["NewlyInsertedUDFKey"]="";
					hidNewlyCreatedNode.Value = branch.Value;
                }

				// The first three characters are skipped, so a stored 'TA@123' matches setup key
				// '123'; the key is then cleared so it matches only once.
				if (LastSelectedKey.Length > 3 && LastSelectedKey.Substring(3) == setup.Key)
				{
					ExpandParentFolders(branch);
					LastSelectedKey = string.Empty;
				}
            }
        }
    }

    /// <summary>
    /// Expands every ancestor up to the root and leaves the node itself as it is.
    /// </summary>
    private void ExpandParentFolders(TreeNode currentNode)
    {
        TreeNode parentNode = currentNode.Parent;
        if (parentNode != null)
        {
            parentNode.Expand();
            ExpandParentFolders(parentNode);
        }
    }
    #endregion

    #region editing
    /// <summary>
    /// Fills Session["UdfSetupEdit"] for the editor. An empty or 'INSERT' key gives a new blank
    /// setup of the requested type; any other key gives the stored setup read by that key. With
    /// clone set, the read setup is also put in the clone slot before it is renamed;
    /// WriteToDatabase later sees that slot and inserts instead of updating.
    /// </summary>
    private void StartEdit(string type, string nodeKey, bool clone)
    {
        // Clears any clone left from an earlier edit so a plain edit or insert is not written as a
        // copy.
        PutCurrentCloneUdfSetupInSession(null);

        // Falls back to AbEntry when the session client code matches none of the five codes.
        UdfSetupFor enumForType = UdfSetupFor.AbEntry;
        if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
        {
            enumForType = UdfSetupFor.AbEntry;
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
        {
            enumForType = UdfSetupFor.Opportunity;
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
        {
            enumForType = UdfSetupFor.CSCase;
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
        {
            enumForType = UdfSetupFor.Campaign;
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
        {
            enumForType = UdfSetupFor.User;
        }

        // By-pass reading from database. Blank item (for insert operation).
        // We can do this because our client has no concept of...
        //  -old values
        //  -updating a newly created item
        //  -satisfying mandatory field requiresments on-forms
		if (nodeKey == string.Empty || nodeKey.CompareTo("INSERT") == 0)
		{
			// Create new UDF Setup item of the correct type 
			PutCurrentCloneUdfSetupInSession(null);

			string folderKey = this.GetParentFolderKeyOfSelection();
			if (0 < folderKey.Length)
			{
				ReadUdfSetupParentFolder(folderKey, false);
			}

			// An unknown type code creates nothing, so the edit slot keeps whatever it held
			// before.
			if (type.CompareTo("FO") == 0)
			{
				UdfSetupFolder em1 = new UdfSetupFolder(enumForType);
				PutCurrentUdfSetupInSession(em1);
			}
			else if (type.CompareTo("AL") == 0)
			{
				UdfSetupAlphanumeric em = new UdfSetupAlphanumeric(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
			else if (type.CompareTo("NU") == 0)
			{
				UdfSetupNumeric em = new UdfSetupNumeric(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
			else if (type.CompareTo("DA") == 0)
			{
				UdfSetupDate em = new UdfSetupDate(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
			else if (type.CompareTo("TA") == 0)
			{
				UdfSetupTable em = new UdfSetupTable(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
			else if (type.CompareTo("YN") == 0)
			{
				UdfSetupYesNoTable em = new UdfSetupYesNoTable(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
			else if (type.CompareTo("CA") == 0)
			{
				// Every formula type shares the 'CA' code, so an insert with that code always
				// starts as an alphanumeric formula.
				UdfSetupAlphanumericFormula em = new UdfSetupAlphanumericFormula(enumForType);
				PutCurrentUdfSetupInSession(em);
			}
		}
		else
		{
			// Edit current UDF Setup ...
			UdfSetup udfSetup = ReadUdfSetup(nodeKey);
			ReadUdfSetupDescription(nodeKey);
			ReadUdfSetupParentFolder(nodeKey, true);
			if (udfSetup != null)
			{
				if (clone)
				{
					PutCurrentCloneUdfSetupInSession(udfSetup);

					// make name: "Copy of " + udfSetup.Name.Value.Trim();
					string name = "Copy of " + udfSetup.Name.Value.Trim();
					// Shortens the name to MaximumCharacters. With a limit of 20, 'Copy of
					// Customer Region' (23 characters) is cut to 17 characters, the trailing space
					// is trimmed, and '...' is appended, giving 'Copy of Customer...' (19
					// characters).
					if (udfSetup.Name.MaximumCharacters < name.Length)
					{
						name = name.Substring(0, udfSetup.Name.MaximumCharacters - 3).TrimEnd(new char[] { }) + "...";
					}
					udfSetup.Name.Value = name;
				}
				else
				{
					PutCurrentCloneUdfSetupInSession(null);
				}
				PutCurrentUdfSetupInSession(udfSetup);
			}
		}

        // Hides the list panel and clears the tree selection after the edit state is prepared.
        MainUdfPanel.Visible = false;		
        if (UdfTreeView.SelectedNode != null)
            UdfTreeView.SelectedNode.Selected = false;	
    }

    /// <summary>
    /// Reads the setup by key and asks UdfAccess for its folder path; getParent is passed through
    /// unchanged.
    /// </summary>
    private string ReadUdfSetupParentFolder(string udfSetupKey, bool getParent)
    {
        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);

        UdfSetup setup = ReadUdfSetup(udfSetupKey);
        string parentFolderOfItem = "";

		parentFolderOfItem = udfAccess.ReadUdfSetupParentFolderPath(setup, getParent);

        return parentFolderOfItem;
    }
    #endregion

    #region tree view methods

    public void UdfTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // A value without '@' yields an empty key, which StartEdit treats as an insert; for
        // example, 'FO' or 'FO@' starts a new folder.
        string value = UdfTreeView.SelectedNode.Value;
        string[] array = value.Split('@');

        string op = array[0];
        string key = string.Empty;

        if (array.Length > 1)
        {
            key = array[1];
        }

        EnableDisableControlsForUserRights(false);

        StartEdit(op, key, false);
    }
    #endregion

    #region utility drop-down management
    /// <summary>
    /// Fills ddl with the options for userField, optionally after a blank item, and selects the
    /// field's current value. The sorted user list is cached in session: it is handed to
    /// OptionAccess before the read and stored back afterwards so later binds reuse it.
    /// </summary>
    private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem)
    {
        ddl.Items.Clear();
        if (includeEmptyItem)
        {
            ddl.Items.Add(new ListItem("", ""));
        }

        OptionAccess optionAccess = this.TabDialog.Master.CreateOptionAccess(this.TabDialog.LoginString);
        optionAccess.SetSortedUserList(
                        Session["__optionAccessUserCache"]
                   );
        Session["__optionAccessUserCache"]
                   = optionAccess.GetSortedUserList();

        OptionList optList = optionAccess.ReadList(userField);
        foreach (Option option in optList)
        {
            ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        // SelectedValue throws when no item has the value, so the catch falls back to the blank
        // item that includeEmptyItem adds.
        try //patch for null field value
        {
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception exc) // DM compatible
        {
           ddl.SelectedValue = "";
        }
    }

    /// <summary>
    /// Works like BindDropDownToUserField but lists all users and groups, sharing the same session
    /// cache.
    /// </summary>
    private void BindDropDownToOwnerTypeField(DropDownList ddl, MxString userField, bool includeEmptyItem)
    {
        ddl.Items.Clear();
        if (includeEmptyItem)
        {
            ddl.Items.Add(new ListItem("", ""));
        }

        OptionAccess optionAccess = this.TabDialog.Master.CreateOptionAccess(this.TabDialog.LoginString);
        optionAccess.SetSortedUserList(
                        Session["__optionAccessUserCache"]
                   );
        Session["__optionAccessUserCache"]
                   = optionAccess.GetSortedUserList(); 
        
        OptionList optList = optionAccess.ReadAllUsersAndGroups(userField, false);
        foreach (Option option in optList)
        {
            ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        try //patch for null field value
        {
            ddl.SelectedValue = userField.Value;
        }
        catch (Exception exc) // DM compatible
        {
           ddl.SelectedValue = "";
        }
    }	

	/// <summary>
	/// Attaches the owner-change script to the owner list and also adds it, wrapped by
	/// SessionVars.ScriptEnclose, as a literal control. On the server, when the owner's first item
	/// is selected, read access is reset to its first item and disabled.
	/// </summary>
	private void SetupAccessRightsEnableEvents(DropDownList ddlOwner, DropDownList ddlReadAccess, string controlScript)
	{
		ddlOwner.Attributes.Add("onchange", controlScript);
		Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(controlScript)));
		if (0 == ddlOwner.SelectedIndex)
		{
			ddlReadAccess.SelectedIndex = 0;
			ddlReadAccess.Enabled = false;
		}
	}    
    #endregion

    #region edit event management
    
    /// <summary>
    /// Wires the annual checkbox to the controlRetainYear client function and applies the same rule
    /// on the server: with annual off, retain is forced on and rendered disabled; with annual on,
    /// retain is enabled.
    /// </summary>
    private void SetupRetainYearEvents(CheckBox ckAnnual, CheckBox ckRetain)
    {
        string controlScript = "controlRetainYear('" + 
            ckAnnual.ClientID.ToString() + "','" +
            ckRetain.ClientID.ToString() + "');";

        ckAnnual.Attributes.Add("onclick", controlScript);

        if (false == ckAnnual.Checked)
        {
            ckRetain.Checked = true;
            ckRetain.Attributes.Add("disabled", "disabled");
        }
        else
        {
            ckRetain.Attributes.Remove("disabled");
        }
    }
    
    /// <summary>
    /// Collects key plus every folder below it at any depth, depth first; for folder A containing B
    /// containing C, starting at A adds A, B, then C.
    /// </summary>
    private void AddFoldersBelow(System.Collections.ArrayList foldersToOmit, UdfSetupList list, string key)
    {
        foldersToOmit.Add(key);
        foreach (UdfSetup setup in list)
        {
            if ((setup.GetType() == typeof(UdfSetupFolder)) && (setup.ParentFolder.Value.CompareTo(key) == 0))
            {
                AddFoldersBelow(foldersToOmit, list, setup.Key);
            }
        }
    }
    /// <summary>
    /// Adds each folder under rootKey that is not in skipKeys, keyed by a backslash-joined name
    /// path, and recurses into it. Because paths sort as text, a folder comes after its parent:
    /// rootPath '' gives '\Sales' before '\Sales\East'. SortedList.Add throws if two folders
    /// produce the same path.
    /// </summary>
    private void AddFoldersToSortedList(UdfSetupList setupList, string rootKey, string rootPath, System.Collections.ArrayList skipKeys, SortedList sortedList)
    {
        foreach (UdfSetup setup in setupList)
        {
            if ((setup.GetType() == typeof(UdfSetupFolder)) && (rootKey.CompareTo(setup.ParentFolder.Value) == 0) && !skipKeys.Contains(setup.Key))
            {
                string path = rootPath + @"\" + setup.Name.Value;
                sortedList.Add(path, setup.Key);
                AddFoldersToSortedList(setupList, setup.Key, path, skipKeys, sortedList);
            }
        }
    }
    #endregion

    #region session variable management


    /// <summary>
    /// The three session slots hold the setup being edited, the source of a copy, and the table
    /// item being edited; the getters cast, so each slot must hold its type or null.
    /// </summary>
    private void PutCurrentUdfSetupInSession(UdfSetup setup)
    {
        Session["UdfSetupEdit"] = setup;
    }

    private UdfSetup GetCurrentUdfSetupFromSession()
    {
        return (UdfSetup)Session["UdfSetupEdit"];
    }

    private void PutCurrentCloneUdfSetupInSession(UdfSetup setup)
    {
        Session["UdfSetupCloneEdit"] = setup;
    }

    private UdfSetup GetCurrentCloneUdfSetupFromSession()
    {
        return (UdfSetup)Session["UdfSetupCloneEdit"];
    }

	private void PutCurrentUdfSetupItemInSession(UdfSetupTableItem setup)
	{
		Session["UdfSetupItemEdit"] = setup;
	}

	private UdfSetupTableItem GetCurrentUdfSetupItemFromSession()
	{
		return (UdfSetupTableItem)Session["UdfSetupItemEdit"];
	}
    #endregion

    #region DB access

    #region rights managemnet
    /// <summary>
    /// Reads the logged-in user from the session login string and takes its four UDF setup rights.
    /// </summary>
    private void EnableDisableControlsForUserRights(bool bInsert)
    {
        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
        User logonUser = udfAccess.GetLoggedInUser(Session["loginString"].ToString());

		bool bAdmin = logonUser.Rights.SetupUdfRead.Value;
        bool bInsertEnabled = logonUser.Rights.SetupUdfInsert.Value;
        bool bUpdateEnabled = logonUser.Rights.SetupUdfModify.Value;
        bool bDeleteEnabled = logonUser.Rights.SetupUdfDelete.Value;
    }
    #endregion

	/// <summary>
	/// Inserts when the setup has no Creator yet or a copy is in progress, otherwise updates, then
	/// optionally writes the description. When the copy source is a folder, the client-specific
	/// clone call then copies its contents, using the setup's key and the source folder's key.
	/// </summary>
	private void WriteToDatabase(UdfSetup setup, bool writeDescription, string description)
	{
        bool bCopy = false;
		UdfSetup preCloneSetup = GetCurrentCloneUdfSetupFromSession();
		   
        string folderKey = "";
        if (null != preCloneSetup)
		{
            bCopy = true;

			if (preCloneSetup.GetType() == typeof(UdfSetupFolder))
			{
				folderKey = preCloneSetup.Key;
			}
		}
            
		// Write new UDF Setup item to the database
		UdfAccess access = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);

		if (setup.Creator.Value.Length == 0 || bCopy)
		{	// Insert
			access.UdfSetupInsert(setup);
		}
		else
		{	// Update
			access.UdfSetupUpdate(setup);
		}
			
		if (writeDescription)
		{
			access.SetUdfSetupDescription(setup, description);
		}

        if (0 < folderKey.Length)
        {
			if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
			{
				access.UdfSetupCloneAbEntryFolderContents(setup.Key, folderKey);
			}
			else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
			{
				access.UdfSetupCloneOpportunityFolderContents(setup.Key, folderKey);
			}
			else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
			{
				access.UdfSetupCloneCSCaseFolderContents(setup.Key, folderKey);
			}
			else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
			{
				access.UdfSetupCloneCampaignFolderContents(setup.Key, folderKey);
			}
			else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
			{
				access.UdfSetupCloneUserFolderContents(setup.Key, folderKey);
			}
        }
	}

	/// <summary>
	/// Table items belong to the setup held in Session["UdfSetupEdit"], and an empty Creator marks
	/// a new item; the item is passed by ref, so the access layer can replace it.
	/// </summary>
	private void WriteItemToDatabase(UdfSetupTableItem setup)
	{
		// Write new UDF Setup item to the database
		UdfAccess access = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
	   
		if (setup.Creator.Value.Length == 0)
		{	// Insert
			access.UdfSetupTableItemInsert(GetCurrentUdfSetupFromSession().Key, ref setup);
		}
		else
		{	// Update
			access.UdfSetupTableItemUpdate(GetCurrentUdfSetupFromSession().Key, ref setup);
		}
	}	

    /// <summary>
    /// Returns an empty string, so the insert path in StartEdit skips the parent-folder read.
    /// </summary>
    private string GetParentFolderKeyOfSelection()
    {
        return "";
    }

    private string ReadUdfSetupDescription(string udfSetupKey)
    {
        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);

        return udfAccess.GetUdfSetupDescription(udfSetupKey);
    }

    /// <summary>
    /// Picks the read method from Session["UdfClient"] and takes the first entry of the list
    /// filtered by key; returns null when the client code is none of the five.
    /// </summary>
    private UdfSetup ReadUdfSetup(string udfSetupKey)
    {
        // Establish connection to the database

        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
        UdfSetup setup = null;

        if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
        {            
            setup = udfAccess.ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
        {            
            setup = udfAccess.ReadOpportunityUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];            
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
        {            
            setup = udfAccess.ReadCSCaseUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];            
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
        {            
            setup = udfAccess.ReadCampaignUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];            
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
        {            
            setup = udfAccess.ReadUserUdfSetupList(MxSearchString.MakeKEY(udfSetupKey))[0];
        }

        return setup;
    }
    #endregion

    #region value validation methods

    /// <summary>
    /// Returns true when the value is invalid. Text that does not parse becomes -1, so it fails any
    /// range with a minimum of 0 or more: '12a' checked against 1..50 shows the range message with
    /// both bounds.
    /// </summary>
    private bool CheckForValueInRange(string s, int minimum, int maximum, Label lbl)
    {        
        int iValue = -1;

        bool invalid = false;

        try
        {
            iValue = Int32.Parse(s);
        }
        catch (Exception exc)
        {
            iValue = -1;
        }

        if (iValue < minimum || iValue > maximum)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(
                -1,
                "MSG_UDF_VAL_RANGE"), minimum.ToString(), maximum.ToString());
            invalid = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return invalid;
    }

    /// <summary>
    /// Returns true and shows the message when s is longer than maxchars; a string of exactly
    /// maxchars passes.
    /// </summary>
    private bool CheckForBelowMaxValue(string s, int maxchars, Label lbl)
    {
        bool invalid = false;

        if (s.Length > maxchars)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(
                -1,
                "MSG_UDF_TOO_MANY_CHARS"), maxchars);
            invalid = true;
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }
        return invalid;
    }

    /// <summary>
    /// Returns true when the name is blank or already used in the folder, ignoring the setup whose
    /// key is ignoreKey. If the visible label already contains the quoted name after its first
    /// character, that message is kept and no database check is made.
    /// </summary>
    private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey, Label lbl)
    {
        if (0 == name.Trim().Length)
        {
            lbl.Visible = true;
            lbl.Text = m_StrResMgr.GetString(-1, "MSG_UDF_NAME_MANDATORY");

            return true;
        }

        // try to skip of already displaying message
        if (lbl.Visible && (0 < (lbl.Text.IndexOf(@"""" + name + @"""") )))
        {
            return true;
        }

        UdfAccess udfAccess = this.TabDialog.Master.CreateUdfAccess(this.TabDialog.LoginString);
        bool isInUser = false;
        // The name check is sent to the client-specific method chosen by Session["UdfClient"]; an
        // unknown code leaves the name counted as free.
        if (0 == this.Session["UdfClient"].ToString().CompareTo("AB"))
        {
            isInUser = udfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("OPP"))
        {
            isInUser = udfAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CS"))
        {
            isInUser = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("CAM"))
        {
            isInUser = udfAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (0 == this.Session["UdfClient"].ToString().CompareTo("USER"))
        {
            isInUser = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }

        if (isInUser)
        {
            lbl.Visible = true;
            lbl.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_NAME_EXISTS"), name);
        }
        else
        {
            lbl.Visible = false;
            lbl.Text = "";
        }

        return isInUser;
    }
    #endregion	

    /// <summary>
    /// Copies the options into an ArrayList, sorts them with OptionsComparer, and returns them in a
    /// new list; the input list keeps its order.
    /// </summary>
    private OptionList SortOptionList(OptionList oList)
    {
        System.Collections.ArrayList al = new System.Collections.ArrayList(oList);

        al.Sort(new Valraria.Employee.Comparers.OptionsComparer());

        OptionList newList = new OptionList();

        foreach (Option e in al)
        {
            newList.Add(e);
        }

        return newList;
    }

    /// <summary>
    /// Sorts a copy with UdfSetupComparer and returns a new list, leaving the input list's order
    /// unchanged.
    /// </summary>
    private UdfSetupList SortUdfSetupList(UdfSetupList oList)
    {
        System.Collections.ArrayList al = new System.Collections.ArrayList(oList);

        al.Sort(new Valraria.Employee.Comparers.UdfSetupComparer());

        UdfSetupList newList = new UdfSetupList();

        foreach (UdfSetup e in al)
        {
            newList.Add(e);
        }

        return newList;
    }

}
