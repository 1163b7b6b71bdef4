using System;
using System.IO;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's start: a customer's login, the settings it reads, the links and the whereabouts board.</summary>
	[Collection("data folder")]
	public class ExternalTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private AddressBookMaster master;
		private string masterLogin;
		private string entryKey;

		/// <summary>The address book Sales with one customer (last name, e-mail address, PIN), a login for it and the portal's settings.</summary>
		private void CreateSales()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales", null, AddressBookMaster.MasterUserId, "SECRET", false);
			string key = null;
			// The login page finds the configured address book by name, as here.
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (0 == ab.Name.ToString().ToUpper().CompareTo("SALES")) key = ab.Key;
			master = new AddressBookMaster(key);
			masterLogin = master.Login("MASTER", "SECRET");
			Individual customer = new Individual();
			customer.LastName.Value = "Customer";
			customer.EmailAddress1.Value = "carla@example.com";
			customer.PortalPin.Value = "1234";
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(customer);
			entryKey = customer.Key;
			master.CreateConfigSettingAccess(masterLogin).Insert(Setting("Sections", "News", "On"));
			master.ExternalLoginCreate("MA_CUSTOMER", "", "", "customer", "CARLA@example.com", "1234", "CARLA", "WELCOME");
		}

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
			string login = master.ExternalLogin("MA_CUSTOMER", "", "", "carla", "welcome", out visitorKey);
			Assert.Equal(entryKey, visitorKey);

			// what the login page reads next: the user the session works as, and the portal's sections
			Assert.Equal("MASTER", master.CreateUserAccess(login).ReadLoggedInUser().UserId.Value);
			ConfigSettingList sections = master.CreateConfigSettingAccess(login).ReadList("EQ(ApplicationCode,\"MA_CUSTOMER\")", 0);
			Assert.Single(sections);
			Assert.Equal("News", sections[0].KeyCode.Value);
			Assert.Equal("On", sections[0].StringValue.Value);
		}

		[Fact]
		public void WrongCustomerPasswordOrUnknownLoginIsRefused()
		{
			CreateSales();
			string visitorKey;
			// the login page shows MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD for any MxException
			Assert.ThrowsAny<MxException>(() => master.ExternalLogin("MA_CUSTOMER", "", "", "CARLA", "WRONG", out visitorKey));
			Assert.ThrowsAny<MxException>(() => master.ExternalLogin("MA_CUSTOMER", "", "", "NOBODY", "WELCOME", out visitorKey));
			Assert.Throws<MxExternalLoginUniqueIdException>(() =>
				master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Customer", "carla@example.com", "1234", "carla", "OTHER"));
		}

		[Fact]
		public void LinksAreReadWithTheLinksSearch()
		{
			CreateSales();
			ConfigSettingAccess settings = master.CreateConfigSettingAccess(masterLogin);
			ConfigSetting links = Setting("", "ExternalLinks", "<ExtLinksDS><Groups><GroupID>1</GroupID><GroupName>Support</GroupName></Groups></ExtLinksDS>");
			links.SubKeyCode.Value = "0";
			settings.Insert(links);
			// the search string of ExtLinkAccess
			ConfigSettingList found = settings.ReadList("AND(EQ(KeyCode,\"ExternalLinks\"),EQ(ApplicationCode,\"MA_CUSTOMER\"))");
			Assert.Single(found);
			Assert.Contains("Support", found[0].StringValue.Value);
			Assert.Empty(settings.ReadList("AND(EQ(KeyCode,\"ExternalLinks\"),EQ(ApplicationCode,\"MA_PARTNER\"))"));
		}

		[Fact]
		public void WhereaboutsAreSetAndShownOnTheBoard()
		{
			CreateSales();
			// the whereabouts details dialog: read the user by key, set status and remarks, update
			UserAccess users = master.CreateUserAccess(masterLogin);
			User user = users.ReadList(string.Format("KEY({0})", "User-MASTER"))[0];
			user.Pegboard.StatusOverride.Value = 2;
			user.Pegboard.OutDescription.Value = "At the trade fair";
			users.Update(user);

			// the board
			UserList board = users.ReadPegboardUsersList();
			users.UpdatePegboardWithCurrentAppointments(ref board);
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
			now.DateTime.Value = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss.000");
			now.EndDateTime.Value = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss.000");
			store.Save(now);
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
			Assert.Equal("Customer visit", board[0].Pegboard.FoundCurrentRemarks.Value);
		}
	}
}
