/*
 * Serves a dialog page that adds a new step to, or edits an existing step of, the opportunity
 * strategy held in session. OnInit loads the localized strings from the session string resource
 * manager before anything else, because SetStep and PopulateForm also read that manager. Each
 * request then runs SetStep, which picks add or modify mode from the query string and registers
 * the chosen step through StrategySession. PopulateForm fills the controls only on the first
 * request, turning stored seconds into a unit and an amount via GetEffortUnitType. On OK the
 * handler validates and writes fields back, appends the step in add mode, and closes the window
 * with a script that hands the step key to the opener.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy {
    
    
    /// <summary>
    /// Implements IRequiresSessionState because every path reads the strategy, the string resource
    /// manager or the address book key from Session.
    /// </summary>
    public class StrategyStep : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl Title;
        
        protected System.Web.UI.WebControls.TextBox StepName;
        
        protected System.Web.UI.WebControls.TextBox StepGoal;
        
        protected global::Valraria.Web.UI.MaxDatePicker StepStartDate;
        
        protected System.Web.UI.WebControls.TextBox StepStatus;
        
        protected System.Web.UI.WebControls.TextBox StepCost;
        
        protected System.Web.UI.WebControls.TextBox StepEffort;
        
        protected System.Web.UI.WebControls.DropDownList StepEffortUnit;
        
        protected System.Web.UI.WebControls.TextBox StepDuration;
        
        protected System.Web.UI.WebControls.DropDownList StepDurationUnit;
        
        protected System.Web.UI.WebControls.TextBox Comments;
        
        protected System.Web.UI.WebControls.Label lblRequiredFld;
        
        protected global::Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnSpellDiv;
        
        protected System.Web.UI.WebControls.Button OkButton;
        
        protected System.Web.UI.WebControls.Button CloseButton;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Taken from Session in SetInterfaceStrings; SetStep, PopulateForm and OkButton_Click all
        /// use it, so it must be loaded before any of them runs.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Localized captions filled by SetInterfaceStrings during OnInit; they stay empty strings
        /// until then.
        /// </summary>
        protected string interfaceStringDetails = "";
        
        protected string interfaceStringName = "";
        
        protected string interfaceStringGoal = "";
        
        protected string interfaceStartDateStatus = "";
        
        protected string interfaceStringStartDate = "";
        
        protected string interfaceStringStatus = "";
        
        protected string interfaceStringCostEffortDuration = "";
        
        protected string interfaceStringCost = "";
        
        protected string interfaceStringEffort = "";
        
        protected string interfaceStringDuration = "";
        
        protected string interfaceStringComments = "";
        
        /// <summary>
        /// Holds a Modes value as an int; SetStep sets it on every request, defaulting to Modify
        /// unless the query string mode is exactly "add".
        /// </summary>
        private int CurrentMode;
        
        /// <summary>
        /// Null means there is no strategy in session or no matching step, which makes the page
        /// close itself.
        /// </summary>
        private Valraria.Data.OpportunityStep CurrentStep;
        
        private Valraria.Data.OpportunityStrategy CurrentStrategy;
        
        private void SetInterfaceStrings() {
            this.m_StrResMgr = ((Valraria.Administrator.StrResourceMgr)(this.Session["StringResourceManager"]));
            this.interfaceStringDetails = this.m_StrResMgr.GetString(-1, "GEN_STGY_STEP_DETAILS");
            // The asterisk marks the name as required, matching the asterisk put before the
            // required-field label.
            this.interfaceStringName = ("*" + this.m_StrResMgr.GetString(-1, "GEN_STGY_NAME"));
            this.interfaceStringGoal = this.m_StrResMgr.GetString(-1, "GEN_STGY_GOAL");
            this.interfaceStartDateStatus = this.m_StrResMgr.GetString(-1, "GEN_STGY_START_DATE_STATUS");
            this.interfaceStringStartDate = this.m_StrResMgr.GetString(-1, "FLD_STGY_START_DATE");
            this.interfaceStringStatus = this.m_StrResMgr.GetString(-1, "GEN_STGY_STATUS");
            this.interfaceStringCostEffortDuration = this.m_StrResMgr.GetString(-1, "GEN_STGY_COST_EFFORT_DURATION");
            this.interfaceStringCost = this.m_StrResMgr.GetString(-1, "GEN_STGY_COST");
            this.interfaceStringEffort = this.m_StrResMgr.GetString(-1, "GEN_STGY_EFFORT");
            this.interfaceStringDuration = this.m_StrResMgr.GetString(-1, "GEN_STGY_DURATION");
            this.interfaceStringComments = this.m_StrResMgr.GetString(-1, "GEN_STGY_COMMENTS");
            this.lblRequiredFld.Text = ("*" + this.m_StrResMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD"));
            this.OkButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.CloseButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // Caching is turned off so the browser requests the dialog again each time instead of
            // showing a stored copy.
            this.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            this.SetStep();
            if ((this.CurrentStep == null)) {
                this.Controls.Add(new System.Web.UI.LiteralControl("<script language=javascript> window_close(); </script>"));
                return;
            }
            // Controls are filled only on the first request; on postback they keep the user's
            // input, which OkButton_Click then reads.
            if ((this.IsPostBack != true)) {
                this.PopulateForm();
            }
            // OK is disabled unless StrategySession reports full rights for the current user,
            // while Close stays usable.
            this.OkButton.Enabled = Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.DoesCurrentUserHaveFullRights(this);
        }
        
        /// <summary>
        /// Leaves CurrentStep null when there is no strategy in session, or in modify mode when the
        /// key is missing or unknown. Page_Load and the OK handler then close the window.
        /// </summary>
        private void SetStep() {
            this.CurrentStep = null;
            if ((this.Session["___strat__CurrentStrategy"] == null)) {
                return;
            }
            this.CurrentStrategy = ((Valraria.Data.OpportunityStrategy)(this.Session["___strat__CurrentStrategy"]));
            // Any mode value other than "add", including none, means Modify.
            this.CurrentMode = ((int)(Modes.Modify));
            if ((this.Request.QueryString["mode"] == "add")) {
                this.CurrentMode = ((int)(Modes.Add));
            }
            if ((this.CurrentMode == ((int)(Modes.Modify)))) {
                this.Title.InnerText = this.m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_STEP");
                string stepKey = this.Request.QueryString["key"];
                if ((stepKey == null)) {
                    return;
                }
                this.CurrentStep = Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.GetStepByKey(this, stepKey);
                if ((this.CurrentStep == null)) {
                    return;
                }
            }
            else {
                this.Title.InnerText = this.m_StrResMgr.GetString(-1, "GEN_STGY_ADD_STEP");
                // In add mode a fresh step is made on every request, postbacks included, and its
                // field labels come from the current address book key in session.
                this.CurrentStep = new Valraria.Data.OpportunityStep();
                this.CurrentStep.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
            }
            // Reached only with a non-null CurrentStep, which is recorded as the current step in
            // StrategySession.
            Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.SetCurrentStep(this, this.CurrentStep);
        }
        
        private void PopulateForm() {
            this.StepName.Text = this.CurrentStep.Name.Value;
            this.StepName.MaxLength = this.CurrentStep.Name.MaximumCharacters;
            this.StepGoal.Text = this.CurrentStep.Description.Value;
            this.StepGoal.MaxLength = this.CurrentStep.Description.MaximumCharacters;
            this.StepStartDate.Text = Valraria.Employee.MaxData.ParseMxDateToDate(this.CurrentStep.StartDate);
            // Cost is shown in the current culture's currency format.
            this.StepCost.Text = this.CurrentStep.Cost.Value.ToString("C");
            this.StepEffort.Text = this.CurrentStep.EffortSeconds.Value.ToString();
            this.StepEffortUnit.Items.Clear();
            this.StepEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
            this.StepEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_HOURS"), "3600"));
            this.StepEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_DAYS"), "86400"));
            this.StepEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_WEEKS"), "604800"));
            this.StepEffortUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_MONTHS"), "2419200"));
            // GetEffortUnitType picks the largest listed unit the seconds reach; e.g. 7200 seconds
            // gives 3600, selects Hours, and the box shows 7200 / 3600 = 2. Zero or unparsable
            // text gives "1", which no effort item carries, so no unit is selected and the raw
            // seconds stay shown.
            System.Web.UI.WebControls.ListItem unit = this.StepEffortUnit.Items.FindByValue(this.GetEffortUnitType(this.StepEffort.Text));
            if ((unit != null)) {
                unit.Selected = true;
                this.StepEffort.Text = (this.CurrentStep.EffortSeconds.Value / System.Convert.ToDouble(this.GetEffortUnitType(this.StepEffort.Text))).ToString("0.##");
            }
            this.StepDuration.Text = this.CurrentStep.DurationSeconds.Value.ToString();
            this.StepDurationUnit.Items.Clear();
            // The blank duration entry carries "1", so saving with no unit chosen stores the
            // entered figure as seconds.
            this.StepDurationUnit.Items.Add(new System.Web.UI.WebControls.ListItem("", "1"));
            this.StepDurationUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_DAYS"), "86400"));
            this.StepDurationUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_WEEKS"), "604800"));
            this.StepDurationUnit.Items.Add(new System.Web.UI.WebControls.ListItem(this.m_StrResMgr.GetString(-1, "MNU_STGY_MONTHS"), "2419200"));
            // Duration has no hours item, so values under a day, e.g. 7200, match nothing and stay
            // as seconds under the blank item; 90000 selects Days and shows 1.04, which saving
            // turns back into 1.04 × 86400 = 89856 seconds.
            unit = this.StepDurationUnit.Items.FindByValue(this.GetEffortUnitType(this.StepDuration.Text));
            if ((unit != null)) {
                unit.Selected = true;
                this.StepDuration.Text = (this.CurrentStep.DurationSeconds.Value / System.Convert.ToDouble(this.GetEffortUnitType(this.StepDuration.Text))).ToString("0.##");
            }
        }
        
        protected override void OnInit(System.EventArgs e) {
            // Strings are set first because SetStep and PopulateForm use m_StrResMgr, and the
            // button captions are set here as well.
            this.SetInterfaceStrings();

            this.InitializeComponent();
            base.OnInit(e);
        }
        
        #region Web Form Designer generated code
        
        private void InitializeComponent() {
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        }
        #endregion
        
        private void CloseButton_Click(object sender, System.EventArgs e) {
            // Closes the dialog without writing anything from the form to the step.
            this.Controls.Add(new System.Web.UI.LiteralControl("<script language=javascript> window_close(); </script>"));
        }
        
        private void OkButton_Click(object sender, System.EventArgs e) {
            // Page_Load has normally set CurrentStep already; this retries SetStep and closes the
            // window if there is still no step.
            if ((this.CurrentStep == null)) {
                this.SetStep();
            }
            if ((this.CurrentStep == null)) {
                this.Controls.Add(new System.Web.UI.LiteralControl("<script language=javascript> window_close(); </script>"));
                return;
            }
            // Name is checked first; each failed check shows an alert and returns with the dialog
            // left open.
            if ((this.StepName.Text.Trim() == "")) {
                Valraria.Employee.SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_STGY_BLANK_STEP_NAME"));
                return;
            }
            System.DateTime dt;
            try {
                // DateTime.Parse uses the current culture; any parse or conversion exception is
                // reported as an invalid date.
                dt = System.DateTime.Parse(this.StepStartDate.Text);
                // The step is written field by field as checks pass, so a later failed duration
                // check leaves the new start date, name and goal already set on CurrentStep.
                this.CurrentStep.StartDate.Value = Valraria.Employee.MaxData.ParseDateTimeToMxDateTime(dt);
            }
            catch (System.Exception ) {
                Valraria.Employee.SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DATE"));
                return;
            }
            this.CurrentStep.Name.Value = this.StepName.Text;
            this.CurrentStep.Description.Value = this.StepGoal.Text;
            // A blank duration gets its own message only when the field is mandatory.
            if (((this.StepDuration.Text.Trim() == string.Empty) 
                        && (this.CurrentStep.DurationSeconds.Mandatory == true))) {
                Valraria.Employee.SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_STGY_MANDATORY_DURATION_FLD"));
                return;
            }
            double val;
            int mul;
            try {
                val = double.Parse(this.StepDuration.Text);
                mul = int.Parse(this.StepDurationUnit.SelectedValue);
                // Amount times unit seconds, truncated to int; e.g. 2.5 with Weeks (604800) stores
                // 1512000. The blank unit carries 1, so its amount is taken as seconds.
                this.CurrentStep.DurationSeconds.Value = ((int)((val * mul)));
            }
            catch (System.Exception ) {
                Valraria.Employee.SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_DURATION_FLD"));
                return;
            }
            // Only steps made in add mode are appended to the strategy's Steps.
            if ((this.CurrentMode == ((int)(Modes.Add)))) {
                this.CurrentStrategy.Steps.Add(this.CurrentStep);
            }
            // Writes the step key into the opener's CurrentFocusKey field, sets returnValue to '1'
            // and closes; dialogArguments covers a modal dialog and opener a popup window.
            string newStepScript = "var p = window.dialogArguments || window.opener; p.document.getElementById(\'CurrentFocus" +
                "Key\').value=\'{0}\';window.returnValue = \'1\'; window.close();";
            newStepScript = string.Format(newStepScript, CurrentStep.Key);
            this.Controls.Add(new System.Web.UI.LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose(newStepScript)));
        }
        
        /// <summary>
        /// Maps a seconds count to a unit, as seconds text. Unparsable or zero input gives "1".
        /// Below 86400 gives 3600, below 604800 gives 86400, below 2419200 gives 604800, and
        /// anything larger gives 2419200. E.g. 172800 is below 604800, so it returns 86400 (days).
        /// Negative values fall under the first bound and give 3600.
        /// </summary>
        public string GetEffortUnitType(string sunits) {
            int iunits;
            try {
                iunits = int.Parse(sunits);
            }
            catch (System.Exception ) {
                return "1";
            }
            if ((iunits == 0)) {
                return "1";
            }
            else {
                if ((iunits < 86400)) {
                    return string.Format("{0}", 3600);
                }
                else {
                    if ((iunits < 604800)) {
                        return string.Format("{0}", 86400);
                    }
                    else {
                        if ((iunits < 2419200)) {
                            return string.Format("{0}", 604800);
                        }
                        else {
                            return string.Format("{0}", 2419200);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Stored in CurrentMode as int values, so comparisons cast each member to int.
        /// </summary>
        private enum Modes {
            
            Add = 0,
            
            Modify = 1,
        }
    }
}
