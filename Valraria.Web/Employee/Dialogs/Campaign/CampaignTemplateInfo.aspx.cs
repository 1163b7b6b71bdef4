/*
 * Shows a read-only dialog with one automated campaign template's name, description and duration.
 * Page_Load takes the string resource manager from session, checks the session, and fills labels
 * with localized text. It then opens campaign access with the address book master and login string
 * set during that check. With that access it reads the template named by the "key" query parameter
 * and its activity list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Administrator;

using Valraria.Data;
using Valraria.Employee;

public class Dialogs_Campaign_CampaignTemplateInfo : System.Web.UI.Page {
    protected Label lblSectTitle;
    protected Label lblName;
    protected TextBox txtName;
    protected Label lblDesc;
    protected TextBox txtDesc;
    protected Label lblDuration;
    protected TextBox txtDuration;
    protected TextBox txtUnit;
    protected Button btnClose;
    protected HtmlForm form1;

    private StrResourceMgr m_StrResMgr;
    private AddressBookMaster m_AbMaster;
    private string m_LoginString;
    private User m_CurrentUser;
    private CampaignAccess m_CaAccess;

    #region Helpers

    /// <summary>
    /// Confirm validity of session variables against this page.
    /// </summary>
    /// <returns> True if all session valiables are correctly asigned,
    /// false otherwise. </returns>
    private bool IsSessionValid() {
        try {
            // The as casts below yield null rather than throwing when the session entry is missing
            // or of another type, so only an exception from CheckLogin reaches the catch.
            m_LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            m_AbMaster = Session["maxAb"] as AddressBookMaster;
            m_CurrentUser = Session["loggedInUser"] as User;

            return true;
        } catch {
            // Hands 'sessionexpired' back through window.returnValue to whoever opened the dialog,
            // then closes it.
            Page.RegisterStartupScript("SessionExpired",
                                       SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
            return false;
        }
    }

    private void SetInterfaceString() {
        Title = m_StrResMgr.GetString(-1, "GEN_CAMPTEMP_DLG_TITLE");

        lblSectTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMPTEMP_DLG_SUBTITLE");

        lblName.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMPTEMP_DLG_NAME");
        lblDesc.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMPTEMP_DLG_DESC");
        lblDuration.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMPTEMP_DLG_DURATION");
        txtUnit.Text = m_StrResMgr.GetString(-1, "FLD_CAMPTEMP_DLG_UNIT");
        
        btnClose.Text = m_StrResMgr.GetString(-1, "GEN_Close");
    }

    #endregion

    protected void Page_Load(object sender, EventArgs e) {
        // The direct cast throws if the entry holds another type, and a missing entry leaves the
        // field null for SetInterfaceString.
        m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
        
        if (IsSessionValid()) {
            SetInterfaceString();

            // Needs m_AbMaster and m_LoginString, which IsSessionValid assigns, so it must come
            // after that call.
            m_CaAccess = m_AbMaster.CreateCampaignAccess(m_LoginString);
            
            String templateKey = Request.QueryString["key"];
            AutoCampaignTemplate template = 
                m_CaAccess.ReadAutomatedCampaignTemplate(templateKey);
            // With no matching template, the text boxes keep their markup defaults.
            if (template != null) {
                txtName.Text = template.Name.Value;
                txtDesc.Text = template.Description.Value;

                // campaign duration is the starting time of the last activity
                int duration = 0;
                AutoCampaignActivityList actList = 
                    m_CaAccess.ReadAutomatedCampaignActivityList(template.Key);
                // Keeps the largest delay, e.g. delays 0, 3 and 7 give 7. An empty list gives 0,
                // and negative delays never replace the starting 0.
                foreach (AutoCampaignActivity act in actList) {
                    if (act.NumberOfDaysToDelayStart.Value > duration) {
                        duration = act.NumberOfDaysToDelayStart.Value;
                    }
                }
                txtDuration.Text = duration.ToString();
            }
        }
    }
}
