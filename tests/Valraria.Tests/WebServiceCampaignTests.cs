/*
 * Tests drive the data web service from the aliased web-service assembly against the sales address
 * book the base class sets up, comparing what web methods return with records written through the
 * data layer. Each web call runs inside the shared InRequest helper, and its out parameter writes
 * the service's error message into the shared error field. Tests in the "data folder" collection
 * never run in parallel with one another, so they can share that folder.
 */
extern alias webservice;
using System;
using System.Linq;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebCampaign = webservice::Campaign;
using WebAutomatedCampaign = webservice::AutomatedCampaign;
using WebRight = webservice::Right;
using WebSecurityPermissions = webservice::SecurityPermissions;
using WebTask = webservice::Task;

namespace Valraria.Tests
{
	/// <summary>The data web service's campaign list, test cancel and user permissions; an e-mail activity's run and requests; a template appointment's fields.</summary>
	[Collection("data folder")]
	public class WebServiceCampaignTests : SalesAddressBook
	{
		/// <summary>
		/// Every web call writes this field through its out parameter, so it holds the message of
		/// the most recent call only.
		/// </summary>
		private ErrorMessage error;

		/// <summary>
		/// Forwards to the helper in WebServiceTests so every test wraps its service call the same
		/// way; the returned bool is the web method's own result.
		/// </summary>
		private static bool InRequest(Func<bool> call) { return WebServiceTests.InRequest(call); }

		[Fact]
		public void CampaignListGivesTheAutomatedCampaignWithItsTotals()
		{
			AutomatedCampaign campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring";
			// The campaign is inserted through the data layer, so the web list must find a record
			// the service did not create itself.
			master.CreateCampaignAccess(login).Insert(campaign);
			WebCampaign[] list = null;

			// An empty search string and a maximum of 0 are passed; with one campaign in the book,
			// exactly one element is expected back through the ref array.
			Assert.True(InRequest(() => new Service().CampaignAccessReadList(login, "", 0, ref list, out error)));
			// IsType checks the exact type, so the element must arrive as the derived automated
			// campaign and not as a plain campaign.
			WebAutomatedCampaign read = Assert.IsType<WebAutomatedCampaign>(Assert.Single(list));
			Assert.Equal("Spring", read.Name.Value);
			Assert.Equal(campaign.Key, read.Key);
			// Only the field name of the totals is compared, which checks that the field mapping
			// survives the conversion to the web type.
			Assert.Equal(campaign.TotalSubscribers.FieldName, read.TotalSubscribers.FieldName);
			Assert.Equal(campaign.OwnerAddressBook, read.OwnerAddressBook);
		}

		[Fact]
		public void CancelTestOfAnUnknownCampaignGivesTheErrorMessage()
		{
			// The key names a campaign that was never inserted, so the call returns false and
			// fills the error message.
			Assert.False(InRequest(() => new Service().CampaignAccessCancelTest(login, "AutomatedCampaign-999", out error)));
			Assert.NotNull(error.Message);
		}

		[Fact]
		public void UserPermissionRightsComeAsPermissions()
		{
			WebRight[] rights = null;
			string userKey = master.CreateUserAccess(login).ReadLoggedInUser().Key;

			Assert.True(InRequest(() => new Service().UserAccessGetUserPermissionRights(login, userKey, ref rights, out error)));
			Assert.NotEmpty(rights);
			// Every returned right must be exactly the web SecurityPermissions type.
			Assert.All(rights, r => Assert.IsType<WebSecurityPermissions>(r));
		}

