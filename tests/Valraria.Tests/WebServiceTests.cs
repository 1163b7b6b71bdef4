extern alias webservice;
using System;
using System.IO;
using System.Web;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class WebServiceTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly string addressBookKey;

		public WebServiceTests()
		{
			// The service keeps its AddressBookMaster in the application state of the request.
			HttpContext.Current = new HttpContext(new HttpRequest("ValrariaWebServiceData.asmx", "http://localhost/WebService/ValrariaWebServiceData.asmx", ""), new HttpResponse(new StringWriter()));
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			addressBookKey = new GlobalAccess().ReadAddressBookList()[0].Key;
		}

		public void Dispose()
		{
			HttpContext.Current = null;
			folder.Dispose();
		}

		[Fact]
		public void LoginWebMethodReturnsALoginStringOfTheAddressBook()
		{
			string login = null;
			ErrorMessage error;
			Assert.True(new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "master", "secret", ref login, out error));
			Assert.Null(error);
			Assert.Equal("MASTER", new AddressBookMaster(addressBookKey).CreateUserAccess(login).ReadLoggedInUser().UserId.Value);
		}

		[Fact]
		public void WrongPasswordGivesTheServiceErrorMessage()
		{
			string login = null;
			ErrorMessage error;
			Assert.False(new Service().AddressBookMasterLoginValrariaAuthSetup(addressBookKey, "MASTER", "WRONG", ref login, out error));
			Assert.Equal("Invalid User ID or password.", error.Message);
			Assert.Null(login);
		}
	}
}
