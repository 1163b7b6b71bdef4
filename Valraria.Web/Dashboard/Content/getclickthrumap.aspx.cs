using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using BrileDor;

namespace Valraria.Dashboard.Content
{
    /// <summary>
    /// Returns the click-through map for one dashboard run as plain text, or "sessionExpired" when
    /// the session lacks the login or address book entries.
    /// </summary>
    public class GetClickThruMap : System.Web.UI.Page, IRequiresSessionState
    {
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["stringResourceMgr"];

            this.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // A new session or a missing login or address book entry ends the request here, before
            // any session value is cast or read.
            if ((Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null))
            {
                this.WriteMessage("sessionExpired");
                return;
            }

            string runTimeId = "";

            SetInterfaceStrings();

            string loginString = Session["loginString"].ToString();
            Valraria.Data.AddressBookMaster abm = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            Valraria.Data.User currentUser = (Valraria.Data.User)((Session["currentUser"] == null) ? null : Session["currentUser"]);
            string databaseName = abm.GetCurrentSqlDatabaseName();
            string userId = currentUser.UserId.ToString();
            // Throws if the dashboard page type is missing or not a number in the Int16 range.
            Int16 dbType = Int16.Parse(Session["dashboardPageType"].ToString());

            MaxDashboards dashboardGenerator = GetDashboardGenerator();

            // Leaves runTimeId as null when the query string has no RuntimeID, and that null is
            // passed on as is.
            try { runTimeId = Request.QueryString["RuntimeID"]; }
            catch { }                

            string resultHtml = "";            

            resultHtml = dashboardGenerator.GetClickThruMap(dbType, databaseName, userId, runTimeId);

            this.WriteMessage(resultHtml);
        }

        /// <summary>
        /// Clears any buffered output and headers so the body holds only the message.
        /// Content-Length counts the bytes of the message in the response encoding.
        /// Response.End stops the page, so nothing after a call runs.
        /// </summary>
        private void WriteMessage(string message)
        {
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AddHeader("Content-Length", Response.ContentEncoding.GetByteCount(message).ToString());
            Response.AddHeader("content-disposition", "inline;filename=response.txt");
            Response.AddHeader("Cache-Control", "no-store");
            Response.ContentType = "text/plain";
            Response.Write(message);
            Response.End();
        }      

        /// <summary>
        /// Returns null when the session holds no dashboard generator.
        /// </summary>
        private BrileDor.MaxDashboards GetDashboardGenerator()
        {
            BrileDor.MaxDashboards gen = null;

            if (Session["DashboardAssembly"] != null)
            {
                gen = (BrileDor.MaxDashboards)Session["DashboardAssembly"];
            }
            return gen;
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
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
