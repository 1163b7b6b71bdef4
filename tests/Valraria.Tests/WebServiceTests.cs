/*
 * Tests the service assembly's web methods against a fresh sales address book. Each test first
 * logs in through the service's login method. It then calls another web method with the returned
 * login string and checks the result, the ref and out values, or the error message. Every call
 * runs inside InRequest.
 */
extern alias webservice;
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Xml.Serialization;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;

namespace Valraria.Tests
{
	/// <summary>
	/// Shares the xUnit collection of the other tests that use the data folder, so these tests do
	/// not run in parallel with them.
	/// </summary>
	[Collection("data folder")]
	public class WebServiceTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own data folder,
		/// which Dispose disposes afterwards.
		/// </summary>
		private readonly DataFolder folder = new DataFolder();
		private readonly string addressBookKey;

		public WebServiceTests()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			// The service methods below identify the address book by this key, read back as the
			// first entry of the address book list.
			addressBookKey = new GlobalAccess().ReadAddressBookList()[0].Key;
		}

		public void Dispose() { folder.Dispose(); }

		/// <summary>
		/// Calls the service as in a request: it keeps its AddressBookMaster in the application state. Mono's
		/// web runtime, once a request exists, reads the app settings from a web.config; the test's own
		/// configuration is put back afterwards for the other tests.
		/// </summary>
		internal static bool InRequest(Func<bool> call)
		{
			// The field is private, so reflection reaches it; its value is captured before a
			// context exists.
			FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
			object testConfiguration = system.GetValue(null);
			// The response writes into a StringWriter, so anything the service outputs stays in
			// memory.
			HttpContext.Current = new HttpContext(new HttpRequest("ValrariaWebServiceData.asmx", "http://localhost/WebService/ValrariaWebServiceData.asmx", ""), new HttpResponse(new StringWriter()));
			try { return call(); }
			finally
			{
				// These steps sit in finally, so a throwing call still clears the context and
				// restores the field for the next call.
				HttpContext.Current = null;
				system.SetValue(null, testConfiguration);
			}
		}

		[Fact]
		public void LoginWebMethodReturnsALoginStringOfTheAddressBook()
		{
			string login = null;
			ErrorMessage error = null;
			Assert.True(InRequest(() => new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "master", "secret", ref login, out error)));
			Assert.Null(error);
			// The login was made with a lower-case id and password; a separate AddressBookMaster
			// turns it back into the logged-in user, whose id is upper case.
			Assert.Equal("MASTER", new AddressBookMaster(addressBookKey).CreateUserAccess(login).ReadLoggedInUser().UserId.Value);
		}

		[Fact]
		public void UserListsAreWrittenAsTheServicesUsers()
		{
			string login = null;
			ErrorMessage error = null;
			Assert.True(InRequest(() => new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "MASTER", "SECRET", ref login, out error)));
			ArrayList included = new ArrayList();
			// Gathers the types the service names in its XmlInclude attributes, so the serializer
			// can write list elements of those types.
			foreach (XmlIncludeAttribute a in typeof(Service).GetCustomAttributes(typeof(XmlIncludeAttribute), true)) included.Add(a.Type);
			XmlSerializer soap = new XmlSerializer(typeof(ArrayList), (Type[])included.ToArray(typeof(Type)));
			foreach (string method in new[] { "OptionAccessGetSortedUserList", "ColumnSetupAccessGetSortedUserList", "OptionAccessGetSortedUsersFiltered" })
			{
				// Invoke writes the method's ref and out values back into this array, so after the
				// call the returned list is in args[1].
				object[] args = { login, null, null };
				Assert.True(InRequest(() => (bool)typeof(Service).GetMethod(method).Invoke(new Service(), args)));
				StringWriter xml = new StringWriter();
				soap.Serialize(xml, args[1]);
				Assert.Contains("<sUserId>MASTER</sUserId>", xml.ToString());
			}
		}

		[Fact]
		public void ServiceUserIsReadWithALiveLoginOnly()
		{
			string login = null, userId = null, companyKey = null;
			ErrorMessage error = null;
			// With an empty login the call fails, and userId stays null.
			Assert.False(InRequest(() => new Service().GlobalAccessGetWebServiceInfo("", "Sales", ref userId, ref companyKey, out error)));
			Assert.Null(userId);
			Assert.True(InRequest(() => new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "MASTER", "SECRET", ref login, out error)));
			Assert.True(InRequest(() => new Service().GlobalAccessGetWebServiceInfo(login, "Sales", ref userId, ref companyKey, out error)));
			Assert.Equal("MASTER", userId);
		}

		[Fact]
		public void MasterConfigurationIsReadWithALiveLoginOnly()
		{
			string login = null, value = null;
			ErrorMessage error = null;
			// Stored directly through GlobalAccess before any login, so the service calls below
			// only read it.
			new GlobalAccess().SetMaConfigString("", "", "SMTP_SERVER", "127.0.0.1");
			Assert.False(InRequest(() => new Service().GlobalAccessGetMaConfigString("", "", "", "SMTP_SERVER", ref value, out error)));
			Assert.Null(value);
			Assert.True(InRequest(() => new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "MASTER", "SECRET", ref login, out error)));
			Assert.True(InRequest(() => new Service().GlobalAccessGetMaConfigString(login, "", "", "SMTP_SERVER", ref value, out error)));
			Assert.Equal("127.0.0.1", value);
		}

		[Fact]
		public void WrongPasswordGivesTheServiceErrorMessage()
		{
			string login = null;
			ErrorMessage error = null;
			Assert.False(InRequest(() => new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "MASTER", "WRONG", ref login, out error)));
			Assert.Equal("Invalid User ID or password.", error.Message);
			Assert.Null(login);
		}
	}
}
