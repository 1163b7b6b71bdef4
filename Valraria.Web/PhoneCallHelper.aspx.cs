/*
 * Handles a popup that serves phone calls. A request with close=true clears the phone-call session
 * keys and closes the window. Any other request reads the grid ID, selected key and parameter list
 * from the request. If no phone timer is already active, it marks a call as in progress and emits
 * a script call to openPhoneReceiveDialog. It then closes the window. OpenPhoneTimerDialog sets
 * the session flag that HasActivePhoneTimerDialog checks, and the close request clears it.
 */
using System;

public partial class Dialogs_PhoneDialer_PhoneCallHelper : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    #region "Event handlers"

    protected void Page_Load(Object sender, EventArgs e)
    {
        // A value missing from the request stays an empty string and reaches the client function
        // as an empty argument.
        string sKey = "";
        string sGridID = "";
        string sParamList = "";
        
        // Clearing __phoneCallInProgress here lets a later request open the dialog again.
        if ((Request["close"] != null) && (Request["close"] == "true"))
        {
            System.Web.HttpContext.Current.Session["__phoneCurrentAbEntry"] = null;
            System.Web.HttpContext.Current.Session["__phoneCurrentEntry"] = null;
            System.Web.HttpContext.Current.Session["__phoneSwitchAbEntry"] = null;
            System.Web.HttpContext.Current.Session["__phoneSwitchEntry"] = null;
            System.Web.HttpContext.Current.Session["__phoneCallInProgress"] = null;
            System.Web.HttpContext.Current.Session["__phoneNote"] = null;
            System.Web.HttpContext.Current.Session["__logAbEntryUDFChangeInPhoneNote"] = null;
            this.CloseWindow();
            return;
        }

        if (Request["gridID"] != null)
        {
            sGridID = Request["gridID"];
        }

        if (Request["selKey"] != null)
        {
            sKey = Request["selKey"];
        }

        if (Request["paramList"] != null)
        {
            sParamList = Request["paramList"];
        }

        if (HasActivePhoneTimerDialog() == true)
        {
            this.CloseWindow();
            return;
        }

        this.OpenPhoneTimerDialog(sGridID, sKey, sParamList);
        this.CloseWindow();
    }

    #endregion

    #region "Private functions"

    private void CloseWindow()
    {
        // Because the key is fixed, a second registration in the same request is ignored.
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__closeMe", "window.close()", true);
    }
    
    private bool HasActivePhoneTimerDialog()
    {
        // The null check comes first so the cast to bool never meets a missing value.
        if ((System.Web.HttpContext.Current.Session["__phoneCallInProgress"] != null) && ((bool)System.Web.HttpContext.Current.Session["__phoneCallInProgress"] == true))
        {
            return true;
        }
        // A status of "OPEN" also counts as active, even without the session flag.
        if (Valraria.Employee.MaxData.GetPhoneTimerStatus(this.Request) == "OPEN")
        {
            return true;
        }
        return false;
    }
    
    private void OpenPhoneTimerDialog(string sGridID, string sKey, string sParamList)
    {
        // A repeat request in this session is now turned away by HasActivePhoneTimerDialog.
        System.Web.HttpContext.Current.Session["__phoneCallInProgress"] = true;
        // The values are encoded because they sit inside single-quoted literals. The order is key,
        // then grid ID, then parameter list, which differs from this method's parameters.
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__openPhoneReceiveDialog", "openPhoneReceiveDialog('" + System.Web.HttpUtility.JavaScriptStringEncode(sKey) + "', '" + System.Web.HttpUtility.JavaScriptStringEncode(sGridID) + "', '"+ System.Web.HttpUtility.JavaScriptStringEncode(sParamList) + "');", true);
    }
    #endregion
}
