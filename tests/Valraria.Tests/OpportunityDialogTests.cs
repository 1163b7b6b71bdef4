/*
 * Drives the tabbed opportunity dialog through its Edit and Update actions without a browser and
 * checks what reaches the opportunity store. The constructor inserts a company and one opportunity
 * for each test. OppDialog gives the dialog its request, footer, tabs, toolbar and data access,
 * and Press hands it actions as MaxActionEventArgs. Most tests open the stored opportunity in edit
 * and change either the entry or the basic tab's boxes through Typed. They then press Update and
 * read the opportunity back through a fresh access to see what was stored. The last test instead
 * calls the common-fields search dialog's OK handler by reflection and checks the search string it
 * leaves in the session.
 */
using System;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// Test classes in one xUnit collection do not run in parallel with each other, which matters
	/// here because they share the data folder.
	/// </summary>
	[Collection("data folder")]
	public class OpportunityDialogTests : SalesAddressBook
	{
		/// <summary>
		/// Set in the constructor. xUnit builds a new instance for each test, so every test starts
		/// from its own freshly inserted opportunity.
		/// </summary>
		private readonly Opportunity deal;

		/// <summary>The opportunity dialog of a session, with its footer, tabs and toolbar, as the page's markup gives them.</summary>
		private class OppDialog : MaxTabbedOpportunityDialog
		{
			/// <summary>
			/// Field initializers run before the constructor body, so this None call comes before
			/// the Open call below.
			/// </summary>
			private readonly bool noRequest = EmployeeRequest.None();

			/// <summary>
			/// Open binds the dialog to the page path, master and login before its controls are
			/// set. oppAccess is made for the same login the tests insert with, so the dialog reads
			/// and writes the same store as the asserts.
			/// </summary>
			public OppDialog(AddressBookMaster master, string login)
			{
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/OpportunityTabDlg.aspx", master, login);
				ActionsFooter = new MaxActionsFooter();
				WindowTabs = new MaxWindowTabs();
				Toolbar = new Panel();
				oppAccess = master.CreateOpportunityAccess(login);
			}

			/// <summary>
			/// The button is wrapped in MaxActionEventArgs and handed to DoAction. The tests press
			/// only Edit and Update.
			/// </summary>
			public void Press(MaxActionEnum button) { DoAction(new MaxActionEventArgs(button)); }

			/// <summary>Shows the basic tab with the close date and revenue typed into it.</summary>
			public void Typed(string closeDate, string revenue)
			{
				// Removing the previous content first means a second Typed call replaces the basic
				// tab instead of adding a second one beside it. The refused-input test relies on
				// this when it calls Typed twice.
				if (Content != null) Controls.Remove(Content);
				Controls.Add(Content = new MaxTabbedDialogContent());
				Content.Controls.Add(new BasicTab(this, closeDate, revenue));
			}
		}

		/// <summary>The basic tab in edit, with its boxes as a user filled them (a won opportunity).</summary>
		private class BasicTab : Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityBasicInfo
		{
			/// <summary>
			/// TabDialog links the tab back to its dialog, and every box the tab reads is given a
			/// control. The status list holds a single item, so that item is its selected value.
			/// </summary>
			public BasicTab(MaxTabbedOpportunityDialog dialog, string closeDate, string revenue)
			{
				TabDialog = dialog;
				panelEdit = new Panel();
				fieldObjective = new TextBox { Text = "Sell 10 licences" };
				fieldStatus = new DropDownList();
				fieldStatus.Items.Add(new ListItem("Won", "3"));
				fieldCloseDate = new TextBox { Text = closeDate };
				fieldRevenue = new TextBox { Text = revenue };
				fieldLostTo = new TextBox();
				fieldComment = new TextBox();
				fieldTeam = new DropDownList();
				fieldLeader = new DropDownList();
			}
		}

		/// <summary>
		/// The company is inserted first because the opportunity takes the company's key as its
		/// parent.
		/// </summary>
		public OpportunityDialogTests()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			deal = new Opportunity(acme.Key, null);
			deal.Objective.Value = "Sell 10 licences";
			master.CreateOpportunityAccess(login).Insert(deal);
		}

		/// <summary>
		/// Reads the stored opportunity into the dialog and then presses Edit, leaving the dialog
		/// in edit mode for the test to change and save.
		/// </summary>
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
			// The objective is changed on the entry itself rather than through a tab, so only the
			// entry's value reaches Update.
			dialog.CurrentEntry.Objective.Value = "Sell 20 licences";
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.View, dialog.Mode);
			// Read back through a new access so the check sees what was stored, not the dialog's
			// own copy.
			Assert.Equal("Sell 20 licences", master.CreateOpportunityAccess(login).Read(deal.Key).Objective.Value);
		}

		[Fact]
		public void OkOnANewOpportunityTellsTheGridThatOpenedTheDialog()
		{
			OppDialog dialog = new OppDialog(master, login);
			dialog.CurrentEntry = new Opportunity(deal.ParentKey, null);
			dialog.CurrentEntry.Objective.Value = "Sell 2 cranes";
			// The entry is new, so its key is not known until Update inserts it; that is why
			// CurrentEntryKey is read afterwards.
			dialog.CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NEW_ENTRY_WITH_COMMON_DEFAULT;
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal("Sell 2 cranes", master.CreateOpportunityAccess(login).Read(dialog.CurrentEntryKey).Objective.Value);
			// the dialog's window calls its opener's dialogDone, which the opportunities' grid answers by showing itself again
			Assert.True(dialog.ClientScript.IsStartupScriptRegistered(typeof(MaxTabbedOpportunityDialog), "dialogDone"));
			// The string must match the page's markup exactly, spaces included.
			Assert.Contains("function dialogDone(v) { document.forms[0].submit(); }", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Opportunities.aspx")));
		}

		[Fact]
		public void OkOnTheDefaultOpportunityStoresTheUsersDefaultThatANewOpportunityStartsWith()
		{
			OppDialog dialog = new OppDialog(master, login);
			string user = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// Edit > Default entry: the dialog opens the user's default opportunity as a new entry
			dialog.CurrentEntry = dialog.oppAccess.ReadDefaultOpportunityEntry(user, true);
			// In this mode Update stores the user's default instead of adding an opportunity. The
			// last assert checks that the list still holds only the constructor's deal.
			dialog.CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NEW_ENTRY_WITH_DIFF_DEFAULT;
			dialog.CurrentEntry.CompletionComment.Value = "Call the buyer first";
			dialog.Press(MaxActionEnum.Update);
			// The stored default is read back with false and wrapped in an Opportunity under the
			// deal's parent to reach its CompletionComment.
			Assert.Equal("Call the buyer first", new Opportunity(deal.ParentKey, dialog.oppAccess.ReadDefaultOpportunityEntry(user, false)).CompletionComment.Value);
			Assert.Equal(deal.Key, ((Opportunity)Assert.Single(dialog.oppAccess.ReadList("", 0))).Key);
		}

		[Fact]
		public void AnObjectiveLeftEmptyIsRefusedAndTheDialogStaysInEdit()
		{
			OppDialog dialog = OpenedInEdit();
			// A single space counts as empty. Update is refused, the mode stays Edit, and the
			// stored objective keeps its constructor value.
			dialog.CurrentEntry.Objective.Value = " ";
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.Edit, dialog.Mode);
			Assert.Equal("Sell 10 licences", master.CreateOpportunityAccess(login).Read(deal.Key).Objective.Value);
		}

		[Fact]
		public void TheTypedCloseDateAndRevenueAreStoredAsTheEngineHoldsThem()
		{
			OppDialog dialog = OpenedInEdit();
			dialog.Typed("12/18/2026", "15000.5");
			dialog.Press(MaxActionEnum.Update);
			Opportunity stored = master.CreateOpportunityAccess(login).Read(deal.Key);
			// Stored dates come back as text in year-month-day hour:minute:second.millisecond
			// form, with midnight when only a day was typed.
			Assert.Equal("2026-12-18 00:00:00.000", stored.CloseDate.Value);
			Assert.Equal(15000.5, stored.ActualRevenue.Value);
		}

		[Fact]
		public void ACloseDateOrRevenueThatIsNoDateOrNumberIsRefusedAndTheDialogStaysInEdit()
		{
			OppDialog dialog = OpenedInEdit();
			// Thirty-one is no month, so this date is refused. The second round types a valid date
			// with a revenue that is no number.
			dialog.Typed("31/31/2026", "15000");
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.Edit, dialog.Mode);
			dialog.Typed("12/18/2026", "abc");
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.Edit, dialog.Mode);
			// Neither round stored anything, so the revenue is still null.
			Assert.True(master.CreateOpportunityAccess(login).Read(deal.Key).ActualRevenue.IsNull);
		}

		[Fact]
		public void TheSalesTeamChosenFromTheTeamsListIsStoredByName()
		{
			SalesTeam north = new SalesTeam();
			north.Name.Value = "North";
			master.CreateTeamAccess(login).Insert(north);
			OppDialog dialog = OpenedInEdit();
			// The team is chosen by its option value, and the stored opportunity's TeamName then
			// reads back as the team's name.
			Option team = dialog.oppAccess.ReadSalesTeamList()[0];
			dialog.CurrentEntry.Team.Value = team.FieldValue;
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal("North", master.CreateOpportunityAccess(login).Read(deal.Key).TeamName.Value);
		}

		[Fact]
		public void CommonFieldsSearchWithTheSameCloseDateFromAndToFindsThatDaysOpportunities()
		{
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			// Two opportunities fall on consecutive days. Searching from and to the same day must
			// match only the first, which shows that the To bound covers that whole day but not
			// the next one.
			deal.CloseDate.Value = "2026-12-18 00:00:00.000";
			access.Update(deal);
			Opportunity later = new Opportunity(deal.ParentKey, null);
			later.Objective.Value = "Renew support";
			later.CloseDate.Value = "2026-12-19 00:00:00.000";
			access.Insert(later);
			Valraria.Employee.Dialogs.OpportunityRelated.SearchCommonFields dialog = new Valraria.Employee.Dialogs.OpportunityRelated.SearchCommonFields();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(dialog, "Dialogs/Opportunity/searchcommonfields.aspx", master, login);
			AddressBookPagesTests.PostForm(dialog);
			// The search dialog's controls are private fields. Each is given a control carrying
			// the text a user would pick, and m_StrResMgr gets the session's string resource
			// manager, before OkButton_Click runs.
			Func<string, System.Reflection.FieldInfo> member = name => dialog.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			member("FieldLeader").SetValue(dialog, new DropDownList());
			member("HiddenFieldPartner").SetValue(dialog, new System.Web.UI.HtmlControls.HtmlInputHidden());
			member("FieldCloseDateFrom").SetValue(dialog, new MaxDatePicker { Text = "12/18/2026" });
			member("FieldCloseDateTo").SetValue(dialog, new MaxDatePicker { Text = "12/18/2026" });
			member("m_StrResMgr").SetValue(dialog, session["StringResourceManager"]);
			dialog.GetType().GetMethod("OkButton_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
			// The click leaves its search string in the session, and reading the list with that
			// string returns only the deal.
			Assert.Equal(deal.Key, ((Opportunity)Assert.Single(access.ReadList((string)session["_opp_searchstring"], 0))).Key);
		}
	}
}
