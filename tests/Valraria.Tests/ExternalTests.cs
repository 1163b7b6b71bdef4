/*
 * Tests the customer portal's login, settings, links and whereabouts board, and its news and link
 * administration, against a fresh Sales address book. xUnit builds a new instance of the class for
 * each test, so every test has its own DataFolder and disposes it at the end. CreateSales must run
 * before anything else that reads master, masterLogin, entryKey or bookKey, because it is the only
 * place they are set. It creates the book, logs MASTER in, saves one customer straight into the
 * book's file, and adds a setting and a portal login. The tests then call the data layer as the
 * portal pages would, or drive page classes through EmployeeRequest.Open and reflection.
 */
using System;
using System.Data;
using System.IO;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's start (a customer's login, the settings it reads, the links and the whereabouts board) and its administration (the news editor, the links administration).</summary>
	[Collection("data folder")]
	public class ExternalTests : IDisposable
	{
		/// <summary>
		/// Created with the instance, so each test gets its own folder. Dispose releases it when
		/// the test ends.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		/// <summary>
		/// Set only by CreateSales, so a test that uses any of these four calls it first.
		/// </summary>
		private AddressBookMaster master;
		private string masterLogin;
		private string entryKey;
		private string bookKey;

		/// <summary>The address book Sales with one customer (last name, e-mail address, PIN), a login for it and the portal's settings.</summary>
		private void CreateSales()
		{
			// The book is created under the name Sales. Its key is not returned here, so it is
			// looked up by name below.
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales", null, AddressBookMaster.MasterUserId, "SECRET", false);
			// The login page finds the configured address book by name, as here.
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (0 == ab.Name.ToString().ToUpper().CompareTo("SALES")) bookKey = ab.Key;
			// If no book named SALES were found, bookKey would still be null at this point.
			master = new AddressBookMaster(bookKey);
			masterLogin = master.Login("MASTER", "SECRET");
			Individual customer = new Individual();
			customer.LastName.Value = "Customer";
			customer.EmailAddress1.Value = "carla@example.com";
			customer.PortalPin.Value = "1234";
			// Saved straight into the book's file through AbStore, without an access object or
			// login. The key it gets is kept as entryKey, which the login test expects back as the
			// visitor's key.
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(customer);
			entryKey = customer.Key;
			// This is the only setting stored for MA_CUSTOMER, which is why the sections read in
			// the login test hold exactly one entry.
			master.CreateConfigSettingAccess(masterLogin).Insert(Setting("Sections", "News", "On"));
			// The portal login's id and password are given in upper case, and the e-mail address
			// in a different case from the stored one. The tests rely on this for case-insensitive
			// matching.
			master.ExternalLoginCreate("MA_CUSTOMER", "", "", "customer", "CARLA@example.com", "1234", "CARLA", "WELCOME");
		}

		/// <summary>
		/// Every setting built here belongs to MA_CUSTOMER. Only the task, key and string value
		/// vary.
		/// </summary>
		private static ConfigSetting Setting(string task, string key, string value)
		{
			ConfigSetting s = new ConfigSetting();
			s.ApplicationCode.Value = "MA_CUSTOMER";
			s.TaskCode.Value = task;
			s.KeyCode.Value = key;
			s.StringValue.Value = value;
			return s;
		}

		[Fact]
		public void CustomerLogsInAndReadsThePortalSections()
		{
			CreateSales();
			string visitorKey;
			// The id and password are typed in lower case but were created in upper case, so the
			// login has to match both without regard to case.
			string login = master.ExternalLogin("MA_CUSTOMER", "", "", "carla", "welcome", out visitorKey);
			Assert.Equal(entryKey, visitorKey);

			// what the login page reads next: the user the session works as, and the portal's sections
			Assert.Equal("MASTER", master.CreateUserAccess(login).ReadLoggedInUser().UserId.Value);
			// The 0 is passed to ReadList as given. The filter on ApplicationCode alone returns
			// the single setting stored by CreateSales.
			ConfigSettingList sections = master.CreateConfigSettingAccess(login).ReadList("EQ(ApplicationCode,\"MA_CUSTOMER\")", 0);
			Assert.Single(sections);
			Assert.Equal("News", sections[0].KeyCode.Value);
			Assert.Equal("On", sections[0].StringValue.Value);
		}

		[Fact]
		public void LoggingPageGoesOnOnlyToAnAddressOfThisSite()
		{
			CreateSales();
			// Runs the logging page for one r parameter and returns how many controls Page_Load
			// added. The expected count is 1 when the page goes on to the address and 0 when it
			// does not.
			Func<string, int> scripts = r =>
			{
				Valraria.External.Logging page = new Valraria.External.Logging();
				EmployeeRequest.Open(page, "Logging.aspx", master, masterLogin, false, "r=" + System.Web.HttpUtility.UrlEncode(r));
				typeof(System.Web.UI.Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
				page.GetType().GetMethod("Page_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
				return page.Controls.Count;
			};
			// the login sends the customer on to the portal's start page; a link to another site's address is not followed
			Assert.Equal(1, scripts("Content/Main.aspx"));
			// An absolute address on another host gets no control, unlike the relative portal path
			// above.
			Assert.Equal(0, scripts("http://www.example.com/"));
		}

		[Fact]
		public void WrongCustomerPasswordOrUnknownLoginIsRefused()
		{
			CreateSales();
			string visitorKey;
			// the login page shows MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD for any MxException
			Assert.ThrowsAny<MxException>(() => master.ExternalLogin("MA_CUSTOMER", "", "", "CARLA", "WRONG", out visitorKey));
			// An unknown login id is refused with the same family of exception as a wrong
			// password.
			Assert.ThrowsAny<MxException>(() => master.ExternalLogin("MA_CUSTOMER", "", "", "NOBODY", "WELCOME", out visitorKey));
			// The new login id differs from the existing one only in case, so uniqueness of login
			// ids has to ignore case.
			Assert.Throws<MxExternalLoginUniqueIdException>(() =>
				master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Customer", "carla@example.com", "1234", "carla", "OTHER"));
		}

		[Fact]
		public void LinksAreReadWithTheLinksSearch()
		{
			CreateSales();
			ConfigSettingAccess settings = master.CreateConfigSettingAccess(masterLogin);
			// The task code is empty and the sub key is 0. The stored value is the XML document
			// that the links pages read.
			ConfigSetting links = Setting("", "ExternalLinks", "<ExtLinksDS><Groups><GroupID>1</GroupID><GroupName>Support</GroupName></Groups></ExtLinksDS>");
			links.SubKeyCode.Value = "0";
			settings.Insert(links);
			// the search string of ExtLinkAccess
			ConfigSettingList found = settings.ReadList("AND(EQ(KeyCode,\"ExternalLinks\"),EQ(ApplicationCode,\"MA_CUSTOMER\"))");
			Assert.Single(found);
			Assert.Contains("Support", found[0].StringValue.Value);
			// The same key under another application code finds nothing, so the ApplicationCode
			// condition is what keeps the portals' links apart.
			Assert.Empty(settings.ReadList("AND(EQ(KeyCode,\"ExternalLinks\"),EQ(ApplicationCode,\"MA_PARTNER\"))"));
		}

		[Fact]
		public void WhereaboutsAreSetAndShownOnTheBoard()
		{
			CreateSales();
			// the whereabouts details dialog: read the user by key, set status and remarks, update
			UserAccess users = master.CreateUserAccess(masterLogin);
			// Users are read by the key User-MASTER, which is the form the details dialog uses.
			User user = users.ReadList(string.Format("KEY({0})", "User-MASTER"))[0];
			user.Pegboard.StatusOverride.Value = 2;
			user.Pegboard.OutDescription.Value = "At the trade fair";
			users.Update(user);

			// the board
			UserList board = users.ReadPegboardUsersList();
			// The board is passed by ref, so the call may change or replace the list. No
			// appointments are stored here, so the current remarks stay empty.
			users.UpdatePegboardWithCurrentAppointments(ref board);
			// MASTER is the only user of a new book, hence a single row.
			Assert.Single(board);
			Assert.Equal(2, board[0].Pegboard.StatusOverride.Value);
			Assert.Equal("At the trade fair", board[0].Pegboard.OutDescription.Value);
			Assert.Equal("", board[0].Pegboard.FoundCurrentRemarks.Value);
		}

		[Fact]
		public void AppointmentUnderWayMarksItsOwnerOut()
		{
			CreateSales();
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			Appointment now = new Appointment();
			now.OwnerId.Value = "MASTER";
			now.Text.Value = "Customer visit";
			now.PegboardState.Value = 1;
			// Starts an hour ago and ends in an hour, so it is under way whenever the board is
			// read. The milliseconds are written as a literal .000.
			now.DateTime.Value = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.000");
			now.EndDateTime.Value = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss.000");
			store.Save(now);
			// This appointment is also marked with PegboardState 1 and has the same owner, but it
			// ended yesterday. Its text must therefore not be the one found as current.
			Appointment past = new Appointment();
			past.OwnerId.Value = "MASTER";
			past.Text.Value = "Yesterday's call";
			past.PegboardState.Value = 1;
			past.DateTime.Value = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss.000");
			past.EndDateTime.Value = DateTime.Now.AddDays(-1).AddHours(1).ToString("yyyy-MM-dd HH:mm:ss.000");
			store.Save(past);

			UserAccess users = master.CreateUserAccess(masterLogin);
			UserList board = users.ReadPegboardUsersList();
			users.UpdatePegboardWithCurrentAppointments(ref board);
			// board[0] is MASTER, the only user, who owns both appointments.
			Assert.Equal("Customer visit", board[0].Pegboard.FoundCurrentRemarks.Value);
		}

		[Fact]
		public void AdministratorAddsANewsItemAndOpensItAgain()
		{
			CreateSales();
			// as the news editor does for mode=add, then on Save
			NewsItemAccess news = master.CreateNewsItemAccess(masterLogin);
			NewsItem story = new NewsItem();
			story.SetFieldLabels(bookKey);
			// The options for the LinkType field are read before the story is saved, and there are
			// four of them with values 1 to 4. The final assert shows that reading them again adds
			// none.
			OptionList linkTypes = master.CreateOptionAccess(masterLogin).ReadList(story.LinkType);
			Assert.Equal(4, linkTypes.Count);
			Assert.Equal("1", linkTypes[0].FieldValue);
			Assert.Equal("4", linkTypes[3].FieldValue);
			story.Headline.Value = "Spring release";
			story.Abstract.Value = "New things";
			story.StoryText.Value = "The whole story";
			story.LinkType.Value = 1;
			story.Importance.Value = 3;
			// The date is stored as text in the form yyyy-MM-dd HH:mm:ss.fff. It is compared below
			// as a parsed DateTime, so the exact stored text does not matter.
			story.ReleaseDate.DateValue = DateTime.Parse("2026-12-20").ToString("yyyy-MM-dd HH:mm:ss.fff");
			story.UserContext.Value = "MA_CUSTOMER";
			news.Insert(story);

			// mode=edit reads it by its key; the form shows the date in the short date format
			NewsItemList found = master.CreateNewsItemAccess(masterLogin).ReadList("KEY(\"" + story.Key + "\")", 0);
			Assert.Single(found);
			NewsItem read = found[0];
			Assert.Equal("Spring release", read.Headline.Value);
			Assert.Equal(3, read.Importance.Value);
			Assert.Equal(new DateTime(2026, 12, 20), DateTime.Parse(read.ReleaseDate.DateValue));
			// the link types are put in the address book once
			Assert.Equal(4, master.CreateOptionAccess(masterLogin).ReadList(new NewsItem().LinkType).Count);
		}

		[Fact]
		public void NewsPurgeWithADayCountThatIsNoNumberKeepsTheNews()
		{
			CreateSales();
			NewsItemAccess news = master.CreateNewsItemAccess(masterLogin);
			NewsItem story = new NewsItem();
			story.SetFieldLabels(bookKey);
			story.Headline.Value = "Spring release";
			story.LinkType.Value = 1;
			story.Importance.Value = 3;
			// The story is ten days old and has the importance ticked below, so the result depends
			// on how the age typed as a word is handled.
			story.ReleaseDate.DateValue = DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss.fff");
			story.UserContext.Value = "MA_CUSTOMER";
			news.Insert(story);

			// the purge dialog with "ten" typed as the age, importance 3 ticked and delete chosen
			Valraria.External.Admin.NewsPurge page = new Valraria.External.Admin.NewsPurge();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			foreach (System.Reflection.FieldInfo f in page.GetType().GetFields(own))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// Opened with the default arguments, after the control fields have been filled.
			EmployeeRequest.Open(page, "Admin/NewsPurge.aspx", master, masterLogin);
			((System.Web.UI.WebControls.TextBox)page.GetType().GetField("txtDays", own).GetValue(page)).Text = "ten";
			((System.Web.UI.WebControls.CheckBoxList)page.GetType().GetField("ckblImportanceValues", own).GetValue(page)).Items.Add(new System.Web.UI.WebControls.ListItem("3", "3") { Selected = true });
			((System.Web.UI.WebControls.RadioButtonList)page.GetType().GetField("rbOperation", own).GetValue(page)).Items.Add(new System.Web.UI.WebControls.ListItem("Delete", "1") { Selected = true });
			// The save is run directly, and the story must still be found by its key afterwards.
			page.GetType().GetMethod("btnSave_Click", own).Invoke(page, new object[] { null, EventArgs.Empty });

			Assert.Single(news.ReadList("KEY(\"" + story.Key + "\")", 0));
		}

		[Fact]
		public void NewsItemWithoutHeadlineOrUnknownKeyIsRefused()
		{
			CreateSales();
			NewsItemAccess news = master.CreateNewsItemAccess(masterLogin);
			// A news item with no headline fails validation on insert.
			Assert.Throws<MxValidationException>(() => news.Insert(new NewsItem()));
			NewsItem ghost = new NewsItem();
			ghost.Headline.Value = "Ghost";
			ghost.Key = "NewsItem-NONE";
			// Updating a key that does not exist is refused rather than stored as new, and the
			// following read confirms that nothing was created.
			Assert.Throws<MxRecordNotFoundException>(() => news.Update(ghost));
			Assert.Empty(news.ReadList("KEY(\"NewsItem-NONE\")", 0));
		}

		[Fact]
		public void NewsAlertsNeedAValidSenderAndAMailServer()
		{
			CreateSales();
			// the editor offers alerts only for a valid sender address
			Assert.True(Email.IsValidEmailAddress("news@example.com"));
			// A domain part without a dot is refused, as are text that is not an address and the
			// empty string.
			Assert.False(Email.IsValidEmailAddress("news@example"));
			Assert.False(Email.IsValidEmailAddress("not an address"));
			Assert.False(Email.IsValidEmailAddress(""));
			NewsItem story = new NewsItem();
			story.Headline.Value = "Spring release";
			story.KeyWords.Value = "Sales";
			// Uses the same valid sender as above, but the following text arguments are empty. The
			// call must be refused with a validation error.
			Assert.Throws<MxValidationException>(() =>
				master.CreateNewsItemAccess(masterLogin).SendEmailAlerts(story, "news@example.com", "", "", "", "Customer", 0));
		}

		[Fact]
		public void LinksAdministrationStoresGroupsAndLinksAsTheCustomerPortalReadsThem()
		{
			// the links administration reads its schema, then the stored links (at first the empty document)
			DataSet ds = new DataSet();
			// SiteFile finds the schema in the site folder of the solution, so the DataSet gets
			// its tables, Groups and Links, in that order.
			ds.ReadXmlSchema(SiteFile("External/Config/ExternalLinksSchema.xml"));
			ds.ReadXml(new StringReader("<?xml version=\"1.0\" standalone=\"yes\"?><ExtLinksDS><Groups></Groups><Links></Links></ExtLinksDS>"));
			// add a group (name only: its id is counted on) and a link in it, as LinksAdmin does
			object[] group = new object[2];
			group[1] = "Documentation";
			ds.Tables[0].Rows.Add(group);
			// The first column was left null for the schema to fill, so the generated id is read
			// back from the last row, the one just added.
			string groupId = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1][0].ToString();
			// The second element is left null. The display text and the URL fill the third and
			// fourth columns.
			object[] link = new object[4];
			link[0] = groupId;
			link[2] = "Manual";
			link[3] = "http://www.example.com/manual";
			ds.Tables[1].Rows.Add(link);
			StringWriter xml = new StringWriter();
			// IgnoreSchema writes only the data, which is the form in which the links are stored.
			ds.WriteXml(xml, XmlWriteMode.IgnoreSchema);

			// the customer portal reads the stored text without the schema, by table and column names
			DataSet customer = new DataSet();
			// With no schema, every column is inferred as text. That is why the select below
			// compares GroupID with a quoted string.
			customer.ReadXml(new StringReader(xml.ToString()));
			DataRow[] groups = customer.Tables["Groups"].Select("Group = 'Documentation'");
			Assert.Single(groups);
			DataRow[] links = customer.Tables["Links"].Select("GroupID = '" + groups[0]["GroupID"] + "'");
			Assert.Equal("Manual", Assert.Single(links)["DisplayText"]);
			Assert.Equal("http://www.example.com/manual", links[0]["URL"]);
		}

		[Fact]
		public void LinksAdministrationTakesASecureWebAddress()
		{
			Valraria.External.AdminDialogs.LinksAdmin page = new Valraria.External.AdminDialogs.LinksAdmin();
			System.Web.UI.WebControls.TextBox url = new System.Web.UI.WebControls.TextBox();
			url.Text = "https://www.example.com/manual";
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			typeof(Valraria.External.AdminDialogs.LinksAdmin).GetField("txtURL", own).SetValue(page, url);
			// The URL box is the only control given to the page, and no request is opened for this
			// check.
			Assert.True((bool)typeof(Valraria.External.AdminDialogs.LinksAdmin).GetMethod("UrlValid", own).Invoke(page, null));
		}

		[Fact]
		public void LinksAdministrationKeepsEachAdministratorsLinksApart()
		{
			// the links being edited belong to the administrator's session, apart from the portal's links list there
			CreateSales();
			EmployeeRequest.Open(new System.Web.UI.Page(), "Admin/Dialogs/LinksAdmin.aspx", master, masterLogin, sessionId: "first");
			// ds is read through the class, not through a page instance, so the set it returns has
			// to come from the current session.
			DataSet first = Valraria.External.AdminDialogs.LinksAdmin.ds;
			first.Tables.Add("Groups");
			// Replacing the portal's links entry in the session must leave the set being edited
			// untouched.
			System.Web.HttpContext.Current.Session[Valraria.External.SessionVars.LinksDS] = new DataSet();
			Assert.Same(first, Valraria.External.AdminDialogs.LinksAdmin.ds);
			EmployeeRequest.Open(new System.Web.UI.Page(), "Admin/Dialogs/LinksAdmin.aspx", master, masterLogin, sessionId: "second");
			// The second session gets a set without the table that was added in the first.
			Assert.Empty(Valraria.External.AdminDialogs.LinksAdmin.ds.Tables);
		}

		[Fact]
		public void QuickInfoAdministrationKeepsEachAdministratorsQuickInfoApart()
		{
			// the quick info being edited belongs to the administrator's session, apart from the portal's quick info there
			CreateSales();
			EmployeeRequest.Open(new System.Web.UI.Page(), "Admin/Dialogs/QInfo.aspx", master, masterLogin, sessionId: "first");
			DataSet first = Valraria.External.AdminDialogs.QInfo.ds;
			first.Tables.Add("Groups");
			System.Web.HttpContext.Current.Session[Valraria.External.SessionVars.QInfoDS] = new DataSet();
			// As with the links, replacing the portal's quick info entry does not change the set
			// being edited.
			Assert.Same(first, Valraria.External.AdminDialogs.QInfo.ds);
			EmployeeRequest.Open(new System.Web.UI.Page(), "Admin/Dialogs/QInfo.aspx", master, masterLogin, sessionId: "second");
			Assert.Empty(Valraria.External.AdminDialogs.QInfo.ds.Tables);
		}

		/// <summary>Whether the administrator's login of the customer portal admits the user: the check of its login page (either group) and of its sections.</summary>
		private bool AdministersAndConfigures(string login, out bool configures)
		{
			System.Web.UI.Page page = new System.Web.UI.Page();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Admin/Default.aspx", master, login);
			// currentUser is copied from the user that Open logged in, so the check judges that
			// user.
			session["currentUser"] = session["loggedInUser"];
			session["_context"] = "MA_CUSTOMER";
			// The two flag pairs choose which check is run: this call's result goes to configures,
			// and the second call's result is returned.
			configures = Valraria.External.ExternalSessionManagement.AssertAccessGroupMembership(page, true, false);
			return Valraria.External.ExternalSessionManagement.AssertAccessGroupMembership(page, false, true);
		}

		[Fact]
		public void MasterOfANewAddressBookAdministersTheCustomerPortalAndOthersDoNot()
		{
			CreateSales();
			bool configures;
			Assert.True(AdministersAndConfigures(masterLogin, out configures));
			Assert.True(configures);

			// The new user is given only a user id, so it gains no access through the portal's
			// groups.
			User ann = new User();
			ann.UserId.Value = "ANN";
			master.CreateUserAccess(masterLogin).Insert(ann, "ANNPW");
			Assert.False(AdministersAndConfigures(master.Login("ANN", "ANNPW"), out configures));
			Assert.False(configures);
		}

		/// <summary>
		/// Walks up from the test binaries to the folder that holds Valraria.sln and resolves the
		/// path under its site folder. If no ancestor holds the file, dir ends as null and the
		/// return line throws.
		/// </summary>
		private static string SiteFile(string path)
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Valraria.sln"))) dir = dir.Parent;
			return Path.Combine(dir.FullName, "site", path);
		}
	}
}
