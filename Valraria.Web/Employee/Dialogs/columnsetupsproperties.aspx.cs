/*
 * Runs the dialog that adds, clones or edits a column setup, meaning a named list of grid columns,
 * each with a header, a width and a merge-field template, and shows a preview of it. OnInit sets
 * the localized captions and wires the handlers. Page_Load then runs DoGeneralSettingsOnLoad,
 * which builds the data-access objects and reads mode, key and window mode from the query string,
 * and on the first request PopulateForm loads the setup. The working column list lives in
 * Session["currentColumnListForEdit"], keyed by zero-padded column IDs; every move, add, delete or
 * tab switch first writes the edit boxes back into it. OK writes the setup and its list to the
 * database.
 */
using System;
using System.ComponentModel;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// Dialog for adding and editing column setups.
	/// </summary>
	public class ColumnSetupProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Passed as the first argument to oOptionAccess.ReadList whenever the full-access
		/// drop-down is filled, in clone, new and properties mode alike.
		/// </summary>
		private const int OPTIONLIST_OWNER_SPECIAL = 82066;

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// After a new setup is inserted, its key is stored here so that a second OK or a preview
		/// in the same dialog updates that row instead of inserting another one.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;
		/// <summary>
		/// Filled on the client by copySelectedValues, which copies the same-named field of the top
		/// window before OK or Add posts back.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		/// <summary>
		/// Mirrors ColumnSetupListDirty as text, so the unsaved-change flag is also rendered to the
		/// browser.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidColListDirty;
		protected System.Web.UI.WebControls.Label lblDetailView;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label lblDescription;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Label lblSecurity;
		protected System.Web.UI.WebControls.RadioButtonList rbSecurity;
		protected System.Web.UI.WebControls.Label lblFullAccess;
		protected System.Web.UI.WebControls.Label labelFullAccess;
		protected System.Web.UI.WebControls.DropDownList fieldFullAccess;
		protected System.Web.UI.WebControls.Label lblReadAccess;
		protected System.Web.UI.WebControls.Label labelReadAccess;
		protected System.Web.UI.WebControls.DropDownList fieldReadAccess;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Label lblColumn;
		protected System.Web.UI.WebControls.Button btnTabEdit;
		protected System.Web.UI.WebControls.Button btnTabPreview;
		protected System.Web.UI.WebControls.Label lblDefinedCol;
		protected System.Web.UI.WebControls.ImageButton MoveUpButton;
		protected System.Web.UI.WebControls.ImageButton MoveDownButton;
		protected System.Web.UI.WebControls.Table Table11;
		protected System.Web.UI.WebControls.ListBox cbColumnList;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Label lblSelColDetails;
		protected System.Web.UI.WebControls.Label lblContentTemp;
		protected System.Web.UI.WebControls.Button MergeButton;
		protected System.Web.UI.WebControls.TextBox txtTemplate;
		protected System.Web.UI.WebControls.Label lblHeader;
		protected System.Web.UI.WebControls.Label lblWidth;
		protected System.Web.UI.WebControls.TextBox txtHeader;
		protected System.Web.UI.WebControls.TextBox txtWidth;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Panel panelEdit;
		/// <summary>
		/// Bound only by LoadPreviewTabFromSession; its sort event is wired in OnInit.
		/// </summary>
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
		/// Strongly-typed access to the profile of the current context.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile) Context.Profile; } }
		/// <summary>
		/// Hide the ApplicationInstance property to provide a strongly-typed alternative
		/// </summary>
		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) Context.ApplicationInstance; } }

		/// <summary>
		/// Runs from OnInit, before Page_Load, so it reads the string resource manager from session
		/// itself instead of relying on Page_Load.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_PROP_DIALOG_TITLE");
			lblDetailView.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DETAIL_VIEW");
			lblName.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NAME");
			lblDescription.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DESCRIPTION");
			lblSecurity.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_SECURITY");
			lblFullAccess.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FULL_ACCESS");
			lblReadAccess.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_READ_ACCESS");
			lblColumn.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_COLS");
			// Only the two tab captions are HTML-decoded before being assigned; the label texts
			// are used exactly as the resources return them.
			btnTabEdit.Text = Server.HtmlDecode( m_StrResMgr.GetString(-1, "GEN_COL_SETUP_EDIT") );
			btnTabPreview.Text = Server.HtmlDecode( m_StrResMgr.GetString(-1, "GEN_COL_SETUP_PREVIEW") );
			lblDefinedCol.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DEFINED_COLS");
			lblSelColDetails.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_SEL_DETAILS");
			lblContentTemp.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_CONTENT_TEMPLATE");
			MergeButton.Text = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_INSERT_FLD");
			lblHeader.Text= m_StrResMgr.GetString(-1, "GEN_COL_SETUP_HEADER");
			lblWidth.Text	= m_StrResMgr.GetString(-1, "GEN_COL_SETUP_WIDTH");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			AddButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		private StrResourceMgr m_StrResMgr = null;
		protected System.Web.UI.WebControls.Table Table9;
		private Valraria.Data.AddressBookMaster addressBookMaster = null;
		private Valraria.Data.ColumnSetupAccess oColumnSetupAccess = null;
		private Valraria.Data.OptionAccess oOptionAccess = null;
		private Valraria.Data.UserAccess userAccess = null;
		private Valraria.Data.GroupAccess groupAccess = null;
		/// <summary>
		/// Either "ADD" or "PROP" from the query string; any other value, including the empty
		/// default, leaves PopulateForm with nothing to load.
		/// </summary>
		private string m_sMode = "";
		/// <summary>
		/// Setup key from the query string with its four-letter access prefix removed; in ADD mode
		/// a non-empty key means the new setup is cloned from it.
		/// </summary>
		private string m_sKey = "";
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		/// <summary>
		/// Query value "wm": 1 to 5 selects the kind of object the columns describe and therefore
		/// which merge-field lists, views and object type are used; 0 or an unparsable value falls
		/// to each switch's default.
		/// </summary>
		private int m_iWindowMode = 0;

		private OptionList optList = null;
		private OptionList optReadList = null;	

		/// <summary>
		/// Filled on every request by DoGeneralSettingsOnLoad with the user-defined merge fields
		/// for the window mode, so the template conversions can translate them both ways.
		/// </summary>
		private OptionList oUdfMergeFieldList = null;
		/// <summary>
		/// Only modes 2 and 3 fill this second list, with the address-book-entry fields; in every
		/// other mode it stays null and the conversions skip it.
		/// </summary>
		private OptionList oUdfMergeFieldList2 = null;

		#region Fields
		/// <summary>
		/// An ordinary field, so it starts out null on each request; previewGrid_SortCommand sets
		/// it just before rebinding the preview.
		/// </summary>
		private string SortExpression;
		/// <summary>
		/// Set to 1 when the key carries the READ prefix; it is also written into the client calls
		/// controlReadAccess and onPreview.
		/// </summary>
		private int readOnlyMode;
		#endregion

		/// <summary>
		/// Stored in view state, so a value survives postbacks; when nothing has been stored yet
		/// the first read stores and returns "window.close();".
		/// </summary>
		private string CancelScript
		{
			get
			{
				if (ViewState["vs_CancelScript"] == null)
					ViewState["vs_CancelScript"] = "window.close();";

				return (ViewState["vs_CancelScript"]) as string;
			}
			set
			{
				ViewState["vs_CancelScript"] = value;
			}
		}

		/// <summary>
		/// Only a stored boolean true counts as dirty; a missing view-state entry reads as clean.
		/// </summary>
		private bool ColumnSetupListDirty
		{
			get 
			{ 
				return (ViewState["__columnSetupListDirty"] != null && ((bool) ViewState["__columnSetupListDirty"]) == true); 
			}
			set 
			{ 
				ViewState["__columnSetupListDirty"] = value; 
			}
		}

		/// <summary>
		/// Updates the view-state flag and the hidden field together, so the server and the
		/// rendered page agree on whether the column list has unsaved changes.
		/// </summary>
		private void MakeColumnListDirty(bool bDirty)
		{
			ColumnSetupListDirty = bDirty;
			hidColListDirty.Value=ColumnSetupListDirty.ToString();
		}

		/// <summary>
		/// Page_Load runs before the postback event handlers, so the settings read here are ready
		/// when OK, Add, Delete or the tab buttons fire.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			// Cleared on every request, so only the request whose OK inserts a new setup
			// (CommitColumnSetupToDatabase) leaves the override in session.
			try { Session.Remove("columnSetupSelectionOverride"); }
			catch (System.Exception) {}

			// On failure DoGeneralSettingsOnLoad has already registered a script that closes the
			// window, so nothing else is set up.
			if(!DoGeneralSettingsOnLoad())
				return;

			if(!IsPostBack)
				PopulateForm();

			// The same client call is both emitted as an inline script, so it runs when the page
			// loads, and attached to the full-access drop-down, so it runs again whenever that
			// changes.
			string readAccess = "controlReadAccess('" + readOnlyMode + "');";

			fieldFullAccess.Attributes.Add("onchange", readAccess);
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(readAccess)));

			// Changing the column selection is processed on the server by
			// cbColumnList_SelectedIndexChanged, so a progress indicator is shown while that
			// happens.
			string showSplash = "ShowProgress(this)";
			cbColumnList.Attributes.Add("onchange", showSplash );

			// Every mode other than "ADD", including an empty one, gets the properties caption.
			if (0==m_sMode.CompareTo("ADD"))
				Valraria.Employee.StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogCaptionAdd"));
			else
				Valraria.Employee.StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogCaptionProperties"));
		}


		/// <summary>
		/// Called only on the first request. ADD with a key clones an existing setup without its
		/// name; ADD without a key starts from a new setup's defaults; PROP loads the stored setup.
		/// Each path fills the access drop-downs, sets the input length limits and puts a column
		/// list into session for the edit tab.
		/// </summary>
		private void PopulateForm()
		{
			// Created only so that its header field's MaximumCharacters can limit txtHeader.
			Valraria.Data.Column col = new Valraria.Data.Column();

			if (0==m_sMode.CompareTo("ADD"))
			{
				// Add mode, clear the name and description fields
				txtName.Text = "";
				txtDescription.Text = "";

				//"Clone" mode, populate the fields
				if(0 < m_sKey.Length)
				{
					//set the radio button
					Valraria.Data.ColumnSetupList oColumnSetupList = oColumnSetupAccess.ReadList();

					Valraria.Data.ColumnSetup oColumnSetup = null;
					// The whole setup list is read and searched one by one for the key; if nothing
					// matches in clone mode, the drop-downs stay empty and the session column list
					// is not replaced.
					foreach (Valraria.Data.ColumnSetup c in oColumnSetupList)
					{
						if (0==c.Key.CompareTo(m_sKey))
						{
							oColumnSetup = c;

							// An empty owner selects the first radio option and any owner the
							// second; this same rule is repeated in PROP mode.
							if (oColumnSetup.Owner.ToString().Length==0)
								rbSecurity.SelectedIndex = 0;
							else
								rbSecurity.SelectedIndex = 1;

							string sFullAccessDisplayValues="", sReadAccessDisplayValues="";

							// The owner key is first resolved as a user; an empty name means it is
							// tried as a group and shown in brackets, e.g. a group named Sales
							// becomes "[Sales]"; any exception during lookup shows the MNU_REMOVED
							// text instead.
							if (""!=oColumnSetup.Owner.Value)
							{
								try
								{
									sFullAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(oColumnSetup.Owner.Value);

									if (""==sFullAccessDisplayValues)
									{
										//check if it's a group
										sFullAccessDisplayValues = groupAccess.GetGroup(oColumnSetup.Owner.Value).Name.Value;
										if (""!=sFullAccessDisplayValues)
											sFullAccessDisplayValues = "["+sFullAccessDisplayValues+"]";
									}
								}
								catch (System.Exception)
								{
									sFullAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
								}
							}

							// Read access is resolved by the same user, then group, then
							// removed-text rule as the owner above.
							if (""!=oColumnSetup.ReadAccess.Value)
							{
								try
								{
									sReadAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(oColumnSetup.ReadAccess.Value);

									if (""==sReadAccessDisplayValues)
									{
										//check if it's a group
										sReadAccessDisplayValues = groupAccess.GetGroup(oColumnSetup.ReadAccess.Value).Name.Value;
										if (""!=sReadAccessDisplayValues)
											sReadAccessDisplayValues = "["+sReadAccessDisplayValues+"]";
									}
								}
								catch (System.Exception)
								{
									sReadAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
								}

							}

							// In clone and new mode the full-access list is read with an empty
							// field name and value, while PROP mode passes the current owner's
							// field name and value.
							optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
							optReadList =  oOptionAccess.ReadList(oColumnSetup.ReadAccess, true);

							// FillCombo selects the entry whose text equals the resolved name, or
							// appends that name with the value "*" when it is not in the list.
							FillCombo(optList,fieldFullAccess,sFullAccessDisplayValues);
							FillCombo(optReadList,fieldReadAccess,sReadAccessDisplayValues);

							txtName.MaxLength = oColumnSetup.Name.MaximumCharacters;
							txtHeader.MaxLength = col.Header.MaximumCharacters;
							// 2047 is the same length written into the client function
							// checkForDescriptionCharacterCount.
							txtDescription.MaxLength = 2047;

							// The source setup's stored columns become the working list, so the
							// clone starts with the same columns under the new name the user must
							// type.
							Valraria.Data.ColumnList oColumnList = oColumnSetupAccess.ReadColumnList (m_sKey);
							Session["currentColumnListForEdit"] = oColumnList;
							break;
						}
					}

					// Cleared for the rest of this request so nothing later in it treats the
					// source setup as the one being edited; the insert itself depends on
					// hidCurrentKey being empty.
					m_sKey = "";
				}
				else
				{
					// Create a new column setup object so its default field values can be used.
					Valraria.Data.ColumnSetup newColumnSetup = new Valraria.Data.ColumnSetup();
					// Field labels depend on the current address book key from session, which must
					// be present or the call fails.
					newColumnSetup.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

					Valraria.Data.OptionList oFullAccessOptList = oOptionAccess.ReadList(newColumnSetup.Owner,true);

					// A brand-new setup starts with the second radio option, the one the
					// stored-setup paths choose when an owner is set.
					rbSecurity.SelectedIndex = 1;
					
					string sFullAccessDisplayValues="", sReadAccessDisplayValues="";
							
					if (""!=newColumnSetup.Owner.Value)
					{	
						try
						{
							sFullAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(newColumnSetup.Owner.Value);

							if (""==sFullAccessDisplayValues)
							{
								//check if it's a group
								sFullAccessDisplayValues = groupAccess.GetGroup(newColumnSetup.Owner.Value).Name.Value;
								if (""!=sFullAccessDisplayValues)
									sFullAccessDisplayValues = "["+sFullAccessDisplayValues+"]";
							}

						} 
						catch (System.Exception)
						{
							sFullAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
						}
					}
					else
					{
						// When the default owner key is empty, the logged-in user's ToString text
						// is what FillCombo tries to match in the list.
						sFullAccessDisplayValues = ((Valraria.Data.User)Session["loggedInUser"]).ToString();
					}

					if (""!=newColumnSetup.ReadAccess.Value)				
					{	
						try
						{
							sReadAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(newColumnSetup.ReadAccess.Value);

							if (""==sReadAccessDisplayValues)
							{
								//check if it's a group
								sReadAccessDisplayValues = groupAccess.GetGroup(newColumnSetup.ReadAccess.Value).Name.Value;
								if (""!=sReadAccessDisplayValues)
									sReadAccessDisplayValues = "["+sReadAccessDisplayValues+"]";
							}
						} 
						catch (System.Exception)
						{
							sReadAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
						}
					}
					else
					{
						// Read access follows the same fallback to the logged-in user as the owner
						// above.
						sReadAccessDisplayValues = ((Valraria.Data.User)Session["loggedInUser"]).ToString();
					}

					optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, "", "", 0, true);
					optReadList =  oOptionAccess.ReadList(newColumnSetup.ReadAccess, true);

					FillCombo(optList,		fieldFullAccess,sFullAccessDisplayValues);
					FillCombo(optReadList,	fieldReadAccess,sReadAccessDisplayValues);

					txtName.MaxLength			= newColumnSetup.Name.MaximumCharacters;
					txtHeader.MaxLength		= col.Header.MaximumCharacters;
					txtDescription.MaxLength	= 2047;

					// A new setup starts with no columns, which disables the column controls until
					// Add is used.
					Valraria.Data.ColumnList oColumnList = new Valraria.Data.ColumnList ();
					Session["currentColumnListForEdit"] = oColumnList;
				}

			}
			else if (0==m_sMode.CompareTo("PROP"))
			{
				// Populate the fields with the current values from the database
				Valraria.Data.ColumnSetupList oColumnSetupList = oColumnSetupAccess.ReadList();

				Valraria.Data.ColumnSetup oColumnSetup = null;
				// The loop stops at the first setup whose key matches m_sKey; if none matches,
				// oColumnSetup stays null and the check below closes the dialog.
				foreach (Valraria.Data.ColumnSetup c in oColumnSetupList)
				{
					if (0==c.Key.CompareTo(m_sKey))
					{
						oColumnSetup = c;

						// Only the name is loaded here; txtDescription is left as rendered.
						txtName.Text = oColumnSetup.Name.ToString();

						if (oColumnSetup.Owner.ToString().Length==0)
							rbSecurity.SelectedIndex = 0;
						else
							rbSecurity.SelectedIndex = 1;

						string sFullAccessDisplayValues="", sReadAccessDisplayValues="";

						if (""!=oColumnSetup.Owner.Value)
						{
							try
							{
								sFullAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(oColumnSetup.Owner.Value);

								if (""==sFullAccessDisplayValues)
								{
									//check if it's a group
									sFullAccessDisplayValues = groupAccess.GetGroup(oColumnSetup.Owner.Value).Name.Value;
									if (""!=sFullAccessDisplayValues)
										sFullAccessDisplayValues = "["+sFullAccessDisplayValues+"]";
								}
							}
							catch (System.Exception)
							{
								sFullAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
							}

						}

						if (""!=oColumnSetup.ReadAccess.Value)
						{
							try
							{
								sReadAccessDisplayValues = userAccess.GetUsersFriendlyNameByKey(oColumnSetup.ReadAccess.Value);

								if (""==sReadAccessDisplayValues)
								{
									//check if it's a group
									sReadAccessDisplayValues = groupAccess.GetGroup(oColumnSetup.ReadAccess.Value).Name.Value;
									if (""!=sReadAccessDisplayValues)
										sReadAccessDisplayValues = "["+sReadAccessDisplayValues+"]";
								}
							}
							catch (System.Exception)
							{
								sReadAccessDisplayValues = m_StrResMgr.GetString(-1, "MNU_REMOVED");
							}
						}

						// Unlike the add paths, the full-access list is read for the setup's
						// current owner and with false as the last argument, and the read-access
						// list without the extra flag.
						optList = oOptionAccess.ReadList(OPTIONLIST_OWNER_SPECIAL, oColumnSetup.Owner.FieldName, oColumnSetup.Owner.Value, 0, false);
						optReadList =  oOptionAccess.ReadList(oColumnSetup.ReadAccess);

						FillCombo(optList,fieldFullAccess,sFullAccessDisplayValues);
						FillCombo(optReadList,fieldReadAccess,sReadAccessDisplayValues);

						txtName.MaxLength = oColumnSetup.Name.MaximumCharacters;
						txtHeader.MaxLength = col.Header.MaximumCharacters;
						txtDescription.MaxLength = 2047;

						Valraria.Data.ColumnList oColumnList = oColumnSetupAccess.ReadColumnList (m_sKey);
						Session["currentColumnListForEdit"] = oColumnList;
						break;
					}
				}

				// Controls.Clear removes the form so only the alert-and-close script is rendered,
				// and the return skips selecting a tab.
				if (null==oColumnSetup)
				{
					// The column setup has either been removed or the key is bogus.
					// Give a warning and close the dialog
					Controls.Clear();
					SessionVars.AlertAndClose(this, Server.HtmlDecode(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing")));

					return;
				}
			}

			// The edit tab is shown first and nothing is saved, since the form was only just
			// filled.
			if (!IsPostBack)
				SelectTab(0, false);
		}


		/// <summary>
		/// The new column gets an ID one higher than the largest existing one, or 1 when the list
		/// is empty; e.g. IDs 1, 2 and 3 give 4, stored under GetColumnKey(4), "00000004". The
		/// default width of 15 matches the fallback in SaveEditTabToSession.
		/// </summary>
		private void AddNewColumn()
		{
			Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
			int iLargestColumnId = 1;

			foreach (Valraria.Data.Column c in oColumnList.Values)
			{
				if (c.ColumnId.Value >= iLargestColumnId)
					iLargestColumnId = c.ColumnId.Value + 1;
			}

			Valraria.Data.Column oNewColumn = new Valraria.Data.Column ();
			oNewColumn.ColumnSetupId.Value = 999;
			oNewColumn.Header.Value = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NEW_COL");
			oNewColumn.Width.Value = 15;
			oNewColumn.ColumnId.Value = iLargestColumnId;
			oNewColumn.ComposeKey();

			oColumnList.Add (GetColumnKey(oNewColumn.ColumnId.Value), oNewColumn);
			Session["currentColumnListForEdit"] = oColumnList;
		}


		/// <summary>
		/// Builds the data-access objects from session, registers the client scripts, and reads
		/// mode, key and window mode from the query string. An UnauthorizedAccessException closes
		/// the window with "sessionexpired" and any other exception, such as a missing session
		/// entry, with "exception"; both return false so Page_Load stops.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				string sLogin = Session["loginString"].ToString();

				addressBookMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];

				oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLogin);
				// The sorted user list is shared across requests through session: an existing
				// cached list is handed to both access objects, and the option access's list is
				// then stored back.
				oColumnSetupAccess.SetSortedUserList (Session["__optionAccessUserCache"]);
				
				oOptionAccess = addressBookMaster.CreateOptionAccess(sLogin);
				oOptionAccess.SetSortedUserList (Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"] = oOptionAccess.GetSortedUserList();

				userAccess = addressBookMaster.CreateUserAccess(sLogin);
				groupAccess = addressBookMaster.CreateGroupAccess(sLogin);
				
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				// allowPostback returns its argument, and when it is false and document.all exists
				// it also sets event.returnValue to false so the click does not post back.
				string jsCancel = "<script>\r\n\t\t\t\t\tfunction allowPostback(v) {\r\n\t\t\t\t\t\tif (!v && document.all)\r\n\t\t\t\t\t\t\tevent.returnValue = false;\r\n\r\n\t\t\t\t\t\treturn v;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
				RegisterStartupScript("allowPostback", jsCancel);

				string jsEvent = "<script>\r\n\t\t\t\t\tfunction copySelectedValues() {\r\n\t\t\t\t\t\tvar callee = top;\r\n\t\t\t\t\t\tvar myhidden = callee.document.getElementById('hidSelectedValues').value;\r\n\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = myhidden;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
				RegisterStartupScript("selectedValues", jsEvent);

				// The name check trims the text box and, when it is empty, alerts with the
				// localized message and puts focus back on the name.
				RegisterStartupScript("checkForMandatoryName", @"<script>function "	
																+ @"checkForMandatoryName(){bOk = false; if ('' == trim(document.getElementById('txtName').value)){alert('"
																+ m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorNameMandatory")
																+ @"'); document.getElementById('txtName').focus();} else {bOk = true;} return bOk;}</script>");

				RegisterStartupScript("checkForDescriptionCharacterCount", @"<script>function "
																+ @"checkForDescriptionCharacterCount(){return true; bOk = false; if (2047 < document.getElementById('txtDescription').value.length){alert('"
																+ m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorDescriptionTooLong" ) 
																+ @"'); document.getElementById('txtDescription').focus();} else {bOk = true;} return bOk;}</script>");

			string strAtLeastOneColumn = m_StrResMgr.GetString(-1, "MSG_COL_SETUP_VIEW_NONE_COL_ADDED");
				// OK posts back only when the name, description and minimum-column checks all
				// pass; copySelectedValues runs first so the hidden field is current.
				RegisterStartupScript("onOkButton", "<script>function onOkButton(){bOk = false; copySelectedValues(); "+
																  "if (checkForMandatoryName() && checkForDescriptionCharacterCount() && checkForMinimumColumns(\"" + strAtLeastOneColumn + "\")){bOk = true;} return allowPostback(bOk);}</script>");
				RegisterStartupScript("onCancelAndRefresh_decl", @"<script>function onCancelAndRefresh(x) {window.returnValue=x;window.close();return false;}</script>");
				// Add posts back only while the column list box holds fewer than 99 entries;
				// otherwise it shows the too-many-columns message.
				RegisterStartupScript("onAddButton", "<script>function onAddButton(){bOk = false; copySelectedValues(); if (99 > document.getElementById('cbColumnList').options.length){bOk = true;} else {alert('"+m_StrResMgr.GetString(-1,"MSG_ColumnSetupDialogErrorTooManyColumns")+"');} return allowPostback(bOk);}</script>");

				string okScript       = @"return onOkButton();";
				string cancelScript   = @"window.close();";
				string addScript      = @"onAddButton();";

				OkButton.Attributes.Add("onclick", okScript );
				// After a save, CommitColumnSetupToDatabase sets Cancel's onclick to
				// onCancelAndRefresh; WebControl attributes are kept in view state, so this check
				// stops later requests from replacing it with a plain close.
				if( null == CancelButton.Attributes["onclick"] || -1 == CancelButton.Attributes["onclick"].IndexOf("onCancelAndRefresh"))
					CancelButton.Attributes.Add("onclick", cancelScript );

				AddButton.Attributes.Add("onclick", addScript );

				m_sMode = "";
				m_sKey = "";
				m_iWindowMode = 0;

				try
				{
					// A missing "mode" value throws on ToString and is caught, leaving the mode
					// empty.
					m_sMode = Request.QueryString["mode"].ToString();
				}
				catch (System.Exception){}

				try
				{
					// The key is URL-decoded and "&plus;" turned back into "+"; a leading READ,
					// FULL or NOAC is then cut off, e.g. "READ" followed by a key leaves just the
					// key, and a key with none of these prefixes is kept whole.
					m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString());
					m_sKey = m_sKey.Replace("&plus;", "+");

					//verify if it's a view mode
					if (0 == m_sKey.IndexOf("READ"))
					{
						// Read-only mode disables every editing control and OK, leaving the column
						// list and the preview tab usable.
						readOnlyMode = 1;
	
						txtName.Enabled = false;
						txtDescription.Enabled = false;
						fieldFullAccess.Enabled = false;
						fieldReadAccess.Enabled = false;
	
						btnTabEdit.Enabled	= false;
						MoveUpButton.Enabled	= false;
						MoveDownButton.Enabled	= false;
	
						AddButton.Enabled	= false;
						DeleteButton.Enabled = false;
						MergeButton.Enabled  = false;

						txtTemplate.Enabled = false;
						txtHeader.Enabled = false;
						txtWidth.Enabled = false;
	
						OkButton.Enabled = false;
						//handle when user has only Read access to this object
						m_sKey = m_sKey.Substring(4,m_sKey.Length-4);
					}	
					else if ((0 == m_sKey.IndexOf("FULL"))||(0 == m_sKey.IndexOf("NOAC")))
					{
						//handle when user has Full or no special access to this object
						m_sKey = m_sKey.Substring(4,m_sKey.Length-4);
					}
				}
				catch (System.Exception){}

				// onPreview receives the save-before-preview message, the at-least-one-column
				// message and the read-only flag.
				string previewScript = @"onPreview('"+m_StrResMgr.GetString(-1, "MSG_COL_SETUP_VIEW_SAVE_BEFORE_PREVIEW")+"', '"+strAtLeastOneColumn+"', "+readOnlyMode+")";
				btnTabPreview.Attributes.Add("onclick", previewScript);

				try
				{
					// An absent or non-numeric "wm" value leaves the window mode at 0.
					m_iWindowMode = int.Parse(Request.QueryString["wm"].ToString());
				}
				catch (System.Exception){}

				MergeButton.Attributes["onclick"] = "return callMergeFieldDlg('"+Convert.ToString(m_iWindowMode)+"','"+m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NEW_COL")+"');";

				// Each window mode reads its own user-defined merge fields; modes 2 and 3 also
				// read the address-book-entry ones, and any other mode gets an empty list.
				switch (m_iWindowMode)
				{
					case 1:
						oUdfMergeFieldList = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
						break;
					case 2:
						oUdfMergeFieldList = oColumnSetupAccess.ReadOpportunityUdfColumnSetupMergeFields();
						oUdfMergeFieldList2 = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
						break;
					case 3:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCSCaseUdfColumnSetupMergeFields();
						oUdfMergeFieldList2 = oColumnSetupAccess.ReadAbEntryUdfColumnSetupMergeFields();
						break;
					case 4:
						oUdfMergeFieldList = oColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields();
						break;
					case 5:
						oUdfMergeFieldList = oColumnSetupAccess.ReadTaskUdfColumnSetupMergeFields();
						break;
					default:
						oUdfMergeFieldList = new OptionList();
						break;
				}
			}
			catch (System.UnauthorizedAccessException)
			{
				Employee.StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (System.Exception )
			{
				Employee.StaticClasses.JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the session list itself, the same object the edit handlers modify.
		/// </summary>
		private Valraria.Data.ColumnList ComposeColumnList()
		{
			return (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
		}

		/// <summary>
		/// SetInterfaceStrings needs session state, which is available by OnInit; the handlers are
		/// attached here so they are in place before postback events are raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			OkButton.Click +=new EventHandler(OkButton_Click);
			CancelButton.Click +=new EventHandler(CancelButton_Click);

			btnTabEdit.Click+=new EventHandler(btnTabEdit_Click);
			btnTabPreview.Click+=new EventHandler(btnTabPreview_Click);
			cbColumnList.SelectedIndexChanged += new EventHandler(cbColumnList_SelectedIndexChanged);
			DeleteButton.Click+=new EventHandler(DeleteButton_Click);
			AddButton.Click+=new EventHandler(AddButton_Click);
			MoveUpButton.Click +=new ImageClickEventHandler(MoveUpButton_Click);
			MoveDownButton.Click +=new ImageClickEventHandler(MoveDownButton_Click );
			((System.Web.UI.WebControls.DataGrid)(this.previewGrid)).SortCommand +=
				new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.previewGrid_SortCommand);
			base.OnInit(e);
		}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}

		/// <summary>
		/// Maps window modes 1 to 5 onto object types 0 to 4; any other mode gives 0, the same as
		/// mode 1.
		/// </summary>
		private int GetObjectType()
		{
			int iObjType = 0;
			switch (m_iWindowMode)
			{
				case 1:
					iObjType = 0;
					break;
				case 2:
					iObjType = 1;
					break;
				case 3:
					iObjType = 2;
					break;
				case 4:
					iObjType = 3;
					break;
				case 5:
					iObjType = 4;
					break;
				default:
					iObjType = 0;
					break;
			}
			return iObjType;
		}
		/// <summary>
		/// The edit boxes are saved into the session list before the commit so that unsaved
		/// template, header or width edits are included. A width that cannot be parsed raises
		/// InvalidIntegerInputException, which shows an alert and keeps the dialog open; otherwise
		/// the window closes and returns the saved key.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if(Session["maxab"] == null)
					return;
				SaveEditTabToSession();
				string sCurColSetupKey = CommitColumnSetupToDatabase();
				// When the saved setup is the one recorded in CurrentColSetupKey, both re-read
				// flags are set and the key is then removed from session.
				if (sCurColSetupKey == (Session["CurrentColSetupKey"] as string))
				{
					Session["ForceABRead"] = true;
					Session["ForceCSRead"] = true;
				}
				Session.Remove("CurrentColSetupKey");
				Valraria.Employee.StaticClasses.JavaScript.CloseWindow(this, sCurColSetupKey);
			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert   (this, ex.Message);
			}
		}

		/// <summary>
		/// Returns the key of the inserted or updated setup, or "" when nothing was saved. An empty
		/// column list returns at once, without setting the re-read flags or the cancel script.
		/// Otherwise the setup row is written first and then its column list under the same key.
		/// </summary>
		private string CommitColumnSetupToDatabase()
		{
			string sCurColSetupKey = "";
			if (ComposeColumnList().Values.Count == 0)
			{
				return sCurColSetupKey;
			}
			
			// A new row is inserted only in ADD mode before any insert in this dialog; once
			// hidCurrentKey holds the new key, later commits take the update path.
			if (0==m_sMode.CompareTo("ADD") && 0 == hidCurrentKey.Value.Length)
			{
				// Create a new ColumnSetup object
				if (0 < txtName.Text.Length)
				{
					Valraria.Data.ColumnSetup oNewColSetup = new Valraria.Data.ColumnSetup();
					oNewColSetup.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
					oNewColSetup.Name.Value = txtName.Text;

					// The radio choice sets a first owner: empty for an empty value, the logged-in
					// user otherwise. The full-access drop-down then overrides it: an empty value
					// clears it, "*" (the name FillCombo appended) keeps it, and any other value
					// becomes the owner.
					if (rbSecurity.SelectedValue.ToString().Length == 0)
					{
						oNewColSetup.Owner.Value = "";
					}
					else
					{
						oNewColSetup.Owner.Value = ((Valraria.Data.User)Session["loggedInUser"]).Key;
					}

					if (fieldFullAccess.SelectedValue.ToString().Length == 0)
					{
						oNewColSetup.Owner.Value = "";
					}
					else if (0 != fieldFullAccess.SelectedValue.ToString().CompareTo("*"))
					{
						oNewColSetup.Owner.Value = fieldFullAccess.SelectedValue.ToString();
					}

					// Read access follows the same empty, "*" and explicit-value rule, with "*"
					// leaving the new setup's default value.
					if (fieldReadAccess.SelectedValue.ToString().Length == 0)
					{
						oNewColSetup.ReadAccess.Value = "";
					}
					else if (0 != fieldReadAccess.SelectedValue.ToString().CompareTo("*"))
					{
						oNewColSetup.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
					}

					oNewColSetup.ObjectType.Value = GetObjectType();

					// The new key is read from the setup object after Insert and is used for the
					// column list, the hidden field, the selection override and the return value.
					oColumnSetupAccess.Insert(oNewColSetup);
					Valraria.Data.ColumnList oColumnSetupListTmp = ComposeColumnList ();

					hidCurrentKey.Value = oNewColSetup.Key;
					oColumnSetupAccess.UpdateColumnList (oNewColSetup.Key, oColumnSetupListTmp);
					Session["columnSetupSelectionOverride"] = oNewColSetup.Key;
					sCurColSetupKey = oNewColSetup.Key;
				}
			}
			else
			{
				//When editing, if you create a new column, click OK, and then OK again, the above will fail
				//when it makes the insert, new rows are created.  Default them to the key value
				Valraria.Data.ColumnSetupList oColumnSetupList = oColumnSetupAccess.ReadList();
				// A key saved in hidCurrentKey after an earlier insert takes priority over the key
				// from the query string.
				if (0 < hidCurrentKey.Value.Length)
				{
					m_sKey = hidCurrentKey.Value;
				}
				foreach (Valraria.Data.ColumnSetup c in oColumnSetupList)
					if (0==c.Key.CompareTo(m_sKey))
					{						
						// Set the values we're allowed to change
						if (0 < txtName.Text.Length && 0 != c.Name.Value.CompareTo(this.txtName.Text))
						{
							c.Name.Value = this.txtName.Text;
						}

						if (fieldFullAccess.SelectedValue.ToString().Length == 0)
						{
							c.Owner.Value = "";
						}
						else if (0 != fieldFullAccess.SelectedValue.ToString().CompareTo("*"))
						{
							c.Owner.Value = fieldFullAccess.SelectedValue.ToString();
						}

						if (fieldReadAccess.SelectedValue.ToString().Length == 0)
						{
							c.ReadAccess.Value = "";
						}
						else if (0 != fieldReadAccess.SelectedValue.ToString().CompareTo("*"))
						{
							c.ReadAccess.Value = fieldReadAccess.SelectedValue.ToString();
						}

						c.ObjectType.Value = GetObjectType();

						oColumnSetupAccess.Update(c);
						Valraria.Data.ColumnList oColumnSetupListTmp = ComposeColumnList ();
						oColumnSetupAccess.UpdateColumnList (c.Key, oColumnSetupListTmp);
						sCurColSetupKey = c.Key;
						break;
					}
			}

			Session["ForceABRead"] = true;
			Session["ForceCSRead"] = true;
			// After a save, Cancel closes the window through onCancelAndRefresh and returns the
			// saved key, so the caller still learns of the change.
			CancelButton.Attributes["onclick"] = string.Format( "return onCancelAndRefresh(\"{0}\");", sCurColSetupKey);
			MakeColumnListDirty(false);
			return sCurColSetupKey;
		}

		/// <summary>
		/// Turns the user-facing template into stored form by replacing each "[display name]" with
		/// "{field value}" for the window mode's fields. Order matters: in modes 2 and 3 the
		/// address-book fields are first replaced in their "[AB name]" form, then the main list
		/// skips fields starting with "C.", then address-book fields in plain form, then
		/// user-defined fields. Modes 1 to 3 also strip the entry-type icon token and report it
		/// through bIsIconDefined.
		/// </summary>
		private string ConvertTextToValrariaDataMerge(string s, ref bool bIsIconDefined)
		{
			string sNewData = s ;
			bIsIconDefined = false;
			OptionList oFieldList = null;
			OptionList oFieldList2 = null;
			bool bIsSCWindow = false;
			// The current address book key is passed to every merge-field list lookup below.
			string col = Session["CurrentAddressBookKey"] as string;

			switch (m_iWindowMode)
			{
				case 1:
					oFieldList = Column.GetAbEntryMergeFieldList (col);
					CorrectFieldNames(this, ref oFieldList);
					bIsSCWindow = true;
					break;
				case 2:
					oFieldList = Column.GetOpportunityMergeFieldList(col);
					oFieldList2 = Column.GetAbEntryMergeFieldList(col );
					CorrectFieldNames(this, ref oFieldList2);
					bIsSCWindow = true;
					break;
				case 3:
					oFieldList = Column.GetCSCaseMergeFieldList(col);
					oFieldList2 = Column.GetAbEntryMergeFieldList (col );
					CorrectFieldNames(this, ref oFieldList2);
					bIsSCWindow = true;
					break;
				case 4:
					oFieldList = Column.GetCampaignMergeFieldList(col);
					break;
				case 5:
					oFieldList = Column.GetTaskMergeFieldList(col);
					break;
				default:
					// For window modes outside 1 to 5 the text is returned unchanged and the icon
					// flag stays false.
					return sNewData;
			}

			bool abAdded = false;
			// Only set in modes 2 and 3; in mode 1 the address-book fields are the main list and
			// are replaced by the plain-bracket loop below.
			if ( null != oFieldList2 )
			{
				foreach (Option option in oFieldList2 )
				{
					//There are some fields that are named one way in the UI and another way in the db
					if ( 0 == option.FieldValue.CompareTo( "U.330"))
						sNewData = sNewData.Replace( "[AB " + option.DisplayValue + "]", "{C.ContactNumber}" );
					else
						sNewData = sNewData.Replace( "[AB " + option.DisplayValue + "]", "{" + option.FieldValue + "}" );
				}
				abAdded = true;
			}

			// When the prefixed address-book names were already replaced, main-list fields
			// starting with "C." are skipped so that their display names do not take over text
			// meant for the address-book fields replaced next.
			foreach (Option option in oFieldList )
			{
				//if we put AB infront of the AB fields, dont put the AB in here, because that will mean that the names will overlap...
				if ( !abAdded ||  ! option.FieldValue.StartsWith("C.") )
					sNewData = sNewData.Replace( "[" + option.DisplayValue + "]", "{" + option.FieldValue + "}" );
			}

			if ( null != oFieldList2 )
			{
				foreach (Option option in oFieldList2 )
				{
					//There are some fields that are named one way in the UI and another way in the db
					if ( 0 == option.FieldValue.CompareTo( "U.330"))
						sNewData = sNewData.Replace( "[" + option.DisplayValue + "]", "{C.ContactNumber}" );
					else
						sNewData = sNewData.Replace( "[" + option.DisplayValue + "]", "{" + option.FieldValue + "}" );
				}
			}

			// User-defined fields are replaced last, so a display name already taken by a built-in
			// field converts to the built-in one.
			foreach (Option option in oUdfMergeFieldList )
				sNewData = sNewData.Replace( "[" + option.DisplayValue + "]", "{" + option.FieldValue + "}" );

			if ( null != oUdfMergeFieldList2 )
			{
				foreach (Option option in oUdfMergeFieldList2 )
					sNewData = sNewData.Replace( "[" + option.DisplayValue + "]", "{" + option.FieldValue + "}" );
			}
			if (bIsSCWindow)
			{
				// Every occurrence of the localized icon token is removed, wherever it appears;
				// the flag records only that it was there.
				if (-1 < sNewData.IndexOf(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON")))
				{
					bIsIconDefined = true;
					sNewData = sNewData.Replace(m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON"), "");
				}
			}

			return sNewData;
		}

		/// <summary>
		/// Replaces the first option whose field value is "U.59900" with one named from the address
		/// book's distribution-field name, read through the page's session. The new option is
		/// appended, so that field moves to the end of the list; a list without it is left as is.
		/// </summary>
		public static void CorrectFieldNames(System.Web.UI.Page oPage, ref OptionList oFieldList)
		{
			//if the field is the exchange distribution list, read its name from the address book.
			for (int i = 0; i < oFieldList.Count; i++ )
			{
				Option a = oFieldList[i];

				if ( 0 == a.FieldValue.CompareTo( "U.59900" ) )
				{
					var doAccess = ((AddressBookMaster) oPage.Session["maxAb"]).CreateDetailFieldAccess(oPage.Session["loginString"].ToString());
					((MxAccess) doAccess).SetObjectCulture(MaxData.GetPortalCultureString());
					Option newDistList = new Option( a.OptionListId, ((UdfAccess) doAccess).ReadMaxExchangeDistributionFieldName(), "U.59900", "4");
					oFieldList.RemoveAt(i);
					oFieldList.Add( newDistList );
					break;
				}
			}
		}
		/// <summary>
		/// Re-populate valraria data fields. Makes MaxData fields from merge string normal.
		/// </summary>
		private string ConvertTextFromValrariaDataMerge(string s, bool bIsIconDefined)
		{
			// Turns stored "{field value}" markers back into "[display name]" text in the same
			// list order as the forward conversion; for modes outside 1 to 5 the text is returned
			// unchanged.
			string sNewData = s ;
			OptionList oFieldList = null;
			OptionList oFieldList2 = null;
			bool bIsSCWindow = false;

			string col = (Session["CurrentAddressBookKey"] as string);

			switch (m_iWindowMode)
			{
				case 1:
					oFieldList = Valraria.Data.Column.GetAbEntryMergeFieldList (col);
					CorrectFieldNames(this, ref oFieldList);
					bIsSCWindow = true;
					break;
				case 2:
					oFieldList = Valraria.Data.Column.GetOpportunityMergeFieldList(col);
					oFieldList2 = Valraria.Data.Column.GetAbEntryMergeFieldList (col );
					CorrectFieldNames(this, ref oFieldList2);
					bIsSCWindow = true;
					break;
				case 3:
					oFieldList = Valraria.Data.Column.GetCSCaseMergeFieldList(col);
					oFieldList2 = Valraria.Data.Column.GetAbEntryMergeFieldList (col );
					CorrectFieldNames(this, ref oFieldList2);
					bIsSCWindow = true;
					break;
				case 4:
					oFieldList = Valraria.Data.Column.GetCampaignMergeFieldList(col);
					break;
				case 5:
					oFieldList = Valraria.Data.Column.GetTaskMergeFieldList(col);
					break;
				default:
					return sNewData;
			}
			
			if (null != oFieldList2)
			{
				foreach (Option option in oFieldList2 )				
				{
					// Only these five address-book fields come back in the "[AB name]" form; any
					// other address-book field is shown with plain brackets by the loop further
					// down.
					if ((0 == option.FieldValue.ToUpperInvariant().CompareTo("C.CREATIONDATE")) ||
						(0 == option.FieldValue.ToUpperInvariant().CompareTo("C.CREATOR")) || 
						(0 == option.FieldValue.ToUpperInvariant().CompareTo("C.CLIENTID")) ||
						(0 == option.FieldValue.ToUpperInvariant().CompareTo("C.LASTMODIFYDATE")) ||
						(0 == option.FieldValue.ToUpperInvariant().CompareTo("C.MODIFIEDBY")))
						
					{
						sNewData = sNewData.Replace( "{" + option.FieldValue + "}", "[AB " + option.DisplayValue + "]" );
					}
				}
			}

			foreach (Option option in oFieldList )
				sNewData = sNewData.Replace( "{" + option.FieldValue + "}", "[" + option.DisplayValue + "]" );
			
			if (null != oFieldList2)
			{
				foreach (Option option in oFieldList2 )				
					sNewData = sNewData.Replace( "{" + option.FieldValue + "}", "[" + option.DisplayValue + "]" );
			}

			foreach (Option option in oUdfMergeFieldList )
				sNewData = sNewData.Replace( "{" + option.FieldValue + "}", "[" + option.DisplayValue + "]" );

			if (null != oUdfMergeFieldList2)
			{
				foreach (Option option in oUdfMergeFieldList2 )
					sNewData = sNewData.Replace( "{" + option.FieldValue + "}", "[" + option.DisplayValue + "]" );
			}

			if (bIsSCWindow)
			{
				// A stored icon flag puts the icon token at the very start, so after saving and
				// reopening the token always appears at the front, wherever it was typed.
				if (bIsIconDefined)
				{
					sNewData = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_ENTRY_TYPE_ICON") + sNewData;
				}
			}

			return sNewData;
		}

		/// <summary>
		/// Clears the three edit boxes, sets which controls are enabled, then fills the boxes from
		/// the column whose key equals the list box's selected value. It records that key in
		/// Session["currentColumnKeyForEdit"], which tells SaveEditTabToSession which column the
		/// boxes belong to. Any exception, such as a missing session list, leaves the boxes empty.
		/// </summary>
		private void DisplayValuesForSelectedColumn()
		{
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";

			try
			{
				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

				// In read-only mode the column list box is left enabled so columns can still be
				// browsed.
				if (1 == readOnlyMode)
				{
					txtTemplate.Enabled = false;
					txtHeader.Enabled = false;
					txtWidth.Enabled = false;

					DeleteButton.Enabled = false;
					MergeButton.Enabled  = false;
					MoveUpButton.Enabled	= false;
					MoveDownButton.Enabled	= false;

				}
				else if (0 == oColumnList.Values.Count)
				{
					txtTemplate.Enabled = false;
					txtHeader.Enabled = false;
					txtWidth.Enabled = false;

					DeleteButton.Enabled = false;
					MergeButton.Enabled  = false;
					cbColumnList.Enabled = false;
					MoveUpButton.Enabled	= false;
					MoveDownButton.Enabled	= false;
				}
				else
				{
					txtTemplate.Enabled = true;
					txtHeader.Enabled = true;
					txtWidth.Enabled = true;

					DeleteButton.Enabled = true;
					MergeButton.Enabled  = true;
					cbColumnList.Enabled = true;
					// Up is available for every item but the first and Down for every item but the
					// last; with a single column both are disabled.
					MoveUpButton.Enabled	= (0 < cbColumnList.SelectedIndex );
					MoveDownButton.Enabled	= (cbColumnList.SelectedIndex < cbColumnList.Items.Count - 1 );

				}

				string sSelection = cbColumnList.SelectedValue;

				foreach (Valraria.Data.Column oColumn in oColumnList.Values)
					if (0==sSelection.CompareTo(oColumn.Key))
					{
						string sTextValue = oColumn.Text.Value;
						txtTemplate.Text = this.ConvertTextFromValrariaDataMerge(sTextValue, oColumn.IncludeIcon.Value);
						txtHeader.Text = oColumn.Header.Value;
						txtWidth.Text = oColumn.Width.Value.ToString();
						Session["currentColumnKeyForEdit"] = sSelection;
						break;
					}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Rebuilds the list box from the session column list in its enumeration order and selects
		/// the column last recorded for editing; if that column is gone, the first item is
		/// selected. The whole rebuild is inside a try, so a failure leaves the list empty.
		/// </summary>
		private void LoadEditTabFromSession()
		{
			txtTemplate.Text = "";
			txtHeader.Text = "";
			txtWidth.Text = "";

			cbColumnList.Items.Clear();

			try
			{
				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

				string sSelection = "";
				try
				{
					sSelection = Session["currentColumnKeyForEdit"].ToString();
				}
				catch(System.Exception)
				{}

				bool bSelected = false;
				foreach (Valraria.Data.Column oColumn in oColumnList.Values)
				{
					ListItem newListItem = new ListItem
						(oColumn.Header.Value, oColumn.Key);

					newListItem.Selected = false;
					// bSelected makes sure only the first matching column is selected.
					if (false == bSelected && 0==oColumn.Key.CompareTo(sSelection))
					{
						newListItem.Selected = true;
						bSelected = true;
					}
					cbColumnList.Items.Add(newListItem);
				}

				if (!bSelected && 0<cbColumnList.Items.Count) 
					cbColumnList.SelectedIndex = 0;

				DisplayValuesForSelectedColumn();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Shows a one-record preview of the saved setup. The record key from session must belong
		/// to an object type that fits the window mode, e.g. a Campaign key in mode 4; any other
		/// key, or one that MxKey cannot parse, leaves the grid unbound. The columns come from the
		/// database, which is why SelectTab saves before showing this tab.
		/// </summary>
		private void LoadPreviewTabFromSession()
		{
			bool bIsRead = false;
			string sKey="";
			try
			{
				// A missing preview key becomes "", which makes the read check below come out
				// false.
				sKey = Session["columnSetupPreviewKey"].ToString();
			}
			catch (System.Exception)
			{
				sKey = "";
			}

			// The task grid looks appointments up by their "Views" key, not the "Read" one.
			bool bIsAppt = false;

			try
			{
				// Read Key
				Valraria.Data.MxKey mxKey = new Valraria.Data.MxKey(sKey);
				bIsAppt = mxKey.IsForObject("Appointment");

				switch (m_iWindowMode)
				{
					case 1:
						bIsRead = mxKey.IsForObject("AbEntry")
							|| mxKey.IsForObject("Company")
							|| mxKey.IsForObject("Individual")
							|| mxKey.IsForObject("Contact");
						break;
					case 2:
						bIsRead = mxKey.IsForObject("Opportunity");
						break;
					case 3:
						bIsRead = mxKey.IsForObject("CSCase");
						break;
					case 4:
						bIsRead = mxKey.IsForObject("Campaign");
						break;
					case 5:	//Notepad & Scheduler
						bIsRead = mxKey.IsForObject("Task")
							|| mxKey.IsForObject("Appointment");
						break;
					default:
						return;
				}
			}
			catch(Exception)	{ bIsRead = false; }

			if( bIsRead )
			{
				string strSearch = Search.KEY(sKey);
				// Right after the first insert the query key is empty, so the key saved in
				// hidCurrentKey is used.
				if (m_sKey == "") m_sKey = hidCurrentKey.Value;
				System.Data.DataTable oTable = null;

				switch (m_iWindowMode)
				{
					case 1:
						oTable = oColumnSetupAccess.ReadAbEntryView(m_sKey,strSearch,1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadAbEntryColumnSetupList();
						break;
					case 2:
						oTable = oColumnSetupAccess.ReadOpportunityView(m_sKey,strSearch,1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadOpportunityColumnSetupList();
						break;
					case 3:
						oTable = oColumnSetupAccess.ReadCSCaseView(m_sKey,strSearch,1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadCSCaseColumnSetupList();
						break;
					case 4:
						oTable = oColumnSetupAccess.ReadCampaignView(m_sKey,strSearch,1, MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess));
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadCampaignColumnSetupList();
						break;
					case 5:		//Notepad & Scheduler
						TaskList oTaskList = new TaskList();
						AppointmentList oApptList = new AppointmentList();

						// Appointments in the task column preview:
						// Search key for read client appointments is "CACC007796",
						// for read public appointments it is just "007796".
						// So, the following code is to chop it if is client appointment.
						if (bIsAppt && (strSearch.IndexOf("KEY") >= 0) && (strSearch.Length > 7))
						{
							// Drops the first five characters and cuts the remainder at the first
							// quote found from index 2 onward.
							strSearch = strSearch.Remove(0, 5);
							strSearch = strSearch.Remove(strSearch.IndexOf("\"", 2));
						}

						oTable = oColumnSetupAccess.ReadTaskView(m_sKey,strSearch , 1 , MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, oColumnSetupAccess), false, ref oTaskList, ref oApptList, true, strSearch);
						previewGrid.ColumnSetupList = oColumnSetupAccess.ReadTaskColumnSetupList();
						break;
					default:
						return;
				}
			
				previewGrid.ColumnList =  oColumnSetupAccess.ReadColumnList (m_sKey);
				// The list set in the switch is replaced by an empty one before binding.
				previewGrid.ColumnSetupList = new Valraria.Data.ColumnSetupList ();

				previewGrid.DataSource = oTable.DefaultView;
				previewGrid.EnableViewState = true;
				previewGrid.MakeClickable = false;
				previewGrid.HideSortingColumns = true;
				previewGrid.DataBind();

				// SortExpression is null unless this request came from the preview's sort command.
				previewGrid.ResetCurrentRow(SortExpression);

				//Convert the first completed column to checkboxes instead of text fields
				for (int i = 0; i < previewGrid.ColumnList.Count; i++)
				{
					// Only the first column whose template contains "{H.COMPLETED}", in any letter
					// case, is converted; for column index i the grid columns i*2+2 and i*2+3 are
					// used, e.g. 4 and 5 for index 1.
					string columnText = ((Valraria.Data.Column)(previewGrid.ColumnList.GetByIndex(i))).Text.Value;
					if (columnText.ToUpper().Contains("{H.COMPLETED}"))
					{
						previewGrid.ConvertToCheckbox(i * 2 + 2, "doComplete", false, false);
						previewGrid.ConvertToCheckbox(i * 2 + 3, "doComplete", false, false);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Writes the edit boxes back into the column recorded in
		/// Session["currentColumnKeyForEdit"]; with no matching key nothing changes. Only the width
		/// error InvalidIntegerInputException reaches the caller; every other exception is
		/// swallowed.
		/// </summary>
		private void SaveEditTabToSession()
		{
			try
			{
				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

				string sSelection = "";
				try
				{
					sSelection = Session["currentColumnKeyForEdit"].ToString();
				}
				catch(System.Exception)
				{}

				foreach (Valraria.Data.Column c in oColumnList.Values)
					if (0==sSelection.CompareTo(c.Key))
					{
						bool bIsIconDefined = false;
						c.Text.Value = ConvertTextToValrariaDataMerge(txtTemplate.Text,ref bIsIconDefined);
						c.IncludeIcon.Value = bIsIconDefined;
						// Headers longer than 39 characters keep only their first 39.
						c.Header.Value = txtHeader.Text.Length > 39 ? txtHeader.Text.Substring(0,39) : txtHeader.Text;
						try
						{
							// The width is parsed as a number and rounded down, then held to
							// 1..250: e.g. "12.7" gives 12, "300" gives 250, "0" or "-3" gives 15,
							// and "abc" raises InvalidIntegerInputException.
							int iWidth = Convert.ToInt32(Math.Floor(double.Parse(txtWidth.Text)));
							if (iWidth > 250)
							{
								iWidth = 250;
							}
							if (iWidth <= 0)
							{
								iWidth = 15;	//default width
							}
							c.Width.Value = iWidth;
							break;
						}
						catch
						{
							throw new InvalidIntegerInputException("width");
						}
					}
				Session["currentColumnListForEdit"] = oColumnList;
			}
			catch( InvalidIntegerInputException)
			{
				throw;
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Tab 0 is the edit tab and tab 1 the preview. When asked to save and the edit panel is
		/// showing, the boxes are written to session first, and moving to the preview also commits
		/// to the database, since the preview reads the stored column list.
		/// </summary>
		private void SelectTab(int iTabId, bool bSaveCurrentTab)
		{
			try
			{
				// Save changes in the current tab if appropriate
				if (bSaveCurrentTab && true == this.panelEdit.Visible)
				{
					SaveEditTabToSessionAndRedraw();
					if (1== iTabId)
						CommitColumnSetupToDatabase();
				}

				LoadTabFromSession(iTabId);

				panelEdit.Visible = (0 == iTabId);
				btnTabEdit.CssClass = (0 == iTabId) ? "subTabSelected" : "subTab";
	
				panelPreview.Visible = (1 == iTabId);
				btnTabPreview.CssClass = (1 == iTabId) ? "subTabSelected" : "subTab";
			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		/// <summary>
		/// Any tab ID other than 0 or 1 loads nothing.
		/// </summary>
		private void LoadTabFromSession(int iTabId)
		{
			//if requested tab is 0: edit tab -> display selected column
			if (0 == iTabId)
			{
				LoadEditTabFromSession();
			}
				//if requested tab is 1: preview tab -> preview as grid
			else if (1 == iTabId)
			{
				LoadPreviewTabFromSession();
			}
		}

		/// <summary>
		/// Nothing is done on the server for cancel.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}

		private void btnTabEdit_Click(object sender, System.EventArgs e)
		{
			SelectTab(0, true);
		}

		private void btnTabPreview_Click(object sender, System.EventArgs e)
		{
			SelectTab(1, true);
		}

		/// <summary>
		/// By now the list box holds the new selection, but the session still names the column that
		/// was on display, so its edits are saved to the right column before Redraw shows the new
		/// one.
		/// </summary>
		private void cbColumnList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SaveEditTabToSessionAndRedraw();
		}

		/// <summary>
		/// Redraw("") keeps the selection the list box posted back.
		/// </summary>
		private void SaveEditTabToSessionAndRedraw()
		{
			try
			{
				SaveEditTabToSession();
				Redraw("");
			}
			catch (InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		/// <summary>
		/// Returns 0 when nothing is selected or the selected key is not in the session list; the
		/// move and delete handlers treat 0 as no selection.
		/// </summary>
		private int GetCurrentColumnId()
		{
			int iColumnId = 0;

			string sSelection = "";
			try
			{
				sSelection = cbColumnList.SelectedValue;
			}
			catch(System.Exception)
			{sSelection = "";}

			if (0 < sSelection.Length)
			{
				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				foreach (Valraria.Data.Column oColumn in oColumnList.Values)
					if (0==oColumn.Key.CompareTo(sSelection))
					{
						iColumnId = oColumn.ColumnId.Value;
						break;
					}
			}
			return iColumnId;
		}

		/// <summary>
		/// Pads the ID to eight digits, e.g. 7 becomes "00000007"; the session list is keyed by
		/// these strings.
		/// </summary>
		private string GetColumnKey(int iColumnId)
		{
			return Convert.ToString(iColumnId).PadLeft(8,'0');
		}
		/// <summary>
		/// Returns 0 for any key that does not parse as an integer.
		/// </summary>
		private int GetColumnId(string sColumnKey)
		{
			int iColumnId= 0;
			try
			{
				iColumnId = Int32.Parse( sColumnKey );
			}
			catch(System.Exception)
			{
				iColumnId = 0;
			}
			return iColumnId;
		}

		/// <summary>
		/// Swaps the column with the one that has the largest smaller ID: with IDs 1, 2 and 4,
		/// moving 4 swaps it with 2. Both columns get each other's ID, recompose their keys and are
		/// re-added under the swapped list keys, and iColumnId is set to the new, lower ID. ID 1,
		/// or an ID with no lower neighbour, changes nothing.
		/// </summary>
		private void MoveUp(ref int iColumnId)
		{
			// Move the selected column up
			if (1 < iColumnId)
			{
				int iOldColumnId = iColumnId;
				int iNewColumnId = 0;

				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];

				foreach (Valraria.Data.Column oColumn in oColumnList.Values)
					if (oColumn.ColumnId.Value < iOldColumnId && oColumn.ColumnId.Value > iNewColumnId)
						iNewColumnId = oColumn.ColumnId.Value;

				string sOldColumnKey = GetColumnKey(iOldColumnId);
				string sNewColumnKey = GetColumnKey(iNewColumnId);

				if (oColumnList.ContainsKey (sOldColumnKey) && oColumnList.ContainsKey (sNewColumnKey))
				{
					Valraria.Data.Column oOldColumn = null;
					Valraria.Data.Column oNewColumn = null;

					foreach (Valraria.Data.Column oColumn in oColumnList.Values)
					{
						if (iOldColumnId == oColumn.ColumnId.Value)
							oOldColumn = oColumn;

						if (iNewColumnId == oColumn.ColumnId.Value)
							oNewColumn = oColumn;
					}

					if (null != oOldColumn && null != oNewColumn)
					{
						oOldColumn.ColumnId.Value = iNewColumnId;
						oNewColumn.ColumnId.Value = iOldColumnId;

						oOldColumn.ComposeKey();
						oNewColumn.ComposeKey();
						
						oColumnList.Remove (sOldColumnKey);
						oColumnList.Remove (sNewColumnKey);

						oColumnList.Add (sNewColumnKey, oOldColumn);
						oColumnList.Add (sOldColumnKey, oNewColumn);
						iColumnId = iNewColumnId;

						Session["currentColumnListForEdit"] = oColumnList;
					}
				}
			}
		}

		/// <summary>
		/// The wanted selection is captured before LoadEditTabFromSession clears the list box,
		/// which would lose the posted selection. A value not in the rebuilt list makes the
		/// SelectedValue setter throw, and the first item is chosen instead.
		/// </summary>
		private void Redraw(string sCurrentKey)
		{
			string sNewSelection = sCurrentKey;
			if (0 == sNewSelection.Length)
				sNewSelection = cbColumnList.SelectedValue;

			LoadEditTabFromSession();

			// Deselect the current list item
			foreach (ListItem li in cbColumnList.Items)
				li.Selected = false;

			try
			{
				cbColumnList.SelectedValue = sNewSelection;
			}
			catch (System.Exception)
			{
				cbColumnList.SelectedIndex = 0;
			}

			DisplayValuesForSelectedColumn();
		}

		/// <summary>
		/// Deletes by bubbling the selected column to the end and removing the last key. With IDs 1
		/// to 4 and column 2 selected: 3 is moved up to 2, then 4 up to 3, leaving the selected
		/// column at ID 4, whose key "00000004" is removed. The list count is used as the largest
		/// ID, so this relies on IDs running 1 to Count without gaps.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveEditTabToSession();

				int iColumnId = GetCurrentColumnId();
				if (0 < iColumnId)
				{
					// Move the selected column to the bottom of the list
					Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					int iLargestColumnId = oColumnList.Values.Count;
					while (iColumnId < iLargestColumnId)
					{
						++iColumnId;
						MoveUp(ref iColumnId);
						if (iColumnId < iLargestColumnId)
						{
							++iColumnId;
						}
					}

					// Remove the (now) last column
					oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					oColumnList.Remove(GetColumnKey(iColumnId));
					Redraw("");

					MakeColumnListDirty(true);
				}
			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		/// <summary>
		/// Returns the key of the column with that ID, the last match if there are several, or ""
		/// when none has it.
		/// </summary>
		private string GetValrariaDataKey(int iColumnId)
		{
			string sKey = "";

			Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
			foreach (Valraria.Data.Column oColumn in oColumnList.Values)
				if (oColumn.ColumnId.Value == iColumnId)
					sKey = oColumn.Key;

			return sKey;
		}

		/// <summary>
		/// Nothing moves for the first column (ID 1) or when nothing is selected; otherwise the
		/// moved column is reselected by its new, lower ID.
		/// </summary>
		private void MoveUpButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				SaveEditTabToSession();

				// Move the selected column up
				int iColumnId = GetCurrentColumnId();
				if (1 < iColumnId)
				{
					SaveEditTabToSession();

					MoveUp(ref iColumnId);

					Redraw(GetValrariaDataKey(iColumnId));

					MakeColumnListDirty(true);
				}
			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		/// <summary>
		/// Moving down is done by moving the next column up: with column 2 selected, column 3 moves
		/// to 2, so the selected column now has ID 3, which is why iColumnId+1 is reselected. For
		/// the last column nothing moves, and the key for iColumnId+1 is "", so Redraw keeps the
		/// posted selection.
		/// </summary>
		private void MoveDownButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				SaveEditTabToSession();

				// Move the selected column down
				int iColumnId = GetCurrentColumnId();
				if (0 < iColumnId)
				{
					Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
					int iLargestColumnId = oColumnList.Values.Count;
					if (iColumnId < iLargestColumnId)
					{
						++iColumnId;
						MoveUp(ref iColumnId);
					}

					Redraw(GetValrariaDataKey(iColumnId+1));

					MakeColumnListDirty(true);
				}
			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		/// <summary>
		/// The key of the last column the session list enumerates is the one selected after the new
		/// column is added.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveEditTabToSession();
				AddNewColumn();
				Valraria.Data.ColumnList oColumnList = (Valraria.Data.ColumnList) Session["currentColumnListForEdit"];
				string sCurrentKey = "";
				foreach (Valraria.Data.Column oColumn in oColumnList.Values)
					sCurrentKey = oColumn.Key;
				Redraw(sCurrentKey);
				MakeColumnListDirty(true);

			}
			catch(InvalidIntegerInputException ex)
			{
				SessionVars.Alert(this, ex.Message);
			}
		}

		private void previewGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// SortExpressionManager derives the next sort from the clicked column and the current
			// expression, and the preview is then re-read with it.
			SortExpressionManager expressionManager = new SortExpressionManager(e, SortExpression);

			SortExpression = expressionManager.SortExpression;
			LoadPreviewTabFromSession();
		}

		/// <summary>
		/// Concatenates ":" to the label and sets the alignment in the toolbar.
		/// </summary>
		private static void DecorateLabel(Label label, Valraria.Data.MxField field)
		{
			// A null field keeps the label's current text; a colon is appended and the toolbar
			// style applied in either case.
			if (null != label)
			{
				if (null != field)
					label.Text = field.FieldLabel;

				label.Text += ":";
				label.CssClass = "toolbar_text";
			}
		}

		/// <summary>
		/// Binds the options, then selects the item whose display text equals textValue. A
		/// non-empty name not in the list is appended with the value "*", which
		/// CommitColumnSetupToDatabase reads as leave the stored access unchanged. An empty name in
		/// ADD mode, for a user without the right to public entries, selects the logged-in user's
		/// display name; if that name is not listed, the index used is -1.
		/// </summary>
		private void FillCombo(OptionList optList,DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);

			ListItem ownerItem = dropDownList.Items.FindByText(textValue);
			if (null!=ownerItem)
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(ownerItem);
			else if (0!=textValue.Trim().CompareTo(""))
			{
				dropDownList.Items.Add(new ListItem(textValue,"*"));

				ownerItem = dropDownList.Items.FindByText(textValue);
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(ownerItem);
			}
			else 
			{
				// New column setup - default to the logged in user
				if(0==m_sMode.CompareTo("ADD"))
				{
					User loggedInUser = (User) Session["loggedInUser"];

					// can not be anyone's own if public entries are allowed
					if(false == loggedInUser.Rights.AllowPublicEntries.Value)
					{
						ownerItem = dropDownList.Items.FindByText(loggedInUser.DisplayName);
						dropDownList.SelectedIndex = dropDownList.Items.IndexOf(ownerItem);
					}
				}
			}
		}
	}
}
