/*
 * Code-behind for a page showing events and announcements side by side. OnInit takes the string
 * resource manager from session and sets the section title. Page_Load then uses that manager for a
 * date label and reads session flags to show or hide the events and news areas.
 */
namespace Valraria.External.Content.MyWorkDay {
    
    
    public partial class MyWorkDay : Valraria.Web.UI.MaxPageExternal, System.Web.SessionState.IRequiresSessionState {
        
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // The label and today's long date go into hidden fields named StatusLine.
            this.RegisterHiddenField("StatusLineLabel", this.m_StrMgr.GetString(-1, "GEN_HEADER_DATE"));
            this.RegisterHiddenField("StatusLineText", System.DateTime.Today.ToLongDateString());
            this.phEventsFrame.Visible = Valraria.External.ExternalSessionManagement.GetSessionVariableBool(this.Page, "eventsVisible", true);
            this.phNewsFrame.Visible = Valraria.External.ExternalSessionManagement.GetSessionVariableBool(this.Page, "newsVisible", true);
            // Both areas visible split the row evenly; otherwise each cell gets full width, so a
            // lone visible area fills the row.
            if ((this.phEventsFrame.Visible && this.phNewsFrame.Visible)) {
                this.cellEvents.Attributes["Width"] = "50%";
                this.cellAnnouncements.Attributes["Width"] = "50%";
            }
            else {
                this.cellEvents.Attributes["Width"] = "100%";
                this.cellAnnouncements.Attributes["Width"] = "100%";
            }
        }
        
        protected override void OnInit(System.EventArgs e) {
            // Session must already hold the manager under this key, because the next line
            // dereferences it.
            this.m_StrMgr = ((Valraria.Administrator.StrResourceMgr)(this.Session["StringResourceManager"]));
            base.pageSectionName = this.m_StrMgr.GetString(-1, "GEN_SHORTCUT_TITLE_MWD");
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
    }
}
