/*
 * Shows a dialog that asks which of two phone-call entries a note should be saved to, and returns
 * the choice to the window that opened it. OnInit loads the session-expiry strings from the string
 * resource manager held in session. Page_Load checks the session and shows the expired panel if it
 * is not valid. Otherwise it sets the captions, wires the buttons, and reads both entries from
 * session to label the two radio options. OK and Cancel each register a script that sets
 * window.returnValue and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using System.Web.SessionState;
using Valraria.Administrator;

public class Dialogs_PhoneDailer_PhoneCallSaving : System.Web.UI.Page, IRequiresSessionState
{
	// Controls
	protected Panel panelExpiredSession;
	protected Label lblInfo;
	protected RadioButtonList rbtnSaveTo;
	protected Panel pnlSave;
	protected Button btnOk;
	protected Button btnCancel;
	protected HtmlForm form1;

	// Properties
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	protected new ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}

	private string sNote = "";
	private AbEntry abEntry1;
	private AbEntry abEntry2;	
	private MxObject mxObj1;
	private MxObject mxObj2;
    private StrResourceMgr m_StrResMgr;
	
	// Strings
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason = "";
	
	
	protected override void OnInit(EventArgs e)
	{
		// Page_Load reuses this same manager for the dialog captions, so it has to be assigned
		// here first.
		m_StrResMgr = ((StrResourceMgr)Session["StringResourceManager"]);
		interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
		interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
		interfaceStringExpireReason   = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
	}
	
	
	protected void Page_Load(object sender, System.EventArgs e)
	{	
		//show panel if session not valid
		if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
		{			
			// Returning here leaves the captions, button handlers and radio texts below unset.
			panelExpiredSession.Visible = true;
			return;
		}
	
		if (Request.QueryString["note"] != null)
		{
		    sNote = Request.QueryString["note"];
        }
		
		lblInfo.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_SELECTIONCHANGED");
		pnlSave.GroupingText = m_StrResMgr.GetString(-1, "GEN_PHONE_SAVENOTETO");
		btnOk.Text     = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"); 
	
		// These handlers are attached on every load, including postbacks. Click events are raised
		// after Page_Load, so the clicks still reach them.
		btnOk.Click     += new EventHandler(this.btnOk_Click);
		btnCancel.Click += new EventHandler(this.btnCancel_Click);		

		// The current pair labels radio item 0 and the switched pair labels item 1; btnOk_Click
		// maps the selected index back in this same order.
		abEntry1   = (AbEntry)Session["__phoneCurrentAbEntry"];
		abEntry2   = (AbEntry)Session["__phoneSwitchAbEntry"];		
		mxObj1     = (MxObject)Session["__phoneCurrentEntry"];
		mxObj2     = (MxObject)Session["__phoneSwitchEntry"];

        rbtnSaveTo.Items[0].Text = GetRadioButtonText(mxObj1, abEntry1);
        rbtnSaveTo.Items[1].Text = GetRadioButtonText(mxObj2, abEntry2);                        		
    }
    
    /// <summary>
    /// Picks the caption from the object type in the key. Address-book types show the entry's full
    /// name. Cases and opportunities put the contact name first when it is non-empty, so contact A
    /// with entry B gives "A for case with B". Any other type gives an empty string.
    /// </summary>
    private string GetRadioButtonText(MxObject obj, AbEntry abEntry)
    {
        string buttonText = "";
        MxKey mxKey = new MxKey(obj.Key);                
        
        if (mxKey.IsForObject("AbEntry") || mxKey.IsForObject("Company") || mxKey.IsForObject("Contact") || mxKey.IsForObject("Individual"))
        {
            buttonText = abEntry.FullName.Value;
        }
        else if (mxKey.IsForObject("CSCase"))
        {
            // The cast to CSCase relies on the key check above naming that type.
            if (!((CSCase)obj).ContactName.Value.Equals(""))
            {
                buttonText = ((CSCase)obj).ContactName + " for case with " + abEntry.FullName.Value;
            }
            else
            {
                buttonText = "Case with " + abEntry.FullName.Value;
            }
        }
        else if (mxKey.IsForObject("Opportunity"))
        {
            if (!((Opportunity)obj).ContactName.Value.Equals(""))
            {
                buttonText = ((Opportunity)obj).ContactName + " for opportunity with " + abEntry.FullName.Value;
            }
            else
            {
                buttonText = "Opportunity with " + abEntry.FullName.Value;
            }
        }
        return buttonText;
    }
    
        
    private void btnCancel_Click(object sender, System.EventArgs e)
    {  
        // A returnValue of 'cancel' tells the opener that no entry was chosen.
        Page.ClientScript.RegisterStartupScript(GetType(), "__close", "window.returnValue='cancel';window.close();", true);
    }
    
    private void btnOk_Click(object sender, System.EventArgs e)
    {                
        // Return the selected target entry to the opener
        string saveTo = rbtnSaveTo.SelectedIndex == 0 ? "_INITENTRY" : "_CURRENTRY";        
        Page.ClientScript.RegisterStartupScript(GetType(), "__close", "window.returnValue='"+ saveTo +"';window.close();", true);
    }	        
}
