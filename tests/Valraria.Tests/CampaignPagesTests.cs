/*
 * Drives the Employee and customer portal campaign pages and their grid data providers, plus
 * action-plan scheduling, against stored data. RunCampaign builds the usual fixture: one automated
 * campaign and one e-mail activity sharing template T1, and two subscribers, only one of whom has
 * an e-mail address. Its final status update to Sending is what the send counts and per-subscriber
 * results are read from afterwards. Id turns a record key into the sequence number that the
 * statistics host takes as a campaign or activity id. Post, which other test classes also use,
 * fills the posted form, puts a fresh grid in the page's field and runs a private page method.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CampaignPagesTests : SalesAddressBook
	{
		private readonly CampaignAccess access;

		public CampaignPagesTests()
		{
			access = master.CreateCampaignAccess(login);
		}

		/// <summary>A request of the Employee portal's session, logged in as MASTER.</summary>
		private HttpSessionState Request() { return EmployeeRequest.Open(new Page(), "Content/Campaigns.aspx", master, login); }

		/// <summary>
		/// Every entry gets the same last name, so the tests tell entries apart by key.
		/// </summary>
		private Individual AddEntry(string first, string email)
		{
			Individual i = new Individual();
			i.FirstName.Value = first;
			i.LastName.Value = "Smith";
			i.EmailAddress1.Value = email;
			master.CreateAbEntryAccess(login).Insert(i);
			return i;
		}

		/// <summary>An automated campaign with one e-mail activity, run for its two subscribers (one without an address).</summary>
		private AutoCampaignEmailActivity RunCampaign(out AutomatedCampaign campaign, out Individual ann, out Individual bob)
		{
			// The mail server is set up before anything is stored, so it is ready when the status
			// update at the end sends the activity.
			SetUpMailServer();
			campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring";
			campaign.Template.Value = "T1";
			access.Insert(campaign);
			AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();
			act.Name.Value = "First mail";
			act.AutoCampaignTemplate = "T1";
			act.TypeId = MarketingPlanActivityType.Email;
			act.RedirectionURL1.Value = "http://example.org/offer";
			access.Insert(act);
			ann = AddEntry("Ann", "ann@example.org");
			// Bob has no address, so the run must count him as the one failed send.
			bob = AddEntry("Bob", "");
			access.AddAutoCampaignSubscriber(campaign.Key, ann.Key, false);
			access.AddAutoCampaignSubscriber(campaign.Key, bob.Key, false);
			act.Status = MarketingActivityStatus.Sending;
			access.Update(act);
			return act;
		}

		/// <summary>
		/// Only the sequence number is returned and the machine id is dropped; callers cast it to
		/// int for the host's parameters.
		/// </summary>
		private static long Id(AddressBookMaster master, string login, string key)
		{
			uint machine = 0, sequence = 0;
			master.CreateFavoriteListAccess(login).GetDataMachineIdSequenceNumber(key, ref machine, ref sequence);
			return sequence;
		}

		[Fact]
		public void ActivityRunReachesTheSubscribersWithAnAddress()
		{
			AutomatedCampaign campaign; Individual ann, bob;
			AutoCampaignEmailActivity act = RunCampaign(out campaign, out ann, out bob);

			AutoCampaignActivity read = access.ReadAutomatedCampaignActivity(act.Key);
			Assert.Equal(1, read.NumberOfSucceededSent.Value);
			Assert.Equal(1, read.NumberOfFailedSent.Value);
			// Only Bob is unsuccessful; adding Ann a second time returns null because she is
			// already subscribed.
			Assert.Equal(new[] { bob.Key }, access.RetrieveUnsuccessfulAbEntryKeys(campaign.Key, act.Key));
			Assert.Null(access.AddAutoCampaignSubscriber(campaign.Key, ann.Key, false));
		}

		[Fact]
		public void RedirectRequestsAreCountedAndClicksGiveTheLandingPage()
		{
			AutomatedCampaign campaign; Individual ann, bob;
			AutoCampaignEmailActivity act = RunCampaign(out campaign, out ann, out bob);
			int campaignId = (int)Id(master, login, campaign.Key), actId = (int)Id(master, login, act.Key);
			MaAccessLib.MaHost host = new MaAccessLib.MaHost();
			object url = null;

			// Each successful call must raise one of the three counters checked below, each to
			// exactly 1, and the click call must set url to the activity's first redirection
			// address. The call for a key that is not subscribed returns false.
			Assert.True(host.UpdateCampaignStatistics("Sales", campaignId, actId, ann.Key, 0, 0, 0, ref url));
			Assert.True(host.UpdateCampaignStatistics("Sales", campaignId, actId, ann.Key, 0, 1, 1, ref url));
			Assert.Equal("http://example.org/offer", url);
			Assert.True(host.UpdateCampaignStatistics("Sales", campaignId, actId, ann.Key, 0, 2, 0, ref url));
			Assert.False(host.UpdateCampaignStatistics("Sales", campaignId, actId, "nobody", 0, 0, 0, ref url));

			AutoCampaignActivity read = access.ReadAutomatedCampaignActivity(act.Key);
			Assert.Equal(1, read.NumberOfEmailOpened.Value);
			Assert.Equal(1, read.NumberOfEmailUrlClicked1.Value);
			Assert.Equal(1, read.NumberOfUnsubscribedClicked.Value);
			// Link names are matched whole: ClickedLink1 finds Ann, while ClickedLink alone finds
			// no one.
			Assert.Equal(new[] { ann.Key }, access.RetrieveClickedThroughAbEntryKeys(campaign.Key, act.Key, new[] { "ClickedLink1" }));
			Assert.Empty(access.RetrieveClickedThroughAbEntryKeys(campaign.Key, act.Key, new[] { "ClickedLink" }));
			// Position 0 of the subscriber list is taken as Ann's.
			Assert.Equal(ActivitySubscriberStatus.Unsubscribed, access.ReadAutoCampaignSubscriberList(campaign.Key, false)[0].Status);
		}

		[Fact]
		public void CampaignGridListsTheEntriesThatClickedTheChosenLink()
		{
			AutomatedCampaign campaign; Individual ann, bob;
			AutoCampaignEmailActivity act = RunCampaign(out campaign, out ann, out bob);
			object url = null;
			new MaAccessLib.MaHost().UpdateCampaignStatistics("Sales", (int)Id(master, login, campaign.Key), (int)Id(master, login, act.Key), ann.Key, 0, 1, 1, ref url);
			HttpSessionState session = Request();

			CampaignGridDataProvider grid = new CampaignGridDataProvider(master, login, (User)session["loggedInUser"]);
			// The argument list holds the command's values in order, ending with the link name
			// whose clickers are wanted; the result leaves the provider only as the session's
			// search string.
			grid.OnClientCommand("RetrieveAbs", null, new ArrayList { "3", campaign.Key, act.Key, "ClickedLink1" });

			Assert.Equal(MxSearchString.MakeLIST(new[] { ann.Key }), session["_ab_SearchString"]);
		}

		[Fact]
		public void CampaignGridReadsAnUpdatedCampaignBeforeAnySearch()
		{
			Campaign campaign = new Campaign();
			campaign.Name.Value = "Spring";
			access.Insert(campaign);
			HttpSessionState session = Request();

			CampaignGridDataProvider grid = new CampaignGridDataProvider(master, login, (User)session["loggedInUser"]);
			// OnToolbarData runs and no search is made, yet OnUpdateEntry must still put the
			// campaign into row 0 of the GridData table.
			grid.OnToolbarData();
			grid.OnUpdateEntry(campaign.Key);

			Assert.Equal(campaign.Key, grid.ResultSet.Tables["GridData"].Rows[0]["KEY"]);
		}

		[Fact]
		public void ActivitiesGridAndCampaignShowTheirStatusesByName()
		{
			AutomatedCampaign campaign; Individual ann, bob;
			RunCampaign(out campaign, out ann, out bob);
			HttpSessionState session = Request();

			// After the run the activity shows its status by name in DATA0002, while the campaign
			// itself still reads as New.
			DataTable rows = new ValrariaWebSite.CampaignActGridDataProvider(master, login, (User)session["loggedInUser"], null, campaign).OnInitAll();

			Assert.Equal("Complete", rows.Rows[0]["DATA0002"]);
			Assert.Equal("New", access.ReadList(MxSearchString.MakeKEY(campaign.Key), 1)[0].StatusName.Value);
		}

		[Fact]
		public void CampaignWithoutNameIsRefused()
		{
			Assert.Throws<MxValidationException>(() => access.Insert(new Campaign()));
		}

		[Fact]
		public void ScheduledTemplateGivesTheEntryItsTasksAndAppointments()
		{
			ActionPlanAccess plans = master.CreateActionPlanAccess(login);
			// Built as a template, with the generic current-user key as the appointment's user;
			// the scheduling test below expects the scheduling user as the attendee instead.
			ActionPlan template = new ActionPlan(true);
			template.Name.Value = "Follow-up";
			template.Appointments = new AppointmentList();
			ActionPlanAppointment meeting = new ActionPlanAppointment();
			meeting.Users.Add(new AppMember(ActionPlan.ComposeGenericCurrentUserKey()));
			meeting.Text.Value = "Meeting";
			// The expected times trace from the plan's start: the appointment lands two days later
			// at its 10:00 start time, and the task, offset 1 with unit 1, lands seven days later
			// at midnight.
			meeting.DateOffset.Value = 2;
			meeting.ScheduledStartTime.Value = "10:00";
			meeting.ScheduledEndTime.Value = "11:00";
			template.Appointments.Add(meeting);
			template.Tasks = new TaskList();
			Task call = new Task();
			call.Text.Value = "Call";
			call.DateOffset.Value = 1;
			call.DateOffsetUnit.Value = 1;
			template.Tasks.Add(call);
			plans.Insert(template);
			Individual ann = AddEntry("Ann", "ann@example.org");

			// the template's pages tell its activities by their types' names; the scheduling page grants an appointment by its users
			Appointment stored = Assert.Single(plans.ReadTemplateAppointmentList(template.Key).Cast<Appointment>());
			Assert.Equal("Appointment", stored.GetType().Name);
			Assert.Equal(ActionPlan.ComposeGenericCurrentUserKey(), Assert.Single(stored.Users.Cast<AppMember>()).Key);
			ActionPlan plan = plans.ReadTemplateList(template.Key)[0];
			plan.StartDate.Value = "2026-03-02 00:00:00";
			plan.ParentKey.Value = plan.ClientKey.Value = ann.Key;
			// The plan comes from the template, with a start date and the entry as parent and
			// client. It is scheduled with the template's own appointments and tasks for the
			// logged-in user's key.
			plans.Schedule(plan, plans.ReadTemplateAppointmentList(template.Key), plans.ReadTemplateTaskList(template.Key), master.CreateUserAccess(login).ReadLoggedInUser().Key);

			ActionPlanList scheduled = plans.ReadList(ann.Key);
			Assert.Single(scheduled);
			AppointmentList appointments = master.CreateAppointmentAccess(login).ReadListSpecial(null, null, null, scheduled[0].Key, null, null, false, 0);
			Assert.Equal("2026-03-04 10:00:00", Assert.Single(appointments.Cast<Appointment>()).DateTime.Value);
			TaskList tasks = master.CreateTaskAccess(login).ReadList(null, scheduled[0].Key, 0);
			Assert.Equal("2026-03-09 00:00:00", Assert.Single(tasks.Cast<Task>()).DateTime.Value);
			// Scheduling must leave exactly one template.
			Assert.Single(plans.ReadTemplateList(""));
		}

		[Fact]
		public void ScheduledAppointmentHasTheUserItIsScheduledForAsAttendee()
		{
			ActionPlanAccess plans = master.CreateActionPlanAccess(login);
			ActionPlan template = new ActionPlan(true);
			template.Name.Value = "Follow-up";
			template.Appointments = new AppointmentList();
			ActionPlanAppointment meeting = new ActionPlanAppointment();
			meeting.Users.Add(new AppMember(ActionPlan.ComposeGenericCurrentUserKey()));
			meeting.Text.Value = "Meeting";
			template.Appointments.Add(meeting);
			plans.Insert(template);
			Individual ann = AddEntry("Ann", "ann@example.org");
			User me = master.CreateUserAccess(login).ReadLoggedInUser();
			ActionPlan plan = plans.ReadTemplateList(template.Key)[0];
			plan.StartDate.Value = "2026-03-02 00:00:00";
			plan.ParentKey.Value = plan.ClientKey.Value = ann.Key;
			plans.Schedule(plan, plans.ReadTemplateAppointmentList(template.Key), plans.ReadTemplateTaskList(template.Key), me.Key);

			// the entry's appointments and its plans' as its Activities tab reads them: the user attends, and has accepted, the one scheduled
			ArrayList planKeys = new ArrayList { plans.ReadList(ann.Key)[0].Key };
			// Finding the appointment by the user, the entry and the plan's key shows that it is
			// stored under the scheduled plan.
			Appointment scheduled = Assert.Single(master.CreateAppointmentAccess(login).ReadListSpecial("", me.Key, ann.Key, planKeys, "", "", true, true, 0).Cast<Appointment>());
			AppMember attendee = Assert.Single(scheduled.Users.Cast<AppMember>());
			Assert.Equal(me.Key, attendee.Key);
			Assert.Equal("1", attendee.DisplayRsvp);
		}

		/// <summary>The page's grid field of that name, with the posted form values; then the page's method of that name runs.</summary>
		internal static void Post(Page page, string grid, string method, params string[] nameValues)
		{
			// The form is posted first; then a new MaxGrid2 whose ID is the field name replaces
			// the field, so names such as campaigns$sel are read by that grid. The method is
			// invoked with no arguments.
			AddressBookPagesTests.PostForm(page, nameValues);
			page.GetType().GetField(grid, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.Web.UI.MaxGrid.MaxGrid2 { ID = grid });
			page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
		}

		[Fact]
		public void EditMenusDeleteDeletesTheTickedCampaignsElseTheChosenOne()
		{
			Campaign spring = new Campaign(), autumn = new Campaign(), winter = new Campaign();
			spring.Name.Value = "Spring mailer";
			autumn.Name.Value = "Autumn fair";
			winter.Name.Value = "Winter sale";
			access.Insert(spring);
			access.Insert(autumn);
			access.Insert(winter);
			Valraria.Employee.Content.Campaigns page = new Valraria.Employee.Content.Campaigns();
			HttpSessionState session = EmployeeRequest.Open(page, "Content/Campaigns.aspx", master, login);
			// The first post ticks Spring while Winter is the current row, and only the ticked
			// Spring is deleted. The second ticks nothing, so the current row, Autumn, is deleted.
			Post(page, "campaigns", "DeleteEntries", "campaigns$sel", spring.Key, "campaigns$cur", winter.Key);
			Post(page, "campaigns", "DeleteEntries", "campaigns$cur", autumn.Key);
			Assert.Equal(new[] { "Winter sale" }, access.ReadList("", 0).Cast<Campaign>().Select(c => c.Name.Value));
			// without the right to delete campaigns nothing is deleted
			((User)session["loggedInUser"]).Rights.CampaignDelete.Value = false;
			// The right is withdrawn on the session's own user object, so this post already sees
			// it.
			Post(page, "campaigns", "DeleteEntries", "campaigns$cur", winter.Key);
			Assert.Single(access.ReadList("", 0));
		}

		[Fact]
		public void CustomerPortalsDeleteSelectedDeletesEveryTickedCampaign()
		{
			Campaign spring = new Campaign(), autumn = new Campaign(), winter = new Campaign();
			spring.Name.Value = "Spring mailer";
			autumn.Name.Value = "Autumn fair";
			winter.Name.Value = "Winter sale";
			access.Insert(spring);
			access.Insert(autumn);
			access.Insert(winter);
			EmployeeRequest.None();
			Valraria.External.Content.Campaigns page = new Valraria.External.Content.Campaigns();
			EmployeeRequest.Open(page, "Content/Campaigns.aspx", master, login);
			Valraria.Web.UI.MaxGridBase grid = new Valraria.Web.UI.MaxGridBase();
			grid.ID = "campaigns";
			// The ticked keys go straight into the grid's selection, with no posted form, and both
			// must be deleted.
			grid.Selection.Add(spring.Key);
			grid.Selection.Add(autumn.Key);
			page.GetType().GetField("campaigns", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, grid);
			page.GetType().GetMethod("DeleteEntries", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			Assert.Equal(new[] { "Winter sale" }, access.ReadList("", 0).Cast<Campaign>().Select(c => c.Name.Value));
		}

		[Fact]
		public void QuickSearchsStatusesAreTheCampaignStatusesAndFindACampaignByItsStatus()
		{
			Campaign spring = new Campaign(), autumn = new Campaign();
			spring.Name.Value = "Spring mailer";
			autumn.Name.Value = "Autumn fair";
			autumn.Status = CampaignStatus.InProcess;
			access.Insert(spring);
			access.Insert(autumn);
			OptionList statuses = master.CreateOptionAccess(login).ReadList(82009, "Status", "Status", 0);
			Assert.Equal(new[] { "New", "In progress", "Completed", "Completed with failures", "Abandoned", "Suspended" }, statuses.Cast<Option>().Select(o => o.DisplayValue));
			// The search uses the option's stored field value, not its display text, and must
			// match only the campaign stored with that status.
			string inProgress = statuses.Cast<Option>().First(o => o.DisplayValue == "In progress").FieldValue;
			Assert.Equal(new[] { "Autumn fair" }, access.ReadList(MxSearchString.MakeEQ("Status", inProgress), 0).Cast<Campaign>().Select(c => c.Name.Value));
		}

		[Fact]
		public void CampaignsMenuItemsOpenTheirDialogsOrTickTheRows()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Campaigns.aspx"));
			// Captures the onclick of the tag with that id, only where id comes before onclick
			// within the tag; with no match it yields an empty string, and the assertion using it
			// fails.
			Func<string, string> onclick = id => System.Text.RegularExpressions.Regex.Match(page, "id=\"" + id + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("src=\"GridMenu.js\"", page);
			Assert.StartsWith("tickRows(true)", onclick("ddmenucmd005"));
			Assert.StartsWith("tickRows(false)", onclick("ddmenucmd006"));
			Assert.StartsWith("tickRows()", onclick("ddmenucmd007"));
			Assert.Contains("defaultnote.aspx?type=campaign", onclick("DEFAULT_NOTE"));
			Assert.Contains("ColumnSetups.aspx?windowmode=4", onclick("VIEW_COLUMNSETUP"));
			Assert.Contains("TabDialog=Appointment", onclick("ACTION_CREATEAPPT"));
			Assert.Contains("HotlistTask.aspx?mode=new", onclick("ddActScheduleToDo"));
			Assert.Contains("TimerHelper.aspx", onclick("ACTION_TIMETASK"));
			Assert.Contains("PrintOptions.aspx", onclick("PRINT_COLUMNREPORT"));
			Assert.Contains("AdvSearchDlg.aspx?ownertype=Campaign", onclick("ddSearchAll"));
			Assert.Contains("QuickSearchDlgDate.aspx?t=Campaign", onclick("ddSearchCompDate"));
			// Each of these quick searches must open the same search dialog for campaigns.
			foreach (string id in new[] { "ddSearchStatus", "ddSearchName", "ddSearchRevenue", "ddSearchTemplate", "ddSearchCompReason", "ddSearchCreator", "ddSearchID" })
				Assert.Contains("QuickSearchDlg.aspx?t=Campaign", onclick(id));
			// the toolbar's Search by name labels the name box as the Search menu does, not with the button's tooltip
			Assert.DoesNotContain("b.title", page);
		}
	}
}
