/*
 * Code-behind for a calendar page. OnInit reads the string resource manager from session, adds
 * four top menus and hooks menu postbacks. Page_Load fills menu labels, turns off caching and
 * points the content iframe at Calendar/Calendar.aspx. The carry-forward flag lives in session and
 * is pushed to a task-access object: on the first request by Page_Load, and on postbacks through
 * the menu handler.
 */
namespace Valraria.Employee.Content {
    using Valraria.Administrator;
    using Valraria.Web.UI;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    
    
    public partial class Migrated_Calendar_Old : MaxPage, IRequiresSessionState {
        
        /// <summary>
        /// Set in OnInit from the session entry "StringResourceManager". If that entry is missing,
        /// the cast yields null and the first GetString call throws.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        
        private const string CarryForwardSessionID = "HotlistCarryForward";
        
        /// <summary>
        /// Built lazily per request from Master.CreateTaskAccess(LoginString) by ShowIFrame or the
        /// menu handler.
        /// </summary>
        private global::Valraria.Data.TaskAccess taskAccess;

        private bool CarryForward {
            get {
                bool ret;

                // On the first read in a session, the value comes from the user's
                // ForwardUnfinished setting (1 gives true; 0 or 2 give false) and is cached. Later
                // reads ignore that setting.
                if (Session[CarryForwardSessionID] == null) {
                    ret = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
                    Session.Add(CarryForwardSessionID, ret);
                }
                else {
                    ret = Convert.ToBoolean(Session[CarryForwardSessionID]);
                }

                return ret;
            }
            // HttpSessionState.Add replaces an existing entry, so repeated toggles overwrite the
            // same key.
            set { Session.Add(CarryForwardSessionID, value);
            }
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            ddAddAppt.InnerText = m_StrResMgr.GetString(-1,"MNU_APPT_ADD");
            ddDeleteAppt.InnerText = m_StrResMgr.GetString(-1,"MNU_APPT_DEL_SEL");
            ddCarryForward.InnerText = m_StrResMgr.GetString(-1,"MNU_ACT_CARRY_FORWARD");
            ACTION_TIMETASK.InnerText = m_StrResMgr.GetString(-1,"MNU_TIMETASK") + "...";            
            PRINT_PREVIEW.InnerText=m_StrResMgr.GetString (-1,"MNU_CALENDAR_PRINT");

            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            
            this.Controls.Add(new LiteralControl("<script>var c=GBI('contentIframe');c.src='Calendar/Calendar.aspx';</script>"));

            // Postbacks skip this because Calendar_MenuPostBack calls ShowIFrame itself.
            if (!this.IsPostBack) {
                ShowIFrame();
            }

            if (Session["__timerStarted"] != null) {
                // The "as" cast leaves null if the stored value is not a string.
                hidTimerStarted.Value = Session["__timerStarted"] as string;
            }
        }
        
        private void ShowIFrame()
        {
            if ( taskAccess == null )
            {
                taskAccess = Master.CreateTaskAccess( LoginString );
            }
            // When carry-forward is on, a deferred script marks the ddCarryForward menu item as
            // checked.
            taskAccess.CarryForward = CarryForward;

            if ( CarryForward )
            {
                Controls.Add( new LiteralControl( SessionVars.ScriptDeferredEnclose( "ddmenucheck('ddCarryForward', true )" ) ) );
            }
        }

        protected override void OnInit(EventArgs e) {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)(this.Session["StringResourceManager"]);

            this.AddMenu(new TopMenu(m_StrResMgr.GetString(-1,"MNU_CAL_EDIT"),"../images/header/dd/edit_ico.gif"));				
            this.AddMenu(new TopMenu(m_StrResMgr.GetString(-1,"MNU_CAL_VIEW"),"../images/header/dd/view_ico.gif"));	
            this.AddMenu(new TopMenu(m_StrResMgr.GetString(-1,"MNU_ABOOK_ACTIONS"),"../images/header/dd/actions_ico.gif"));
            // Only this label is HTML-encoded.
            this.AddMenu(new TopMenu(Server.HtmlEncode(m_StrResMgr.GetString(-1,"MNU_MY_WORK_DAY_PRINT")),"../images/header/dd/print_ico.gif"));

            this.pageSectionName = m_StrResMgr.GetString(-1,"GEN_SHORTCUT_TITLE_CAL");
            
            // Registers the menu handler before base.OnInit runs.
            this.InitializeComponent();
            
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            this.MenuPostBack += new Valraria.Web.UI.MaxPage.MenuPostBackEventHandler(this.Calendar_MenuPostBack);
        }

        private void Calendar_MenuPostBack( String menuId )
        {
            if ( taskAccess == null )
            {
                taskAccess = Master.CreateTaskAccess( LoginString );
            }

            // Handle Calendar specific menu ids.
            switch ( menuId )
            {
            case "ddCarryForwardOn":
                CarryForward = true;
                break;

            case "ddCarryForwardOff":
                CarryForward = false;
                break;
            }

            // Any other menu id just reapplies the current carry-forward state.
            ShowIFrame();
        }
    }
}
