/*
 * Collects opportunity search criteria (team leader, partner and close-date range) in a dialog
 * page, turns them into one search expression and stores it in session under "_opp_searchstring".
 * Page_Load checks the login and takes the address-book master from session, and on the first
 * request LoadForm fills the leader list. The partner picker puts a key into a hidden field, and
 * PartnerPicker_Click resolves that key to a displayed name. OkButton_Click rebuilds SearchString
 * from empty through AddToSearch and AddRangeToSearch, which join terms with AND, then closes the
 * dialog with "1".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Data;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.OpportunityRelated
{
    /// <summary>
    /// Implements IRequiresSessionState so the page can read the master and string manager from
    /// session and write the finished search string back.
    /// </summary>
    public class SearchCommonFields : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Read as the partner's key; the literal "undefined" is treated the same as no value.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HiddenFieldPartner;
        protected System.Web.UI.WebControls.DropDownList FieldLeader;
        protected System.Web.UI.WebControls.TextBox FieldPartner;
        protected System.Web.UI.WebControls.Button PartnerPicker;
        protected Valraria.Web.UI.MaxDatePicker FieldCloseDateFrom;
        protected Valraria.Web.UI.MaxDatePicker FieldCloseDateTo;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Set only by SetInterfaceStrings during OnInit; OkButton_Click also uses it for its
        /// localized error messages.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        private string LoginString;
        private AddressBookMaster Master;

        /// <summary>
        /// Built up term by term; the helpers compare it with string.Empty to decide whether a new
        /// term starts the expression or is AND-ed onto it.
        /// </summary>
        private string SearchString;

        /// <summary>
        /// These start empty and stay empty when no string manager is in session.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringOpptInfo = "";
        protected string interfaceStringLeader = "";
        protected string interfaecStringPartner = "";
        protected string interfaceStringDateRange = "";
        protected string interfaceStringFrom = "";
        protected string interfaceStringTo = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }


        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }


        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            if (m_StrResMgr == null)
            {
                return;
            }

            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_FLD_DIALOG_TITLE");

            interfaceStringOpptInfo = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_OPPT_INFO");

            interfaceStringLeader = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_LEADER");

            interfaecStringPartner = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_PARTNER");

            interfaceStringDateRange = m_StrResMgr.GetString(-1, "GEN_SEARCH_COMM_DATE_RANGE");

            interfaceStringFrom = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_FROM");

            interfaceStringTo = m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_TO");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");

            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Evaluates the page's binding expressions so the interface strings set above appear
            // in the markup.
            DataBind();
        }


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Turns off caching so each opening of the dialog reaches the server.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            try
            {
                // Check Login
                LoginString = UserAccess.CheckLogin(this);

                // Create master object
                Master = (AddressBookMaster)Session["maxAb"];
            }

            catch
            {
                // Runs when the login check or session lookup throws: the page returns
                // 'sessionexpired' to the opener and closes itself, and the return skips the
                // remaining setup.
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                return;
            }


            // Cancel works only on the client; returning false stops the postback.
            CancelButton.Attributes.Add("onclick", "window.returnValue='0';window_close('0');return false;");

            // The button posts back only when callPartnerPicker returns a value that does not
            // cancel the click.
            PartnerPicker.Attributes.Add("onclick", "return callPartnerPicker()");


            // Load Form
            if (IsPostBack == false)
            {
                // Only on the first request; on postbacks the list items come back from view
                // state, which keeps the user's selection.
                LoadForm();
            }
        }


        private void LoadForm()
        {
            // Load Team Leader
            Valraria.Data.UserAccess ua = Master.CreateUserAccess(LoginString);
            UserList users = ua.ReadPegboardUsersList();

            FieldLeader.DataSource = users;
            FieldLeader.DataTextField = "DisplayName";
            FieldLeader.DataValueField = "Key";
            // The blank item is inserted after binding so it sits at index 0 and is selected by
            // default; its empty value means no leader filter in OkButton_Click.
            FieldLeader.DataBind();

            // Default blank item
            FieldLeader.Items.Insert(0, new ListItem(String.Empty, String.Empty));
        }


        private void PartnerPicker_Click(object sender, System.EventArgs e)
        {
            // Reload partner from hidden and UI
            string strKey = HiddenFieldPartner.Value;

            // Empty keys and "undefined" are skipped, so the partner name is left as it is.
            if (!MaxData.IsNullOrIsEmpty(strKey) && strKey != "undefined")
            {
                // Runs the same login and session check as Page_Load, with the same
                // session-expired response on failure.
                try
                {
                    // Check Login
                    LoginString = UserAccess.CheckLogin(this);

                    // Create master object
                    Master = (AddressBookMaster)Session["maxAb"];
                }

                catch
                {
                    Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
                    return;
                }

                AbEntryAccess ABEA = Master.CreateAbEntryAccess(LoginString);
                AbEntry ab = MaxData.getEntryByKey(ABEA, strKey);

                // Shows the resolved entry's full name; the key itself stays in the hidden field
                // for the search.
                FieldPartner.Text = ab.FullName.Value;
            }
        }


        private void OkButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reset SearchString
                SearchString = string.Empty;

                // TeamLeader
                if (FieldLeader.SelectedValue != string.Empty)
                {
                    // For example, a selected leader key K gives the term EQ("TeamLeader", K).
                    AddToSearch("TeamLeader", FieldLeader.SelectedValue);
                }

                // Partner
                if (HiddenFieldPartner.Value != string.Empty && HiddenFieldPartner.Value != "undefined")
                {
                    AddToSearch("PartnerKey", HiddenFieldPartner.Value);
                }

                // Close Date
                if ((FieldCloseDateFrom.Text == string.Empty && FieldCloseDateTo.Text != string.Empty) || (FieldCloseDateFrom.Text != string.Empty && FieldCloseDateTo.Text == string.Empty))
                {
                    // Filling in only one of the two dates is rejected before any parsing.
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_FROM_TO_DATE"));
                }

                // Both ends default to today; if neither date is entered no CloseDate range is
                // added below.
                DateTime dateCloseFrom = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);
                // Built from today's ticks with an unspecified kind; a default is used only when
                // its own field is blank.
                DateTime dateCloseTo = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);

                if (FieldCloseDateFrom.Text.Trim() != String.Empty)
                {
                    try
                    {
                        // DateTime.Parse follows the server's current culture; any parse failure
                        // is replaced by a localized message.
                        dateCloseFrom = DateTime.Parse(FieldCloseDateFrom.Text.Trim());
                    }
                    catch
                    {
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_FROM_DATE"));
                    }
                }

                if (FieldCloseDateTo.Text.Trim() != String.Empty)
                {
                    try
                    {
                        dateCloseTo = DateTime.Parse(FieldCloseDateTo.Text.Trim());
                    }
                    catch
                    {
                        throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_TO_DATE"));
                    }
                }

                // Both fields left blank add no range; equal dates search that one day.
                if (dateCloseTo.Ticks < dateCloseFrom.Ticks)
                {
                    // A From date later than the To date is rejected; equal dates pass.
                    throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_INVALID_DATE_ORDER"));
                }
                else if (FieldCloseDateFrom.Text.Trim() != String.Empty || FieldCloseDateTo.Text.Trim() != String.Empty)
                {
                    // The earlier one-sided check means both dates are filled in by this point.
                    AddRangeToSearch("CloseDate", dateCloseFrom, dateCloseTo);
                }

                // Written only when every step succeeded; an error leaves the previous session
                // value unchanged.
                Session["_opp_searchstring"] = SearchString;

                StaticClasses.JavaScript.CloseWindow(this, "1");
            }
            catch (Exception ex)
            {
                // Every validation failure ends here as an alert prefixed with "Error: ", and the
                // dialog stays open.
                SessionVars.Alert(this, "Error: " + ex.Message);
            }
        }


        /// <summary>
        /// With a leader and a partner, the calls give AND(EQ("TeamLeader", leader),
        /// EQ("PartnerKey", key)), in the order OkButton_Click adds them.
        /// </summary>
        private void AddToSearch(String FieldName, String SearchValue)
        {
            String strCurrentSearch = string.Empty;

            strCurrentSearch = Valraria.Employee.Search.EQ(FieldName, SearchValue);

            if (SearchString == string.Empty)
            {
                SearchString = strCurrentSearch;
            }
            else
            {
                SearchString = Valraria.Employee.Search.AND(SearchString, strCurrentSearch);
            }

        }


        private void AddRangeToSearch(String FieldName, DateTime DateFrom, DateTime DateTo)
        {
            String strCurrentSearch = string.Empty;

            // Both DateTime values are converted with ParseDateTimeToMxDate before being passed to
            // RANGE.
            strCurrentSearch = Valraria.Employee.Search.RANGE(FieldName, MaxData.ParseDateTimeToMxDate(DateFrom), MaxData.ParseDateTimeToMxDate(DateTo));

            if (SearchString == string.Empty)
            {
                SearchString = strCurrentSearch;
            }
            else
            {
                // A range added after the equality terms becomes the last operand of the AND
                // chain.
                SearchString = Valraria.Employee.Search.AND(SearchString, strCurrentSearch);
            }
        }


        override protected void OnInit(EventArgs e)
        {
            // Runs before InitializeComponent and base.OnInit, so the localized labels and button
            // text are in place before any load or event code runs. If the string manager is
            // missing from session, the strings are left blank.
            SetInterfaceStrings();
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.PartnerPicker.Click += new System.EventHandler(this.PartnerPicker_Click);
        }
    }
}
