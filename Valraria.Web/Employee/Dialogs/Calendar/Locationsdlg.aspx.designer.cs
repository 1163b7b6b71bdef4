namespace Valraria.Employee.Dialogs.Calendar {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///LocationsDlg 的摘要说明
    ///</summary>
    public partial class LocationsDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Receives the typed location; the OK handler trims it only to test for emptiness, and the
        /// untrimmed text is what gets stored.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox newLocation;
        
        protected System.Web.UI.WebControls.Button btnOk;
        
        protected System.Web.UI.WebControls.Button btnCancel;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>
        /// Typed accessor over the request's profile; the cast assumes the default profile type is
        /// in use.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed accessor for the running application object, cast to the global.asax class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
