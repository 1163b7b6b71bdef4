namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	using System;
	using System.Web.UI;
	using System.Web.SessionState;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Web;
	using Valraria.Web.UI;
	using Valraria.Data;
	using Valraria.Administrator;

	public class OppPrintView : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		#region Fields

		protected System.Web.UI.WebControls.Panel							panelExpiredSession;

		protected System.Web.UI.WebControls.Label						    labelCompany;
		protected System.Web.UI.WebControls.Label						    fieldCompany;
		protected System.Web.UI.WebControls.Label						    labelContact;
		protected System.Web.UI.WebControls.Label						    fieldContact;
		protected System.Web.UI.WebControls.Label							labelObjective;
		protected System.Web.UI.WebControls.Label							fieldObjective;
		protected System.Web.UI.WebControls.Label							labelProduct;
		protected System.Web.UI.WebControls.Label							fieldProduct;
		protected System.Web.UI.WebControls.Label							labelCategory;
		protected System.Web.UI.WebControls.Label							fieldCategory;
		protected System.Web.UI.WebControls.Label						    labelDescription;
		protected System.Web.UI.WebControls.Label						    fieldDescription;
		protected System.Web.UI.WebControls.Label							labelStage;
		protected System.Web.UI.WebControls.Label							fieldStage;
		protected System.Web.UI.WebControls.Label							labelConfidence;
		protected System.Web.UI.WebControls.Label							fieldConfidence;
		protected System.Web.UI.WebControls.Label							lblKeyFields;
		protected System.Web.UI.WebControls.DropDownList					ddKeyFields;
		protected System.Web.UI.WebControls.Label                           labelKeyFields;
		protected System.Web.UI.WebControls.Label						    labelOpportunityDetails;
		protected System.Web.UI.WebControls.Panel							panelViewBasicInfo;
		protected System.Web.UI.HtmlControls.HtmlInputHidden				hidStatus;
		protected System.Web.UI.HtmlControls.HtmlInputHidden				hidAlreadyClosed;
		protected System.Web.UI.HtmlControls.HtmlInputHidden				hidCloseDate;
		protected System.Web.UI.WebControls.Label						    labelCreatedDate;
		protected System.Web.UI.WebControls.Label						    fieldCreatedDate;
		protected System.Web.UI.WebControls.Label						    labelCloseDate;
		protected System.Web.UI.WebControls.Label						    fieldCloseDate;
		protected System.Web.UI.WebControls.Label						    labelStatus;
		protected System.Web.UI.WebControls.Label							fieldStatus;
		protected System.Web.UI.WebControls.Label							labelCompletionDate;
		protected System.Web.UI.WebControls.TextBox							fieldCompletionDate;
		protected System.Web.UI.WebControls.Label							labelReason;
		protected System.Web.UI.WebControls.DropDownList					fieldReason;
		protected System.Web.UI.WebControls.Label							labelComment;
		protected System.Web.UI.WebControls.TextBox							fieldComment;
		protected System.Web.UI.WebControls.Panel							panelStatus;

		protected System.Web.UI.WebControls.Panel							printViewPanel;
		protected System.Web.UI.HtmlControls.HtmlForm						Form1;

		private Valraria.Administrator.StrResourceMgr						m_StrResMgr;
		
		protected System.Web.UI.WebControls.Label							labelRevenue;
		protected System.Web.UI.WebControls.TextBox							fieldRevenue;
		protected System.Web.UI.WebControls.DropDownList					dropdownCompetitors;


        private Opportunity                                 CurrentOpportunity;             // opportunity objects used by multiple methods
        private UdfDefinitionList                           udfDefList;
        private UdfDefinitionList                           sysUdfDefList;
        private UdfAccess                                   eUdfAccess;
        private UserAccess                                  userAccess;
        private GroupAccess                                 groupAccess;
        private OptionAccess                                optAccess;
        private AbEntryAccess                               abEntryAccess;
        private OpportunityAccess                           oppAccess;
        private Tabs.DBRead                                 dbRead;

        protected string interfaceStringDialogTitle                                     = "";
        protected string interfaceStringSessionTimeout                                  = "";
        protected string interfaceStringSessionExpired                                  = "";
        protected string interfaceStringExpireReason                                    = "";
        protected string interfaceStringPrint                                           = "";
        protected string interfaceStringDescription                                     = "";
        protected string interfaceStringAnalysis                                        = "";
        protected string interfaceStringKeyFldFor                                       = "";
        protected string interfaceStringDetails                                         = "";
        protected string interfaceStringCreationCloseDate                               = "";
        protected string interfaceStringCurrWorkingStatus                               = "";
        protected string interfaceStringCompDetails                                     = "";


        private Int32                                       randomX = 0;

		#endregion

		#region Properties

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

		#endregion
		
		#region Private methods

        private void SetInterfaceStrings()
        {
            // This needs the string manager already in the session. If it is missing, this fails
            // during OnInit, before Page_Load's catch can handle it.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringDialogTitle                  = m_StrResMgr.GetString(-1, "GEN_OPPT_PRINT_VIEW_DIALOG_TITLE");
            interfaceStringSessionTimeout               = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired               = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason                 = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringPrint                        = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");
            interfaceStringDescription                  = m_StrResMgr.GetString(-1, "GEN_OPPT_DESCRIPTION");
            interfaceStringAnalysis                     = m_StrResMgr.GetString(-1, "GEN_OPPT_ANALYSIS");
            interfaceStringKeyFldFor                    = m_StrResMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR");
            interfaceStringDetails                      = m_StrResMgr.GetString(-1, "GEN_OPPT_DETAILS");
            interfaceStringCreationCloseDate            = m_StrResMgr.GetString(-1, "GEN_OPPT_CREATION_CLOSE_DATE");
            interfaceStringCurrWorkingStatus            = m_StrResMgr.GetString(-1, "GEN_OPPT_CURR_WORKING_STATUS");
            interfaceStringCompDetails                  = m_StrResMgr.GetString(-1, "GEN_OPPT_COMPLETION_DETAILS");

        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Gets the login string from the login dialog.
				Valraria.Employee.UserAccess.CheckLogin(this);

				// Session unavailable, nothing to do.
				if ( Request["key"] == null )
				{
					return;
				}

				// If not from postback, fill the form.
				if ( !IsPostBack )
				{
					// A postback from the key-field dropdown reloads the page through its change
					// handler, not here.
					LoadForm();
				}
			}
			// Thrown if session expires.
			catch
			{
				// Display expired session message.
				this.panelExpiredSession.Visible = true;
				this.printViewPanel.Visible      = false;
			}
		}

		private void LoadForm()
		{
			OpenDB();

			// Make/retrieve our access objects

			oppAccess = this.Master.CreateOpportunityAccess(
				LoginString);

			// Retrieve the opportunity we should be viewing
			CurrentOpportunity = oppAccess.ReadList(Search.KEY(Request["key"]))[0];

			// DBRead needs CurrentOpportunity's key, so it must be created after the opportunity
			// is read.
			dbRead = new Tabs.DBRead(this, this.Master, LoginString, "OppUDFs");

			udfDefList = dbRead.GetUdfDefList(
				CurrentOpportunity.Key, true, true);

			sysUdfDefList = dbRead.GetSysUdfDefList(CurrentOpportunity.Key, true, true);

			abEntryAccess = this.Master.CreateAbEntryAccess(LoginString);
			eUdfAccess = this.Master.CreateUdfAccess(LoginString);
			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			optAccess = this.Master.CreateOptionAccess(
				LoginString
				);
			// The cached sorted user list is handed back and then stored again, so later requests
			// in this session reuse it.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			userAccess = this.Master.CreateUserAccess(
				LoginString
				);

			groupAccess = this.Master.CreateGroupAccess(
				LoginString
				);

			// Populate our form elements
			FillKeyFieldDropdown();
			BasicInfo_View();		
			StatusTab();
		}

		
		/// <summary>
		/// Look-up the revenue currency type that was selected by the user for entering 
		/// opp's revenue value.
		/// </summary>
		/// <param name="sCurrencyKey">Key of the currency to look up</param>
		/// <param name="sCurrencyFriendlyName">On exit contains the friendly name of the Corporate or Rev currency type used.</param>
		/// <param name="sCurrencyPrefix">On exit contains the prefix (e.g. $ or any other rev currency symbol) used for Revenue field</param>
		/// <param name="sCorporateCurrencyPrefix">On exit, the prefix (e.g. $ or any other corporate currency symbol) used for Revenue field.</param>
		/// <returns>"true" if the corporate currency is found. In this case the function gives back the friendly name of the opp's currency as well as
		/// the prefix of the opp's currency and corporate currency. If the corporate currency is NOT found, "false" is returned.</returns>

		private bool GetCurrencyInfo(string sCurrencyKey, ref string sCurrencyFriendlyName,
									  ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix)
		{
			bool bSuccess = true;
			sCurrencyFriendlyName = "";
			sCurrencyPrefix = "";
			sCorporateCurrencyPrefix = "";
			string sInnerCurrencyKey = sCurrencyKey;

			// Get the Corporate currency
			string sCorporateCurrencyKey = oppAccess.ReadCorporateCurrencyKey();
			// An empty corporate key means no currency info is available. All three outputs stay
			// empty and the method returns false.
			if (sCorporateCurrencyKey.Length > 0)
			{
				// An opportunity with no currency key of its own is treated as being in the
				// corporate currency. In that case both prefixes come out equal.
				if (sInnerCurrencyKey.Length == 0)
					sInnerCurrencyKey = sCorporateCurrencyKey.ToString();

				// The currency option list is read by passing the RevenueCurrencyKey field of a
				// new, empty Opportunity. If no option matches the key, the friendly name stays
				// empty, but the prefixes are still read.
				OptionList CurrencyOptList = optAccess.ReadList(new Opportunity().RevenueCurrencyKey);
				foreach (Option opt in CurrencyOptList)
					if (opt.FieldValue.CompareTo(sInnerCurrencyKey) == 0)
					{
						sCurrencyFriendlyName = opt.DisplayValue.ToString();
						break;
					}

				sCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sInnerCurrencyKey);
				sCorporateCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sCorporateCurrencyKey);
			}
			else
				bSuccess = false;
			return bSuccess;
		}


		/// <summary>
		/// Populate the BasicInfo_View tab.  This is a quick way to present the opportunity's information
		/// in lieu of letting the user click on the tab in order to see this info.
		/// </summary>
		private void BasicInfo_View()
		{
			this.labelCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ":";
			this.fieldCompany.Text = Server.HtmlEncode(CurrentOpportunity.ParentName.Value);
			this.labelContact.Text = CurrentOpportunity.ParentName.FieldLabel + ":";
			this.fieldContact.Text = m_StrResMgr.GetString(-1, "FLD_OPPT_UNASSIGNED");

			if (CurrentOpportunity.ContactName.Value != "") 
			{
				this.fieldContact.Text = Server.HtmlEncode(CurrentOpportunity.ContactName.Value);
			}

			this.labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
			this.fieldObjective.Text = Server.HtmlEncode(CurrentOpportunity.Objective.ToFriendlyString(MaxData.GetPortalCultureString(this)));

			MyUdf product = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);
			this.labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ":";
			this.fieldProduct.Text = Server.HtmlEncode(product.DisplayValue);

			MyUdf category = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);
			this.labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ":";
			this.fieldCategory.Text = Server.HtmlEncode(category.DisplayValue);

			this.labelDescription.Text = CurrentOpportunity.Comment.FieldLabel +  ": ";
			this.fieldDescription.Text = Server.HtmlEncode(CurrentOpportunity.Comment.ToFriendlyString(MaxData.GetPortalCultureString(this)));

			this.labelStage.Text = CurrentOpportunity.Rating.FieldLabel +  ": "; 
			this.fieldStage.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);

			MyUdf confidence = UdfManager.GetMyUdfByID(sysUdfDefList, 60045);
			this.labelConfidence.Text = m_StrResMgr.GetString(-1, "FLD_OPPT_CONF_RATING");
			this.fieldConfidence.Text = Server.HtmlEncode(confidence.DisplayValue);
            
			// Create opportunity details HTML
			string sCurrencyName = "";
			string sCurrencyPrefix = "";
			string sCorporateCurrencyPrefix = "";
			bool bCurrencyFound = GetCurrencyInfo(CurrentOpportunity.RevenueCurrencyKey.ToString(),
				ref sCurrencyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);

			
			// This table is raw HTML assigned to a Label. Every text value taken from the
			// opportunity must be encoded before it is added. Labels and formatted dates and
			// amounts are inserted as they are.
			string strCreationCloseDate = "<table width=\"100%\">";
			string strCreationCloseDateLine = "<tr><td>{0}:</td><td>{1}</td></tr>";
			
			strCreationCloseDate += String.Format(strCreationCloseDateLine, 
				CurrentOpportunity.Status.FieldLabel,
				Server.HtmlEncode(CurrentOpportunity.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(this)))
				);
			
			// The currency name row appears only when a corporate currency exists.
			if (bCurrencyFound)
				strCreationCloseDate += String.Format(strCreationCloseDateLine,
					CurrentOpportunity.RevenueCurrencyKey.FieldLabel,
					Server.HtmlEncode(sCurrencyName));
				
			strCreationCloseDate += String.Format(strCreationCloseDateLine, 
				CurrentOpportunity.StartDate.FieldLabel,
				MaxData.ParseMxDateToLongDate(CurrentOpportunity.StartDate)
				);
			strCreationCloseDate += String.Format(strCreationCloseDateLine, 
				CurrentOpportunity.CloseDate.FieldLabel,
				MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate)
				);
			strCreationCloseDate += String.Format(strCreationCloseDateLine, 
				CurrentOpportunity.NextAction.FieldLabel,
				Server.HtmlEncode(CurrentOpportunity.NextAction.Value)
				);
			if (bCurrencyFound)
			{
				// Status value 3 is treated as closed-won: actual revenue is shown instead of
				// forecast revenue. The same number 3 also decides this in the branch used when no
				// corporate currency is found.
				if (CurrentOpportunity.Status.Value == 3) // closed won
				{
					double dCorpActualRev = CurrentOpportunity.CorporateActualRevenue.Value;
					// The currencies are compared by their prefixes, not by their keys. Two
					// currencies that share a symbol therefore show only the deal amount, with no
					// bracketed corporate amount.
					if (sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) != 0) // opp & corporate currency are different
						strCreationCloseDate += String.Format(strCreationCloseDateLine,
							CurrentOpportunity.ActualRevenue.FieldLabel,
							MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, MaxData.GetPortalCultureString(this.Page), sCurrencyPrefix) + " [" + MxDouble.ToCurrencyString(dCorpActualRev, MaxData.GetPortalCultureString(this.Page), sCorporateCurrencyPrefix) + "]");
					else
						strCreationCloseDate += String.Format(strCreationCloseDateLine,
							CurrentOpportunity.ActualRevenue.FieldLabel,
							MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value, MaxData.GetPortalCultureString(this.Page), sCurrencyPrefix)); 
				}
				else // not closed won,
				{
					// Every other status, including 4, shows forecast revenue. When the currencies
					// differ, the corporate forecast value appears in brackets after it, for
					// example "€1,000 [$1,080]".
					double dCorpForecastRev = CurrentOpportunity.CorporateForecastRevenue.Value;
					if (sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) != 0) // opp & corporate currency are different
						strCreationCloseDate += String.Format(strCreationCloseDateLine,
							CurrentOpportunity.ForecastRevenue.FieldLabel,
							MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(this.Page), sCurrencyPrefix) + " [" + MxDouble.ToCurrencyString(dCorpForecastRev, MaxData.GetPortalCultureString(this.Page), sCorporateCurrencyPrefix) + "]");
					else
						strCreationCloseDate += String.Format(strCreationCloseDateLine,
							CurrentOpportunity.ForecastRevenue.FieldLabel,
							MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value, MaxData.GetPortalCultureString(this.Page), sCurrencyPrefix));
				}
				// Cost is always formatted with the corporate prefix and never with the deal's own
				// prefix.
				strCreationCloseDate += String.Format(strCreationCloseDateLine,
					CurrentOpportunity.Cost.FieldLabel,
					MxDouble.ToCurrencyString(CurrentOpportunity.Cost.Value, MaxData.GetPortalCultureString(this.Page), sCorporateCurrencyPrefix));
			}
			else
			{
				// This branch runs when there is no corporate currency key. Amounts then use the
				// "C" format of the thread's current culture, not the portal culture, so the
				// symbol may not match the deal's currency.
				if (CurrentOpportunity.Status.Value == 3)
					strCreationCloseDate += String.Format(strCreationCloseDateLine,
						CurrentOpportunity.ActualRevenue.FieldLabel,
						CurrentOpportunity.ActualRevenue.Value.ToString("C"));
				else
					strCreationCloseDate += String.Format(strCreationCloseDateLine,
						CurrentOpportunity.ForecastRevenue.FieldLabel,
						CurrentOpportunity.ForecastRevenue.Value.ToString("C"));
				strCreationCloseDate += String.Format(strCreationCloseDateLine,
					CurrentOpportunity.Cost.FieldLabel,
					CurrentOpportunity.Cost.Value.ToString("C"));
			}
			strCreationCloseDate += String.Format(strCreationCloseDateLine,
				CurrentOpportunity.TeamName.FieldLabel,
				Server.HtmlEncode(CurrentOpportunity.TeamName.ToFriendlyString(MaxData.GetPortalCultureString(this))));
			strCreationCloseDate += String.Format(strCreationCloseDateLine,
				CurrentOpportunity.TeamLeader.FieldLabel,
				Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this.Page, this.userAccess, CurrentOpportunity.TeamLeader.Value)));
			strCreationCloseDate += "</table>";

			this.labelOpportunityDetails.Text = strCreationCloseDate;

			KeyFields_View();
		}


		/// <summary>
		/// This function fill the UI drop down list with Key Field layouts
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			// Populate the drop down box for key field layuots
			MaxData.BindOptionList(this.ddKeyFields,this.oppAccess.ReadKeyFieldListList(CurrentOpportunity));
			// The saved selection may no longer be in this opportunity's list. Setting
			// SelectedValue to a missing value throws, and the empty catch keeps the default
			// selection instead.
			if (Session["LastSelectedKeyFieldList"] != null)
				try
				{
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
				}
				catch
				{
				}
			
			// This assumes CheckLogin has run and the session holds the user. A null here throws,
			// and Page_Load's catch then shows the expired-session panel.
			Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];
			
			bool	bHideDropDownList = true;
			
			// "Key Fields for:" section
			bHideDropDownList = !loggedInUser.Rights.UdfRead.Value;
			
			MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_OPPT_KEY_FLD_FOR"),
			    this.lblKeyFields,
			    this.ddKeyFields,
			    bHideDropDownList);

		}

		/// <summary>
		/// This function fills the UI labelKeyFields with UDF data
		/// </summary>
		private void KeyFields_View()
		{
			// Only do if the dropdown contains UDF templates
			if (!ddKeyFields.Visible)
			{
				this.labelKeyFields.Text = "";
				return;
			}
			
			string strHTML = "";

			UdfDefinitionList udfList = null;
			UdfAccess udfAccess = this.Master.CreateUdfAccess(LoginString);
			udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			// Create the UDF list of one UDF template
			try
			{
				udfList = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
				// An empty template leaves strHTML empty, which clears the label. Any exception
				// from reading the list leaves the label as it was.
				if (udfList.Count > 0)
				{
					strHTML = "<table width=\"100%\">";
					foreach(UdfDefinition udfDef in udfList)
						strHTML += KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef));
					strHTML += "</table>";
				}
				this.labelKeyFields.Text = strHTML;
			}
			catch
			{
			}
		}

		/// <summary>
		/// This function returns a string representing a UDF field layout
		/// and its value
		/// </summary><param name="def"/>UDF definition  <param name="valueToDisplay"/>Value
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
		{
			string strHTML_UDFValue = "", strHTML_UDFName = "";
			if (def == null)
				return "";
			strHTML_UDFName = Server.HtmlEncode(def.FieldName) + ":";

			// randomX is a page-wide counter, so each id is unique even when two key fields share
			// a name or the table is rebuilt in one request. For example, field "Due Date" gives
			// "kudfviewFldDue_Date0", then "...1". Spaces are replaced, and the id is encoded for
			// its attribute.
			String sDivTag = "kudfviewFld" + def.FieldName + (randomX ++);
			sDivTag = Server.HtmlEncode(sDivTag.Replace(" ", "_"));

			// The field name and value are HTML-encoded here because the result goes into a Label
			// as raw markup.
			strHTML_UDFValue = "<tr><td class=fieldLabel>" + strHTML_UDFName + "</td><td class=fieldValue id=\"" + sDivTag + "\">" + Server.HtmlEncode(valueToDisplay) + "</td></tr>";;
			return strHTML_UDFValue;
		}

		/// <summary>
		/// This function gets the display value of the UDF from the current login session
		/// </summary>
		/// <param name="udfDef">UDF definition object</param>
		private string GetUDFValueFromSession(UdfDefinition udfDef)
		{
			// Regular UDFs are searched first and system UDFs after them, so a key present in both
			// lists shows the regular value. A definition with no Field, or one found in neither
			// list, shows as empty.
			foreach(UdfDefinition def in udfDefList)
				if (def.Key == udfDef.Key)
				{
					if (def.Field != null)
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
					else
						return "";
				}
			foreach (UdfDefinition def in sysUdfDefList)
				if (def.Key == udfDef.Key)
				{
					if (def.Field != null)
						return def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
					else
						return "";
				}
			return "";
		}

		/// <summary>
		/// Populate the StatusTab contents.
		/// </summary>
		private void StatusTab()
		{
			// Set the display values for dates, reason drop down, and comment text box.
			this.labelCreatedDate.Text     = CurrentOpportunity.CreationDate.FieldLabel + ":";
			this.labelCloseDate.Text       = CurrentOpportunity.CloseDate.FieldLabel    + ":";
			this.fieldCreatedDate.Text     = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CreationDate);
			this.fieldCloseDate.Text       = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate);

			this.hidCloseDate.Value = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate);

			// If a close date is provided, this opp was already closed.  Set indicators.
			if (this.fieldCloseDate.Text != "")
			{
				this.hidAlreadyClosed.Value = "true";
			}
			else
			{
				this.hidAlreadyClosed.Value = "false";
			}

			this.labelStatus.Text          = CurrentOpportunity.Status.FieldLabel + ": ";
			this.fieldStatus.Text          = Server.HtmlEncode(CurrentOpportunity.StatusName.Value);

			// Status 4 adds the competitor that won the deal. If the key is empty or matches no
			// entry, the localized unknown-competitor text is appended instead.
			if (CurrentOpportunity.Status.Value == 4)
			{				
				string lostToKey = CurrentOpportunity.LostTo.Value;
				if (lostToKey != "")
				{
					AbEntryList cList = this.abEntryAccess.ReadList(Search.KEY(lostToKey));
					// The non-short-circuit & evaluates Count even when cList is null.
					if ((cList != null) & (cList.Count > 0))
					{
						string competitorName = MaxData.getEntryName(abEntryAccess, cList[0].Key);
						this.fieldStatus.Text += " to: " + Server.HtmlEncode(competitorName);
					}
					else
						this.fieldStatus.Text += this.m_StrResMgr.GetString(-1, "FLD_OPPT_TO_UNKNOWN_COMPETITOR");
				}
				else
					this.fieldStatus.Text += this.m_StrResMgr.GetString(-1, "FLD_OPPT_TO_UNKNOWN_COMPETITOR");
			}

			// Ensure correct string in reason drop down label.
			labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";

			labelCompletionDate.Text  = m_StrResMgr.GetString( -1, "FLD_OPPT_DATE" );
			labelComment.Text   = CurrentOpportunity.CompletionComment.FieldLabel;

			this.fieldCompletionDate.Text  = MaxData.ParseMxDateToLongDate(CurrentOpportunity.CloseDate);
			this.fieldComment.Text  = CurrentOpportunity.CompletionComment.Value;

			// Populate the reason drop down options for this status.
			fieldReason.Items.Clear();
			// The reason options depend on the current status value, so the list is cleared and
			// rebuilt on every load.
			OptionList options = oppAccess.GetReasonListForStatus( CurrentOpportunity.Status.Value );

			foreach (Option reasonOption in options)
			{
				//Populate the opportunities reason in combo box
				fieldReason.Items.Add( new ListItem( reasonOption.DisplayValue, reasonOption.FieldValue));
			}
			// Select the current opportunity reason (if not default = 0).
			if ( CurrentOpportunity.Reason.Value != 0 ) 
			{
				ListItem selected =  fieldReason.Items.FindByValue( CurrentOpportunity.Reason.Value.ToString());
				if (selected != null)
				{
					selected.Selected = true;
				}
			}
		}



		/// <summary>
		/// Construct a data row from the given AB entry. The ShowJustName parameter
		/// is a hack to account for the fact that the name is the first item in a line
		/// for a person's entries in the drop down, but duplicated as the last element
		/// for companies.
		/// </summary>
		/// <param name="entry">person or company containing the relevant AB info</param>
		/// <param name="ShowJustName">true for person entries, false for company entries</param>
		/// <returns>Display name/key data row</returns>
		private object[] CreateDataRowFromAbEntry(AbEntry entry, bool ShowJustName)
		{
			string displayName = entry.FullName.Value;

			if (!ShowJustName)
			{
				if (entry.CurrentAddress.City.Value != "")
				{
					// The name is trimmed before the city is appended, and the combined string is
					// trimmed again before the state is added. For example, an 85-character name
					// is cut to 80 characters before ", City" is added.
					displayName = MaxData.TrimLongString(displayName, 80);
					displayName = displayName + ", " + entry.CurrentAddress.City.Value;
				}
				if (entry.CurrentAddress.StateProvince.Value != "")
				{
					displayName = MaxData.TrimLongString(displayName, 100);
					displayName = displayName + ", " + entry.CurrentAddress.StateProvince.Value;
				}
			}

			// The key is URL-encoded so it can be used in a query string. The display name is not
			// HTML-encoded.
			return new object[] {displayName, Server.UrlEncode(entry.Key)};

		}


		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{			
			// The interface strings are loaded before InitializeComponent and base.OnInit, so
			// m_StrResMgr is set before any later page event uses it.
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
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
		}
		#endregion

        private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The choice is stored in the session so that FillKeyFieldDropdown restores it when
            // the form is reloaded and on later views.
            this.Session["LastSelectedKeyFieldList"] = this.ddKeyFields.SelectedValue;
            // The whole form is reloaded, which reads the opportunity again and recreates every
            // access object and label.
            LoadForm();
        }
 	}
}
