/*
 * An admin popup page that reads and saves the News settings of the current portal context:
 * whether email alerts are on, whether stars are shown, the alert sender address, and the subject
 * prefix, body prefix and body suffix of alert mails. Page_Load checks the admin login, fills
 * every caption from the session string manager, and on first load shows defaults that stored rows
 * with task code "News" then overwrite. btnOK_Click checks the sender address when alerts are on,
 * updates each stored row whose value changed, inserts any of the six keys not found, and closes
 * the window only when the save succeeds. Both paths build the same ApplicationCode filter from
 * the portal extended context, so the rows saved are the rows read back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Valraria;
using Valraria.External;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Implementing IRequiresSessionState gives this handler read and write session access, which
	/// both handlers need for the string manager, "maxAb" and "loginString" entries.
	/// </summary>
	public class NewsAdmin : System.Web.UI.Page, IRequiresSessionState
	{
        protected HtmlGenericControl pageTitle;
        protected Table Table2;
        protected CheckBox chkStars;
        protected CheckBox chkAlerts;
        /// <summary>
        /// The client script in btnOK_Click finds this box by the element id "txtAlertFrom", so
        /// renaming the control breaks that focus call.
        /// </summary>
        protected TextBox txtAlertFrom;
        protected Label txtFromWarning;
        protected TextBox txtSubjectPrefix;
        protected TextBox txtBodyPrefix;
        protected TextBox txtBodySuffix;
        protected Table Table3;
        protected Table Table4;
        protected Button btnOK;
        protected Button btnCancel;
        protected Table Table1;
        protected Panel Panel1;
        protected HtmlForm Form1;

        /// <summary>
        /// Casts the context profile to the default profile type, so the cast throws if a custom
        /// profile class is configured.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)base.Context.Profile;
            }
        }

        /// <summary>
        /// Cast throws InvalidCastException if the running application object is not of the
        /// global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }


        /// <summary>
        /// These strings start empty and are refilled from the string manager in Page_Load on every
        /// request, postbacks included, so they hold localized text before rendering.
        /// </summary>
        protected string interfaceStringInnerTitle = "";
        protected string interfaceStringInstruction = "";
        protected string interfaceStringValidEmail = "";
        protected string interfaceStringHeadline = "";
        protected string interfaceStringHeadlineAbstract = "";
        protected string interfaceStringStars = "";
        protected string interfaceStringTurnOnEmailAlert = "";
        protected string interfaceStringShowStarts = "";
        protected string interfaceStringAlertTemp = "";
        protected string interfaceStringNewsAlert = "";
        protected string interfaceStringBodyEnd = "";
        protected string interfaceStringAlert = "";
        protected string interfaceStringBodyStart = "";
        protected string interfaceStringBodySubj = "";
        protected string interfaceStringFrom = "";

        /// <summary>
        /// Set in Page_Load; btnOK_Click uses it for its validation message and relies on Page_Load
        /// running first, which ASP.NET does before postback events.
        /// </summary>
        private StrResourceMgr m_StrMgr = null;

	    /// <summary>
	    /// Refilled with the portal name on each load.
	    /// </summary>
	    public string PageCaption;
	    
       /// <summary>
       /// Holds the message of the last exception thrown while saving; it stays unset when the save
       /// succeeds.
       /// </summary>
       public string ErrorLine;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The page depends on the string manager stored in session. Every label below and the
            // save error message come from it. The admin login check runs first, so an expired
            // session goes to the timeout page before any string or setting is read.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            // If the session has no "StringResourceManager" entry, m_StrMgr is null and the next
            // GetString call throws NullReferenceException.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            // InnerText HTML-encodes on output, so the resource text is decoded first; otherwise
            // entities stored in the string would appear literally in the title.
            pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_DIALOG_TITLE"));
            interfaceStringInnerTitle = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_INNER_TITLE");
            interfaceStringInstruction = m_StrMgr.GetString(-1, "MSG_ADMIN_NEWS_INSTRUCTION");
            interfaceStringValidEmail = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_VALID_EMAIL_ADDR");
            interfaceStringHeadline = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_HEADLINE");
            interfaceStringHeadlineAbstract = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_HEADLINE_ABSTRACT");
            interfaceStringStars = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_STARS");
            interfaceStringTurnOnEmailAlert = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT");
            interfaceStringShowStarts = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SHOW_STARS");
            interfaceStringAlertTemp = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT_TEMPLATE");
            interfaceStringNewsAlert = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT");
            interfaceStringBodyEnd = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_BODY_END");
            interfaceStringAlert = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_ALERT");
            interfaceStringBodyStart = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_BODY_STARTS");
            interfaceStringBodySubj = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SUBJ");
            interfaceStringFrom = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_FROM");

            // Checkbox captions reuse the same keys as interfaceStringShowStarts and
            // interfaceStringTurnOnEmailAlert.
            chkStars.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_SHOW_STARS");
            chkAlerts.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWS_TURN_ON_EMAIL_ALERT");

            btnOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            

            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // The client handler closes the window and returns false, which stops the postback, so
            // btnCancel_Click runs only if this script does not.
            btnCancel.Attributes.Add("onclick", "window.close(); return false;");

            PageCaption = ExternalSessionManagement.GetPortalName(this);

            
            // Defaults and stored values load only on the first request; on a postback the posted
            // values must survive, or btnOK_Click would save the stored settings instead of the
            // user's edits.
            if (!IsPostBack)
            {
                // set default
                chkAlerts.Checked = true;
                chkStars.Checked = true;
                // Defaults cover keys that have no stored row; the loop below replaces each one
                // that does. Example: if only EmailAlerts is stored as "Off", alerts show
                // unchecked while stars stay checked and the prefixes keep their localized
                // defaults.
                txtSubjectPrefix.Text = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultSubjectPrefix");
                txtBodyPrefix.Text = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodyPrefix");
                txtBodySuffix.Text = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodySuffix");

                // retrieve
                ConfigSettingAccess config = ((AddressBookMaster)(Session["maxAb"])).CreateConfigSettingAccess(Session["loginString"].ToString()); 
                // The filter matches rows whose ApplicationCode equals the portal extended
                // context; btnOK_Click builds the same expression, and its inserts use the same
                // context value.
                ConfigSettingList cfgList = config.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach (ConfigSetting  c in cfgList)
                {
                    // String.CompareTo is a culture-sensitive, case-sensitive comparison, and 0
                    // means equal; rows with any other task code are ignored.
                    if (c.TaskCode.Value.CompareTo("News") == 0)
                    {
                        if (c.KeyCode.Value.CompareTo("EmailAlerts") == 0)
                        {
                            // Only the exact value "On" checks the box; "Off", "on" or any other
                            // text leaves it unchecked.
                            chkAlerts.Checked = (c.StringValue.Value.CompareTo("On") == 0);
                        }
                        else if (c.KeyCode.Value.CompareTo("IncludeStars") == 0)
                        {
                            chkStars.Checked = (c.StringValue.Value.CompareTo("On") == 0);
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsFrom") == 0)
                        {
                            // The sender address has no default and stays empty unless a row is
                            // stored. If two rows share a key, the later one in the list wins.
                            txtAlertFrom.Text = c.StringValue.Value;                          
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix") == 0)
                        {
                            txtSubjectPrefix.Text = c.StringValue.Value;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix") == 0)
                        {
                            txtBodyPrefix.Text = c.StringValue.Value;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsBodySuffix") == 0)
                        {
                            txtBodySuffix.Text = c.StringValue.Value;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so the button click handlers are
		/// attached before postback events fire.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}


        /// <summary>
        /// Saves by checking the input first, then updating rows that exist and inserting rows that
        /// do not, and closes the window only when no exception was thrown.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If users set "Turn On Email Alert", they need to set the "from" email address.
            if (chkAlerts.Checked) // if the email alert is turned on, "From" field is a required field
            {
                // An empty box fails the length test before the format check runs. When alerts are
                // off, the address is not checked and is saved as typed, even when empty.
                if (txtAlertFrom.Text.Length == 0 || !Email.IsValidEmailAddress(txtAlertFrom.Text))
                {
                    // The alert is registered as a startup script, so it shows after the page
                    // reloads with the user's input still in place.
                    RegisterStartupScript("error", "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_NewsAlertFromFieldMandatory") + "');</script>");
                    // set focus to # in From text field
                    this.Controls.Add(new LiteralControl("<script language=javascript>document.getElementById(\"txtAlertFrom\").focus();</script>"));
                    // Returning here skips every write and the close script, so nothing is stored
                    // and the dialog stays open.
                    return;
                }
            }

            try
            {
                // Each flag starts true, meaning the key still needs a row; the loop clears it
                // when a stored row is found. Example: if only EmailAlerts and IncludeStars are
                // stored, four rows are inserted afterwards.
                bool bInsertAlert = true;
                bool bInsertStar = true;
                bool bInsertFrom = true;
                bool bInsertSubjectPrefix = true;
                bool bInsertBodyPrefix = true;
                bool bInsertBodySuffix = true;
                
                ConfigSettingAccess config = ((AddressBookMaster)(Session["maxAb"])).CreateConfigSettingAccess(Session["loginString"].ToString());
                ConfigSettingList cfgList = config.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach (ConfigSetting c in cfgList)
                {
                    if (c.TaskCode.Value.CompareTo("News") == 0)
                    {
                        if (c.KeyCode.Value.CompareTo("EmailAlerts") == 0)
                        {
                            String strValue = (chkAlerts.Checked) ? "On" : "Off";
                            // Update is called only when the value differs, so an unchanged
                            // setting causes no write. If two rows share a key, each one is
                            // compared and updated.
                            if (strValue.CompareTo(c.StringValue.Value) != 0)
                            {
                                c.StringValue.Value = strValue;
                                config.Update(c);
                            }
                            // !true is false, so this key is marked as found and is not inserted
                            // below.
                            bInsertAlert = !true;
                        }
                        else if (c.KeyCode.Value.CompareTo("IncludeStars") == 0)
                        {
                            String strValue = (chkStars.Checked) ? "On" : "Off";
                            if (strValue.CompareTo(c.StringValue.Value) != 0)
                            {
                                c.StringValue.Value = strValue;
                                config.Update(c);
                            }
                            bInsertStar = !true;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsFrom") == 0)
                        {
                            // The text is compared exactly as typed, with no trimming, so added
                            // spaces count as a change.
                            if (txtAlertFrom.Text.CompareTo( c.StringValue.Value) !=0)
                            {
                                c.StringValue.Value = txtAlertFrom.Text;
                                config.Update(c);
                            }
                            bInsertFrom = !true;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix") == 0)
                        {
                            if (txtSubjectPrefix.Text.CompareTo(c.StringValue.Value) != 0)
                            {
                                c.StringValue.Value = txtSubjectPrefix.Text;
                                config.Update(c);
                            }
                            bInsertSubjectPrefix = !true;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix") == 0)
                        {
                            if (txtBodyPrefix.Text.CompareTo(c.StringValue.Value) != 0)
                            {
                                c.StringValue.Value = txtBodyPrefix.Text;
                                config.Update(c);
                            }
                            bInsertBodyPrefix = !true;
                        }
                        else if (c.KeyCode.Value.CompareTo("EmailAlertsBodySuffix") == 0)
                        {
                            if (txtBodySuffix.Text.CompareTo(c.StringValue.Value) != 0)
                            {
                                c.StringValue.Value = txtBodySuffix.Text;
                                config.Update(c);
                            }
                            bInsertBodySuffix = !true;
                        }
                    }
                }
                
                // insert
                if (bInsertAlert) {
                // New rows take the same ApplicationCode and "News" task code the read filter and
                // loop look for, so the next load finds them; SubKeyCode is set to an empty
                // string.
                ConfigSetting alert = new ConfigSetting();
                alert.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                alert.TaskCode.Value = "News";
                alert.KeyCode.Value = "EmailAlerts";
                alert.SubKeyCode.Value = "";
                alert.StringValue.Value = (chkAlerts.Checked) ? "On" : "Off";
                config.Insert(alert);
                }

                // The checkbox state is saved as "On" or "Off", the only values the load loop
                // compares against.
                if (bInsertStar){ 
                ConfigSetting star = new ConfigSetting();
                star.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                star.TaskCode.Value = "News";
                star.KeyCode.Value = "IncludeStars";
                star.SubKeyCode.Value = "";
                star.StringValue.Value = (chkStars.Checked) ? "On" : "Off";
                config.Insert(star);
                }

                // The sender address is inserted even when empty, which can happen when alerts are
                // off.
                if (bInsertFrom) {
                    ConfigSetting alertFrom = new ConfigSetting();
                    alertFrom.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    alertFrom.TaskCode.Value = "News";
                    alertFrom.KeyCode.Value = "EmailAlertsFrom";
                    alertFrom.SubKeyCode.Value = "";
                    alertFrom.StringValue.Value = txtAlertFrom.Text;
                    config.Insert(alertFrom);
                }

                // The prefix and suffix texts are stored as typed, including an empty string when
                // the user clears a box.
                if (bInsertSubjectPrefix) {
                    ConfigSetting alertSubjectPrefix = new ConfigSetting();
                    alertSubjectPrefix.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    alertSubjectPrefix.TaskCode.Value = "News";
                    alertSubjectPrefix.KeyCode.Value = "EmailAlertsSubjectPrefix";
                    alertSubjectPrefix.SubKeyCode.Value = "";
                    alertSubjectPrefix.StringValue.Value = txtSubjectPrefix.Text;
                    config.Insert(alertSubjectPrefix);
                }

                if (bInsertBodyPrefix) {
                    ConfigSetting alertBodyPrefix = new ConfigSetting();
                    alertBodyPrefix.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    alertBodyPrefix.TaskCode.Value = "News";
                    alertBodyPrefix.KeyCode.Value = "EmailAlertsBodyPrefix";
                    alertBodyPrefix.SubKeyCode.Value = "";
                    alertBodyPrefix.StringValue.Value = txtBodyPrefix.Text;
                    config.Insert(alertBodyPrefix);
                }

                if (bInsertBodySuffix) {
                    ConfigSetting alertBodySuffix = new ConfigSetting();
                    alertBodySuffix.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    alertBodySuffix.TaskCode.Value = "News";
                    alertBodySuffix.KeyCode.Value = "EmailAlertsBodySuffix";
                    alertBodySuffix.SubKeyCode.Value = "";
                    alertBodySuffix.StringValue.Value = txtBodySuffix.Text;
                    config.Insert(alertBodySuffix);
                }
    
            }
            catch (Exception ex)
            {
                // The dialog stays open and tells why the save failed.
                ErrorLine = ex.Message;
                // JavaScriptStringEncode escapes quotes and line breaks, so the exception message
                // stays inside the single-quoted script string.
                RegisterStartupScript("error", "<script language=javascript>alert('" + HttpUtility.JavaScriptStringEncode(ErrorLine) + "');</script>");
                // Returning before the close script keeps the dialog open, so the user sees the
                // error.
                return;
            }

            // Runs only after the try block completed without error, so the window closes once
            // the save has succeeded.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
        }
        /// <summary>
        /// Runs only when the postback reaches the server; normally the client onclick script
        /// closes the window first.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the window without reading or writing any setting.
            RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
        }
      
}
}
