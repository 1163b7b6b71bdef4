/*
 * Fills a dialog with a "selected" address and a "current" address and, on OK, builds a
 * mapping-service URL that is passed to the client-side window_close call. Page_Load first runs
 * InitDialog to read the session objects and the entry key, then labels the controls. Only on the
 * first request does it run PopulateForm, which restores the last map mode and loads both
 * addresses. The current-address fields are enabled only when a directions mode is chosen.
 * OkButton_Click validates the fields, stores the current address as per-user config settings,
 * builds the URL and remembers the chosen mode in session for the next opening.
 */
using System;
using System.Data;
using System.Security;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
	/// <summary>
	/// Dialog that opens a map or directions for the address of an entry.
	/// </summary>	
	public partial class Dialogs_DrawMap : System.Web.UI.Page
	{		
		#region Private member variables

        /// <summary>
        /// Key of the entry whose address is shown; read from the request and, for an opportunity
        /// or case, replaced in PopulateForm by the key of its contact or parent.
        /// </summary>
        private string m_CurrentEntryKey = "";
		#endregion		

        #region Private functions

        private Valraria.Administrator.StrResourceMgr     m_StrResMgr;

		private Valraria.Data.AddressBookMaster				m_ABMaster;
		private string											m_sLoginString;
		private string											m_UserId;

        private bool InitDialog()
        {
            string  strInit;

            try
			{
                // Every session read here must succeed. A missing "loginString" or "loggedInUser"
                // throws on ToString or UserId, and the catch blocks close the dialog.
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

                m_ABMaster = (AddressBookMaster) Session["maxAb"];
                m_sLoginString = Session["loginString"].ToString();
                m_UserId = ((User)Session["loggedInUser"]).UserId.ToString();

                // Read the key of the entry passed in the querystring
                //
                m_CurrentEntryKey = Request["selectedEntryKey"];
            }
            catch (UnauthorizedAccessException)
            {
                // The dialog is closed with an empty return value so the opener gets no result;
                // both catch blocks register the same script.
                strInit=   @"
					<script language=javascript>
						window.returnValue = '';
						window_close();
					</script>";

                Page.RegisterStartupScript("", strInit);
                return false;
            }
            catch (Exception)
            {
                strInit=   @"
					<script language=javascript>
						window.returnValue = '';
						window_close();
					</script>";

                Page.RegisterStartupScript("", strInit);
                return false;
            }

            return true;
        }
        
        private void SetInterface()
        {
            // Set the coresponding labels for each coresponding UI control
            //
          	this.pageTitle.Text					= this.m_StrResMgr.GetString (-1, "GEN_DRAWMAP_HEADER");

			this.lblCurrentAddress.Text			= m_StrResMgr.GetString(-1, "GEN_DRAWMAP_CURRENT_ADDR_LBL");
			this.lblSelectedAddress.Text		= m_StrResMgr.GetString(-1, "GEN_DRAWMAP_SELECTED_ADDR_LBL");

			this.lblCurrentAddressStreet.Text	=
			this.lblSelectedAddressStreet.Text	= m_StrResMgr.GetString(-1, "FLD_DRAWMAP_STREET");
			this.lblCurrentAddressCity.Text		=
			this.lblSelectedAddressCity.Text	= m_StrResMgr.GetString(-1, "FLD_DRAWMAP_CITY");
			this.lblCurrentAddressState.Text	=
			this.lblSelectedAddressState.Text	= m_StrResMgr.GetString(-1, "FLD_DRAWMAP_STATE");
            this.lblCurrentAddressZip.Text      =
            this.lblSelectedAddressZip.Text		= m_StrResMgr.GetString(-1, "FLD_DRAWMAP_ZIP");
			this.lblCurrentAddressCountry.Text	=
			this.lblSelectedAddressCountry.Text	= m_StrResMgr.GetString(-1, "FLD_DRAWMAP_COUNTRY");

			this.lblTypeOfMapHeader.Text		= m_StrResMgr.GetString(-1, "GEN_DRAWMAP_MAP_TYPE_LBL");
			this.rbListMapType.Items[0].Text    = m_StrResMgr.GetString(-1, "MSG_DRAWMAP_MAP_TYPE_SELECTED");
			this.rbListMapType.Items[1].Text    = m_StrResMgr.GetString(-1, "MSG_DRAWMAP_MAP_TYPE_SELECTED_TO");
			this.rbListMapType.Items[2].Text    = m_StrResMgr.GetString(-1, "MSG_DRAWMAP_MAP_TYPE_SELECTED_FROM");

			// control maximum length
			int maxStreetLen = 79, maxCityLen = 79, maxStateLen = 79, maxZipLen = 79, maxCountryLen = 79;

            CurrentAddressStreet.MaxLength = maxStreetLen;
            CurrentAddressCity.MaxLength = maxCityLen;
            CurrentAddressState.MaxLength = maxStateLen;
            CurrentAddressZip.MaxLength = maxZipLen;
            CurrentAddressCountry.MaxLength = maxCountryLen;

            SelectedAddressStreet.MaxLength = maxStreetLen;
            SelectedAddressCity.MaxLength = maxCityLen;
            SelectedAddressState.MaxLength = maxStateLen;
            SelectedAddressZip.MaxLength = maxZipLen;
            SelectedAddressCountry.MaxLength = maxCountryLen;

			// set control text
			this.OkButton.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.CancelButton.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }

        /// <summary>
        /// Returns false if a lookup fails; Page_Load then skips enabling the controls and wiring
        /// the buttons for this request.
        /// </summary>
        private bool PopulateForm()
        {
			// load last drawmap mode from session
			this.rbListMapType.SelectedIndex = 0;
			// Index 0 is the default whenever session holds no earlier choice, so the first
			// opening always shows the plain map mode.
			if (Session["DrawMapModeSelectedIndex"] != null)
				this.rbListMapType.SelectedIndex = (int)Session["DrawMapModeSelectedIndex"];

			// Entry passed?
            if (m_CurrentEntryKey == null || m_CurrentEntryKey.Length == 0)
				return true;

			try 
			{
				int		nObjectType;

				// Opportunities and cases have no address of their own. Their key is swapped for
				// the linked contact's key, or for the parent key when no contact is set, before
				// the address-book entry is read.
				nObjectType = ObjectType.GetObjectType( m_CurrentEntryKey );
				if (nObjectType == ObjectType.Opportunity)
				{
					OpportunityAccess	maOpp;
					OpportunityList		mlOpps;

					maOpp = m_ABMaster.CreateOpportunityAccess(m_sLoginString);
					mlOpps = maOpp.ReadList( Search.KEY(m_CurrentEntryKey) );
					// Opportunity found?
					if (mlOpps == null || mlOpps.Count == 0)
						return false;

					// A contact key that exists but is empty also falls back to ParentKey.
					if( mlOpps[0].ContactKey != null && mlOpps[0].ContactKey.Value.Length > 0 )
						m_CurrentEntryKey = mlOpps[0].ContactKey.Value;
					else
						m_CurrentEntryKey = mlOpps[0].ParentKey;
				}
				else if (nObjectType == ObjectType.CsCase)
				{
					CSCaseAccess		maCase;
					CSCaseList			mlCases;

					maCase = m_ABMaster.CreateCSCaseAccess(m_sLoginString);
					mlCases = maCase.ReadList( Search.KEY(m_CurrentEntryKey) );
					// Case found?
					if (mlCases == null || mlCases.Count == 0)
						return false;

					if( mlCases[0].ContactKey != null && mlCases[0].ContactKey.Value.Length > 0 )
						m_CurrentEntryKey = mlCases[0].ContactKey.Value;
					else
						m_CurrentEntryKey = mlCases[0].ParentKey;
				}

				// read selected entry
				AbEntryAccess		maEntry;
				AbEntryList			mlEntries;

				maEntry = m_ABMaster.CreateAbEntryAccess(m_sLoginString);
				mlEntries = maEntry.ReadList(Search.KEY(m_CurrentEntryKey));

				// If the entry is not found, the selected-address fields stay empty, but the saved
				// current address is still loaded below.
				if( mlEntries != null && mlEntries.Count > 0 )
				{
					this.SelectedAddressStreet.Text = mlEntries[0].CurrentAddress.AddressLine1.Value;
					this.SelectedAddressCity.Text = mlEntries[0].CurrentAddress.City.Value;
					this.SelectedAddressState.Text = mlEntries[0].CurrentAddress.StateProvince.Value;
					this.SelectedAddressZip.Text = mlEntries[0].CurrentAddress.ZipCode.Value;
					this.SelectedAddressCountry.Text = mlEntries[0].CurrentAddress.Country.Value;
				}

				// Set Current address
				ConfigSettingAccess		maConfig;
				ConfigSettingList		mlConfig;
				
				maConfig = m_ABMaster.CreateConfigSettingAccess(m_sLoginString);
				// Current-address parts are stored per user: application "MA_EMPLOYEE", task code
				// set to the user id, key "DrawMapCurrentAddress", one sub key per part.
				mlConfig = maConfig.ReadList( MxSearchString.MakeAND(
					new string[]{	MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
									MxSearchString.MakeEQ("TaskCode", m_UserId),
									MxSearchString.MakeEQ("KeyCode", "DrawMapCurrentAddress") }) );
				
				foreach (ConfigSetting	cSetting in mlConfig)
				{
					// Sub keys are compared in upper case, so "City" and "CITY" both fill the city
					// field. Unknown sub keys are ignored, and when a part appears twice the later
					// row wins.
					if( cSetting.SubKeyCode.Value.ToUpper() == "STREET" )
						this.CurrentAddressStreet.Text = cSetting.StringValue.Value;
					else if( cSetting.SubKeyCode.Value.ToUpper() == "CITY" )
						this.CurrentAddressCity.Text = cSetting.StringValue.Value;
					else if( cSetting.SubKeyCode.Value.ToUpper() == "STATE" )
						this.CurrentAddressState.Text = cSetting.StringValue.Value;
					else if( cSetting.SubKeyCode.Value.ToUpper() == "ZIP" )
						this.CurrentAddressZip.Text = cSetting.StringValue.Value;
					else if( cSetting.SubKeyCode.Value.ToUpper() == "COUNTRY" )
						this.CurrentAddressCountry.Text = cSetting.StringValue.Value;
				}
			}
			catch (Exception e)
			{ 
				// The exception message is HTML-encoded before it goes into the alert, and the
				// dialog then closes with an empty return value.
				string strError=   @"
					<script language=javascript>
                        window.alert('" + Server.HtmlEncode(e.Message) + @"'); window.returnValue = '';
						window_close();
					</script>";

				Page.RegisterStartupScript("", strError);
                return false;
            }
			
			return true;
		}

		/// <summary>
		/// Returns an empty string for a blank value so that no parameter is added. For example,
		/// ("City", "  New York ") yields "&amp;City=New+York".
		/// </summary>
		private string AddURLParam( string sParamName, string sParamValue )
		{
			if( sParamValue.Trim().Length == 0 )
				return "";
			// Any apostrophe left after URL encoding is backslash-escaped so it cannot end the
			// single-quoted JavaScript string that carries the URL.
			return ( "&" + sParamName + "=" + Server.UrlEncode(sParamValue.Trim()).Replace("'","\\'"));
		}


		private void SaveCurrentAddressSetting( string sAddrPart, string sAddrValue )
		{
			try 
			{
				// SubKeyCode is part of the search, so each address part maps to its own row. The
				// first match is updated; otherwise a new row is inserted.
				string[]	saSearch = {	MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
											MxSearchString.MakeEQ("TaskCode", m_UserId),
											MxSearchString.MakeEQ("KeyCode", "DrawMapCurrentAddress"),
											MxSearchString.MakeEQ("SubKeyCode", sAddrPart) };
				// Existing config?
				ConfigSettingAccess		maConfig;
				ConfigSettingList		mlConfig;
				
				maConfig = m_ABMaster.CreateConfigSettingAccess(m_sLoginString);
				mlConfig = maConfig.ReadList( MxSearchString.MakeAND( saSearch ) );
				
				if( mlConfig.Count > 0 ) // update
				{
					ConfigSetting	cSetting = (ConfigSetting) mlConfig[0];
					// An empty value is stored too, so clearing a field replaces the value saved
					// earlier.
					cSetting.StringValue.Value = sAddrValue;
					maConfig.Update( cSetting );
				}
				else // insert new one
				{
					ConfigSetting	cSetting = new ConfigSetting();
					cSetting.ApplicationCode.Value = "MA_EMPLOYEE";
					cSetting.TaskCode.Value = m_UserId;
					cSetting.KeyCode.Value = "DrawMapCurrentAddress";
					cSetting.SubKeyCode.Value = sAddrPart;
					cSetting.StringValue.Value = sAddrValue;
					maConfig.Insert( cSetting );
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// A disabled box always passes. In map mode (index 0) the current-address boxes are
		/// disabled, so their city and country are not required.
		/// </summary>
		private bool ValidateMandatoryFiled( TextBox tb )
		{
			if( tb.Enabled && tb.Text.Trim().Length == 0 )
			{
				// Focus is moved to the empty box before the alert so the user lands on the field
				// to fill.
				JavaScript.SetFocusOn (this, tb.ClientID);
				SessionVars.Alert(this, this.m_StrResMgr.GetString (-1, "MSG_EXP_DRAWMAP_MANDATORY_FIELD_MISSED"));
				return false;
			}
			return true;
		}

		/// <summary>
		/// The CSS classes follow the enabled state so the box and its label look active or greyed
		/// out together.
		/// </summary>
		private void EnableAddressControl( TextBox tb, Label lb, bool bEnable )
		{
			tb.Enabled = bEnable;
			tb.CssClass = bEnable ? "toolbar_entry_white" : "toolbar_entry_disabled";
			lb.CssClass = bEnable ? "toolbar_text" : "toolbar_text_disabled";
		}
        #endregion

        #region Private Events
        protected void Page_Load(object sender, System.EventArgs e)
        {
		    // InitDialog must run first, because every later step uses the resource manager, the
		    // address-book object and the login string it loads.
		    if (!InitDialog())	// Error initializing base dialog, get out
			    return;

			SetInterface();
            // PopulateForm runs only on the first request, so on postback the user's edited text
            // and chosen mode are kept rather than reloaded.
            if (!IsPostBack && !PopulateForm())
			    return;

			// Index 0 is the plain map mode, which needs only the selected address. Indexes 1 and
			// 2 are directions, which also need the current address. This runs on every request,
			// including before OkButton_Click, so Enabled matches the posted choice.
			EnableAddressControl(this.CurrentAddressStreet, this.lblCurrentAddressStreet, this.rbListMapType.SelectedIndex > 0 );
			EnableAddressControl(this.CurrentAddressCity, this.lblCurrentAddressCity, this.rbListMapType.SelectedIndex > 0 );
			EnableAddressControl(this.CurrentAddressState, this.lblCurrentAddressState, this.rbListMapType.SelectedIndex > 0 );
			EnableAddressControl(this.CurrentAddressZip, this.lblCurrentAddressZip, this.rbListMapType.SelectedIndex > 0 );
			EnableAddressControl(this.CurrentAddressCountry, this.lblCurrentAddressCountry, this.rbListMapType.SelectedIndex > 0 );

			// Cancel calls the client-side window_close with no argument, so no URL goes back.
			CancelButton.Attributes.Add("onclick", " window_close(); ");
			JavaScript.SetDefaultButton(this, OkButton.ID);
			
			// when map type customr 2 (or 1)
			this.rbListMapType.Attributes.Add("onclick", "EnableCurrentAddress();");
        }
		
		/// <summary>
		/// The four checks short-circuit: the first empty required box gets focus and the alert,
		/// and the rest are not checked.
		/// </summary>
		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			if( !ValidateMandatoryFiled( this.CurrentAddressCity ) || 
				!ValidateMandatoryFiled( this.CurrentAddressCountry ) ||
				!ValidateMandatoryFiled( this.SelectedAddressCity ) || 
				!ValidateMandatoryFiled( this.SelectedAddressCountry ) )
				return;

			// save current address a user setting
			SaveCurrentAddressSetting( "STREET", this.CurrentAddressStreet.Text );
			// Each part is saved even when empty. A failed save for one part does not stop the
			// remaining parts.
			SaveCurrentAddressSetting( "CITY", this.CurrentAddressCity.Text );
			SaveCurrentAddressSetting( "STATE", this.CurrentAddressState.Text );
			SaveCurrentAddressSetting( "ZIP", this.CurrentAddressZip.Text );
			SaveCurrentAddressSetting( "COUNTRY", this.CurrentAddressCountry.Text );

			// build the URL
			string		sURL = "http://mapping.example/mapping/mappingredirect.aspx?Version=ME11.0&Action=";
			// Index 1 sends DirectionFrom2To1 and index 2 sends DirectionFrom1To2. The selected
			// address goes in unsuffixed parameters and the current address in parameters ending
			// in "2". Any other index leaves Action empty.
			switch( this.rbListMapType.SelectedIndex )
			{
				case 0:
					sURL += "DrawMap";
					break;
				case 1:
					sURL += "DirectionFrom2To1";
					break;
				case 2:
					sURL += "DirectionFrom1To2";
					break;
			}
			// add selected addres
			sURL += AddURLParam( "Address", this.SelectedAddressStreet.Text );
			// Blank fields add nothing, so a selected address with only city and country
			// contributes just "&City=..&Country=..".
			sURL += AddURLParam( "City", this.SelectedAddressCity.Text );
			sURL += AddURLParam( "State", this.SelectedAddressState.Text );
			sURL += AddURLParam( "Zip", this.SelectedAddressZip.Text );
			sURL += AddURLParam( "Country", this.SelectedAddressCountry.Text );
			// add current addres
			sURL += AddURLParam( "Address2", this.CurrentAddressStreet.Text );
			// In map mode the current-address boxes still hold their loaded text, so those
			// parameters are sent as well whenever the boxes are not blank.
			sURL += AddURLParam( "City2", this.CurrentAddressCity.Text );
			sURL += AddURLParam( "State2", this.CurrentAddressState.Text );
			sURL += AddURLParam( "Zip2", this.CurrentAddressZip.Text );
			sURL += AddURLParam( "Country2", this.CurrentAddressCountry.Text );

			// close dialog and load map url
			ClientScript.RegisterStartupScript(
				this.GetType(),
				"OpenMapURl",
				SessionVars.ScriptEnclose( " window_close('" + sURL + "');" )
			);

			// save last mode	
			Session["DrawMapModeSelectedIndex"] = this.rbListMapType.SelectedIndex;
		}
        #endregion

    }
}
