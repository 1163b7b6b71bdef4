using System;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class Faults2Tests : SalesAddressBook
	{
		[Fact]
		public void NewCaseDefaultEntryHasNoSolutionNote()
		{
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			Assert.Equal("", cases.GetSolutionNote(cases.ReadDefaultCSCaseEntry("MASTER")));
			Assert.Throws<MxRecordNotFoundException>(() => cases.GetSolutionNote("no such case"));
		}

		[Fact]
		public void ShownCompanyIsTheAddressBookKeyANewCaseTakes()
		{
			Company c = new Company();
			c.CompanyName.Value = "Widgets";
			master.CreateAbEntryAccess(login).Insert(c);
			System.Web.UI.Page page = new System.Web.UI.Page();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			new Valraria.Web.UI.MaxPageKeyManager(page).Update(c.Key);
			Assert.Equal(c.Key, new Valraria.Web.UI.MaxPageKeyManager(page).GetKey(1));
		}
	}
}
