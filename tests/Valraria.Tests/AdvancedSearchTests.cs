using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AdvancedSearchTests : SalesAddressBook
	{
		[Fact]
		public void AllFieldsListsTheEntrysAddressFieldsByTheirLabels()
		{
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Dialogs/AdvSearch/ListOfFields.aspx", master, login);
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			Valraria.Employee.MaxAbEntryFields fields = new Valraria.Employee.MaxAbEntryFields(session, master, login, true, "");
			Assert.Equal("City", fields.GetFieldByCleanCode("City").Label);
		}
	}
}
