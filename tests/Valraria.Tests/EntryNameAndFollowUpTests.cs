/*
 * Checks that an entry cannot lose both of its names, that follow-ups added from the task dialog
 * before the opportunity is stored stay separate and keep their date, and that the strategy tree
 * and cases tab markup hold the expected script. AddFollowUp drives HotlistForm without a server.
 * It fills the dialog's unset control fields, opens a request for a new task on the strategy's
 * first activity, and puts the strategy, the unstored opportunity, the address book and the time
 * zone into the session. It then runs DoGeneralSettingsOnLoad, sets the text, date, icon and
 * assignee, and calls SaveInput, asserting that both calls return true.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee.Dialogs.Hotlist;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class EntryNameAndFollowUpTests : SalesAddressBook
	{
		[Fact]
		public void APersonWhoseNamesAreBothClearedIsRefused()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Individual quinn = new Individual();
			quinn.FirstName.Value = "Quinn";
			quinn.LastName.Value = "Ray";
			access.Insert(quinn);
			quinn.FirstName.Value = quinn.LastName.Value = "";
			// The update must fail with this message, and reading the entry back shows the stored
			// last name was kept.
			Assert.Equal("The entry has no name.", Assert.Throws<MxValidationException>(() => access.Update(quinn)).ErrorMessage);
			Assert.Equal("Ray", ((Individual)access.ReadList(MxSearchString.MakeKEY(quinn.Key))[0]).LastName.Value);
		}

		/// <summary>The task dialog's OK on a new follow-up of the activity, as the strategy tree opens it before the opportunity is stored.</summary>
		private static void AddFollowUp(AddressBookMaster master, string login, OpportunityStrategy strategy, Opportunity opportunity, string text)
		{
			HotlistForm dlg = new HotlistForm();
			// Every unset field of a concrete Control type that has a parameterless constructor
			// gets a new instance, so the dialog's code finds no null controls.
			foreach (FieldInfo f in typeof(HotlistForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(dlg) == null && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(dlg, Activator.CreateInstance(f.FieldType));
			// The key is URL-escaped because it goes into the query string as the activity the new
			// task follows.
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/Hotlist/HotlistTask.aspx", master, login, false, "mode=new&key=" + Uri.EscapeDataString(strategy.Steps[0].Activities[0].Key));
			// The private request field is set directly, since the page is never run through a
			// handler that would set it.
			typeof(Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dlg, System.Web.HttpContext.Current.Request);
			session["PortalRootName"] = "Employee";
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			// The strategy and opportunity live only in the session, which is how a follow-up is
			// added before the opportunity is stored.
			session["___strat__CurrentStrategy"] = strategy;
			session["___strat__CurrentOpportunity"] = opportunity;
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			Assert.True((bool)typeof(HotlistForm).GetMethod("DoGeneralSettingsOnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, null));
			// ActivityTextbox is replaced with a text box holding the wanted text.
			typeof(HotlistForm).GetField("ActivityTextbox", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dlg, new TextBox { Text = text });
			((TextBox)typeof(HotlistForm).GetField("DateTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Text = "2026-12-21";
			((System.Web.UI.HtmlControls.HtmlInputHidden)typeof(HotlistForm).GetField("currentIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Value = "0";
			((System.Web.UI.HtmlControls.HtmlInputHidden)typeof(HotlistForm).GetField("AssignedToHiddenField", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Value = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// The false argument is passed as SaveInput's only parameter, and a true result means
			// the follow-up was taken.
			Assert.True((bool)typeof(HotlistForm).GetMethod("SaveInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { false }));
		}

		[Fact]
		public void FollowUpsMadeBeforeTheOpportunityIsStoredAreEachTheirOwnAndDated()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			OpportunityStrategy strategy = new OpportunityStrategy();
			OpportunityStep step = new OpportunityStep();
			OpportunityActivity visit = new OpportunityActivity();
			visit.Key += "VISIT";
			step.Activities.Add(visit);
			strategy.Steps.Add(step);
			Opportunity deal = new Opportunity(acme.Key, null);
			AddFollowUp(master, login, strategy, deal, "Book second visit");
			AddFollowUp(master, login, strategy, deal, "Measure again");

			// Both follow-ups end up in the step's FollowUpTasks. The second must have its own
			// key, stay modifiable and keep the entered date.
			TaskList followUps = step.FollowUpTasks;
			Assert.NotEqual(followUps[0].Key, followUps[1].Key);
			Assert.True(followUps[1].IsModifiable);
			Assert.StartsWith("2026-12-21", followUps[1].DateTime.Value);
		}

		[Fact]
		public void TheStrategyTreeDrawsAStepsActivitiesEachAfterTheOneBefore()
		{
			string tree = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/Tabs/Strategy/StrategyTreeView.aspx"));
			// Each new activity row is inserted after the previous row's last activity, or after
			// the row itself when it has none yet.
			Assert.Contains("(row.lastActivity || row).insertAdjacentHTML(\"afterend\"", tree);
		}

		[Fact]
		public void TheEntrysCasesTabCallsNoScriptThatNoPartHolds()
		{
			string tab = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/Tabs/ABCases.ascx"));
			// None of these script names or files may appear in the tab's markup.
			foreach (string missing in new[] { "prototype.js", "MenuSelection.js", "Form.Element.Observer", "IsRunningRsRequestUpdate", "groupAssign", "groupSetStatus" })
				Assert.DoesNotContain(missing, tab);
		}

		[Fact]
		public void TheEntrysCasesTabResolvesAssignsAndEscalatesTheChosenCaseInTheCasesPagesDialogs()
		{
			string tab = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/Tabs/ABCases.ascx"));
			foreach (string job in new[] { "Resolve", "Assign", "Escalate" })
			{
				// Each button opens a dialog named after its job, and that dialog's page must
				// exist in the CSCases folder.
				Assert.Contains(job + "Btn: function () { caseDlg('" + job + "Case'); }", tab);
				Assert.True(File.Exists(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/../CSCases/" + job + "Case.aspx")));
			}
			Assert.Contains("window.open('../CSCases/' + name + '.aspx?key='", tab);
		}
	}
}
