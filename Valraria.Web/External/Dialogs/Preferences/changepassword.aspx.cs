/*
 * Serves a popup dialog where a logged-in external visitor changes their password. During init the
 * page takes a string resource manager from session, and Page_Load uses it to localize the title,
 * labels, buttons and error messages. On postback it checks the new and confirm fields, reads the
 * login string, visitor key and address book master from session, and asks an address-book entry
 * to change the password. Any failure sets ErrorLine and keeps the dialog open, while success
 * emits a script that closes the window.
 */
namespace Valraria.External.Dialogs.Preferences {
   using System;
   using System.Data;
   using System.Web;
   using System.Web.SessionState;
   using System.Web.UI.WebControls;
   using System.Web.UI.HtmlControls;

   using System.Resources;
   using System.Reflection;

   using Valraria.Data;
   using Valraria.Administrator;
   using Valraria.Data.Interfaces;

   public class ChangePassword : System.Web.UI.Page {
      /// <summary>
      /// Returns the request's profile cast to the default profile type, so the cast throws if the
      /// context holds another profile type.
      /// </summary>
      protected System.Web.Profile.DefaultProfile Profile {
         get {
            return (System.Web.Profile.DefaultProfile) Context.Profile;
         }
      }

      protected ASP.global_asax ApplicationInstance {
         get {
            return (ASP.global_asax) Context.ApplicationInstance;
         }
      }

      protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

      protected System.Web.UI.WebControls.Table Table2;
      protected System.Web.UI.WebControls.TextBox txtOldPwd;
      protected System.Web.UI.WebControls.TextBox txtNewPwd;
      protected System.Web.UI.WebControls.TextBox txtConfirmNewPwd;
      protected System.Web.UI.WebControls.Table Table3;
      protected System.Web.UI.WebControls.Table Table4;
      protected System.Web.UI.WebControls.Button btnOK;
      protected System.Web.UI.WebControls.Button btnCancel;
      protected System.Web.UI.WebControls.Table Table1;

      protected System.Web.UI.HtmlControls.HtmlForm Form1;

      /// <summary>
      /// These label texts start empty and are refilled by Page_Load on every request, postbacks
      /// included.
      /// </summary>
      protected string interfaceStringHeader = "";
      protected string interfaceStringIntruction = "";
      protected string interfaceStringCurrPass = "";
      protected string interfaceStringNewPass = "";
      protected string interfaceStringConfirmNewPass = "";
      public string PageCaption;
      /// <summary>
      /// Stays null unless a postback check or the change call fails, and holds at most one message
      /// because each failure returns at once.
      /// </summary>
      public string ErrorLine;

      /// <summary>
      /// Set from session in InitializeComponent during OnInit, so it is in place before Page_Load;
      /// a missing session entry leaves it null and the first lookup throws.
      /// </summary>
      private StrResourceMgr m_StrMgr;

      protected void Page_Load(object sender, System.EventArgs e) {
         pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_PSWD_CHG_DIALOG_TITLE");
         interfaceStringHeader = m_StrMgr.GetString(-1, "GEN_PSWD_CHG");
         interfaceStringIntruction = m_StrMgr.GetString(-1, "MSG_PSWD_CHG_INSTRUCTION");
         interfaceStringCurrPass = m_StrMgr.GetString(-1, "GEN_PSWD_CHG_CURR_PSWD");
         interfaceStringNewPass = m_StrMgr.GetString(-1, "GEN_PSWD_CHG_NEW_PSWD");
         interfaceStringConfirmNewPass = 
         m_StrMgr.GetString(-1, "GEN_PSWD_CHG_NEW_PSWD_CONFIRM");
         btnOK.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
         btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");

         // Runs after the strings load but before any postback handling, with the timeout page
         // path relative to this dialog's folder.
         ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");            
         ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

         // Setup the cancel button to close the window               
         btnCancel.Attributes.Add("onclick", "window.close(); return false;");
         
         PageCaption = ExternalSessionManagement.GetPortalName(this);

         if (IsPostBack) {

            // Mismatch is checked before emptiness, so two empty fields pass here and are caught
            // by the length check below.
            if (txtNewPwd.Text.ToUpper().CompareTo(txtConfirmNewPwd.Text.ToUpper()) != 0) {
               // Passwords do not match

               ErrorLine = m_StrMgr.GetString(-1, 
                  "MSG_ChangePasswordErrorPasswordMatch");
               return;
            }

            if (txtNewPwd.Text.Length == 0) {
               // New Password Cannot Be Empty

               ErrorLine = m_StrMgr.GetString(-1, 
                  "MSG_ChangePasswordErrorMandatoryPassword");
               return;
            }

            string loginString = "";
            string visitorKey = "";
            
            try {
               loginString = Session["loginString"].ToString();
               visitorKey = Session["visitorKey"].ToString();
            } catch (Exception) {
				// Missing login session attributes surface as a change failure below
            }            

            try {
               // A null or missing address book makes the next call throw, and that case ends in
               // the general error message.
               AddressBookMaster ab = (AddressBookMaster) Session["maxAb"];
               AbEntryAccess entry = ab.CreateAbEntryAccess(loginString);            

               entry.ChangeExternalPassword(visitorKey, txtOldPwd.Text, txtNewPwd.Text);

            } catch (MxChangePasswordOldPasswordCorrectException) {
               // This handler must stay above the general catch, which would otherwise take every
               // exception and show only the generic message.
               ErrorLine = m_StrMgr.GetString(-1, "MSG_ChangePasswordErrorOldCorrect");
               return;               
               
            } catch (Exception) {
               ErrorLine = m_StrMgr.GetString(-1, "MSG_ChangePasswordError");
               return;
            }

            // Reached only when the change call returned without throwing; the script closes the
            // popup once the response loads in the browser.
            RegisterStartupScript(
               "close", "<script language=javascript>window.close();</script>");
                                    
         } // if (IsPostBack)
      }

      #region Web Form Designer generated code

      /// <summary>
      /// InitializeComponent runs before base.OnInit, so the resource manager is set before Init
      /// handlers and Page_Load use it.
      /// </summary>
      override protected void OnInit(EventArgs e) {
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
         m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];
      }

      #endregion
   }
}
