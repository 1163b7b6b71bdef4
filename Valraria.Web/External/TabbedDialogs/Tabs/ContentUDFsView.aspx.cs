using System;
using System.Collections;
using System.Collections.Generic;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;
using Valraria.Data;
using Valraria.External.StaticClasses;


namespace Valraria.External.TabbedDialogs.Tabs
{
	/// <summary>
	/// Summary description for ContentUDFFView.
	/// </summary>
	public class contentUDFsView : Page, IRequiresSessionState
	{
		// UDF HTML folder separator
		private const string FolderSeparator = "\\";

		// Start of UDF range reserved for system/predefined fields
		private const int SYSTEM_UDF_RANGE_START = 55000;

		// End of UDF range reserved for system/predefined fields
		private const int SYSTEM_UDF_RANGE_END = 59999;

		// Object type codes
		private const int OBJECT_TYPE_CSCASE = 2;
		private const int OBJECT_TYPE_OPPORTUNITY = 3;
		private const int OBJECT_TYPE_CAMPAIGN = 4;
		private const int OBJECT_TYPE_COMPANY = 10;
		private const int OBJECT_TYPE_CONTACT = 11;
		private const int OBJECT_TYPE_INDIVIDUAL = 12;

		// UDF data type codes
		private const int UDF_DATATYPE_TABLE = 0;
		private const int UDF_DATATYPE_DATE = 1;
		private const int UDF_DATATYPE_NUMERIC = 2;

		// Controls & stuff
		protected Microsoft.Web.UI.WebControls.TreeView UDFTreeView;
		protected System.Web.UI.WebControls.TableCell TreeViewControlCell;
		protected System.Web.UI.WebControls.Table TreeViewTable;
		protected System.Web.UI.WebControls.TableCell TreeViewCell;
		protected System.Web.UI.WebControls.TableRow ContentRow;
		protected System.Web.UI.WebControls.Table ContentTable;
		protected System.Web.UI.WebControls.CheckBox chkShowBlanks;
		protected System.Web.UI.HtmlControls.HtmlForm contentUDFListForm;

