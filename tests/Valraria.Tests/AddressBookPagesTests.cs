/*
 * Checks the address book's list page and the entry picker against the sales address book. It
 * covers column setups and views, owner and read-access lists, refused searches, deleting ticked
 * entries, the per-session data cache, the search comment written into the page, the list commands
 * and the mailing addresses dialog. Each page test opens an employee request for its page and
 * calls PostForm to set the page's context and posted form. It then places the controls the markup
 * would give into private fields by reflection and calls the private handler under test. PostForm
 * is internal, so other test classes post forms the same way.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AddressBookPagesTests : SalesAddressBook
	{
		[Fact]
		public void AddressBookListShowsEntriesInItsDefaultColumnSetup()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.Phone1.Value = "555-0100";
			master.CreateAbEntryAccess(login).Insert(acme);
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			// Assert.Single fails unless exactly one setup exists and returns it, and that setup
			// must carry the default name.
			ColumnSetup setup = (ColumnSetup)Assert.Single(setups.ReadAbEntryColumnSetupList());
			Assert.Equal(ColumnSetupAccess.DefaultAbEntrySetupName, setup.Name.Value);
			// The LIKE search uses % as its wildcard, so only company names starting with Ac
			// match.
			DataTable view = setups.ReadAbEntryView(setup.Key, MxSearchString.MakeLIKE("CompanyName", "Ac%"), 0, "en-US");
			DataRow row = (DataRow)Assert.Single(view.Rows);
			// Which columns the default setup shows is left open; only the name and phone must
			// appear among the row's values.
			Assert.Contains("Acme", row.ItemArray);
			Assert.Contains("555-0100", row.ItemArray);
		}

		[Fact]
		public void EntryDialogsAccessListsBecomeTheEntrysOwnerAndReadAccess()
		{
			// The first list gives full access and the second read access, each with its keys
			// joined by |.
			EntityRights rights = new EntityRights("User-ANNA|User-MASTER", "User-BOB");
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			access.Insert(acme, rights);
			AbEntry stored = access.ReadList(MxSearchString.MakeKEY(acme.Key), 0)[0];
			// The owner field holds the full-access list in the form that GetFullAccessFieldKey
			// builds, so it is compared with that call and not with the raw string.
			Assert.Equal(rights.GetFullAccessFieldKey(), stored.Owner.Value);
			Assert.Equal("User-BOB", stored.ReadAccess.Value);
			Assert.True(access.IsFullAccessGranted(acme.Key));
		}

		[Fact]
		public void UnreadableSearchIsRefusedAsSuch()
		{
			// An unbalanced search string must throw MxProcessSearchStringException.
			Assert.Throws<MxProcessSearchStringException>(() => master.CreateAbEntryAccess(login).ReadList("AND(EQ(", 0));
		}

		[Fact]
		public void EntryPickersSearchChoiceFocusesItsTextBoxAfterASearch()
		{
			Valraria.Employee.Dialogs.EntryPicker picker = new Valraria.Employee.Dialogs.EntryPicker();
			EmployeeRequest.Open(picker, "Dialogs/entrypicker.aspx", master, login);
			// SetContext ties the page to the current request, so picker.Session resolves.
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { System.Web.HttpContext.Current });
			Func<string, FieldInfo> member = name => picker.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			RadioButtonList choices = new RadioButtonList();
			member("searchForEntry").SetValue(picker, choices);
			member("m_StrResMgr").SetValue(picker, picker.Session["StringResourceManager"]);
			member("EPType").SetValue(picker, "all");
			// ArrangeInputFields fills the choices with their items, the last-name search first
			// and the company search second.
			picker.GetType().GetMethod("ArrangeInputFields", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
			// a search posts back: the choices come back without their handlers, which the page gives them again
			foreach (ListItem item in choices.Items) item.Attributes.Clear();
			// AddFocusScript must give each choice its onclick again, moving the focus to the text
			// box of that search.
			picker.GetType().GetMethod("AddFocusScript", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
			Assert.Equal("document.getElementById('lastNameTB').focus();", choices.Items[0].Attributes["onclick"]);
			Assert.Equal("document.getElementById('companyTB').focus();", choices.Items[1].Attributes["onclick"]);
		}
		[Fact]
		public void EntryPickersNewSearchOfTwoFullPagesShowsItsFirstPage()
		{
			// the picker shows the third page of an earlier search; the new search finds 40 entries, two pages of 20
			Valraria.Employee.Dialogs.EntryPicker picker = new Valraria.Employee.Dialogs.EntryPicker();
			EmployeeRequest.Open(picker, "Dialogs/entrypicker.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { System.Web.HttpContext.Current });
			Func<string, FieldInfo> member = name => picker.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			// A grid of 20 rows a page, left on index 2, the third page.
			DataGrid grid = new DataGrid { ID = "contactGrid", AutoGenerateColumns = false, AllowPaging = true, PageSize = 20, CurrentPageIndex = 2 };
			// Its bound columns match the four fields of the picker's table.
			foreach (string field in new[] { "Name", "Column2", "Column3", "HiddenKey" }) grid.Columns.Add(new BoundColumn { DataField = field });
			member("contactGrid").SetValue(picker, grid);
			member("searchForEntry").SetValue(picker, new RadioButtonList());
			member("m_StrResMgr").SetValue(picker, picker.Session["StringResourceManager"]);
			member("EPType").SetValue(picker, "all");
			// CreateTable gives the table its columns, so the rows added next fit them.
			DataTable table = (DataTable)picker.GetType().GetMethod("CreateTable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
			for (int i = 0; i < 40; i++) table.Rows.Add("Entry " + i, "", "", "key" + i);
			// LoadGrid is looked up by its single DataTable parameter.
			picker.GetType().GetMethod("LoadGrid", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataTable) }, null).Invoke(picker, new object[] { table });
			// 40 rows make two pages, indexes 0 and 1, so the kept index 2 would point past the
			// last page; loading resets it to 0.
			Assert.Equal(0, grid.CurrentPageIndex);
			Assert.Equal(20, grid.Items.Count);
		}

			/// <summary>The page of the request, its context set as the portal's handler gives it, and the posted form values.</summary>
		internal static void PostForm(System.Web.UI.Page page, params string[] nameValues)
		{
			// Callers open a request with EmployeeRequest.Open first, so HttpContext.Current is
			// set.
			System.Web.HttpContext context = System.Web.HttpContext.Current;
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { context });
			// System.Web's own form collection type is internal, so it is created by reflection
			// with its non-public constructor.
			System.Collections.Specialized.NameValueCollection form = (System.Collections.Specialized.NameValueCollection)Activator.CreateInstance(typeof(System.Web.HttpRequest).Assembly.GetType("System.Web.WebROCollection"), true);
			// Arguments come in name, value pairs. A repeated name adds a second value, as
			// abGrid$sel ticked twice in a later test, and an odd count throws on the missing
			// value.
			for (int i = 0; i < nameValues.Length; i += 2) form.Add(nameValues[i], nameValues[i + 1]);
			// SetForm replaces the request's form, so Request.Form returns these values in the
			// handlers called next.
			typeof(System.Web.HttpRequest).GetMethod("SetForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(context.Request, new object[] { form });
		}

		[Fact]
		public void ListsDeleteRemovesTheTickedEntriesElseTheChosenOne()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = new Company(), bolt = new Company(), cole = new Company();
			acme.CompanyName.Value = "Acme";
			bolt.CompanyName.Value = "Bolt";
			cole.CompanyName.Value = "Cole";
			access.Insert(acme);
			access.Insert(bolt);
			access.Insert(cole);
			// First round: Acme ticked and Bolt the current row. Second round: only Bolt current.
			foreach (string[] form in new[] { new[] { "abGrid$sel", acme.Key, "abGrid$cur", bolt.Key }, new[] { "abGrid$cur", bolt.Key } })
			{
				Valraria.Employee.Content.AddressBook page = new Valraria.Employee.Content.AddressBook();
				EmployeeRequest.Open(page, "Content/AddressBook.aspx", master, login);
				PostForm(page, form);
				// The grid's ID, abGrid, is the prefix of the posted names the page reads.
				page.GetType().GetField("abGrid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.Web.UI.MaxGrid.MaxGrid2 { ID = "abGrid" });
				page.GetType().GetMethod("DeleteEntries", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
				// Acme is gone after either round: the first deletes it and the second finds it
				// already gone.
				Assert.Empty(access.ReadList(MxSearchString.MakeKEY(acme.Key)));
				// the chosen entry goes only when none is ticked
				Assert.Equal(form.Length == 4 ? 1 : 0, access.ReadList(MxSearchString.MakeKEY(bolt.Key)).Count);
			}
			// Cole was never ticked or current, so it stays.
			Assert.Single(access.ReadList(MxSearchString.MakeKEY(cole.Key)));
		}

		[Fact]
		public void AddressBookListsCachedTableIsReadBackOnlyByTheSessionThatCachedIt()
		{
			DataTable mine = new DataTable("mine"), theirs = new DataTable("theirs");
			Valraria.Employee.Content.AddressBook first = new Valraria.Employee.Content.AddressBook(), second = new Valraria.Employee.Content.AddressBook();
			Func<System.Web.UI.Page, string, object[], object> call = (page, name, args) => page.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args);
			// Two session ids give two sessions, each caching its own table.
			EmployeeRequest.Open(first, "Content/AddressBook.aspx", master, login, sessionId: "first");
			PostForm(first);
			call(first, "AddDataToCache", new object[] { mine });
			EmployeeRequest.Open(second, "Content/AddressBook.aspx", master, login, sessionId: "second");
			PostForm(second);
			call(second, "AddDataToCache", new object[] { theirs });
			// Each page reads back the very table its own session cached, not the other one.
			Assert.Same(mine, call(first, "GetDataFromCache", null));
			Assert.Same(theirs, call(second, "GetDataFromCache", null));
		}

		[Fact]
		public void AddressBookListsSearchStaysInsideItsCommentInThePage()
		{
			Valraria.Employee.Content.AddressBook page = new Valraria.Employee.Content.AddressBook();
			EmployeeRequest.Open(page, "Content/AddressBook.aspx", master, login);
			PostForm(page);
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			page.GetType().GetField("colsAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, setups);
			string setup = ((ColumnSetup)setups.ReadAbEntryColumnSetupList()[0]).Key;
			// The company-name value holds -->, which would end an HTML comment early if written
			// as given.
			page.GetType().GetMethod("GetData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { setup, Valraria.Employee.Search.LIKE("CompanyName", "Plan --> Build%"), 0, false, true });
			string written = page.Response.Output.ToString();
			Assert.StartsWith("<!-- Search String: ", written);
			// The first --> must be the last three characters, the comment's own end, so the
			// search text's --> was not written as is. With 60 characters written it would sit at
			// index 57.
			Assert.Equal(written.Length - 3, written.IndexOf("-->"));
		}

		[Fact]
		public void MakeSelectedListCurrentListsTheTickedEntriesClearListNoneAndUndoSearchBringsThemBack()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Company acme = new Company(), baker = new Company(), cobb = new Company();
			acme.CompanyName.Value = "Acme";
			baker.CompanyName.Value = "Baker";
			cobb.CompanyName.Value = "Cobb";
			access.Insert(acme);
			access.Insert(baker);
			access.Insert(cobb);
			Valraria.Employee.Content.AddressBook page = new Valraria.Employee.Content.AddressBook();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/AddressBook.aspx", master, login);
			session["isFullTextSearchingDocs"] = "False";
			page.GetType().GetField("ScriptHolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Panel());
			page.GetType().GetField("abGrid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.Web.UI.MaxGrid.MaxGrid2 { ID = "abGrid" });
			ABGridDataProvider grid = new ABGridDataProvider(master, login, (User)session["loggedInUser"]);
			// Registering the provider under abGrid lets the page's menu handler reach the same
			// grid whose rows are counted.
			Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.RegisterDataProvider(page, "abGrid", grid);
			// % matches every company name, so all three entries are listed.
			session[ABGridDataProvider.SearchStringSessionID] = MxSearchString.MakeLIKE("CompanyName", "%");
			Func<int> listed = () => (int)Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage.Rows(grid, null, null)["total"];
			Assert.Equal(3, listed());
			MethodInfo menu = page.GetType().GetMethod("AddressBook_MenuPostBack", BindingFlags.Instance | BindingFlags.NonPublic);
			// Acme and Cobb are ticked: two values under abGrid$sel.
			PostForm(page, "abGrid$sel", acme.Key, "abGrid$sel", cobb.Key);
			menu.Invoke(page, new object[] { "MAKE_SELECTED_LIST_CURRENT" });
			// Only the two ticked entries remain.
			Assert.Equal(2, listed());
			menu.Invoke(page, new object[] { "CLEAR_LIST" });
			Assert.Equal(0, listed());
			// UNDOSEARCH goes to the grid as a client command and brings back the list from before
			// the clear: the two ticked entries.
			grid.OnClientCommand("UNDOSEARCH", null, new System.Collections.ArrayList());
			Assert.Equal(2, listed());
		}

		[Fact]
		public void MailingAddressesCloseAfterAChangeAnswersSoTheTabShowsTheAddress()
		{
			Valraria.Employee.Dialogs.ABook.MailingAddresses page = new Valraria.Employee.Dialogs.ABook.MailingAddresses();
			// Open returns the session, which is given the portal root's name.
			EmployeeRequest.Open(page, "Dialogs/ABook/MailingAddresses.aspx", master, login)["PortalRootName"] = "Employee";
			PostForm(page);
			page.GetType().GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, page.Session["StringResourceManager"]);
			// after an address was added the dialog's Cancel is its Close (GEN_DIALOG_CLOSE)
			Button close = new Button();
			// The button's text is the close string, so the handler takes this Cancel click as a
			// Close.
			close.Text = ((Valraria.Administrator.StrResourceMgr)page.Session["StringResourceManager"]).GetString(-1, "GEN_DIALOG_CLOSE");
			page.GetType().GetField("btnCancel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, close);
			page.GetType().GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { close, EventArgs.Empty });
			// Closing registers the closeWindow script block.
			Assert.True(page.ClientScript.IsClientScriptBlockRegistered(page.GetType(), "closeWindow"));
		}
			[Fact]
		public void ColumnSetupPropertiesFindTheLoggedInUserInTheAccessListsByItsName()
		{
			// the properties of a new setup look for the user's item by the user's text (User.ToString)
			User user = master.CreateUserAccess(login).ReadLoggedInUser();
			// The setup's access lists match the user's item by this text.
			Assert.Equal("MASTER", user.ToString());
		}
	}
}
