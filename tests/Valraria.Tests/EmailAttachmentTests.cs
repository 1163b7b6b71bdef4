/*
 * Checks e-mail attachments through the local mail server. The constructor gives MASTER the
 * mailbox address that the test mails to. Open runs the OpenAttachment page by reflection against
 * a message in the IMAP mailbox and captures what the response writes. Attachments runs
 * Attachments.aspx by reflection and reads the list box it fills. Hand gives both pages the
 * current context, request and response, since neither page goes through ProcessRequest. The tests
 * expect an opened attachment to keep its bytes, an unknown name to answer 404, and a folder
 * outside the session's temp folder to answer 403.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dart.PowerTCP.Mail;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>An e-mail's attachments: the files the attachments dialog lists, and an attachment opened from the message of the mailbox, through the local mail server (.ci/run).</summary>
	[Collection("data folder")]
	public class EmailAttachmentTests : SalesAddressBook
	{
		private const string Address = "master@example.com";

		/// <summary>
		/// Sending to this address then reaches MASTER's own IMAP mailbox, which the test reads.
		/// </summary>
		public EmailAttachmentTests()
		{
			UserAccess users = master.CreateUserAccess(login);
			User user = users.ReadLoggedInUser();
			user.Details.EmailAddress.Value = Address;
			users.Update(user);
		}

		/// <summary>What OpenAttachment.aspx answers for the message and name, with the mailbox open as the e-mail page leaves it.</summary>
		private MemoryStream Open(Imap imap, string key, string name)
		{
			Valraria.Employee.Dialogs.Email.OpenAttachment page = new Valraria.Employee.Dialogs.Email.OpenAttachment();
			// Open returns the request's session. The test's IMAP connection is stored in it under
			// ImapConnection, with the mailbox already examined, as the e-mail page leaves it.
			EmployeeRequest.Open(page, "Dialogs/Email/OpenAttachment.aspx", master, login, false, "key=" + key + "&name=" + name)["ImapConnection"] = imap;
			HttpContext context = Hand(page);
			MemoryStream output = new MemoryStream();
			// The response filter sends every byte the page writes into this stream.
			HttpContext.Current.Response.Filter = output;
			try
			{
				// Page_Load is non-public, so it is called by reflection. A page that ends its
				// response raises ThreadAbortException. ResetAbort cancels that abort so the test
				// thread keeps running.
				typeof(Valraria.Employee.Dialogs.Email.OpenAttachment).GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
			}
			catch (TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException)
			{
				System.Threading.Thread.ResetAbort();
			}
			// Flushing pushes the buffered output through the filter, so the stream holds the
			// whole answer.
			context.Response.Flush();
			return output;
		}

		[Fact]
		public void AttachmentOpensWithTheSameBytes()
		{
			SetUpMailServer();
			byte[] data = new byte[5000];
			// The fixed seed gives the same 5000 bytes on every run.
			new Random(7).NextBytes(data);
			Attachment attachment = new Attachment();
			attachment.Filename.Value = "prices.bin";
			attachment.Data.Write(data, 0, data.Length);
			AttachmentList attachments = new AttachmentList();
			attachments.Add(attachment);
			// The GUID makes the subject unique, so the search below matches only this test's
			// message.
			string subject = "Prices " + Guid.NewGuid().ToString("N");
			master.CreateEmailAccess(login).SendTextEmail(new ArrayList { Address }, new ArrayList(), new ArrayList(), subject, "Attached", attachments, 1, false, "", false);
			using (Imap imap = new Imap())
			{
				imap.Login("127.0.0.1", Port("MAIL_IMAP_PORT", 10143), "", 0, Address, "secret");
				ImapMessage[] found = new ImapMessage[0];
				// Polls at most 50 times, 100 ms apart (about 5 seconds), until the server has
				// delivered the message.
				for (int i = 0; i < 50 && found.Length == 0; i++)
				{
					imap.Examine("INBOX");
					found = imap.CurrentMailbox.Search(new ArrayList { new ImapSearchParameter(ImapCriterion.Subject, subject) });
					if (found.Length == 0) System.Threading.Thread.Sleep(100);
				}
				string uid = Assert.Single(found).Uid;
				Assert.Equal(data, Open(imap, uid, "prices.bin").ToArray());
				// A name that is not among the message's attachments leaves status 404 on the
				// response.
				Open(imap, uid, "other.bin");
				Assert.Equal(404, HttpContext.Current.Response.StatusCode);
			}
		}

		/// <summary>Hands the page the request, as its ProcessRequest does.</summary>
		private static HttpContext Hand(Page page)
		{
			HttpContext context = HttpContext.Current;
			// Each non-public field of Page whose type is HttpContext, HttpRequest or HttpResponse
			// is set from the current context. This gives the page the objects its own request
			// handling would set.
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HttpContext)) f.SetValue(page, context);
				else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, context.Request);
				else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, context.Response);
			return context;
		}

		/// <summary>The files that Attachments.aspx lists for the message folder of its address, in the session of the e-mail dialog, with a new control in each control field as its markup gives them.</summary>
		private ListBox Attachments(string messageFolder, HttpSessionState dialog)
		{
			Valraria.Employee.Dialogs.Email.Attachments page = new Valraria.Employee.Dialogs.Email.Attachments();
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/Email/Attachments.aspx", master, login, false, "messageFolderPath=" + HttpUtility.UrlEncode(messageFolder));
			// Each Open starts a new session, so the values the page needs from the dialog's
			// session are copied across.
			foreach (string name in new[] { "applicationPath", "TempFolder" }) session[name] = dialog[name];
			Hand(page);
			// No markup is parsed, so each control field gets a new instance of its declared type
			// before Page_Load uses it.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType)) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
			return (ListBox)page.GetType().GetField("atach_file_list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
		}

		[Fact]
		public void AttachmentsListTheMessageFolderOfTheSessionOnly()
		{
			// the e-mail dialog's message folder, in the session's temp folder (of the application at the data folder)
			Page dialog = new Page();
			HttpSessionState session = EmployeeRequest.Open(dialog, "Dialogs/EmailDialog/SendEmail.aspx", master, login, false);
			// The application path points at the data folder, so the message folder is created
			// inside it.
			session["applicationPath"] = folder.Path + "/";
			Hand(dialog);
			// The new message's folder path, built from the dialog's session. Its Attachments
			// subfolder gets one file that the list must show.
			string message = Valraria.Employee.ImapUtility.GetFolderPath(Valraria.Employee.ImapUtility.GetNewMessageId(), dialog);
			Directory.CreateDirectory(message + "Attachments\\");
			File.WriteAllText(Path.Combine(message + "Attachments\\", "offer.txt"), "Offer");
			Assert.Equal("offer.txt", Assert.Single(Attachments(message, session).Items.Cast<ListItem>()).Text);
			// a folder elsewhere on the server
			string other = Path.Combine(folder.Path, "mail") + "/";
			Directory.CreateDirectory(other + "Attachments");
			File.WriteAllText(other + "Attachments/notes.txt", "Notes");
			// A folder outside the session's temp folder makes Page_Load throw an HttpException
			// with code 403. Reflection wraps that exception in a TargetInvocationException.
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Attachments(other, session));
			Assert.Equal(403, Assert.IsType<HttpException>(e.InnerException).GetHttpCode());
		}
	}
}
