/*
 * Lets a mobile user record how an opportunity was completed: its status, a close date, a reason,
 * a comment and, by status, the actual revenue or the competitor it was lost to. Page_Load runs on
 * every request; it checks access and modify rights, reads the opportunity key and status from the
 * query string and loads the opportunity through per-login data access objects. On the first
 * request only, PrepareFields fills and shows the input controls. btnOk_OnClick reads the posted
 * controls back into the loaded opportunity, stops at the first invalid value with a message in
 * the error label, and otherwise saves and redirects to the opportunity details page;
 * btnCancel_OnClick redirects without saving.
 */
using System;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Server.NetGate.MobileCompatibility;
using System.Web.Mobile;

namespace Valraria.Wireless.Content.Opportunities
{
    public class CompletionDetails : MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific devSpec;
        protected Panel CompletionDetailsPanel;
        protected Form SearchForm;

        /// <summary>
        /// Hold the localized OK and Cancel texts; they are only set by SetInterfaceStrings, so
        /// they stay empty until Page_Load has called it.
        /// </summary>
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Per-request state set in Page_Load and read by PrepareFields and the button handlers,
        /// which run later in the same request, so none of it persists between postbacks; Status is
        /// the raw "status" query value and is compared as the strings "3" and "4".
        /// </summary>
        private string Status;
        private Encodable CurrentKey;
        private Opportunity CurrentOpp;
        private string LoginString;
        private AddressBookMaster abMaster;
        private AbEntryAccess abAccess;
        private OptionAccess optionAccess;
        private OpportunityAccess oppAccess;

        /// <summary>
        /// Returns the request's profile cast to the default profile type; the cast fails if the
        /// context holds another profile type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Hides the base property and returns the application instance cast to the site's
        /// Global.asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        private Valraria.Administrator.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Must run before anything else uses m_StrMgr, since it is the only place that field is
        /// set from the session.
        /// </summary>
        private void SetInterfaceStrings()
        {
            /// Retrieve a reference to the string resource manager 
            /// created by the Global.asax file
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            /// Fetch all strings needed on this form from the string resource manager
            /// we passed by reference
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");


            // Data binding runs after both strings are assigned so that any binding expressions
            // reading interfaceStringOk or interfaceStringCancel get the fetched texts.
            DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The access check comes first so nothing is loaded for a request that fails it.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();
            // Clear the links that might be leftover in the cookie.
            BackLinkManagement.ClearSubst(this);
            BackLinkManagement.SetSubst(this);

            // A user without the opportunity-modify right gets an exception with a localized
            // message, before any opportunity data is read.
            if (SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value == false)
            {
                throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
            }

            // get the title instance
            Label lblTitle = (Label)CompletionDetailsPanel.Content.FindControl("lblTitle");
            lblTitle.Text = m_StrMgr.GetString(-1, "GEN_TXT_COMPLETION_DETAILS");

            // get the key of the selected opp
            if (Request.QueryString["key"] != null)
            {
                // The query string must carry "key", because CurrentKey.Value is read
                // unconditionally when the opportunity is loaded below.
                CurrentKey = new Encodable(this, "key");
            }

            if (Request.QueryString["status"] != null)
            {
                Status = Request.QueryString["status"].ToString();
            }

            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            optionAccess = abMaster.CreateOptionAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);

            // The opportunity is reloaded on every request, including postbacks, so btnOk_OnClick
            // changes a fresh copy rather than one kept from the first request.
            CurrentOpp = MaxData.getEntryByKey(oppAccess, CurrentKey.Value);

            // The options of the opportunity's status field are scanned for the one whose stored
            // value equals the requested status, and its display text is shown; if none match, the
            // status label keeps its markup text.
            OptionList oList = optionAccess.ReadList(CurrentOpp.Status);

            foreach (Option opt in oList)
            {
                if (opt.FieldValue == Status)
                    ((Label)CompletionDetailsPanel.Content.FindControl("lblStatus")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_STATUS") + ": " + opt.DisplayValue;
            }

            // Controls are filled only on the first request, so values the user picked survive the
            // postback instead of being reset.
            if (!IsPostBack)
            {
                PrepareFields();
            }
        }

