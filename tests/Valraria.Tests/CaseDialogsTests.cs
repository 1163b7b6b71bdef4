extern alias webservice;
using System;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebNote = webservice::Note;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CaseDialogsTests : SalesAddressBook
	{
		private CSCase NewCase(CSCaseAccess access)
		{
			CSCase c = new CSCase();
			c.Subject.Value = "Scanner offline";
			access.Insert(c);
			return c;
		}

		[Fact]
		public void NewCaseKeyNamesItsKindAndInsertGivesItItsOwn()
		{
			// the dashboard's activities metrics read the cases' fields by a new case's key
			bool products = false;
			foreach (UdfDefinition d in master.CreateUdfAccess(login).ReadUdfDefinitionList(new CSCase().Key)) products |= d.TypeId == 60028;
			Assert.True(products);
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase first = NewCase(access), second = NewCase(access);
			Assert.NotEqual(first.Key, second.Key);
			Assert.Equal(2, access.ReadList("", 0).Count);
		}

		[Fact]
		public void CustomerPortalResolveKeepsOneSolutionNote()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			access.Resolve(c, 3, c.CaseOwner.Value, 0, 0, 0, 0, "", "Restarted it", false, false, false, false);
			access.SetSolutionNote(c, "Restarted it and updated the driver");
			Assert.Equal("Restarted it and updated the driver", access.GetSolutionNote(c));
			Assert.Single(access.ReadNoteList(c.Key));
		}

		[Fact]
		public void ServiceReadsTheCaseNotesAndRefusesAnUnknownCase()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			access.SetSolutionNote(c, "Cable replaced");
			WebNote[] notes = null;
			ErrorMessage error = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().CSCaseAccessReadNoteList(login, c.Key, ref notes, out error)));
			Assert.Equal("Cable replaced", notes[0].Text.Value);
			Assert.False(WebServiceTests.InRequest(() => new Service().CSCaseAccessReadNoteList(login, "CSCase-NONE", ref notes, out error)));
			Assert.NotNull(error);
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
