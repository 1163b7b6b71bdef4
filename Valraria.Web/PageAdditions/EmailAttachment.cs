/*
 * Streams one attachment of a message in the open IMAP mailbox to the browser as a download. The
 * message key and attachment name come from the query string, and the connected Imap object comes
 * from the session, where a mailbox must already be selected. The message is looked up and
 * fetched, then its MIME and non-MIME attachments are scanned for the first exact name match,
 * whose content is written out; every other outcome ends in a 404 text reply.
 */
using System;
using System.Collections;
using System.IO;
using Dart.PowerTCP.Mail;

namespace Valraria.Employee.Dialogs.Email
{
	/// <summary>
	/// Sends an attachment of a message of the open mailbox (key: the message's UID or Message-ID, name: the
	/// attachment's file name), as the mail server holds it.
	/// </summary>
	public class OpenAttachment : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			string key = Request.QueryString["key"], name = Request.QueryString["name"];
			Imap imap = (Imap)Session["ImapConnection"];
			if (key != null && name != null && imap != null && imap.Connected && imap.CurrentMailbox != null)
			{
				MessageStream message = null;
				try
				{
					message = ImapUtility.FindImapMessageInCollection(imap.CurrentMailbox.Messages, key, this).Get().Message;
				}
				catch (Exception)
				{
				}
				if (message != null)
					foreach (ArrayList list in new ArrayList[] { (ArrayList)message.Attachments, (ArrayList)message.NonMime.Attachments })
						foreach (AttachmentStream attachment in list)
							if (attachment.FileName == name)
							{
								// Position is reset first, so the copy starts at the beginning of
								// the stream wherever an earlier read left it.
								byte[] data = new byte[attachment.Content.Length];
								attachment.Content.Position = 0;
								attachment.Content.Read(data, 0, data.Length);
								string mimeType = DownloadHelper.GetMimeType(Path.GetExtension(name), this);
								Response.Clear();
								Response.ContentType = string.IsNullOrEmpty(mimeType) ? "application/octet-stream" : mimeType;
								Response.AppendHeader("content-disposition", "attachment; filename=" + name);
								Response.BinaryWrite(data);
								Response.End();
								return;
							}
			}
			Response.StatusCode = 404;
			Response.Write("The attachment is not found.");
		}
	}
}
