/*
 * Runs a modal dialog that creates or edits a column setup: a name, an owner and an ordered list
 * of columns, each with a header, a width and a text template. The query string gives the mode,
 * the setup key and a window mode from 1 to 4, which picks the kind of record that the merge
 * fields, the preview and the saved object type belong to. From the first load until OK, the
 * column list being edited lives in session state under currentColumnListForEdit. Every edit, add,
 * delete and move handler reads that list, changes it and writes it back, and
 * currentColumnKeyForEdit names the column whose fields are on screen. Templates are shown with
 * bracketed display names and stored with braced field values. OK writes the setup and its columns
 * through the column setup access object and closes the window, handing back the setup key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.External.StaticClasses;
using Valraria.Data;

namespace Valraria.External.Dialogs {
	/// <summary>
	/// Code-behind of the column setup dialog; the protected fields are the page's server controls,
	/// and the private fields hold state that DoGeneralSettingsOnLoad rebuilds on every request.
	/// </summary>
	public class ColumnSetupProperties : System.Web.UI.Page {
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList ddlOwner;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button btnTabEdit;
		protected System.Web.UI.WebControls.Button btnTabPreview;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.ImageButton MoveUpButton;
		protected System.Web.UI.WebControls.ImageButton MoveDownButton;
		protected System.Web.UI.WebControls.Table Table11;
		protected System.Web.UI.WebControls.ListBox cbColumnList;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Button MergeButton;
		protected System.Web.UI.WebControls.TextBox txtTemplate;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtHeader;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox txtWidth;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected Valraria.Web.UI.MaxGridBase previewGrid;
		protected System.Web.UI.HtmlControls.HtmlGenericControl gridframe;
		protected System.Web.UI.WebControls.Panel panelPreview;
		protected System.Web.UI.WebControls.Panel panelMain;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.HtmlControls.HtmlForm ColumnSetupsProperties;

		/// <summary>
		/// These access objects are created from the session's address book master on every
		/// request, so none of them outlive a postback.
		/// </summary>
		private Valraria.Data.AddressBookMaster addressBookMaster;
		private Valraria.Data.ColumnSetupAccess oColumnSetupAccess;
		private Valraria.Data.OptionAccess oOptionAccess;

		/// <summary>
		/// Holds "ADD" or "PROP" from the query string; any other value leaves the form fields
		/// unset on first load and sends OK down the update path.
		/// </summary>
		private string m_sMode = "";
		/// <summary>
		/// Key of the setup being edited or, in ADD mode, copied from; it is read from the query
		/// string again on every request.
		/// </summary>
		private string m_sKey = "";
		/// <summary>
		/// Values 1 to 4 choose the record kind for merge fields, preview and the saved ObjectType;
		/// it stays 0 when wm is missing or not a number.
		/// </summary>
		private int m_iWindowMode = 0;
		/// <summary>
		/// Set when setup fails, so that RaisePostBackEvent skips every button handler.
		/// </summary>
		private bool m_bLoadFailed = false;

		/// <summary>
		/// User-defined merge fields for the current window mode, read on each request; both
		/// template conversions apply them after the built-in fields.
		/// </summary>
		private Valraria.Data.OptionList oUdfMergeFieldList;
		private const string NewColumnHeader = "* New Column";

		/// <summary>
		/// Setup runs on every request, postbacks included, because the access objects and the
		/// merge field list are not kept between requests. The form and the session list are filled
		/// only on the first load, so postbacks keep the user's edits.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e) {
			if (DoGeneralSettingsOnLoad() == false) {
				m_bLoadFailed = true;
				return;
			}
			if (IsPostBack == false) {
				PopulateForm();
			}
		}

		protected override void RaisePostBackEvent(IPostBackEventHandler sourceControl, string eventArgument) {
			// When setup failed the window is closing, so no button handler may run.
			if (m_bLoadFailed) {
				return;
			}
			base.RaisePostBackEvent(sourceControl, eventArgument);
		}

		/// <summary>
		/// Fills the form and seeds the session column list for the mode. In ADD mode with a key,
		/// the owner and columns come from that existing setup while the name stays empty, so the
		/// new setup starts as a copy; without a key it starts with no columns. If no setup matches
		/// the key, the session entry is not replaced.
		/// </summary>
		private void PopulateForm() {
			if (m_sMode.CompareTo("ADD") == 0) {
				// Set window title
				JavaScript.DialogCaption(this, "Add Column Setup");
				// Set form
				txtName.Text = "";
				txtDescription.Text = "";
				// Fill drop down first since the append will not select an item if the drop down is empty
				if (0 < m_sKey.Length) {
					// Searches every setup, one by one, for the one whose key matches.
					Valraria.Data.ColumnSetupList colSetupList = oColumnSetupAccess.ReadList();
					ColumnSetup currentItem = null;
					foreach (ColumnSetup item in colSetupList) {
						if (item.Key.CompareTo(m_sKey) == 0) {
							// Found match !
							currentItem = item;
							// Set owner drop down list from current item
							Valraria.Data.OptionList ownerDropDownList = oOptionAccess.ReadList(currentItem.Owner);
							ddlOwner.DataSource = ownerDropDownList;
							ddlOwner.DataTextField = "DisplayValue";
							ddlOwner.DataValueField = "FieldValue";
							ddlOwner.SelectedValue = currentItem.Owner.ToString();
							ddlOwner.DataBind();
							// Set and remember
							txtName.MaxLength = currentItem.Name.MaximumCharacters;
							// 2047 is the same limit that the client script
							// checkForDescriptionCharacterCount enforces.
							txtDescription.MaxLength = 2047;
									// Load the fields from the irm_column table
							Valraria.Data.ColumnList colList = oColumnSetupAccess.ReadColumnList(m_sKey);
							Session["currentColumnListForEdit"] = colList;
							break;
						}
					}
					// Clearing the key affects only the rest of this request; the next postback
					// reads it from the query string again.
					m_sKey = "";
				}
				else {
					// Set owner drop down list with no data
					ColumnSetup currentItem = new ColumnSetup();
					Valraria.Data.OptionList ownerDropDownList = oOptionAccess.ReadList(currentItem.Owner);
					ddlOwner.DataSource = ownerDropDownList;
					ddlOwner.DataTextField = "DisplayValue";
					ddlOwner.DataValueField = "FieldValue";
					ddlOwner.SelectedValue = "";
					ddlOwner.DataBind();
					// Set and remember
					txtName.MaxLength = currentItem.Name.MaximumCharacters;
					txtDescription.MaxLength = 2047;
					// An empty list makes DisplayValuesForSelectedColumn disable the column
					// controls until a column is added.
					Valraria.Data.ColumnList colList = new Valraria.Data.ColumnList();
					Session["currentColumnListForEdit"] = colList;
				}
			}
			else if (m_sMode.CompareTo("PROP") == 0) {
				// Set window title
				JavaScript.DialogCaption(this, "Column Setup Properties");
				Valraria.Data.ColumnSetupList colSetupList = oColumnSetupAccess.ReadList();
				ColumnSetup currentItem = null;
				foreach (ColumnSetup item in colSetupList) {
					if (item.Key.CompareTo(m_sKey) == 0) {
						// Found match !
						currentItem = item;
						// Set form
						txtName.Text = currentItem.Name.ToString();
						// Set owner drop down list from current item
						Valraria.Data.OptionList ownerDropDownList = oOptionAccess.ReadList(currentItem.Owner);
						ddlOwner.DataSource = ownerDropDownList;
						ddlOwner.DataTextField = "DisplayValue";
						ddlOwner.DataValueField = "FieldValue";
						ddlOwner.SelectedValue = currentItem.Owner.ToString();
						ddlOwner.DataBind();
						// Set and remember
						txtName.MaxLength = currentItem.Name.MaximumCharacters;
						txtDescription.MaxLength = 2047;
								// Load the fields from the irm_column table
						Valraria.Data.ColumnList colList = oColumnSetupAccess.ReadColumnList(m_sKey);
						Session["currentColumnListForEdit"] = colList;
						break;
					}
				}
			}
			// This is always true here, since Page_Load calls this method only on the first load;
			// the edit tab is shown without saving because nothing has been typed yet.
			if (IsPostBack == false) {
				SelectTab(0, false);
			}
		}

		/// <summary>
		/// Appends a column with the default header and a width of 15. Its ColumnId is one past the
		/// current count, so with three columns it gets 4 and is stored under the list key
		/// 00000004. The numbering depends on ids running from 1 to the count without gaps, which
		/// DeleteButton_Click keeps by renumbering.
		/// </summary>
		private void AddNewColumn() {
			Valraria.Data.ColumnList lastColumnList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
			Valraria.Data.Column newColumn = new Valraria.Data.Column();
			newColumn.ColumnSetupId.Value = 999;
			newColumn.Header.Value = NewColumnHeader;
			newColumn.Width.Value = 15;
			newColumn.ColumnId.Value = lastColumnList.Values.Count + 1;
			// ComposeKey runs after ColumnId is set, the same order MoveUp uses after it swaps
			// ids.
			newColumn.ComposeKey();
			lastColumnList.Add(GetColumnKey(newColumn.ColumnId.Value), newColumn);
			Session["currentColumnListForEdit"] = lastColumnList;
		}

		/// <summary>
		/// Builds the per-request state and client scripts. It returns false after asking the
		/// window to close, with "sessionexpired" for an UnauthorizedAccessException and
		/// "exception" for anything else, such as a missing session entry making ToString throw.
		/// </summary>
		private bool DoGeneralSettingsOnLoad() {
			try {
				string sLoginString = Session["loginString"].ToString();
				addressBookMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
				oOptionAccess = addressBookMaster.CreateOptionAccess(sLoginString);

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				// Register onclick events
				// small script to enable actions
				string scriptbody = @"<script>
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
				// allowPostback cancels the click through event.returnValue when v is false and
				// document.all exists; otherwise the return value alone decides.
				RegisterStartupScript("allowPostback", scriptbody);

				// small script to create hidden input in parent window to return info
				string scriptbodyTwo = @"<script>
					function copySelectedValues() {
						var callee = dialogArguments;
						var myhidden = callee.document.getElementById('hidSelectedValues').value;
						document.getElementById('hidSelectedValues').value = myhidden;
					}
					</script>";
				// dialogArguments is the object the opening window passed to the modal dialog; its
				// hidSelectedValues is copied into this page's hidden field of the same id.
				RegisterStartupScript("selectedValues", scriptbodyTwo);

				// Prevent ASP.NET postbacks unless onOkButton() is called
				RegisterStartupScript("checkForMandatoryName",
										"<script>" +
										"function checkForMandatoryName(){" +
										"bOk = false; " +
										"if ('' == document.getElementById('txtName').value){" +
										"alert('The Name field is mandatory for a Column Setup.');" +
										"} " +
										"else {" +
										"bOk = true;" +
										"} " +
										"return bOk;" +
										"}" +
										"</script>");
				RegisterStartupScript("checkForDescriptionCharacterCount",
										"<script>" +
										"function checkForDescriptionCharacterCount(){" +
										"bOk = false; " +
										"if (2047 < document.getElementById('txtDescription').value.length){" +
										"alert('The Description field cannot have a length greater than 2047 characters.');" +
										"} " +
										"else {" +
										"bOk = true;" +
										"} " +
										"return bOk;" +
										"}" +
										"</script>");
				// OK posts back only when the name is not empty and the description is at most
				// 2047 characters. The description check runs only once the name passes, and the
				// selected values are copied first either way.
				RegisterStartupScript("onOkButton",
										"<script>" +
										"function onOkButton(){" +
										"bOk = false; " +
										"copySelectedValues(); " +
										"if (checkForMandatoryName() && checkForDescriptionCharacterCount()){" +
										"bOk = true;" +
										"} " +
										"return allowPostback(bOk);" +
										"}" +
										"</script>");
				string onOkButton = "onOkButton();";
				// Cancel closes the window on the client, which is why CancelButton_Click has
				// nothing to do.
				string onCancelButton = "window.close();";

				// Add onClick event handlers
				OkButton.Attributes.Add("onclick", onOkButton);
				CancelButton.Attributes.Add("onclick", onCancelButton);

				// Get the QueryString parameters
				m_sMode = "";
				m_sKey = "";
				m_iWindowMode = 0;
				try {
					m_sMode = Request.QueryString["mode"].ToString();
				}
				catch (Exception) {
				}
				try {
					// "&plus;" is turned back into "+" after URL decoding, because a plain "+" in
					// the query string would decode to a space.
					m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;", "+");
				}
				catch (Exception) {
				}
				try {
					// A missing or non-numeric wm leaves 0, which falls to the default case below
					// and gives an empty merge field list.
					m_iWindowMode = int.Parse(Request.QueryString["wm"].ToString());
				}
				catch (Exception) {
				}

				// The merge button runs the client function callMergeFieldDlg with the window mode
				// passed as a quoted string.
				MergeButton.Attributes.Add("onclick", "callMergeFieldDlg('" + Convert.ToString(m_iWindowMode) + "');");
				switch (m_iWindowMode) {
					case 1:
						oUdfMergeFieldList = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
						break;
					case 2:
						oUdfMergeFieldList = oColumnSetupAccess.ReadOpportunityUdfColumnSetupMergeFields();
						break;
					case 3:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCSCaseUdfColumnSetupMergeFields();
						break;
					case 4:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields();
						break;
					default:
						oUdfMergeFieldList = new OptionList();
						break;
				}
			}
			catch (UnauthorizedAccessException) {
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (Exception) {
				JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the session column list as it stands; the edit handlers have already written
		/// their changes into it.
		/// </summary>
		private Valraria.Data.ColumnList ComposeColumnList() {
			return (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
			CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			btnTabEdit.Click += new System.EventHandler(this.btnTabEdit_Click);
			btnTabPreview.Click += new System.EventHandler(this.btnTabPreview_Click);
			cbColumnList.SelectedIndexChanged += new System.EventHandler(this.cbColumnList_SelectedIndexChanged);
			DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			AddButton.Click += new System.EventHandler(this.AddButton_Click);
			MoveUpButton.Click += new System.Web.UI.ImageClickEventHandler(this.MoveUpButton_Click);
			MoveDownButton.Click += new System.Web.UI.ImageClickEventHandler(this.MoveDownButton_Click);
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		}
		#endregion

		/// <summary>
		/// SaveEditTabToSession runs first, so the fields still on screen reach the session list
		/// before it is written. In ADD mode nothing happens when the name is empty, matching the
		/// client check. Any other mode updates the setup whose key came in the query string; if
		/// none matches, the window stays open.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e) {
			SaveEditTabToSession();
			if (m_sMode.CompareTo("ADD") == 0) {
				if (0 < txtName.Text.Length) {
					ColumnSetup colSetupNew = new ColumnSetup();
					colSetupNew.Name.Value = txtName.Text;
					colSetupNew.Owner.Value = ddlOwner.SelectedValue.ToString();
					// The kind of records the setup is for: the window modes 1 to 4 are the kinds 0 to 3.
					colSetupNew.ObjectType.Value = m_iWindowMode - 1;
					oColumnSetupAccess.Insert(colSetupNew);
					Valraria.Data.ColumnList colListNew = ComposeColumnList();
					// The columns are saved under the Key the new setup has after Insert.
					oColumnSetupAccess.UpdateColumnList(colSetupNew.Key, colListNew);
					JavaScript.CloseWindow(this, colSetupNew.Key); // close and return selected value
				}
			}
			else {
				Valraria.Data.ColumnSetupList colSetupList = oColumnSetupAccess.ReadList();
				foreach (ColumnSetup currentItem in colSetupList) {
					if (currentItem.Key.CompareTo(m_sKey) == 0) {
						// Set form
						if (0 < txtName.Text.Length) {
							currentItem.Name.Value = txtName.Text;
						}
						// Set owner drop down list from current item
						currentItem.Owner.Value = ddlOwner.SelectedValue.ToString();
						oColumnSetupAccess.Update(currentItem);
						Valraria.Data.ColumnList colList = ComposeColumnList();
						oColumnSetupAccess.UpdateColumnList(currentItem.Key, colList);
						JavaScript.CloseWindow(this, currentItem.Key); // close and return selected value
						break;
					}
				}
			}
		}

		/// <summary>
		/// Turns a template as typed into its stored form: each [DisplayValue] becomes
		/// {FieldValue}, built-in fields first and then user-defined ones, so a display name found
		/// in both lists takes the built-in field. Any [Entry Type Icon] is removed and reported
		/// through bIsIconDefined. For a field shown as City with value 7, "[Entry Type Icon]
		/// [City]" becomes " {7}" with the flag set.
		/// </summary>
		private string ConvertTextToValrariaDataMerge(string s, ref bool bIsIconDefined) {
			string text = s;
			// The flag is reset first, so callers see false whenever no icon marker is found,
			// including on the early return for an unknown window mode.
			bIsIconDefined = false;
			Valraria.Data.OptionList fieldMergeList = null;
			switch (m_iWindowMode) {
				case 1:
					fieldMergeList = Column.GetAbEntryMergeFieldList();
					break;
				case 2:
					fieldMergeList = Column.GetOpportunityMergeFieldList();
					break;
				case 3:
					fieldMergeList = Column.GetCSCaseMergeFieldList();
					break;
				case 4:
					fieldMergeList = Column.GetCampaignMergeFieldList();
					break;
				default:
					return text;
			}
			foreach (Option item in fieldMergeList) {
				text = text.Replace("[" + item.DisplayValue + "]", "{" + item.FieldValue + "}");
			}
			foreach (Option item in oUdfMergeFieldList) {
				text = text.Replace("[" + item.DisplayValue + "]", "{" + item.FieldValue + "}");
			}
			if (-1 < text.IndexOf("[Entry Type Icon]")) {
				bIsIconDefined = true;
				text = text.Replace("[Entry Type Icon]", "");
			}
			return text;
		}

		/// <summary>
		/// Reverses ConvertTextToValrariaDataMerge for display. The icon marker always comes back
		/// at the very front, so "[City] [Entry Type Icon]", once saved and reloaded, reads "[Entry
		/// Type Icon][City] ".
		/// </summary>
		private string ConvertTextFromValrariaDataMerge(string s, bool bIsIconDefined) {
			string text = s;
			Valraria.Data.OptionList fieldMergeList = null;
			switch (m_iWindowMode) {
				case 1:
					fieldMergeList = Column.GetAbEntryMergeFieldList();
					break;
				case 2:
					fieldMergeList = Column.GetOpportunityMergeFieldList();
					break;
				case 3:
					fieldMergeList = Column.GetCSCaseMergeFieldList();
					break;
				case 4:
					fieldMergeList = Column.GetCampaignMergeFieldList();
					break;
				default:
					return text;
			}
			foreach (Option item in fieldMergeList) {
				text = text.Replace("{" + item.FieldValue + "}", "[" + item.DisplayValue + "]");
			}
			foreach (Option item in oUdfMergeFieldList) {
				text = text.Replace("{" + item.FieldValue + "}", "[" + item.DisplayValue + "]");
			}
			if (bIsIconDefined) {
				text = "[Entry Type Icon]" + text;
			}
			return text;
		}

		/// <summary>
		/// Shows the selected column's template, header and width, and enables the controls to
		/// match. With an empty list all column controls are disabled, but AddButton stays enabled
		/// so a column can still be added. Storing the shown key in currentColumnKeyForEdit is what
		/// tells SaveEditTabToSession which column later edits belong to.
		/// </summary>
		private void DisplayValuesForSelectedColumn() {
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";
			Valraria.Data.ColumnList colList = null;
			try {
				colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				if (colList.Values.Count == 0) {
					txtTemplate.Enabled = false;
					txtHeader.Enabled = false;
					txtWidth.Enabled = false;
					DeleteButton.Enabled = false;
					MergeButton.Enabled = false;
					cbColumnList.Enabled = false;
					MoveUpButton.Enabled = false;
					MoveDownButton.Enabled = false;
					return;
				}
				else {
					txtTemplate.Enabled = true;
					txtHeader.Enabled = true;
					txtWidth.Enabled = true;
					DeleteButton.Enabled = true;
					MergeButton.Enabled = true;
					cbColumnList.Enabled = true;
					// With nothing selected, SelectedIndex is -1, so Move Up is off and Move Down
					// stays on.
					MoveUpButton.Enabled = (0 < cbColumnList.SelectedIndex);
					MoveDownButton.Enabled = (cbColumnList.SelectedIndex < (cbColumnList.Items.Count - 1));
				}
				string key = cbColumnList.SelectedValue;
				foreach (Column item in colList.Values) {
					if (key.CompareTo(item.Key) == 0) {
						// Found match !
						txtTemplate.Text = ConvertTextFromValrariaDataMerge(item.Text.Value, item.IncludeIcon.Value);
						txtHeader.Text = item.Header.Value;
						txtWidth.Text = item.Width.Value.ToString();
						Session["currentColumnKeyForEdit"] = key;
						break;
					}
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Rebuilds the list box from the session list in its enumeration order. It reselects the
		/// column named by currentColumnKeyForEdit, or else the first one, and then refreshes the
		/// fields from that selection.
		/// </summary>
		private void LoadEditTabFromSession() {
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";
			cbColumnList.Items.Clear();
			Valraria.Data.ColumnList colList = null;
			try {
				colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				string key = "";
				try {
					key = Session["currentColumnKeyForEdit"].ToString();
				}
				catch (Exception) {
				}
				bool bFoundKey = false;
				foreach (Valraria.Data.Column item in colList.Values) {
					ListItem li = new ListItem(item.Header.Value, item.Key);
					li.Selected = false;
					// The bFoundKey guard selects only the first matching item, so the list box
					// never gets two selected items.
					if ((false == bFoundKey) && (item.Key.CompareTo(key) == 0)) {
						li.Selected = true;
						bFoundKey = true;
					}
					cbColumnList.Items.Add(li);
				}
				if ((false == bFoundKey) && (0 < cbColumnList.Items.Count)) {
					cbColumnList.SelectedIndex = 0;
				}
				DisplayValuesForSelectedColumn();
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// The preview shows real records laid out with the unsaved session columns. The record key
		/// comes from columnSetupPreviewKey and must belong to the window mode's object type, where
		/// mode 1 accepts AbEntry, Company, Individual or Contact; an unreadable or mismatched key
		/// leaves the grid unbound.
		/// </summary>
		private void LoadPreviewTabFromSession() {
			bool isValidKey = false;
			string key = "";
			try {
				key = Session["columnSetupPreviewKey"].ToString();
			}
			catch (Exception) {
				key = "";
			}
			try {
				// A key that MxKey cannot parse throws here and is treated as not valid.
				Valraria.Data.MxKey valrariaDataKey = new MxKey(key);
				switch (m_iWindowMode) {
					case 1:
						isValidKey = valrariaDataKey.IsForObject("AbEntry") || valrariaDataKey.IsForObject("Company") ||
									 valrariaDataKey.IsForObject("Individual") || valrariaDataKey.IsForObject("Contact");
						break;
					case 2:
						isValidKey = valrariaDataKey.IsForObject("Opportunity");
						break;
					case 3:
						isValidKey = valrariaDataKey.IsForObject("CSCase");
						break;
					case 4:
						isValidKey = valrariaDataKey.IsForObject("Campaign");
						break;
					default:
						return;
				}
			}
			catch (Exception) {
				isValidKey = false;
			}
			if (true == isValidKey) {
				// Search.KEY derives the bookmark that the view readers below take from the record
				// key.
				string bookmark = Search.KEY(key);
				DataTable dataTableForPreviewGrid = null;
				switch (m_iWindowMode) {
					case 1:
						dataTableForPreviewGrid = oColumnSetupAccess.ReadAbEntryView(m_sKey, bookmark, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadAbEntryColumnSetupList();
						break;
					case 2:
						dataTableForPreviewGrid = oColumnSetupAccess.ReadOpportunityView(m_sKey, bookmark, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadOpportunityColumnSetupList();
						break;
					case 3:
						dataTableForPreviewGrid = oColumnSetupAccess.ReadCSCaseView(m_sKey, bookmark, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess)); ;
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadCSCaseColumnSetupList();
						break;
					case 4:
						dataTableForPreviewGrid = oColumnSetupAccess.ReadCampaignView(m_sKey, bookmark, 1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess)); ;
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadCampaignColumnSetupList();
						break;
					default:
						return;
				}

				// The grid uses the edited list from session rather than the stored columns, so
				// the preview shows changes not yet saved with OK.
				previewGrid.ColumnList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				previewGrid.DataSource = dataTableForPreviewGrid.DefaultView;
				previewGrid.EnableViewState = true; //We want the sort expression of the grid to be persisted on post-back
				previewGrid.MakeClickable = false;
				previewGrid.DataBind();
			}
		}

		/// <summary>
		/// Writes the text boxes back into the column named by currentColumnKeyForEdit, which is
		/// the column last shown and not necessarily the one now selected in the list box. A width
		/// that does not parse as an integer becomes 15, the same default AddNewColumn uses. If no
		/// column matches, nothing changes.
		/// </summary>
		private void SaveEditTabToSession() {
			Valraria.Data.ColumnList colList = null;
			try {
				colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				string key = "";
				try {
					key = Session["currentColumnKeyForEdit"].ToString();
				}
				catch (Exception) {
				}
				foreach (Valraria.Data.Column item in colList.Values) {
					if (key.CompareTo(item.Key) == 0) {
						// Found match !
						bool isIconDefined = false;
						item.Text.Value = ConvertTextToValrariaDataMerge(txtTemplate.Text, ref isIconDefined);
						item.IncludeIcon.Value = isIconDefined;
						item.Header.Value = txtHeader.Text;
						try {
							item.Width.Value = int.Parse(txtWidth.Text);
						}
						catch (Exception) {
							item.Width.Value = 15;
						}
						break;
					}
				}
				Session["currentColumnListForEdit"] = colList;
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Tab 0 is the edit tab and tab 1 the preview tab. Saving happens only when asked and only
		/// while the edit panel is the one showing, because Visible still holds the previous
		/// request's state at this point. The target tab is then loaded and the panels and tab
		/// styles are switched.
		/// </summary>
		private void SelectTab(int iTabId, bool bSaveCurrentTab) {
			if ((true == bSaveCurrentTab) && (panelEdit.Visible)) {
				SaveEditTabToSessionAndRedraw();
			}
			LoadTabFromSession(iTabId);
			panelEdit.Visible = (0/*TAB_EDIT*/ == iTabId);
			btnTabEdit.CssClass = (0/*TAB_EDIT*/ == iTabId) ? "subTabSelected" : "subTab";
			panelPreview.Visible = (1/*TAB_PREVIEW*/ == iTabId);
			btnTabPreview.CssClass = (1/*TAB_PREVIEW*/ == iTabId) ? "subTabSelected" : "subTab";
		}
		private void LoadTabFromSession(int iTabId) {
			if (0/*TAB_EDIT*/ == iTabId) {
				LoadEditTabFromSession();
			}
			else if (1/*TAB_PREVIEW*/ == iTabId) {
				LoadPreviewTabFromSession();
			}
		}

		private void CancelButton_Click(object sender, System.EventArgs e) {
		}
		private void btnTabEdit_Click(object sender, System.EventArgs e) {
			SelectTab(0/*TAB_EDIT*/, true);
		}

		private void btnTabPreview_Click(object sender, System.EventArgs e) {
			SelectTab(1/*TAB_PREVIEW*/, true);
		}

		/// <summary>
		/// The save goes to the column shown before the change, because currentColumnKeyForEdit
		/// still names it; Redraw then shows the newly selected column.
		/// </summary>
		private void cbColumnList_SelectedIndexChanged(object sender, System.EventArgs e) {
			SaveEditTabToSessionAndRedraw();
		}

		private void SaveEditTabToSessionAndRedraw() {
			SaveEditTabToSession();
			Redraw("");
		}

		/// <summary>
		/// Maps the list box selection to the ColumnId of the column with that Key; it returns 0
		/// when nothing is selected or nothing matches, and every caller treats 0 as no column.
		/// </summary>
		private int GetCurrentColumnId() {
			int iColumnId = 0;
			string key = "";
			try {
				key = cbColumnList.SelectedValue;
			}
			catch (Exception) {
				key = "";
			}
			if (0 < key.Length) {
				Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				foreach (Valraria.Data.Column item in colList.Values) {
					if (item.Key.CompareTo(key) == 0) {
						// Found match !
						iColumnId = item.ColumnId.Value;
						break;
					}
				}
			}
			return iColumnId;
		}

		/// <summary>
		/// Pads the id to eight digits, so 7 becomes 00000007; these strings are the keys under
		/// which the session list stores its columns.
		/// </summary>
		private string GetColumnKey(int iColumnId) {
			return Convert.ToString(iColumnId).PadLeft(8, '0');
		}

		/// <summary>
		/// Inverse of GetColumnKey: 00000007 gives 7, and text that is not a number gives 0.
		/// </summary>
		private int GetColumnId(string sColumnKey) {
			int iColumnId = 0;
			try {
				iColumnId = int.Parse(sColumnKey);
			}
			catch (Exception) {
				iColumnId = 0;
			}
			return iColumnId;
		}

		// This will move the column at position 'iColumnId' up by one position
		// However, it will not change the column's header
		private void MoveUp(ref int iColumnId) {
			// Swaps the column with the one just above it by exchanging their ColumnIds and
			// storing each under the other's list key. For an iColumnId of 3, the column at 3
			// becomes 2, the one at 2 becomes 3, and iColumnId is set to 2 so the caller follows
			// the moved column. Position 1, a missing key or a missing id leaves everything,
			// iColumnId included, unchanged.
			if (1 < iColumnId) {
				int top = iColumnId;
				int bottom = iColumnId - 1;
				string topColumnKey = GetColumnKey(top);
				string bottomColumnKey = GetColumnKey(bottom);
				Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				// Both elements must exist
				if (colList.ContainsKey(topColumnKey) && colList.ContainsKey(bottomColumnKey)) {
					Valraria.Data.Column topItem = null;
					Valraria.Data.Column bottomItem = null;
					foreach (Valraria.Data.Column item in colList.Values) {
						if (top == item.ColumnId.Value) {
							topItem = item;
						}
						if (bottom == item.ColumnId.Value) {
							bottomItem = item;
						}
					}
					if ((null != topItem) && (null != bottomItem)) {
						topItem.ColumnId.Value = bottom;
						bottomItem.ColumnId.Value = top;
						topItem.ComposeKey();
						bottomItem.ComposeKey();
						// Both old entries are removed before the swapped ones are added, so Add
						// never meets a key that is already present.
						colList.Remove(topColumnKey);
						colList.Remove(bottomColumnKey);
						colList.Add(bottomColumnKey, topItem);
						colList.Add(topColumnKey, bottomItem);
						iColumnId = bottom;
						Session["currentColumnListForEdit"] = colList;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the list box and selects sCurrentKey, or the current selection when sCurrentKey
		/// is empty. A key that is no longer in the list makes the SelectedValue setter throw, and
		/// the first item is selected instead.
		/// </summary>
		private void Redraw(string sCurrentKey) {
			string key = sCurrentKey;
			if (0 == key.Length) {
				key = cbColumnList.SelectedValue;
			}
			LoadEditTabFromSession();
			foreach (ListItem li in cbColumnList.Items) {
				li.Selected = false;
			}
			try {
				cbColumnList.SelectedValue = key;
			}
			catch (Exception) {
				cbColumnList.SelectedIndex = 0;
			}
			DisplayValuesForSelectedColumn();
		}

		// This will delete the selected column AND re-number all the remaining columns so there are no gaps
		private void DeleteButton_Click(object sender, System.EventArgs e) {
			// Saving first keeps what was typed in the fields before the list is rearranged.
			SaveEditTabToSession();
			int iColumnId = GetCurrentColumnId();
			if (0 < iColumnId) {
				Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				int iMax = colList.Values.Count;
				// The selected column moves to the last position as its lower neighbour is moved
				// up again and again, and is then removed, so the remaining ids still run from 1
				// to the count. With four columns and the second selected, MoveUp(3) swaps 2 and 3
				// and the next MoveUp(4) swaps 3 and 4; the loop ends at 4, and list key 00000004,
				// which now holds the selected column, is removed.
				while (iColumnId < iMax) {
					++iColumnId;
					MoveUp(ref iColumnId);
					if (iColumnId < iMax) {
						++iColumnId;
					}
				}
				// The list is read from session again because MoveUp stores it back there.
				colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				colList.Remove(GetColumnKey(iColumnId));
				Redraw("");
			}
		}

		/// <summary>
		/// Returns the Key of the column with the given ColumnId, or "" when none has it, in which
		/// case Redraw keeps the current selection.
		/// </summary>
		private string GetValrariaDataKey(int iColumnId) {
			string key = "";
			Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
			foreach (Valraria.Data.Column item in colList.Values) {
				if (item.ColumnId.Value == iColumnId) {
					key = item.Key;
				}
			}
			return key;
		}

		private void MoveUpButton_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			SaveEditTabToSession();
			int iColumnId = GetCurrentColumnId();
			// Position 1 cannot move up, so nothing happens for it, nor when nothing is selected.
			if (1 < iColumnId) {
				SaveEditTabToSession();
				MoveUp(ref iColumnId);
				// After MoveUp, iColumnId is the column's new position, so its Key keeps the moved
				// column selected.
				Redraw(GetValrariaDataKey(iColumnId));
			}
		}

		private void MoveDownButton_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
			SaveEditTabToSession();
			int iColumnId = GetCurrentColumnId();
			// Moving down works by moving the next column up. With the second of four selected,
			// MoveUp(3) swaps 2 and 3 and returns 2, and position 3, which now holds the selected
			// column, is reselected. For the last column nothing moves, the key for position
			// count+1 is empty, and Redraw keeps the current selection.
			if (0 < iColumnId) {
				Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
				int iMax = colList.Values.Count;
				if (iColumnId < iMax) {
					++iColumnId;
					MoveUp(ref iColumnId);
				}
				Redraw(GetValrariaDataKey(iColumnId + 1));
			}
		}

		/// <summary>
		/// Redraw gets the Key of the last column the session list enumerates after the add, and
		/// the list box moves to that column.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e) {
			SaveEditTabToSession();
			AddNewColumn();
			Valraria.Data.ColumnList colList = (Valraria.Data.ColumnList)Session["currentColumnListForEdit"];
			string key = "";
			foreach (Valraria.Data.Column item in colList.Values) {
				key = item.Key;
			}
			Redraw(key);
		}
	}
}