		[Fact]
		public void EmailActivityFailsForASubscriberWithoutAddressAndRequestsCountInTheCampaign()
		{
			CampaignAccess access = master.CreateCampaignAccess(login);
			AutomatedCampaign campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring";
			// The campaign and the activity below carry the same template value.
			campaign.Template.Value = "T1";
			access.Insert(campaign);
			AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();
			act.Name.Value = "First mail";
			act.AutoCampaignTemplate = "T1";
			access.Insert(act);
			Individual ann = new Individual(), bob = new Individual();
			ann.LastName.Value = "Ward";
			// Only the first individual gets an e-mail address; the second has none and is the one
			// expected to fail when mail is sent.
			ann.EmailAddress1.Value = "ann@example.org";
			bob.LastName.Value = "Hill";
			master.CreateAbEntryAccess(login).Insert(ann);
			master.CreateAbEntryAccess(login).Insert(bob);
			access.AddAutoCampaignSubscriber(campaign.Key, ann.Key, false);
			access.AddAutoCampaignSubscriber(campaign.Key, bob.Key, false);
			// The mail server is set up before the status change, because the update to Sending is
			// what runs the activity.
			SetUpMailServer();
			act.Status = MarketingActivityStatus.Sending;
			access.Update(act);
			// After sending, only the subscriber without an address is reported as unsuccessful
			// for this campaign and activity.
			Assert.Equal(new[] { bob.Key }, access.RetrieveUnsuccessfulAbEntryKeys(campaign.Key, act.Key));

			uint machine = 0, campaignId = 0, actId = 0;
			// Both calls reuse the same machine variable, which the second call overwrites; only
			// the two sequence numbers are passed on below.
			master.CreateFavoriteListAccess(login).GetDataMachineIdSequenceNumber(campaign.Key, ref machine, ref campaignId);
			master.CreateFavoriteListAccess(login).GetDataMachineIdSequenceNumber(act.Key, ref machine, ref actId);
			object url = null;
			// Two statistics updates are made for the same subscriber, differing only in one
			// argument; afterwards the campaign counts one opened mail and one unsubscribe.
			new MaAccessLib.MaHost().UpdateCampaignStatistics("Sales", (int)campaignId, (int)actId, ann.Key, 0, 0, 0, ref url);
			new MaAccessLib.MaHost().UpdateCampaignStatistics("Sales", (int)campaignId, (int)actId, ann.Key, 0, 2, 0, ref url);
			// The campaign is read again by key so that the totals come from the store and not
			// from the object inserted earlier.
			AutomatedCampaign read = (AutomatedCampaign)access.ReadList(MxSearchString.MakeKEY(campaign.Key), 0)[0];
			Assert.Equal(1, read.TotalSubscribersOpenedEmails.Value);
			Assert.Equal(1, read.TotalSubscribersUnsubscribed.Value);
		}

		[Fact]
		public void TemplateAppointmentHasTheProductsAndCategoriesThatSchedulingCopies()
		{
			ActionPlanAccess plans = master.CreateActionPlanAccess(login);
			ActionPlan template = new ActionPlan(true);
			template.Name.Value = "Follow-up";
			template.Appointments = new AppointmentList();
			template.Appointments.Add(new ActionPlanAppointment());
			plans.Insert(template);

			// The key of the template's only appointment is used to look up its user-defined
			// fields.
			string key = plans.ReadTemplateAppointmentList(template.Key)[0].Key;
			UdfDefinitionList fields = master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(key, true);
			Assert.Contains(fields.Cast<UdfDefinition>(), d => d.TypeId == 60028);
			Assert.Contains(fields.Cast<UdfDefinition>(), d => d.TypeId == 60025);
		}

		[Fact]
		public void AScheduledPlansTaskIsReadAndCountedAsItsEntrysTask()
		{
			ActionPlanAccess plans = master.CreateActionPlanAccess(login);
			ActionPlan template = new ActionPlan(true);
			template.Name.Value = "Follow-up";
			template.Tasks = new TaskList();
			template.Tasks.Add(new Task());
			template.Tasks[0].Text.Value = "Call";
			plans.Insert(template);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			// The first plan read for the template is the one that gets scheduled.
			ActionPlan plan = plans.ReadTemplateList(template.Key)[0];
			plan.StartDate.Value = "2027-03-02 00:00:00";
			// Parent and client are both set to the company, so the scheduled task belongs to that
			// entry and is found by its key.
			plan.ParentKey.Value = plan.ClientKey.Value = acme.Key;
			plans.Schedule(plan, plans.ReadTemplateAppointmentList(template.Key), plans.ReadTemplateTaskList(template.Key), "User-MASTER");

			WebTask[] tasks = null;
			string search = MxSearchString.MakeKEY(acme.Key);
			// Searching by the company key with the plan id in the list returns the single task
			// copied from the template.
			Assert.True(InRequest(() => new Service().TaskAccessReadList(login, search, new System.Collections.ArrayList { plan.PlanId.Value }, 0, ref tasks, out error)));
			Assert.Equal("Call", Assert.Single(tasks).Text.Value);
			// With no plan-id list the same single task is returned.
			Assert.True(InRequest(() => new Service().TaskAccessReadList(login, search, null, 0, ref tasks, out error)));
			Assert.Single(tasks);
			int count = 0;
			// The task count read for the entry's key is 1, so the scheduled task is counted once.
			Assert.True(InRequest(() => new Service().TaskAccessReadTaskCount(login, acme.Key, ref count, out error)));
			Assert.Equal(1, count);
		}
	}
}
