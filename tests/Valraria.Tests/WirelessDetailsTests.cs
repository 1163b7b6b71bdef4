using System;
using System.Web;
using System.Web.UI;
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
		public void ANewWirelessTaskPresetsTheCurrentYear()
		{
			// the task form's panel with the lists its markup names, filled as the new task's page does
			EmployeeRequest.Open(new Page(), "Content/Calendar.aspx", master, login);
			DeviceSpecificChoice choice = new DeviceSpecificChoice();
			choice.ContentTemplate = new CompiledTemplateBuilder(c => { foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "fromHour", "fromMinute", "fromAmPm", "priority", "completion" }) c.Controls.Add(new SelectionList { ID = id }); });
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			Valraria.Wireless.PanelControls.Task.PanelControls pcs = new Valraria.Wireless.PanelControls.Task.PanelControls(panel);
			pcs.PrefillLists(master.CreateTaskAccess(login), master.CreateOptionAccess(login), 15, new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, HttpContext.Current));
			Assert.Equal(DateTime.Now.ToString("yy"), pcs.DateYear.Selection.Value);
		}

		[Fact]
		public void AnOpportunityIsReadWithTheCloseDateTheWirelessEditorShows()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = "Sell 10 trucks";
			o.CloseDate.Value = "2026-12-20 00:00:00.000";
			master.CreateOpportunityAccess(login).Insert(o);
			Assert.Equal(o.CloseDate.Value, Valraria.Wireless.MaxData.getEntryByKey(master.CreateOpportunityAccess(login), o.Key).DisplayCloseDate.Value);
		}

		[Fact]
		public void AnOpportunityMadeSingleUserNoLongerNamesItsTeam()
		{
			// The Wireless sales-team page's single-user choice clears the team and updates the opportunity.
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Team team = new Team();
			team.Name.Value = "Trucks Team";
			master.CreateTeamAccess(login).Insert(team);
			OpportunityAccess opps = master.CreateOpportunityAccess(login);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = "Sell 10 trucks";
			o.Team.Value = team.Key;
			opps.Insert(o);
			o.Team.Value = string.Empty;
			opps.Update(o);
			Assert.Equal("", opps.Read(o.Key).TeamName.Value);
		}

		[Fact]
		public void AUserThatNoLongerExistsIsNamedAsTheWirelessPagesExpect()
		{
			// The Wireless pages show such a name as it is instead of looking the user up by id.
			Assert.EndsWith("(Deleted)", User.ComposeDeletedUserDisplayName("User-BOB"));
		}
	}
}
