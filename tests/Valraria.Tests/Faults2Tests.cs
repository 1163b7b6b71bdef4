using System;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class Faults2Tests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;

		public Faults2Tests()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			login = master.Login("MASTER", "SECRET");
		}

		public void Dispose()
		{
			HttpContext.Current = null;
			folder.Dispose();
		}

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
