using System.Web.UI.MobileControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class WirelessDetailsTests : SalesAddressBook
	{
		[Fact]
		public void ANewContactMadeFromAUsersDefaultsIsNoLead()
		{
			// the new contact's form chooses the sales-lead item of this value, which OK reads back as a number
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			entries.Insert(acme);
			Contact contact = new Contact(acme, entries.ReadDefaultEntry(master.CreateUserAccess(login).ReadLoggedInUser().Key));
			Assert.Equal("0", contact.LeadStatus.ToString());
		}

		[Fact]
		public void ASettingReadBackIsUpdatedInPlaceAsTheWirelessCalendarStoresItsView()
		{
			// The Wireless calendar updates the view setting it read when its RecordId is above 0, else inserts another.
			ConfigSettingAccess settings = master.CreateConfigSettingAccess(login);
			ConfigSetting view = new ConfigSetting();
			view.ApplicationCode.Value = "MA_WIRELESS"; view.TaskCode.Value = "MASTER"; view.KeyCode.Value = "DefaultCalendarView"; view.StringValue.Value = "WeeklyView";
			settings.Insert(view);
			string search = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_WIRELESS"), MxSearchString.MakeEQ("KeyCode", "DefaultCalendarView"));
			ConfigSetting read = settings.ReadList(search)[0];
			Assert.True(read.RecordId.Value > 0);
			read.StringValue.Value = "DailyView";
			settings.Update(read);
			ConfigSettingList after = settings.ReadList(search);
			Assert.Single(after);
			Assert.Equal("DailyView", after[0].StringValue.Value);
		}

		[Fact]
		public void AUserThatNoLongerExistsIsNamedAsTheWirelessPagesExpect()
		{
			// The Wireless pages show such a name as it is instead of looking the user up by id.
			Assert.EndsWith("(Deleted)", User.ComposeDeletedUserDisplayName("User-BOB"));
		}

		[Fact]
		public void APublicNoteKeepsItsReadAccessInTheWirelessNoteEditor()
		{
			// The editor's OK saves the read access chosen in its list; a public note's empty one must be chosen there.
			EmployeeRequest.Open(new System.Web.UI.Page(), "Content/Notes/ModifyDetails.aspx", master, login);
			DeviceSpecificChoice choice = new DeviceSpecificChoice();
			choice.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(c => { foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "timeHour", "timeMinute", "timeAmPm", "cbCategory", "cbOwner", "cbReadAccess" }) c.Controls.Add(new SelectionList { ID = id }); });
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			Valraria.Wireless.PanelControls.Notes.PanelControls pcs = new Valraria.Wireless.PanelControls.Notes.PanelControls(panel);
			Note note = new Note();
			note.Owner.Value = "User-MASTER";
			pcs.PrefillLists(master.CreateNoteAccess(login), master.CreateOptionAccess(login), note, master.CreateUserAccess(login).ReadLoggedInUser(), false, (Valraria.Administrator.StrResourceMgr)System.Web.HttpContext.Current.Session["StringResourceManager"]);
			Assert.Equal("", pcs.ReadAccess.Selection.Value);
		}
	}
}
