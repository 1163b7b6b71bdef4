/*
 * Shows the fields of a record type, chosen by the "ownertype" query string, as a TreeView of
 * basic fields and user-defined fields (UDFs), grouped under root folders. For cases and
 * opportunities it also adds address-book entry fields. Page_Load checks the session and loads
 * preferences to choose single-select or multi-select. It then settles whether hidden fields are
 * shown and lets SetOwnerType pick the MaxFields sources that the two Build methods turn into
 * nodes. In single-select mode each node navigates to a javascript displayField call. In
 * multi-select mode each node gets a checkbox whose onclick handler is attached by inline script,
 * and checked IDs are restored from the SelectedIdList hidden input.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.AdvSearch
{
	public class ListOfFields : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs before InitializeComponent and base.OnInit so the title and
		/// checkbox text are set early. It needs "StringResourceManager" in session: a null entry
		/// leaves m_StrResMgr null and the first GetString call throws NullReferenceException.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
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

		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected string interfaceStringPageTitle ="";
		
		protected System.Web.UI.WebControls.TreeView TreeViewControl;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedIdList;
		protected System.Web.UI.WebControls.PlaceHolder		placeholder;
		protected System.Web.UI.WebControls.CheckBox ShowHiddenCheckBox;
		protected System.Web.UI.HtmlControls.HtmlForm FieldsList;
		/// <summary>
		/// Assigned once in SetInterfaceStrings during OnInit, then used by every later label
		/// lookup in this page.
		/// </summary>
		private StrResourceMgr m_StrResMgr = null;
		
		private TreeFolder theTree; 
    	private Valraria.Data.AddressBookMaster m_maxAb;
		private string LoginString;
		/// <summary>
		/// Primary field source picked by SetOwnerType; it stays null for an unrecognised owner
		/// type, which makes Page_Load show an alert instead of a tree.
		/// </summary>
		private MaxFields Fields = null;
		/// <summary>
		/// Second source of address-book entry fields, set only for CSCASE and OPPORTUNITY; when
		/// null, the address-book folders are skipped.
		/// </summary>
		private MaxFields AbFields = null;
		private Valraria.Data.User oUser;
        /// <summary>
        /// True unless the "SearchAllMulti" setting is YES; it decides between navigate links and
        /// checkboxes for every field node.
        /// </summary>
        private bool SingleSelect;
        private bool ShowHidden;
		private string OwnerType = "ABENTRY";
		/// <summary>
		/// Incremented once per checkbox node so each generated span id is unique within one page
		/// request.
		/// </summary>
		private int g_iNodeCounter = 0;
		#endregion

		/// <summary>
		/// UDFs with this type id are left out of the UDF tree.
		/// </summary>
		private const int FinancialSummaryUdfTypeId = 59900;

        /// <summary>
        /// Typed view of Context.Profile; the cast assumes the default profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

		#region "Page_Load"
		/// <summary>
		/// SetInterfaceStrings
		/// Sets the page control strings according to the Resources file.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_PAGE_TITLE"); 
			ShowHiddenCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_ADV_SEARCH_SHOW_HIDDEN_FLD");

		}
		/// <summary>
		/// Builds the field tree for the requested owner type
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing "maxAb" session entry ends the request with UnauthorizedAccessException
			// before any control is built.
			if (Session["maxAb"]!=null)                                                                              
			{
				LoginString = UserAccess.CheckLogin(this);
			
				m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				oUser = (Valraria.Data.User)Session["loggedInUser"];
			}
			else 
			{
				throw new System.UnauthorizedAccessException();
			}
			TreeViewControl.NodeStyle.HorizontalPadding = Unit.Pixel(7);
			TreeViewControl.NodeStyle.Font.Name = "Arial";
			TreeViewControl.NodeStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point(8);
			// Copying the normal colour keeps a selected node from looking different from the
			// others.
			TreeViewControl.SelectedNodeStyle.ForeColor = TreeViewControl.NodeStyle.ForeColor;
			TreeViewControl.RootNodeStyle.Font.Bold = true;

			Valraria.Employee.Preferences prefs = new Valraria.Employee.Preferences(this);
			prefs.Load(m_maxAb, LoginString, oUser, false); //system settings
			
			Valraria.Data.ConfigSetting setting = prefs.GetSetting("SearchAllMulti");
			// The comparison ignores case, so "yes" also turns on multi-select; any other value,
			// including an empty one, keeps single-select.
			this.SingleSelect = (setting.StringValue.Value.ToUpper() == "YES") ? false : true;
			
			// On first load the checkbox follows the stored preference; on postback the user's
			// posted choice wins and is written back through SaveShowHidden.
			if (!IsPostBack)
			{
                //We need to show hidden UDFs and FUs if Informant has been configured to this. 
                this.ShowHiddenCheckBox.Checked = new Common().SetShowHidden("SEARCH_FLD", prefs);

                this.ShowHidden = this.ShowHiddenCheckBox.Checked;
			}
			else
			{
				//User clicked Show or Hide hidden fields. Configured settings of Informant is not changed.
                this.ShowHidden = this.ShowHiddenCheckBox.Checked;
                new Common().SaveShowHidden(m_maxAb, LoginString, "SEARCH_FLD", prefs, this.ShowHidden);
			}
			
			Images.SetPortalFolderName(Session["PortalRootName"]);

            // Must run after m_maxAb, LoginString and oUser are set, because the field source
            // constructors take them.
            SetOwnerType();
            Page.RegisterClientScriptBlock("decl","<script language=javascript>var colBtnUrl = '../../images/AbGrid/collapse.gif'; var expBtnUrl = '../../images/AbGrid/expand.gif'; </script>");

			if (Fields != null)
			{
				TreeViewControl.Nodes.Clear();
				string sBasicNodeText="";
				string sUDFNodeText="";

				// Only the root folder captions depend on the owner type; any type other than
				// CSCASE or OPPORTUNITY uses the general captions.
				switch (OwnerType)
				{
					case "CSCASE":
						sBasicNodeText = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_CS");
						sUDFNodeText = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_CS");

						break;
					case "OPPORTUNITY":
						sBasicNodeText = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_OPP");
						sUDFNodeText = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_OPP");
						break ;
					default:
						sBasicNodeText = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_BASIC");
						sUDFNodeText = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_UDF_FLD");
						break;

				}

				TreeNode rootBasicFolder = new TreeNode(sBasicNodeText);
				rootBasicFolder.SelectAction = TreeNodeSelectAction.Expand;
				rootBasicFolder.Expanded = false;
				BuildBasicFieldsTree(rootBasicFolder, Fields, false);
				TreeViewControl.Nodes.Add(rootBasicFolder);
	
				// Address-book fields get their own basic folder; true makes their IDs end in "a"
				// so they stay apart from the primary fields.
				if (AbFields != null)
				{
					TreeNode rootBasicAbFolder = new TreeNode( m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC_AB") );
					rootBasicAbFolder.SelectAction = TreeNodeSelectAction.Expand;
					rootBasicAbFolder.Expanded = false;
					BuildBasicFieldsTree(rootBasicAbFolder, AbFields, true);
					TreeViewControl.Nodes.Add(rootBasicAbFolder);
				}

				// UDF folders appear only with UdfRead rights, and BuildUDFFieldsTree returns
				// false when there are no UDFs, so no empty folder is added.
				if(oUser.Rights.UdfRead.Value)
				{

					TreeNode rootUDFFolder = new TreeNode(sUDFNodeText);
					if(BuildUDFFieldsTree(rootUDFFolder, Fields, false))
						TreeViewControl.Nodes.Add(rootUDFFolder);

					if (AbFields != null)
					{
						TreeNode rootUDFAbFolder = new TreeNode(m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_UDF_ABENTRY"));
						if(BuildUDFFieldsTree(rootUDFAbFolder, AbFields, true))
							TreeViewControl.Nodes.Add(rootUDFAbFolder);
					}
				}

			}
			else
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_LIST_FLD_OWNER_TYPE_UNKNOWN") );
		}

		/// <summary>
		/// Sets the owner type of the list
		/// </summary>
		private void SetOwnerType()
		{
			// The value is uppercased, so "opportunity" and "OPPORTUNITY" both match a case below.
			if (Request.QueryString["ownertype"] != null)
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			else
				OwnerType = "ABENTRY"; //Default

			// Only the presence of the "coloring" key matters; its value is ignored.
			bool isColoredTasks = (Request.QueryString["coloring"] != null);

			// Any value not listed falls to default and leaves Fields null.
			switch (OwnerType)
			{
				case "ABENTRY":
					Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "");
					break;
                case "CSCASE":
                    //only for CS
                    Fields = new MaxCSCaseFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    // The "ABENTRY_" argument is passed to the address-book source used next to
                    // cases and opportunities; the plain ABENTRY list passes an empty string.
                    AbFields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_");
                    break;
                case "OPPORTUNITY":
                    Fields = new MaxOpportunityFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
                    AbFields = new MaxAbEntryFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value, "ABENTRY_");
                    break;
				case "CAMPAIGN":
					Fields = new MaxCampaignFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);
					break;
				case "TASK":
					if(isColoredTasks)
						Fields = new MaxTaskColoringFields(Session);
					else
						Fields = new MaxTaskFields(Session, m_maxAb, LoginString, oUser.Rights.UdfRead.Value);

					// With coloring fields the show-hidden toggle is hidden from the user.
					if(isColoredTasks)
					{
						ShowHiddenCheckBox.Visible = false;
					}
					break;
                    
				default:
					break;
			}
		}

		/// <summary>
		/// Builds basic field tree
		/// </summary>
		/// <param name="rootFolder"></param>
		/// <param name="fields"></param>
		/// <param name="isForSecondaryAddressBookList"></param>
		private void BuildBasicFieldsTree(TreeNode rootFolder, MaxFields fields, bool isForSecondaryAddressBookList)
		{
			IEnumerator e = fields.GetBasicFields(true);

			// Computed once per call: the CURRENCY field is listed only when a corporate currency
			// key exists, meaning its length is above zero.
			bool displayCurrencyField = 0 < ((MxAbAccess)m_maxAb.CreateAbEntryAccess(LoginString)).ReadCorporateCurrencyKey().Length;
			bool bDoChangeTreeView = false;
			while (e.MoveNext())
			{
				
				// Keeps a field when currency is shown, when its label is null, or when its label
				// is not "CURRENCY" in any case.
				if (displayCurrencyField || ((MaxField)e.Current).Label == null || ((MaxField)e.Current).Label.ToUpper().CompareTo("CURRENCY") !=0)
				{
					MaxField mxField = (MaxField)e.Current;
					string sFieldID = "_" + mxField.ID.ToString();
					string sFieldLabel = mxField.Label;
					string sFullFieldLabel = mxField.Label;

					string imageURL = GetImageURL(mxField);
					// Example: ID 12 gives "_12" in the primary list and "_12a" in the
					// address-book list, so both can be checked at once.
					if(isForSecondaryAddressBookList)
						sFieldID += "a";

					// A UDF definition replaces the label with its field name plus " (*)" when it
					// is mandatory; known labels are then swapped for localized text.
					sFieldLabel	= MarkAsMandatory(mxField, sFieldLabel);
					sFieldLabel = RenameProductCategory(sFieldLabel);
					// Sorting is needed only when a Products/Services or Categories label was
					// replaced, because the localized text no longer matches the source order.
					if (mxField.Label.ToUpper() == "PRODUCTS/SERVICES" || mxField.Label.ToUpper() == "PRODUCTS / SERVICES")
					{ if (mxField.Label != sFieldLabel) bDoChangeTreeView = true; }
					if (sFieldLabel.ToUpper() == "CATEGORIES" && mxField.Label != sFieldLabel) bDoChangeTreeView = true;

					string sNodeText;
					// The full label is the basic-fields caption, two backslash characters from
					// the C# literal, then the escaped label.
					if(!SingleSelect)
                        sNodeText = this.AddCheckBoxHandler(sFieldLabel, sFieldID, m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_BASIC") + "\\\\" + EncodeJsString(sFieldLabel));
					else
						sNodeText = HttpUtility.HtmlEncode(sFieldLabel);

                    TreeNode treeNode = new TreeNode(sNodeText, sFieldID, imageURL);
					treeNode.SelectAction = TreeNodeSelectAction.None;

					if(SingleSelect)
					{
						treeNode.SelectAction = TreeNodeSelectAction.Select;
						// The id, the shown label and the raw label are passed to displayField,
						// with both labels escaped for a JavaScript string.
						treeNode.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\", \"{2}\");", sFieldID, EncodeJsString(sFieldLabel) , EncodeJsString(sFullFieldLabel) );
					}
					else
					{
						treeNode.ShowCheckBox = true;
						AddCheckBoxInfo(sFieldID);
					}
					rootFolder.ChildNodes.Add(treeNode);
				}
			}
			
			// Nodes are re-added in SortedList key order by Text. A later node whose Text equals
			// an earlier one is dropped.
			if (bDoChangeTreeView)
			{
				//sort the treeview nodes
				SortedList sl = new SortedList();
				foreach (TreeNode node in rootFolder.ChildNodes)
				{ if (!sl.ContainsKey(node.Text)) sl.Add(node.Text, node); }

				rootFolder.ChildNodes.Clear();
                
				foreach (object key in sl.Keys)
				{ rootFolder.ChildNodes.Add((TreeNode)sl[key]); }
			}
		}

		/// <summary>
		/// Matches "Products/Services" with or without spaces, and "Categories", in any case; any
		/// other label is returned unchanged.
		/// </summary>
		private string RenameProductCategory(string sFieldLabel)
		{
			if (sFieldLabel.ToUpper() == "PRODUCTS/SERVICES" || sFieldLabel.ToUpper() == "PRODUCTS / SERVICES")
			{
				sFieldLabel = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV");
			}
			else if (sFieldLabel.ToUpper() == "CATEGORIES")
			{
				sFieldLabel = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
			}
			return sFieldLabel;
		}

		/// <summary>
		/// Without a definition the label passed in is returned unchanged.
		/// </summary>
		private string MarkAsMandatory(MaxField mxField, string sFieldLabel)
		{
			if (mxField.Definition != null)
			{
				UdfDefinition mxDef = mxField.Definition;
				sFieldLabel = RenameProductCategory(mxDef.FieldName) + (mxDef.Mandatory ? " (*)" : "");
			}
			return sFieldLabel;
		}

		//relic from javascript advanced search
		private void AddCheckBoxInfo(string sFieldID)
		{
		}

		/// <summary>
		/// Gets image based on field def info
		/// </summary>
		/// <param name="mxField"></param>
		/// <returns></returns>
		private string GetImageURL(MaxField mxField)
		{
			// Checked in order: a definition decides first, then date, numeric, simple type and
			// UDF type; anything else gets the alphanumeric image.
			if (mxField.Definition != null)
				return GetUDFImageURL(mxField.Definition);
			else if (mxField.IsDate)
				return Images.UDF.Date;
			else if (mxField.IsNumeric)
				return Images.UDF.Numeric;
			else if (mxField.Type == MaxFieldType.Simple)
				return Images.UDF.AlphaNumeric;
			else if (mxField.Type == MaxFieldType.UDF)
				return Images.UDF.Table;
			else
				return Images.UDF.AlphaNumeric;
		}

		/// <summary>
		/// Gets image based on udf def info
		/// </summary>
		/// <param name="udfDef"></param>
		/// <returns></returns>
		private string GetUDFImageURL(Valraria.Data.UdfDefinition udfDef)
		{
			// Table UDFs show a yes/no icon when YesNoStyle is set. For date, numeric and other
			// types, FormulaStyle takes precedence over the type icon.
			switch (udfDef.DataType)
			{
				case (short)UdfType.Table:
					return (udfDef.YesNoStyle) ? Images.UDF.YesNo : Images.UDF.Table;
				case (short)UdfType.Date:
					return (udfDef.FormulaStyle) ? Images.UDF.Formula : Images.UDF.Date;
				case (short)Valraria.Data.UdfDataType.Numeric:
					return (udfDef.FormulaStyle) ? Images.UDF.Formula : Images.UDF.Numeric;
				default:
					return (udfDef.FormulaStyle) ? Images.UDF.Formula : Images.UDF.AlphaNumeric;
			}
		}

		/// <summary>
		/// Builds udf fields tree
		/// </summary>
		/// <param name="rootFolder"></param>
		/// <param name="fields"></param>
		/// <param name="isForSecondaryAddressBookList"></param>
		/// <returns></returns>
		private bool BuildUDFFieldsTree(TreeNode rootFolder, MaxFields fields, bool isForSecondaryAddressBookList)
		{
			// Maps folder paths to folder nodes for this call only, so the primary and
			// address-book trees never share folders.
			Hashtable InsertedFolder = new Hashtable();
			ArrayList udfs = fields.GetUDFs();

			if (udfs.Count == 0)
				return false;

			rootFolder.SelectAction = TreeNodeSelectAction.Expand;
			rootFolder.Expanded = false;

			// Example: "_3|_7a" marks fields "_3" and "_7a" as checked; empty pieces from "||" or
			// a trailing "|" are dropped.
			string[] idList = SelectedIdList.Value.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			foreach (MaxField mxField in udfs)
			{
				Valraria.Data.UdfDefinition undef = mxField.Definition;
				// Encrypted UDFs, financial-summary UDFs and annually recurring UDFs are never
				// listed, even when hidden fields are shown.
				if (undef.Encrypted) continue;
				if (mxField.UdfTypeId == FinancialSummaryUdfTypeId) continue;
				if (undef.AnnuallyRecurringNoYear || undef.AnnuallyRecurringWithYear) continue;
				// A field is hidden when it is inactive or sits in an inactive folder; it is
				// listed anyway when ShowHidden is on.
				if(ShowHidden || (!undef.Inactive && !undef.InInactiveFolder)) //if not to show hidden fields, eliminate hidden fields
				{
					string sFieldID = "_" + mxField.ID.ToString();
					if(isForSecondaryAddressBookList)
						sFieldID += "a";
					
					bool isSelected = false;
                    foreach (string id in idList)
					{
						if(id == sFieldID)
							isSelected = true;
					}

					string sFieldLabel = mxField.Label;
					string sFullFieldLabel = EncodeJsString(mxField.Label);
					// Example: folder "A" and label "B" give "A", two backslash characters, "B".
					// An empty folder adds no separator.
					if (undef.Folder != null) sFullFieldLabel = EncodeJsString(undef.Folder) + (undef.Folder.Length > 0 ? "\\\\" : "") + sFullFieldLabel;
					string imageURL = GetImageURL(mxField);

					// The node shows the definition's field name, not mxField.Label, with " (*)"
					// for mandatory fields.
					sFieldLabel =  undef.FieldName + (undef.Mandatory ? " (*)" : "");
					sFullFieldLabel = m_StrResMgr.GetString(-1, "GEN_LIST_FLD_UDF") + sFullFieldLabel;
					string sNodeText;
					if(!SingleSelect)
                        sNodeText = this.AddCheckBoxHandler(sFieldLabel, sFieldID, sFullFieldLabel);
					else
						sNodeText = HttpUtility.HtmlEncode(sFieldLabel);

                    TreeNode treeNode = new TreeNode(sNodeText, sFieldID, imageURL);
					treeNode.SelectAction = TreeNodeSelectAction.None;
					treeNode.Selected = false;

					if(SingleSelect)
					{
						treeNode.SelectAction = TreeNodeSelectAction.Select;
						// Here the second argument is the prefixed full path and the third is the
						// escaped plain label.
						treeNode.NavigateUrl = String.Format("javascript:displayField(\"{0}\",\"{1}\", \"{2}\");", 
							sFieldID, sFullFieldLabel, EncodeJsString(mxField.Label));
					}
					else
					{
						treeNode.ShowCheckBox = true;
						// Restores checks that came back in SelectedIdList, so checked fields
						// survive a postback such as the show-hidden toggle.
						if(isSelected)
							treeNode.Checked = true;
						AddCheckBoxInfo(sFieldID);
					}
					if (!string.IsNullOrEmpty(undef.Folder))
					{
						string[] folderNames = {undef.Folder};
						// Convert.ToChar(92) separates nested folders, so "A", that character and
						// "B" become two levels. Calling that character S, their lookup paths are
						// S+"A" and S+"A"+S+"B".
						if (undef.Folder.IndexOf(Convert.ToChar(92)) > -1)
							folderNames = undef.Folder.Split(Convert.ToChar(92));
						string previousFolder = "";
						string folderPath = "";
						foreach(string folder in folderNames)
						{
							// Folder nodes are looked up by their path from the first segment, so
							// folders of the same name under different parents stay apart.
							folderPath += Convert.ToChar(92) + folder;
							// A folder that already exists is reused; the field is attached only
							// when this path is the field's full folder path, meaning the last
							// segment.
							if (InsertedFolder.ContainsKey(folderPath))
							{
								if (folderPath == Convert.ToChar(92) + undef.Folder)
									((TreeNode)InsertedFolder[folderPath]).ChildNodes.Add(treeNode);
							}
							else
							{
								TreeNode folderNode = new TreeNode(HttpUtility.HtmlEncode(folder));
								folderNode.Expanded = false;
								folderNode.ImageUrl = Images.UDF.Folder;
								folderNode.SelectAction = TreeNodeSelectAction.Expand;
								folderNode.Selected = false;
								if (folderPath == Convert.ToChar(92) + undef.Folder)
									folderNode.ChildNodes.Add(treeNode);
								// The first segment hangs off the root folder; each deeper segment
								// hangs off the node stored for the previous path.
								if (previousFolder == "")
									rootFolder.ChildNodes.Add(folderNode);
								else if (InsertedFolder.ContainsKey(previousFolder))
									((TreeNode)InsertedFolder[previousFolder]).ChildNodes.Add(folderNode);
								// Registered after linking, so later UDFs in the same folder path
								// find this node.
								InsertedFolder.Add(folderPath, folderNode);
							}
							previousFolder = folderPath;
						}
					}
					else
						rootFolder.ChildNodes.Add(treeNode);
				}
			}
			return true;
		}

        private string AddCheckBoxHandler(string sFieldLabel, string sFieldID, string sFullFieldLabel)
		{
			// Example: counter 0 gives tvId + "XX0", then 1 gives "XX1". Every checkbox label gets
			// its own span id.
			string tvId = TreeViewControl.UniqueID;
			string divId = tvId + "XX" + (g_iNodeCounter++);
			
			// The script starts at the span, goes up two parent levels and takes the first INPUT
			// found there, expected to be the checkbox the TreeView renders for this node, then
			// clears its title.
			sFieldLabel = HttpUtility.HtmlEncode(sFieldLabel) + "<span id=\"" + divId + "\"></span>" + 
				"<script language=\"javascript\">" +
				"var chb=document.getElementById(\"" + divId + "\").parentNode.parentNode.getElementsByTagName(\"INPUT\")[0];" +
                "chb.title=\"\";";

			// Doubled braces survive string.Format as literal braces. The click passes the
			// checkbox, the field id and the full label after MaxData.ProcessString.
			sFieldLabel += string.Format("chb.onclick=function(){{displayFieldFromChBox(this,\"{0}\",\"{1}\");}};" +
					"</script>", sFieldID, MaxData.ProcessString(sFullFieldLabel));
			
			return sFieldLabel;
		}

		private static string EncodeJsString(string value)
		{
			if (value == null)
				return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == '\\')
					sb.Append("\\\\");
				else if (c < 0x20 || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c == '%' || c == '\u2028' || c == '\u2029')
					sb.AppendFormat("\\u{0:x4}", (int)c);
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
		#endregion
	}
}
