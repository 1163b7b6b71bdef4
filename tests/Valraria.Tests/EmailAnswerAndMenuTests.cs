/*
 * Checks the Employee pages' menu items and grid toolbars. It reads the site's .aspx and script
 * files, pulls out their onclick handlers with regular expressions and, where it can, runs the
 * server code those handlers reach. Action, which extracts an element's onclick script by its id,
 * is the common starting point of every test. The reply test appends a message to the local IMAP
 * inbox and drives SendEmail's private Answer through reflection. The address-book test runs the
 * grid data provider through two searches and then the undo command taken from the page's markup,
 * with master and login coming from SalesAddressBook.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dart.PowerTCP.Mail;
using Valraria.Data;
using Valraria.Employee.Dialogs.EmailDialog;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class EmailAnswerAndMenuTests : SalesAddressBook
	{
		/// <summary>
		/// The id attribute must be followed directly by runat="server" and then onclick. If the
		/// attributes are in any other order the match fails and the empty string comes back.
		/// </summary>
		private static string Action(string page, string id) { return Regex.Match(page, "id=\"" + id + "\" runat=\"server\" onclick=\"([^\"]+)\"").Groups[1].Value; }

		[Fact]
		public void EmailDeleteAndTimeTaskItemsActAsTheToolbarsDeleteAndTheTimer()
		{
			string email = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Email.aspx"));
			// Takes the handler name from the trailing name() call in EDIT_DELETE's onclick, then
			// captures that function's definition up to the end of its line. The asserted strings
			// must therefore sit on that single line.
			string delete = Regex.Match(email, @"function " + Regex.Match(Action(email, "EDIT_DELETE"), @"(\w+)\(\)$").Groups[1].Value + @"\(\)[^\n]+").Value;
			// the grid's toolbar Delete command, which the grid hands to the provider's delete of the ticked (else the current) messages
			Assert.Contains("'emails$cmd'", delete);
			Assert.Contains("'DeleteButton'", delete);
			// The time-task item must open the timer dialog on both the e-mail page and the
			// company library page.
			Assert.Contains("Dialogs/TimerHelper.aspx", Action(email, "ACTION_TIMETASK"));
			Assert.Contains("Dialogs/TimerHelper.aspx", Action(File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/CompanyLibrary.aspx")), "ACTION_TIMETASK"));
		}

		[Fact]
		public void ReplyReplyAllAndForwardTakeTheMessagesSubjectTextAndAddresses()
		{
			SetUpMailServer();
			string subject = "Visit " + Guid.NewGuid().ToString("N");
			using (Imap imap = new Imap())
			{
				// Examine opens the inbox read-only. The test only appends to it and reads from
				// it, without changing existing messages.
				imap.Login("127.0.0.1", Port("MAIL_IMAP_PORT", 10143), "", 0, "master@example.com", "secret");
				imap.Examine("INBOX");
				// Appends the message directly to the inbox, without going through SMTP. The GUID
				// in the subject makes it unique, and To holds a second recipient so that
				// reply-all has an address besides the sender's.
				string uid = imap.CurrentMailbox.Messages.Add(new MessageStream("From: ann@example.org\r\nTo: master@example.com, bob@example.org\r\nSubject: " + subject
					+ "\r\n\r\nSee you on Monday"), 0, DateTime.Now).Uid;
				string email = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Email.aspx"));
				// Each case gives the menu item, the expected subject prefix and the expected To
				// text. Reply goes to the sender; reply-all goes to the sender and the other
				// recipient, leaving out the user's own address; forward leaves To empty.
				foreach (string[] c in new[] { new[] { "EDIT_REPLY", "Re: ", "ann@example.org" }, new[] { "EDIT_REPLYALL", "Re: ", "ann@example.org; bob@example.org" }, new[] { "EDIT_FORWARD", "Fw: ", "" } })
				{
					SendEmail page = new SendEmail();
					// A new page and session for each case, so fields filled by one answer cannot
					// carry over into the next.
					HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/EmailDialog/SendEmail.aspx", master, login, false);
					// Puts the test's open connection into the session under ImapConnection, where
					// Answer is expected to find the message.
					session["ImapConnection"] = imap;
					foreach (string field in new[] { "fieldTo", "fieldSubject", "UltimateEditor1" })
						typeof(SendEmail).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, field == "UltimateEditor1" ? new Karamasoft.WebControls.UltimateEditor.UltimateEditor() : new TextBox());
					typeof(SendEmail).GetField("currentUser", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, session["loggedInUser"]);
					// the item's dialog address: SendEmail.aspx?answer=...&m=<message's key>
					string answer = Regex.Match(Action(email, c[0]), @"SendEmail\.aspx\?answer=(\d)&m=").Groups[1].Value;
					typeof(SendEmail).GetMethod("Answer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { answer, uid });
					Assert.Equal(c[1] + subject, ((TextBox)typeof(SendEmail).GetField("fieldSubject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text);
					Assert.Equal(c[2], ((TextBox)typeof(SendEmail).GetField("fieldTo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text);
					Assert.Contains("See you on Monday", ((Karamasoft.WebControls.UltimateEditor.UltimateEditor)typeof(SendEmail).GetField("UltimateEditor1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).EditorHtml);
				}
			}
		}

		[Fact]
		public void AddressBooksMenuItemsDoTheirWorkAndUndoSearchBringsBackTheListBefore()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/AddressBook.aspx"));
			string script = page + File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/GridMenu.js"));
			// For each listed menu id, the onclick must not go through menuAction, and every
			// function it calls must be defined in the page or in GridMenu.js.
			foreach (string id in new[] { "DEFAULT_ENTRY", "REPEAT_ALL_FIELDS", "UNDO_SEARCH", "UNDO_CLEAR", "ddmenucmd008", "ddmenucmd009", "ddmenucmd010", "ddmenucmd215", "LastCatalogSearch0", "RESET_LAST_SEARCHES", "ACTION_DRAWMAP" })
			{
				string action = Action(page, id);
				Assert.DoesNotContain("menuAction", action);
				// The lookbehind skips member calls such as obj.f( and names that sit inside
				// longer words. encodeURIComponent is a browser built-in, so no definition is
				// looked for.
				foreach (Match call in Regex.Matches(action, @"(?<![.\w])(\w+)\(")) if (call.Groups[1].Value != "encodeURIComponent") Assert.Contains("function " + call.Groups[1].Value + "(", script);
			}
			// Opens an Employee session, whose search state the grid provider below reads and
			// writes.
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Dialogs/selectaccessmembers.aspx", master, login);
			Company acme = new Company(), bolt = new Company();
			acme.CompanyName.Value = "Acme";
			bolt.CompanyName.Value = "Bolt";
			master.CreateAbEntryAccess(login).Insert(acme);
			master.CreateAbEntryAccess(login).Insert(bolt);
			// Gives the grid a company-name column. The test reads cell 0 of each row and compares
			// it with an entry key.
			ColumnSetupWith("Companies", "AbEntry", "Company", "{C.CompanyName}");
			// The first listing is a key search for acme alone; this is the list that undo must
			// bring back.
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeKEY(acme.Key);
			ABGridDataProvider grid = new ABGridDataProvider(master, login, (User)session["loggedInUser"]);
			MaxGrid2DataServerPage.Rows(grid, null, null);
			// a search, as the search dialogs leave it
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeKEY(bolt.Key);
			// Set the way the search dialogs set it. The next rows call is expected to keep the
			// acme list for undo before switching to the bolt search.
			session["__SaveListForUndoFlag"] = true;
			Assert.Equal(bolt.Key, ((ArrayList)((ArrayList)MaxGrid2DataServerPage.Rows(grid, null, null)["rows"])[0])[0]);
			// The command name is the fourth argument of gridPostIf in UNDO_SEARCH's onclick. The
			// empty ArrayList means no rows are ticked.
			grid.OnClientCommand(Regex.Match(Action(page, "UNDO_SEARCH"), @"gridPostIf\('\w+', '\w+', \w+, '(\w+)'\)").Groups[1].Value, null, new ArrayList());
			Assert.Equal(acme.Key, ((ArrayList)((ArrayList)MaxGrid2DataServerPage.Rows(grid, null, null)["rows"])[0])[0]);
		}

		[Fact]
		public void GridsComposeDeleteAppointmentAndTaskButtonsActAsTheMenusItems()
		{
			string email = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Email.aspx"));
			// the page's toolbar handler: the grid's button (its command) to the menu item it clicks
			string buttons = Regex.Match(email, @"toolbarAsMenu\((\{[^}]+\})\)").Groups[1].Value;
			foreach (string[] c in new[] { new[] { "ComposeButtonID", "EDIT_COMPOSE" }, new[] { "DeleteButtonID", "EDIT_DELETE" }, new[] { "AppointmentButtonID", "CREATE_APPT" }, new[] { "TaskButtonID", "CREATE_TASK" } })
			{
				// The button ids are private static fields of EmailGridDataProvider, read by
				// reflection so that the page's map must use the same values. Each id must map to
				// its menu item, and that item must have an onclick.
				Assert.Contains(typeof(EmailGridDataProvider).GetField(c[0], BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) + ": '" + c[1] + "'", buttons);
				Assert.NotEmpty(Action(email, c[1]));
			}
		}

		[Fact]
		public void EachGridPagesToolbarDeleteRunsThePagesAskingDelete()
		{
			foreach (string file in new[] { "Content/AddressBook.aspx", "Content/CSCases.aspx", "Content/Campaigns.aspx", "Content/Opportunities.aspx", "Content/Hotlist.aspx", "Dialogs/TabbedDialogs/Tabs/Activities.aspx" })
			{
				string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/" + file));
				// the grid's Delete button (the command that the grid deletes on) hands the click to the menu's Delete, which asks first
				Match map = Regex.Match(page, @"toolbarAsMenu\(\{ (DeleteBtn|DeleteButton): '(\w+)' \}\)");
				Assert.True(map.Success, file);
				// That menu item's onclick must call confirmDelete, so a toolbar delete asks the
				// user before deleting.
				Assert.Contains("confirmDelete(", Regex.Match(page, "id=\"" + map.Groups[2].Value + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value);
			}
			Assert.Contains("function toolbarAsMenu(", File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/GridMenu.js")));
		}
	}
}
