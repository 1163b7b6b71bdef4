using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using BrileDor;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Dashboard.Content
{
   /// <summary>
   /// Plain-text endpoint that deletes the current user's dashboard; the reply body is always one
   /// of "sessionExpired", "success" or a localized failure message.
   /// </summary>
   public class Delete : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
   {
      private string                            dashboardID;
      private StrResourceMgr                    m_StrResMgr;

      protected new System.Web.Profile.DefaultProfile Profile
      {
         get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
      }

      protected new ASP.global_asax   ApplicationInstance
      {
         get { return (ASP.global_asax)base.Context.ApplicationInstance; }
      }

      private void SetInterfaceStrings()
      {
         //  Initialize the string resource object
         m_StrResMgr = (StrResourceMgr)Session["stringResourceMgr"];

         this.DataBind();
      }

      protected void Page_Load(object sender, EventArgs e)
      {
         string response;

         //  Check that we don't have an expired session
         if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
         {
            Response.ClearContent();
            Response.Write("sessionExpired");
            Response.Flush();
            return;
         }

         SetInterfaceStrings();

         String loginString = Session["loginString"].ToString();

         AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
         User user = (User)Session["currentUser"];

         String databaseName = ab.GetCurrentSqlDatabaseName();
         String userId = user.UserId.ToString();

         // Int16.Parse throws if the stored page type is missing or not a number in the Int16
         // range.
         int dashboardPageType = Int16.Parse(Session["dashboardPageType"].ToString());
         MaxDashboards dashboardGenerator = this.GetDashboardGenerator();

         try
         {
            // A missing dashboardID parameter throws here and falls back to an empty string, which
            // is then passed on to the delete.
            dashboardID = Request["dashboardID"].ToString();
         }
         catch
         {
            dashboardID = "";
         }

         bool      successful = false;

         DashboardProperties properties = (DashboardProperties)Session["dashboardProperties"];

         successful = dashboardGenerator.DeleteDashboard(dashboardPageType, databaseName, userId, dashboardID);

         if (successful)
         {
            // Key indicators (and their search metrics) are deleted and the cached properties
            // dropped only after a successful delete, so a failed attempt leaves the session state
            // and the metrics as they were.
            properties.DeleteAllKeyIndicators(dashboardGenerator, databaseName, userId, dashboardPageType);
            Session.Remove("dashboardProperties");
         }

         // Language id -1 is passed as shown when looking up the failure text.
         response = successful ? "success" : m_StrResMgr.GetString(-1, "MSG_DELETE_FAILED");

         Response.ClearContent();
         Response.Write(response);
         Response.Flush();
      }

      private MaxDashboards GetDashboardGenerator()
      {
         MaxDashboards assembly = null;

         if (Session["DashboardAssembly"] != null)
         {
            assembly = (MaxDashboards)Session["DashboardAssembly"];
         }

         // Returns null when no dashboard generator is stored in the session.
         return assembly;
      }

      #region Web Form Designer generated code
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
      }
      #endregion
   }
}
