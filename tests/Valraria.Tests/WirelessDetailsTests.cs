/*
 * Tests the Wireless pages, and the data calls they depend on, against the sales address book that
 * the SalesAddressBook base class supplies through its master and login fields. Records are
 * inserted through the access objects. Pages run without a server. EmployeeRequest.Open prepares
 * the current HTTP context and session. The private Page.SetContext binds the page to that
 * context. Private fields are set by reflection. Each panel is built from a DeviceSpecificChoice
 * whose template adds controls with the ids the page looks up. The test then invokes a private
 * handler or load method and reads the outcome from the panel's Content or from storage.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// Uses the same xUnit collection as the web service tests, so neither class runs in parallel
	/// with the other on the shared data folder.
	/// </summary>
	[Collection("data folder")]
	public class WirelessDetailsTests : SalesAddressBook
	{
		/// <summary>An opportunity "Sell 10 trucks" of a new company Acme.</summary>
		private Opportunity AcmeOpportunity()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = "Sell 10 trucks";
			master.CreateOpportunityAccess(login).Insert(o);
			return o;
		}

		[Fact]
		public void ANewContactMadeFromAUsersDefaultsIsNoLead()
		{
			// the new contact's form chooses the sales-lead item of this value, which OK reads back as a number
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			entries.Insert(acme);
			// The contact takes its values from the default address book entry of the logged-in
			// user, found by that user's key.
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
			// The search names both codes the setting was inserted with, so this read finds the
			// row just stored.
			string search = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_WIRELESS"), MxSearchString.MakeEQ("KeyCode", "DefaultCalendarView"));
			ConfigSetting read = settings.ReadList(search)[0];
			// The copy read back carries the stored RecordId. Updating that copy must change the
			// row rather than add a second one, which Assert.Single checks.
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
			// The template runs when the panel's content is instantiated, so every SelectionList
			// the task's panel controls need exists under its id.
			DeviceSpecificChoice choice = new DeviceSpecificChoice();
			choice.ContentTemplate = new CompiledTemplateBuilder(c => { foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "fromHour", "fromMinute", "fromAmPm", "priority", "completion" }) c.Controls.Add(new SelectionList { ID = id }); });
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			// Built on the panel whose template holds the lists.
			Valraria.Wireless.PanelControls.Task.PanelControls pcs = new Valraria.Wireless.PanelControls.Task.PanelControls(panel);
			// The string manager combines the Wireless and shared resource managers with the
			// current context that Open prepared.
			pcs.PrefillLists(master.CreateTaskAccess(login), master.CreateOptionAccess(login), 15, new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, HttpContext.Current));
			// The expected value is this year in the two-digit "yy" form, taken at the time of the
			// assertion.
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
			// Stored in the full date-time form with milliseconds. The editor's DisplayCloseDate
			// must return exactly this string.
			o.CloseDate.Value = "2026-12-20 00:00:00.000";
			master.CreateOpportunityAccess(login).Insert(o);
			// getEntryByKey is the Wireless helper used for the read. The comparison is by string,
			// so any reformatting of the date fails it.
			Assert.Equal(o.CloseDate.Value, Valraria.Wireless.MaxData.getEntryByKey(master.CreateOpportunityAccess(login), o.Key).DisplayCloseDate.Value);
		}

		[Fact]
		public void TheStatusPageOffersAnOpportunitysStatusesByName()
		{
			// the status page lists the options of the opportunity's status field; Won (3) asks for the completion details
			Opportunity o = AcmeOpportunity();
			Opportunity read = Valraria.Wireless.MaxData.getEntryByKey(master.CreateOpportunityAccess(login), o.Key);
			// Index 2 is the third option of the status field's list. Its FieldValue and
			// DisplayValue joined by a space must give "3 Won".
			Option won = master.CreateOptionAccess(login).ReadList(read.Status)[2];
			Assert.Equal("3 Won", won.FieldValue + " " + won.DisplayValue);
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
			// The opportunity stores the team's key; the team's name is read back later through
			// Read.
			o.Team.Value = team.Key;
			opps.Insert(o);
			// The empty team key is written with Update on the same object. The read afterwards
			// must give no team name, not the old one.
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

		[Fact]
		public void ANewWirelessOpportunityOffersTheConfidenceRatingsOfTheUsersDefaultOpportunity()
		{
			// The new opportunity's page reads the field definitions under the default opportunity's key and lists the rating's items.
			DefaultOpportunityEntry defaults = master.CreateOpportunityAccess(login).ReadDefaultOpportunityEntry(master.CreateUserAccess(login).ReadLoggedInUser().Key, false);
			// The default opportunity's Key is the parent under which the field definitions are
			// read.
			UdfDefinitionList list = master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(defaults.Key, true);
			// Picks the definition of the field with this id and sorts its items. The expected
			// order, High, Low, Medium, is alphabetical by display value.
			OptionList ratings = Valraria.Wireless.MaxData.SortUdfTableItems(Valraria.Wireless.UdfManager.GetMyUdfByID(list, 60045).definition);
			Assert.Equal("High Low Medium", string.Join(" ", new[] { ratings[0].DisplayValue, ratings[1].DisplayValue, ratings[2].DisplayValue }));
		}

		[Fact]
		public void AWirelessOpportunityWithNoObjectiveIsRefusedOnItsPageAndStoresNoRating()
		{
			// The new opportunity page's OK with an empty objective keeps the page open with its message.
			Valraria.Administrator.StrResourceMgr strings;
			// The helper returns the panel holding the error label, so the label's text shows
			// whether the OK handler refused the save.
			Panel panel = SaveNewWirelessOpportunity("", out strings);
			Assert.Equal(strings.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING"), ((Label)panel.Content.FindControl("errorLabel")).Text);
			Assert.Null(Valraria.Wireless.UdfManager.GetMyUdfByID(master.CreateDetailFieldAccess(login).ReadUdfDefinitionAndUdfList(new Opportunity().Key, true), 60045).definition.Field);
		}

		[Fact]
		public void ANewWirelessOpportunityIsStoredWithTheFieldValuesOfTheUsersDefaultOpportunity()
		{
			// The page stores the default values of both its field lists (the same fields) under the new opportunity.
			OpportunityAccess opportunities = master.CreateOpportunityAccess(login);
			// The logged-in user's key names the default opportunity, both in the access call and
			// in the "DefaultOpportunity-" key below.
			string user = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// The default entry is read and set again for the user before a field value is written
			// under its key.
			opportunities.SetDefaultOpportunityEntry(opportunities.ReadDefaultOpportunityEntry(user, true), user);
			// Sets the default opportunity's field in setup "UdfSetupTable-SYS60025" to
			// "Hardware". The assertion below reads field 60025 of the saved opportunity, the same
			// number.
			master.CreateUdfAccess(login).SetFieldValue("UdfSetupTable-SYS60025", "DefaultOpportunity-" + user, "Hardware", "");
			Valraria.Administrator.StrResourceMgr strings;
			Panel panel = SaveNewWirelessOpportunity("Deal", out strings);
			Assert.NotEqual(strings.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING"), ((Label)panel.Content.FindControl("errorLabel")).Text);
			// The saved opportunity is the only one this test inserts, so an empty search with
			// index 0 finds it.
			Assert.Equal("Hardware", master.CreateUdfAccess(login).GetFieldValue(60025, opportunities.ReadList("", 0)[0].Key, ", "));
		}

		/// <summary>OK of the Wireless new opportunity page for a new company, with the objective given and no list chosen; its panel holds the error label.</summary>
		private Panel SaveNewWirelessOpportunity(string objective, out Valraria.Administrator.StrResourceMgr strings)
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			var page = new Valraria.Wireless.Content.Opportunities.Modify();
			// Open returns the session the page reads its state from. The entries set below give
			// the page the master, the login, the current user and the address book key.
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/Opportunities/Modify.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// The request gets a MobileCapabilities object whose table holds only a browser entry.
			HttpContext.Current.Request.Browser = new System.Web.Mobile.MobileCapabilities { Capabilities = new System.Collections.Hashtable { { "browser", "Chrome" } } };
			session["__abm"] = master; session["__ls"] = login; session["__cu"] = session["loggedInUser"]; session["__CurrentAddrBookKey__"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			// GetUninitializedObject skips the constructor, so the panel controls need no panel.
			// Their public fields are filled by hand below.
			var pcs = (Valraria.Wireless.PanelControls.Opportunities.PanelControls)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Valraria.Wireless.PanelControls.Opportunities.PanelControls));
			// Each SelectionList field gets one empty item, selected, so every list reads as "no
			// choice". Each other Control field gets a new control of its exact type.
			foreach (FieldInfo f in pcs.GetType().GetFields())
				if (f.FieldType == typeof(SelectionList)) { SelectionList list = new SelectionList(); list.Items.Add(new MobileListItem("", "")); list.SelectedIndex = 0; f.SetValue(pcs, list); }
				else if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType)) f.SetValue(pcs, Activator.CreateInstance(f.FieldType));
			// Revenue and cost are "0" rather than empty; all other text boxes stay empty.
			pcs.Revenue.Text = "0";
			pcs.Cost.Text = "0";
			pcs.Objective.Text = objective;
			// Looks up the page's private instance fields by name. A renamed field gives null, and
			// the SetValue call on it throws.
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			member("pcs").SetValue(page, pcs);
			member("bIsInsert").SetValue(page, true);
			member("udfAccess").SetValue(page, master.CreateUdfAccess(login));
			member("dfAccess").SetValue(page, master.CreateDetailFieldAccess(login));
			// The new opportunity's parent is the company inserted above, wrapped in an Encodable.
			member("ParentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "parentkey", true, acme.Key));
			strings = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, HttpContext.Current);
			member("m_StrMgr").SetValue(page, strings);
			// The template holds only the error label, which the handler writes its message into.
			DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new Label { ID = "errorLabel" })) };
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			member("ModifyDetailsPanel").SetValue(page, panel);
			// Calls the private OK handler directly with a null sender and empty event arguments,
			// as a click would.
			page.GetType().GetMethod("btnOk_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			return panel;
		}

		[Fact]
		public void TheWirelessOpportunityDetailsListTheCompetitorsOneNameALine()
		{
			// The details page writes the competitors (and partners) as one long-text row.
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			// The second name contains an ampersand, to show how the output encodes it.
			AbEntryList competitors = new AbEntryList();
			foreach (string name in new[] { "Rival One & Co", "Rival Two" })
			{
				Company rival = new Company();
				rival.CompanyName.Value = name;
				entries.Insert(rival);
				competitors.Add(rival);
			}
			var page = new Valraria.Wireless.Content.Opportinities.Details();
			EmployeeRequest.Open(page, "Content/Opportunities/Details.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c => { }) });
			// Created without running its constructor. Only the base class's private detailsPanel
			// is set, so the assistant writes into the test's panel.
			var oppDet = (Valraria.Wireless.DetailsOutput.Opportunities.OpportunityDetailsOutputAssistant)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Valraria.Wireless.DetailsOutput.Opportunities.OpportunityDetailsOutputAssistant));
			typeof(Valraria.Wireless.DetailsOutput.DetailsOutputAssistant).GetField("detailsPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(oppDet, panel);
			// An empty title is written before the list.
			oppDet.DisplayTitle("");
			page.GetType().GetField("oppDet", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, oppDet);
			// The two competitor companies are handed to the private DisplayEntryList directly.
			page.GetType().GetMethod("DisplayEntryList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { competitors });
			string html = "";
			// Joins the text of every LiteralControl in the panel's content, where the assistant's
			// HTML goes.
			foreach (System.Web.UI.Control c in panel.Content.Controls) if (c is System.Web.UI.LiteralControl) html += ((System.Web.UI.LiteralControl)c).Text;
			// The ampersand must be HTML-encoded, and each name must be followed by <br>, so both
			// names sit inside one element.
			Assert.Contains(">Rival One &amp; Co<br>Rival Two<br><", html);
		}

		[Fact]
		public void AReminderOfAWeekAndAMinuteIsShownInMinutes()
		{
			// 10081 minutes is a week, 7 × 1440 = 10080, plus one, so the expected unit is 1,
			// minutes. 1500 minutes is 25 hours, whole hours but not whole days, so the expected
			// unit is 60.
			Assert.Equal("1", Valraria.Wireless.MaxData.GetUnitType("10081"));
			Assert.Equal("60", Valraria.Wireless.MaxData.GetUnitType("1500"));
		}

		[Fact]
		public void AnEmptyUserKeyNamesNobodyOnTheWirelessPages()
		{
			// The details page names an opportunity's team leader (a company's account manager) by its user key; this one has none.
			Opportunity o = AcmeOpportunity();
			var page = new Valraria.Wireless.Content.Opportinities.Details();
			EmployeeRequest.Open(page, "Content/Opportunities/Details.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// AcmeOpportunity sets no team leader. The display name for the TeamLeader value read
			// back must be the empty string.
			Assert.Equal("", Valraria.Wireless.MaxData.getUserDisplayNameByKey(page, master.CreateUserAccess(login), master.CreateOpportunityAccess(login).Read(o.Key).TeamLeader.Value));
		}

		[Fact]
		public void APublicNoteKeepsItsReadAccessInTheWirelessNoteEditor()
		{
			// The editor's OK saves the read access chosen in its list; a public note's empty one must be chosen there.
			EmployeeRequest.Open(new System.Web.UI.Page(), "Content/Notes/ModifyDetails.aspx", master, login);
			// Open also puts the string resource manager into the session; PrefillLists receives
			// it from there.
			DeviceSpecificChoice choice = new DeviceSpecificChoice();
			// The template holds a SelectionList for every list id of the note editor, including
			// cbReadAccess.
			choice.ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(c => { foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "timeHour", "timeMinute", "timeAmPm", "cbCategory", "cbOwner", "cbReadAccess" }) c.Controls.Add(new SelectionList { ID = id }); });
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			Valraria.Wireless.PanelControls.Notes.PanelControls pcs = new Valraria.Wireless.PanelControls.Notes.PanelControls(panel);
			Note note = new Note();
			// The owner is the master user's key. The read access is left as a new Note has it.
			note.Owner.Value = "User-MASTER";
			pcs.PrefillLists(master.CreateNoteAccess(login), master.CreateOptionAccess(login), note, master.CreateUserAccess(login).ReadLoggedInUser(), false, (Valraria.Administrator.StrResourceMgr)System.Web.HttpContext.Current.Session["StringResourceManager"]);
			// The read access list must select the empty value, not some other access choice.
			Assert.Equal("", pcs.ReadAccess.Selection.Value);
		}

		[Fact]
		public void AContactOfACompanyWithItsOwnAddressForItselfOnlyKeepsTheTypedAddress()
		{
			// The new contact form's OK with "this contact only" (index 1 of the address designator) and a typed address.
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			// The company has its own address, which the contact must not take over.
			acme.CurrentAddress.AddressLine1.Value = "1 Main St";
			entries.Insert(acme);
			var page = new Valraria.Wireless.Content.ABook.ModifyDetailsContact();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/ABook/ModifyDetailsContact.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			session["__abm"] = master; session["__ls"] = login; session["__cu"] = session["loggedInUser"]; session["__CurrentAddrBookKey__"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			var pcs = (Valraria.Wireless.PanelControls.ABook.EditContactPanelControls)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Valraria.Wireless.PanelControls.ABook.EditContactPanelControls));
			// Each SelectionList gets items "0" and "1" with index 1 selected, so the address
			// designator reads "this contact only". Each other Control field gets a new control of
			// its type.
			foreach (FieldInfo f in pcs.GetType().GetFields())
				if (f.FieldType == typeof(SelectionList)) { SelectionList list = new SelectionList(); list.Items.Add("0"); list.Items.Add("1"); list.SelectedIndex = 1; f.SetValue(pcs, list); }
				else if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType)) f.SetValue(pcs, Activator.CreateInstance(f.FieldType));
			pcs.LastName.Text = "Smith";
			// The typed address differs from the company's, so the assertion can tell which one
			// was saved.
			pcs.AddressLine1.Text = "5 Elm St";
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			member("pcs").SetValue(page, pcs);
			member("bIsInsert").SetValue(page, true);
			member("udfAccess").SetValue(page, master.CreateUdfAccess(login));
			member("dfAccess").SetValue(page, master.CreateDetailFieldAccess(login));
			member("ParentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "parentkey", true, acme.Key));
			// Reuses the string manager that Open placed in the session.
			member("m_StrMgr").SetValue(page, session["StringResourceManager"]);
			// A bare label for the warning field, whose text the test does not check.
			member("lblWarningMessage").SetValue(page, new Label());
			DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new System.Web.UI.CompiledTemplateBuilder(c => c.Controls.Add(new Label { ID = "errorLabel" })) };
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			member("modifyDetailsPanel").SetValue(page, panel);
			page.GetType().GetMethod("btnOk_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// An empty error label means the handler accepted the save.
			Assert.Equal("", ((Label)panel.Content.FindControl("errorLabel")).Text);
			// The company's contact list must hold the new contact first, with the typed address
			// rather than the company's.
			Assert.Equal("5 Elm St", entries.ReadContactList(acme.Key)[0].CurrentAddress.AddressLine1.Value);
		}

		[Fact]
		public void TheWirelessCompanyFormOffersTheUsersAsAccountManagers()
		{
			// The Modify page fills its account manager list from the company's field as its panel does.
			var page = new Valraria.Wireless.Content.ABook.ModifyDetailsCompany();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/ABook/ModifyDetailsCompany.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// Only the master goes into the session here.
			session["__abm"] = master;
			SelectionList managers = new SelectionList();
			OptionAccess options = master.CreateOptionAccess(login);
			// The list and the option access are passed by ref, so the assertion reads managers
			// after the call, whatever the method left in it.
			Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref managers, ref options, new Company().AccountManager, true, "");
			// Each user item pairs the user's key as value with the user id as text.
			Assert.Contains(managers.Items.Cast<MobileListItem>(), i => i.Value == "User-MASTER" && i.Text == "MASTER");
		}

		[Fact]
		public void TheWirelessNotesFilterOfTheOtherTypesKeepsTheChosenCategory()
		{
			// Acme's two notes of a type outside the fixed list, one of each category; the filter picks "Other" and "Visit".
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			NoteAccess notes = master.CreateNoteAccess(login);
			foreach (string category in new[] { "Visit", "Phone" })
			{
				Note note = new Note(acme.Key);
				// Both notes get the same type value, so only their category tells them apart.
				note.Type.Value = 20;
				note.Category.Value = category;
				note.Text.Value = "About the " + category;
				notes.Insert(note);
			}
			var page = new Valraria.Wireless.Content.Notes._Default();
			// The filter is built for the company through the page's private CurrentKey.
			page.GetType().GetField("CurrentKey", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.Wireless.Encodable(page, "key", false, acme.Key));
			// The private ConstructSearchString takes the type choice and the category. "tOther"
			// with "Visit" must match only the Visit note.
			string search = (string)page.GetType().GetMethod("ConstructSearchString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { "tOther", "Visit" });
			// Assert.Single returns the single match, so the cast reads that note's text.
			Assert.Equal("About the Visit", ((Note)Assert.Single(notes.ReadList(search, 0))).Text.Value);
		}

		[Fact]
		public void TheWirelessOpportunitySearchWithNoCompanyFindsEveryOpportunity()
		{
			// The search form's "All" status with its company box left empty, read as the results page reads it.
			Opportunity o = AcmeOpportunity();
			var page = new Valraria.Wireless.Content.Opportunities._Default();
			// "sALL" with an empty company box; the search must not restrict the company.
			string search = (string)page.GetType().GetMethod("ConstructSearchString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { "sALL", "" });
			// The only opportunity in the book, inserted by AcmeOpportunity, must be found.
			Assert.Single(master.CreateOpportunityAccess(login).ReadList(search, 26));
		}

		[Fact]
		public void TheWirelessNewCasesProductsStepIsKnownAsTheCasesProducts()
		{
			// The products step of the new-case wizard finds the field as its page does; Next then leads on to the case form.
			var page = new Valraria.Wireless.Content.UDFs.ModifyUDF();
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			member("udfAccess").SetValue(page, master.CreateUdfAccess(login));
			member("dfAccess").SetValue(page, master.CreateDetailFieldAccess(login));
			// The key has the "UdfSetupTable-SYS" form plus a number, like the setup keys in the
			// other tests.
			member("CurrentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "key", true, "UdfSetupTable-SYS60028"));
			// The parent is the key of a freshly built case that is never inserted.
			member("ParentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "parentKey", true, new CSCase().Key));
			// GetCurrentUdf sets the private isProductsOrCategories flag that the assertion reads.
			page.GetType().GetMethod("GetCurrentUdf", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			Assert.True((bool)member("isProductsOrCategories").GetValue(page));
		}

		/// <summary>Products tied to categories as the Administrator's product item stores them (Bilge pump: Pump repair, Printer: Paper jam, and General of none); a case of Acme with "Bilge pump".</summary>
		private CSCase CaseWithBilgePump(out string categories)
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			// Inserts a named item into the given setup table and returns its key. The item is
			// passed by ref, so the insert can fill in its key.
			Func<string, string, string> item = (setup, name) => { UdfSetupTableItem i = new UdfSetupTableItem(); i.Name.Value = name; udfs.UdfSetupTableItemInsert(setup, ref i); return i.Key; };
			string products = udfs.ReadCSCaseProductUdfSetup().Key;
			categories = udfs.ReadCSCaseCategoryUdfSetup().Key;
			// SaveDependencies takes a product item's key and an ArrayList of the category item
			// keys tied to it.
			udfs.SaveDependencies(item(products, "Bilge pump"), new System.Collections.ArrayList { item(categories, "Pump repair") });
			udfs.SaveDependencies(item(products, "Printer"), new System.Collections.ArrayList { item(categories, "Paper jam") });
			// General is inserted with no product tied to it.
			item(categories, "General");
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			CSCase c = new CSCase(acme.Key);
			c.Subject.Value = "Pump leaks";
			master.CreateCSCaseAccess(login).Insert(c);
			// Sets the case's products field, found by the setup key, to the product's name.
			udfs.Update(new MxTable { Key = products, Text = "Bilge pump" }, c.Key);
			return c;
		}

		[Fact]
		public void TheWirelessCategoriesPageListsTheCategoriesOfTheCasesProducts()
		{
			string categories;
			CSCase c = CaseWithBilgePump(out categories);
			SelectionList list = new SelectionList();
			var page = WirelessUdfPage(categories, c.Key, list);
			// ShowAsTable fills the list passed in as multiSelectTable.
			page.GetType().GetMethod("ShowAsTable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			// General is tied to no product, and Pump repair is tied to the case's Bilge pump.
			// Paper jam belongs to Printer, which the case lacks, so it is left out.
			Assert.Equal(new[] { "General", "Pump repair" }, list.Items.Cast<MobileListItem>().Select(i => i.Value));
		}

		/// <summary>The Wireless page of the record's field, as its load leaves it for the field's list.</summary>
		private Valraria.Wireless.Content.UDFs.ModifyUDF WirelessUdfPage(string udfKey, string parentKey, SelectionList list)
		{
			var page = new Valraria.Wireless.Content.UDFs.ModifyUDF();
			EmployeeRequest.Open(page, "Content/UDFs/ModifyUDF.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			member("udfAccess").SetValue(page, master.CreateUdfAccess(login));
			member("dfAccess").SetValue(page, master.CreateDetailFieldAccess(login));
			member("optAccess").SetValue(page, master.CreateOptionAccess(login));
			// Both keys are passed through Encodable, like the values the page reads from its
			// query.
			member("CurrentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "key", true, udfKey));
			member("ParentKey").SetValue(page, new Valraria.Wireless.Encodable(page, "parentKey", true, parentKey));
			// Both new-record flags are the string "false".
			member("NewCase").SetValue(page, new Valraria.Wireless.Encodable(page, "newCase", false, "false"));
			member("NewOpp").SetValue(page, new Valraria.Wireless.Encodable(page, "newOpp", false, "false"));
			// The caller's list becomes the page's multiSelectTable, so whatever the page fills
			// can be read back from it.
			member("multiSelectTable").SetValue(page, list);
			// Invoked after all the fields above are set.
			page.GetType().GetMethod("GetCurrentUdf", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			return page;
		}

		[Fact]
		public void AProductTakenOffAWirelessCaseTakesItsCategoriesWithIt()
		{
			string categories;
			CSCase c = CaseWithBilgePump(out categories);
			UdfAccess udfs = master.CreateUdfAccess(login);
			string products = udfs.ReadCSCaseProductUdfSetup().Key;
			// The categories are separated by newlines. The case starts with General and Pump
			// repair.
			udfs.Update(new MxTable { Key = categories, Text = "General\nPump repair" }, c.Key);
			// The product is then changed from Bilge pump to Printer.
			udfs.Update(new MxTable { Key = products, Text = "Printer" }, c.Key);
			var page = WirelessUdfPage(products, c.Key, new SelectionList());
			// Pump repair belonged to the removed Bilge pump, so the only category expected to
			// remain is General, which is tied to no product.
			Assert.Equal("General", page.GetType().GetMethod("DoCategoriesCleanup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null));
		}

		[Fact]
		public void TheEmployeeCategoriesEditorOfACaseListsTheCategoriesOfItsProducts()
		{
			// The case dialog's Categories editor, with the case's field lists in the session as the dialog's tab leaves them.
			string categories;
			CSCase c = CaseWithBilgePump(out categories);
			var page = new Valraria.Employee.Dialogs.EditTableUDF();
			// The query carries the URL-encoded case key, the categories setup key and the edit
			// mode.
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/UDF/EditTableUDF.aspx", master, login, false, "entrykey=" + HttpUtility.UrlEncode(c.Key) + "&defkey=" + categories + "&mode=edit");
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// Another private Page method gives the page an HtmlHead.
			typeof(System.Web.UI.Page).GetMethod("SetHeader", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new System.Web.UI.HtmlControls.HtmlHead() });
			session["PortalRootName"] = "Employee";
			// The tab's reader loads the case's field definitions before the dialog initializes.
			new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.DBRead(page, master, login, "CaseUDFs").GetSysUdfDefList(c.Key, true, false);
			// Every private Control field of the dialog gets a new control of its own type, so the
			// load finds each one.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType)) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// OnInit runs before Page_Load, in the order a request runs them.
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty });
			// Joins the first cell's text of every row of the AvailableValues table. Each category
			// row must carry an id of "Item" plus the category's name.
			string rows = string.Concat(((System.Web.UI.WebControls.Table)page.GetType().GetField("AvailableValues", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Rows.Cast<System.Web.UI.WebControls.TableRow>().Select(r => r.Cells[0].Text));
			Assert.Contains("id=\"ItemGeneral\"", rows);
			Assert.Contains("id=\"ItemPump repair\"", rows);
			// Paper jam belongs only to Printer, which the case does not have.
			Assert.DoesNotContain("Paper jam", rows);
		}

		[Fact]
		public void AWirelessCompanysCasesViewFindsItsCases()
		{
			// The company details' cases view searches KEY(company) and the results page reads the cases with it.
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			CSCase c = new CSCase(acme.Key);
			c.Subject.Value = "Printer jams";
			cases.Insert(c);
			// Assert.Single also requires that exactly one case is found for the company's key.
			Assert.Equal("Printer jams", Assert.Single(cases.ReadList(MxSearchString.MakeKEY(acme.Key), 201).Cast<CSCase>()).Subject.Value);
		}

		[Fact]
		public void AWirelessCaseDescriptionLeftOutOfTheFormHidesItsInputWithItsLabel()
		{
			// The session also receives the key of the current address book.
			EmployeeRequest.Open(new System.Web.UI.Page(), "Content/CSCases/Modify.aspx", master, login)["__CurrentAddrBookKey__"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			// the portal's setting that leaves the case's description out of the form, in the settings the tests read
			object system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			System.Configuration.KeyValueConfigurationCollection settings = ((System.Configuration.Configuration)system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system)).AppSettings.Settings;
			settings.Add("FieldOmit_CSCase", "Description");
			try
			{
				// the page's panel with a control of each id that the panel controls look up
				string[] ids = typeof(Valraria.Wireless.PanelControls.CSCases.PanelControls).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.IsLiteral).Select(f => (string)f.GetValue(null)).ToArray();
				DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c =>
				{
					// txtDescription gets a multi-line input. Other ids starting with "txt" get
					// text boxes, "ddl" ids get selection lists, and every remaining id gets a
					// label.
					foreach (string id in ids)
						c.Controls.Add(id == "txtDescription" ? new MiveNex.MultiLineInput { ID = id } : id.StartsWith("txt") ? new TextBox { ID = id } : id.StartsWith("ddl") ? (System.Web.UI.Control)new SelectionList { ID = id } : new Label { ID = id });
				}) };
				Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
				panel.DeviceSpecific.Choices.Add(choice);
				var pcs = new Valraria.Wireless.PanelControls.CSCases.PanelControls(panel, new CSCase(), (Valraria.Administrator.StrResourceMgr)HttpContext.Current.Session["StringResourceManager"]);
				// With the setting added, SetFieldProperties for "CSCase" must hide both the input
				// and its label.
				pcs.SetFieldProperties("CSCase");
				Assert.False(pcs.LabelDescription.Visible);
				Assert.False(pcs.Description.Visible);
			}
			finally
			{
				// Runs in finally, so the tests that follow never see the added setting.
				settings.Remove("FieldOmit_CSCase");
			}
		}

		[Fact]
		public void TheWirelessEditorOfAnAppointmentThatIsGoneOpensANewOne()
		{
			AppointmentAccess appointments = master.CreateAppointmentAccess(login);
			Appointment gone = new Appointment();
			gone.Text.Value = "Review";
			gone.DateTime.Value = new DateTime(2026, 3, 2, 10, 0, 0).ToString(MxDateTime.MxDateTimePattern);
			gone.EndDateTime.Value = new DateTime(2026, 3, 2, 11, 0, 0).ToString(MxDateTime.MxDateTimePattern);
			// Inserted and then deleted, so the key in the query names no stored appointment.
			appointments.Insert(gone);
			appointments.Delete(gone.Key);
			var page = new Valraria.Wireless.Content.Calendar.EditAppointment();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/Calendar/EditAppointment.aspx", master, login, true, "key=" + HttpUtility.UrlEncode(gone.Key));
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			HttpContext.Current.Request.Browser = new System.Web.Mobile.MobileCapabilities { Capabilities = new System.Collections.Hashtable { { "browser", "Chrome" } } };
			HttpContext.Current.Request.ContentEncoding = System.Text.Encoding.UTF8;
			session["__abm"] = master; session["__ls"] = login; session["__cu"] = session["loggedInUser"];
			Valraria.Administrator.StrResourceMgr strings = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, HttpContext.Current);
			// The page and the assertion use this one manager, so the expected and the actual
			// header come from the same resources.
			session["StringResourceManager"] = strings;
			// the page's panel with the controls its markup names
			DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c =>
			{
				// Labels for every header, message and parent-link id the appointment page names.
				foreach (string id in new[] { "header", "errorMessage", "warningLabel", "personal", "oppLabel", "oppParent", "oppContact", "oppObjectiveLabel", "oppObjective", "csCaseLabel", "csCaseParent", "csCaseContact", "csCaseSubjectLabel", "csCaseSubject", "csCaseDeadlineLabel", "csCaseDeadline" }) c.Controls.Add(new Label { ID = id });
				foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "fromHour", "fromMinute", "fromAmPm", "untilHour", "untilMinute", "untilAmPm", "location", "resources", "emailReminder", "emailReminderUnit", "priority", "completion", "private", "parentLink" }) c.Controls.Add(new SelectionList { ID = id });
				c.Controls.Add(new TextBox { ID = "emailReminderValue" });
				foreach (string id in new[] { "activity", "note" }) c.Controls.Add(new MiveNex.MultiLineInput { ID = id });
				foreach (string id in new[] { "textareaActivity", "textareaNote" }) c.Controls.Add(new System.Web.UI.HtmlControls.HtmlTextArea { ID = id });
				c.Controls.Add(new List { ID = "contacts" });
				foreach (string id in new[] { "okBtn", "cancelBtn" }) c.Controls.Add(new Command { ID = id });
			}) };
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			// The panel is added to the page's controls and also set as the page's private panel
			// field.
			page.Controls.Add(panel);
			page.GetType().GetField("detailsApptPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, panel);
			// Page_Load with the deleted key must fall back to a new appointment, whose title the
			// header label shows.
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal(strings.GetString(-1, "GEN_APPT_EDIT_NEW_APPT"), ((Label)panel.Content.FindControl("header")).Text);
		}

		[Fact]
		public void TheWirelessEditorOfATaskThatIsGoneOpensANewOne()
		{
			TaskAccess tasks = master.CreateTaskAccess(login);
			Task gone = new Task();
			gone.Text.Value = "Call back";
			// As in the appointment test, the task is deleted, so its key in the query names no
			// stored task.
			tasks.Insert(gone);
			tasks.Delete(gone.Key);
			var page = new Valraria.Wireless.Content.Calendar.EditTask();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/Calendar/EditTask.aspx", master, login, true, "key=" + HttpUtility.UrlEncode(gone.Key));
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			HttpContext.Current.Request.Browser = new System.Web.Mobile.MobileCapabilities { Capabilities = new System.Collections.Hashtable { { "browser", "Chrome" } } };
			HttpContext.Current.Request.ContentEncoding = System.Text.Encoding.UTF8;
			session["__abm"] = master; session["__ls"] = login; session["__cu"] = session["loggedInUser"];
			Valraria.Administrator.StrResourceMgr strings = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, HttpContext.Current);
			session["StringResourceManager"] = strings;
			// the page's panel with the controls its markup names
			DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c =>
			{
				foreach (string id in new[] { "header", "errorMessage", "date", "time", "personal", "oppLabel", "oppParent", "oppContact", "oppObjectiveLabel", "oppObjective", "csCaseLabel", "csCaseParent", "csCaseContact", "csCaseSubjectLabel", "csCaseSubject", "csCaseDeadlineLabel", "csCaseDeadline" }) c.Controls.Add(new Label { ID = id });
				foreach (string id in new[] { "dateMonth", "dateDay", "dateYear", "fromHour", "fromMinute", "fromAmPm", "priority", "completion", "parentLink" }) c.Controls.Add(new SelectionList { ID = id });
				c.Controls.Add(new MiveNex.MultiLineInput { ID = "activity" });
				c.Controls.Add(new System.Web.UI.HtmlControls.HtmlTextArea { ID = "textareaActivity" });
				foreach (string id in new[] { "okBtn", "cancelBtn" }) c.Controls.Add(new Command { ID = id });
			}) };
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			page.Controls.Add(panel);
			page.GetType().GetField("detailsTaskPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, panel);
			// Page_Load must open a new task instead, which the header's new-task text shows.
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal(strings.GetString(-1, "FLD_CAL_NEW_TASK"), ((Label)panel.Content.FindControl("header")).Text);
		}

		[Fact]
		public void AnAddressBookNamedInOneVisitorsLinkLeavesTheNextVisitorTheChoice()
		{
			// A link naming the book hides the list; the next visitor's empty query must show it
			// again.
			Assert.False(WirelessLoginBookList("ab=Sales").Visible);
			Assert.True(WirelessLoginBookList("").Visible);
		}

		/// <summary>The address book list of the Wireless login page as a new visitor's first request, with that query, shows it.</summary>
		private SelectionList WirelessLoginBookList(string query)
		{
			var page = new Valraria.Wireless.Default();
			// A new visitor's first request, carrying the given query.
			EmployeeRequest.Open(page, "default.aspx", master, login, true, query);
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			DeviceSpecificChoice choice = new DeviceSpecificChoice { ContentTemplate = new CompiledTemplateBuilder(c =>
			{
				c.Controls.Add(new SelectionList { ID = "dbList" });
				foreach (string id in new[] { "lbStatic", "lbUser", "lbPassword" }) c.Controls.Add(new Label { ID = id });
				foreach (string id in new[] { "userID", "passwordID" }) c.Controls.Add(new TextBox { ID = id });
			}) };
			Panel panel = new Panel { DeviceSpecific = new DeviceSpecific() };
			panel.DeviceSpecific.Choices.Add(choice);
			// Panel1 is the login page's panel. Its template holds the address book list and the
			// login fields.
			page.GetType().GetField("Panel1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, panel);
			AddressBookList books = new GlobalAccess().ReadAddressBookList();
			// The private ProcessAddressBookSelection gets the stored address book list; the
			// assertions then read the list's visibility.
			page.GetType().GetMethod("ProcessAddressBookSelection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { books });
			return (SelectionList)panel.Content.FindControl("dbList");
		}
	}
}
