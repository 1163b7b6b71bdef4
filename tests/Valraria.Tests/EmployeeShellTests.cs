using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class EmployeeShellTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private static UserAccess LogIn()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
			{
				AddressBookMaster master = new AddressBookMaster(ab.Key);
				return master.CreateUserAccess(master.Login("MASTER", "SECRET"));
			}
			throw new Exception("not listed");
		}

		[Fact]
		public void UpdatingAnUnknownUserFails()
		{
			UserAccess access = LogIn();
			User nobody = new User();
			nobody.Key = "User-NOBODY";
			Assert.Throws<MxRecordNotFoundException>(() => access.Update(nobody));
		}

		[Fact]
		public void ModuleMenuIsWrittenAsJson()
		{
			MenuBar bar = new MenuBar();
			MenuButton edit = new MenuButton("Edit", "Edit");
			edit.Add("EDIT_ADD", "Add");
			edit.AddSeparator();
			bar.Add(edit);
			Assert.Equal("[{'id':\"Edit\",'title':\"Edit\",'items':[{'id':\"EDIT_ADD\",'title':\"Add\"},{'id':\"\",'title':\"SEPARATOR\",'isSeparator':\"true\"}]}]", bar.ToString());
		}

		[Fact]
		public void RestrictedUniverseHoldsTheUserAndTheMembersOfTheUsersGroups()
		{
			UserAccess access = LogIn();
			AbStore store = new AbStore(System.IO.Path.Combine(folder.Path, "sales.db"));
			Group sales = new Group();
			sales.Name.Value = "Sales";
			store.Save(sales);
			store.Save(Member(sales.Key, "User-MASTER"));
			store.Save(Member(sales.Key, "User-ANNA"));
			store.Save(Member("Group-OTHER", "User-BOB"));

			AddressBookMaster master = null;
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			OptionAccess options = master.CreateOptionAccess(master.Login("MASTER", "SECRET"));
			Assert.False(options.IsUserAndGroupUniverseRestricted());
			System.Collections.ArrayList keys = options.ReadUserAndGroupUniverseKeyList();
			Assert.Equal(new object[] { "User-MASTER", sales.Key, "User-ANNA" }, keys.ToArray());
		}

		[Fact]
		public void LinksAreSavedAndReadBack()
		{
			Assert.Contains("http://example.org/", SaveLinks(1));
		}

		[Fact]
		public void LongLinkListsAreStoredInPiecesAndJoinedBack()
		{
			string xml = SaveLinks(60);
			Assert.True(xml.Length > 2000);
			Assert.Contains("Link 59", xml);
		}

		/// <summary>Saves a group of links through the portal's link access and reads them back as XML.</summary>
		private static string SaveLinks(int count)
		{
			UserAccess unused = LogIn();
			AddressBookMaster master = null;
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			System.Web.SessionState.HttpSessionStateContainer state = new System.Web.SessionState.HttpSessionStateContainer("s",
				new System.Web.SessionState.SessionStateItemCollection(), null, 20, true,
				System.Web.HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false);
			System.Web.SessionState.HttpSessionState session = (System.Web.SessionState.HttpSessionState)Activator.CreateInstance(
				typeof(System.Web.SessionState.HttpSessionState), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, new object[] { state }, null);
			session["maxAb"] = master;
			session["loginString"] = master.Login("MASTER", "SECRET");

			System.Data.DataSet links = new System.Data.DataSet("ExtLinksDS");
			System.Data.DataTable groups = links.Tables.Add("Groups");
			groups.Columns.Add("GroupID");
			groups.Columns.Add("Group");
			System.Data.DataTable rows = links.Tables.Add("Links");
			rows.Columns.Add("GroupID");
			rows.Columns.Add("LinkID");
			rows.Columns.Add("Link");
			rows.Columns.Add("URL");
			groups.Rows.Add("G1", "Work");
			for (int i = 0; i < count; i++)
				rows.Rows.Add("G1", "L" + i, "Link " + i, "http://example.org/");
			new Valraria.Employee.ExtLinkAccess(links, session).Save();
			return new Valraria.Employee.ExtLinkAccess(new System.Data.DataSet(), session).ReadLinksToXml();
		}

		private static GroupMember Member(string groupKey, string userKey)
		{
			GroupMember m = new GroupMember();
			m.GroupKey.Value = groupKey;
			m.UserKey.Value = userKey;
			m.Key = groupKey + "/" + userKey;
			return m;
		}
	}
}
