using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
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
			private readonly bool noRequest = NoRequest();

			private static bool NoRequest()
			{
				HttpContext.Current = null;
				return true;
			}

			public OppDialog(AddressBookMaster master, string login)
			{
				HttpContext context = new HttpContext(new HttpRequest("OpportunityTabDlg.aspx", "http://localhost/Employee/Dialogs/TabbedDialogs/OpportunityTabDlg.aspx", ""), new HttpResponse(new StringWriter()));
				SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s",
					new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
					HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
				HttpContext.Current = context;
				Session["maxAb"] = master;
				Session["loginString"] = login;
				Session["StringResourceManager"] = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.CompanyManager, null, null, context);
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
		public void CompletedAsWonKeepsItsStatusAndRevenue()
		{
			OppDialog dialog = OpenedInEdit();
			dialog.CurrentEntry.Status.Value = (int)Opportunity.StatusType.Won;
			dialog.CurrentEntry.ActualRevenue.Value = 5000;
			dialog.Press(MaxActionEnum.Update);
			Opportunity stored = master.CreateOpportunityAccess(login).Read(deal.Key);
			Assert.Equal((int)Opportunity.StatusType.Won, stored.Status.Value);
			Assert.Equal(5000, stored.ActualRevenue.Value);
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
