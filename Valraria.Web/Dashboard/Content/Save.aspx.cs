/*
 * Saves the current user's dashboard layout and answers with a plain-text message instead of a
 * rendered page. Page_Load checks the session, reads the "order" and "name" request values,
 * applies indicator order and floating style to the DashboardProperties held in session, deletes
 * the indicators listed under "removedIndicatorID", then saves through the MaxDashboards object
 * kept in session. With no name it saves the existing dashboard; with a name it calls the named
 * SaveDashboard overload and stores the resulting Dashboard_ID in session. Every path ends in
 * WriteMessage, which ends the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria;

namespace Valraria.Dashboard.Content
{
    public class Save : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Filled from the request in Page_Load before UpdateDashboardProperties reads it; it is an
        /// empty string when the value is absent.
        /// </summary>
        string indicatorOrder;
        string dashboardName;
        Valraria.Administrator.StrResourceMgr m_StrResMgr;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #region private function
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["stringResourceMgr"];

            this.DataBind();
        }

        #endregion

        #region html event Function
        protected void Page_Load(object sender, EventArgs e)
        {
            #region validate session
            // Only loginString and maxAb are tested here; the reply is the literal text
            // sessionExpired rather than a resource string.
            if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
            {
                WriteMessage("sessionExpired");
                return;
            }
            #endregion

            #region Set Style Sheet
            SetInterfaceStrings();
            #endregion

            #region Entry Point

            string loginStr = Session["loginString"].ToString();
            Valraria.Data.AddressBookMaster maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            Valraria.Data.User curUser = (Valraria.Data.User)Session["currentUser"];
            string dbName = maxAb.GetCurrentSqlDatabaseName();
            string curUserID = curUser.UserId.ToString();
            // The session value is parsed as a 16-bit integer and widened to int for the save
            // calls.
            int pageType = Int16.Parse(Session["dashboardPageType"].ToString());

            // Get Dashboards Generator Object

            BrileDor.MaxDashboards MDCC = GetDashboardGenerator();
            BrileDor.DashboardProperties dashboardProp = (BrileDor.DashboardProperties)Session["dashboardProperties"];
            
            #region Get QueryString from calling url
            // A missing "order" value makes ToString throw on null, so the catch turns an absent
            // parameter into an empty string.
            try
            {
                indicatorOrder = Request["order"].ToString();
            }
            catch
            {
                indicatorOrder = "";
            }
            try
            {
                dashboardName = Server.UrlDecode(Request["name"].ToString());
            }
            catch
            {
                dashboardName = "";
            }
            #endregion

            #region Update Dashboard Indicatiors. Save its properties and charfloatstyle
            // This has to run after the request values are read, because it parses indicatorOrder.
            UpdateDashboardProperties(ref dashboardProp);
            #endregion

            #region Update Session DashboardProperties
            Session["dashboardProperties"] = dashboardProp;
            #endregion

            #region process indicators that are removed from containers
            // The removed IDs are deleted one by one, and then the list is removed from session so
            // that a later save does not process them again.
            if (Session["removedIndicatorID"] != null)
            {
                ArrayList removedIndicators = (System.Collections.ArrayList)Session["removedIndicatorID"];

                foreach (string indicatorID in removedIndicators)
                {
                    dashboardProp.DeleteKeyIndicator(MDCC, dbName, curUserID, pageType, indicatorID);
                }

                Session.Remove("removedIndicatorID");
            }
            #endregion
                      
            #region Save dashboard Properties and return result
            string alert = "";
            bool saveResult = false;
            string msg = "";
            if (string.IsNullOrEmpty(dashboardName))
            {
                if (Session["dashboardNameChanged"] != null)
                {
                    // When the name changed, a "1" is put before the reply text, for example "1"
                    // followed by the formatted saved message. The flag is cleared so that only
                    // one reply carries it.
                    alert = bool.Parse(Session["dashboardNameChanged"].ToString()) ? "1" : "";
                    Session.Remove("dashboardNameChanged");
                }
                saveResult = MDCC.SaveDashboard(pageType, dbName, curUserID, dashboardProp);
            }
            else
            {
                saveResult = MDCC.SaveDashboard(pageType, dbName, curUserID, dashboardName,ref dashboardProp);
                if (saveResult)
                {
                    // The ID is kept only when the save succeeds, and it is read from
                    // dashboardProp after the ref call.
                    Session["newDashboardID"] = dashboardProp.Dashboard_ID;
                }
            }
            if (saveResult)
            {
                msg = alert + string.Format(m_StrResMgr.GetString(-1, "MSG_SETTINGS_SAVED"), dashboardProp.Dashboard_Name);
            }
            else
            {
                msg = m_StrResMgr.GetString(-1, "MSG_SAVE_FAILED");
            }

            WriteMessage(msg);
            #endregion
            #endregion
        }
        #endregion

        #region private function
        private void WriteMessage(string message)
        {
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            // The length comes from the response encoding's byte count, so multibyte characters
            // are counted correctly.
            Response.AddHeader("Content-Length", Response.ContentEncoding.GetByteCount(message).ToString());
            Response.AddHeader("content-disposition", "inline;filename=response.txt");
            Response.AddHeader("Cache-Control", "no-store");

            Response.ContentType = "text/plain";

            Response.Write(message);
            // Response.End stops the rest of the page's processing, so nothing after a
            // WriteMessage call in Page_Load runs.
            Response.End();
        }

        /// <summary>
        /// Returns null when no generator object is stored in session.
        /// </summary>
        private BrileDor.MaxDashboards GetDashboardGenerator()
        {
            BrileDor.MaxDashboards m_DCC = null;
            if (Session["DashboardAssembly"] != null)
            {
                m_DCC = (BrileDor.MaxDashboards)Session["DashboardAssembly"];
            }

            return m_DCC;
        }

        private void UpdateDashboardProperties(ref BrileDor.DashboardProperties dashboardProp)
        {
            // The value is a flat list of triples, id|container|style. For example,
            // "a|c1|0|b|c2|1|" splits into 7 parts, and the loop runs for i=0 and i=3 and stops at
            // 6. Indicator a gets order 0 and ChartFloatStyle 1, and indicator b gets order 1 and
            // ChartFloatStyle 0. An empty string splits into a single element, so the loop does
            // not run.
            string[] indicatorIDs = indicatorOrder.Split(new char[] { '|' });

            int orderCounter = 0;
            for (int i = 0; i < indicatorIDs.Length - 1; i += 3)
            {
                string indicatorID = indicatorIDs[i];
                string container = indicatorIDs[i + 1];
                string floatingStyle = indicatorIDs[i + 2];

                BrileDor.KeyIndicatorProperties key = dashboardProp.GetKeyIndicatorByID(indicatorID);

                if (key != null)
                {
                    key.IndicatorOrder = orderCounter;
                    key.ChartFloatStyle = (floatingStyle == "0" ? (short)1 : (short)0);
                    dashboardProp.UpdateKeyIndicator(key);
                }
                // The counter moves on even when the ID is not found, so each order number matches
                // the triple's position in the string.
                orderCounter++;
            }
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// The component setup runs before the base Init, which raises the page's Init event.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
