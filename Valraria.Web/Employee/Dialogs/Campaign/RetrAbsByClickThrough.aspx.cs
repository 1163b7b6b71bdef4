/*
 * Shows a dialog for choosing which of five redirection links of an automated campaign email
 * activity to filter by click-through. On first load it restores the session objects and fills the
 * labels and the five display names from the string resource manager. It then reads the activity
 * named by the ActKey query value and builds one checkbox per link. Display names and link URLs
 * are kept in view state so the show-URL toggle can relabel the items on later postbacks. The
 * ShowURLs and CheckedUrls query values preset the toggle and the selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valraria.Data;
using Valraria.Administrator;

public class Dialogs_Campaign_RetrAbsByClickThrough : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label lblFilterTitle;
    protected System.Web.UI.WebControls.CheckBoxList cklFilter;
    protected System.Web.UI.WebControls.CheckBox ckShowUrl;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private StrResourceMgr m_StrResMgr;
    private AddressBookMaster m_AbMaster;
    private CampaignAccess m_CampAccess;
    private string m_LoginString;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get{ return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
        
    /// <summary>
    /// Any exception while loading the session objects, such as a missing address book at the
    /// CreateCampaignAccess call, is treated as an expired session. A script sets the dialog's
    /// return value and closes the window, and false makes Page_Load skip all work.
    /// </summary>
    private bool IsSessionValid()
    {
        try
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            m_LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            m_AbMaster = Session["maxAb"] as AddressBookMaster;
            m_CampAccess = m_AbMaster.CreateCampaignAccess(m_LoginString);
            return true;
        }
        catch
        {
            ClientScript.RegisterClientScriptBlock(GetType(), "SessionExpired",Valraria.Employee.SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
            return false;
        }
    }

    /// <summary>
    /// The five names are added in index order 0 to 4, matching RedirectionURL through
    /// RedirectionURL4 in Page_Load. They are stored in view state so ckShowUrl_CheckedChanged can
    /// restore them on postback.
    /// </summary>
    private void GUI_Initialization()
    {
        Title = m_StrResMgr.GetString(-1, "FLD_CA_RETR_BY_CLIC_THROU_PAGETITLE");
        lblFilterTitle.Text = m_StrResMgr.GetString(-1, "FLD_CA_RETR_BY_CLIC_THROU_TITLE");
        ckShowUrl.Text = m_StrResMgr.GetString(-1, "FLD_CA_RETR_BY_CLIC_THROU_SHOWURL");
        btnOK.Text = m_StrResMgr.GetString(-1, "GEN_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");

        //Display names of the page URLs
        var pageUrls = new List<string>();
        pageUrls.Add(m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_LP"));
        pageUrls.Add(m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_LP1"));
        pageUrls.Add(m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_LP2"));
        pageUrls.Add(m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_LP3"));
        pageUrls.Add(m_StrResMgr.GetString(-1, "FLD_CA_ACT_URL_LP4"));  
        ViewState.Add("PageUrlNames", pageUrls);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsSessionValid())
        {
            if (!IsPostBack)
            {
                GUI_Initialization();

                //Set "Show referral URLs" checkbox value
                if (Request.QueryString["ShowURLs"] == "1") ckShowUrl.Checked = true;
                else ckShowUrl.Checked = false;

                //Create a checkboxlist of Redirection URLs
                var act = m_CampAccess.ReadAutomatedCampaignActivity(Request.QueryString["ActKey"]);
                // This is an exact type match, so a subclass adds no items, and the toggle call
                // below then returns early because RedirectionURLs was never stored.
                if (act.GetType() == typeof(AutoCampaignEmailActivity))
                {
                    var autoEmailAct = (AutoCampaignEmailActivity)act;
                    var pageUrls = new List<string>();
                    pageUrls.Add(autoEmailAct.RedirectionURL.Value);
                    pageUrls.Add(autoEmailAct.RedirectionURL1.Value);
                    pageUrls.Add(autoEmailAct.RedirectionURL2.Value);
                    pageUrls.Add(autoEmailAct.RedirectionURL3.Value);
                    pageUrls.Add(autoEmailAct.RedirectionURL4.Value);
                    ViewState.Add("RedirectionURLs", pageUrls);

                    var refUrls = ViewState["PageUrlNames"] as List<string>;
                    // OK starts disabled and becomes enabled only if at least one link is
                    // non-empty.
                    btnOK.Enabled = false;
                    for (int i = 0; i < 5; i++)
                    {
                        // Index 0 gets the value ClickedLink with no suffix. For example, i = 2
                        // gives the value ClickedLink2 with the third display name as its text. An
                        // empty link leaves its item disabled.
                        var li = new System.Web.UI.WebControls.ListItem(refUrls[i], string.Format("ClickedLink{0}", i == 0 ? "" : i.ToString()));
                        li.Enabled = !string.IsNullOrEmpty(pageUrls[i]);
                        li.Attributes.Add("onClick", "javascript:CheckUrlCheckedStatus();");
                        li.Selected = false;
                        cklFilter.Items.Add(li);

                        if (li.Enabled) btnOK.Enabled = true;
                    }
                }
                // Applies the preset toggle state to the item texts on first load.
                ckShowUrl_CheckedChanged(this, EventArgs.Empty);

                //Check the selected redirection URLs
                var checkedUrls = Request.QueryString["CheckedUrls"];
                if (!string.IsNullOrEmpty(checkedUrls))
                {
                    // For example, "ClickedLink,ClickedLink3," yields two values, so items 0 and 3
                    // are selected. Every other item is explicitly deselected, and matching is
                    // exact and case-sensitive.
                    var selectedUrls = checkedUrls.Split(new[]{','}, StringSplitOptions.RemoveEmptyEntries);
                    foreach (System.Web.UI.WebControls.ListItem li in cklFilter.Items)
                    {
                        li.Selected = selectedUrls.Contains(li.Value);
                    }
                }
            }
        }
    }

    protected void ckShowUrl_CheckedChanged(object sender, EventArgs e)
    {
        var pageUrls = ViewState["RedirectionURLs"] as List<string>;
        var refUrls = ViewState["PageUrlNames"] as List<string>;
        // Both the stored URLs and all five items must exist, otherwise the texts are left
        // unchanged.
        if (pageUrls == null || cklFilter.Items.Count < 5) return;
        for (int i = 0; i < 5; i++)
        {
            if (ckShowUrl.Checked)
            {
                // An empty link shows the not-used resource text in parentheses instead of a blank
                // label.
                cklFilter.Items[i].Text = string.IsNullOrEmpty(pageUrls[i]) ? string.Format("({0})", m_StrResMgr.GetString(-1, "GEN_NotUsed")) : pageUrls[i];
            }
            else
            {
                cklFilter.Items[i].Text = refUrls[i];
            }
        }
    }
}
