/*
 * Shows trial-licence status for the PartnerOnline product. Non-trial installs go straight to
 * default.aspx, while trial users see the elapsed days and, if still inside the trial, a Continue
 * button. Continue marks the session and redirects to default.aspx, keeping the ss, al and ab
 * query values.
 */
using System;
using Valraria.License;
using Resources;

public class TrialStatus : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.HiddenField hdfErrCode;
    protected System.Web.UI.WebControls.Label lblTrialInfo;
    protected System.Web.UI.WebControls.Button btnContinue;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
    protected ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
    /// <summary>
    /// The trial check runs on every request, but the controls are filled only on the first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        TrialFullControl mtfc = new TrialFullControl(ProductType.PartnerOnline);
        if (!mtfc.IsTrialVersion())
        {
            Response.Redirect("default.aspx");
        }
        else if (!IsPostBack)
        {
            long iTrialValidDays = mtfc.GetTrialDays();
            // Turns elapsed days into a 1-based day number, so 0 days passed means day 1.
            long iDaysPast = mtfc.GetDaysPassed() + 1;
            Title = Resources.Employee.GEN_TrialStatus_Title;
            // Day numbers outside 0..999 show the trial-over text instead of the day count.
            if (iDaysPast < 1000 && iDaysPast >= 0)
            {
                lblTrialInfo.Text = string.Format(Resources.PortalShared.MSG_TrialInfo, iTrialValidDays, iDaysPast);
            }
            else
            {
                lblTrialInfo.Text = string.Format(Resources.PortalShared.MSG_TrialInfo_Over, iTrialValidDays);
            }
            btnContinue.Text = Resources.PortalShared.GEN_Continue;
            // With 30 trial days, 29 days passed gives day 30 and the button stays; 30 days passed
            // gives day 31 and hides it.
            if (iDaysPast > iTrialValidDays || iDaysPast < 0)
            {
                btnContinue.Visible = false;
            }
            // Undoes the +1, storing the elapsed-day count as returned.
            hdfErrCode.Value = (iDaysPast - 1).ToString();
        }
    }

    protected void btnContinue_Click(object sender, EventArgs e)
    {
        Session["__IsPassedTrialStatusPage__"] = true;
        var strRedirect = "default.aspx";
        var ss = Request.QueryString["ss"];
        var al = Request.QueryString["al"];
        var ab = Request.QueryString["ab"];
        // The first parameter present gets "?" and later ones "&", so only al=1 and ab=2 give
        // default.aspx?al=1&ab=2.
        var bFirstPara = true;
        if (ss != null)
        {
            strRedirect = strRedirect + (bFirstPara ? "?" : "&") + ("ss=" + ss);
            bFirstPara = false;
        }
        if (al != null)
        {
            strRedirect = strRedirect + (bFirstPara ? "?" : "&") + ("al=" + al);
            bFirstPara = false;
        }
        if (ab != null)
        {
            strRedirect = strRedirect + (bFirstPara ? "?" : "&") + ("ab=" + ab);
            bFirstPara = false;
        }
        Response.Redirect(strRedirect);
    }
}
