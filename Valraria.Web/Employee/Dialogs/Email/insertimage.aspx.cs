/*
 * Code-behind for a modal image-insert dialog used by the email editor: it uploads one picture
 * into a per-session temp folder and hands an HTML img tag back to the calling window. OnInit
 * loads localized labels from the session's string resource manager before Page_Load runs, and
 * Page_Load and btnOk_Click both rely on that manager being set. Page_Load prepares the folder and
 * the size hint. btnOk_Click validates the upload, saves it, builds the tag from the form fields
 * and returns it through window.returnValue in a startup script that closes the dialog.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.IO;
using System.Web.SessionState;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.Email
{
    public partial  class InsertImage : System.Web.UI.Page, IRequiresSessionState
    {
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringFile = "";
        protected string interfaceStringAlternateText = "";
        protected string interfaceStringLayout = "";
        protected string interfaceStringAlignment = "";
        protected string interfaceStringBorderThickness = "";
        protected string interfaceStringSpacing = "";
        protected string interfaceStringHorizontal = "";
        protected string interfaceStringVertical = "";
        /// <summary>
        /// Per-session folder path ending in a separator, rebuilt on every request by Page_Load and
        /// used by btnOk_Click for both saving and building the src URL.
        /// </summary>
        private string embeddedImageDir;

        private StrResourceMgr m_StrResMgr;

        private void SetInterfaceStrings()
        {
            // When no resource manager is in session, the labels and buttons keep their markup
            // text and DataBind is skipped.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                return;
            }
            pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_DIALOG_TITLE");
            interfaceStringFile = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_FILE");
            interfaceStringAlternateText = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ALTERNATE_TEXT");
            interfaceStringLayout = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_LAYOUT");
            interfaceStringAlignment = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ALIGNMENT");
            interfaceStringBorderThickness = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BORDER_THICKNESS");
            interfaceStringSpacing = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_SPACING");
            interfaceStringHorizontal = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_HORIZONTAL");
            interfaceStringVertical = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_VERTICAL");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // DataBind runs only after every interfaceString field is assigned, so the page's
            // binding expressions see the localized values.
            DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A missing "maxAb" entry is treated as an expired session: the script submits the
            // caller's first form through window.dialogArguments, returns 'sessionexpired' and
            // closes, and the rest of the setup is skipped.
            if (Session["maxAb"] == null)
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose(
                    "var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
                return;
            }
            Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // The folder is Session["applicationPath"] + "Temp" + separator + SessionID +
            // separator; CreateDirectory does nothing if it already exists.
            embeddedImageDir = Session["applicationPath"] + "Temp" + Path.DirectorySeparatorChar + Session.SessionID + Path.DirectorySeparatorChar;
            System.IO.Directory.CreateDirectory(embeddedImageDir);

            MaxData.RestrictInputForInteger(txtBorderThickness, false);
            MaxData.RestrictInputForInteger(txtHorizontal, false);
            MaxData.RestrictInputForInteger(txtVertical, false);

            this.CancelButton.Attributes.Add("onclick", " window_close(); ");

            // Limit shown to the user in KB: defaults to 4096 and falls back to 4096 when the
            // setting is 0 or negative, whereas CheckFileSize treats 0 as no limit.
            int attachmentSize = 4 * 1024;
            if (ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
            {
                attachmentSize = System.Convert.ToInt32(ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
            }
            if (attachmentSize <= 0)
            {
                attachmentSize = 4*1024;
            }


            lblFileSize.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_EMAIL_ATTACHMENT_FILE_SIZE"), attachmentSize);

            // Items are added only on the first load; on postbacks the list and its selection come
            // back from view state.
            if (!IsPostBack)
            {
                LoadAlignmentList();
            }
        }

        private void LoadAlignmentList()
        {
            //Get strings
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_NOT_SET"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_NOT_SET")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_LEFT"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_LEFT")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_RIGHT"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_RIGHT")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_TEXTTOP"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_TEXTTOP")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ABSMIDDLE"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ABSMIDDLE")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BASELINE"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BASELINE")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ABSBOTTOM"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_ABSBOTTOM")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BOTTOM"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BOTTOM")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_MIDDLE"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_MIDDLE")));
            ddlAlignment.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_TOP"), m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_TOP")));
            // Baseline is the preselected alignment.
            ddlAlignment.SelectedValue = m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_BASELINE");
        }

        protected void btnOk_Click(object sender, System.EventArgs e)
        {
            if (Session["maxAb"] == null)
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose(
                    "var callee = window.dialogArguments; callee.document.forms[0].submit();window.returnValue='sessionexpired'; window.close();"));
                return;
            }
            if (imageFile.FileName.Trim().Length == 0)
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_NO_FILE_SELECTED"));
                return;
            }

            //filter out unsupported image file types
            bool bEnableUpload = false;
            // Compared against the lowercased extension, so "Photo.JPG" yields ".jpg" and passes.
            string[] fileTypes = {"bmp", "dib", "jpg", "jpeg", "jpe", "jfif", "gif", "tif", "tiff", "png"};
            foreach (string fileType in fileTypes)
            {
                if (Path.GetExtension(this.imageFile.FileName).ToLower() == "." + fileType)
                {
                    bEnableUpload = true;
                    break;

                }
            }

            if (!bEnableUpload)
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_FILE_TYPE_NOT_SUPPORTED"));
                return;
            }
            try
            {
                // A size failure arrives as an exception whose message is shown after "Error: ".
                CheckFileSize();
            }
            catch (Exception ex)
            {
                SessionVars.Alert(this, "Error: " + ex.Message);
                return;
            }
            // GetFileName drops any client path; the check below rejects an empty name or one
            // whose full path does not sit directly inside the session folder (compared without
            // regard to case).
            string imageFileName = Path.GetFileName(imageFile.FileName);
            string imageFullPath = Path.GetFullPath(Path.Combine(embeddedImageDir, imageFileName));
            if (imageFileName.Length == 0 ||
                !string.Equals(Path.GetDirectoryName(imageFullPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar,
                    Path.GetFullPath(embeddedImageDir), StringComparison.OrdinalIgnoreCase))
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_FILE_TYPE_NOT_SUPPORTED"));
                return;
            }
            // A file with the same name in the session folder is overwritten.
            imageFile.SaveAs(imageFullPath);

            string imgTag = "<img";
            string imgPath = embeddedImageDir.Replace("\\", "/");
            // Turns the physical folder into a URL by keeping everything from the separator before
            // the first "TEMP" (case-insensitive). Example: "C:/App/Temp/abc/" gives i = 7 and
            // "/Temp/abc/"; with ApplicationPath "/web" and "pic.png" the src becomes
            // "/web/Temp/abc/pic.png".
            int i = imgPath.ToUpper().IndexOf("TEMP");
            imgPath = Request.ApplicationPath + imgPath.Substring(i - 1, (imgPath.Length - i + 1)) + imageFileName;
            // Single quotes are escaped because the whole tag is placed inside a single-quoted
            // JavaScript string.
            imgTag += " src=\"" + imgPath.Replace("'", "\\'") + "\"";

            
            if (!string.IsNullOrEmpty(txtAlternateText.Text))
            {
                // Alternate text containing < or > stops the insert; otherwise it is quote-escaped
                // for the script string and then HTML-encoded for the attribute.
                if (txtAlternateText.Text.Contains("<") || txtAlternateText.Text.Contains(">"))
                {
                    SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_NO_ANGLE_BRACKETS_ALLOWED"));
                    return;
                }
                else
                {
                    imgTag += " alt=\"" + Server.HtmlEncode(txtAlternateText.Text.Replace("'", "\\'")) + "\"";
                }
            }
            
            // The localized display text itself is written as the align value; the "not set" entry
            // adds no attribute.
            if (ddlAlignment.SelectedValue != m_StrResMgr.GetString(-1, "GEN_INSERT_IMAGE_NOT_SET"))
            {
                imgTag += " align=\"" + ddlAlignment.SelectedValue + "\"";
            }
            int borderThickness;
            // Border is written only for a parsed whole number of 0 or more; blank or unparsable
            // input adds no attribute.
            if (int.TryParse(txtBorderThickness.Text, out borderThickness) && borderThickness > -1)
            {
                imgTag += " border=\"" + borderThickness + "\"";
            }
            // Spacing values are written as typed once they parse to 0 or more.
            if (!string.IsNullOrEmpty(txtHorizontal.Text) && int.Parse(txtHorizontal.Text) > -1)
            {
                imgTag += " hspace=\"" + txtHorizontal.Text + "\"";
            }
            if (!string.IsNullOrEmpty(txtVertical.Text) && int.Parse(txtVertical.Text) > -1)
            {
                imgTag += " vspace=\"" + txtVertical.Text + "\"";
            }

            imgTag = imgTag + "/>";

            imageFile.Dispose();
            // The finished tag becomes the dialog's return value, and the window closes as soon as
            // the page renders.
            RegisterStartupScript("close", SessionVars.ScriptEnclose("window.returnValue='" + imgTag + "'; window.close();"));
        }

        /// <summary>
        /// Limit is read from the same setting in KB and compared in bytes. Example: a setting of
        /// 2048 allows 2,097,152 bytes; a 3,000,000-byte file fails and the message gets 2929 KB
        /// and 2048.
        /// </summary>
        private void CheckFileSize()
        {
            long fileSize;
            fileSize = this.imageFile.FileContent.Length;
            int attachmentSize = 4 * 1024;
            if (ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
            {
                attachmentSize = System.Convert.ToInt32(ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
            }
            if (attachmentSize < 0)
            {
                attachmentSize = 4 * 1024;
            }
            // A configured value of 0 turns the size check off.
            if (attachmentSize != 0 && fileSize > attachmentSize * 1024)
            {
                throw new Exception (string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_ATTACHMENT_FILE_SIZE"), System.Convert.ToInt32(fileSize / 1024), attachmentSize));
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // SetInterfaceStrings must run here, before Page_Load and the click handler, because
            // both read m_StrResMgr.
            SetInterfaceStrings();
            
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
        }
        #endregion
    }

}
