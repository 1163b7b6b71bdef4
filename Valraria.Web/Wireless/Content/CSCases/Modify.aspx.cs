/*
 * Shows a mobile form for creating a customer service case or editing an existing one, and on OK
 * writes the form back to the case store. Page_Load reads the keys from the request, checks the
 * user's rights and builds the panel wrapper. On the first request DisplayForm loads or creates
 * the case and DisplayCSCase copies it into the controls. On OK, btnOk_OnClick reloads or rebuilds
 * the case, copies and checks every input, stores it, and then redirects to the case detail page.
 * Cancel clears the session values and goes back to the case or address book entry held in
 * session.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.MobileControls;
using System.Web.Mobile;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Wireless.PanelControls.CSCases;
using PlaceHolder = System.Web.UI.WebControls.PlaceHolder;

/// <summary>
/// Case add and edit form.
/// </summary>
namespace Valraria.Wireless.Content.CSCases
{
    /// <summary>
    /// Takes session state through IRequiresSessionState, because the string manager, the back-link
    /// data and the pending product and category values all live in Session.
    /// </summary>
    public class Modify : MobilePage, IRequiresSessionState
    {
        /// <summary>
        /// Set to true and not read by any code in this class.
        /// </summary>
        public const bool DoNotShowEmptyRows = true;

        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel ModifyDetailsPanel;
        protected Command btnOk;
        protected Command btnCancel;
        protected Form Form1;
        protected Image backLink;
        protected Image mainLink;

        // Strings displayed on interface
        protected string interfaceStringCaseDescription = "";
        /// <summary>
        /// Each interface string starts empty and gets its text in SetInterfaceStrings before the
        /// page data-binds.
        /// </summary>
        protected string interfaceStringCaseDetails = "";
        protected string interfaceStringResolution = "";
        protected string interfaceStringBilling = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Page_Load first builds this with a blank case so that postbacks can read the posted
        /// control values. DisplayForm then rebuilds it around the loaded case.
        /// </summary>
        Valraria.Wireless.PanelControls.CSCases.PanelControls pcs;

        /// <summary>
        /// Set on each request in Page_Load from the session; every access object below is created
        /// from it.
        /// </summary>
        AddressBookMaster abMaster;
        /// <summary>
        /// Built from the request values "key", "parentkey" and "contactkey". Each stays null when
        /// its value can't be built.
        /// </summary>
        Encodable CurrentKey;
        Encodable ParentKey;
        Encodable ContactKey;
        /// <summary>
        /// True when a parent key came with the request, so a parent key always means a new case,
        /// even if "key" is also present.
        /// </summary>
        bool bIsInsert;

        /// <summary>
        /// Either the stored case loaded by key or a new case built from the user's defaults.
        /// btnOk_OnClick fills it again on each click.
        /// </summary>
        Data.CSCase CurrentEntry;
        AbEntryAccess abEntryAccess;
        /// <summary>
        /// Created in Page_Load only on the modify path, otherwise by DisplayForm or btnOk_OnClick
        /// when it is first needed.
        /// </summary>
        CSCaseAccess eAccess;
        UserAccess userAccess;
        UdfAccess udfAccess;
        DetailFieldAccess dfAccess;

        /// <summary>
        /// Taken from the session in SetInterfaceStrings and used for every message and caption on
        /// the page.
        /// </summary>
        StrResourceMgr m_StrMgr;

        /// <summary>
        /// Casts the context profile to the site's generated profile type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Casts the running application instance to the site's global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// The session login string that every access object is created with.
        /// </summary>
        private string LoginString;

        // Retrieve strings from resources
        void SetInterfaceStrings()
        {
            // Expects the session to hold a StrResourceMgr under this key. The cast fails if the
            // value has another type.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            // Passes -1 as the first argument to each lookup, as all lookups in this class do.
            interfaceStringCaseDescription = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_DESCRIPTION");
            interfaceStringCaseDetails = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_DETAILS");
            interfaceStringResolution = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION");
            interfaceStringBilling = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            // Runs after all six strings are set, so the data-binding expressions in the markup
            // read the filled values and not the empty defaults.
            DataBind();
        }

        /// <summary>
        /// mobile page's load handler
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e) {
            // Runs before any other step, so no strings, keys or data are read until the session
            // check has passed.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();

            // Stores a back-link substitute only if none exists yet. An update or a cancel clears
            // it again.
            if (string.IsNullOrEmpty(BackLinkManagement.GetSubst(this))) {
                BackLinkManagement.SetSubst(this);
            }

            // Set to null explicitly so that a failed parse below leaves no key behind.
            CurrentKey = null;
            try {
                // A missing or unreadable "key" value throws here; the empty catch turns it into a
                // null key.
                CurrentKey = new Encodable(this, "key");
            } catch (Exception) {
            }

            try {
                ParentKey = new Encodable(this, "parentkey");
            } catch (Exception) {
            }

            try {
                ContactKey = new Encodable(this, "contactkey");
            } catch (Exception) {
            }

            // A null ParentKey means edit mode. That also covers requests with no keys at all,
            // which then take the insert rights check below.
            bIsInsert = (null != ParentKey);

            abMaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);
            // All four access objects share the same login string, so they act for the same user.
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            userAccess = abMaster.CreateUserAccess(LoginString);
            udfAccess = abMaster.CreateUdfAccess(LoginString);
            dfAccess = abMaster.CreateDetailFieldAccess(LoginString);

            //Check user rights
            if (!bIsInsert && null != CurrentKey) {
                if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value) {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_MODIFY"));
                }
                if (null == eAccess) {
                    eAccess = abMaster.CreateCSCaseAccess(LoginString);
                }
            } else {
                if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceInsert.Value) {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_CSCASES_CREATE"));
                }
            }

            // Uses an empty case because on postback DisplayForm does not run. The wrapper only
            // has to expose the panel's controls so btnOk_OnClick can read the posted values.
            pcs = new Valraria.Wireless.PanelControls.CSCases.PanelControls(ModifyDetailsPanel, new Data.CSCase(), m_StrMgr);

            MobileCapabilities capabilities = (MobileCapabilities)Request.Browser;
            // Browsers whose reported name contains UNKNOWN or BLACKBERRY get the plain HTML text
            // area for the description, and all others get the panel control. btnOk_OnClick and
            // DisplayCSCase repeat this same test, and all three must agree or the description is
            // read from a hidden control.
            bool isUnknown = (capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY"));

            //WorkAround for unknown-mobile device.
            if (isUnknown) {
                pcs.Description.Visible = false;
            } else {
                //For other devices, set this text area invalid.
                ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Visible = false;
            }

            // Fills the form only on the first request. On postback the controls keep the values
            // the user posted.
            if (!IsPostBack) {
                DisplayForm();
            }
        }

        /// <summary>
        /// Click event handler for the panel upper-left button.
        /// </summary>
        protected void btnOk_OnClick(Object sender, EventArgs e)
        {
            string sLoginString = SessionManagement.LoginString(this);
            // Creates a new case access on each click, because eAccess is set during Page_Load
            // only on the modify path.
            eAccess = SessionManagement.ABMaster(this).CreateCSCaseAccess(sLoginString);
            // All validation and save errors below go into this label, and the method returns so
            // the form is shown again with the user's input.
            Label errorLabel = (Label)ModifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                if (!bIsInsert && null != CurrentKey)
                {
                    // Reloads the stored case, so fields the form does not show keep their stored
                    // values when it is updated.
                    CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                }
                else
                {
                    // For a new case, starts from the current user's default entry under the
                    // parent key and computes the deadline from the response-time preference. A
                    // deadline typed on the form replaces it further down.
                    DefaultCSCaseEntry entry = eAccess.ReadDefaultCSCaseEntry(SessionManagement.CurrentUser(this).Key);
                    CurrentEntry = new Data.CSCase(ParentKey.Value, entry);
                    CurrentEntry.DeadlineDate.Value = eAccess.GenerateDeadlineDateByResponseTimePreference();
                    // Drops the pending contact key for a new case from the session at this point.
                    Session.Remove("__new_case_contact_key");

                }
                // Marks which fields are mandatory for this case; the mandatory check near the end
                // of this method relies on it.
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

                // A contact key from the request overrides the contact held in the loaded or
                // default case.
                if (null != ContactKey)
                {
                    CurrentEntry.ContactKey.Value = ContactKey.Value;
                }

                CurrentEntry.Subject.Value = pcs.Subject.Text;
                string desc = "";

                MobileCapabilities cap = (MobileCapabilities)Request.Browser;
                bool isUnknown = (cap.Browser.ToUpper().Contains("UNKNOWN") || cap.Browser.ToUpper().Contains("BLACKBERRY"));

                // Same browser test as in Page_Load, so the description is read from whichever
                // control was left visible.
                if (isUnknown)
                {
                    desc = ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Value;
                }
                else
                {
                    desc = pcs.Description.TextValue;
                }

                // Cuts the description to the field's limit instead of rejecting it. With a limit
                // of 10, a 14-character text keeps its first 10 characters.
                if (desc.Length > CurrentEntry.Description.MaximumCharacters)
                {
                    CurrentEntry.Description.Value = desc.Substring(0, CurrentEntry.Description.MaximumCharacters);
                }
                else
                {
                    CurrentEntry.Description.Value = desc;
                }
                // Int32.Parse throws on a selection value that isn't a number, and the general
                // catch at the end then shows the save error message.
                CurrentEntry.Queue.Value = Int32.Parse(pcs.CaseQueue.Selection.Value);
                CurrentEntry.Type.Value = Int32.Parse(pcs.CaseType.Selection.Value);
                CurrentEntry.Reason.Value = Int32.Parse(pcs.CaseReason.Selection.Value);
                CurrentEntry.Origin.Value = Int32.Parse(pcs.CaseOrigin.Selection.Value);

                // An empty or blank deadline clears the stored deadline (else branch); any other
                // text must parse.
                if (pcs.Deadline.Text.Trim() != string.Empty)
                {
                    try
                    {
                        CurrentEntry.DeadlineDate.Value = MaxData.ParseStringToMxDateTime(pcs.Deadline.Text);
                    }
                    catch (Exception)
                    {
                        // When the full parse fails, the error message is narrowed down. With a
                        // space, the text is split once at the first space. If the date part fails
                        // on its own, a date format error is shown; otherwise the time part is
                        // blamed. With no space, a combined date and time error is shown.
                        int idxSpace = pcs.Deadline.Text.IndexOf(" ");
                        if (-1 < idxSpace)
                        {
                            // The limit of 2 keeps everything after the first space together as
                            // the time part, such as a time followed by an AM or PM marker.
                            string[] arrstrDateTime = pcs.Deadline.Text.Split(new char[] { ' ' }, 2);
                            string DatePart = arrstrDateTime[0];
                            string TimePart = arrstrDateTime[1];
                            try
                            {
                                MaxData.ParseStringToMxDate(DatePart);
                            }
                            catch (Exception)
                            {
                                errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_FORMAT"), CurrentEntry.DeadlineDate.FieldLabel);
                                return;
                            }
                            // Reached when the date part parses alone, so the fault must lie in
                            // the time part.
                            errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_TIME_FORMAT"), CurrentEntry.DeadlineDate.FieldLabel);
                            return;
                        }
                        errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_TIME"), CurrentEntry.DeadlineDate.FieldLabel);
                        return;
                    }
                }
                else
                {
                    CurrentEntry.DeadlineDate.Value = "";
                }
                // CaseOwner and AssignedTo are stored as the raw selection strings; the other
                // lists are parsed as integers.
                CurrentEntry.Status.Value = Int32.Parse(pcs.Status.Selection.Value);
                CurrentEntry.CaseOwner.Value = pcs.CaseOwner.Selection.Value;
                CurrentEntry.AssignedTo.Value = pcs.AssignedTo.Selection.Value;
                CurrentEntry.Priority.Value = Int32.Parse(pcs.Priority.Selection.Value);
                CurrentEntry.Severity.Value = Int32.Parse(pcs.Severity.Selection.Value);

                // The resolution date and time are read straight from these text boxes, not
                // through the panel wrapper.
                TextBox txtDate = (TextBox)ModifyDetailsPanel.Content.FindControl("txtResolutionDate");
                TextBox txtTime = (TextBox)ModifyDetailsPanel.Content.FindControl("txtResolutionTime");

                // Only when the chosen status value is 57993 are the resolution date, time and
                // resolving user set. Any other status clears both fields (else branch).
                if (pcs.Status.Selection.Value == "57993")
                {
                    //If the resolution date and time aren't filled in
                    if (txtDate.Text == "") txtDate.Text = DateTime.Now.ToShortDateString();
                    if (txtTime.Text == "") txtTime.Text = DateTime.Now.ToShortTimeString();

                    // Joins date and time with one space, the same shape the fallback below splits
                    // on.
                    string strdatetime = txtDate.Text + " " + txtTime.Text;
                    //Convert it        
                    try
                    {
                        CurrentEntry.ResolvedDate.Value = MaxData.ParseStringToMxDateTime(strdatetime);
                    }
                    catch (Exception)
                    {
                        // Same narrowing as for the deadline. The time error here names the
                        // resolution time caption instead of the date field label.
                        int idxSpace = strdatetime.IndexOf(" ");
                        if (-1 < idxSpace)
                        {
                            string[] arrstrDateTime = strdatetime.Split(new char[] { ' ' }, 2);
                            string DatePart = arrstrDateTime[0];
                            string TimePart = arrstrDateTime[1];
                            try
                            {
                                MaxData.ParseStringToMxDate(DatePart);
                            }
                            catch (Exception)
                            {
                                errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_FORMAT"), CurrentEntry.ResolvedDate.FieldLabel);
                                return;
                            }
                            errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_TIME_FORMAT"), m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_TIME"));
                            return;
                        }
                        errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_INVALID_DATE_TIME"), CurrentEntry.ResolvedDate.FieldLabel);
                        return;
                    }

                    // Records the current user's key as the one who resolved the case.
                    CurrentEntry.ResolvedBy.Value = SessionManagement.CurrentUser(this).Key;
                }
                else
                {
                    CurrentEntry.ResolvedDate.Value = "";
                    CurrentEntry.ResolvedBy.Value = "";
                }
                CurrentEntry.FeeType.Value = Int32.Parse(pcs.BillingType.Selection.Value);

                //billing
                string billingInput = "unknown";
                // billingInput holds the caption of the field being parsed, so the message names
                // the input that failed. If the first lookup itself throws, it still reads
                // "unknown".
                try
                {
                    billingInput = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLABLE_TIME");
                    // Double.Parse uses the server's current culture, so the decimal separator
                    // must match that culture.
                    CurrentEntry.BillableTime.Value = Double.Parse(pcs.BillableTime.Text);

                    billingInput = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_BILLING_RATE");
                    CurrentEntry.BillingRate.Value = Double.Parse(pcs.BillingRate.Text);

                    billingInput = m_StrMgr.GetString(-1, "GEN_CS_RESOLVE_FEE");
                    CurrentEntry.Fee.Value = Double.Parse(pcs.CaseFee.Text);
                }
                catch (Exception)
                {
                    // Reports only the first bad billing value; later ones are not parsed.
                    errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED"), billingInput);
                    return;
                }

                //Make sure all of the mandatory fields have been filled in
                foreach (Valraria.Data.MxField entry in CurrentEntry.FieldList)
                {
                    if (entry.Mandatory)
                    {
                        if (entry.FieldName != CurrentEntry.ContactName.FieldName && entry.FieldName != CurrentEntry.Category.FieldName
                        && entry.FieldName != CurrentEntry.Product.FieldName
                        && entry.FieldName != CurrentEntry.SolutionNumber.FieldName
                        && entry.FieldName != CurrentEntry.ResolvedBy.FieldName)
                        {
                            //Want to ignore the resolution date if it's not yet visible, 
                            //which it wouldn't be if the Status field is not "Closed"
                            if (entry.FieldName != CurrentEntry.ResolvedDate.FieldName || txtDate.Visible == true)
                            {
                                // Because && binds tighter than ||, a field fails when its text is
                                // empty, or when it is an MxInteger field whose text is "0". For
                                // example, a mandatory integer list left at 0 fails, while an
                                // empty string field fails whatever its type.
                                if (entry.ToString().Length == 0 || entry.GetType().Name.IndexOf("MxInteger") > -1 && entry.ToString() == "0")
                                {
                                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                                    return;
                                }
                            }
                        }
                    }
                }

                // Same mode test as in Page_Load: a key and no parent key means update, anything
                // else means insert.
                if (!bIsInsert && null != CurrentKey)
                {

                    try
                    {
                        eAccess.Update(CurrentEntry);
                    }
                    catch (Data.MxException exceptionData)
                    {
                        // Any data-layer exception from the update is shown as the missing
                        // mandatory field message, and the user stays on the form.
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                        return;
                    }
                    // Clears the stored back link only after a successful update.
                    BackLinkManagement.ClearSubst(this);
                }
                else
                {
                    // Remembers whether the insert succeeded, so that a later failure while
                    // applying defaults still leads on to the detail page.
                    bool caseInserted = false;
                    try
                    {
                        eAccess.Insert(CurrentEntry);
                        caseInserted = true;

                        // Apply default user defined values for Contact and Case
                        UdfDefinitionList ul = udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
                        // Two definition lists are read for the new case: user-defined fields
                        // through udfAccess and detail fields through dfAccess.
                        UdfDefinitionList dul = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);

                        // Fills both lists with the current user's default values for a new case.
                        udfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref ul);
                        dfAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref dul);

                        foreach (UdfDefinition ud in ul)
                        {
                            // Writes only fields that exist and have a non-empty value.
                            // User-defined fields are inserted, and detail fields are updated,
                            // both through udfAccess.
                            if (ud.Field != null && !string.IsNullOrEmpty(ud.Field.ToString()))
                            {
                                udfAccess.Insert(ud.Field, CurrentEntry.Key);
                            }
                        }
                        foreach (UdfDefinition ud in dul)
                        {
                            if (ud.Field != null && !string.IsNullOrEmpty(ud.Field.ToString()))
                            {
                                udfAccess.Update(ud.Field, CurrentEntry.Key);
                            }
                        }
                        // Product and category chosen before the form was opened wait in the
                        // session as fields and are written once the new case key exists. These
                        // session entries are not removed here.
                        if (Session["__new_case_product"] != null)
                        {
                            //Product
                            MxField field = (MxField)Session["__new_case_product"];
                            udfAccess.Update(field, CurrentEntry.Key);
                        }

                        if (Session["__new_case_category"] != null)
                        {
                            //Category
                            MxField field = (MxField)Session["__new_case_category"];
                            udfAccess.Update(field, CurrentEntry.Key);
                        }
                    }
                    catch (Data.MxException exceptionData)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_MANDATORY_FIELD_MISSING");
                        // Once the case is stored, the form is left, so that OK cannot store it twice.
                        if (!caseInserted)
                            return;
                    }
                }
                {
                    //Linkout to detail page.
                    Encodable enc = new Encodable(this, "key", true, CurrentEntry.Key);
                    // Both save paths end here with a redirect to the case detail page, built from
                    // the case's stored key.
                    RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(enc));
                    return;
                }
            }
            catch (InputDataException exceptionData)
            {
                // Input errors show their own message text.
                errorLabel.Text = exceptionData.Message;
            }
            catch (Exception exceptionData)
            {
                // Any other exception shows the localized save error followed by the exception
                // message.
                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_SAVE_EXP") + exceptionData.Message;
                return;
            }
        }

        /// <summary>
        /// Builds a 24-hour date string from a 12-hour clock value and an AM or PM marker.
        /// </summary>
        String GetMxDateTimeString(int iYear, int iMonth, int iDay, int iHour, int iMinute, string sAMPM)
        {
            // 12 AM becomes hour 0, and PM hours other than 12 get 12 added, so 3 PM gives 15 and
            // 12 PM stays 12. Any other marker leaves the hour unchanged.
            int iNewHour = iHour;
            if (0 == sAMPM.CompareTo("AM") && 12 == iHour)
                iNewHour = 0;
            else if (0 == sAMPM.CompareTo("PM") && 12 != iHour)
                iNewHour = iHour + 12;

            // Throws ArgumentOutOfRangeException for an invalid date or an hour above 23.
            DateTime theTime = new DateTime(iYear, iMonth, iDay, iNewHour, iMinute, 0);
            // Uses a literal ".000" for the milliseconds, so the output always ends with three
            // zeros.
            return theTime.ToString("yyyy-MM-dd HH:mm:ss.000");
        }

        /// <summary>
        /// Click event handler for the panel upper-right button.
        /// </summary>
        protected void btnCancel_OnClick(Object sender, EventArgs e) {
            // Clears the back link and the pending contact key before leaving, so the next visit
            // starts fresh.
            BackLinkManagement.ClearSubst(this);

            Session.Remove("__new_case_contact_key");

            //BackLink to CSCase Detail Page or Contact Center Page
            if (null != Session["__current_case_key"]) {
                string sKey = Session["__current_case_key"].ToString();
                Session.Remove("__current_case_key");
                // Passes the stored case key under the name "parentkey" when building the detail
                // page address.
                RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(new Encodable(this, "parentkey", false, sKey)));
            } else if (null != Session["__current_abentry_key"]) {
                string sKey = Session["__current_abentry_key"].ToString();
                Session.Remove("__current_abentry_key");
                RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(sKey));
            }
        }


        /// <summary>
        /// Display the form.
        /// </summary>
        private void DisplayForm()
        {
            // Page_Load already sets this on the modify path, so it is created here only for new
            // cases.
            if (null == eAccess)
            {
                eAccess = abMaster.CreateCSCaseAccess(LoginString);
            }
            OptionAccess oAccess = abMaster.CreateOptionAccess(LoginString);

            // Picks the case in the same way as btnOk_OnClick. For a new case, the deadline
            // generated here is what the form shows first.
            if (!bIsInsert && null != CurrentKey)
            {
                CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
            }
            else
            {
                DefaultCSCaseEntry entry = eAccess.ReadDefaultCSCaseEntry(SessionManagement.CurrentUser(this).Key);
                CurrentEntry = new Data.CSCase(ParentKey.Value, entry);
                CurrentEntry.DeadlineDate.Value = eAccess.GenerateDeadlineDateByResponseTimePreference();
            }
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

            // Replaces the wrapper built in Page_Load with one bound to the loaded case.
            pcs = new Valraria.Wireless.PanelControls.CSCases.PanelControls(ModifyDetailsPanel, CurrentEntry, m_StrMgr);

            if (!IsPostBack)
            {
                // Sets the field properties and fills the selection lists before DisplayCSCase
                // selects values in them. In the other order, each value would be added to its
                // list as an extra item.
                pcs.SetFieldProperties("CSCase");
                pcs.PrefillLists(this, eAccess, oAccess, CurrentEntry);
            }

            DisplayCSCase();
        }

        /// <summary>
        /// Marks every item whose value equals sValue and clears all other selections. When no item
        /// matches, a new item is appended and selected.
        /// </summary>
        private void SetSelectionListValue(ref SelectionList oControl, String sValue)
        {
            bool bFound = false;
            // The first pass clears all selections, so at most the matching items stay selected.
            foreach (MobileListItem item in oControl.Items)
            {
                item.Selected = false;
            }
            // Does an ordinal comparison, so "7" and "07" do not match. Every matching item is
            // selected, not just the first one.
            foreach (MobileListItem item in oControl.Items)
            {
                if (0 == item.Value.CompareTo(sValue))
                {
                    item.Selected = true;
                    bFound = true;
                }
            }

            if (!bFound)
            {
                // The value is not in the list, add one and make it selected.
                string sUserName = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);

                if (sUserName == "")
                {
                    sUserName = sValue;
                }

                MobileListItem newItem = new MobileListItem(sUserName, sValue);
                newItem.Selected = true;
                oControl.Items.Add(newItem);
            }
        }

        private void DisplayCSCase()
        {
            // In edit mode the header shows the modify title, and warnings appear for a mandatory
            // category or contact that is still missing.
            if (!bIsInsert && null != CurrentKey)
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_CSCASE");

                string s = string.Empty;

                // Reads the case's value for detail field 60025, joining several values with ", ".
                // An empty result with a mandatory category shows the category warning.
                s = dfAccess.GetFieldValue(60025, CurrentEntry.Key, ", ");

                if (CurrentEntry.Category.Mandatory && s == "")
                {
                    Label warningLabel = (Label)ModifyDetailsPanel.Content.FindControl("warningLabel");
                    warningLabel.Visible = true;
                    warningLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_CATEGORY_MANDATORY");
                }

                // Both warnings share one label, so when both apply the contact warning replaces
                // the category warning.
                if (CurrentEntry.ContactName.Mandatory && CurrentEntry.ContactName.Value == "")
                {
                    Label warningLabel = (Label)ModifyDetailsPanel.Content.FindControl("warningLabel");
                    warningLabel.Visible = true;
                    warningLabel.Text = m_StrMgr.GetString(-1, "MSG_CSCASES_CONTACT_MANDATORY");
                }
            }
            else
            {
                // New case. The parent is always company and may have a contact.
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_CSCASE");

                // In insert mode the company and contact labels are looked up in the panel and
                // shown read-only above the form.
                Label labelCompCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblComIndCaption");
                Label labelComp = (Label)ModifyDetailsPanel.Content.FindControl("lblComInd");
                Label labelContactCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblContactCaption");
                Label labelContact = (Label)ModifyDetailsPanel.Content.FindControl("lblContact");

                labelContactCaption.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_CONTACT");

                labelCompCaption.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_COMPANY_INDIVIDUAL");
                labelCompCaption.Visible = true;
                labelComp.Visible = true;
                MxKey key = new MxKey(ParentKey.Value);
                // When the parent key belongs to a contact, that contact's own parent supplies the
                // company name and the contact is shown as well.
                if (key.IsForObject("Contact"))
                {
                    // We got a contact as parent entry
                    Contact ct = (Contact)MaxData.getEntryByKey(abEntryAccess, ParentKey.Value);
                    AbEntry comp = MaxData.getEntryByKey(abEntryAccess, ct.ParentKey.Value);
                    labelComp.Text = comp.FullName.Value;
                    labelContactCaption.Visible = true;
                    labelContact.Visible = true;
                    labelContact.Text = ct.FullName.Value;
                }
                else
                {
                    // We got company entry as parent
                    labelComp.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, ParentKey.Value));
                    // With a company parent, a contact is shown only when the request carried a
                    // contact key.
                    if (null != ContactKey)
                    {
                        labelContactCaption.Visible = true;
                        labelContact.Visible = true;
                        labelContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, ContactKey.Value));
                    }
                }
                ((PlaceHolder)ModifyDetailsPanel.Content.FindControl("BR")).Visible = true;

                // Product and category values waiting in the session are shown read-only with
                // their captions; btnOk_OnClick writes them once the case is created.
                if (Session["__new_case_product"] != null)
                {
                    Label lblProductsCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblProductsCaption");
                    Label lblProducts = (Label)ModifyDetailsPanel.Content.FindControl("lblProducts");
                    lblProductsCaption.Visible = true;
                    lblProductsCaption.Text = m_StrMgr.GetString(-1, "FLD_CSCASES_PROD_SERV") + ":";

                    MxField field = (MxField)Session["__new_case_product"];
                    lblProducts.Visible = true;
                    lblProducts.Text = field.ToString();
                }

                if (Session["__new_case_category"] != null)
                {
                    Label lblCategoriesCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblCategoriesCaption");
                    Label lblCategories = (Label)ModifyDetailsPanel.Content.FindControl("lblCategories");
                    lblCategoriesCaption.Visible = true;
                    lblCategoriesCaption.Text = m_StrMgr.GetString(-1, "FLD_CSCASES_CATEGORIES") + ":";

                    MxField field = (MxField)Session["__new_case_category"];
                    lblCategories.Visible = true;
                    lblCategories.Text = field.ToString();
                }
            }
            // Copies the stored subject and description into the form. The description goes to
            // whichever control the browser test leaves visible.
            pcs.Subject.Text = CurrentEntry.Subject.Value;

            MobileCapabilities capabilities = (MobileCapabilities)Request.Browser;
            bool isUnknown = (capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY"));

            //WorkAround for unknown-mobile device.
            if (isUnknown)
            {
                ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Value = CurrentEntry.Description.Value;
            }
            else
            {
                //For other devices, set this text area valid.
                pcs.Description.TextValue = CurrentEntry.Description.Value;
            }

            // The deadline is shown as short date, one space, short time, the same shape that
            // btnOk_OnClick splits on. A value that DateTime.Parse can't read shows an empty box.
            string sDeadline = "";
            if (0 < CurrentEntry.DeadlineDate.Value.Length)
            {
                try
                {
                    DateTime tm = DateTime.Parse(CurrentEntry.DeadlineDate.Value);
                    sDeadline = tm.ToShortDateString() + " " + tm.ToShortTimeString();
                }
                catch (Exception)
                {
                    sDeadline = "";
                }
            }
            pcs.Deadline.Text = sDeadline;
            // Each list is set through SetSelectionListValue, so a stored value missing from the
            // list options is added to the list and selected.
            SetSelectionListValue(ref pcs.CaseQueue, CurrentEntry.Queue.Value.ToString());
            SetSelectionListValue(ref pcs.CaseType, CurrentEntry.Type.Value.ToString());
            SetSelectionListValue(ref pcs.CaseReason, CurrentEntry.Reason.Value.ToString());
            SetSelectionListValue(ref pcs.CaseOrigin, CurrentEntry.Origin.Value.ToString());
            SetSelectionListValue(ref pcs.Status, CurrentEntry.Status.Value.ToString());
            SetSelectionListValue(ref pcs.CaseOwner, CurrentEntry.CaseOwner.Value.ToString());
            SetSelectionListValue(ref pcs.AssignedTo, CurrentEntry.AssignedTo.Value);
            SetSelectionListValue(ref pcs.Priority, CurrentEntry.Priority.Value.ToString());
            SetSelectionListValue(ref pcs.Severity, CurrentEntry.Severity.Value.ToString());
            SetSelectionListValue(ref pcs.BillingType, CurrentEntry.FeeType.Value.ToString());

            //Set non-editable values.
            if (!String.IsNullOrEmpty(CurrentEntry.ResolvedDate.Value))
            {
                ((Label)ModifyDetailsPanel.Content.FindControl("lblResolution")).Visible = true;
                ((PlaceHolder)ModifyDetailsPanel.Content.FindControl("HR")).Visible = true;

                // When the stored resolution date can't be parsed, both boxes stay empty, but the
                // resolution controls are still shown.
                string sDate = "";
                string sTime = "";
                try
                {
                    DateTime tm = DateTime.Parse(CurrentEntry.ResolvedDate.Value);
                    sDate = tm.ToShortDateString();
                    sTime = tm.ToShortTimeString();
                }
                catch (Exception)
                {
                }
                // The date goes to the panel's resolution date box and the time to the separate
                // time box, which btnOk_OnClick reads as txtResolutionTime.
                pcs.ResolutionDate.Text = sDate;

                Label lblResolutionTime = (Label)ModifyDetailsPanel.Content.FindControl("lblResolutionTime");
                lblResolutionTime.Visible = true;
                lblResolutionTime.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_RESOLUTION_TIME");

                TextBox txtResolutionTime = (TextBox)ModifyDetailsPanel.Content.FindControl("txtResolutionTime");
                txtResolutionTime.Visible = true;
                txtResolutionTime.Text = sTime;

                ((PlaceHolder)ModifyDetailsPanel.Content.FindControl("BR2")).Visible = true;
            }
            else
            {
                // With no resolution date, the date caption and box are hidden, so the mandatory
                // check in btnOk_OnClick skips the resolution date.
                pcs.LabelResolutionDate.Visible = false;
                pcs.ResolutionDate.Visible = false;
            }

            // Billing values are formatted with the portal culture, while btnOk_OnClick parses
            // them with Double.Parse in the server's current culture.
            pcs.BillableTime.Text = CurrentEntry.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
            pcs.BillingRate.Text = CurrentEntry.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
            pcs.CaseFee.Text = CurrentEntry.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this));
        }
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Calls InitializeComponent before base.OnInit, so designer setup runs before the base
            // page raises its Init event.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
