/*
 * Drives the Administrator shell after MASTER logs in. LogIn creates and initialises a new address
 * book in the test's DataFolder and logs in to it, and the tests use the master and login string
 * it leaves behind. NewSession builds a bare in-process HttpSessionState for the license checks.
 * Sections loads the site's navigation XML from the solution tree. The static master and location
 * fields are overwritten by every LogIn call, so a test must call LogIn before it uses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Xml;
using Valraria.Administrator.Comparers;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// The Administrator portal's shell after an address-book administrator's login: the navigation's sections
	/// (Content/Navigation.aspx and the left panel menu), the security groups page and the mandatory fields page,
	/// in the order the pages call the program.
	/// </summary>
	[Collection("data folder")]
	public class AdministratorShellTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own data folder, disposed after the test, so every LogIn starts from
		/// an empty store.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private static AddressBookMaster master;
		private static string location;

		/// <summary>The database administrator creates the book with its MASTER password; MASTER logs in to it.</summary>
		private static string LogIn()
		{
			// Creates the database with the server administrator's SA credential and returns its
			// location, which the group test uses to open the store directly.
			location = AddressBookMaster.CreateAddressBookDB("Acme", "acme", null, "NOCASE", "SA", "admin");
			AddressBookMaster.InitializeAddressBook(location, "Acme", "acme", null, "MASTER", "Secret7", false);
			// With one book in the new folder, the loop leaves master on it; if there were
			// several, the last one read would win.
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			return master.Login("MASTER", "Secret7");
		}

		private static HttpSessionState NewSession()
		{
			// The container holds session id "s", an empty item collection, a 20-minute timeout
			// and in-process cookie mode, which is enough state for the session-variable checks.
			HttpSessionStateContainer state = new HttpSessionStateContainer("s", new SessionStateItemCollection(), null, 20, true,
				System.Web.HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
			// HttpSessionState is created through its non-public constructor that wraps the
			// container.
			return (HttpSessionState)Activator.CreateInstance(typeof(HttpSessionState),
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { state }, null);
		}

		private static XmlDocument Sections()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Valraria.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(dir, "site/Administrator/Config/sections.xml"));
			return doc;
		}

		[Fact]
		public void MasterSeesTheSectionsOfTheNavigationWithTheirPages()
		{
			string login = LogIn();
			HttpSessionState session = NewSession();
			// The license checks find the logged-in user in the session under this key.
			session["loggedInUser"] = master.CreateUserAccess(login).GetLoggedInUser(login);

			Assert.False(Valraria.License.SessionVars.IsUserGroupReadAccessDenied(session));
			Assert.False(General.IsMaxMobileLicenseInstalled());
			List<string> urls = new List<string>();
			// Each section adds its own URL and then one URL per subsection, in document order,
			// which is the order the expected array follows.
			foreach (XmlNode node in Sections().GetElementsByTagName("section"))
			{
				// FormCIDUrl joins the section's page with the CID. For example, the udf section
				// with its subsection udfab gives ~/Content/UDFs.aspx?CID=udfab.
				urls.Add(General.FormCIDUrl(node, node.Attributes["id"].Value));
				foreach (XmlNode sub in node["subsections"].ChildNodes) urls.Add(General.FormCIDUrl(node, sub.Attributes["id"].Value));
			}
			Assert.Equal(new[] { "~/Content/Users.aspx?CID=user", "~/Content/SecurityGroups.aspx?CID=secgrp", "~/Content/Teams.aspx?CID=team",
				"~/Content/UDFs.aspx?CID=udf", "~/Content/UDFs.aspx?CID=udfab", "~/Content/UDFs.aspx?CID=udfcs", "~/Content/UDFs.aspx?CID=udfopp", "~/Content/UDFs.aspx?CID=udfcam",
				"~/Content/UDFs.aspx?CID=udfuser", "~/Content/Preferences.aspx?CID=pref",
				"~/Content/Preferences.aspx?CID=ab", "~/Content/Preferences.aspx?CID=opps", "~/Content/Preferences.aspx?CID=camps", "~/Content/Preferences.aspx?CID=cases",
				"~/Content/Preferences.aspx?CID=keyfields", "~/Content/Preferences.aspx?CID=systemfields", "~/Content/Preferences.aspx?CID=locres",
				"~/Content/Preferences.aspx?CID=email", "~/Content/Preferences.aspx?CID=usergroupoptions", "~/Content/Preferences.aspx?CID=manfields",
				"~/Content/MaxMobile.aspx?CID=mobile" }, urls.ToArray());
		}

		[Fact]
		public void WithoutALoggedInUserTheGuardedSectionsAreDenied()
		{
			HttpSessionState session = NewSession();
			// With no loggedInUser in the session, both checks report access denied.
			Assert.True(Valraria.License.SessionVars.IsUserGroupReadAccessDenied(session));
			Assert.True(Valraria.License.SessionVars.IsUdfReadAccessDenied(session));
		}

		[Fact]
		public void DeletedSecurityGroupLeavesTheListWithItsMembershipsAndCannotBeDeletedTwice()
		{
			string login = LogIn();
			// Opens the book's store directly so that groups and memberships can be written
			// without going through GroupAccess.
			AbStore store = new AbStore(Path.Combine(folder.Path, location));
			foreach (string name in new[] { "Support", "Managers", "Sales" })
			{
				Group g = new Group();
				g.Name.Value = name;
				store.Save(g);
			}
			GroupAccess access = master.CreateGroupAccess(login);
			// the groups added here, beside those a new address book holds (the portals' administration and configuration)
			ArrayList groups = new ArrayList();
			// Keeps only groups without an InternalGroupId, which leaves the three saved above.
			foreach (Group g in access.GetSystemGroupList()) if (g.InternalGroupId.IsEmpty) groups.Add(g);
			GroupComparer comparer = new GroupComparer();
			comparer.SortField = "Name";
			comparer.Direction = SortDirection.Ascending;
			groups.Sort(comparer);
			// Sorted by name ascending, the three are Managers, Sales and Support, so index 1 is
			// Sales.
			Group sales = (Group)groups[1];
			Assert.Equal("Sales", sales.Name.Value);
			GroupMember member = new GroupMember();
			member.GroupKey.Value = sales.Key;
			// Makes MASTER a member of Sales so that the delete has a membership to remove.
			member.UserKey.Value = User.GetUserKeyFromId("MASTER");
			store.Save(member);
			int count = access.GetSystemGroupList().Count, members = store.ReadAll<GroupMember>().Count;

			access.Delete(sales.Key);

			// The delete removes exactly one group and its one membership row.
			Assert.Equal(count - 1, access.GetSystemGroupList().Count);
			Assert.False(access.GetAllGroupsWithMembers().ContainsKey(sales.Key));
			Assert.Equal(members - 1, store.ReadAll<GroupMember>().Count);
			// A second delete of the same key finds no record and throws with this message.
			MxRecordNotFoundException again = Assert.Throws<MxRecordNotFoundException>(() => access.Delete(sales.Key));
			Assert.Equal("The record was not found.", again.Message);
		}

		[Fact]
		public void FieldMadeMandatoryIsStoredAndReadBack()
		{
			string login = LogIn();
			MandatoryFieldsAccess access = master.CreateMandatoryFieldsAccess(login);
			// The company's set of fields is picked out of the list by its Owner.
			MandatoryFields company = access.ReadList().Find(delegate (MandatoryFields mf) { return mf.Owner == MandatoryFieldsOwner.Company; });
			MandatoryFieldDef field = company.Fields.Find(delegate (MandatoryFieldDef d) { return d.Name == "CompanyName"; });
			// A new book starts with the company name optional.
			Assert.Equal(MandatoryDefinition.Optional, field.Value);

			field.Value = MandatoryDefinition.Mandatory;
			access.Update(company);

			// The list is read again through a new access object before the value is checked.
			MandatoryFields again = master.CreateMandatoryFieldsAccess(login).ReadList().Find(delegate (MandatoryFields mf) { return mf.Owner == MandatoryFieldsOwner.Company; });
			// The field's Index locates the same definition in the set that was read again.
			Assert.Equal(MandatoryDefinition.Mandatory, again[field.Index].Value);
		}
	}
}
