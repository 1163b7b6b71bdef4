using System;
using System.Web.UI;


namespace Valraria.Employee.Panels
{

    public class RecentEntries
        : Panel
    {

        protected new System.Web.Profile.DefaultProfile Profile
        {
            // The cast throws InvalidCastException if the profile is not DefaultProfile.
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }


        protected void Page_Load(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the PostBack handler is attached before
        /// the base panel initializes.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            base.PostBack += new PostBackHandler(RecentEntries_PostBack);
        }

        private bool RecentEntries_PostBack()
        {
            // Postback is claimed only when the posted __EVENTTARGET equals "recententry" exactly;
            // a missing value gives null, which compares false.
            return Request["__EVENTTARGET"] == "recententry";
        }

    }
}