		// Run-time variables and structures
		private string entryKey;
        private string CurrentMode;
		private bool bShowBlank;
		private Valraria.Data.AddressBookMaster Master;
		private string LoginString;
		private Valraria.Data.UdfAccess eUdfAccess;
		private Valraria.Data.UdfDefinitionList udfDefList;
		private bool IsPostBackOfParent;

		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return (System.Web.Profile.DefaultProfile) this.Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax) this.Context.ApplicationInstance;
			}
		}
		
		#region Event handlers

		/// <summary>
		/// Init function for the page load event. Initializes variables, sets events, controls and
		/// properties to their default values.
		/// </summary>
		/// <param name="sender">Event origin object</param>
		/// <param name="e">Event e</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check login
			LoginString = UserAccess.CheckLogin(this);

			// Both casts give null if the session entry is missing. Master is used unchecked
			// below.
			Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			Valraria.Data.User user = (Valraria.Data.User)Session["loggedInUser"];

			// Read query string parameters
			ReadParameters();

			// Grab reference to the logged in user and read the list of
			// defined UDF fields
			ReadUDFList();

            UDFTreeView.DefaultStyle.Add("background-color", "#FFFFFF");
            UDFTreeView.DefaultStyle.Add("border", "solid 1 #FFFFFF");
            UDFTreeView.HoverStyle.Add("border", "solid 1 #0000cc");
            UDFTreeView.HoverStyle.Add("background-color", "#6699ff");
            UDFTreeView.HoverStyle.Add("color", "black");
            // Using the default style as the selected style keeps a clicked node from looking
            // selected.
            UDFTreeView.SelectedStyle = UDFTreeView.DefaultStyle;
            
            // Session caches are cleared, and system fields appended, only on first load.
            // ClearAdditionalUdfLists runs before DisplayTree so the lists cached while drawing
            // survive.
            if (!this.IsPostBack) 
			{
				// Set data to controls
				chkShowBlanks.Checked = bShowBlank;

				// clear additional UDF lists off of Session
				ClearAdditionalUdfLists();
				
				// Display the available list of UDF's
				DisplayTree();

				// Add system/predefined udf's to list
				AddSystemUDFsToSession();
			}
		}
		
		/// <summary>
		/// Displays the UDF tree in the control.
		/// </summary>
		private void DisplayTree()
		{
			// The tree is rebuilt from scratch each time, including when the show-blanks box
			// changes.
			this.UDFTreeView.Nodes.Clear();

			// The root of the tree is always the same
			Microsoft.Web.UI.WebControls.TreeNode Root = CreateFolderNode("User-Defined Fields",
				0, true, -1);
			Root.Expanded = true;
			this.UDFTreeView.Nodes.Add ( Root );

			// Stores the key of the record whose fields are shown, for later use from the session.
			Session["currentEntryKey"] = entryKey;
			Valraria.Data.AbEntryAccess abEntryAccess = Master.CreateAbEntryAccess(LoginString);

			string sName = "";

			Valraria.Data.AbEntry abEntry = null;

			string sParentKey  = "";
			Valraria.Data.AbEntry parentEntry = null;
			string sParentEntryName = "";

			string sContactKey = "";

			// Add the user udf's
			int objType = ObjectType.GetObjectType(entryKey);
			switch(objType)
			{	//AddressBook segment
				case OBJECT_TYPE_COMPANY:
				case OBJECT_TYPE_INDIVIDUAL:
				{
					abEntry = MaxData.getEntryByKey(abEntryAccess, entryKey);
					sName = MaxData.getEntryName(abEntry);
					DisplayUdfsForEntry(Root, sName, udfDefList, true, objType, entryKey);
					break;
				}
				case OBJECT_TYPE_CONTACT:
				{
					Valraria.Data.Contact contact = (Valraria.Data.Contact)MaxData.getEntryByKey(abEntryAccess, entryKey);
					sName = MaxData.getEntryName(contact);
					sParentKey = MaxData.findParentKeyOfContact(abEntryAccess, contact);
					parentEntry = MaxData.getEntryByKey(abEntryAccess, sParentKey);
					sParentEntryName = MaxData.getEntryName(parentEntry);
					// A contact shows its parent entry's fields first, collapsed and not bold,
					// then its own fields bold and expanded.
					DisplayUdfsForEntry(Root, sParentEntryName, GetUdfList(sParentKey), false,
						ObjectType.GetObjectType(parentEntry.Key), sParentKey);
					DisplayUdfsForEntry(Root, sName, udfDefList, true, objType, entryKey);
					break;
				}
				case OBJECT_TYPE_CSCASE:
				{
					Valraria.Data.CSCaseAccess csCaseAccess = Master.CreateCSCaseAccess(LoginString);
					// set culture on portal table for auto translations on customer service
					csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
					Valraria.Data.CSCase csCase = MaxData.getCSCaseByKey(csCaseAccess, entryKey);
					// If the case is not found, only the case's own folder is built.
					if (csCase != null) 
					{
						// An empty contact key means the case has no contact, so no contact folder
						// is added.
						sContactKey = csCase.ContactKey.Value;
						sParentKey = csCase.ParentKey;
						parentEntry = MaxData.getEntryByKey(abEntryAccess, sParentKey);
						sParentEntryName = MaxData.getEntryName(parentEntry);
						DisplayUdfsForEntry(Root, sParentEntryName, GetUdfList(sParentKey), false,
							ObjectType.GetObjectType(parentEntry.Key), sParentKey);
						if (sContactKey != "") 
						{
							Valraria.Data.Contact contact = (Valraria.Data.Contact)MaxData.getEntryByKey(abEntryAccess, sContactKey);
							string sContactName = MaxData.getEntryName(contact);
							DisplayUdfsForEntry(Root, sContactName, GetUdfList(sContactKey), false,
								OBJECT_TYPE_CONTACT, sContactKey);
						}
					}
					DisplayUdfsForEntry(Root, "this case", udfDefList, true, objType, entryKey);
					break;
				}
				case OBJECT_TYPE_OPPORTUNITY:
				{
					Valraria.Data.OpportunityAccess oppAccess = Master.CreateOpportunityAccess(LoginString);
					Valraria.Data.Opportunity opp = null;
					// A new opportunity is not stored yet: only its own folder is built.
					try { opp = MaxData.getOppEntryByKey(oppAccess, entryKey); } catch (Exception) { }
					if (opp == null)
					{
						DisplayUdfsForEntry(Root, "this opportunity", udfDefList, true, objType, entryKey);
						break;
					}
					sContactKey = "";
					sParentKey = opp.ParentKey;
					parentEntry = MaxData.getEntryByKey(abEntryAccess, sParentKey);
					sParentEntryName = MaxData.getEntryName(parentEntry);
					DisplayUdfsForEntry(Root, sParentEntryName, GetUdfList(sParentKey), false,
						ObjectType.GetObjectType(parentEntry.Key), sParentKey);
					if (sContactKey != "") 
					{
						Valraria.Data.Contact contact = (Valraria.Data.Contact)MaxData.getEntryByKey(abEntryAccess, sContactKey);
						string sContactName = MaxData.getEntryName(contact);
						DisplayUdfsForEntry(Root, sContactName, GetUdfList(sContactKey), false,
							OBJECT_TYPE_CONTACT, sContactKey);
					}
					DisplayUdfsForEntry(Root, "this opportunity", udfDefList, true, objType, entryKey);
					break;
				}
			}
			
		}
		
		/// <summary>
		/// Creates an UdfAccess object, finds the UdfDefinition and UdfList associated with the entry ID
		/// saves it to the session (for use by the udf values manager later) and returns it.
		/// </summary>
		/// <param name="entryKey">The entry ID.</param>
		private Valraria.Data.UdfDefinitionList GetUdfList(string entryKey) 
		{
			Valraria.Data.UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
			Valraria.Data.UdfDefinitionList retList = udfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);

			//save this list away in the session, in case we save
			if ( retList.Count > 0 ) 
			{
				// Only non-empty lists are cached. The "__addUdfList" prefix plus the entry key
				// lets ClearAdditionalUdfLists find and drop them on the next first load.
				Session.Add ( "__addUdfList" + entryKey, retList);
			}

			return retList;
		}

		private void ClearAdditionalUdfLists() 
		{
			// Matching keys are collected first and removed afterwards, because removing entries
			// from the session while enumerating its keys would invalidate the enumerator.
			IEnumerator sessionKeys = this.Session.Keys.GetEnumerator();
			ArrayList addUdfLists = new ArrayList();

			while (sessionKeys.MoveNext()) 
			{
				if (((string)sessionKeys.Current).StartsWith("__addUdfList")) 
				{
					addUdfLists.Add(sessionKeys.Current);
				}
			}

			for (int i = 0; i < addUdfLists.Count; i++) 
			{
				this.Session.Remove((string)(addUdfLists[i]));
			}
		}

		/// <summary>
		/// Adds a folder node for the given entry below the root node and fills it
		/// with the folders and UDF items of the given list.
		/// </summary>
		/// <param name='Root'>Node to add the entry's folder to.</param>
		/// <param name='Name'>Entry name shown in the folder title.</param>
		/// <param name='udfList'>UDF definitions and values of the entry.</param>
		/// <param name='Bold'>Should the folder be bold and expanded.</param>
		/// <param name='objType'>Object type of the entry.</param>
		/// <param name='objKey'>Key of the entry.</param>
		private void DisplayUdfsForEntry(Microsoft.Web.UI.WebControls.TreeNode Root, string Name, Valraria.Data.UdfDefinitionList udfList,
			bool Bold, int objType, string objKey) 
		{
			Microsoft.Web.UI.WebControls.TreeNode Curr = CreateFolderNode("Fields for " + Name,
				0, Bold, objType);
			Curr.Expanded = Bold;
			Root.Nodes.Add ( Curr );

			// Output tree based on stored values
			PrepareUdfTree(Curr, udfList, objKey);
		}

		private void ReadParameters()
		{
			// Read show blank flag
			if (! IsPostBack )
			{
				// The saved flag is read only on first load. On postbacks the checkbox handler
				// sets bShowBlank.
				bShowBlank = MaxData.ShowBlankUdfsFlag(this.Page);
			}
			// Set the UDF type images folder based upon the ICR
			Images.SetPortalFolderName(this);
			
			// The primary key which the Url is referencing
			entryKey = Request.QueryString["key"];
            
			// Current mode - new or modify
			CurrentMode = Request.QueryString["mode"];
			
			// Only the presence of "postback" matters, not its value.
			IsPostBackOfParent = !(Request.QueryString["postback"] == null);
		}

		private void ReadUDFList()
		{
			try
			{
				eUdfAccess = Master.CreateUdfAccess(LoginString);
				
				// The list of defined UDF's may not be changed until the page is updated
				// or until the user logs out again, in which case this value must be updated too
				// Note: datatype and mandatory flag are the only fields that
				// may be modified on the fly, details are updated before the list
				// is saved to the DB (in ContentUDFEditor.aspx.cs)
				if (IsPostBack || IsPostBackOfParent ) 
				{
					// On postbacks, and when the parent page passes "postback", the list cached on
					// first load is reused. Its system fields were already appended there, and any
					// on-the-fly changes to data type or mandatory flag are kept.
					udfDefList = (Valraria.Data.UdfDefinitionList)Session["UDF_DEF_LIST"];
				}
				else 
				{
					// The cached list is the same object that AddSystemUDFsToSession later
					// extends, so the session copy also gets the hidden system fields.
					udfDefList = eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, true);
					Session.Add( "UDF_DEF_LIST", udfDefList );
				}
			}
			catch (Exception e)
			{
				Response.Write( e.ToString() );
			}

		}

		private void AddSystemUDFsToSession()
		{
			// Need to refresh system udfs in the session if user has added Udfs (can check
			// count of udfs in udfDefList
			bool bAddUdfs = false;

			if ( Session["UDFDefListCount"] == null )
			{
				bAddUdfs = true;
			}
			else
			{
				// The stored count was taken after system fields were appended, so it can exceed a
				// freshly read list. When it is larger, bAddUdfs is set.
				int iUdfDefSessionCount = Int32.Parse(Session["UDFDefListCount"].ToString());
				if (iUdfDefSessionCount > udfDefList.Count)
					bAddUdfs = true;
			}
			
			// Get system defined customer detail udfs
			Valraria.Data.DetailFieldAccess detailAccess = Master.CreateDetailFieldAccess(LoginString);
			Valraria.Data.UdfDefinitionList systemUdfDefList = detailAccess.ReadUdfDefinitionAndUdfList(entryKey, true);

			// Add system defined objects to session so UdfSaveProcess
			// in ContacntUdfEditor.aspx.cs can find them there
			foreach ( Valraria.Data.UdfDefinition udfDef in systemUdfDefList)
			{
				// Only system fields that fail CanShowThisUDF are added. UserClass 1 makes
				// PrepareUdfTree skip them, so they sit in the session list for the editor's save
				// step without showing in the tree.
				if ( CanShowThisUDF(udfDef) == false )
				{
					udfDef.UserClass = 1;
					udfDefList.Add( udfDef );
				}
			}

			// This count includes the appended system fields, so the next first load compares
			// against the enlarged list.
			Session.Add ( "UDFDefListCount", udfDefList.Count);
		}
		

		
        #endregion

        #region Tree drawing functions

		/// <summary>
		/// Verifies whether we can show this udf or not
		/// </summary>
		private bool CanShowThisUDF(Valraria.Data.UdfDefinition def)
		{
			return CanShowThisUDF(def.TypeId);
		}
		/// <summary>
		/// Verifies whether we can show this udf or not
		/// </summary>
		private bool CanShowThisUDF(int iTypeId)
		{
			bool bCanShow = true;

			// Type ids above SYSTEM_UDF_RANGE_END and the few ids listed here are never drawn.
			// AddSystemUDFsToSession uses the same test to pick which system fields go into the
			// session list as hidden entries.
			if ( SYSTEM_UDF_RANGE_END < iTypeId ||		// Contract Number
				58850 == iTypeId || 58851 == iTypeId || 	// Case Contact Info
				58852 == iTypeId || 58853 == iTypeId || 	// Case Contact Info
				59950 == iTypeId )							// Opp Final Comment
				bCanShow = false;

			return (bCanShow);
		}

		/// <summary>
		/// Creates a node for the tree control with a folder image, or with
		/// the image of the given object type.
		/// </summary>
		/// <param name='Text'>Folder Text</param>
		/// <param name='Level'>Folder Level (which dictates the indent)</param>
		/// <param name='Bold'>Should text be boldface</param>
		/// <param name='objType'>Object type, or -1 for a plain folder</param>
		private Microsoft.Web.UI.WebControls.TreeNode CreateFolderNode(string Text, int Level, bool Bold, int objType )
		{
			Microsoft.Web.UI.WebControls.TreeNode MasterNode = new Microsoft.Web.UI.WebControls.TreeNode();
			// Folder titles are cut to 50 characters, and nested folder names to 40 in
			// SetTreeItemText.
			SetTreeItemText("", MasterNode, MaxData.TrimLongString(Text, 50), null, Level, Bold);
			if (objType == -1) {
				MasterNode.ImageUrl = Images.UDF.Folder;
			} else 
			{
				switch(objType) 
				{
					case OBJECT_TYPE_COMPANY: 
					{
						MasterNode.ImageUrl = Images.ABGrid.Company;
						break;
					}
					case OBJECT_TYPE_INDIVIDUAL: 
					{
						MasterNode.ImageUrl = Images.ABGrid.Individual;
						break;
					}
					case OBJECT_TYPE_CONTACT: 
					{
						MasterNode.ImageUrl = Images.ABGrid.Contact;
						break;
					}
					case OBJECT_TYPE_CSCASE: 
					{
						MasterNode.ImageUrl = Images.CSCaseGrid.CSCase;
						break;
					}
					case OBJECT_TYPE_OPPORTUNITY: 
					{
						MasterNode.ImageUrl = Images.OppGrid.New;
						break;
					}
				}
			}
			MasterNode.Expanded = false;
            
			return MasterNode;
		}
		
		private void PrepareUdfTree(Microsoft.Web.UI.WebControls.TreeNode RootNode, Valraria.Data.UdfDefinitionList udfList, string objKey) 
		{

			try 
			{
				// Sorting works on a copy, so the list cached in the session keeps its original
				// order.
				udfList = SortUdfsByName(udfList);

				foreach (Valraria.Data.UdfDefinition udfDef in udfList) 
				{
					// UserClass 1 marks the hidden system entries appended in
					// AddSystemUDFsToSession.
					bool IsUserClassDefault = (udfDef.UserClass != 1);

					IsUserClassDefault &= CanShowThisUDF(udfDef);

					if (IsUserClassDefault) 
					{
						AddUdfNode(RootNode, udfDef.Folder, udfDef, objKey, 1);
					}	
				}
			} 
			catch (Exception Exc) 
			{
				Response.Write("Exception while trying to create a UDF tree: " + Exc.ToString());
			}
		}

		/// <summary>
		/// Adds a UDF node below the given node, creating the folder nodes
		/// along its folder path.
		/// </summary>
		/// <param name="MasterNode">Node to add to.</param>
		/// <param name="sCurrentPath">Remaining folder path of the UDF.</param>
		/// <param name="udfDef">UDF to add.</param>
		/// <param name="objKey">Parent object key.</param>
		/// <param name="nLevel">Level within the tree.</param>
		private void AddUdfNode(Microsoft.Web.UI.WebControls.TreeNode MasterNode, string sCurrentPath, Valraria.Data.UdfDefinition udfDef,
			string objKey, int nLevel) 
		{
			Microsoft.Web.UI.WebControls.TreeNode CurrNode = null;
			string sCurrentFolder;

			string sTempPath = sCurrentPath;

			//only leaves can be custom fields
			if (!bShowBlank && udfDef.Field == null && !udfDef.Mandatory)
			{
				return;
			}				

			CurrNode = null;
			sTempPath.Trim();
			if (sTempPath.Length == 0) 
			{
				//a custom field has the folder as its key
				CurrNode = new Microsoft.Web.UI.WebControls.TreeNode();
				// Predefined fields are drawn bold to set them apart from user fields.
				SetTreeItemText(objKey, CurrNode, "", udfDef, nLevel, IsPredefined(udfDef));
				CurrNode.ImageUrl = UdfTypeImage(udfDef.DataType);
				MasterNode.Nodes.Add(CurrNode);
				return;
			} 
			else 
			{
				// The path is consumed one folder per call, e.g. "Sales\Region\East" gives folder
				// "Sales" and leaves "Region\East". A separator at position 0 is not split, so the
				// whole remaining path becomes one folder name.
				int iPos = sTempPath.IndexOf(FolderSeparator);
				if (iPos > 0) 
				{
					sCurrentFolder = sTempPath.Substring(0, iPos);
					sTempPath = sTempPath.Substring(iPos + 1, sTempPath.Length - (iPos + 1));
                    
				} 
				else 
				{	// it's between this folder and the entire folder
					sCurrentFolder = sTempPath;
					sTempPath = "";
				}
			}
            
			//search all nodes for a match
			Microsoft.Web.UI.WebControls.TreeNode FolderTemplate = CreateFolderNode(sCurrentFolder, nLevel, false, -1);

			for (int i = 0; i < MasterNode.Nodes.Count; i++) 
			{					
				// A node matches only when it is a folder node whose text equals the text this
				// folder would get, and the first one found is reused.
				if (MasterNode.Nodes[i].ImageUrl == FolderTemplate.ImageUrl &&
					MasterNode.Nodes[i].Text == FolderTemplate.Text) 
				{
					CurrNode = MasterNode.Nodes[i];
					break;
				} 
                
			}
            
			if (CurrNode == null) 
			{
				CurrNode = FolderTemplate;
				MasterNode.Nodes.Add ( CurrNode );
			}

			// Recursion ends when the remaining path is empty, which adds the field itself as a
			// leaf. Each level goes one step deeper, which narrows the text column.
			AddUdfNode(CurrNode, sTempPath, udfDef, objKey, (nLevel+1));
		}


		/// <summary>
		/// Returns true if udf is in the system/predefined range
		/// </summary>
		/// <param name="udfDef">udf to check</param>
		/// <returns>true if udf is in the system/predefined range</returns>
		private bool IsPredefined(Valraria.Data.UdfDefinition udfDef) 
		{
			//first check for system/predefined and return immediately if found
			if (udfDef.TypeId < SYSTEM_UDF_RANGE_START) 
			{
				return false;
			}
			if (udfDef.TypeId > SYSTEM_UDF_RANGE_END) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the text in between the start/end folder tags.
		/// </summary>
		/// <param name='txt'>Folder name, surrounded by start/end folder tags.</param>
		private string ExtractFolderTitle(string txt) 
		{
			int iPos = 0;
			if ((iPos = txt.IndexOf("")) < 0) 
			{
				return txt;
			}
			iPos = iPos + "".Length;
			int iPos2;
			if ((iPos2 = txt.IndexOf("", iPos)) < 0) 
			{
				return txt;
			}
            
			return txt.Substring(iPos, iPos2-iPos);
		}
		/// <summary>
		/// Returns the image path and file name string for the UDF node
		/// corresponding to the data type of the given node.
		/// </summary>
		/// <param name="nUdfDataType">UDF data type</param>
		private string UdfTypeImage(int nUdfDataType) 
		{
            
			switch (nUdfDataType) 
			{
				case UDF_DATATYPE_TABLE: 
					return Images.UDF.Table;
				case UDF_DATATYPE_DATE: 
					return Images.UDF.Date;
				case UDF_DATATYPE_NUMERIC: 
					return Images.UDF.Numeric;
				default: 
					// Any data type other than table, date or numeric gets the alphanumeric image.
					return Images.UDF.AlphaNumeric;
			}
		}
		
		/// <summary>
		/// Helper method for AddUdfNode() and CreateFolderNode().
		/// Sets tree-level text based upon the TreeViewItem type (folder or UDF).
		/// Type is inferred from the UdfDefinition parameter (null means a folder).
		/// </summary>
		/// <param name='objKey'>Parent Object key</param>
		/// <param name='node'>TreeViewItem of parent node.</param>
		/// <param name='sFolder'>Folder name if  parameter is a folder.</param>
		/// <param name='udfDef'>UdfDefinition of item if parameter is a UDF.</param>
		/// <param name='nLevel'>Level within tree to indent child nodes.</param>
		/// <param name='Bold'>Should text be boldface.</param>
		private void SetTreeItemText(string objKey, Microsoft.Web.UI.WebControls.TreeNode node, string sFolder, Valraria.Data.UdfDefinition udfDef, int nLevel,
			bool Bold) 
		{
            
			string sText;
			string sValueText = Images.Tag(Images.Common.SpacerImage);
			string sManImage = "";
			string sOnClick = "";
			// The text column shrinks 18px per tree level to line up with the indent, e.g. level 1
			// gives 260 - 18 = 242px and level 3 gives 206px.
			int nTotalWidth = 260 - 18 * nLevel;
			bool bSingleSelection;
			string sUdfDefKey = "";

			if (udfDef == null)
			{
				sText = Server.HtmlEncode(MaxData.TrimLongString(sFolder, 40));
			} 
			else 
			{
				sText = Server.HtmlEncode(MaxData.TrimLongString(udfDef.FieldName, 40));
				if (udfDef.Field != null) 
				{
					// Values are formatted with the portal culture, then trimmed to 40 characters
					// and HTML-encoded.
					sValueText = Server.HtmlEncode(MaxData.TrimLongString((udfDef.Field).ToFriendlyString(MaxData.GetPortalCultureString(this)), 40));
				}
				if (udfDef.Mandatory) 
				{
					sManImage = Images.Tag(Images.UDF.Mandatory);
				}

				sUdfDefKey = Server.UrlEncode(udfDef.Key);
				// Every non-table type, and table fields that allow one selection, open the simple
				// editor. Only multi-select table fields open the table editor.
				bSingleSelection = (udfDef.DataType != UDF_DATATYPE_TABLE) || udfDef.SingleSelect;
                
				// The handler contains double quotes, so it is attribute-encoded to survive inside
				// onclick="...".
				sOnClick = "onclick=\"" + HttpUtility.HtmlAttributeEncode(BuildOnClickModifyEvent(bSingleSelection, sUdfDefKey, Server.UrlEncode(objKey))) + "\"";
                	
			}
                   
			sText = DecorateCell(sText);
			sValueText = DecorateCell(sValueText);

			node.Text = NodeText(nTotalWidth, sOnClick, sText, sValueText, sManImage, Bold);
			// Field nodes get the encoded entry key followed by the encoded field key. Folder
			// nodes get only the encoded entry key, so folders under one entry share an ID.
			node.ID = Server.UrlEncode(objKey) + sUdfDefKey;
			
			// Same markup as Text, but with the marker "{#$%}" in place of the value column and
			// the marker appended once more at the end.
			node.NodeData = NodeText(nTotalWidth, sOnClick, sText, "{#$%}", sManImage, Bold) + "{#$%}";
			
		}

		/// <summary>
		/// Returns an html string containing a table
		/// with the given parameters, where width is determined by
		/// the size of the tree and the given width.
		/// </summary>
		/// <param name='nWidth'>Width of the first column</param>
		/// <param name='sOnClick'>onclick attribute of the cells</param>
		/// <param name='sFirstColumn'>Text of the first column</param>
		/// <param name='sSecondColumn'>Text of the value column</param>
		/// <param name='sManImage'>Mandatory image tag</param>
		/// <param name='Bold'>Should the first column be boldface</param>
		private string NodeText(int nWidth, string sOnClick, string sFirstColumn, string sSecondColumn, string sManImage, bool Bold) 
		{
			string sText0 = "<table cellPadding=0 cellspacing=0 width='100%' class=udfTreeNode>" +
				"<tr><td align='left' width='{0}px' {1}>{2}</td>" +
				"<td align='center' width='10px' {1}>{3}</td>" +
				"<td {1}>{4}</td></tr></table>";

			string sText1 = "<table cellPadding=0 cellspacing=0 width='100%' class=udfTreeNode>" +
				"<tr><td align='left' width='{0}px' {1}><b>{2}</b></td>" +
				"<td align='center' width='10px' {1}>{3}</td>" +
				"<td {1}>{4}</td></tr></table>";

			if (Bold)
			{
				return string.Format(sText1, nWidth.ToString(), sOnClick, sFirstColumn, sManImage, sSecondColumn);
			}
			else
			{
				return string.Format(sText0, nWidth.ToString(), sOnClick, sFirstColumn, sManImage, sSecondColumn);
			}
		}

		private string DecorateCell( string CellText )
		{
			return string.Format("<font face=arial style='font-size:8pt'>{0}</font>", CellText);
		}
		/// <summary>
		/// Constructs text used within an 'onclick' event.
		/// </summary>
		/// <param name='bSingleSelection'>Whether the UDF takes a single value</param>
		/// <param name='sUdfDefKey'>Encoded UDF key</param>
		/// <param name='objKey'>Encoded object key</param>
		private string BuildOnClickModifyEvent(bool bSingleSelection, string sUdfDefKey, string objKey) 
		{
			// Campaign records get an empty handler, so their fields show but cannot be edited
			// from the tree.
			if (ObjectType.GetObjectType(entryKey) == OBJECT_TYPE_CAMPAIGN) 
			{
				return ""; 
			} else {
				string sEditFunction = "ShowSimpleUDFValue";
				if (!bSingleSelection) 
				{
					sEditFunction = "ShowTableUDFValue";
				}
				return string.Format("{0}(\"{1}\", \"{2}\",\"{3}\");", sEditFunction, objKey, sUdfDefKey, Server.UrlEncode(CurrentMode));
			}
		}


		/// <summary>
		/// Returns a copy of the list sorted with UDFComparer.
		/// </summary>
		/// <param name="list">List to sort</param>
		private Valraria.Data.UdfDefinitionList SortUdfsByName(Valraria.Data.UdfDefinitionList list) 
		{
			Valraria.Data.UdfDefinitionList newList = new Valraria.Data.UdfDefinitionList();
			ArrayList arrList = new ArrayList(list);
			arrList.Sort(new UDFComparer());

			for (int i = 0; i < arrList.Count; i++) 
			{
				newList.Add((Valraria.Data.UdfDefinition)arrList[i]);
			}

			return newList;
		}

            #endregion

            #region Web Form Designer generated code
            override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.chkShowBlanks.CheckedChanged += new System.EventHandler(this.chkShowBlanks_CheckedChanged);
		}
		#endregion

		private void chkShowBlanks_CheckedChanged(object sender, System.EventArgs e)
		{
			MaxData.SetShowBlankUdfsFlag(this.Page, chkShowBlanks.Checked);
			bShowBlank = chkShowBlanks.Checked;
			// On this postback udfDefList comes from the session and already holds the hidden
			// system fields. They stay hidden because of UserClass 1.
			DisplayTree();
		}
	}
}
