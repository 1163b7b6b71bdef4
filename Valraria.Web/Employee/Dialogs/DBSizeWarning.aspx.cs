/*
 * Shows a pop-up warning about how much database space is in use, and lets the user turn off the
 * check that shows it at login. Page_Load calls Initialize on every request to load the string
 * resource manager, the login string and the address-book master from session. On first load,
 * LoadGuiStrings picks a warning level from the used size and fills the labels and a bullet table.
 * The close button can save a preference with value 0, then closes the window with client script.
 * If Initialize fails, the button does nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;

using System.Text;

using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;



namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// IRequiresSessionState gives the page read and write access to Session, which Initialize and
    /// btnClose_Click both use.
    /// </summary>
    public class Dialogs_DbSizeWarning : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        protected System.Web.UI.WebControls.Label lblWarningMsg;
        protected System.Web.UI.WebControls.Label lblSuggestionHead;
        protected System.Web.UI.WebControls.Table tblItems;
        protected System.Web.UI.WebControls.Label lblSuggestionFoot;
        protected System.Web.UI.WebControls.CheckBox chkNotAgain;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.HtmlControls.HtmlForm formDBSizeWarning;

        #endregion

        #region Private Data Members

        AddressBookMaster m_AbMaster = null;
        StrResourceMgr m_StrResMgr = null;
        /// <summary>
        /// Set by Page_Load on each request and read by btnClose_Click, so a failed initialization
        /// blocks the preference save and the close script.
        /// </summary>
        bool m_InitError = false;
        /// <summary>
        /// Returned by UserAccess.CheckLogin and passed to each address-book call.
        /// </summary>
        string m_LoginString = null;

        #endregion


        #region Local Properties

        /// <summary>
        /// Casts the context profile to the site's DefaultProfile type; the cast throws if the
        /// profile is of another type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(Context.Profile));
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }

        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, because btnClose_Click needs m_AbMaster and m_LoginString
            // filled again on the click request.
            m_InitError = !Initialize();
            // Labels are filled only on first load and keep their text across postbacks.
            if (!m_InitError && !IsPostBack)
            {
                LoadGuiStrings();
            }
        }

        #endregion

        #region Local Methods

        private bool Initialize()
        {
            try
            {
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                m_LoginString = UserAccess.CheckLogin(this);
                m_AbMaster = (AddressBookMaster)Session["maxAb"];
            }
            catch (System.UnauthorizedAccessException ex)
            {
                // An UnauthorizedAccessException from any of the three calls above closes the
                // dialog instead of showing an alert.
                JavaScript.CloseWindow(this, "2"); 
                return false;
            }
            catch (Exception ex)
            {
                string errmsg = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED");
                // Shows the session-expired text in an alert, sets the dialog's return value to
                // '0' and closes the window.
                string script = "alert('Exception: " + errmsg + "');window.returnValue = '0';window.close();";
                ClientScript.RegisterStartupScript(this.GetType(), "", SessionVars.ScriptEnclose(script));

                return false;
            }

            return true;
        }

        private void LoadGuiStrings()
        {
            // The threshold is 0.95 × 4096 = 3891.2, so a used size of 3892 or more gives the
            // level-2 message and 3891 gives level 1.
            int usedSize = m_AbMaster.GetDatabaseUsedSize(m_LoginString);
            // decide warning level
            if (usedSize > 0.95 * 4096)
            {
                // critical level, show this warning until db is dropped to below this size
                lblWarningMsg.Text = m_StrResMgr.GetString(-1, "MSG_DBWarn_Level_2");
            }
            else
            {
                // non-critical level, user can hide this warning
                lblWarningMsg.Text = m_StrResMgr.GetString(-1, "MSG_DBWarn_Level_1");
            }

            btnClose.Text = m_StrResMgr.GetString(-1, "GEN_Continue");
            chkNotAgain.Text = m_StrResMgr.GetString(-1, "FLD_DBWarn_NotAgain");
            lblSuggestionHead.Text = m_StrResMgr.GetString(-1, "MSG_DBWarn_Suggest_Head");
            lblSuggestionFoot.Text = m_StrResMgr.GetString(-1, "MSG_DBWarn_Suggest_Foot");
            // fill in the suggestion items
            string[] items = m_StrResMgr.GetString(-1, "MSG_DBWarn_Suggest_Items").Split(new string[] {"<br/>"}, StringSplitOptions.RemoveEmptyEntries);
            Unit bulletWidth = new Unit(10, UnitType.Pixel);
            // The resource string is split on "<br/>" with empty pieces dropped, so
            // "A<br/>B<br/><br/>" gives two rows. Each row is a fixed-width dash cell and a text
            // cell.
            foreach (var item in items)
            {
                TableRow tr = new TableRow();
                // a dash that acts as an bullet
                TableCell td = new TableCell();
                td.Text = "-";
                td.Width = bulletWidth;
                td.VerticalAlign = VerticalAlign.Top;
                tr.Cells.Add(td);
                // the suggestion
                td = new TableCell();
                td.Text = item;
                tr.Cells.Add(td);
                // add the row to the table
                tblItems.Rows.Add(tr);
            }
        }
        #endregion

        #region Btn Click Events

        protected void btnClose_Click(object sender, EventArgs e)
        {
            if (m_InitError)
            {
                return;
            }
            // Without the check box ticked, nothing is saved and the window just closes.
            if (chkNotAgain.Checked)
            {
                // save user preference to db
                string taskCode = ((User)Session["loggedInUser"]).UserId.Value;
                ConfigSettingAccess setting = m_AbMaster.CreateConfigSettingAccess(m_LoginString);
                // Selects the CheckDBSizeOnLogin record under the Preferences key for the
                // logged-in user's id.
                string filter = Search.AND(Search.AND(Search.EQ("TaskCode", taskCode), Search.EQ("KeyCode", "Preferences")), Search.EQ("SubKeyCode", "CheckDBSizeOnLogin"));
                ConfigSettingList record = setting.ReadList(filter);
                // A new record is inserted if none matches. Otherwise only the first match is set
                // to 0 and updated.
                if (record.Count == 0)
                {
                    // insert a preference record
                    ConfigSetting pref = new ConfigSetting();
                    pref.ApplicationCode.Value = "";
                    pref.TaskCode.Value = taskCode;
                    pref.KeyCode.Value = "Preferences";
                    pref.SubKeyCode.Value = "CheckDBSizeOnLogin";
                    pref.IntegerValue.Value = 0;
                    setting.Insert(pref);
                }
                else
                { 
                    // update
                    ConfigSetting pref = record[0];
                    pref.IntegerValue.Value = 0;
                    setting.Update(pref);
                }
            }
            // Registered as a startup script, so the window closes after this postback's response
            // loads in the browser.
            ClientScript.RegisterStartupScript(this.Page.GetType(), "CloseWindow", SessionVars.ScriptEnclose("window.close();"));
        }
        #endregion
    }
}
