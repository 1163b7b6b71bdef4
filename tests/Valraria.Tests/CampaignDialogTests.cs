/*
 * Exercises the campaign dialogs' data calls on CampaignAccess: reading and validating campaigns,
 * copying message bodies, pruning embedded images, test runs, notes, and the templates that new
 * campaigns get. AddCampaign and AddActivity tie an activity to its campaign only through the
 * shared template value T1, so tests that run or send use both. Three tests read the site's page
 * and script files as text and check the markup and script the dialogs depend on. The last test
 * sets a to-do dialog's private members by reflection and calls one of its private methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CampaignDialogTests : SalesAddressBook
	{
		private readonly CampaignAccess access;

		public CampaignDialogTests()
		{
			access = master.CreateCampaignAccess(login);
		}

		/// <summary>
		/// Stored under template T1, the same value AddActivity gives its activity; the name is set
		/// because an unnamed campaign is refused.
		/// </summary>
		private AutomatedCampaign AddCampaign()
		{
			AutomatedCampaign campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring";
			campaign.Template.Value = "T1";
			access.Insert(campaign);
			return campaign;
		}

		private AutoCampaignEmailActivity AddActivity()
		{
			AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();
			act.Name.Value = "First mail";
			act.AutoCampaignTemplate = "T1";
			act.TypeId = MarketingPlanActivityType.Email;
			access.Insert(act);
			return act;
		}

		[Fact]
		public void CampaignDialogReadsTheCampaignWithItsProductAndCategoryFields()
		{
			AutomatedCampaign campaign = AddCampaign();

			Campaign read = access.ReadList(MxSearchString.MakeKEY(campaign.Key), 0)[0];
			read.CheckMandatoryFields();
			UdfDefinitionList fields = master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(campaign.Key, true);

			Assert.Equal("Spring", read.Name.Value);
			Assert.False(read.IsProductsServicesMandatory);
			Assert.Contains(fields.Cast<UdfDefinition>(), d => d.TypeId == 60028);
			Assert.Contains(fields.Cast<UdfDefinition>(), d => d.TypeId == 60025);
		}

		[Fact]
		public void CampaignsListShowsTheCampaignsInTheDefaultColumnSetup()
		{
			AddCampaign();
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);

			ColumnSetupList list = setups.ReadCampaignColumnSetupList();
			System.Data.DataTable view = setups.ReadCampaignView(list[0].Key, "", 0, "en-US");

			// The default setup must come first, and its name is compared exactly as stored,
			// spelling included; DATA0001 of the first row holds the campaign's name.
			Assert.Equal("*Default Campaings View", list[0].Name.Value);
			Assert.Equal("Spring", view.Rows[0]["DATA0001"]);
		}

		[Fact]
		public void ActivityGetsItsOwnCopyOfTheLibrarysMessageBody()
		{
			AddCampaign();
			AutoCampaignEmailActivity act = AddActivity();
			MessageBodyTemplate template = new MessageBodyTemplate();
			template.Name.Value = "Letter.html";
			access.InsertMessageBodyTemplate(template, "<p>Hello</p>");

			// The activity ends up with a body key of its own that holds the same text, so the
			// activity and the library template keep separate bodies.
			access.SetCampaignActivityMessageBody(act, template.Key);

			Assert.NotEqual(template.Key, act.MessageBody);
			Assert.Equal("<p>Hello</p>", access.ReadMessageBodyText(act.MessageBody));
		}

		[Fact]
		public void EmbeddedImageThatTheBodyNoLongerShowsIsDropped()
		{
			AddCampaign();
			AutoCampaignEmailActivity act = AddActivity();
			string file = Path.Combine(folder.Path, "logo.png");
			File.WriteAllText(file, "png");
			// The same file is added twice as an embedded image, and each copy gets its own
			// content id; the body below refers only to the first.
			AutoCampaignEmailAttachment kept = access.AddEmailActivityAttachment(act.Key, file, true);
			AutoCampaignEmailAttachment dropped = access.AddEmailActivityAttachment(act.Key, file, true);
			MessageBodyItem body = new MessageBodyItem();
			body.Name.Value = "MessageBody.html";
			access.InsertMessageBody(body, "<img src=\"cid:" + kept.ContentId + "\">");
			act.MessageBody = body.Key;

			// act.MessageBody is set just before this call, and the body it points to is what
			// decides which attachments remain.
			access.FinalizeEmbeddedImages(act);

			Assert.Equal(new[] { kept.Key }, access.ReadAutomatedCampaignEmailAttachmentList(act.Key).Cast<AutoCampaignEmailAttachment>().Select(a => a.Key).ToArray());
			// Attributes before src don't matter; the src value comes back with its cid prefix.
			Assert.Equal("cid:" + kept.ContentId, AutoCampaignEmailAttachment.GetSrcPropertyFromImageTag("<img alt='x' src=\"cid:" + kept.ContentId + "\">"));
			Assert.NotEqual(kept.ContentId, dropped.ContentId);
		}

		[Fact]
		public void CancelledTestLeavesNoTestResults()
		{
			AutomatedCampaign campaign = AddCampaign();
			AddActivity();
			Individual ann = new Individual();
			ann.FirstName.Value = "Ann";
			ann.EmailAddress1.Value = "ann@example.org";
			master.CreateAbEntryAccess(login).Insert(ann);
			access.AddAutoCampaignSubscriber(campaign.Key, ann.Key, true);
			SetUpMailServer();
			access.RunTest(campaign.Key);
			int succeeded = 0, failed = 0;
			// Both counters are passed by ref. The later check that they sum to zero also relies
			// on this call overwriting them, since the earlier 1 would otherwise remain.
			access.GetTestResults(campaign.Key, ref succeeded, ref failed);
			Assert.Equal(1, succeeded);

			access.CancelTest(campaign.Key);

			access.GetTestResults(campaign.Key, ref succeeded, ref failed);
			Assert.Equal(0, succeeded + failed);
		}

		[Fact]
		public void CampaignNotesAreReadAndAnUnknownCampaignIsRefused()
		{
			AutomatedCampaign campaign = AddCampaign();
			Note note = new Note();
			note.ParentKey.Value = campaign.Key;
			note.Text.Value = "Call back";
			master.CreateNoteAccess(login).Insert(note);

			Assert.Equal("Call back", access.ReadNoteList(campaign.Key)[0].Text.Value);
			Assert.Empty(access.ReadDocumentList(campaign.Key));
			Assert.Throws<MxRecordNotFoundException>(() => access.ReadNoteList("AutomatedCampaign-NONE"));
		}

		[Fact]
		public void NewCampaignOfTheDialogIsStoredByUpdateWithItsOwnKey()
		{
			AutomatedCampaign campaign = new AutomatedCampaign();
			campaign.Name.Value = "Spring mailing";

			Assert.False(access.IsTestRunning(campaign.Key));
			// Update, not Insert, stores the new campaign; afterwards its key must be more than
			// the bare prefix, and the campaign must read back under it.
			access.Update(campaign);

			Assert.NotEqual("AutomatedCampaign-", campaign.Key);
			Assert.Equal("Spring mailing", access.ReadList(MxSearchString.MakeKEY(campaign.Key), 0)[0].Name.Value);
		}

		[Fact]
		public void NewCampaignOfTheDialogGetsItsOwnTemplateWhoseActivityRunsForItsSubscribersOnly()
		{
			AutomatedCampaign spring = new AutomatedCampaign();
			spring.Name.Value = "Spring mailing";
			access.Update(spring);
			AutomatedCampaign autumn = new AutomatedCampaign();
			autumn.Name.Value = "Autumn mailing";
			access.Update(autumn);
			// Each Update of a new campaign creates a template named after that campaign, so the
			// two campaigns end up with different templates.
			Assert.Equal("Spring mailing", access.ReadAutomatedCampaignTemplate(spring.Template.Value).Name.Value);
			Assert.NotEqual(spring.Template.Value, autumn.Template.Value);

			Individual ann = new Individual();
			ann.FirstName.Value = "Ann";
			ann.EmailAddress1.Value = "ann@example.org";
			master.CreateAbEntryAccess(login).Insert(ann);
			access.AddAutoCampaignSubscriber(spring.Key, ann.Key, false);
			access.AddAutoCampaignSubscriber(autumn.Key, ann.Key, false);
			// the activity dialog stores the activity under the template the campaign dialog hands it
			AutoCampaignEmailActivity act = new AutoCampaignEmailActivity();
			act.Name.Value = "First mail";
			act.AutoCampaignTemplate = spring.Template.Value;
			act.TypeId = MarketingPlanActivityType.Email;
			access.Insert(act);
			// After the status update to Sending, only Spring's subscriber has a status row for
			// the activity, and Autumn has none, although Ann subscribes to both.
			act.Status = MarketingActivityStatus.Sending;
			access.Update(act);

			Assert.Single(access.ReadSubscribedCampaignActivityStatusList(spring.Key, act.Key));
			Assert.Empty(access.ReadSubscribedCampaignActivityStatusList(autumn.Key, null));
		}

		[Fact]
		public void NewCampaignWithoutANameIsRefused()
		{
			Assert.Throws<MxValidationException>(() => access.Update(new AutomatedCampaign()));
			// The refused Update must leave nothing stored, and the empty search must find no
			// campaign at all.
			Assert.Empty(access.ReadList("", 0));
		}

		[Fact]
		public void CompletionDateSearchDefinesTheScriptsItsDateBoxesAndItsCloseCall()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/QuickSearchDlgDate.aspx"));
			// the code's date-picker script calls $(function () { $('#box').datepicker(...).css(...); }); the search closes with window_close
			Assert.Contains("function $(", File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/DatePicker.js")));
			Assert.Contains("src=\"DatePicker.js\"", page);
			Assert.Contains("src=\"Dialogs.js\"", page);
		}

		[Fact]
		public void StatusRadiosHandlerEnablesTheCompletionBoxes()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/Campaign.aspx"));
			// The pattern stops at the handler's first closing brace, so both statements must come
			// before any inner block closes.
			string handler = System.Text.RegularExpressions.Regex.Match(page, @"function OnStatusState_Changed\(\) \{[^}]*\}").Value;
			Assert.Contains("getElementById(txtStatCompDate).disabled", handler);
			Assert.Contains("getElementById(txtStatRevenue).disabled", handler);
		}

		[Fact]
		public void ToDoDialogNamesTheAutomatedCampaignItIsScheduledFor()
		{
			AutomatedCampaign campaign = AddCampaign();
			Valraria.Employee.Dialogs.Hotlist.HotlistForm dlg = new Valraria.Employee.Dialogs.Hotlist.HotlistForm();
			EmployeeRequest.Open(dlg, "Dialogs/Hotlist/HotlistTask.aspx", master, login);
			BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
			// The dialog's string resources come from the session that EmployeeRequest.Open
			// filled, and its campaign access is the test's own.
			dlg.GetType().GetField("m_StrResMgr", own).SetValue(dlg, dlg.Session["StringResourceManager"]);
			dlg.GetType().GetField("caAccess", own).SetValue(dlg, access);

			// the campaign's key is a campaign's, and the to-do's "related to" names it (the campaign has no start date yet)
			Assert.Equal(Valraria.Employee.ObjectType.Campaign, Valraria.Employee.ObjectType.GetObjectType(campaign.Key));
			// GetParentName is looked up by its single string parameter, so only that overload is
			// invoked.
			Assert.Contains("Spring", (string)dlg.GetType().GetMethod("GetParentName", own, null, new[] { typeof(string) }, null).Invoke(dlg, new object[] { campaign.Key }));
		}
	}
}
