using System;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class OpportunityDialogTests : SalesAddressBook
	{
		private readonly Opportunity deal;

		/// <summary>The opportunity dialog of a session, with its footer, tabs and toolbar, as the page's markup gives them.</summary>
		private class OppDialog : MaxTabbedOpportunityDialog
		{
			private readonly bool noRequest = EmployeeRequest.None();

			public OppDialog(AddressBookMaster master, string login)
			{
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/OpportunityTabDlg.aspx", master, login);
				ActionsFooter = new MaxActionsFooter();
				WindowTabs = new MaxWindowTabs();
				Toolbar = new Panel();
				oppAccess = master.CreateOpportunityAccess(login);
			}

			public void Press(MaxActionEnum button) { DoAction(new MaxActionEventArgs(button)); }
		}

		public OpportunityDialogTests()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			deal = new Opportunity(acme.Key, null);
			deal.Objective.Value = "Sell 10 licences";
			master.CreateOpportunityAccess(login).Insert(deal);
		}

		private OppDialog OpenedInEdit()
		{
			OppDialog dialog = new OppDialog(master, login);
			dialog.CurrentEntry = dialog.ReadEntry(deal.Key);
			dialog.Press(MaxActionEnum.Edit);
			return dialog;
		}

		[Fact]
		public void OkStoresTheTypedObjective()
		{
			OppDialog dialog = OpenedInEdit();
			dialog.CurrentEntry.Objective.Value = "Sell 20 licences";
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.View, dialog.Mode);
			Assert.Equal("Sell 20 licences", master.CreateOpportunityAccess(login).Read(deal.Key).Objective.Value);
		}

		[Fact]
		public void AnObjectiveLeftEmptyIsRefusedAndTheDialogStaysInEdit()
		{
			OppDialog dialog = OpenedInEdit();
			dialog.CurrentEntry.Objective.Value = " ";
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.Edit, dialog.Mode);
			Assert.Equal("Sell 10 licences", master.CreateOpportunityAccess(login).Read(deal.Key).Objective.Value);
		}

		[Fact]
		public void TheSalesTeamChosenFromTheTeamsListIsStoredByName()
		{
			SalesTeam north = new SalesTeam();
			north.Name.Value = "North";
			master.CreateTeamAccess(login).Insert(north);
			OppDialog dialog = OpenedInEdit();
			Option team = dialog.oppAccess.ReadSalesTeamList()[0];
			dialog.CurrentEntry.Team.Value = team.FieldValue;
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal("North", master.CreateOpportunityAccess(login).Read(deal.Key).TeamName.Value);
		}
	}
}
