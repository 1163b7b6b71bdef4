/*
 * Mobile settings page that, on each load, first runs an access check, then fills two controls
 * inside the settings panel with localized text from a string resource manager kept in session,
 * data-binds the page, and finally sets a back link on that same panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.UI.MobileControls;

using Valraria.Wireless.Content.MaxMobile;

namespace Valraria.Wireless.Content.MaxMobile {
	public partial class _Default : MobilePage, IRequiresSessionState
	{
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
        protected System.Web.UI.MobileControls.Panel MaxMobileSettingsPanel;
        protected System.Web.UI.MobileControls.Form MaxMobileSettingsForm;

        private void SetInterfaceStrings() {

            // The manager is read from session on each call. A missing entry makes the following
            // GetString call fail, and an entry of another type makes this cast throw.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            (MaxMobileSettingsPanel.Content.FindControl("lblWirelessAccessPreferences") as System.Web.UI.MobileControls.Label).Text    = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_PREFERENCES_WIRELESSACCESS");
            (MaxMobileSettingsPanel.Content.FindControl("linkNavigation") as System.Web.UI.MobileControls.Link).Text                = m_StrMgr.GetString(-1, "GEN_PREFERENCES_NAVIGATION");
            this.DataBind();
        }


        protected void Page_Load(object sender, EventArgs e) {
            Wireless.SessionManagement.CheckAccess(this);

            SetInterfaceStrings();

            Wireless.BackLinkManagement.Set(this, MaxMobileSettingsPanel, "blMaxMobileSyncDefaultPage");
       }

        protected override void OnInit(EventArgs e) {
            // InitializeComponent is empty, so this override only forwards to the base OnInit.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }

        public _Default() {
        }
	}
}
