/*
 * Shows one announcement on a standalone print-mode page. OnInit fills the fixed labels from the
 * string resource manager stored in session. Page_Load then calls LoadSettings, which checks the
 * login, reads session objects and takes the announcement key and subject from the request. If the
 * key is not empty, LoadAnnouncement fetches the text, format and date, downloads any attached
 * document into a per-session Temp folder, and renders either the text, the merged HTML or an
 * iframe pointing at the downloaded file.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Content.MyWorkDay
{
    public class mwdSingleAnnouncement : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.Label AnnouncementDate;
        protected System.Web.UI.WebControls.TableRow DateTableRow;
        protected System.Web.UI.WebControls.Label lblSubject;
        protected System.Web.UI.WebControls.Label AnnouncementSubject;
        protected System.Web.UI.WebControls.TableRow SubjectTableRow;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.TableCell TableCell3;
        protected System.Web.UI.WebControls.TableRow TableRow1;
        protected System.Web.UI.WebControls.TableCell annText;
        protected System.Web.UI.WebControls.TableRow TableRow2;
        protected System.Web.UI.WebControls.Table announceHeaderTable;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden taskToComplete;

        /// <summary>
        /// Set by LoadSettings and read by LoadAnnouncement, so LoadSettings must succeed before
        /// any announcement loads.
        /// </summary>
        string LoginString;
        AddressBookMaster m_maxAb;
        DocumentAccess docAccess;
        User CurrentUser;
        string m_key;
        string m_subject;
        StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Runs during Init, so m_StrResMgr is set before LoadAnnouncement uses it for the
        /// no-announcement message.
        /// </summary>
        void SetInterfaceStrings()
        {
            // Load string resources
            m_StrResMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            pageTitle.InnerText = Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_PRINT_MODE_TITLE");
            this.lblDate.Text = m_StrResMgr.GetString(-1, "GEN_MWD_DATE");
            this.lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_MY_WORK_DAY_SUBJ");
            this.Label3.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_MYWORKDAY_COMPANY_ANNOUNCEMENT");
        }

        protected override void OnInit(EventArgs e)
        {
            // Labels get their text before base initialization and before Page_Load runs.
            SetInterfaceStrings();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            try
            {
                // False means the session objects could not be read and the page content was
                // already replaced by a close-window script.
                if (!LoadSettings())
                    return;

                // Get selected announcement
                if (0 < m_key.Length)
                {
                    LoadAnnouncement(m_key);
                }
            }
            catch
            {
            }
        }


        bool LoadSettings()
        {
            try
            {
                // A missing session entry makes a cast give null, so the next dereference throws
                // and sends control to the catch below.
                LoginString = UserAccess.CheckLogin(this);
                m_maxAb = (AddressBookMaster)Session["maxAb"];
                docAccess = m_maxAb.CreateDocumentAccess(LoginString);
                CurrentUser = (User)Session["loggedInUser"];
            }
            catch
            {
                // Drops all rendered controls and emits only a script that closes this window and
                // reloads the window that opened it.
                Controls.Clear();
                Controls.Add(new LiteralControl(Valraria.Employee.SessionVars.ScriptEnclose("window.close();window.opener.location.reload(true);")));
                return false;
            }

            // Make images available to program
            Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            m_key = "";
            try
            {
                // A missing key makes Request["key"] null, so ToString throws and the key stays
                // empty, which skips loading.
                m_key = Request["key"].ToString();
            }
            catch (Exception)
            {
                m_key = "";
            }
            m_subject = "";
            try
            {
                // After URL decoding, the literal token "&plus;" becomes "+", so "A%20&plus;%20B"
                // becomes "A + B".
                m_subject = Server.UrlDecode(Request["subject"].ToString()).Replace("&plus;", "+");
            }
            catch (Exception)
            {
                m_subject = "";
            }
            return true;
        }

        /// <summary>
        /// Replaces each placeholder token everywhere in sInput with a value taken from session;
        /// tokens not present are left alone.
        /// </summary>
        string MergeKeyIndicatorsFields(string sInput)
        {
            // Replace url merge fields with values

            string enc_pwd = Session["userEncPwd"] as string;
            string dbWorkspaceName = Session["WorkspaceName"] as string;
            string dbWorkspaceDSN = Session["WorkspaceDSN"] as string;
            string userid = Session["loggedInUserID"] as string;
            string keyIndicatorsURL = Session["keyIndicatorsURL"] as string;
            // With keyIndicatorsURL "kpi.aspx" and workspace "Main WS", this gives
            // "kpi.aspx?WORKSPACE=Main+WS&ENC_PASSWORD=...&UserID=...", because UrlEncode turns
            // spaces into "+".
            string _dashboardURL = keyIndicatorsURL + "?WORKSPACE=" + System.Web.HttpUtility.UrlEncode(dbWorkspaceName) + "&ENC_PASSWORD=" + System.Web.HttpUtility.UrlEncode(enc_pwd) + "&UserID=" + System.Web.HttpUtility.UrlEncode(userid);

            UrlMergeField[] fields = new UrlMergeField[]{
                new UrlMergeField("{DashboardURL}", keyIndicatorsURL), 
                new UrlMergeField("{Workspace}", dbWorkspaceName),
                new UrlMergeField("{UserId}", userid),
                new UrlMergeField("{DashboardEnc_Password}", enc_pwd),
                new UrlMergeField("{CompleteDashboardURL}", _dashboardURL),
            };

            foreach (UrlMergeField f in fields)
            {
                sInput = sInput.Replace(f.Field, f.ReplaceWithValue);
            }

            return sInput;
        }

        void LoadAnnouncement(string AnnouncementKey)
        {
            // GetText fills these three by reference: body text, format name and date string.
            string s = "", sFormat = "", sDate = "";
            Trace.Write("Begin loading announcement");

            // Get document

            string sFolder;
            string sDocPath;
            string sDateFormat;
            string sDisplayDate;
            try
            {
                // Per-session folder under the application path, so downloads from different
                // sessions stay in separate folders.
                sFolder = Session["applicationPath"] + "Temp\\" + Session.SessionID + "\\";
                // If either call throws, the date is cleared and the localized no-announcement
                // message is shown instead.
                docAccess.GetText(AnnouncementKey, ref s, ref sFormat, ref sDate);
                sDocPath = docAccess.Download(AnnouncementKey, sFolder);
            }
            catch
            {
                AnnouncementDate.Text = "";
                AnnouncementSubject.Text = " " + m_StrResMgr.GetString(-1, "GEN_MWD_NO_ANNOUN");
                return;
            }

            // Format date
            try
            {
                // Removes weekday tokens and trims leading or trailing commas and spaces, so
                // "dddd, MMMM d, yyyy" becomes "MMMM d, yyyy".
                sDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                // The stored date is parsed with the invariant culture, while display uses the
                // current culture; any exception in this block shows "Not set."
                DateTime announcementDateTime = DateTime.Parse(sDate, CultureInfo.InvariantCulture);
                sDisplayDate = announcementDateTime.ToString(sDateFormat);
                if (this.CurrentUser.Calendar.UseShortDateFormat.Value)
                {
                    sDisplayDate = announcementDateTime.ToShortDateString();
                }
                AnnouncementDate.Text = sDisplayDate + " " + announcementDateTime.ToShortTimeString();
            }
            catch
            {
                AnnouncementDate.Text = "Not set.";
            }

            // The subject comes from the query string and is HTML-encoded before display.
            AnnouncementSubject.Text = Server.HtmlEncode(m_subject);

            // Open appropriate viewer
            if (sFormat == "text")
            {
                // Plain text is encoded, and each newline becomes a line break tag.
                annText.Text = Server.HtmlEncode(s).Replace("\n", "<bR>");
            }
            else
            {
                // Style blocks are opened as HTML comments, and links are made to open in a new
                // window.
                s = s.Replace("<style", "<!-- ").Replace("</style>", "<!-- -->").Replace("<linkx", "<linkx");
                s = s.Replace("<a ", "<a target=\"_blank\" ").Replace("<A ", "<A target=\"_blank\" ");
                // Merge fields are applied only to HTML content; this markup is replaced by the
                // iframe whenever Download returned a non-empty path.
                annText.Text = MergeKeyIndicatorsFields(s);
            }
            // Open html content in an iframe
            if (sDocPath != "")
            {
                //there is a crucial distinction of ~ here as it denotes just the application 'root' (host header) -
                // so as/when our 'Temp' folder moves we don't have to worry:
                sDocPath = this.ResolveClientUrl("~\\Temp\\" + Session.SessionID + "\\" + sDocPath.Substring(sDocPath.LastIndexOf("\\")));

                // IFRAME width set to 100% so that the embedded page will always display at the full width of the iframe.
                annText.Text = "<iframe frameborder=0 id=\"mwdContent\" width=\"100%\" style=\"width:100%;padding:0;\" src=\"" +
                    sDocPath + "\"></iframe>";
            }
            else
            {
                // Without a downloaded document, the content is wrapped in a div that has the same
                // mwdContent id as the iframe, so both outputs share that id.
                annText.Text = "<div id=\"mwdContent\" style=\"width:100%\">" + annText.Text + "</div>";
            }

            Trace.Write("End loading announcement");
        }
    }
}
