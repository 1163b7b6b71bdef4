/*
 * Renders a print view of one email, taken either from the IMAP mailbox held in session (query key
 * "key") or from a message saved as XML under the application folder (query key "dataPath").
 * Page_Load picks the source and calls the matching PopulateForm overload, which collects sender,
 * date, recipients, subject, an attachment name list and the body, rewrites embedded image
 * references to servable URLs, and hands everything to WriteContent. Failures close the window and
 * report "notfound" or "sessionexpired" to the caller. AddRow and AddEmptyRow build header table
 * rows, and IsInApplicationFolder limits the XML path to the application root.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using Dart.PowerTCP.Mail;
using System.Collections.Specialized;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.Email
{
    public partial class PrintMessage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.PlaceHolder phMessage;
        /// <summary>
        /// Localized print hint; protected so the page markup can bind to it when DataBind runs at
        /// the end of Page_Load.
        /// </summary>
        protected string interfaceStringPrintHint = "";
        private string messageId;
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Hidden input that ImapUtility.GetMessageFolderPath fills and that is then passed to the
        /// embedded-image download.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden mid;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both session entries used by this page must already be set; the resource manager is
            // read outside the try blocks below.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringPrintHint = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_EMAIL_DLGTITLE_PRINT");
            messageId = "";
            try
            {
                // A missing "key" gives null, so ToString throws and the catch turns it into an
                // empty id, which selects the XML branch.
                messageId = Request.QueryString["key"].ToString();
            }
            catch (Exception)
            {
                messageId = "";
            }
            try
            {
                if (0 < messageId.Length)
                {
                    Imap imapConnection = (Imap)Session["ImapConnection"];
                    // If the connection is down or no mailbox is open, nothing is populated but
                    // DataBind still runs.
                    if ((imapConnection.Connected) && (imapConnection.CurrentMailbox != null))
                    {
                        MessageStream messageStream = null;
                        ImapMessage imapMessageInfo = null;
                        try
                        {
                            imapMessageInfo = ImapUtility.FindImapMessageInCollection(imapConnection.CurrentMailbox.Messages, messageId.ToString(), this).Get();
                            messageStream = imapMessageInfo.Message;
                        }
                        catch (Exception)
                        {
                            // A message that cannot be found or read returns 'notfound' to the
                            // opener and closes the dialog before anything is rendered.
                            this.RegisterClientScriptBlock("", SessionVars.ScriptEnclose("window.returnValue = 'notfound'; window.close();"));
                            return;
                        }
                        // Opening the print view marks an unread message as seen on the server.
                        if (imapMessageInfo.Seen == false)
                            imapConnection.CurrentMailbox.Set(imapMessageInfo, imapMessageInfo, ImapFlagModifier.Add, ImapFlags.Seen);
                        PopulateForm( ref messageStream );
                    }
                }
                else
                {
                    string url = "";
                    try
                    {
                        // Turns "&plus;" back into a literal plus sign in the path; a missing
                        // parameter falls back to an empty path.
                        url = Request.QueryString["dataPath"].ToString().Replace("&plus;", "+");
                    }
                    catch (Exception)
                    {
                        url = "";
                    }
                    PopulateForm(url);
                }
            }
            catch (Exception)
            {
                // Any other failure, including the UnauthorizedAccessException from the path
                // check, closes the window with "sessionexpired".
                Valraria.Employee.StaticClasses.JavaScript.CloseWindow( this, "sessionexpired" );
                return;
            }

            // Binds expressions in the page markup, such as interfaceStringPrintHint, after the
            // content is written.
            this.DataBind();
        }

        /// <summary>
        /// Builds the print fields from a live IMAP message, downloading its embedded images so the
        /// body can show them.
        /// </summary>
        private void PopulateForm(ref MessageStream message)
        {

            string sender = message.From.ToString();
            System.DateTime messageReceivedDate = ImapUtility.GetMessageReceivedDate(message, this);
            string dateString = ImapUtility.GetFriendlyDateTimeString(messageReceivedDate);
            string recipient = message.To.ToString();
            string ccRecipient = message.CC.ToString();
            string bccRecipient = ImapUtility.GetMessageBcc(message);
            string subject = message.Subject;
            string body = "";
            ImapUtility.GetText(message, ref body);

            // The folder path must be stored in mid first, because the embedded-image step uses it
            // to place downloaded images and rewrite the body.
            ImapUtility.GetMessageFolderPath( ref mid, this.Page );
            ImapUtility.DownloadAndProcessBodyForEmbeddedImages(message, ref mid, ref body, this);

            string attachmentString = "";
            // Names are joined with ", " and the separator is added only after the first entry, so
            // "a.pdf" then "b.txt" gives "a.pdf, b.txt".
            foreach (AttachmentStream attachment in (ArrayList)message.Attachments)
            {
                if (0 < attachmentString.Length)
                    attachmentString += ", ";
                attachmentString += attachment.FileName;
            }
            foreach (AttachmentStream attachment in (ArrayList)message.NonMime.Attachments)
            {
                if (0 < attachmentString.Length)
                    attachmentString += ", ";
                attachmentString += attachment.FileName;
            }
            // Simple parts whose content type starts with message/rfc822 are parsed as nested
            // messages and listed as their subject plus ".eml", e.g. "Invoice.eml".
            foreach (MessagePartStream messagePart in (ArrayList)message.Parts.Simple)
            {
                if (messagePart.ContentType.ToLower().IndexOf("message/rfc822") == 0)
                {
                    byte[] data = new byte[messagePart.Content.Length];
                    // Rewinds the content stream, which may already have been read, so the whole
                    // part is copied into the buffer.
                    messagePart.Content.Position = 0;
                    messagePart.Content.Read(data, 0, data.Length);
                    using (MemoryStream memoryStream = new MemoryStream(data))
                    {
                        if (0 < attachmentString.Length)
                            attachmentString += ", ";
                        MessageStream embeddedMessage = new MessageStream(memoryStream);
                        attachmentString += embeddedMessage.Subject + ".eml";
                    }
                }
            }
            // MIME attachments of type message/rfc822 are also listed by the nested message's
            // subject with ".eml".
            foreach (AttachmentStream messagePart in (ArrayList)message.Attachments)
            {
                if (messagePart is MimeAttachmentStream)
                {
                    MimeAttachmentStream mimePart = messagePart as MimeAttachmentStream;
                    if (mimePart.Type.ToLower().IndexOf("message/rfc822") == 0)
                    {
                        byte[] data = new byte[messagePart.Content.Length];
                        messagePart.Content.Position = 0;
                        messagePart.Content.Read(data, 0, data.Length);
                        using (MemoryStream memoryStream = new MemoryStream(data))
                        {
                            if (0 < attachmentString.Length)
                                attachmentString += ", ";
                            MessageStream embeddedMessage = new MessageStream(memoryStream);
                            attachmentString += embeddedMessage.Subject + ".eml";
                        }
                    }
                }
            }

            WriteContent(sender, dateString, recipient, ccRecipient, bccRecipient, subject, attachmentString, body);
        }
        /// <summary>
        /// Builds the print fields from a saved message: parses the XML, resolves embedded images
        /// to URLs under the application, and lists attachments from the files on disk.
        /// </summary>
        private void PopulateForm(string xmlPath)
        {
            string sender = "";
            string sent = "";
            string to = "";
            string cc = "";
            string bcc = "";
            string subject = "";
            string attachments = "";
            string body = "";
            NameValueCollection localEmbeddedImages = new NameValueCollection();
            
            if (!IsInApplicationFolder(Request.PhysicalApplicationPath + xmlPath.Replace("/", "\\").TrimStart("\\".ToCharArray())))
                throw new UnauthorizedAccessException();

            bool hasHTML = false;
            ImapUtility.ParseEmailXml(Request.PhysicalApplicationPath + xmlPath.Replace("/", "\\").TrimStart("\\".ToCharArray()),
                ref sender, ref sent, ref to, ref cc, ref bcc, ref subject, ref attachments,
                ref body, ref localEmbeddedImages, ref hasHTML);

            sender = sender.Replace("<<", "<").Replace(">>", ">");
            to = to.Replace("<<", "<").Replace(">>", ">");
            cc = cc.Replace("<<", "<").Replace(">>", ">");
            bcc = bcc.Replace("<<", "<").Replace(">>", ">");
            DateTime sentDate = DateTime.Parse(sent);
            sent = ImapUtility.GetFriendlyDateTimeString(sentDate);
            // HTML bodies go through ProcessLink; plain text keeps its line breaks by turning each
            // CRLF into <br>.
            body = hasHTML ? ImapUtility.ProcessLink(body) : body.Replace("\r\n", "<br>");
            string xmlDir = Request.PhysicalApplicationPath + xmlPath.Replace("/", "\\").TrimStart("\\".ToCharArray());
            xmlDir = xmlDir.Substring(0, xmlDir.LastIndexOf("\\"));
            DirectoryInfo dir = new DirectoryInfo(xmlDir);
            if (dir.Exists)
            {
                NameValueCollection serverAttachments = new NameValueCollection();
                // The attachment text is one entry per CR-separated line, each "name\tpath"; blank
                // lines are skipped.
                string[] temp = attachments.Split('\r');
                attachments = "";
                int counter = 0;
                foreach (string s in temp)
                {
                    if (!s.Equals(""))
                    {
                        string[] fileAndType = s.Split('\t');
                        // The counter suffix keeps keys distinct when two attachments share a
                        // name, e.g. "a.pdf|0" and "a.pdf|1".
                        serverAttachments.Add(fileAndType[0] + "|" + counter, fileAndType[1]);
                        counter++;
                    }
                }
                // Seeded from the current ticks; used below to name a fresh folder for each
                // attachment copy.
                Random r = new Random((int)DateTime.Now.Ticks);
                DirectoryInfo embeddedImages = new DirectoryInfo(xmlDir + "\\EmbeddedImages");
                if (embeddedImages.Exists)
                {
                    foreach (FileInfo file in embeddedImages.GetFiles())
                    {
                        // Each file in EmbeddedImages is mapped back to its content id, and "cid:"
                        // references in the body are pointed at the file's URL.
                        string contentId = ImapUtility.LookupInternalEmbeddedImageName(Request.PhysicalApplicationPath + xmlPath.Replace("/", "\\").TrimStart("\\".ToCharArray()), file.Name);
                        // A URL, not a disk path: with ApplicationPath "/app" and xmlPath
                        // "/Temp/u1/msg.xml" it is "/app/Temp/u1/EmbeddedImages/pic.png".
                        string physicalPath = Request.ApplicationPath + xmlPath.Substring(0, xmlPath.LastIndexOf("/") + 1) +"EmbeddedImages/" + file.Name;
                        if (0 < contentId.Length)
                            body = body.Replace( "cid:" + contentId, physicalPath);
                    }
                }
                DirectoryInfo attachmentFiles = new DirectoryInfo(xmlDir + "\\Attachments");
                if (attachmentFiles.Exists)
                {
                    // Every file in each subfolder of Attachments is added to the displayed list.
                    foreach (DirectoryInfo tempDir in attachmentFiles.GetDirectories())
                    {
                        foreach (FileInfo file in tempDir.GetFiles())
                        {
                            if (0 < attachments.Length)
                                attachments += ", ";
                            attachments += file.Name;
                        }
                    }

                }

                foreach (FileInfo file in dir.GetFiles())
                {
                    string contentId = "";
                    if (ImapUtility.FileIsEmbeddedImage(Request.PhysicalApplicationPath + xmlPath.Replace("/", "\\").TrimStart("\\".ToCharArray()), file.Name, ref contentId))
                    {
                        string physicalPath = Request.ApplicationPath + xmlPath.Substring(0, xmlPath.LastIndexOf("/") + 1) + file.Name;
                        body = body.Replace("file:///" + contentId, physicalPath);
                    }
                    else
                    {
                        for (int i = 0; i < serverAttachments.Count; i++)
                        {
                            if (serverAttachments.Get(i).Contains(file.Name))
                            {
                                // The display name is the key up to the "|" added when the
                                // collection was filled.
                                string attachmentFileName = serverAttachments.AllKeys[i].Substring(0, serverAttachments.AllKeys[i].IndexOf("|"));
                                string attachmentFilePath = serverAttachments.Get(i).Replace("\\", "/");
                                attachmentFilePath = Request.ApplicationPath + "/" + attachmentFilePath.Remove(0, attachmentFilePath.IndexOf("Temp"));
                                attachments += attachmentFileName;
                                attachments += ", ";
                                // Only on the first request, the matching file is copied to "<its
                                // folder>\Attachments\attNNNNNNNN\<name>", overwriting any file
                                // already there.
                                if(!IsPostBack)
                                {
                                    string tempFilePath = serverAttachments.Get(i);
                                    string uName = "att" + r.Next(10000000, 99999999).ToString() + "\\";
                                    string newAttFilePath = serverAttachments.Get(i).Substring(0, serverAttachments.Get(i).LastIndexOf("\\")) + "\\Attachments\\" + uName;
                                    Directory.CreateDirectory(newAttFilePath);
                                    newAttFilePath += attachmentFileName;
                                    File.Copy(tempFilePath, newAttFilePath, true);
                                }
                            }
                        }
                    }
                }
            }
            // TrimEnd removes any trailing commas and spaces, so "a.pdf, b.txt, " becomes "a.pdf,
            // b.txt".
            WriteContent(sender, sent, to, cc, bcc, subject, attachments.TrimEnd(", ".ToCharArray()), body);
        }

        /// <summary>
        /// Resolves both paths fully, so ".." segments are applied first, then compares prefixes
        /// ignoring case.
        /// </summary>
        private bool IsInApplicationFolder(string path)
        {
            string basePath = Path.GetFullPath(Request.PhysicalApplicationPath);
            // The trailing separator keeps a sibling such as "C:\app2\x" from matching the base
            // "C:\app".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds a header/value row only when the value is non-empty; the value is HTML-encoded but
        /// the header is written as given.
        /// </summary>
        private void AddRow( ref Table surroundingTable, string rowHeader, string rowText )
        {
            if (0 < rowText.Length)
            {
                TableRow tableRow = new TableRow();
                tableRow.CssClass = "toolbar_text";
                TableCell leftCell = new TableCell();
                leftCell.Width = Unit.Pixel(60);
                leftCell.Text = rowHeader;
                TableCell rightCell = new TableCell();
                leftCell.Font.Bold = false;
                leftCell.VerticalAlign = VerticalAlign.Top;
                rightCell.Text = Server.HtmlEncode(rowText);
                rightCell.VerticalAlign = VerticalAlign.Top;
                tableRow.Cells.Add(leftCell);
                tableRow.Cells.Add(rightCell);
                surroundingTable.Rows.Add(tableRow);
            }
        }
        /// <summary>
        /// Adds a 15-pixel spacer row whose single cell spans both columns.
        /// </summary>
        private void AddEmptyRow( ref Table surroundingTable )
        {
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            tableCell.ColumnSpan = 2;
            tableCell.Height = Unit.Pixel(15);
            tableCell.Text = " ";
            tableRow.Cells.Add(tableCell);
            surroundingTable.Rows.Add(tableRow);
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before the base OnInit so its setup is in place when the
            // base raises Init.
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
