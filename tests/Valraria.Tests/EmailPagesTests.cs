/*
 * Checks the e-mail features of the Employee and customer portals against the local mail server.
 * The constructor gives MASTER the test mailbox address and inserts a company entry with that same
 * address, so mail sent to the entry lands in the mailbox the tests read over IMAP. Mailbox opens
 * that mailbox, Find polls it for a subject, and Send mails the entry. Request and GridExtra open
 * portal sessions and drive pages by reflection: controls, context and private fields are set by
 * hand, and then the handler method is invoked. Other tests cover logged notes, saved documents,
 * grid paging, templates and the recipient logging tables.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Dart.PowerTCP.Mail;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// E-mail through the local mail server that CI starts (.ci/run): mail taken on 127.0.0.1 by SMTP
	/// (MAIL_SMTP_PORT, 10025) reaches the recipient's mailbox served by IMAP (MAIL_IMAP_PORT, 10143).
	/// </summary>
	[Collection("data folder")]
	public class EmailPagesTests : SalesAddressBook
	{
		/// <summary>
		/// The address is both MASTER's sender address and the IMAP account the tests read; the
		/// password belongs to that account.
		/// </summary>
		private const string Address = "master@example.com", Password = "secret";
		/// <summary>
		/// Read once per run from MAIL_IMAP_PORT, with 10143 as the fallback.
		/// </summary>
		private static readonly int ImapPort = Port("MAIL_IMAP_PORT", 10143);
		/// <summary>
		/// The company entry shared by the tests. Its Key is only set once the constructor has
		/// inserted it.
		/// </summary>
		private readonly Company acme = new Company();

		public EmailPagesTests()
		{
			UserAccess users = master.CreateUserAccess(login);
			User user = users.ReadLoggedInUser();
			user.Details.EmailAddress.Value = Address;
			users.Update(user);
			acme.CompanyName.Value = "Acme";
			acme.EmailAddress1.Value = Address;
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		/// <summary>
		/// Returns the connection logged in and examining the named mailbox. The caller owns it and
		/// disposes it.
		/// </summary>
		private static Imap Mailbox(string name)
		{
			Imap imap = new Imap();
			imap.Login("127.0.0.1", ImapPort, "", 0, Address, Password);
			imap.Examine(name);
			return imap;
		}

		/// <summary>The messages of the mailbox with the subject, waiting a little for the server to deliver them.</summary>
		private static ImapMessage[] Find(Imap imap, string mailbox, string subject)
		{
			ImapMessage[] found = new ImapMessage[0];
			for (int i = 0; i < 50 && found.Length == 0; i++)
			{
				imap.Examine(mailbox);
				found = imap.CurrentMailbox.Search(new ArrayList { new ImapSearchParameter(ImapCriterion.Subject, subject) });
				if (found.Length == 0) System.Threading.Thread.Sleep(100);
			}
			return found;
		}

		private void Send(string subject, bool saveAsDocument)
		{
			// Mails the entry by its key and address, with "Offer sent" as the text for the note
			// logged to it. saveAsDocument is passed on unchanged.
			master.CreateEmailAccess(login).SendTextEmail(acme.Key, acme.EmailAddress1.Value, new ArrayList(), new ArrayList(), new ArrayList(),
				subject, "Hello Acme", null, 1, true, "Offer sent", saveAsDocument, true);
		}

		/// <summary>A request of the Employee portal's session, logged in as MASTER, with the page that handles it.</summary>
		private HttpSessionState Request(Page page, string path) { return EmployeeRequest.Open(page, path, master, login, false); }

		[Fact]
		public void MailToAnEntryArrivesAtTheServerAndIsLoggedToTheEntry()
		{
			SetUpMailServer();
			string subject = "Offer " + Guid.NewGuid().ToString("N");
			Send(subject, false);
			using (Imap imap = Mailbox("INBOX"))
			{
				ImapMessage[] found = Find(imap, "INBOX", subject);
				Assert.Single(found);
				Assert.Contains("Hello Acme", found[0].Message.Text);
				Assert.Equal(Address, found[0].Message.From.Address);
			}
			// ReadList("") reads every note. The send must have logged exactly one, attached to
			// the entry and holding the subject and the logging text.
			Note note = (Note)Assert.Single(master.CreateNoteAccess(login).ReadList(""));
			Assert.Equal(acme.Key, note.ParentKey.Value);
			Assert.Contains(subject, note.Text.Value);
			Assert.Contains("Offer sent", note.Text.Value);
		}

		[Fact]
		public void CampaignMailArrivesWithTheActivitysSubjectAndBody()
		{
			SetUpMailServer();
			// A campaign, a message body and an e-mail activity are linked through the campaign's
			// template, and the entry is subscribed. The test expects the Update that sets the
			// status to Sending to mail the body to the entry.
			CampaignAccess campaigns = master.CreateCampaignAccess(login);
			AutomatedCampaign campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring";
			campaigns.Insert(campaign);
			MessageBodyItem body = new MessageBodyItem();
			body.Name.Value = "Spring offer";
			campaigns.InsertMessageBody(body, "<p>Spring prices</p>");
			AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();
			act.Name.Value = "First mail";
			act.Subject.Value = "Spring " + Guid.NewGuid().ToString("N");
			act.MessageBody = body.Key;
			act.AutoCampaignTemplate = campaign.Template.Value;
			campaigns.Insert(act);
			campaigns.AddAutoCampaignSubscriber(campaign.Key, acme.Key, false);
			act.Status = MarketingActivityStatus.Sending;
			campaigns.Update(act);
			using (Imap imap = Mailbox("INBOX")) Assert.Contains("Spring prices", Assert.Single(Find(imap, "INBOX", act.Subject.Value)).Message.Text);
		}

		[Fact]
		public void SentMailIsLoggedToTheEntryAsAMailOutsNote()
		{
			// No mail server is set up; inserting the note alone must log one note of Type 1 to
			// the entry.
			master.CreateEmailAccess(login).InsertEmailNote(acme.Key, acme.EmailAddress1.Value, "", "", "Offer", "Hello Acme", false, "", false);
			Note note = (Note)Assert.Single(master.CreateNoteAccess(login).ReadList(""));
			Assert.Equal(1, note.Type.Value);
		}

		[Fact]
		public void CustomersMailToAnEntryNamedByItsKeyGoesToItsAddress()
		{
			SetUpMailServer();
			string subject = "Crates " + Guid.NewGuid().ToString("N");
			// the customer portal's e-mail dialog names the entry by its key ("k") only
			master.CreateEmailAccess(login).SendTextEmail(acme.Key, "", new ArrayList(), new ArrayList(), new ArrayList(), subject, "Two crates broke", null, 1, false, "", false);
			using (Imap imap = Mailbox("INBOX")) Assert.Single(Find(imap, "INBOX", subject));
		}

		[Fact]
		public void CustomersMailToTypedAddressesAloneIsSent()
		{
			SetUpMailServer();
			string subject = "Typed " + Guid.NewGuid().ToString("N");
			// the customer portal's e-mail dialog opened with no entry: the recipient is typed in To
			Valraria.External.Dialogs.EmailDialog.SendEmail page = new Valraria.External.Dialogs.EmailDialog.SendEmail();
			Type type = page.GetType();
			// Each control field whose type has a parameterless constructor gets a new instance,
			// because no markup is parsed.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			Request(page, "Dialogs/EmailDialog/SendEmail.aspx");
			// SetContext, TLoginString, abMaster and emailAccess give the page what its own load
			// would set. Then To, Subject and Body are typed, and btnSend_Click is invoked with a
			// null sender.
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			type.GetField("LoginString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, login);
			type.GetField("abMaster", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master);
			type.GetField("emailAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateEmailAccess(login));
			((System.Web.UI.WebControls.TextBox)type.GetField("fieldTo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = Address;
			((System.Web.UI.WebControls.TextBox)type.GetField("fieldSubject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = subject;
			((System.Web.UI.WebControls.TextBox)type.GetField("fieldBody", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = "Two crates broke";
			type.GetMethod("btnSend_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			using (Imap imap = Mailbox("INBOX")) Assert.Single(Find(imap, "INBOX", subject));
			// the dialog closes as sent, with no error shown (the page's own startup scripts)
#pragma warning disable 618
			Assert.False(page.IsStartupScriptRegistered("alert_msg"));
			Assert.True(page.IsStartupScriptRegistered(""));
#pragma warning restore 618
		}

		[Fact]
		public void InboxGridListsTheMessageFromTheServer()
		{
			SetUpMailServer();
			// the grid's first page shows the inbox of this test only
			using (Imap imap = Mailbox("INBOX")) { imap.Command("SELECT INBOX"); imap.Command("STORE 1:* +FLAGS (\\Deleted)"); imap.Command("EXPUNGE"); }
			string subject = "Inbox " + Guid.NewGuid().ToString("N");
			Send(subject, false);
			using (Imap imap = Mailbox("INBOX")) Assert.Single(Find(imap, "INBOX", subject));
			HttpSessionState session = Request(new Page(), "Content/Email.aspx");
			// The IMAP settings and the selected mailbox are placed in the session where the
			// e-mail page keeps them.
			foreach (string[] s in new string[][] { new[] { "ImapServer", "127.0.0.1" }, new[] { "ImapServerPort", ImapPort.ToString() }, new[] { "ImapUserId", Address },
				new[] { "ImapPassword", Password }, new[] { "ImapSecurityString", "NONE" }, new[] { "ImapSentItemsFolder", "Sent Items" }, new[] { "emailSelectedMailbox", "INBOX" } })
				session[s[0]] = s[1];
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			// The e-mail page logs in and opens the folder before it asks the grid for rows.
			string error = "";
			// Opens the connection the grid reads, stored in the session under ImapConnection, and
			// examines the inbox. The test disposes it at the end.
			Valraria.Employee.ImapUtility.GetImapConnection((Page)HttpContext.Current.Handler, null, ref error).Examine("INBOX");
			EmailGridDataProvider grid = new EmailGridDataProvider(master, login, master.CreateUserAccess(login).ReadLoggedInUser());
			grid.OnToolbarData();
			ArrayList texts = new ArrayList();
			// Rows answers a dictionary whose "rows" entry is a list of rows. Each row's cell
			// texts are flattened into one list to look for the subject.
			foreach (ArrayList row in (ArrayList)Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage.Rows(grid, null, null)["rows"]) texts.AddRange(row);
			Assert.True(texts.Contains(subject));
			((Imap)session["ImapConnection"]).Dispose();
		}

		[Fact]
		public void MarkAsReadMarksTheTickedMessagesElseTheChosenOne()
		{
			SetUpMailServer();
			string chosen = "Chosen " + Guid.NewGuid().ToString("N"), ticked = "Ticked " + Guid.NewGuid().ToString("N");
			Send(chosen, false);
			Send(ticked, false);
			string chosenUid, tickedUid;
			using (Imap imap = Mailbox("INBOX")) { chosenUid = Assert.Single(Find(imap, "INBOX", chosen)).Uid; tickedUid = Assert.Single(Find(imap, "INBOX", ticked)).Uid; }
			// the menu's item sends the chosen message to the grid's data server as its current row, with the ticked ones;
			// with none chosen it still goes on when some are ticked
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Email.aspx"));
			// The page script must send the chosen message as current along with the ticked
			// selection, and must stop only when neither exists.
			Assert.Contains("&command=extra&codeId=' + code + '&current=' + encodeURIComponent(k) + '&selection=", page);
			Assert.Contains("if (!k && !tickedKeys('emails').length) return;", page);
			// Chosen only: the chosen message becomes seen and the other stays unseen. The next
			// call then marks the ticked one through the selection alone.
			MarkAsRead("current=" + chosenUid + "&selection=");
			using (Imap imap = Mailbox("INBOX")) { Assert.True(Assert.Single(Find(imap, "INBOX", chosen)).Seen); Assert.False(Assert.Single(Find(imap, "INBOX", ticked)).Seen); }
			MarkAsRead("current=&selection=" + tickedUid);
			using (Imap imap = Mailbox("INBOX")) Assert.True(Assert.Single(Find(imap, "INBOX", ticked)).Seen);
		}

		/// <summary>The grid data server's MARKASREAD on the inbox, with the rows given (current, selection).</summary>
		void MarkAsRead(string rows) { GridExtra("MARKASREAD", rows, ImapPort); }

		/// <summary>The grid data server's extra command on the inbox, with the rows given (current, selection), through the IMAP port given.</summary>
		void GridExtra(string code, string rows, int imapPort)
		{
			Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage server = new Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage();
			// The query names the emails grid, the extra command and its code, followed by the
			// rows.
			HttpSessionState session = EmployeeRequest.Open(server, "MaxGrid/Server/MaxGridDataServer.aspx", master, login, query: "gridId=emails&command=extra&codeId=" + code + "&" + rows);
			foreach (string[] s in new string[][] { new[] { "ImapServer", "127.0.0.1" }, new[] { "ImapServerPort", imapPort.ToString() }, new[] { "ImapUserId", Address },
				new[] { "ImapPassword", Password }, new[] { "ImapSecurityString", "NONE" }, new[] { "emailSelectedMailbox", "INBOX" } })
				session[s[0]] = s[1];
			string error = "";
			// The connection must be in the session, with the inbox examined, before the
			// registered provider runs the command.
			Valraria.Employee.ImapUtility.GetImapConnection(server, null, ref error).Examine("INBOX");
			Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.RegisterDataProvider(server, "emails", new EmailGridDataProvider(master, login, master.CreateUserAccess(login).ReadLoggedInUser()));
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HttpContext)) f.SetValue(server, HttpContext.Current);
				else if (f.FieldType == typeof(HttpRequest)) f.SetValue(server, HttpContext.Current.Request);
				else if (f.FieldType == typeof(HttpResponse)) f.SetValue(server, HttpContext.Current.Response);
			// OnLoad runs the command. An ending response is reset as in the attachment test.
			// finally disposes the session's connection even when the command throws, and the
			// exception still reaches the caller.
			try { server.GetType().GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(server, new object[] { EventArgs.Empty }); }
			catch (TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
			finally { ((Imap)session["ImapConnection"]).Dispose(); }
		}

		[Fact]
		public void FlagKeepsTheMessageWhenTheServerRefusesToStoreItsFlaggedCopy()
		{
			SetUpMailServer();
			string subject = "Flag " + Guid.NewGuid().ToString("N"), uid;
			Send(subject, false);
			using (Imap imap = Mailbox("INBOX")) uid = Assert.Single(Find(imap, "INBOX", subject)).Uid;
			// the mail server, reached through a port where storing a message (APPEND) names a folder that does not exist
			System.Net.Sockets.TcpListener refusing = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			refusing.Start();
			// ISO-8859-1 maps each byte to one character and back, so the proxied commands pass
			// unchanged except for the rewrite.
			System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
			// Runs an action on a background thread and ignores its exceptions, so closed sockets
			// end the threads quietly.
			Action<Action> run = a => new System.Threading.Thread(() => { try { a(); } catch (Exception) { } }) { IsBackground = true }.Start();
			run(() =>
			{
				using (System.Net.Sockets.TcpClient accepted = refusing.AcceptTcpClient())
				using (System.Net.Sockets.TcpClient server = new System.Net.Sockets.TcpClient("127.0.0.1", ImapPort))
				{
					System.Net.Sockets.NetworkStream client = accepted.GetStream(), mail = server.GetStream();
					// Server replies are copied straight to the client on their own thread.
					run(() => mail.CopyTo(client));
					StreamReader commands = new StreamReader(client, latin1);
					// Client commands are forwarded line by line. Any APPEND has its quoted folder
					// replaced with one that does not exist, so storing the flagged copy fails.
					for (string line; (line = commands.ReadLine()) != null; ) { byte[] b = latin1.GetBytes(System.Text.RegularExpressions.Regex.Replace(line, " APPEND \"[^\"]*\"", " APPEND \"No such folder\"") + "\r\n"); mail.Write(b, 0, b.Length); }
				}
			});
			// FLAG through the proxy must fail, because the flagged copy cannot be stored.
			Assert.ThrowsAny<Exception>(() => GridExtra("FLAG", "current=" + uid + "&selection=", ((System.Net.IPEndPoint)refusing.LocalEndpoint).Port));
			refusing.Stop();
			// the folder's deleted messages purged, as the next flagging or deleting does
			using (Imap imap = Mailbox("INBOX")) { imap.Command("EXPUNGE"); Assert.Single(Find(imap, "INBOX", subject)); }
		}

		[Fact]
		public void MailSavedToTheEntryAsADocument()
		{
			SetUpMailServer();
			Send("Contract", true);
			// With saveAsDocument set, the send keeps one document under the entry, described by
			// the subject.
			Document document = (Document)Assert.Single(master.CreateDocumentAccess(login).ReadList(""));
			Assert.Equal(acme.Key, document.ParentKey);
			Assert.Equal("Contract", document.Description.Value);
		}

		[Fact]
		public void EntrySelectorsSearchFindsTheEntriesOfTheSendersAddress()
		{
			Company other = new Company();
			other.CompanyName.Value = "Other";
			master.CreateAbEntryAccess(login).Insert(other);
			// The search uses differently cased letters from the stored address and must still
			// find the entry. The other company has no address and is not matched.
			AbEntry found = (AbEntry)Assert.Single(master.CreateAbEntryAccess(login).ReadList(Valraria.Employee.Search.LIKE("EmailAddresses", "Master@Example.com"), 500));
			Assert.Equal(acme.Key, found.Key);
		}

		[Fact]
		public void EntrySelectorsNewSearchWithFewerPagesShowsTheFirstPage()
		{
			Valraria.Employee.Dialogs.EntrySelector page = new Valraria.Employee.Dialogs.EntrySelector();
			Type type = page.GetType();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = Request(page, "Dialogs/EntrySelector.aspx");
			// The grid text comes from the session's string resources, which the page normally
			// loads itself.
			type.GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, session["StringResourceManager"]);
			// the third page of ten rows was shown; the new search finds twenty entries, two pages
			System.Web.UI.WebControls.DataGrid grid = (System.Web.UI.WebControls.DataGrid)type.GetField("contactGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			grid.PageSize = 10;
			grid.CurrentPageIndex = 2;
			System.Data.DataTable table = (System.Data.DataTable)type.GetMethod("CreateTable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			for (int i = 0; i < 20; i++) table.Rows.Add("Entry " + i.ToString("00"), "", "Company " + i.ToString("00"), "Key" + i.ToString("00"));
			// 20 rows at 10 per page make 2 pages, so LoadGrid must move the grid back from page
			// index 2 to page 0.
			type.GetMethod("LoadGrid", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(System.Data.DataTable) }, null).Invoke(page, new object[] { table });
			Assert.Equal(0, grid.CurrentPageIndex);
			Assert.Equal(10, grid.Items.Count);
		}

		[Fact]
		public void MessageSavedFromTheSaveDocumentDialogIsKeptAsTheEntrysDocuments()
		{
			SetUpMailServer();
			Attachment attachment = new Attachment();
			attachment.Filename.Value = "prices.txt";
			attachment.Data.Write(new byte[] { 65, 66, 67 }, 0, 3);
			string subject = "Keep " + Guid.NewGuid().ToString("N"), ownerKey = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// Sends MASTER a message with a three-byte attachment, which is later saved as the
			// entry's documents.
			master.CreateEmailAccess(login).SendTextEmail(new ArrayList { Address }, new ArrayList(), new ArrayList(), subject, "Hello Acme", new AttachmentList { attachment }, 1, false, "", false);
			using (Imap imap = Mailbox("INBOX"))
			{
				MessageStream message = Assert.Single(Find(imap, "INBOX", subject)).Message;
				Dialogs_Email_SaveDocument page = new Dialogs_Email_SaveDocument();
				Request(page, "Dialogs/Email/SaveDocument.aspx");
				Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
				// the dialog's choices: attachments included, the document's name, description and owner
				foreach (object[] c in new object[][] { new object[] { "chkIncludeAttach", new System.Web.UI.WebControls.CheckBox { Checked = true } },
					new object[] { "txtName", new System.Web.UI.WebControls.TextBox { Text = "Price list" } }, new object[] { "txtDescription", new System.Web.UI.WebControls.TextBox { Text = "Prices for 2027" } },
					new object[] { "ddlOwner", new System.Web.UI.WebControls.DropDownList { Items = { new System.Web.UI.WebControls.ListItem("MASTER", ownerKey) { Selected = true } } } } })
					typeof(Dialogs_Email_SaveDocument).GetField((string)c[0], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, c[1]);
				// OK's e-mail document, as the dialog's saveEmail posts it to the import service
				string xml = (string)typeof(Dialogs_Email_SaveDocument).GetMethod("EmailDocument", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { message, acme.Key });
				System.Xml.XmlElement result = (System.Xml.XmlElement)typeof(Valraria.Employee.Services.Import).GetMethod("ImportEmailFromXml", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(new Valraria.Employee.Services.Import(), new object[] { login, xml });
				Assert.Equal("1", result.GetAttribute("Inserted"));
			}
			DocumentAccess documents = master.CreateDocumentAccess(login);
			byte[] data = null;
			// The message is kept under its given name, with the description as long description
			// and the chosen owner. Its attachment is kept as a second document, named by its file
			// name and holding the same bytes.
			Document kept = (Document)Assert.Single(documents.ReadList(MxSearchString.MakeEQ("Description", "Price list")));
			Assert.Equal(acme.Key, kept.ParentKey);
			Assert.Equal("Prices for 2027", kept.LongDescription.Value);
			Assert.Equal(ownerKey, kept.Owner.Value);
			documents.DownloadBytes(kept, ref data);
			Assert.Contains("Hello Acme", System.Text.Encoding.UTF8.GetString(data));
			documents.DownloadBytes((Document)Assert.Single(documents.ReadList(MxSearchString.MakeEQ("Description", "prices.txt"))), ref data);
			Assert.Equal(new byte[] { 65, 66, 67 }, data);
		}

		[Fact]
		public void SaveDocumentDialogKeepsIncludeAttachmentsUntickedOnOk()
		{
			Dialogs_Email_SaveDocument page = new Dialogs_Email_SaveDocument();
			Request(page, "Dialogs/Email/SaveDocument.aspx");
			// OK posted with "Include attachments" unticked
			System.Web.UI.WebControls.CheckBox include = new System.Web.UI.WebControls.CheckBox { Checked = false };
			typeof(Dialogs_Email_SaveDocument).GetField("chkIncludeAttach", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, include);
			// Setting the isPostBack field makes Page_Load take its postback path, which must
			// leave the unticked box unticked.
			typeof(Page).GetField("isPostBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, true);
			typeof(Dialogs_Email_SaveDocument).GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
			Assert.False(include.Checked);
		}

		[Fact]
		public void MailWithAnAttachmentReadsWithoutAByteOrderMark()
		{
			SetUpMailServer();
			Attachment attachment = new Attachment();
			attachment.Filename.Value = "prices.txt";
			attachment.Data.Write(new byte[] { 65 }, 0, 1);
			string subject = "Mark " + Guid.NewGuid().ToString("N"), body = "";
			master.CreateEmailAccess(login).SendTextEmail(new ArrayList { Address }, new ArrayList(), new ArrayList(), subject, "Hello Acme", new AttachmentList { attachment }, 1, false, "", false);
			// the text as the message and print views show it
			using (Imap imap = Mailbox("INBOX")) Valraria.Employee.ImapUtility.GetText(Assert.Single(Find(imap, "INBOX", subject)).Message, ref body);
			Assert.Contains("Hello Acme", body);
			// Ordinal comparison checks the U+FEFF character itself, which a culture-aware
			// comparison may ignore.
			Assert.DoesNotContain("\uFEFF", body, StringComparison.Ordinal);
		}

		[Fact]
		public void MessageMovedToAFolderLeavesTheInbox()
		{
			SetUpMailServer();
			string subject = "Move " + Guid.NewGuid().ToString("N");
			Send(subject, false);
			using (Imap imap = Mailbox("INBOX"))
			{
				// Creates the target folder. The session gets the open connection and the search
				// criteria that the e-mail window keeps.
				imap.Command("CREATE \"Projects\"");
				string uid = Assert.Single(Find(imap, "INBOX", subject)).Uid;
				Valraria.Employee.Dialogs.Email.MoveTo page = new Valraria.Employee.Dialogs.Email.MoveTo();
				HttpSessionState session = Request(page, "Dialogs/Email/MoveTo.aspx");
				session["ImapConnection"] = imap;
				session["emailWindowImapCriteria"] = new ArrayList { new ImapSearchParameter(ImapCriterion.Subject, subject) };
				MethodInfo move = typeof(Valraria.Employee.Dialogs.Email.MoveTo).GetMethod("MoveMessages", BindingFlags.Instance | BindingFlags.NonPublic);
				// MoveMessages must report success, and the message must then be found in Projects
				// and no longer in the inbox.
				Assert.True((bool)move.Invoke(page, new object[] { imap, new ArrayList { uid }, "INBOX", "Projects" }));
				Assert.Single(Find(imap, "Projects", subject));
				imap.Examine("INBOX");
				Assert.Empty(imap.CurrentMailbox.Search(new ArrayList { new ImapSearchParameter(ImapCriterion.Subject, subject) }));
			}
		}

		[Fact]
		public void TemplateMergeFillsTheEntrysFields()
		{
			DocumentAccess documents = master.CreateDocumentAccess(login);
			TemplateDocument template = new TemplateDocument();
			template.Description.Value = "Welcome";
			template.TemplateType.Value = ".txt";
			template.TemplateText.Value = "Dear [Company Name], welcome.";
			documents.InsertTemplateDocument(template, "");
			// A ".txt" template is listed under TEXT and not under HTML.
			TemplateDocument stored = (TemplateDocument)Assert.Single(documents.ReadTemplateDocumentList("TEXT", 0));
			Assert.Empty(documents.ReadTemplateDocumentList("HTML", 0));
			Valraria.Employee.ConvertMergeField merge = new Valraria.Employee.ConvertMergeField();
			Request(merge, "Dialogs/EmailDialog/SendEmail.aspx");
			// The [Company Name] field is filled from the entry named by its key.
			string text = merge.ConvertMergeFieldToValue(stored.TemplateText.Value, acme.Key, "", "", (Valraria.Administrator.StrResourceMgr)HttpContext.Current.Session["StringResourceManager"], "TEXT");
			Assert.Equal("Dear Acme, welcome.", text);
		}

		[Fact]
		public void TemplateWithoutANameIsRefused()
		{
			TemplateDocument template = new TemplateDocument();
			template.TemplateType.Value = ".html";
			// A template with no description is refused with a validation exception.
			Assert.Throws<MxValidationException>(() => master.CreateDocumentAccess(login).InsertTemplateDocument(template, ""));
		}

		[Fact]
		public void SendingWithoutAMailServerIsRefused()
		{
			// Without SetUpMailServer the send is refused with a message naming the mail server,
			// and no note is logged.
			MxValidationException e = Assert.Throws<MxValidationException>(() => Send("No server", false));
			Assert.Contains("mail server", e.Message);
			Assert.Empty(master.CreateNoteAccess(login).ReadList(""));
		}

		[Fact]
		public void TheUserPickerGoesBackToItsFirstPageWhenANewSearchFillsTwoPagesOnly()
		{
			Valraria.Employee.Dialogs.Email.UserEmailPicker picker = new Valraria.Employee.Dialogs.Email.UserEmailPicker();
			// the third page was shown for an earlier, longer result
			System.Web.UI.WebControls.DataGrid grid = new System.Web.UI.WebControls.DataGrid { PageSize = 10, CurrentPageIndex = 2 };
			picker.GetType().GetField("contactGrid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(picker, grid);
			System.Data.DataTable table = new System.Data.DataTable();
			table.Columns.Add("Name");
			table.Columns.Add("Sort");
			for (int i = 0; i < 20; i++) table.Rows.Add("User " + i, "User " + i);
			picker.GetType().GetMethod("LoadGrid", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(System.Data.DataTable) }, null).Invoke(picker, new object[] { table });
			Assert.Equal(0, grid.CurrentPageIndex);
			Assert.Equal(2, grid.PageCount);
		}

		[Fact]
		public void AWirelessRecipientRemovedFromLoggingAndAddedBackIsLoggedAgain()
		{
			// A local entry with its own address, separate from the shared one.
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.EmailAddress1.Value = "sales@acme.example";
			master.CreateAbEntryAccess(login).Insert(acme);

			Valraria.Wireless.LoggingDetailSession logging = new Valraria.Wireless.LoggingDetailSession();
			// Logging the address adds a row. Removing the entry marks it, and adding it back must
			// leave a single row that is no longer marked removed.
			logging.Update(new System.Collections.Generic.List<string> { "sales@acme.example" }, true, false,
				master.CreateAbEntryAccess(login), master.CreateEmailAccess(login));
			logging.RemoveLoggingAbEntry(acme.Key);
			logging.AddLoggingAbEntry(acme.Key, "Acme", "sales@acme.example", true, false);

			Assert.Single(logging.LoggingDetailTable.Rows);
			Assert.Equal(false, logging.LoggingDetailTable.Rows[0]["IsRemove"]);
		}

		[Fact]
		public void EmailLoggingFindsTheEntriesOfARecipientsAddress()
		{
			// The stored address differs in case from the recipient's, and must still match. The
			// unknown address adds no row.
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.EmailAddress1.Value = "Sales@Acme.example";
			master.CreateAbEntryAccess(login).Insert(acme);
			Company other = new Company();
			other.CompanyName.Value = "Other";
			master.CreateAbEntryAccess(login).Insert(other);

			Valraria.Employee.LoggingDetailSession logging = new Valraria.Employee.LoggingDetailSession();
			logging.Update(new System.Collections.Generic.List<string> { "sales@acme.example", "nobody@example.org" }, true, false,
				master.CreateAbEntryAccess(login), master.CreateEmailAccess(login), null);

			Assert.Single(logging.LoggingDetailTable.Rows);
			Assert.Equal(acme.Key, logging.LoggingDetailTable.Rows[0]["AbKey"]);
			Assert.True(logging.IsRecipient(acme.Key));
		}

		[Fact]
		public void EmailLoggingLeavesOutTheEntriesOfARemovedRecipientsAddress()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.EmailAddress1.Value = "sales@acme.example";
			master.CreateAbEntryAccess(login).Insert(acme);

			Valraria.Employee.LoggingDetailSession logging = new Valraria.Employee.LoggingDetailSession();
			logging.Update(new System.Collections.Generic.List<string> { "sales@acme.example" }, true, false,
				master.CreateAbEntryAccess(login), master.CreateEmailAccess(login), null);
			// A second update with no recipients keeps the entry's row and marks it as removed.
			logging.Update(new System.Collections.Generic.List<string>(), true, false,
				master.CreateAbEntryAccess(login), master.CreateEmailAccess(login), null);

			Assert.Single(logging.LoggingDetailTable.Rows);
			Assert.True((bool)logging.LoggingDetailTable.Rows[0]["IsRemove"]);
		}
	}
}
