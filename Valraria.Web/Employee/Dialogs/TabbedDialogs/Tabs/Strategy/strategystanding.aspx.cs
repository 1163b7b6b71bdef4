/*
 * Serves a dialog page that adds or edits one standing, a name and a whole-number score, under a
 * parent that is either an opportunity role or a success factor. OnInit takes the string resource
 * manager from session and wires the OK click, then Page_Load localizes the text, resolves the
 * parent from the query string and, on first load only, fills the boxes from the standing found by
 * key or from a new standing. On OK the input is checked and written into the standings list kept
 * in session, by appending or by updating in place, and the client script ok() is sent back.
 */
#pragma warning disable 1591

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy {
    
    
    /// <summary>
    /// StrategyStanding class.
    /// </summary>
    public class StrategyStanding : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Title control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Title;
        
        /// <summary>
        /// ParentNameLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label ParentNameLabel;
        
        /// <summary>
        /// ParentName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox ParentName;
        
        /// <summary>
        /// StandingName control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox StandingName;
        
        /// <summary>
        /// StandingScore control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox StandingScore;
        
        /// <summary>
        /// OkButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button OkButton;
        
        /// <summary>
        /// CancelButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button CancelButton;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Taken from session in OnInit, which runs before Page_Load and the click handler, so
        /// every localized lookup depends on it being set there first.
        /// </summary>
        private global::Valraria.Administrator.StrResourceMgr m_StrResMgr;
        
        /// <summary>
        /// DefineParent sets only one of this and CurrentSuccessFactor, and GetParentName checks
        /// this one first.
        /// </summary>
        private global::Valraria.Data.OpportunityRole CurrentRole;
        
        private global::Valraria.Data.OpportunitySuccessFactor CurrentSuccessFactor;
        
        private global::Valraria.Data.OpportunityStanding CurrentStanding;
        
        private string ParentKey;
        
        private string StandingKey;
        
        protected string interfaceStringStandingDetails = "";
        
        protected string interfaceStringStanding = "";
        
        protected string interfaceStringScore = "";
        
        /// <summary>
        /// Starts as "edit" on each request and becomes "add" only in Page_Load, which runs before
        /// OkButton_Click, so the handler sees the mode of the current request.
        /// </summary>
        private string CurrentMode = "edit";
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected new global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public StrategyStanding() {
        }
        
        /// <summary>
        /// The three interface strings are protected so the page markup can render them, while the
        /// button captions are set on the controls directly.
        /// </summary>
        private void SetInterfaceStrings() {
            interfaceStringStandingDetails = m_StrResMgr.GetString(-1, "MSG_STGY_STANDING_DETAILS");
            interfaceStringStanding = m_StrResMgr.GetString(-1, "GEN_STGY_STANDING");
            interfaceStringScore = m_StrResMgr.GetString(-1, "GEN_STGY_SCORE");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            SetInterfaceStrings();
            Response.Cache.SetCacheability(global::System.Web.HttpCacheability.NoCache);
            // The value comes from the query string, so it is HTML-encoded before display; the
            // literals "role" and "success factor" in any letter case are swapped for localized
            // text.
            string parentName = Server.HtmlEncode(Request.QueryString["parentName"]);
            if (parentName.ToUpper() == "ROLE") {
                parentName = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
            }
            if (parentName.ToUpper() == "SUCCESS FACTOR") {
                parentName = m_StrResMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR");
            }
            ParentNameLabel.Text = parentName;
            DefineParent(Request.QueryString["parentKey"]);
            // Mode is read on postbacks too, not only on first load, because OkButton_Click relies
            // on CurrentMode.
            if (Request["mode"] == "add") {
                CurrentMode = "add";
                Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_STANDING");
            } else {
                Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_STANDING");
            }
            // Filling the boxes only on first load keeps the user's typed values from being
            // overwritten when OK posts back.
            if (!IsPostBack) {
                ParentName.Text = GetParentName();
                if (CurrentMode != "add") {
                    StandingKey = Request["key"];
                    CurrentStanding = StrategySession.GetStandingByKey(this, StandingKey);
                } else {
                    CurrentStanding = new global::Valraria.Data.OpportunityStanding();
                    CurrentStanding.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                }
                StandingName.Text = CurrentStanding.Name.Value;
                StandingName.MaxLength = CurrentStanding.Name.MaximumCharacters;
                // The score is shown in the portal's culture format.
                StandingScore.Text = CurrentStanding.Score.ToFriendlyString(global::Valraria.Employee.MaxData.GetPortalCultureString(this));
            }
            CancelButton.Attributes.Add("onclick", "cancel()");
        }
        
        /// <summary>
        /// The key is stored, and the parent object is fetched from the strategy session by the
        /// key's object type.
        /// </summary>
        private void DefineParent(string pKey) {
            ParentKey = pKey;
            // A role's key is looked up as a role. Every other key is treated as a
            // success factor.
            if (global::Valraria.Employee.ObjectType.GetObjectType(pKey) == global::Valraria.Employee.ObjectType.OpportunityRole) {
                CurrentRole = StrategySession.GetRoleByKey(this, pKey);
                return;
            }
            CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey(this, pKey);
        }
        
        /// <summary>
        /// Assumes DefineParent ran earlier in the same request.
        /// </summary>
        private string GetParentName() {
            if (CurrentRole != null) {
                return CurrentRole.Name.Value;
            }
            return CurrentSuccessFactor.Name.Value;
        }
        
        protected override void OnInit(global::System.EventArgs e) {
            m_StrResMgr = (global::Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            // The click handler is attached before base.OnInit.
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            OkButton.Click += new global::System.EventHandler(OkButton_Click);
        }
        
        private void OkButton_Click(object sender, global::System.EventArgs e) {
            global::Valraria.Data.OpportunityStanding newStanding = new global::Valraria.Data.OpportunityStanding();
            newStanding.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            string message = "";
            // Re-read here because StandingKey is set in Page_Load only on first load and fields
            // do not carry over between requests.
            StandingKey = Request["key"];
            // A name that is empty or only whitespace shows an alert and returns, leaving the
            // session list unchanged.
            if (StandingName.Text.Trim() == "") {
                message = m_StrResMgr.GetString(-1, "MSG_STGY_BLANK_STANDING_NAME");
                global::Valraria.Employee.SessionVars.Alert(this, message);
                return;
            }
            newStanding.Name.Value = StandingName.Text;
            try {
                // Any parse failure, such as "12a", an empty box or a value beyond int range like
                // "99999999999", falls into the catch, alerts and returns.
                newStanding.Score.Value = int.Parse(StandingScore.Text);
            } catch {
                message = m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_SCORE");
                global::Valraria.Employee.SessionVars.Alert(this, message);
                return;
            }
            // The list taken from session is changed in place and is not assigned back to session.
            global::Valraria.Data.OpportunityStandingList standings = (global::Valraria.Data.OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
            if (CurrentMode == "add") {
                standings.Add(newStanding);
            } else {
                // Every entry whose key matches gets the new name and score; if none matches,
                // nothing changes but ok() is still sent.
                foreach (global::Valraria.Data.OpportunityStanding standing in standings) {
                    if (standing.Key == StandingKey) {
                        standing.Name.Value = newStanding.Name.Value;
                        standing.Score.Value = newStanding.Score.Value;
                    }
                }
            }
            // Adds a script block calling the client-side ok() to the response, which happens only
            // after both checks pass.
            this.Controls.Add(new global::System.Web.UI.LiteralControl(global::Valraria.Employee.SessionVars.ScriptEnclose("ok()")));
        }
    }
}


#pragma warning restore 1591
