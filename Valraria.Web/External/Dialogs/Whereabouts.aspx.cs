/*
 * Page that checks the visitor's login on each load. If the check throws, it registers a startup
 * script calling emergencyExit() and stops. Otherwise it makes the close button close the browser
 * window and sets it as the page's default button.
 */
namespace Valraria.External.Dialogs
{
    using Valraria.External;
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Valraria.External.StaticClasses;

    public class Whereabouts : System.Web.UI.Page
    {
        protected CheckBox showOutOnly;
        protected Button CloseButton;
        protected HtmlForm wAboutsForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                UserAccess.CheckLogin(this);
            }
            catch
            {
                // Any exception from the login check lands here, whatever its type.
                this.RegisterStartupScript("", SessionVars.ScriptEnclose(
                        "emergencyExit()"));
                // Returning skips the close button wiring below.
                return;
            }

            // The window is closed by client script added to the button's markup.
            this.CloseButton.Attributes.Add("onclick", " window.close(); ");
            JavaScript.SetDefaultButton(this, this.CloseButton.ID);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
