using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

namespace Valraria.External.Panels {
    public class ExtLinks : Panel {
        protected void Page_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Casts Context.Profile to DefaultProfile; if the site's profile is configured as a
        /// different type, this getter throws InvalidCastException.
        /// </summary>
        protected DefaultProfile Profile {
            get {
                return (DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the request's application instance; the cast only succeeds when it is the
        /// ASP.global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit so wiring is in place before Init
            // handlers fire.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        }
        #endregion
    }
}
