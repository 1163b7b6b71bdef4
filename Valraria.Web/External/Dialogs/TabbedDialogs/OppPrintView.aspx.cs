/*
 * Renders a read-only print view of one opportunity, chosen by the "key" request value. During
 * Init the string resource manager is taken from session, so Page_Load can set the interface
 * strings on every request. On a first load with a key, LoadForm reads the opportunity, its
 * user-defined field lists and the data access objects, then fills the key field dropdown, the
 * basic info panel (which builds the key field table last) and the status panel, in that order.
 * Changing the key field dropdown stores its value in session and runs LoadForm again, and the
 * refilled dropdown restores that value from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Web.Profile;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.External.Dialogs.TabbedDialogs.Tabs;
using ASP;
using Valraria;
using Valraria.External;
using ValrariaWebSite;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// IRequiresSessionState gives the page read and write access to session state, which it needs
	/// for the resource manager and the last selected key field list.
	/// </summary>
	public class OppPrintView : MaxData, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

		protected System.Web.UI.WebControls.Label labelCompany;
		protected System.Web.UI.WebControls.Label fieldCompany;
		
		protected System.Web.UI.WebControls.Label labelContact;
		protected System.Web.UI.WebControls.Label fieldContact;
		
		protected System.Web.UI.WebControls.Label labelObjective;
		protected System.Web.UI.WebControls.Label fieldObjective;
		
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.Label fieldDescription;
		
		protected System.Web.UI.WebControls.Label labelStage;
		protected System.Web.UI.WebControls.Label fieldStage;

		protected System.Web.UI.WebControls.Label labelConfidence;
		protected System.Web.UI.WebControls.Label fieldConfidence;

		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;

		protected System.Web.UI.WebControls.Label labelKeyFields;

		protected System.Web.UI.WebControls.Label labelOpportunityDetails;
		
		protected System.Web.UI.WebControls.Panel panelViewBasicInfo;

		//Fields for Status
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStatus;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAlreadyClosed;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCloseDate;
		protected System.Web.UI.WebControls.Label labelCreatedDate;
		protected System.Web.UI.WebControls.Label fieldCreatedDate;
		protected System.Web.UI.WebControls.Label labelCloseDate;
		protected System.Web.UI.WebControls.Label fieldCloseDate;
		protected System.Web.UI.WebControls.Label labelStatus;
		protected System.Web.UI.WebControls.Label fieldStatus;
		
		protected System.Web.UI.WebControls.Label labelCompletionDate;
		protected System.Web.UI.WebControls.TextBox fieldCompletionDate;
		protected System.Web.UI.WebControls.Label labelReason;
		protected System.Web.UI.WebControls.DropDownList fieldReason;
		protected System.Web.UI.WebControls.Label labelComment;
		protected System.Web.UI.WebControls.TextBox fieldComment;

		protected System.Web.UI.WebControls.Panel panelStatus;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Set by LoadForm and read by every panel builder, so none of them can run before
		/// LoadForm.
		/// </summary>
		private Opportunity CurrentOpportunity = null;
		/// <summary>
		/// Both lists are loaded for the current opportunity; GetUDFValueFromSession searches this
		/// user list first and then the system list, and BasicInfo_View reads product, category and
		/// confidence from the system list.
		/// </summary>
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		private UdfAccess eUdfAccess;
		private Valraria.Data.UserAccess userAccess;
		private GroupAccess groupAccess;
		private OptionAccess optAccess;
		private AbEntryAccess abEntryAccess = null;
		/// <summary>
		/// Assigned last in LoadForm, before any panel builder runs; GetCurrencyInfo and StatusTab
		/// depend on it.
		/// </summary>
		private OpportunityAccess oppAccess = null;

		private DBRead dbRead;

		/// <summary>
		/// Hides the base Profile with a typed cast of Context.Profile, so members of
		/// DefaultProfile can be used directly.
		/// </summary>
		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}

		protected new global_asax ApplicationInstance
		{
			get { return (global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// These protected strings start empty and are filled in SetInterfaceStrings on each
		/// request.
		/// </summary>
		protected string interfaceStringDialogTitle = "";


		protected string interfaceStringPrint = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringAnalysis = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringCreationCloseDate = "";
		protected string interfaceStringCurrWorkingStatus = "";
		protected string interfaceStringCompDetails = "";
		/// <summary>
		/// Loaded from session in InitializeComponent; every resource lookup in the page goes
		/// through it, so the session entry must exist before Page_Load runs.
		/// </summary>
		private StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Sets the various interface strings from the resouce files
		/// </summary>
		private void SetInterfaceStrings()
		{
			//General language-dependent strings:
			pageTitle.InnerText			= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_PRINT_VIEW_DIALOG_TITLE");

			interfaceStringPrint			= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_PRINT_VIEW_PRINT");
			interfaceStringDescription		= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_DESCRIPTION");
			interfaceStringAnalysis			= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_ANALYSIS");
			interfaceStringKeyFldFor		= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "FLD_OPPT_KEY_FLD_FOR");
			interfaceStringDetails			= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_DETAILS");
			interfaceStringCreationCloseDate= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_CREATION_CLOSE_DATE");
			interfaceStringCurrWorkingStatus= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_COMPLETION_DETAILS");
			interfaceStringCompDetails		= m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_COMPLETION_DETAILS");
		}

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"></see> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			// Runs before base.OnInit, so the resource manager is loaded and the dropdown handler
			// attached before Load and postback event handling.
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Gets the string resource manager and wires up the event handlers
		/// </summary>
		private void InitializeComponent()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			ddKeyFields.SelectedIndexChanged += new EventHandler(ddKeyFields_SelectedIndexChanged);
		}

		#region Page, Panel & Tab Load/Init routines
		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"></see> instance containing the event data.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			//Initialize language dependent interface strings
			SetInterfaceStrings();

			// With no key, only the interface strings are set and all panels stay empty; on a
			// postback, LoadForm runs only through the dropdown change handler.
			if(Request["key"] == null)
				return;	// Exit if no key specified	
			else if(!IsPostBack)
				LoadForm();
		}

		/// <summary>
		/// Reads the opportunity and its user defined fields and fills all panels
		/// </summary>
		private void LoadForm()
		{
			OpenDB();
			// Takes the first result of the key search, so the key is expected to match at least
			// one opportunity.
			this.CurrentOpportunity = Master.CreateOpportunityAccess(base.LoginString).ReadList(Search.KEY(Request["key"]))[0];
			this.dbRead = new DBRead(this, Master, base.LoginString, "OppUDFs");
			this.udfDefList = this.dbRead.GetUdfDefList(this.CurrentOpportunity.Key, true, true);
			this.sysUdfDefList = this.dbRead.GetSysUdfDefList(this.CurrentOpportunity.Key, true, true);
			this.abEntryAccess = Master.CreateAbEntryAccess(base.LoginString);
			this.eUdfAccess = Master.CreateUdfAccess(base.LoginString);
			this.optAccess = Master.CreateOptionAccess(base.LoginString);
			this.userAccess = Master.CreateUserAccess(base.LoginString);
			this.groupAccess = Master.CreateGroupAccess(base.LoginString);
			// All access objects are created here, before the panel builders that use them for
			// currency, reason, competitor and team leader lookups.
			this.oppAccess = Master.CreateOpportunityAccess(base.LoginString);			

			// The dropdown is filled first because KeyFields_View, called at the end of
			// BasicInfo_View, reads its selected value.
			FillKeyFieldDropdown();
			BasicInfo_View();	
			StatusTab();
		}

		#endregion

		/// <summary>
		/// Returns false with three empty outputs when there is no corporate currency key;
		/// otherwise falls back to the corporate key if the given key is empty, takes the friendly
		/// name from the first option whose FieldValue matches, and reads both prefixes. Example:
		/// key "" and corporate key "K" give selected key "K", so both prefixes are read for "K"
		/// and come out equal.
		/// </summary>
		private bool GetCurrencyInfo(string sCurrencyKey,ref string sCurrencyFriendlyName,ref string sCurrencyPrefix,ref string sCorporateCurrencyPrefix)
		{
			bool bRes=true;

			sCurrencyFriendlyName = "";
			sCurrencyPrefix = "";
			sCorporateCurrencyPrefix = "";

			String sSelectedCurrencyKey = sCurrencyKey;

			// get corporate currency
			String sCorporateCurrencyKey = this.oppAccess.ReadCorporateCurrencyKey();
			if (0 < sCorporateCurrencyKey.Length)
			{
				if (0 == sSelectedCurrencyKey.Length) sSelectedCurrencyKey = sCorporateCurrencyKey.ToString();

				// get currency options
				OptionList options = this.optAccess.ReadList(new Opportunity().RevenueCurrencyKey);
				foreach (Option option in options)
				{
					if (option.FieldValue.CompareTo(sSelectedCurrencyKey) == 0)
					{
						sCurrencyFriendlyName = option.DisplayValue.ToString();
						break;
					}
				}

				sCurrencyPrefix = this.oppAccess.ReadCurrencyPrefix(sSelectedCurrencyKey);
				sCorporateCurrencyPrefix = this.oppAccess.ReadCurrencyPrefix(sCorporateCurrencyKey);
			}
			else
			{
				bRes=false;
			}

			return bRes;
		}

		/// <summary>
		/// Builds a Basic Info panel that will be shown all the time regardless of which tab is pressed
		/// </summary>
		private void BasicInfo_View()
		{
			//Combine relevant info into one basic info panel that will go on all tabs in view mode
			labelCompany.Text = CurrentOpportunity.ParentName.FieldLabel + ": ";
			fieldCompany.Text = Server.HtmlEncode(CurrentOpportunity.ParentName.Value);

			labelContact.Text = CurrentOpportunity.ContactName.FieldLabel + ": ";
			// The unassigned text is the default and is replaced only when the contact name is not
			// empty.
			fieldContact.Text = m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "FLD_OPPT_UNASSIGNED");

			if(CurrentOpportunity.ContactName.Value != "") 
			{
				fieldContact.Text = Server.HtmlEncode(CurrentOpportunity.ContactName.Value);
			} 


			labelObjective.Text = CurrentOpportunity.Objective.FieldLabel + ": ";
			fieldObjective.Text = Server.HtmlEncode(this.CurrentOpportunity.Objective.ToFriendlyString(GetPortalCultureString(this)));



			// Product, category and confidence come from the system UDF list by fixed ID, not from
			// the opportunity fields whose labels are shown.
			MyUdf udf = UdfManager.GetMyUdfByID(sysUdfDefList, (int)SystemUdfAllOpportunities.Product);
			labelProduct.Text = CurrentOpportunity.Product.FieldLabel + ": ";
			fieldProduct.Text = Server.HtmlEncode(udf.DisplayValue);


			udf = UdfManager.GetMyUdfByID(sysUdfDefList, (int)SystemUdfAllOpportunities.Category);
			labelCategory.Text = CurrentOpportunity.Category.FieldLabel + ": ";
			fieldCategory.Text = Server.HtmlEncode(udf.DisplayValue);

			labelDescription.Text = CurrentOpportunity.Comment.FieldLabel + ": ";
			fieldDescription.Text = Server.HtmlEncode(this.CurrentOpportunity.Comment.ToFriendlyString(GetPortalCultureString(this)));

			labelStage.Text = CurrentOpportunity.Rating.FieldLabel + ": ";
			fieldStage.Text = Server.HtmlEncode(CurrentOpportunity.Rating.Value);

			udf = UdfManager.GetMyUdfByID(sysUdfDefList, (int)SystemUdfAllOpportunities.Confi);
			labelConfidence.Text = m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "GEN_OPPT_CONFI_RATING");
			fieldConfidence.Text = Server.HtmlEncode(udf.DisplayValue);

			//** Opportunity Details  *//
			// Get info relative to currencies
			string sCurrencyFriendlyName="";
			string sCurrencyPrefix="";
			string sCorporateCurrencyPrefix="";
			// The return value picks how amounts are formatted below: with currency prefixes when
			// true, with the standard "C" format when false.
			bool bUseCurrencies = GetCurrencyInfo(this.CurrentOpportunity.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);			

			// The table is raw HTML assigned to a Label, whose Text is rendered without encoding,
			// so data values are passed through HtmlEncode before being inserted.
			string detailString ="<table width=\"100%\">"
				+ "<tr><td>{0}:</td><td>{1}</td></tr>";
			// This Format fills only the status row; each later row is appended with its own
			// Format call.
			detailString = string.Format(detailString, CurrentOpportunity.Status.FieldLabel, Server.HtmlEncode(CurrentOpportunity.StatusName.ToFriendlyString(GetPortalCultureString(this))) );

			//List currency in use
			if (bUseCurrencies)
				detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.RevenueCurrencyKey.FieldLabel, Server.HtmlEncode(sCurrencyFriendlyName));
				
			detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.StartDate.FieldLabel, ParseMxDateToLongDate(CurrentOpportunity.StartDate));
			detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.CloseDate.FieldLabel, ParseMxDateToLongDate(CurrentOpportunity.CloseDate) );
			detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.NextAction.FieldLabel, Server.HtmlEncode(CurrentOpportunity.NextAction.Value));
			if (bUseCurrencies)
			{
				// A closed opportunity shows actual revenue; any other status shows forecast
				// revenue.
				if (CurrentOpportunity.Status.Value == (int)Status_Values.CLOSED) 
				{
					double dCorporateActualRevenue = CurrentOpportunity.CorporateActualRevenue.Value;
					// When the prefixes differ, the opportunity amount is followed by the
					// corporate amount in brackets; for example, actual revenue 100 and corporate
					// actual revenue 120 show the 100 amount with its prefix, then the 120 amount
					// with the corporate prefix in square brackets.
					if (sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) != 0)
						detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ActualRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value,MaxData.GetPortalCultureString(this.Page),sCurrencyPrefix) + " [" + MxDouble.ToCurrencyString(dCorporateActualRevenue,MaxData.GetPortalCultureString(this.Page),sCorporateCurrencyPrefix) + "]");
					else
						detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ActualRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ActualRevenue.Value,MaxData.GetPortalCultureString(this.Page),sCurrencyPrefix));
				}
				else
				{
					double dCorporateForecastRevenue = CurrentOpportunity.CorporateForecastRevenue.Value;
					if (sCorporateCurrencyPrefix.CompareTo(sCurrencyPrefix) != 0)
						detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ForecastRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value,MaxData.GetPortalCultureString(this.Page),sCurrencyPrefix)+ " [" + MxDouble.ToCurrencyString(dCorporateForecastRevenue,MaxData.GetPortalCultureString(this.Page),sCorporateCurrencyPrefix) + "]");
					else
						detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ForecastRevenue.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.ForecastRevenue.Value,MaxData.GetPortalCultureString(this.Page),sCurrencyPrefix));
				}
				// Cost is always formatted with the corporate prefix, whatever the opportunity
				// currency is.
				detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.Cost.FieldLabel, MxDouble.ToCurrencyString(CurrentOpportunity.Cost.Value,MaxData.GetPortalCultureString(this.Page),sCorporateCurrencyPrefix));
			}
			else
			{
				if (CurrentOpportunity.Status.Value == (int)Status_Values.CLOSED)
				{
					// The "C" format uses the current thread culture's currency symbol and rules.
					detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ActualRevenue.FieldLabel, CurrentOpportunity.ActualRevenue.Value.ToString("C"));
				} 
				else 
				{
					detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.ForecastRevenue.FieldLabel, CurrentOpportunity.ForecastRevenue.Value.ToString("C"));
				}			
				detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.Cost.FieldLabel, CurrentOpportunity.Cost.Value.ToString("C"));
			}
			detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.TeamName.FieldLabel, Server.HtmlEncode(CurrentOpportunity.TeamName.ToFriendlyString(GetPortalCultureString(this))) );
			detailString += string.Format("<tr><td>{0}:</td><td>{1}</td></tr>", CurrentOpportunity.TeamLeader.FieldLabel, Server.HtmlEncode(GetUserDisplayNameByKey( this.Page, userAccess, CurrentOpportunity.TeamLeader.Value)) );
			detailString += "</table>";

			labelOpportunityDetails.Text = detailString;
			// Built last, so the table follows the dropdown selection that FillKeyFieldDropdown
			// set.
			KeyFields_View();
		}


		/// <summary>
		/// Loads the drop down box with the appropriate key fields
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			OptionList GroupList = ExternalSessionManagement.GetKeyFieldListListForOpportunities(this.Page);
			BindOptionList(ddKeyFields, GroupList);
			// Restores the list chosen on an earlier request; setting SelectedValue to a value
			// missing from the items throws, and the empty catch keeps the default selection in
			// that case.
			if(Session["LastSelectedKeyFieldList"] != null) 
			{
				try 
				{
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
				}
				catch 
				{
				}
			}

			MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "FLD_OPPT_KEY_FLD_FOR"), this.lblKeyFieldsLabel, this.ddKeyFields);
		}

		/// <summary>
		/// Builds a Key Fields panel
		/// </summary>
		private void KeyFields_View()
		{
			string keyFields = "";
			UdfDefinitionList definitions = null;
			// This local shadows the field of the same name, which LoadForm has already set.
			UdfAccess eUdfAccess = Master.CreateUdfAccess(base.LoginString);
			try
			{
				// Any exception here is swallowed and leaves labelKeyFields unchanged; an empty
				// definition list sets it to an empty string.
				definitions	= eUdfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);

				if (definitions.Count > 0)
				{
					keyFields = "<table width=\"100%\">";
					foreach(UdfDefinition definition in definitions )
					{
						// Values come from the UDF lists loaded in LoadForm, so no extra read is
						// made per row.
						keyFields += KeyFieldLine(definition, GetUDFValueFromSession(definition));
					}
					keyFields += "</table>";
				}
				labelKeyFields.Text = keyFields;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Counter appended to each key field cell id, so rows get different ids even when field
		/// names repeat. Example: the first row for field "Due Date" gets "kudfviewFldDue Date0",
		/// which becomes "kudfviewFldDue_Date0" after spaces are replaced.
		/// </summary>
		int randomX = 0;
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
		{
			string retVal = "";
			string fieldName = "";

			// A null definition produces no row.
			if(def == null)
				return "";

			fieldName = Server.HtmlEncode(def.FieldName) + ":";
			retVal = "kudfviewFld" + def.FieldName + randomX++;
			retVal = retVal.Replace(" ", "_");

			return "<tr><td class=fieldLabel>" + fieldName + "</td><td class=fieldValue id=\"" + Server.HtmlEncode(retVal) + "\">" + Server.HtmlEncode(valueToDisplay)
				+ "</td></tr>";
		}

		/// <summary>
		/// Matches the definition by Key against the user list, then the system list; the first
		/// match wins, a match with a null Field gives an empty string, and no match gives an empty
		/// string.
		/// </summary>
		private string GetUDFValueFromSession(UdfDefinition udfDef)
		{
			foreach(UdfDefinition sessionDef in udfDefList) 
			{
				if(sessionDef.Key == udfDef.Key)
					return (sessionDef.Field != null) ? sessionDef.Field.ToFriendlyString(GetPortalCultureString(this)) : "";
			}

			foreach(UdfDefinition sessionDef in sysUdfDefList) 
			{
				if(sessionDef.Key == udfDef.Key)
					return (sessionDef.Field != null) ? sessionDef.Field.ToFriendlyString(GetPortalCultureString(this)) : "";
			}

			return "";
		}

		/// <summary>
		/// Builds the Printview Status Panel
		/// </summary>
		private void StatusTab()
		{
			// The close date is formatted for the visible label, the hidden field and the
			// completion date box below.
			labelCreatedDate.Text = CurrentOpportunity.CreationDate.FieldLabel + ":";
			labelCloseDate.Text = CurrentOpportunity.CloseDate.FieldLabel + ":";
			fieldCreatedDate.Text = ParseMxDateToLongDate(CurrentOpportunity.CreationDate);
			fieldCloseDate.Text = ParseMxDateToLongDate( CurrentOpportunity.CloseDate);
			hidCloseDate.Value = ParseMxDateToLongDate( CurrentOpportunity.CloseDate);

			// hidAlreadyClosed becomes "true" whenever the formatted close date is not empty.
			if(this.fieldCloseDate.Text != "")
			{
				hidAlreadyClosed.Value = "true";
			}
			else
			{
				hidAlreadyClosed.Value = "false";
			}

			labelStatus.Text = CurrentOpportunity.Status.FieldLabel + ": ";
			fieldStatus.Text = Server.HtmlEncode(CurrentOpportunity.StatusName.Value);
		
			// For a lost opportunity the competitor is looked up in the address book by the LostTo
			// key; an empty key or an empty result adds the unknown competitor text.
			if (CurrentOpportunity.Status.Value == (int)Status_Values.LOST)
			{
				string strLostToKey = CurrentOpportunity.LostTo.Value;
				if(strLostToKey != "")
				{
					AbEntryList results = abEntryAccess.ReadList( Search.KEY(strLostToKey) );
					if(results.Count > 0 && results != null)
					{
						string entryName = MaxData.getEntryName(abEntryAccess, results[0].Key);
						fieldStatus.Text += " to: " + Server.HtmlEncode(entryName);
					}
					else
					{
						fieldStatus.Text += " to unknown competitor.";
					}
				}
				else
				{
					fieldStatus.Text += " to unknown competitor.";
				}
			}

			labelReason.Text = CurrentOpportunity.Reason.FieldLabel + ":";
			labelCompletionDate.Text = m_StrResMgr.GetString((int)Resource_Type.Common_Resource, "FLD_DLG_DATE") + ": ";
			labelComment.Text = CurrentOpportunity.CompletionComment.FieldLabel;

			this.fieldCompletionDate.Text = ParseMxDateToLongDate( CurrentOpportunity.CloseDate);
			this.fieldComment.Text = CurrentOpportunity.CompletionComment.Value;

			// Clearing first stops items from repeating when LoadForm runs again after a dropdown
			// change.
			this.fieldReason.Items.Clear();
			// now show the reason list that matches the current status
			OptionList statusReasonList = oppAccess.GetReasonListForStatus(CurrentOpportunity.Status.Value);
			foreach(Option option in statusReasonList)
			{
				this.fieldReason.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
			}

			// A reason of 0 leaves nothing selected, and a reason missing from this status's list
			// also leaves nothing selected.
			if(CurrentOpportunity.Reason.Value != 0)
			{			
				ListItem tmp = this.fieldReason.Items.FindByValue(CurrentOpportunity.Reason.Value.ToString());
				if (tmp != null) 
				{
					tmp.Selected = true;
				}			
			}
		}

		#region helper functions
		/// <summary>
		/// Returns the display name and the URL-encoded key. When ShowJustName is false, the name
		/// goes through TrimLongString with 80 before the city is appended, and the result goes
		/// through it with 100 before the state is appended; an empty city or state is skipped.
		/// </summary>
		private object[] CreateDataRowFromAbEntry(AbEntry entry, bool ShowJustName)
		{			
			string entryName = entry.FullName.Value;
			string key = Server.UrlEncode( entry.Key );

			// Because of lack of space, the line will be truncated if it's more than 100 characters
			if(!ShowJustName) 
			{
				if(entry.CurrentAddress.City.Value != "") 
				{
					entryName = TrimLongString(entryName, 80);
					entryName += ", " + entry.CurrentAddress.City.Value;
				}
				if(entry.CurrentAddress.StateProvince.Value != "") 
				{
					entryName = TrimLongString(entryName, 100);
					entryName += ", " + entry.CurrentAddress.StateProvince.Value;
				}
			}

			return new object[2] { entryName, key };
		}
		#endregion
		
		/// <summary>
		/// Saves the selection first, because LoadForm rebinds the dropdown and restores the
		/// selection from this session value before rebuilding every panel.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Save the index that was selected
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			LoadForm();
		}
	}
}