        /// <summary>
        /// Shows the status-specific input (revenue for "3", lost-to for "4", neither for other
        /// values), then fills the date, reason and comment inputs that every status uses.
        /// </summary>
        private void PrepareFields()
        {
            if (Status == "3")
            {
                ((Label)CompletionDetailsPanel.Content.FindControl("lblRevenue")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_REVENUE") + ":";
                ((Label)CompletionDetailsPanel.Content.FindControl("lblRevenue")).Visible = true;

                TextBox txtRevenue = (TextBox)CompletionDetailsPanel.Content.FindControl("txtRevenue");
                txtRevenue.Visible = true;
                string sCurrencyFriendlyName = "", sCurrencyPrefix = "", sCorporateCurrencyPrefix = "";
                // The currency lookup decides how the forecast revenue is shown; when no corporate
                // currency is defined it returns false and the culture-based currency writer is
                // used instead.
                bool bCurrencyEnabled = GetCurrencyInfo(CurrentOpp.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);
                string portalCulture = MaxData.GetPortalCultureString(this);
                if (!bCurrencyEnabled)
                {
                    txtRevenue.Text = Common.WriteCurrency(this, CurrentOpp.ForecastRevenue.Value);
                }
                else
                {
                    // Both branches format the forecast with the opportunity's own currency prefix
                    // in the portal culture.
                    if (String.Compare(sCorporateCurrencyPrefix, sCurrencyPrefix) != 0)
                    {
                        /// Show the value in the selected currencys symbol.
                        txtRevenue.Text = MxDouble.ToCurrencyString(CurrentOpp.ForecastRevenue.Value, portalCulture, sCurrencyPrefix);
                    }
                    else
                    {
                        /// Show the value in the selected currencys symbol.
                        txtRevenue.Text = MxDouble.ToCurrencyString(CurrentOpp.ForecastRevenue.Value, portalCulture, sCurrencyPrefix);
                    }
                }
            }
            else if (Status == "4")
            {
                ((Label)CompletionDetailsPanel.Content.FindControl("lblLostTo")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_LOST_TO") + ":";
                ((Label)CompletionDetailsPanel.Content.FindControl("lblLostTo")).Visible = true;

                SelectionList ddlLostTo = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlLostTo");
                ddlLostTo.Visible = true;
                ddlLostTo.Items.Clear();
                // The empty first entry means no competitor is preselected; if the user keeps it,
                // an empty value is saved as LostTo.
                ddlLostTo.Items.Add(new MobileListItem(string.Empty, string.Empty));
                System.Collections.Hashtable htCompetitiveProducts = new System.Collections.Hashtable();
                // The hashtable is passed by reference to the competitor read; only the returned
                // list is used to build the choices, each shown by its name and keyed by its
                // address book key.
                AbEntryList abList = oppAccess.ReadCompetitorList(CurrentOpp, ref htCompetitiveProducts);

                foreach (AbEntry ab in abList)
                {
                    ddlLostTo.Items.Add(new MobileListItem(MaxData.getEntryName(abAccess, ab.Key), ab.Key));
                }
            }

            ((Label)CompletionDetailsPanel.Content.FindControl("lblDate")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_DATE") + ":";

            SelectionList ddlMonth = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlMonth");
            SelectionList ddlDay = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlDay");
            SelectionList ddlYear = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlYear");

            DateTime now = DateTime.Now;

            // Empty names are skipped and not counted, so iCount matches the position of each
            // added month; the month whose number equals the current month becomes the selection.
            String[] lstMonths = Common.GetAbreviatedMonthNames();
            int iCount = 1;
            foreach (String lstMonth in lstMonths)
            {
                if (0 < lstMonth.Length)
                {
                    ddlMonth.Items.Add(lstMonth);
                    if (now.Month == iCount)
                        ddlMonth.SelectedIndex = iCount - 1;
                    iCount = iCount + 1;
                }
            }
            int i;
            // Days 1 to 31 are always listed whatever the month; an impossible day is only caught
            // when the date is built in btnOk_OnClick.
            for (i = 1; i < 32; i++)
            {
                ddlDay.Items.Add(i.ToString());
                if (now.Day == i)
                    ddlDay.SelectedIndex = i - 1;
            }

            // The years run from 00 to the current one, which is chosen.
            for (i = 00; i <= now.Year - 2000; i++)
            {
                ddlYear.Items.Add(i.ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (now.Year - 2000 == i)
                    ddlYear.SelectedIndex = i;
            }

            // A mandatory reason is marked with "(*)" in its label; the check itself happens in
            // btnOk_OnClick.
            if (CurrentOpp.Reason.Mandatory)
                ((Label)CompletionDetailsPanel.Content.FindControl("lblReason")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON") + " (*):";
            else
                ((Label)CompletionDetailsPanel.Content.FindControl("lblReason")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_REASON") + ":";

            SelectionList ddlReason = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlReason");
            ddlReason.Items.Clear();
            // Status must be a numeric string here, because it is parsed as a short to fetch the
            // reasons allowed for that status.
            OptionList rList = oppAccess.GetReasonListForStatus(short.Parse(Status));
            foreach (Option t in rList)
            {
                ddlReason.Items.Add(new MobileListItem(t.DisplayValue, t.FieldValue));
            }

            if (CurrentOpp.CompletionComment.Mandatory)
                ((Label)CompletionDetailsPanel.Content.FindControl("lblComment")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_COMMENT") + " (*):";
            else
                ((Label)CompletionDetailsPanel.Content.FindControl("lblComment")).Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_COMMENT") + ":";

            // A browser reported as unknown or BlackBerry keeps the plain HTML text area; any
            // other browser keeps the multi-line input control; btnOk_OnClick reads the comment
            // from the same control by the same test.
            MobileCapabilities brow = (MobileCapabilities)Request.Browser;
            bool isBlackBerry = brow.Browser.ToUpper().Contains("UNKNOWN") || brow.Browser.ToUpper().Contains("BLACKBERRY");
            if (isBlackBerry)
                ((MiveNex.MultiLineInput)CompletionDetailsPanel.Content.FindControl("txtComment")).Visible = false;
            else
                ((HtmlTextArea)CompletionDetailsPanel.Content.FindControl("textareaComment")).Visible = false;
        }

        /// <summary>
        /// Fields are written into CurrentOpp in order, but nothing is saved until every check has
        /// passed; any failure shows a message and returns before the update.
        /// </summary>
        protected void btnOk_OnClick(Object sender, EventArgs e)
        {
            CurrentOpp.Status.Value = int.Parse(Status);

            Label lblError = (Label)CompletionDetailsPanel.Content.FindControl("errorLabel");

            if (Status == "3")
            {
                string sCurrencyFriendlyName = "", sCurrencyPrefix = "", sCorporateCurrencyPrefix = "";
                bool bCurrencyEnabled = GetCurrencyInfo(CurrentOpp.RevenueCurrencyKey.ToString(), ref sCurrencyFriendlyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);

                TextBox txtRevenue = (TextBox)CompletionDetailsPanel.Content.FindControl("txtRevenue");
                // The field name defaults to "unknown" so the error message still has a value if
                // fetching the localized name itself throws.
                string msgField = "unknown";
                String sValue;
                try
                {
                    msgField = m_StrMgr.GetString(-1, "GEN_TXT_OPP_REVENUE");
                    // The culture currency symbol, all spaces and both currency prefixes are
                    // removed before parsing in the current culture; for example, under an en-US
                    // culture "$1,200" becomes "1,200", which converts to 1200.
                    sValue = txtRevenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", "");
                    if (!String.IsNullOrEmpty(sCurrencyPrefix))
                        sValue = sValue.Replace(sCurrencyPrefix, "");
                    if (!String.IsNullOrEmpty(sCorporateCurrencyPrefix))
                        sValue = sValue.Replace(sCorporateCurrencyPrefix, "");
                    CurrentOpp.ActualRevenue.Value = System.Convert.ToDouble(sValue);
                }
                catch (Exception)
                {
                    lblError.Visible = true;
                    lblError.Text = String.Format(m_StrMgr.GetString(-1, "MSG_OPP_INVALID_VAL_ENTERED"), msgField);
                    return;
                }
            }
            else if (Status == "4")
            {
                SelectionList ddlLostTo = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlLostTo");
                // The selected competitor key is stored as given, including the empty value of the
                // blank first entry.
                CurrentOpp.LostTo.Value = ddlLostTo.Selection.Value;
            }

            // Completion Date
            // If no year is selected we generate an error, the way
            // the datetime is parsed so far that the month and day
            // fields are filled up automatically.
            SelectionList ddlMonth = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlMonth");
            SelectionList ddlDay = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlDay");
            SelectionList ddlYear = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlYear");

            string strDate;
            try
            {
                // The year item "05" becomes 2005, the month comes from the selected index plus
                // one, and the day from the item text; a day beyond the month's length makes the
                // DateTime constructor throw, which lands in the catch below.
                strDate = new DateTime(int.Parse("20" + ddlYear.Selection.Value), ddlMonth.SelectedIndex + 1, int.Parse(ddlDay.Selection.Value)).ToShortDateString();
                // The date passes through its short date string in the current culture before
                // being parsed into the stored date type.
                CurrentOpp.CloseDate.Value = MaxData.ParseStringToMxDateTime(strDate);
            }
            catch
            {
                lblError.Visible = true;
                lblError.Text = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_INVALID_DATE");
                return;
            }

            // Reason/Lost to
            SelectionList ddlReason = (SelectionList)CompletionDetailsPanel.Content.FindControl("ddlReason");
            // A reason whose stored value is "0" counts as missing when the reason field is
            // mandatory.
            if (CurrentOpp.Reason.Mandatory && ddlReason.Selection.Value == "0")
            {
                lblError.Visible = true;
                lblError.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                return;
            }

            // The reason value must be numeric, since it is parsed as an int.
            CurrentOpp.Reason.Value = int.Parse(ddlReason.Selection.Value);

            // Completion Comment
            string strComment = "";
            MobileCapabilities brow = (MobileCapabilities)Request.Browser;
            bool isBlackBerry = brow.Browser.ToUpper().Contains("UNKNOWN") || brow.Browser.ToUpper().Contains("BLACKBERRY");
            if (isBlackBerry)
                strComment = ((HtmlTextArea)CompletionDetailsPanel.Content.FindControl("textareaComment")).Value;
            else
                strComment = ((MiveNex.MultiLineInput)CompletionDetailsPanel.Content.FindControl("txtComment")).TextValue;

            if (CurrentOpp.CompletionComment.Mandatory && String.IsNullOrEmpty(strComment))
            {
                lblError.Visible = true;
                lblError.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                return;
            }
            // A comment longer than the field's maximum is cut to fit instead of rejected; with a
            // maximum of 255, a 300-character comment keeps its first 255 characters.
            if (strComment.Length > CurrentOpp.CompletionComment.MaximumCharacters)
                CurrentOpp.CompletionComment.Value = strComment.Substring(0, CurrentOpp.CompletionComment.MaximumCharacters);
            else
                CurrentOpp.CompletionComment.Value = strComment;


            // The save happens only after every check above has passed, so an error leaves the
            // stored opportunity unchanged.
            oppAccess.Update(CurrentOpp);

            RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
        }

        /// <summary>
        /// Resets all three outputs to empty, then returns false when no corporate currency key is
        /// set, leaving them empty. Otherwise an empty currency key falls back to the corporate
        /// key. The friendly name comes from the first option with a matching value in the revenue
        /// currency option list, and each prefix is read for its own key.
        /// </summary>
        private bool GetCurrencyInfo(string sCurrencyKey, ref string sCurrencyFriendlyName, ref string sCurrencyPrefix, ref string sCorporateCurrencyPrefix)
        {
            bool bReturn = true;

            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";

            string sCurr = sCurrencyKey;
            string curAbCorpCurrKey = oppAccess.ReadCorporateCurrencyKey();
            if (0 < curAbCorpCurrKey.Length)
            {
                if (sCurr.Length == 0)
                    sCurr = curAbCorpCurrKey.ToString();
                // These locals shadow the page's abMaster field and build a fresh option access
                // for the currency option list.
                AddressBookMaster abMaster = SessionManagement.ABMaster (this);
                String loginString = SessionManagement.LoginString (this);
                Valraria.Data.OptionList oList = MaxData.ReadOptionList (this, abMaster.CreateOptionAccess (loginString), new Valraria.Data.Opportunity().RevenueCurrencyKey);
                foreach (Option item in oList)
                {
                    if (item.FieldValue.CompareTo(sCurr) == 0)
                    {
                        sCurrencyFriendlyName = item.DisplayValue.ToString();
                        break;
                    }
                }
                sCurrencyPrefix = oppAccess.ReadCurrencyPrefix(sCurr);
                sCorporateCurrencyPrefix = oppAccess.ReadCurrencyPrefix(curAbCorpCurrKey);
            }
            else
            {
                // Corp currency is not defined. Disable the currency change function
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Nothing is written back; the substitution links are cleared and the user returns to the
        /// same opportunity's details.
        /// </summary>
        protected void btnCancel_OnClick(Object sender, EventArgs e)
        {
            // Clear subst because user cancelled the operation
            BackLinkManagement.ClearSubst(this);
            RedirectToMobilePage(UrlManagement.OppDetailsUrl(CurrentKey));
        }

        /// <summary>
        /// The empty component initialization runs before the base page initialization.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
