/*
 * Shows and changes the strategy attached to an opportunity inside one tab of a tabbed dialog.
 * Each request checks the login, reads the address book master and user from session, builds
 * opportunity and option access objects, reads the query string and resolves the opportunity from
 * a session cache or the database. On the first load LoadCurrentStrategy fills the drop-down, and
 * AssignButtons sets the details button, schedule button and selector and writes the selection
 * back to the parent frame. On postbacks the selection and schedule handlers update the same
 * session entries and rerun AssignButtons and RefreshStratViewIFrame. Session keys prefixed
 * "___strat__", "vs_CurrentStrategyKey" and "isCurrentOpportunityScheduled" carry the strategy
 * state between requests.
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
using System.Data.SqlClient;
using System.Collections.Generic;
using Valraria.Data;
using Valraria.Employee;


namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Strategy for Opportunity  Dialog tab page
    /// </summary>
    public partial class Strategies : System.Web.UI.Page
    {
        public Strategies()
        {
      
        }
       
        #region interface strings here
        /// <summary>
        /// Filled by SetInterfaceStrings during OnInit, before the DataBind call there.
        /// </summary>
        protected string interfaceStringTitle = "";          //GEN_STGY_TAB_TITLE
        protected string interfaceStringTemplate = "";          //GEN_STGY_TEMP
        protected string interfaceStringTempDetails = "";       //GEN_STGY_TEMP_DETAILS
        #endregion
        /// <summary>
        /// List value of the "(not using a strategy)" entry, and the value CurrentStrategyKey is
        /// reset to when nothing is chosen; it is also compared against the opportunity's Strategy
        /// value.
        /// </summary>
        private const string NO_STRATEGY = "";
        /// <summary>
        /// Value of the blank top entry that LoadSelectorWitAllAvailableStrategies adds only in GE
        /// mode; IsStrategySelected treats it as no selection.
        /// </summary>
        private const string GE_DO_NOT_MODIFY = "GE_DO_NOT_MODIFY";
        private const string STR_NOT_USING_A_STRATEGY = "(not using a strategy)";

        /// <summary>
        /// Taken from session in OnInit, so LoadCurrentStrategy and both event handlers can fetch
        /// the GEN_TXT_SCHEDULED suffix through it.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected System.Web.UI.WebControls.Label SelectorLabel;
        protected System.Web.UI.WebControls.DropDownList StratsSelector;
        protected System.Web.UI.WebControls.Button DetailsButton;
        protected System.Web.UI.WebControls.Button ScheduleButton;
        protected System.Web.UI.HtmlControls.HtmlForm StrategiesIFrameForm;

        /// <summary>
        /// These fields are rebuilt in Page_Load on every request and hold nothing between
        /// requests.
        /// </summary>
        private string LoginString;
        private Valraria.Data.AddressBookMaster Master;
        private Valraria.Data.User CurrentUser;
        private string CurrentKey;
        private string CurrentMode;
        private Opportunity CurrentOpp;
        private OpportunityAccess oppAccess;
        private OptionAccess optAccess;
        /// <summary>
        /// Starts as the "currentstrategykey" query value; when the opportunity already has a
        /// strategy, LoadCurrentStrategy overwrites it with that strategy's key.
        /// </summary>
        private string SavedStrategyKey;
        private string OriginalStrategyKey = "";
        /// <summary>
        /// True only when the "isscheduled" query value is exactly "1".
        /// </summary>
        private bool SavedIsScheduled;
        private bool GEMode;

        /// <summary>
        /// Sets the interface strings.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // The manager is cast straight from session; every lookup below goes through it.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            interfaceStringTitle = m_StrResMgr.GetString(-1, "GEN_STGY_TAB_TITLE");
            interfaceStringTemplate = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP");
            interfaceStringTempDetails = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP_DETAILS");
            DetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_DETAILS");
            ScheduleButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SCHE");

            //call the base class method
            this.DataBind(); //has to be called in EVERY page, otherwise somehow it'll interfere with session vars.
        }

        #region Properties

        /// <summary>
        /// Kept in session rather than view state, so the key survives postbacks and is shared with
        /// anything else in the session using "vs_CurrentStrategyKey"; the "as" cast yields null
        /// when the entry is missing.
        /// </summary>
        protected string CurrentStrategyKey
        {
            get
            {
                return Session["vs_CurrentStrategyKey"] as string;
            }
            set
            {
                Session["vs_CurrentStrategyKey"] = value;
            }
        }

        /// <summary>
        /// URL-encoded because it is placed inside single-quoted JavaScript calls built by
        /// AssignDetailsButton, AssignScheduleButton and RefreshStratViewIFrame.
        /// </summary>
        private string CurrentStrategyKey_Encoded
        {
            get
            {
                return this.Server.UrlEncode(this.CurrentStrategyKey);
            }
        }
        /// <summary>
        /// False for the no-strategy entry, for any empty value, and for the GE mode placeholder;
        /// all button and selector rules start from this.
        /// </summary>
        private bool IsStrategySelected
        {
            get
            {
                //note: ("" == any selected value) means no strategy selected.

                return
                    StratsSelector.SelectedValue != Strategies.NO_STRATEGY &&
                    StratsSelector.SelectedValue != "" &&
                    StratsSelector.SelectedValue != Strategies.GE_DO_NOT_MODIFY;
            }
        }
        /// <summary>
        /// Checks the session flag first, then the database, then the schedule date kept by
        /// StrategySession, and caches the answer as "True" or "False". The answer is false without
        /// an access object or opportunity. For example, a session value of "False" returns false
        /// with no database call, while a missing value falls through to
        /// ReadIsOpportunityScheduled.
        /// </summary>
        private bool IsStrategyScheduled
        {
            get
            {
                if (this.oppAccess != null && this.CurrentOpp != null)
                {
                    bool isSchedSet = false;
                    try
                    {
                        // A missing entry makes ToString throw and an unparsable one makes Parse
                        // throw; both are swallowed so the database fallback below runs.
                        isSchedSet = Boolean.Parse(Session["isCurrentOpportunityScheduled"].ToString());
                        return (isSchedSet);
                    }
                    catch (Exception) { }
                    // Reached only when the session flag gave no answer.
                    bool isSched = this.oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key);
                    
                    if (isSched == false)
                    {
                        //try to see if opp is scheduled with a strategy
                        try
                        {
                            // The date itself is discarded; only whether the call throws
                            // NoStrategyScheduledException matters.
                            DateTime dtS = StrategySession.get_StrategyScheduleDate(this);
                        }
                        catch (NoStrategyScheduledException)
                        {
                            Session["isCurrentOpportunityScheduled"] = Boolean.FalseString;
                            return (false);
                        }
                    }
                }
                else
                {
                    Session["isCurrentOpportunityScheduled"] = Boolean.FalseString;
                    return (false);
                }
                // Reached when the database reports the opportunity as scheduled, or when a
                // schedule date was found.
                Session["isCurrentOpportunityScheduled"] = Boolean.TrueString;
                return (true);
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Make sure the user is logged in and has access to this page before proceeding.
            try
            {
                // When the check throws UnauthorizedAccessException, loading stops here and none
                // of the fields below are set.
                LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            }
            catch (UnauthorizedAccessException) { return; }

            Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            CurrentUser = (User)Session["loggedInUser"];

            oppAccess = Master.CreateOpportunityAccess(LoginString);
            optAccess = Master.CreateOptionAccess(LoginString);
            // Round-trips the sorted user list through session: the previous list is handed in and
            // the current one stored back for the next request.
            optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

            CurrentKey = Request["key"];
            CurrentMode = Request["mode"];
            // Any value other than "1", including a missing parameter, leaves GE mode off.
            GEMode = Request["gemode"] == "1";
            SavedStrategyKey = Request["currentstrategykey"];
            SavedIsScheduled = Request["isscheduled"] == "1";

            // Must run before LoadCurrentStrategy and IsStrategyScheduled, which both read
            // CurrentOpp.
            CurrentOpp = GetCurrentOpportunity();

            // On postbacks the drop-down is restored from view state, and the event handlers call
            // AssignButtons themselves.
            if (!IsPostBack)
            {
                LoadCurrentStrategy();
                AssignButtons();
            }
        }

        /// <summary>
        /// Has two paths: view mode shows only the opportunity's own strategy and returns early;
        /// every other mode builds a selectable list and then applies SavedStrategyKey.
        /// </summary>
        private void LoadCurrentStrategy()
        {

            // View mode clears the cached opportunity, strategy and schedule date so that nothing
            // from an earlier edit session leaks into the display.
            if (CurrentMode == "view")
            {
                CurrentStrategyKey = Strategies.NO_STRATEGY;

                Session.Remove("___strat__CurrentOpportunity");
                Session.Remove("___strat__CurrentStrategy");
                StrategySession.clear_StrategyScheduleDate(this);

                StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, Strategies.NO_STRATEGY));

                // When the opportunity has a strategy, the placeholder list is replaced by a
                // single entry for that strategy.
                if (CurrentOpp != null && CurrentOpp.Strategy.Value != Strategies.NO_STRATEGY)
                {
                    // MxOpportunityUsingStrategyException is swallowed, leaving whatever entries
                    // exist at that point; any other exception writes the resource message with
                    // the exception text inside an HTML comment and ends the response.
                    try
                    {
                        OpportunityStrategy instance = this.oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
                        CurrentStrategyKey = instance.Key;
                        Session["___strat__CurrentStrategy"] = instance;

                        StratsSelector.Items.Clear();
                        // Scheduled entries get the GEN_TXT_SCHEDULED suffix;
                        // StratsSelector_SelectedIndexChanged later searches item text for that
                        // suffix to set the scheduled flag.
                        if (this.oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key) == true)
                        {
                            // For a scheduled opportunity, the schedule date is its start date.
                            StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
                            StratsSelector.Items.Insert(0, new ListItem(instance.Name.Value + " " +
                                m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED"), instance.Key));
                        }
                        else
                        {
                            StratsSelector.Items.Insert(0, new ListItem(instance.Name.Value, instance.Key));
                        }
                        OriginalStrategyKey = instance.OriginalLibraryKey.Value;
                    }
                    catch (MxOpportunityUsingStrategyException)
                    {
                    }
                    catch (Exception net20exp)
                    {
                        Response.Write(string.Format
                        (
                            m_StrResMgr.GetString(-1, "MSG_EXP_CANNOT_READ_STRATEGY") +
                            "<!--  {0} .\n\n  -->",
                            net20exp.ToString()
                        ));
                        Response.End();
                        return;
                    }
                }

                // View mode returns here, so SavedStrategyKey is never applied to the selection.
                RefreshStratViewIFrame();
                return;
            }

            // Caches the opportunity for GetCurrentOpportunity on later requests, but only the
            // first one seen.
            if (this.CurrentOpp != null && Session["___strat__CurrentOpportunity"] == null)
            {
                //has pulled opp from DB at this point
                Session.Add("___strat__CurrentOpportunity", this.CurrentOpp);
            }

            // New opportunity, or one without a strategy: offer the full library list.
            if (this.CurrentOpp == null || this.CurrentOpp.Strategy.Value == Strategies.NO_STRATEGY)
            {
                LoadSelectorWitAllAvailableStrategies();

                // In GE mode the blank GE entry sits at the top and would be the default. The
                // flag, set when the user explicitly picked no strategy, reselects the no-strategy
                // entry instead.
                if (Session["___strat__RemoveStrategyFlag"] != null && ((bool)Session["___strat__RemoveStrategyFlag"]) == true)
                {
                    StratsSelector.Items.FindByValue(Strategies.NO_STRATEGY).Selected = true;
                }
            }
            else
            {
                // The opportunity has a strategy: build the library list with the placeholder,
                // then select or add the opportunity's strategy.
                StratsSelector.Items.Clear();

                OptionList optionList = this.optAccess.ReadList(new Opportunity().Strategy);
                MaxData.BindOptionList(StratsSelector, optionList);
                StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, Strategies.NO_STRATEGY));

                string vrwSavedKey = Strategies.NO_STRATEGY;
                string vrwSavedName = CurrentOpp.StrategyName.Value;
                bool isOppScheduled = false;


                // A scheduled opportunity holds its own strategy copy, whose key and name are
                // used. The session strategy and schedule date are only set when no strategy is
                // cached yet, so a cached selection is not replaced.
                if (this.oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key) == true)
                {
                    //Opp is scheduled - Strategy must be read from opp
                    isOppScheduled = true;

                    OpportunityStrategy instance = this.oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
                    OriginalStrategyKey = instance.OriginalLibraryKey.Value;
                    CurrentStrategyKey = instance.Key;
                    SavedStrategyKey = CurrentStrategyKey;
                    if (Session["___strat__CurrentStrategy"] == null)
                    {
                        Session["___strat__CurrentStrategy"] = instance;
                        StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
                    }
                    vrwSavedKey = instance.Key;
                    vrwSavedName = instance.Name.Value;
                }
                else
                {
                    //Opp is not scheduled - Strategy does not exist in opp. Strategy must be read from library 
                    OpportunityStrategy instance = this.oppAccess.ReadLibraryOpportunityStrategy(CurrentOpp.Strategy.Value);
                    // An unscheduled opportunity's strategy is read from the library by the
                    // opportunity's Strategy value.
                    OriginalStrategyKey = instance.OriginalLibraryKey.Value;
                    CurrentStrategyKey = instance.Key;
                    SavedStrategyKey = CurrentStrategyKey;
                    if (Session["___strat__CurrentStrategy"] == null)
                    {
                        Session["___strat__CurrentStrategy"] = instance;
                    }
                    // Selection uses the opportunity's Strategy value, not the instance key.
                    vrwSavedKey = CurrentOpp.Strategy.Value;
                }
                // When the key is not among the library options, an entry is inserted at the top,
                // labeled with the strategy name plus the scheduled suffix when scheduled.
                if (StratsSelector.Items.FindByValue(vrwSavedKey) != null)
                {
                    StratsSelector.Items.FindByValue(vrwSavedKey).Selected = true;
                }
                else
                {
                    if (isOppScheduled)
                    {
                        StratsSelector.Items.Insert(0, new ListItem(vrwSavedName + " " +
                                m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED"), vrwSavedKey));
                    }
                    else
                    {
                        StratsSelector.Items.Insert(0, new ListItem(vrwSavedName, vrwSavedKey));
                    }

                }
            }

            // With no saved key, no strategy is chosen and the cached strategy is dropped.
            // Otherwise the saved key is selected only if the list contains it; if it does not,
            // the state is reset the same way.
            if (Valraria.Employee.MaxData.IsNullOrIsEmpty(SavedStrategyKey))
            {
                CurrentStrategyKey = Strategies.NO_STRATEGY;
                Session.Remove("___strat__CurrentStrategy");
            }
            else
            {
                CurrentStrategyKey = SavedStrategyKey;
                // Clears any earlier selection first. The FindByValue check is needed because
                // DropDownList throws when SelectedValue is set to a value not in the list.
                StratsSelector.SelectedIndex = -1;
                if (StratsSelector.Items.FindByValue(CurrentStrategyKey) != null)
                {
                    StratsSelector.SelectedValue = CurrentStrategyKey;
                }
                else
                {
                    CurrentStrategyKey = Strategies.NO_STRATEGY;
                    Session.Remove("___strat__CurrentStrategy");
                }
            }

            if (SavedIsScheduled == false && IsPostBack)
            {
                StrategySession.clear_StrategyScheduleDate(this);
            }

            // Runs after the final selection is known, so the view frame shows the chosen key.
            RefreshStratViewIFrame();
            if (!Page.IsPostBack)
                AddWarningMessageOnStrategyChange();
        }

        /// <summary>
        /// Resulting order in GE mode: blank GE entry, then "(not using a strategy)", then the
        /// library options; outside GE mode the placeholder is first.
        /// </summary>
        private void LoadSelectorWitAllAvailableStrategies()
        {
            OptionList optionList = this.optAccess.ReadList(new Opportunity().Strategy);
            StratsSelector.Items.Clear();
            MaxData.BindOptionList(StratsSelector, optionList);
            StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, Strategies.NO_STRATEGY));

            if (GEMode)
            {
                StratsSelector.Items.Insert(0, new ListItem(string.Empty, GE_DO_NOT_MODIFY));
            }
        }
        /// <summary>
        /// SaveCurrentState runs last, so it reports the selection after the other steps have read
        /// it.
        /// </summary>
        private void AssignButtons()
        {
            AssignDetailsButton();
            AssignScheduleButton();
            AssignSelector();
            SaveCurrentState();
        }
        /// <summary>
        /// The button starts disabled and is enabled only for a real selection. Its onclick returns
        /// the client function's result, which can cancel the postback.
        /// </summary>
        private void AssignDetailsButton()
        {
            DetailsButton.Enabled = false;
            if (!IsStrategySelected) return; // Need a strategy to see the Details

            string script = string.Format("return showStrategyDetails('{0}');", CurrentStrategyKey_Encoded);
            DetailsButton.Attributes.Add("onclick", script);
            DetailsButton.Enabled = true;
        }
        /// <summary>
        /// Each guard leaves the button disabled. For example, a selected strategy in
        /// "OPP_DEFAULTENTRY" mode that is not yet scheduled still cannot be scheduled.
        /// </summary>
        private void AssignScheduleButton()
        {
            ScheduleButton.Enabled = false;
            if (!IsStrategySelected) return;            // Need a strategy to schedule
            if (IsStrategyScheduled) return;            // Don't schedule again.
            if (CurrentMode == "view" ||
                CurrentMode == "OPP_DEFAULTENTRY") return; // Can't schedule a strategy in view mode

            if (!StrategySession.DoesCurrentUserHaveFullRights(this)) return;   // Only users with rights can schedule a strategy
            /*
             * If the strategy doesnot have any steps, the neaw strategy name should be passed to ScheduleStrategy_Click function.
             * Hence ScheduleStrategyWithoutSteps is called.
             */

            string script = string.Format("return ScheduleStrategy('{0}');", CurrentStrategyKey_Encoded);
            // Without a strategy in the session, the selected one is read from the library.
            OpportunityStrategy strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
            // Caches the library copy so later steps reuse it.
            if (strategy == null)
            {
                strategy = this.oppAccess.ReadLibraryOpportunityStrategy(CurrentStrategyKey);
                Session["___strat__CurrentStrategy"] = strategy;
            }
            // A strategy with no steps is sent to a different client function, per the comment
            // above.
            if (strategy.Steps.Count == 0)
            {
                script = string.Format("return ScheduleStrategyWithoutSteps('{0}');", CurrentStrategyKey_Encoded);
            }
            ScheduleButton.Attributes.Add("onclick", script);
            ScheduleButton.Enabled = true;
        }
        /// <summary>
        /// Disabled by default. It is enabled outside view mode when the strategy is unscheduled or
        /// the user has full rights; a scheduled strategy with a user lacking full rights stays
        /// locked.
        /// </summary>
        private void AssignSelector()
        {
            StratsSelector.CssClass = "toolbar_entry_white_disabled";
            StratsSelector.Enabled = false;
            if (CurrentMode != "view" &&
                (IsStrategyScheduled == false || StrategySession.DoesCurrentUserHaveFullRights(this)))
            {
                StratsSelector.CssClass = "toolbar_entry_white";
                StratsSelector.Enabled = true;
            }
        }
        /// <summary>
        /// Pushes the selected value and scheduled flag into parent page inputs whose ids are held
        /// in the parent's CurrentStrategyKey and IsScheduled variables.
        /// </summary>
        private void SaveCurrentState()
        {
            string script =
                "parent.document.getElementById(parent.CurrentStrategyKey).value = \"{0}\";" +
                "parent.document.getElementById(parent.IsScheduled).value = \"{1}\";";

            // The scheduled flag is written as "1" or "0", the same form Page_Load compares the
            // isscheduled parameter against.
            script = string.Format(script, HttpUtility.JavaScriptStringEncode(StratsSelector.SelectedValue), (IsStrategyScheduled) ? "1" : "0");
            this.Controls.Add(new LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose(script)));
        }

        /// <summary>
        /// Accees the Opporunity and if the Opportunity isn't available, use the Key from the url
        /// to access it from the DB.
        /// </summary>
        private Opportunity GetCurrentOpportunity()
        {
            // The cached opportunity is reused only when both the cached key and the cached
            // object's key equal the "key" query value; every mismatch rereads the database.
            if (Session["___strat__CurrentOpportunity"] == null)
            {
                return ReadOpportunityFromDB(); // First time page has been called.
            }

            if (Session["___strat__CurrentOpportunityKey"] == null)
            {
                // Backup check, not sure how this could happen, but execute
                // the routine to leave the session in a known state.
                if (((Opportunity)Session["___strat__CurrentOpportunity"]).Key == CurrentKey)
                {
                    // Records the key so later requests take the normal comparison path below.
                    Session.Add("___strat__CurrentOpportunityKey", CurrentKey);
                    return (Opportunity)Session["___strat__CurrentOpportunity"];
                }
                else
                {
                    return ReadOpportunityFromDB();
                }
            }

            // Normally keys match and the session-cached info is returned. Otherwise
            // the session state doesn't match the current page and info needs to be
            // accessed from DB.
            if (((string)Session["___strat__CurrentOpportunityKey"]) != CurrentKey) return ReadOpportunityFromDB();
            // Also guards against the cached key and the cached object disagreeing.
            if (((Opportunity)Session["___strat__CurrentOpportunity"]).Key != CurrentKey) return ReadOpportunityFromDB();
            return (Opportunity)Session["___strat__CurrentOpportunity"];
        }
        /// <summary>
        /// Read Opportunity from database
        /// </summary>
        /// <returns></returns>
        private Opportunity ReadOpportunityFromDB()
        {
            // Stores the key before reading, and drops the cached scheduled flag so
            // IsStrategyScheduled reevaluates for this opportunity; returns the first match or
            // null.
            Session.Add("___strat__CurrentOpportunityKey", CurrentKey);
            OpportunityList list = this.oppAccess.ReadList(Valraria.Employee.Search.KEY(CurrentKey));
          
            try
            {
                Session.Remove("isCurrentOpportunityScheduled");
            }
            catch (Exception) { }
            int count = list.Count;
            if (list == null || list.Count == 0) return null;
            return list[0];
        }
        /// <summary>
        /// Gets the specified strategy from the DB using the current stored opportunity...
        /// </summary>
        private OpportunityStrategy ReadStrategyFromDB()
        {
            // Returns null when there is no opportunity or when the read fails; a failure is shown
            // through an alert carrying the key and the exception text. On success it caches the
            // strategy and sets the schedule date to the start date.
            if (CurrentOpp == null || CurrentOpp.Key == Strategies.NO_STRATEGY) return null;
            try
            {
                OpportunityStrategy strategy = this.oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
                Session["___strat__CurrentStrategy"] = strategy;
                StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
                return strategy;
            }
            catch (Exception e)
            {
                Valraria.Employee.SessionVars.Alert(this,
                    "Strategies.aspx: ReadStrategyFromDB (), key=" + CurrentOpp.Key + ", Exception: " + e.ToString()
                );
            }
            return null;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// SetInterfaceStrings must run here, before Page_Load and the event handlers, because they
        /// use m_StrResMgr and the button texts.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // Execute Interface strings and Tooltips
            //
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.StratsSelector.SelectedIndexChanged += new System.EventHandler(this.StratsSelector_SelectedIndexChanged);
            this.ScheduleButton.Click += new System.EventHandler(this.ScheduleButton_Click);
        }
        #endregion

        /// <summary>
        /// When "maxAb" has left the session, script resubmits the top frame's first form and
        /// nothing else happens.
        /// </summary>
        private void StratsSelector_SelectedIndexChanged(object sender, System.EventArgs e)
        {
          
            if (Session["maxAb"] == null)
            {
                Page.RegisterStartupScript("reload", "<script>top.document.forms[0].submit();</script>");
                return;
            }

            // Stores the new key and clears the remove flag before deciding what the choice means.
            CurrentStrategyKey = StratsSelector.SelectedValue;
            Session["___strat__RemoveStrategyFlag"] = false;

            if (IsStrategySelected)
            {
                OpportunityStrategy strategy;
                // A cached strategy is changed in place through ChangeAndCacheStrategy, which may
                // replace the object; otherwise the library copy is read. Session.Add overwrites
                // any existing entry.
                if (Session["___strat__CurrentStrategy"] != null)
                {
                    strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
                    this.oppAccess.ChangeAndCacheStrategy(ref strategy, CurrentStrategyKey);
                }
                else
                {
                    strategy = this.oppAccess.ReadLibraryOpportunityStrategy(CurrentStrategyKey);
                }
                Session.Add("___strat__CurrentStrategy", strategy);

                try
                {
                    // Scheduled status comes from the item text. For example, a label ending in
                    // the GEN_TXT_SCHEDULED text sets "True"; a missing SelectedItem throws and
                    // falls to "False".
                    if (StratsSelector.SelectedItem.Text.IndexOf(m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED")) > -1)
                    { //6.8 - Page(Opportunity) should be locked in this condition.
                        Session["isCurrentOpportunityScheduled"] = Boolean.TrueString;
                    }
                    else
                    { //6.8 - Page(Opportunity) should not be locked in this condition.
                        Session["isCurrentOpportunityScheduled"] = Boolean.FalseString;
                    }
                }
                catch (Exception)
                { //6.8 - Page(Opportunity) should not be locked in an unexpected exception.
                    Session["isCurrentOpportunityScheduled"] = Boolean.FalseString;
                }
            }
           
            else
            {
                // No real selection: the cached strategy is dropped. In GE mode, explicitly
                // choosing no strategy sets the flag that LoadCurrentStrategy uses to keep that
                // choice.
                Session["isCurrentOpportunityScheduled"] = Boolean.FalseString;
                
                Session.Remove("___strat__CurrentStrategy");
                if (GEMode && StratsSelector.SelectedValue == Strategies.NO_STRATEGY)
                {
                    Session["___strat__RemoveStrategyFlag"] = true;
                }
            }

            // The schedule date is cleared before AssignButtons, so the buttons use only the
            // session flag set above.
            SavedIsScheduled = false;

            StrategySession.clear_StrategyScheduleDate(this);
            AssignButtons();
            RefreshStratViewIFrame();

        }

        /// <summary>
        /// Buttons are assigned before the relabel. A top entry with a non-empty value is removed,
        /// then a copy of the selected entry with the scheduled suffix is inserted at the top and
        /// selected.
        /// </summary>
        private void ScheduleButton_Click(object sender, System.EventArgs e)
        {
            CurrentStrategyKey = StratsSelector.SelectedValue;
            AssignButtons();
            RefreshStratViewIFrame();

            // The text is captured before any removal can change SelectedItem.
            string old_value_text = StratsSelector.SelectedItem.Text;
            if (!string.IsNullOrEmpty(StratsSelector.Items[0].Value))
            {
                StratsSelector.Items.RemoveAt(0);
            }

            StratsSelector.Items.Insert(0, new ListItem(old_value_text + " " +
                m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED"), CurrentStrategyKey));
            StratsSelector.SelectedIndex = 0;

          
        }

        // Call view screen for current strategy key
        private void RefreshStratViewIFrame()
        {
            // An unscheduled strategy is always shown as a "view" preview. For example, mode
            // "edit" with no schedule sends "view", while a scheduled one sends "edit" unchanged.
            string mode = CurrentMode;

            // Preview current choice!
            if (IsStrategyScheduled == false && mode != "view")
            {
                // Current page is not saving state.
                mode = "view";
            }

            bool allowRightsChanges = StrategySession.DoesCurrentUserHaveFullRights(this);          // Current log user is admin or system admin
            // The rights flag is passed as "1" or "0"; the mode is JavaScript-encoded and the key
            // URL-encoded.
            string script = string.Format("setStratViewSrc('{0}', '{1}', '{2}');", HttpUtility.JavaScriptStringEncode(mode), allowRightsChanges ? "1" : "0", CurrentStrategyKey_Encoded);
            this.Controls.Add(new LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose(script)));
        }
        private void AddWarningMessageOnStrategyChange()
        {
           
        }
    }
}
