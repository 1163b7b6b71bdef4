/*
 * Runs a popup dialog that shows and edits the value of one user-defined field (UDF) for an entry.
 * Page_Load reads the login, the session objects and the query string (entrykey, defkey, mode,
 * col). It looks up the UdfDefinition in one of three session-held lists, fills the controls by
 * data type on first load, and then lets CheckSecurity decide whether the OK button is visible,
 * which also sets m_CanSave. In "VIEW" mode, OkButton_Click checks mandatory fields and then
 * inserts, updates or deletes the value through UdfAccess. In other modes it only changes the
 * UdfDefinition taken from the session list, setting its Field, its UserInt flags and its Tag in
 * place. In both modes it closes the window and hands back the escaped friendly text in Result.
 */
namespace Valraria.Employee.Dialogs
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria;
	using Valraria.Data;
	using Valraria.Employee.StaticClasses;
	using StaticClasses = Valraria.Employee.StaticClasses;
	using Valraria.Administrator;
	using Valraria.Employee.Dialogs.UDF;

	public class EditSimpleUDF : System.Web.UI.Page
	{
		//---------------------------------------------------------------------------------------------------
		#region Web Form Designer copy:
        protected string interfaceStringEditFld = "";
        protected string interfaceStringEditVal = "";
        protected System.Web.UI.WebControls.Panel CalendarPopup;
        protected System.Web.UI.WebControls.Table ValueTable;
        protected System.Web.UI.WebControls.TableCell TableCell1;
        protected System.Web.UI.WebControls.TableRow TableRow1;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Table ButtonsTable;
        protected System.Web.UI.WebControls.TableCell TableCell2;
        protected System.Web.UI.WebControls.TableRow TableRow2;
        protected System.Web.UI.WebControls.Table MainTable;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Carries the show/hide-inactive state of the table dropdown; the server writes "1", "0"
        /// or "-1", while Page_Load reacts only to the values "ShowInactive" and "HideInactive" on
        /// postback.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidShowHidden;
        protected System.Web.UI.WebControls.TextBox udfName;
        protected System.Web.UI.WebControls.TextBox dlgValue;
        protected System.Web.UI.WebControls.DropDownList dlgTableValue;
        /// <summary>
        /// Used only in remove mode for non-table UDFs: index 0 is a blank item and index 1, when
        /// present, is the remove marker.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlRemove;
        protected System.Web.UI.HtmlControls.HtmlInputHidden currentDateFormat;

		/// <summary>
		/// SetInterfaceStrings runs here, outside Page_Load's try block, so a missing
		/// "StringResourceManager" session entry makes GetString throw during init rather than
		/// closing the dialog quietly.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion
        /// <summary>
        /// Taken from the session once per request and used for every label, title and alert
        /// message; all lookups pass -1 as the first argument.
        /// </summary>
        private StrResourceMgr m_StrResMgr = null;

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringEditFld = m_StrResMgr.GetString(-1, "GEN_UDF_EDIT_FLD") + ":";
            interfaceStringEditVal = m_StrResMgr.GetString(-1, "GEN_UDF_EDIT_VAL");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // DataBind is called after the strings are assigned, so any binding expressions it
            // evaluates see the localized text.
            this.DataBind();

        }

		#region Private Attributes

		/// <summary>
		/// Raw entrykey from the query string; it can be null or empty, and it still builds the
		/// "__addUdfList" session key even when CurrentEntryKey falls back to the session value.
		/// </summary>
		private string objectKey = "";
		private string _defkey;
        private string LoginString;
		private UdfDefinition CurrentUdf;
		private AddressBookMaster abMaster;
		private UdfAccess  eUdfAccess;
        private User CurrentUser;
		private AbEntryAccess     abEntryAccess   = null;
		private string _mode;
		private string Result;
		private string CurrentEntryKey="";
		private bool showInactive = false;
		
		
		/// <summary>
		/// The key of the regular definition list, set together with sysDefListSessionId through
		/// the UDFDefListSessionID setter.
		/// </summary>
		private string defListSessionId;
		private string sysDefListSessionId;
		private string UDFDefSessionID;

		/// <summary>
		/// Write-only property: one assignment sets both list keys, the system one by appending
		/// "_sys", so "k1" gives "k1" and "k1_sys".
		/// </summary>
		private string UDFDefListSessionID
		{ 
			set
			{
				defListSessionId = value;
				sysDefListSessionId = defListSessionId + "_sys";
			}
		}

		/// <summary>
		/// True when the "col" query value equals "remove", ignoring case; it switches both filling
		/// and saving to the remove-marker path for non-table UDFs.
		/// </summary>
		private bool m_IsForRemove = false;

		/// <summary>
		/// Snapshot of OkButton.Visible taken at the end of CheckSecurity; Page_Load runs before
		/// control click events, so OkButton_Click always sees the value for the current request.
		/// </summary>
		private bool m_CanSave = false;

		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Turns off caching so each opening of the dialog is built from the current session
            // data.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// Cancel closes the window on the client, with no postback and no save.
			CancelButton.Attributes.Add("onclick", "window.close();");
			
			// Any exception during setup, such as a missing session object or a null mode, is
			// swallowed and the window is asked to close; the default button is still set
			// afterwards.
			try
			{
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				abMaster = (AddressBookMaster)Session["maxAb"];
				eUdfAccess = abMaster.CreateUdfAccess(LoginString);
				eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
                CurrentUser = (User)Session["loggedInUser"];
						
				objectKey = Request.QueryString["entrykey"];

				_defkey = Request.QueryString["defkey"];
				_mode = Request.QueryString["mode"];
				
				string  udfCol;
				// Beyond the remove check, the mere presence of "col" also changes the rights test
				// in CheckSecurity and the blank-item rule in FillSingleTableValue.
				udfCol = Request.QueryString["col"];
				if (udfCol != null && string.Compare(udfCol, "remove", true) == 0)
				{
					m_IsForRemove = true;
				}
				else 
				{
					m_IsForRemove = false;
				}

				// With no entrykey in the query string, the entry currently held in the session is
				// edited instead.
				if (objectKey == null || objectKey == "")
				{
					CurrentEntryKey = Session["currentEntryKey"] as string;
				}
				else
				{
					CurrentEntryKey = objectKey;
				}

				// The list session keys depend on CurrentEntryKey, so this must run before
				// GetUDFDefinition searches the lists.
				UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(CurrentEntryKey);
					
				//the key that was passed in is the UDF definition key...  not the UDF value key..... so we can use it to get the UDF definition...
				if (!GetUDFDefinition())
				{
					// An unknown defkey ends the request before CheckSecurity runs, so m_CanSave
					// stays false and no save is possible.
					Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>");
					return;
				}

				// Only the first load fills the controls; postbacks keep the posted values, apart
				// from the inactive-item toggle handled below.
				if (!IsPostBack)
				{
					udfName.Text = CurrentUdf.FieldName;
					FillForm();
				}
				else if (!m_IsForRemove || CurrentUdf.DataType == 0)
				{
					// On postback, when not in remove mode or when DataType is 0, a toggle request
					// stores the new preference and rebuilds the table items.
					if (hidShowHidden.Value == "ShowInactive")
					{
						showInactive = true;
						this.SaveShowInactivePreference();
						FillSingleTableValue();
					}
					else if (hidShowHidden.Value == "HideInactive")
					{
						showInactive = false;
						this.SaveShowInactivePreference();
						FillSingleTableValue();
					}
				}
				// Runs on every request, postbacks included, so button visibility and m_CanSave
				// are recomputed before the click handler.
				CheckSecurity();
			}
			catch 
			{
				Page.RegisterStartupScript("", "<script language=javascript> window_close(); </script>");
			}
			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		/// <summary>
		/// Searches three session lists in a fixed order: the user-added list, then the system
		/// list, then the regular list. The first match wins, so a key found in several lists
		/// resolves to the user-added one, and a list missing from the session is skipped.
		/// </summary>
		private bool GetUDFDefinition()
		{
			string strUserUDFListSessionId = "__addUdfList" + objectKey;
			if (GetUdfFromList((UdfDefinitionList)Session[strUserUDFListSessionId], _defkey))
			{
				return true;
			}
			if (GetUdfFromList((UdfDefinitionList)Session[sysDefListSessionId], _defkey))
			{
				return true;
			}
			if (GetUdfFromList((UdfDefinitionList)Session[defListSessionId], _defkey))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets CurrentUdf to the first definition whose Key compares equal to sKey and returns
		/// true; a null list or no match leaves CurrentUdf untouched and returns false.
		/// </summary>
		private bool GetUdfFromList(UdfDefinitionList udfList, string sKey)
		{
			if (udfList != null)
			{
				foreach (UdfDefinition udfDef in udfList)
				{
					if (udfDef.Key.CompareTo(sKey) == 0)
					{
						// Found it
						CurrentUdf = udfDef;
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Decides whether the stored value should be preselected. It says yes when there is no
		/// "col" parameter or no Tag, and otherwise only when the Tag stored by
		/// ValidateAndSave_EditMode matches the current remove mode. For example, a value saved
		/// from the remove variant (Tag true) and reopened in the normal variant gives false.
		/// </summary>
		private bool CheckUseExistingValues()
		{
			if (Request.QueryString["col"] == null || CurrentUdf.Tag == null)
			{
				return true;
			}
			else if ((bool)CurrentUdf.Tag == m_IsForRemove)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows OK only when the user's rights and the definition's Modifiable flag allow it. That
		/// visibility then drives m_CanSave, whether the inputs are enabled or read-only, the
		/// window title, the calendar popup and the cancel button text.
		/// </summary>
		private void CheckSecurity()
		{
			// Special handling for TypeId == 'UDF_TYPE_SLOT_SCHEDULEN'
			if (CurrentUdf.TypeId > 57000 && !UdfManager.IsUdfPredefined(CurrentUdf.TypeId))
			{
				m_CanSave = this.OkButton.Visible;
				return;
			}

			// A null mode makes ToUpper throw, and Page_Load's catch then closes the window.
			if (_mode.ToUpper() == "NEW")
			{
				this.OkButton.Visible = (CurrentUser.Rights.UdfInsert.Value && CurrentUdf.Modifiable);
			}
			else
			{
				// When "col" is present, either the modify or the insert right is enough;
				// otherwise an empty field needs the insert right and a field with a value needs
				// the modify right.
				if (Request.QueryString["col"] != null)
				{
					this.OkButton.Visible = (CurrentUser.Rights.UdfModify.Value || CurrentUser.Rights.UdfInsert.Value) && CurrentUdf.Modifiable;
				}
				else if (CurrentUdf.Field == null)
				{
					this.OkButton.Visible = (CurrentUser.Rights.UdfInsert.Value && CurrentUdf.Modifiable);
				}
				else
				{
					this.OkButton.Visible = (CurrentUser.Rights.UdfModify.Value && CurrentUdf.Modifiable);
				}
			}

			// Disable the update/insert button if this UDF is calculated by formula
			if (CurrentUdf.FormulaStyle)
			{
				this.OkButton.Visible = false;
			}

			// Read after the formula override, so a formula-calculated UDF can never be saved from
			// this dialog.
			m_CanSave = this.OkButton.Visible;

			this.dlgTableValue.Enabled = (this.OkButton.Visible);

			this.dlgValue.Enabled = (this.OkButton.Visible);
			this.dlgValue.CssClass = this.dlgValue.Enabled ? "toolbar_entry_white" : "toolbar_entry_white_disabled";
			// Read-only inputs also switch the title to the view text and the cancel button to
			// "close" below.
			this.dlgValue.ReadOnly = (!this.OkButton.Visible);
			
			if(this.dlgValue.ReadOnly)
			{
				this.Page.Header.Title = m_StrResMgr.GetString(-1, "GEN_UDF_VIEW_VAL");
			}
			else
			{
				this.Page.Header.Title = m_StrResMgr.GetString(-1, "GEN_UDF_EDIT_DIALOG_TITLE");
			}

			// The calendar appears only for date UDFs that can be edited and only outside remove
			// mode.
			if (CurrentUdf.DataType == (int) UdfDefinition.DataTypes.Date)
			{
				if (!m_IsForRemove)
				{
					this.CalendarPopup.Visible = this.OkButton.Visible;
				}
				else
				{
					this.CalendarPopup.Visible = false;
				}
			}
			else
			{
				this.CalendarPopup.Visible = false;
			}
			
			if (!this.OkButton.Visible)
			{
				CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			}
			else
			{
				CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			}
		}

		/// <summary>
		/// First resets visibility so the plain text box is the default, then lets the data type
		/// and remove mode pick the visible input, and finally fills it with the current value
		/// unless the value was already cleared.
		/// </summary>
		private void FillForm()
		{
			this.CalendarPopup.Visible = false;
			this.dlgTableValue.Visible = false;
			this.dlgValue.Visible = true;

            //currentDateFormat is a hidden field used in the date picker dialog.  Setting the value here will cause the date picker dialog to use the current culture's date format.
            this.currentDateFormat.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("yyyy", "yy").ToLowerInvariant();


			// now fill each type of PPC
			switch (CurrentUdf.DataType)
			{
				case (int) UdfDefinition.DataTypes.Table:
					// For undefined table UDFs, simply use the dialog calendar to display
					//  the value
					this.dlgTableValue.Visible = true;
					this.dlgValue.Visible = false;
					break;
				case (int) UdfDefinition.DataTypes.Date:
					this.CalendarPopup.Visible = true;
					break;
			}

            // In remove mode only the remove dropdown stays visible for non-table types, whatever
            // the first switch chose.
            if (m_IsForRemove && CurrentUdf.DataType !=(int) UdfDefinition.DataTypes.Table)
            {
                 // show remove drop down for 'string' and 'double'
                this.dlgTableValue.Visible = false;
                this.dlgValue.Visible = false;
                this.CalendarPopup.Visible = false;
                this.ddlRemove.Visible = true;
            }
           

			// A value cleared earlier in the session shows as empty, or as today's date for date
			// UDFs (month and day only when the year is not kept), and the per-type fill below is
			// skipped.
			if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) > 0)
			{
				this.dlgValue.Text = "";
                if (CurrentUdf.DataType == (int)UdfDefinition.DataTypes.Date)
                    if (!CurrentUdf.AnnuallyRecurringNoYear)
						dlgValue.Text = DateTime.Now.ToShortDateString();
					else
						dlgValue.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
				return;
			}
			
			// now fill each type of PPC		
			if (!m_IsForRemove)
			{
				switch (CurrentUdf.DataType)
				{
					// For undefined table UDFs, simply use the dialog calendar to display
					//  the value
					case (int) UdfDefinition.DataTypes.Table:
						FillSingleTableValue();
					break;
					case (int) UdfDefinition.DataTypes.Date:
						FillDateValue();
						break;
					case (int) UdfDefinition.DataTypes.Integer:
						FillOtherValue();
						break;
					default:
						FillOtherValue();
						break;
				}
			}
			else
			{
				switch (CurrentUdf.DataType)
				{
					// For table(s) UDFs delete
					case (int) UdfDefinition.DataTypes.Table:
						FillSingleTableValue();
						break;
					default:
						FillRemoveTableValue();
						break;
				}
			}
		}

		/// <summary>
		/// Rebuilds the remove dropdown with a blank item at index 0; the remove-marker item is
		/// added at index 1 only for UDFs that are not mandatory.
		/// </summary>
		private void FillRemoveTableValue()
		{
			CalendarPopup.Visible = false;

			ddlRemove.Items.Clear();
			ddlRemove.Items.Insert(0, new ListItem());

			// b. get available remove fields
			if (!CurrentUdf.Mandatory)
			{
				// item #1 is 'Remove Value'
				ddlRemove.Items.Insert(1, new ListItem(MxRemove.Instance.ToFriendlyString(), "___RemoveItem___"));

			}
				

			// set default selected item in combo boxes
			if (MxRemove.IsMxRemoveField(CurrentUdf.Field))
			{
				ddlRemove.SelectedIndex = 1;
				return;
			}
		
			ddlRemove.SelectedIndex = 0;
		}

		/// <summary>
		/// Rebuilds the table dropdown from the UDF's sorted options. On postback it keeps the
		/// posted selection; on first load it reads the stored show-inactive preference for
		/// "UDF_EDIT".
		/// </summary>
		private void FillSingleTableValue()
		{
			string selectedValue = "";
			if (IsPostBack)
			{
				selectedValue = dlgTableValue.SelectedValue;
			}
			else
			{
				Valraria.Employee.Preferences pref = new Valraria.Employee.Preferences(this);
				pref.Load(abMaster, LoginString, CurrentUser, false);
				Common objGenFuncs = new Common();
                showInactive = objGenFuncs.SetShowHidden("UDF_EDIT", pref);
			}

            OptionList oList = MaxData.SortUdfTableItems(CurrentUdf);
			dlgTableValue.Items.Clear();
			
			foreach (Option opt in oList)
			{
				// Inactive options are listed when showInactive is set, or on postback when the
				// option is the one currently selected, so the user's choice does not drop out of
				// the list; listed inactive options are shown in gray.
				if (!opt.Inactive || showInactive || (IsPostBack && opt.FieldValue == selectedValue))
				{
					ListItem li = new ListItem(opt.DisplayValue, opt.FieldValue);
					if (opt.Inactive)
					{
						li.Attributes.Add("style", "color:gray");
					}
					dlgTableValue.Items.Add(li);
				}
			}

            // The two flags below are used only by the blank-item rule that follows.
            MxKey objectKey = new MxKey(AbEntry.GeneralizeKeyIfDefaultEntry(this.CurrentEntryKey));
            bool isEntryDetailsPage = (Request.QueryString["col"] != null);
            bool isEntryKeyForAbEntry = objectKey.IsForObject("AbEntry");

			// Non-YesNo UDFs always get a blank first item. YesNo UDFs get one only when they have
			// no value yet, when opened with "col", or when the entry key is for an AbEntry.
			if (!CurrentUdf.YesNoStyle)
			{
				dlgTableValue.Items.Insert(0, new ListItem());
			}
            else if (CurrentUdf.Field == null || isEntryDetailsPage || isEntryKeyForAbEntry)
            {
                dlgTableValue.Items.Insert(0, new ListItem());
            }

			// On first load the current value is matched by its display text, and only when
			// CheckUseExistingValues accepts it.
			if (CurrentUdf.Field != null && !IsPostBack && CheckUseExistingValues())
			{
				// Not initial state
				ListItem li = dlgTableValue.Items.FindByText(CurrentUdf.Field.ToString());
				if (li != null)
				{
					dlgTableValue.SelectedIndex = dlgTableValue.Items.IndexOf(li);
				}
			}

			// The items were cleared and rebuilt above, so the posted selection is found again by
			// value and reselected.
			if (IsPostBack)
			{
				//make sure that the selected value is select
				ListItem li = dlgTableValue.Items.FindByValue(selectedValue);
				if (li != null)
				{
					dlgTableValue.SelectedIndex = dlgTableValue.Items.IndexOf(li);
				}
			}
		
			// Non-YesNo lists get a toggle item with an empty value at the end, and hidShowHidden
			// records which state is shown; YesNo lists get "-1", a value Page_Load does not act
			// on.
			if (!CurrentUdf.YesNoStyle)
			{
				if (showInactive)
				{
					dlgTableValue.Items.Add(new ListItem("<" + m_StrResMgr.GetString(-1, "MNU_UDF_HIDE_HIDDEN") + ">",""));
					hidShowHidden.Value = "0";
				}
				else
				{
					dlgTableValue.Items.Add("<" + new ListItem(m_StrResMgr.GetString(-1, "MNU_UDF_SHOW_HIDDEN") + ">", ""));
					hidShowHidden.Value = "1";
				}
			}
			else
			// Assign a value that does not modify the state just in case it is used.
				hidShowHidden.Value = "-1";
		}

        /// <summary>
        /// Stored dates are parsed with the invariant culture and shown in the current culture's
        /// short date pattern, or in its month-day pattern when the UDF recurs annually without a
        /// year; a missing, removed or empty value shows today instead.
        /// </summary>
        private void FillDateValue()
        {
            MxDateTime dt;
            if (CurrentUdf.Field != null && !MxRemove.IsMxRemoveField(CurrentUdf.Field) && ((MxDateTime)CurrentUdf.Field).DateValue != "")
            {
                dt = (MxDateTime)CurrentUdf.Field;
                if (!CurrentUdf.AnnuallyRecurringNoYear)
                {
                    // need to translate date_string into local culture
                    DateTime dateVal;
                    dateVal = DateTime.Parse(dt.DateValue, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);

                    this.dlgValue.Text = dateVal.ToShortDateString();
                }
                else
                {
                    DateTime dateVal;
                    dateVal = DateTime.Parse(dt.DateValue,System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);

                    this.dlgValue.Text = dateVal.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
                }
            }
            else
            {
                dt = new MxDateTime("", "", true, true); //make new field
                // The new field's value is built as a four-digit year, two-digit month and
                // two-digit day joined by hyphens, the same layout ValidateAndSaveDateValue
                // writes.
                dt.DateValue = DateTime.Now.Year.ToString("0000") + "-" +
                    DateTime.Now.Month.ToString("00") + "-" +
                    DateTime.Now.Day.ToString("00");

                if (!CurrentUdf.AnnuallyRecurringNoYear)
                {
                    this.dlgValue.Text = DateTime.Now.ToShortDateString();
                }
                else
                {
                    this.dlgValue.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern);
                }
            }
        }

		/// <summary>
		/// Sets the text box limit from MaximumCharacters and shows the current value, unless it is
		/// the remove marker or was cleared earlier; it then adds a script that focuses the text
		/// box.
		/// </summary>
		private void FillOtherValue()
		{
			if (CurrentUdf != null)
			{
				// now you can set the max string length
				this.dlgValue.MaxLength = CurrentUdf.MaximumCharacters;
			
				if (CurrentUdf.Field != null)
				{
					if (!MxRemove.IsMxRemoveField(CurrentUdf.Field))
					{
						if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) > 0)
						{
							this.dlgValue.Text = "";
						}
						else
						{
							this.dlgValue.Text = CurrentUdf.Field.ToString();
						}
					}
				}

				this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( "SetFocusTo('dlgValue');" ) ) );
			}
		}

		/// <summary>
		/// Loads the preferences for the session user and stores showInactive under "UDF_EDIT", the
		/// same key FillSingleTableValue reads on first load.
		/// </summary>
		private void SaveShowInactivePreference()
		{
			Valraria.Employee.Preferences pref = new Valraria.Employee.Preferences(this);
            User user = (User)Session["loggedInUser"];
			pref.Load(abMaster, LoginString, user, false);

			Common objGenFuncs = new Common();
			objGenFuncs.SaveShowHidden(abMaster, LoginString, "UDF_EDIT", pref, showInactive);
		}

		/// <summary>
		/// Saving needs m_CanSave from this request. "VIEW" mode checks mandatory UDFs and writes
		/// through UdfAccess; every other mode only updates the in-memory definition. Any false
		/// result leaves the dialog open.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
        {
			if (!m_CanSave)
			{
				return;
			}

			if (_mode.ToUpper() == "VIEW")
			{
				// Validate if the UDFs are mandatory
				if (!CheckMandatoryUDF())
				{
					return;
				}

				if (!ValidateAndSave_ViewMode())
				{
					return;
				}
			}
			else
			{
				if (!ValidateAndSave_EditMode())
				{
					return;
				}
			}
			// Set only after a successful save, just before the window is closed.
			Session["UDFsDirty"] = true;
            // "&" is replaced first so the entities added afterwards are not escaped again; for
            // example, a<b becomes a&lt;b, and a null Result passes through as null.
            JavaScript.CloseWindow(this, Result == null ? null : Result.Replace("&","&amp;").Replace("\"","&quot;").Replace("<","&lt;").Replace(">", "&gt;"));
		}

		/// <summary>
		/// Decides between no action, insert, update and delete by setting bit flags in UserInt. A
		/// field that already exists is marked HasDataValue; a missing field with empty input does
		/// nothing; otherwise a new empty field is created and marked IsInsert.
		/// </summary>
		private bool ValidateAndSave_ViewMode()
		{
			Result = "";
			MxField field;

			if (CurrentUdf.Field != null)
			{
				field = CurrentUdf.Field;
				CurrentUdf.UserInt |= (int) UdfDefinition.UserIntStates.HasDataValue;
			}
			else 
			{
                // If the UDF is empty and no value provided in UI do not create an UDF in the db
                if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
                {
                    return true;
                }

				field = CurrentUdf.NewEmptyField(true);

				CurrentUdf.UserInt |= (int)UdfDefinition.UserIntStates.IsInsert;
			}

            // If the UDF is empty and no value provided in UI do not create an UDF in the db
            if (CurrentUdf.DataType == (int)UdfDefinition.DataTypes.Table && string.IsNullOrEmpty(dlgTableValue.SelectedItem.Value))
            {
                if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.IsInsert) == 0
                    && (CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) == 0)
                {
                    if (!UserHasUDFDeleteRight(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_REMOVE_ALL_ITEMS")))
                    {
                        return false;
                    }
                }
            }

            // If the UDF is empty and no value provided in UI do not create an UDF in the db
            if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
            {
                if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.IsInsert) == 0
                    && (CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) == 0)
                {
                    if (UserHasUDFDeleteRight(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_REMOVE_VALUE")))
                    {
                        CurrentUdf.UserInt |= (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue;

                        // delete the UDF from the database
                        try
                        {
                            eUdfAccess.Delete(CurrentUdf.Field, CurrentEntryKey);
                            Session["UDFsHaveBeenModifiedFlag"]=true;
                        }
                        catch (Exception ex)
                        {
                            SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_CLEAR_UDF") + ex.Message);
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.HasDataValue;
                CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.IsInsert;

                return true;
            }
			
			// ValidateInputByType writes the parsed input into the field, and CurrentUdf.Field
			// must be set for the database write to run.
			bool bRet = ValidateInputByType(field);
            if (bRet && CurrentUdf.Field != null)
            {
                Result = CurrentUdf.Field.ToFriendlyString(MaxData.GetPortalCultureString((System.Web.UI.Page)this));
                // UdfAccess logs the change to a note only while the phone timer status is "OPEN".
                if (MaxData.GetPhoneTimerStatus(Request) == "OPEN")
                {
                    eUdfAccess.EnableLogToNoteForAbEntry(true);
                }
                else
                {
                    eUdfAccess.EnableLogToNoteForAbEntry(false);
                }

                // A new field, or one removed earlier, is inserted rather than updated; each
                // branch clears the flag it acted on.
                if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.IsInsert) > 0
                    || (CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) > 0)
                {
                    eUdfAccess.Insert(CurrentUdf.Field, CurrentEntryKey);

                    Session["UDFsHaveBeenModifiedFlag"] = true;

                    CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.IsInsert;
                }
                else if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasDataValue) > 0)
                {
                    eUdfAccess.Update(CurrentUdf.Field, CurrentEntryKey);
                    Session["UDFsHaveBeenModifiedFlag"] = true;

                    CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.HasDataValue;

                }
                // The log note from UdfAccess is kept in the session under
                // "__logAbEntryUDFChangeInPhoneNote".
                Session["__logAbEntryUDFChangeInPhoneNote"] = eUdfAccess.GetLogNoteForAbEntry();

                CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.HasChangedToRemovedValue;
            }

			return bRet && CurrentUdf.Field != null;
		}

		/// <summary>
		/// Changes only CurrentUdf in memory; no UdfAccess call happens here. In remove mode for
		/// non-table types, ddlRemove index 1 stores the remove marker and sets Tag to true. Any
		/// other choice drops an existing marker, or else sets Result to null, and clears Tag.
		/// </summary>
		private bool ValidateAndSave_EditMode()
		{
			Result = "";
			MxField @field;

			// if its need to be removed
			if (m_IsForRemove && CurrentUdf.DataType !=(int) UdfDefinition.DataTypes.Table)
			{
                if (ddlRemove.SelectedIndex == 1)
                {
                    CurrentUdf.SetField(MxRemove.Instance);
                    Result = CurrentUdf.Field.ToFriendlyString(MaxData.GetPortalCultureString((System.Web.UI.Page)this));
                    CurrentUdf.Tag = m_IsForRemove;
                }
                else
                {
                    if (MxRemove.IsMxRemoveField(CurrentUdf.Field))
                    {
                        CurrentUdf.SetField(null);
                    }
                    else
                    {
                        Result = null;
                    }
                    CurrentUdf.Tag = null;
                }
				return true;
			}
			
			// The remove marker counts as no value here, so typing a value over a marker leads to
			// a fresh field marked IsInsert.
			if (CurrentUdf.Field != null && !MxRemove.IsMxRemoveField(CurrentUdf.Field))
			{
				field = CurrentUdf.Field;
				CurrentUdf.UserInt |= (int) UdfDefinition.UserIntStates.HasDataValue;
			}
			else 
			{
                // If the UDF is empty and no value provided in UI do not create an UDF in the db
                if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
                {
                    return true;
                }

                if (MxRemove.IsMxRemoveField(CurrentUdf.Field))
                {
                    CurrentUdf.SetField(null);
                }

				field = CurrentUdf.NewEmptyField(true);

				CurrentUdf.UserInt |= (int)UdfDefinition.UserIntStates.IsInsert;
			}
			
            // If the UDF is empty and no value provided in UI do not create an UDF in the db
            if (CurrentUdf.DataType == (int)UdfDefinition.DataTypes.Table && string.IsNullOrEmpty(dlgTableValue.SelectedItem.Value))
            {
                if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.IsInsert) == 0
                    && (CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue) == 0)
                {
                    if (!UserHasUDFDeleteRight(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_REMOVE_ALL_ITEMS")))
                    {
                        return false;
                    }
                }
            }

            // If the UDF is empty and no value provided in UI do not create an UDF in the db
            if (CurrentUdf.DataType > 0 && dlgValue.Text == "")
            {
                if ((CurrentUdf.UserInt & (int)UdfDefinition.UserIntStates.IsInsert) == 0)
                {
                    if (UserHasUDFDeleteRight(m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_REMOVE_VALUE")))
                    {

                        CurrentUdf.UserInt |= (int)UdfDefinition.UserIntStates.HasChangedToRemovedValue;
                    }
                    else
                    {
                        return false;
                    }
                }
                CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.HasDataValue;
                CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.IsInsert;

                return true;
            }

			if (ValidateInputByType(field) && CurrentUdf.Field != null)
			{
				Result = CurrentUdf.Field.ToFriendlyString(MaxData.GetPortalCultureString((System.Web.UI.Page)this));
				CurrentUdf.UserInt &= ~(int)UdfDefinition.UserIntStates.HasChangedToRemovedValue;
				// Tag records which dialog variant produced the value; CheckUseExistingValues
				// compares it on later openings.
				CurrentUdf.Tag = m_IsForRemove;
				return true;
			}
			else
			{
				return false;
			}
		}
		

		/// <summary>
		/// Picks the parser by data type. Integer UDFs are parsed as doubles into an MxDouble, and
		/// any type without its own case is treated as a string.
		/// </summary>
		private bool ValidateInputByType(MxField field)
		{
			bool bRet = false;
			switch (CurrentUdf.DataType)
			{
				case (int) UdfDefinition.DataTypes.Table:
					bRet = ValidateAndSaveSingleTableValue(field);
					break;
				case (int) UdfDefinition.DataTypes.Date:
					bRet = ValidateAndSaveDateValue(field, CurrentUdf.AnnuallyRecurringNoYear);
					break;
				case (int) UdfDefinition.DataTypes.Integer:
					bRet = ValidateAndSaveNumericValue(field);
					break;
				default:
					bRet = ValidateAndSaveStringValue(field);
					break;
			}
			
			return bRet;
		}

		/// <summary>
		/// Without the delete right, the form is refilled from the definition, which undoes the
		/// user's edit in the controls, and the message is shown.
		/// </summary>
		private bool UserHasUDFDeleteRight(string message)
		{
            if (CurrentUser.Rights.UdfDelete.Value)
            {
                return true;
            }
			
			FillForm();
			SessionVars.Alert(this, message);
			return false;
		}

		/// <summary>
		/// This function provided a new Check of Mandatory UDF for View Mode dialog.
		/// </summary>
		private bool CheckMandatoryUDF()
		{
            // Users without the insert right skip every mandatory check.
            if (!CurrentUser.Rights.UdfInsert.Value)
                return true;
            
            // A mandatory current UDF with empty text stops the save and names the field.
            if (CurrentUdf.Mandatory && this.dlgValue.Text == "")
		    {

				string message;
				message = ConstructUdfFieldName(CurrentUdf);

                SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + message);
				return false;
			}

			// Also look for other mandatory UDFs on different folders
			if (!CurrentUdf.Mandatory)
			{
				string userUDFListSessionId = "__addUdfList" + objectKey;
				UdfDefinitionList userUdfDefinitionList = (UdfDefinitionList)Session[userUDFListSessionId];
				UdfDefinitionList sysUdfDefinitionList = (UdfDefinitionList)Session[sysDefListSessionId];
				UdfDefinitionList udfDefinitionList = (UdfDefinitionList)Session[defListSessionId];

				// TypeIds of UDF with Address fields
				// 58850 = UDF_TYPE_CON_PHYSICAL_ADDRESS
				// 58851 = UDF_TYPE_STRING_CON_PHYSICAL_ADDRESSEE
				// 58852 = UDF_TYPE_STRING_CON_SALUTATION
				// 58853 = UDF_TYPE_CON_MAILING_ADDRESS

				if (userUdfDefinitionList != null)
				{
					foreach (UdfDefinition udf in userUdfDefinitionList)
					{
						// exclude Address Type fields because
						// 1) FieldName is emtpy("")
						// 2) Databse type cannot be mandatory ('Mandatory' Field is false all the time).
						if (udf.Mandatory && (udf.TypeId == 58850 ||	udf.TypeId == 58851 ||
							udf.TypeId == 58852 || udf.TypeId == 58853 ))
						{
							continue;
						}

						if (udf.Mandatory && udf.Field == null && udf.Modifiable)
						{
							string message;
							message = ConstructUdfFieldName(udf);;

                            SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + message);
							return false;
						}
					}
				}

				if (sysUdfDefinitionList != null)
				{
					foreach (UdfDefinition udf in sysUdfDefinitionList)
					{
						// exclude Address Type fields because
						// 1) FieldName is emtpy("")
						// 2) Databse type cannot be mandatory ('Mandatory' Field is false all the time).
						if (udf.Mandatory && (udf.TypeId == 58850 ||	udf.TypeId == 58851 ||
							udf.TypeId == 58852 || udf.TypeId == 58853 ))
						{
							continue;
						}

						if (udf.Mandatory && udf.Field == null && udf.Modifiable)
						{
							string message;
							message = ConstructUdfFieldName(udf);;

                            SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + message);
							return false;
						}
					}
				}

				if (udfDefinitionList != null)
				{
					foreach (UdfDefinition udf in udfDefinitionList)
					{
						// exclude Address Type fields because
						// 1) FieldName is emtpy("")
						// 2) Databse type cannot be mandatory ('Mandatory' Field is false all the time).
						if (udf.Mandatory && (udf.TypeId == 58850 ||	udf.TypeId == 58851 ||
							udf.TypeId == 58852 || udf.TypeId == 58853))
						{
							continue;
						}

						if (udf.Mandatory && udf.Field == null && udf.Modifiable)
						{
							string message;
							message = ConstructUdfFieldName(udf);;

                            SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + message);
							return false;
						}
					}
				}
			}

			return true;
		}
		
		/// <summary>
		/// Constructs a message string with UDF folder name and UDF field name.
		/// </summary>
		/// <returns>string</returns>
		private static string ConstructUdfFieldName(UdfDefinition udfDef)
		{
			// The literal holds a backslash followed by "n", not a newline character; folder "A"
			// with field "B" gives "\nField name: A/B", and an empty folder leaves out the "A/"
			// part.
			string message = "\\nField name: ";
			if (udfDef.Folder != "")
			{
				message += udfDef.Folder + "/";
			}
			message += udfDef.FieldName;
			return message;
		}

		#region Validate Input

		/// <summary>
		/// Replaces the table's items with the first definition item whose FieldValue matches the
		/// selected value; the blank item matches nothing and leaves the table empty. A failed cast
		/// returns false without an alert.
		/// </summary>
		private bool ValidateAndSaveSingleTableValue(MxField field)
		{
			try
			{
				MxTable MxTableValue = (MxTable) field;
				MxTableValue.Items.Clear();

				for(int i = 0 ; i < CurrentUdf.Items.Count; i++)
				{
					if(CurrentUdf.Items[i].FieldValue == this.dlgTableValue.SelectedValue)
					{
						MxTableValue.Items.Add(CurrentUdf.Items[i]);
						break;
					}
				}
			}
			catch 
			{
				return false;
			}

			return true;
		}

        private bool ValidateAndSaveDateValue(MxField field, bool bNoYear)
        {   
            try
            {
                MxDateTime MxDate  = (MxDateTime)field;
                DateTime newTime = new DateTime(0);
                // Input made only of whitespace is rejected, while truly empty input clears the
                // stored date and succeeds.
                if (dlgValue.Text.Trim().CompareTo(string.Empty) == 0)
                {
                    if (dlgValue.Text.Length > 0)
                    {
                        SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_InvalidDateValue"));
                        return false;
                    }
                    MxDate.DateValue = "";
                    return true;
                }
                // try parse the user entered date
                try
                {
                    // Parses with the current culture first. If that fails, the current year and a
                    // hyphen are put in front, so input shaped like "MM-dd" gains the year; a
                    // second failure falls to the outer catch, which adds the exception message to
                    // the alert.
                    newTime = DateTime.Parse(dlgValue.Text);
                }
                catch
                {
                    // in the case that the user only entered a partial date, fill in the rest
                    newTime = DateTime.Parse(DateTime.Today.Year.ToString("0000") + "-" + dlgValue.Text);
                }
                // Stored as year-month-day with zero padding, or only month-day for UDFs that
                // recur annually without a year.
                if (!bNoYear)
                {
                    MxDate.DateValue = newTime.Year.ToString("0000") + "-" +
                                newTime.Month.ToString("00") + "-" +
                                newTime.Day.ToString("00");
                }
                else
                {
                    MxDate.DateValue = newTime.Month.ToString("00") + "-" +
                            newTime.Day.ToString("00");
                }
            }
            catch (Exception ex)
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1,"MSG_InvalidDateValue") + ". " + ex.Message);
                return false;
            }
            return true;
        }
		
		private bool ValidateAndSaveNumericValue(MxField field)
		{	
			try
			{
				// Parsing uses the current culture; a parse failure or a field that is not an
				// MxDouble ends in the invalid-number alert and a false result.
				Double newValue = Double.Parse(dlgValue.Text);
				MxDouble MxDub = (MxDouble)field;
				if( newValue < MxDub.MinimumValue || newValue > MxDub.MaximumValue) 
				{
					SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1,"MSG_UDF_VAL_LENGTH"), MxDub.MinimumValue.ToString(), MxDub.MaximumValue.ToString()));
				}
				((MxDouble)field).Value = newValue;
			}
			catch 
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1,"MSG_InvalidNumericValue"));
				return false;
			}

			return true;
		}

		/// <summary>
		/// A character-count failure shows the exception's own message; any other failure while
		/// assigning the text shows the generic invalid-string message.
		/// </summary>
		private bool ValidateAndSaveStringValue(MxField field)
		{
			try
			{
				((MxString) field).Value = dlgValue.Text;
			}
			catch (MxStringCheckCharacterCountException ex)
			{
				SessionVars.Alert(this, ex.ErrorMessage);
				return false;
			}
			catch 
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1,"MSG_InvalidStringValue"));
				return false;
			}

			return true;
		}
		#endregion
	}
}
