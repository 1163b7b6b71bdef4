/*
 * Drives a mobile page that resolves one customer service case, chosen by the "key" query value.
 * Every request checks access and the modify right, loads the case and hides one of two
 * solution-note inputs based on the browser name. Only the first request fills the labels, the
 * status and billing lists and the follow-up action checkbox. The OK handler rejects missing
 * mandatory fields and out-of-range billing numbers. It then either stores the entered values in
 * Session and redirects to the case actions page, or calls Resolve directly and redirects to the
 * case details; Cancel returns to the case details.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI.MobileControls;
using Valraria.Administrator;
using Valraria.Data;
using System.Web.Mobile;

namespace Valraria.Wireless.Content.CSCases
{
    using Valraria.Data;
    using MiveNex;

    /// <summary>
    /// Summary description for ResolveCase.
    /// </summary>
    public class ResolveCase : System.Web.UI.MobileControls.MobilePage
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel ResolveCasePanel;
        protected Command btnOk;
        protected Command btnCancel;
        protected Form Form1;

        // strings
        protected string interfaceStringTitle = "";
        /// <summary>
        /// Filled by SetInterfaceStrings before its DataBind call, so any page data-binding
        /// expression that reads these fields sees the localized text rather than the empty initial
        /// value.
        /// </summary>
        protected string interfaceStringResolution = "";
        protected string interfaceStringActions = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        // querystring
        private Encodable CurrentKey;

        // important objects
        private AddressBookMaster abMaster;
        /// <summary>
        /// Loaded in Page_Load on every request, postbacks included, so the click handlers can read
        /// the case and its field rules.
        /// </summary>
        private CSCase CurrentCase;
        private CSCaseAccess caseAccess;
        private OptionAccess optAccess;
        private User CurrentUser;
        private UserAccess userAccess;
        /// <summary>
        /// Set from the session in SetInterfaceStrings and used by every later method for localized
        /// text, so that method must run before any of them.
        /// </summary>
        private StrResourceMgr m_StrMgr = null;

        private void SetInterfaceStrings()
        {
            // Cast from Session without a null check, so the GetString calls below need an entry
            // under "StringResourceManager".
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringTitle = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVE_CASE");
            interfaceStringResolution = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_INFO");
            interfaceStringActions = m_StrMgr.GetString(-1, "GEN_CSCASES_ACTIONS");

            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            this.DataBind();
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            BackLinkManagement.Set(this, "blCSCaseAssignCasePage");

            // Read from the "key" query value, then used to load the case and to build the
            // redirect URLs in the click handlers.
            CurrentKey = new Encodable(this, "key");

            // Runs before the rights check because the no-rights message in the next branch is
            // read through m_StrMgr.
            SetInterfaceStrings();

            // Users without the customer service modify right get the no-rights handling, and
            // nothing else on the page is set up.
            if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                return;
            }

            // set the application members
            string logonString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            caseAccess = abMaster.CreateCSCaseAccess(logonString);
            // The case is loaded by CurrentKey's value through the case access object created just
            // above from the logon string.
            CurrentCase = MaxData.getEntryByKey(caseAccess, CurrentKey.Value);
            optAccess = abMaster.CreateOptionAccess(logonString);
            userAccess = abMaster.CreateUserAccess(logonString);
            CurrentUser = SessionManagement.CurrentUser(this);

            // check if the request came from I-phone
            MobileCapabilities browser = (MobileCapabilities)Request.Browser;
            // The browser name is upper-cased before comparing, so "BlackBerry" and "blackberry"
            // both match. Any name containing UNKNOWN or BLACKBERRY keeps the plain textarea, and
            // all others keep the MultiLineInput; btnOk_OnClick repeats this test to pick which
            // control to read.
            bool showSimpleSolutionControl = (browser.Browser.ToUpper().Contains("UNKNOWN") ||
                                              browser.Browser.ToUpper().Contains("BLACKBERRY"));

            // This runs before the postback return, so the hidden control stays hidden on
            // postbacks too; btnOk_OnClick's mandatory check relies on the MultiLineInput's
            // Visible flag.
            if (showSimpleSolutionControl)
            {
                // for compatibility with Blackberry, unknown devices and I-phone
                ((MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).Visible = false;
            }
            else
            {
                // for compatibility with browsers that support scripting
                ((System.Web.UI.HtmlControls.HtmlTextArea)ResolveCasePanel.Content.FindControl("textareaSolutionNotes")).Visible = false;
            }

			// populate page only at initial load
			if (IsPostBack) { return; }
			// Control values from here on are written only on the first request; on a postback the
			// handlers read what the user submitted.
			PreparePage();

			PopulateDropDownLists();
			SetActions();
		}

		private void PreparePage()
		{
			((Label)ResolveCasePanel.Content.FindControl("lblCaseNumber")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_NUMBER") + ":";
			((Label)ResolveCasePanel.Content.FindControl("caseNumber")).Text = CurrentCase.CaseNumber.Value;
			((Label)ResolveCasePanel.Content.FindControl("lblCompanyIndividual")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
			((Label)ResolveCasePanel.Content.FindControl("companyIndividual")).Text = CurrentCase.ParentName.Value;
			// With no assignee, the label, its spacer and the value are all hidden rather than
			// shown blank.
			if (!string.IsNullOrEmpty(CurrentCase.AssignedTo.Value))
			{
				((Label)ResolveCasePanel.Content.FindControl("lblAssignedTo")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNED_TO") + ":";
				((Label)ResolveCasePanel.Content.FindControl("assignedTo")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.AssignedTo.Value);
			}
			else
			{
				((Label)ResolveCasePanel.Content.FindControl("lblAssignedTo")).Visible = false;
				((Label)ResolveCasePanel.Content.FindControl("lblAssignedToSpace")).Visible = false;
				((Label)ResolveCasePanel.Content.FindControl("assignedTo")).Visible = false;
			}
			((Label)ResolveCasePanel.Content.FindControl("lblResolvedBy")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLVED_BY");
			// A case with no resolver yet shows the current user, who is the one resolving it now.
			if (string.IsNullOrEmpty(CurrentCase.ResolvedBy.Value))
				((Label)ResolveCasePanel.Content.FindControl("resolvedBy")).Text = CurrentUser.DisplayName;
			else
				((Label)ResolveCasePanel.Content.FindControl("resolvedBy")).Text = MaxData.getUserDisplayNameByKey(this, userAccess, CurrentCase.ResolvedBy.Value);
			((Label)ResolveCasePanel.Content.FindControl("lblResolutionDate")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_DATE");
			// If ResolvedDate cannot be parsed, for example when it is empty, DateTime.Parse
			// throws and the label shows today's date with the current time instead.
			try
			{
				((Label)ResolveCasePanel.Content.FindControl("resolutionDate")).Text = DateTime.Parse(CurrentCase.ResolvedDate.Value).ToShortDateString() + " " + DateTime.Parse(CurrentCase.ResolvedDate.Value).ToShortTimeString();
			}
			catch (Exception)
			{
				((Label)ResolveCasePanel.Content.FindControl("resolutionDate")).Text = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			}
			((Label)ResolveCasePanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS");

			string strBilling = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_TYPE");
			if (CurrentCase.FeeType.Mandatory)
			{
				// Every colon in the label gets the mandatory marker, e.g. "Billing:" becomes
				// "Billing (*):"; a label without a colon is left unmarked.
				strBilling = strBilling.Replace(":", " (*):");
			}
			((Label)ResolveCasePanel.Content.FindControl("lblBillingType")).Text = strBilling;
			((Label)ResolveCasePanel.Content.FindControl("lblBillableTime")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLABLE_TIME") + ":";
			((TextBox)ResolveCasePanel.Content.FindControl("billableTime")).Text = CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
			((Label)ResolveCasePanel.Content.FindControl("lblBillingRate")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_RATE");
			((TextBox)ResolveCasePanel.Content.FindControl("billingRate")).Text = CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
			((Label)ResolveCasePanel.Content.FindControl("lblCaseFee")).Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_FEE");
			((TextBox)ResolveCasePanel.Content.FindControl("caseFee")).Text = CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this));
			// Solution Notes
			string strSolNote = m_StrMgr.GetString(-1, "GEN_CSCASES_SOLUTION_NOTES");
			if (CurrentCase.SolutionNumber.Mandatory)
			{
				// Same marker as the billing label, driven by the SolutionNumber field's Mandatory
				// flag, which btnOk_OnClick also checks for the solution note.
				strSolNote = strSolNote.Replace(":", " (*):");
			}
			((Label)ResolveCasePanel.Content.FindControl("lblSolutionNotes")).Text = strSolNote;
			// Both note controls get the same stored note, so whichever one stays visible starts
			// with it.
			string solutionNote = caseAccess.GetSolutionNote(CurrentCase);
			((MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).Text = solutionNote;
			((System.Web.UI.HtmlControls.HtmlTextArea)ResolveCasePanel.Content.FindControl("textareaSolutionNotes")).Value = solutionNote;
		}

		private void PopulateDropDownLists()
		{
			// Resolve Case has a special status list
			SelectionList ddStatusList = (SelectionList)ResolveCasePanel.Content.FindControl("status");
			// The status list comes from a resolve-specific option list rather than the case's
			// general status options.
			OptionList optList = caseAccess.ReadStatusOptionListForResolve();
			BindList(ddStatusList, optList, null);

			// look for number that corresponds to 'Resolved'
			foreach (MobileListItem li in ddStatusList.Items)
			{
				// Every item is checked and the last match wins; if nothing matches, the selection
				// stays as BindList left it.
				if (li.Value == "57993")
				{
					ddStatusList.SelectedIndex = li.Index;
				}
			}

			// Billing Type
			SelectionList feeTypeSelectionList = (SelectionList)ResolveCasePanel.Content.FindControl("billingType");
			MxField feeTypeField = CurrentCase.FeeType;
			// Billing options are read for the case's FeeType field.
			optList = optAccess.ReadList(feeTypeField);
			BindList(feeTypeSelectionList, optList, null);
			// Index 0 is the fallback when the case's current fee type is not among the options.
			feeTypeSelectionList.SelectedIndex = 0;

			// if Configured look for it
			foreach (MobileListItem li in feeTypeSelectionList.Items)
			{
				// The comparison is by string, so the case value is converted with ToString to
				// match the bound FieldValue.
				if (li.Value == CurrentCase.FeeType.Value.ToString())
				{
					feeTypeSelectionList.SelectedIndex = li.Index;
				}
			}
		}

		private void SetActions()
		{
			SelectionList checkBoxList = (SelectionList)ResolveCasePanel.Content.FindControl("cbAction");
			// The single item added here is read as Items[0] by btnOk_OnClick to choose between
			// the follow-up actions page and direct resolution.
			checkBoxList.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CSCASES_APPLY_FOLLOW_UP_ACTIONS")));
			// Preselected, so by default the user goes on to the follow-up actions page.
			checkBoxList.Items[0].Selected = true;
		}

		private void BindList(SelectionList ddList, OptionList optList, MobileListItem firstItem)
		{
			// The options are sorted before binding; an empty list also resets the selection to
			// -1.
			optList = MaxData.SortOptionList(optList);
			if (optList.Count < 1) { ddList.SelectedIndex = -1; }
			ddList.Items.Clear();
			ddList.DataSource = optList;
			// Items show DisplayValue and carry FieldValue as their value, which is what
			// btnOk_OnClick reads through Selection.Value.
			ddList.DataTextField = "DisplayValue";
			ddList.DataValueField = "FieldValue";
			ddList.DataBind();
			// All callers in this page pass null, so no leading item is inserted.
			if (firstItem != null) ddList.Items.Insert(0, firstItem);
		}

		protected void btnOk_OnClick(Object sender, EventArgs e)
		{
			// Every failure path in this handler writes a message here and returns without
			// redirecting, leaving the user on the page.
			Label lblError = (Label)ResolveCasePanel.Content.FindControl("errorLabel");

			// check mandatory fields
			if ((CurrentCase.SolutionNumber.Mandatory
				&& (((MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).Visible
					? ((MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).TextValue
					: ((System.Web.UI.HtmlControls.HtmlTextArea)ResolveCasePanel.Content.FindControl("textareaSolutionNotes")).Value) == "") ||
				(CurrentCase.FeeType.Mandatory
				&& ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value == "0"))
			{
				// Reached when the solution note is mandatory and the visible note control is
				// empty, or when the fee type is mandatory and the selected billing value is "0".
				lblError.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
				return;
			}

			double timeBilled;
			double rate;
			double fee;
			// errorIn is updated before each check, so a message thrown by CheckValue names the
			// field being validated.
			string errorIn = "unknown";
			try
			{
				errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLABLE_TIME");
				TextBox tB = (TextBox)ResolveCasePanel.Content.FindControl("billableTime");
				// The three values are checked in order and the first failure skips the rest, so
				// only one error shows at a time.
				timeBilled = CheckValue(CurrentCase.BillableTime, tB, errorIn);

				errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLING_RATE");
				TextBox tR = (TextBox)ResolveCasePanel.Content.FindControl("billingRate");
				rate = CheckValue(CurrentCase.BillingRate, tR, errorIn);

				errorIn = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_FEE");
				TextBox tF = (TextBox)ResolveCasePanel.Content.FindControl("caseFee");
				fee = CheckValue(CurrentCase.Fee, tF, errorIn);
			}
			catch (Exception ex)
			{
				// The input checks' message is shown here. Failures inside Resolve show the general
				// message.
				lblError.Text = ex.Message;
				return;
			}

			SelectionList checkBoxList = (SelectionList)ResolveCasePanel.Content.FindControl("cbAction");

			// common value needed in both if and else scope
			string solutionNote = "";
			// check if the request came from I-phone
			MobileCapabilities browser = (MobileCapabilities)Request.Browser;
			bool showSimpleSolutionControl = (browser.Browser.ToUpper().Contains("UNKNOWN") ||
											  browser.Browser.ToUpper().Contains("BLACKBERRY"));
			// The simple-control branch reads the textarea, matching the control Page_Load left
			// visible.
			if (showSimpleSolutionControl)
			{
				// for compatibility with Blackberry, unknown devices and I-phone
				solutionNote = ((System.Web.UI.HtmlControls.HtmlTextArea)ResolveCasePanel.Content.FindControl("textareaSolutionNotes")).Value;
			}
			else
			{
				// for compatibility with browsers that support scripting
				solutionNote = ((MultiLineInput)ResolveCasePanel.Content.FindControl("solutionNotes")).TextValue;
			}
			// When checked, the entered values go through Session to the actions page, which
			// receives the case key and the "resolve" mode in its URL; Resolve is not called on
			// this path.
			if (checkBoxList.Items[0].Selected)
			{
				Session["__cscase_status"] = ((SelectionList)ResolveCasePanel.Content.FindControl("status")).Selection.Value;
				Session["__cscase_billing_type"] = ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value;
				Session["__cscase_billable_time"] = timeBilled;
				Session["__cscase_billing_rate"] = rate;
				Session["__cscase_case_fee"] = fee;
				Session["__cscase_note"] = solutionNote;
				// ParentKey is stored as is, while ContactKey stores its Value.
				Session["__cscase_parent_key"] = CurrentCase.ParentKey;
				Session["__cscase_contact_key"] = CurrentCase.ContactKey.Value;
				RedirectToMobilePage(UrlManagement.CSCaseActionsUrl(CurrentKey, "resolve"));
			}
			else
			{
				try
				{
					string status = ((SelectionList)ResolveCasePanel.Content.FindControl("status")).Selection.Value;
					string billingType = ((SelectionList)ResolveCasePanel.Content.FindControl("billingType")).Selection.Value;
					string appId = "";
					bool fromSolInfo = false;
					bool fromSolFile = false;
					bool fromResLetter = false;
					bool fromKnowLib = false;
					bool fromApplyAtt = false;
					bool emailClientToggle = false;
					// Status and billing type are parsed from the selected values as integers, so
					// a non-numeric value throws and lands in the general error branch. The
					// application id is empty and all six flags are passed as false.
					caseAccess.Resolve(CurrentCase, int.Parse(status), CurrentUser.Key, int.Parse(billingType), fee, rate, timeBilled, appId, solutionNote,
						fromSolInfo, fromSolFile, fromResLetter, fromKnowLib, fromApplyAtt, emailClientToggle);
				}
				catch (MxFindObjectException)
				{
					// A MxFindObjectException from Resolve is shown as the no-template message
					// instead of the general one.
					lblError.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_NO_TEMPLATE_ASSIGNED");
					return;
				}
				catch (Exception ex)
				{
					lblError.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_GENERAL_EXP");
					return;
				}
				// Reached only when Resolve returned without an exception.
				RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
			}
		}

		/// <summary>
		/// Will return the value of the textbox if it is within the limits for the Valraria Field. Otherwise the exception will be thrown.
		/// </summary>
		/// <param name="field">MxField object</param>
		/// <param name="txtBox">the textbox</param>
		private double CheckValue(MxDouble field, TextBox txtBox, string errorIn)
		{
			// -1 is never returned, since the parse either overwrites it or the method throws.
			double val = -1;
			try
			{
				// double.Parse follows the current thread culture for separators; text such as
				// "abc" or an empty box throws here and is rethrown with the invalid-value message
				// formatted with the field name.
				val = double.Parse(txtBox.Text);
			}
			catch
			{
				throw new Exception(string.Format(
					m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED"), errorIn));
			}
			// Bounds are inclusive: with MaximumValue 100, "100" passes and "100.5" throws the
			// too-big message formatted with 100.
			if (field.MaximumValue < val)
			{
				throw new Exception(string.Format(errorIn + m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_VALUE_TOO_BIG"), field.MaximumValue));
			}
			if (field.MinimumValue > val)
			{
				// Exceptions thrown here are caught by btnOk_OnClick, which shows their message in
				// the error label.
				throw new Exception(string.Format(errorIn + m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_VALUE_TOO_SMALL"), field.MinimumValue));
			}
			return val;
		}

		protected void btnCancel_OnClick(Object sender, EventArgs e)
		{
			BackLinkManagement.ClearSubst(this);   // This solves the problem with endless loop
			// Returns to the case details for the same key without saving anything.
			RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
		}
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty, so this only passes on to the base page initialization.
		/// </summary>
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
		}
		#endregion
	}
}
