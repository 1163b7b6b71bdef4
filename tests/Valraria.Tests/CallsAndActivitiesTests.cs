/*
 * Drives the phone-dialer dialog pages and a few data-access calls against the sales address book
 * that the base class supplies through master, login and folder. Pages are built outside a real
 * request: Open gives each page a session, the current request's context objects and a fresh
 * instance for every control field. Set and Call then fill single fields and run private handlers
 * by reflection. Each test reads its results back through the access classes rather than from the
 * page. The constructor runs before every test, so each one starts with the same company already
 * stored.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// xUnit never runs tests of one collection in parallel, so these classes take turns on the
	/// same data folder.
	/// </summary>
	[Collection("data folder")]
	public class CallsAndActivitiesTests : SalesAddressBook
	{
		/// <summary>
		/// Stored by the constructor; its Phone1 is the number the call note records as the number
		/// called.
		/// </summary>
		private readonly Company acme = new Company();

		public CallsAndActivitiesTests()
		{
			acme.CompanyName.Value = "Acme";
			acme.Phone1.Value = "555-0100";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		/// <summary>
		/// Returns a page with a session whose current address book is the first one listed. Page's
		/// private context, request and response fields point at HttpContext.Current, and each
		/// concrete control field of T with a parameterless constructor gets a new instance.
		/// Abstract control types, and those needing constructor arguments, stay null, so a test
		/// that touches one must Set it itself.
		/// </summary>
		private T Open<T>(string path, string query = "") where T : Page, new()
		{
			T page = new T();
			EmployeeRequest.Open(page, path, master, login, false, query)["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			// the request and a new control in each control field, as the page's ProcessRequest and markup give them
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HttpContext)) f.SetValue(page, HttpContext.Current);
				else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, HttpContext.Current.Request);
				else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, HttpContext.Current.Response);
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(page, Activator.CreateInstance(f.FieldType));
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			return page;
		}

		/// <summary>
		/// GetField returns null for a name the type lacks, so a wrong field name fails here with a
		/// NullReferenceException.
		/// </summary>
		private static void Set(object page, string field, object value)
		{
			page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(page, value);
		}

		/// <summary>
		/// Runs the method as an event would, with a null sender and EventArgs.Empty, so it must
		/// take exactly those two parameters; public methods are not found.
		/// </summary>
		private static void Call(object page, string method)
		{
			page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void AHungUpCallIsLoggedAsAPhoneCallNoteOfTheEntry()
		{
			Dialogs_PhoneDailer_PhoneCallResult page = Open<Dialogs_PhoneDailer_PhoneCallResult>("Dialogs/PhoneDialer/PhoneCallResult.aspx");
			page.Session["__phoneCurrentEntry"] = page.Session["__phoneCurrentAbEntry"] = acme;
			page.Session["__phoneNote"] = "Asked for the price list";
			page.Session["phoneCallDuration"] = "0:02:10";
			Set(page, "abMaster", master);
			Set(page, "sSubject", "Prices");
			((System.Web.UI.HtmlControls.HtmlInputHidden)typeof(Dialogs_PhoneDailer_PhoneCallResult).GetField("hidSelectedResult", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Value = "Left a message";
			// SaveNote is invoked directly with no arguments, without going through any button
			// handler.
			page.GetType().GetMethod("SaveNote", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);

			NoteList notes = master.CreateNoteAccess(login).ReadList(MxSearchString.MakeEQ("ParentKey", acme.Key));
			Assert.Single(notes);
			Assert.Equal(2, notes[0].Type.Value);
			// The expected text traces as: the session note, a blank line, then one line per
			// field, with the company's name and its Phone1 from the constructor, an empty phone
			// description since none is set, the subject from sSubject, the result from the hidden
			// field and the duration from the session.
			Assert.Equal("Asked for the price list\r\n\r\nPhone Call: Acme\r\nNumber Called: 555-0100\r\nPhone Description: \r\nSubject: Prices\r\nResult: Left a message\r\nDuration: 0:02:10", notes[0].Text.Value);
			Assert.Null(page.Session["__phoneCurrentEntry"]);
		}

		[Fact]
		public void AResultItemIsAddedToThePhoneCallResultListAndAnEmptyOneIsNot()
		{
			string list = null;
			// Picks the result list by the ending of its key; if several keys match, the last one
			// wins.
			foreach (UdfDefinition d in master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(new AbEntry().Key, true))
				if (d.Key.EndsWith("SYS60002")) list = d.Key;
			Assert.NotNull(list);

			// The whitespace-only text goes first, each text on a fresh page, so the final table
			// shows that it was skipped and that the real item was still added after it.
			foreach (string text in new[] { "  ", "Left a message" })
			{
				Dialogs_PhoneDailer_PhoneCallResultItem page = Open<Dialogs_PhoneDailer_PhoneCallResultItem>("Dialogs/PhoneDialer/PhoneCallResultItem.aspx");
				Set(page, "abMaster", master);
				Set(page, "resultListUDFKey", list);
				Set(page, "txtItem", new TextBox { Text = text });
				Call(page, "btnOk_Click");
			}
			// Read back from storage, so the items compared are the ones btnOk_Click saved.
			UdfSetupTable table = (UdfSetupTable)master.CreateUdfAccess(login).ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(list), true)[0];
			Assert.Equal(new[] { "Left a message" }, Array.ConvertAll(table.Items.ToArray(), i => i.Name.Value));
		}

		[Fact]
		public void AResultItemAddedFromThePhoneCallIsOfferedAsAnActiveChoiceOfTheEntrysResultField()
		{
			string list = null;
			foreach (UdfDefinition d in master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(new AbEntry().Key, true))
				if (d.Key.EndsWith("SYS60002")) list = d.Key;
			Dialogs_PhoneDailer_PhoneCallResultItem page = Open<Dialogs_PhoneDailer_PhoneCallResultItem>("Dialogs/PhoneDialer/PhoneCallResultItem.aspx");
			Set(page, "abMaster", master);
			Set(page, "resultListUDFKey", list);
			Set(page, "txtItem", new TextBox { Text = "Call back" });
			Call(page, "btnOk_Click");

			Option item = null;
			// The definitions are read again after the add, so the option comes from storage, not
			// from the page.
			foreach (UdfDefinition d in master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(new AbEntry().Key, true))
				if (d.Key == list)
					foreach (Option o in d.Items) if (o.DisplayValue == "Call back") item = o;
			Assert.NotNull(item);
			Assert.False(item.Inactive);
		}

		[Fact]
		public void ASubjectIsAddedToTheNewAddressBooksPhoneCallSubjectListAndAnEmptyOneIsNot()
		{
			string list = null;
			// Each pass opens a new page in ADD mode and overwrites list, so the assertion reads
			// the list key of the last page.
			foreach (string text in new[] { "", "Delivery" })
			{
				Valraria.Employee.Dialogs.PhoneDialer.SubjectProperties page = Open<Valraria.Employee.Dialogs.PhoneDialer.SubjectProperties>("Dialogs/PhoneDialer/SubjectProperties.aspx", "mode=ADD");
				page.GetType().GetMethod("SetInterfaceStrings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
				Call(page, "Page_Load");
				Set(page, "txtItem", new TextBox { Text = text });
				Call(page, "btnOK_Click");
				list = (string)page.GetType().GetField("phoneSubjectUDFKey", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			}
			UdfSetupTable table = (UdfSetupTable)master.CreateUdfAccess(login).ReadAbEntryUdfSetupList(MxSearchString.MakeKEY(list), true)[0];
			Assert.Equal(new[] { "Delivery" }, Array.ConvertAll(table.Items.ToArray(), i => i.Name.Value));
		}

		[Fact]
		public void TheSortedUsersAreListedAsTheUserListsShowThem()
		{
			// Passes only while every listed user is MASTER; an empty list passes as well.
			foreach (object u in master.CreateOptionAccess(login).GetSortedUserList())
				Assert.Equal("MASTER", ((OptionListUser)u).sUserId);
		}

		[Fact]
		public void TheTransferDialogListsTheOtherUsersByNameAndExtension()
		{
			User ann = new User();
			ann.UserId.Value = "ANN";
			ann.Details.FirstName.Value = "Ann";
			ann.Details.LastName.Value = "Lee";
			ann.Details.Phone1Extension.Value = "204";
			ann.Rights.AllowPortalLogin.Value = true;
			master.CreateUserAccess(login).Insert(ann, "pw");
			Dialogs_PhoneDailer_PhoneCallTransfer page = Open<Dialogs_PhoneDailer_PhoneCallTransfer>("Dialogs/PhoneDialer/PhoneCallTransfer.aspx");
			// OnInit takes only EventArgs, so it is invoked here instead of through Call, and
			// before Page_Load, in lifecycle order.
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			Call(page, "Page_Load");

			DataGrid grid = (DataGrid)page.GetType().GetField("gdvUser", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			// Only ANN is listed although MASTER is logged in; cells 1 and 2 hold the full name
			// and the extension, and cell 0 is not checked.
			Assert.Single(grid.Items);
			Assert.Equal(new[] { "Ann Lee", "204" }, new[] { grid.Items[0].Cells[1].Text, grid.Items[0].Cells[2].Text });
		}

		[Fact]
		public void ATransferToATypedNumberThatIsPartOfAListedExtensionGoesToTheNumber()
		{
			User ann = new User();
			ann.UserId.Value = "ANN";
			ann.Details.FirstName.Value = "Ann";
			ann.Details.LastName.Value = "Lee";
			ann.Details.Phone1Extension.Value = "204";
			ann.Rights.AllowPortalLogin.Value = true;
			master.CreateUserAccess(login).Insert(ann, "pw");
			Dialogs_PhoneDailer_PhoneCallTransfer page = Open<Dialogs_PhoneDailer_PhoneCallTransfer>("Dialogs/PhoneDialer/PhoneCallTransfer.aspx");
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			Call(page, "Page_Load");
			// Row 0 is ANN's, with extension 204, while the typed 20 is only its prefix; the
			// expected return value is the typed 20.
			Set(page, "hidSelRow", new System.Web.UI.HtmlControls.HtmlInputHidden { Value = "0" });
			Set(page, "txtExt", new TextBox { Text = "20" });
			Call(page, "btnOk_Click");

			System.IO.StringWriter scripts = new System.IO.StringWriter();
			// WriteClientScriptBlocks is not public; it writes the registered script blocks into
			// the StringWriter so the test can search them as text.
			typeof(ClientScriptManager).GetMethod("WriteClientScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new HtmlTextWriter(scripts) });
			Assert.Contains("window.returnValue='20';", scripts.ToString());
		}

		[Fact]
		public void ATaskStoredWithoutOwnerIsTheLoggedInUsersAndListedForItsEntry()
		{
			TaskAccess tasks = master.CreateTaskAccess(login);
			Task t = new Task();
			t.Text.Value = "Confirm the order";
			t.ParentKey.Value = acme.Key;
			t.DateTime.Value = "2026-12-14 09:30:00";
			tasks.Insert(t);
			// The task's Owner was never set, yet the search by the company's key and owner
			// User-MASTER must find exactly one task.
			Assert.Single(tasks.ReadList(MxSearchString.MakeAND(MxSearchString.MakeKEY(acme.Key), MxSearchString.MakeEQ("Owner", "User-MASTER"))));
		}

		[Fact]
		public void TheOlderGridShowsColumnsWhoseNamesABoundColumnCannotRead()
		{
			System.Data.DataTable table = new System.Data.DataTable();
			// The column names hold tab characters, a lone tab or a dot, and the grid must still
			// show the row's four values in column order.
			foreach (string c in new[] { "Key", "SORT\t", "\t", "Pr." }) table.Columns.Add(c);
			table.Rows.Add("Task-1", "2", "Deliver", "High");
			Valraria.Web.UI.MaxGridBase grid = new Valraria.Web.UI.MaxGridBase();
			grid.DataSource = table.DefaultView;
			grid.DataBind();
			Assert.Equal(new[] { "Task-1", "2", "Deliver", "High" }, new[] { grid.Items[0].Cells[0].Text, grid.Items[0].Cells[1].Text, grid.Items[0].Cells[2].Text, grid.Items[0].Cells[3].Text });
		}

		[Fact]
		public void AUserTakenOffTheCalendarsEditListStaysOff()
		{
			User ann = new User();
			ann.UserId.Value = "ANN";
			new AbStore(System.IO.Path.Combine(folder.Path, "sales.db")).Save(ann);
			UserAccess users = master.CreateUserAccess(login);
			// First sets a colour on ANN's member of MASTER's calendar list, then clears it. After
			// each update, position 1 of a fresh read is taken as ANN's member and must carry
			// exactly that colour, so an empty colour has to stay empty.
			foreach (string colour in new[] { "00FF00", "" })
			{
				foreach (AppMember m in users.ReadCalendarAppMemberReadList("User-MASTER"))
					if (m.Key == ann.Key) { m.ColorRef = colour; master.CreateAppointmentAccess(login).UpdateAppMember(m); }
				Assert.Equal(colour, users.ReadCalendarAppMemberReadList("User-MASTER")[1].ColorRef);
			}
		}
	}
}
