/*
 * Backs a dialog where a logged-in user picks which kind of address book entry to create from an
 * email message. On first load it fills the labels from the string resource manager that OnInit
 * takes from session. It then finds the message named by the "key" query value on the session IMAP
 * connection and stores the message, a parsed last name, first name and email address in session
 * for later use. The OK and Cancel handlers only emit client script that hands the chosen entry
 * class name, or 'cancel', back to the opening window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// Implementing IRequiresSessionState gives the page read-write access to session state, which
/// every handler here depends on.
/// </summary>
public class Dialogs_Email_SaveToABook : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
    /// <summary>
    /// Typed accessor that casts the context profile to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Typed accessor that casts the running application instance to the global.asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }


    #region Declarations

    protected System.Web.UI.WebControls.Panel panelExpiredSession;
    protected System.Web.UI.WebControls.RadioButtonList rbListAdd;
    protected System.Web.UI.WebControls.Panel pnlAdd;		
    protected System.Web.UI.WebControls.Button btnOk;
    protected System.Web.UI.WebControls.Button btnCancel;
	
	/// <summary>
	/// Set in OnInit from the "StringResourceManager" session entry, before Page_Load and the click
	/// handlers read it.
	/// </summary>
	private	Valraria.Administrator.StrResourceMgr	m_StrResMgr;
    /// <summary>
    /// The as-cast leaves this null when the session entry is missing or holds another type.
    /// </summary>
    private Valraria.Data.User currentUser;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion

    #region Variables

    // Set the session timeout variables
    protected string interfaceStringSessionTimeout = "";
    /// <summary>
    /// These stay empty unless OnInit finds a resource manager in session; they are protected so
    /// the page markup can read them.
    /// </summary>
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";


    #endregion Variables

    #region Event Handlers

    protected void Page_Load(Object sender, EventArgs e)
    {
        // Avoid session-related exceptions
        if (Session.IsNewSession || Session["loginString"] == null)
        {
            // Returning here keeps the later session lookups from running when no login is
            // present.
            panelExpiredSession.Visible = true;
            return;
        }

		currentUser = Session["loggedInUser"] as Valraria.Data.User;
		//Set the dialog labels
		if(!IsPostBack)
		{
            Valraria.Data.Contact tempC1 = new Valraria.Data.Contact();
            tempC1.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_ADDNEWAB");
            pnlAdd.GroupingText = m_StrResMgr.GetString(-1, "MSG_EMAIL_ADDABENTRY");
            // The item order 0, 1, 2 must match the index-to-class mapping in btnOk_Click, so
            // reordering the list means changing both.
            rbListAdd.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_TXT_IND");
            rbListAdd.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY");
            rbListAdd.Items[2].Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_COMPANY_CONTACT");
            rbListAdd.SelectedIndex = 0;
            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Get the uid of the message
            string uid = "";

            try
            {
                // A missing "key" value makes ToString throw, which leaves uid empty and skips the
                // message lookup below.
                uid = Request.QueryString["key"].ToString();
            }
            catch (Exception) 
            {
                uid = "";
            }

            // Store the last/first name and email address in session for reference later
            try
            {
                // If the session holds no connection, imap is null and the Connected check throws,
                // which the outer catch turns into the expired-session panel.
                Dart.PowerTCP.Mail.Imap imap = (Dart.PowerTCP.Mail.Imap)Session["ImapConnection"];

                // The lookup needs a connected session, a selected mailbox and a non-empty uid;
                // otherwise the name and email session keys are not written on this load.
                if (imap.Connected && imap.CurrentMailbox != null && 0 < uid.Length)
                {
                    Dart.PowerTCP.Mail.MessageStream newMessage = null;

                    try
                    {
                        // Any failure to find or fetch the message tells the opener 'notfound'
                        // through client script and stops the load.
                        newMessage = Valraria.Employee.ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, uid.ToString(), this).Get().Message;
                    }

                    catch (Exception)
                    {
                        RegisterClientScriptBlock("", Valraria.Employee.SessionVars.ScriptEnclose("window.returnValue = 'notfound'; window_close('notfound');"));
                        return;
                    }

                    // Store this elsewhere too
                    Session["MessageToSave"] = newMessage;

                    string fname = "";
                    string lname = "";
                    string saddr = "";

                    // The last and first name come from the sender (sent items)
                    if (string.Compare(imap.CurrentMailbox.FullName, Valraria.Employee.ImapUtility.GetImapSentItemsFolder(this), true) == 0)
                    {
                        // In the sent items folder, matched case-insensitively by full name, the
                        // contact is the first recipient, not the sender. With no recipients, all
                        // three values stay empty.
                        if (0 < newMessage.To.Count)
                        {
                            saddr = newMessage.To[0].Address.Replace("<", "").Replace(">", "");
                            
                            string[] words = newMessage.To[0].Friendly.Split(" ".ToCharArray());
                            int num_words = words.Length;

                            if (0 < num_words)
                            {
                                bool has_last = false;

                                // Words are walked from the end and empty ones from repeated
                                // spaces are skipped. For "Alpha  Beta Gamma", lname becomes
                                // "Gamma" and fname builds up to "Alpha Beta".
                                for (int i = (num_words - 1); 0 <= i; i--)
                                {
                                    string w = words.GetValue(i).ToString().Trim();

                                    if (0 < w.Length)
                                    {
                                        if (!has_last)
                                        {
                                            lname = w;
                                            has_last = true;
                                        }

                                        else
                                        {
                                            fname = (w + " " + fname).Trim();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    else
                    {
                        // Every other folder takes the address and friendly name from the sender,
                        // using the same last-word parsing.
                        saddr = newMessage.From.Address.Replace("<", "").Replace(">", "");
                        
                        string[] words = newMessage.From.Friendly.Split(" ".ToCharArray());
                        int num_words = words.Length;

                        if (0 < num_words)
                        {
                            bool has_last = false;

                            for (int i = (num_words - 1); 0 <= i; i--)
                            {
                                string w = words.GetValue(i).ToString().Trim();

                                if (0 < w.Length)
                                {
                                    if (!has_last)
                                    {
                                        lname = w;
                                        has_last = true;
                                    }

                                    else
                                    {
                                        fname = (w + " " + fname).Trim();
                                    }
                                }
                            }
                        }
                    }

                    // These keys are written even when the values are empty.
                    Session["NewABEntryLastName"] = lname;
                    Session["NewABEntryFirstName"] = fname;
                    Session["NewABEntryEmail"] = saddr;
                }
            }

            catch (Exception)
            {
                // Any exception while reading the connection or the message ends in the
                // expired-session panel rather than an error page.
                panelExpiredSession.Visible = true;
            }
		}
    }

    /// <summary>
    /// OnInit runs before Page_Load, so the resource manager is ready before the labels are set.
    /// Handlers attached here are in place when postback click events are raised.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
		//Get a reference to our current resource file which contains the 
		//session timeout messages and such
		m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
		if (m_StrResMgr != null)
		{
			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");	
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
		}

        btnOk.Click += new EventHandler(this.btnOk_Click);
        btnCancel.Click += new EventHandler(this.btnCancel_Click);

        base.OnInit(e);
    }

    /// <summary>
    /// Handles cancel button click
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        string scriptText = "window.returnValue = 'cancel'; window_close('cancel');";
        RegisterClientScriptBlock("", Valraria.Employee.SessionVars.ScriptEnclose(scriptText));
    }

    /// <summary>
    /// Handles OK button click
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
        // The session check is repeated because the postback can arrive after the session has
        // expired.
        if (Session.IsNewSession || Session["loginString"] == null)
        {
            panelExpiredSession.Visible = true;
            return;
        }

		string targetClass = "";

		// Index 0 maps to Individual, 1 to Company and 2 to CompanyAndContact. With no selection
		// (-1), targetClass stays empty and an empty string is returned to the opener.
		if (rbListAdd.SelectedIndex == 0)	//Create a New Individual
		{
			targetClass = "Valraria.Data.Individual";
		}
		
		else if (1 == rbListAdd.SelectedIndex)	//Create a New Company
		{
			targetClass = "Valraria.Data.Company";
		}
		
		else if (2 == rbListAdd.SelectedIndex) //Create a New Company, New Individual Link
		{
			targetClass = "Valraria.Data.CompanyAndContact";
		}

        // For index 1 this builds "window.returnValue = 'Valraria.Data.Company';
        // window_close('Valraria.Data.Company');".
        string scriptText = "window.returnValue = '" + 
            targetClass + 
            "'; window_close('" +
            targetClass +
            "');";

        RegisterClientScriptBlock("", Valraria.Employee.SessionVars.ScriptEnclose(scriptText));
    }

    /// <summary>
    /// Strips the directory from a file name and checks that it has an extension.
    /// </summary>
    /// <param name="raw_filename">Filename to process.</param>
    /// <returns>Processed file name.</returns>
    private string PrepareFileName(string raw_filename)
    {
        // Only the text after the last backslash is kept, so "C:\dir\a.txt" yields "a.txt".
        int temp_i = -1;
        string temp_filename = raw_filename;

        // Parse the file name out
        if ((temp_i = temp_filename.LastIndexOf("\\")) > -1)
        {
            temp_filename = temp_filename.Substring(temp_i + 1);
        }

        // A name with no dot, such as "dir\readme", throws an exception carrying the localized
        // invalid-attachment message.
        if ((temp_i = temp_filename.LastIndexOf(".")) == -1)
        {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_INVALID_ATTACH"));
        }

        return temp_filename;
    }

    #endregion Event Handlers
}
