/*
 * Handles a helper-page request that copies request values into session state and responds only
 * with registered client script. When an address-book entry key arrives, it is stored and the
 * window simply closes; otherwise script opens the timer dialog for the given grid and key, then
 * closes the window.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class Dialogs_TimerHelper : Page, IRequiresSessionState
{
    protected HtmlForm form1;

    /// <summary>
    /// Profile property.
    /// </summary>
    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(Object sender, EventArgs e)
    {
        string gridID = "";
        string selKey = "";

        if (Request["timerStarted"] != null)
        {
            Session["__timerStarted"] = Request["timerStarted"];
        }

        // The early return means that when this key is present, gridID and selKey are ignored and
        // no timer dialog is scripted.
        if (Request["lastSelectedAbEntryKey"] != null)
        {
            Session["__lastSelectedAbEntryKey"] = Request["lastSelectedAbEntryKey"];
            this.CloseWindow();
            return;
        }

        if (Request["gridID"] != null) { gridID = Request["gridID"]; }
        if (Request["selKey"] != null) { selKey = Request["selKey"]; }

        this.OpenTimer(gridID, selKey, true);
        this.CloseWindow();
    }

    private void CloseWindow()
    {
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__closeMe", " window_close(); ", true);
    }

    private void OpenTimer(string sGridID, string sKey, bool bStartTimer)
    {
        // Both strings are JavaScript-encoded before being quoted; the bool renders as True or
        // False, so the script receives 'True', for example.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__openTimer", "openTimerDialog('" + HttpUtility.JavaScriptStringEncode(sGridID) + "', '" + HttpUtility.JavaScriptStringEncode(sKey) + "', '" + bStartTimer + "');", true);
    }

    private void SetTimerStatus(string cookVal)
    {
        // Expiry is set to one day ahead on each call, whether or not the request already carried
        // the cookie.
        if (Request.Cookies["__TIMERSTATUS"] == null)
        {
            HttpCookie uCookie = new HttpCookie("__TIMERSTATUS");
            uCookie.Value = cookVal;
            uCookie.Expires = DateTime.Now.AddDays(1);
            Response.Cookies.Add(uCookie);
        }
        else
        {
            Response.Cookies["__TIMERSTATUS"].Value = cookVal;
            Response.Cookies["__TIMERSTATUS"].Expires = DateTime.Now.AddDays(1);
        }
    }

    public Dialogs_TimerHelper()
    {
    }
}
