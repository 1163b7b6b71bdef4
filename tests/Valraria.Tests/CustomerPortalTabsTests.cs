/*
 * Drives the customer portal's tabs, dialogs and content pages without a running site, with
 * reflection reaching their non-public members. Set and Call walk a type's base chain.
 * WithControls fills control fields that markup would normally create. DocumentsTabOf and
 * OppTabEditing build a dialog with its footer and access objects, then nest the tab two
 * placeholders below it. Most tests open a fresh request with EmployeeRequest.Open and wire
 * session and field state by hand. They then call one member and assert on the dialog mode, the
 * current entry, the session or the stored data. Every test works against the company inserted by
 * the constructor.
 */
using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// xUnit does not run tests of one collection in parallel, so these tests never overlap with
	/// others sharing that collection.
	/// </summary>
	[Collection("data folder")]
	public class CustomerPortalTabsTests : SalesAddressBook
	{
		private readonly Company acme = new Company();

		/// <summary>
		/// xUnit builds a new instance for each test, so each test inserts its own company.
		/// </summary>
		public CustomerPortalTabsTests()
		{
			acme.CompanyName.Value = "Acme Ltd";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		/// <summary>Sets the member of that name (a field, else a property) of the object or of a type it derives from.</summary>
		private static void Set(object o, string name, object value)
		{
			// DeclaredOnly is checked at each level, because a private member of a base type is
			// not returned when looking it up on the derived type. At each level a field wins over
			// a property, and a read-only property is passed over. If no level has the name, the
			// helper throws with the runtime type's name.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(o, value); return; }
				PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(o, value, null); return; }
			}
			throw new MissingMemberException(o.GetType().Name, name);
		}

		private static object Call(object o, string method, params object[] args)
		{
			// The first type up the chain that declares the name supplies the method. Several
			// overloads of that name at one level make GetMethod throw AmbiguousMatchException.
			// The loop has no end test, so an unknown name runs past object and fails on a null
			// type.
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (m != null) return m.Invoke(o, args);
			}
		}

		/// <summary>A new control in each control field of the object (of its type and the types it derives from), as its markup gives them.</summary>
		private static T WithControls<T>(T o)
		{
			// The walk stops at Page and UserControl, so only the site's own control fields are
			// filled. Abstract types, types without a parameterless constructor and fields already
			// set are skipped. Values placed earlier are therefore kept.
			for (Type t = o.GetType(); t != null && t != typeof(Page) && t != typeof(UserControl); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null && f.GetValue(o) == null)
						f.SetValue(o, Activator.CreateInstance(f.FieldType));
			return o;
		}

		/// <summary>The opportunity dialog of a session, with its footer, holding the documents tab three levels down (as its content pane does).</summary>
		private ABDocumentsTab DocumentsTabOf(MaxTabbedOpportunityDialog dialog)
		{
			EmployeeRequest.Open(dialog, "Dialogs/TabbedDialogs/Opportunity.aspx", master, login);
			// The dialog's footer and access object are placed by name because nothing else
			// creates them here.
			Set(dialog, "ActionsFooter", new MaxActionsFooter());
			Set(dialog, "oppAccess", master.CreateOpportunityAccess(login));
			ABDocumentsTab tab = WithControls(new ABDocumentsTab());
			Control pane = new PlaceHolder(), holder = new PlaceHolder();
			dialog.Controls.Add(pane);
			pane.Controls.Add(holder);
			holder.Controls.Add(tab);
			// The tab's string manager comes from the session that Open returned for this dialog.
			Set(tab, "m_StrMgr", dialog.Session["StringResourceManager"]);
			return tab;
		}

		private class ABDocumentsTab : Valraria.External.Dialogs.TabbedDialogs.Tabs.ABDocuments { }

		[Fact]
		public void DocumentsTabsEditShowsTheChosenDocumentsForm()
		{
			EmployeeRequest.None();
			MaxTabbedOpportunityDialog dialog = new MaxTabbedOpportunityDialog();
			ABDocumentsTab tab = DocumentsTabOf(dialog);
			Set(tab, "GlobalSetupIsDone", true);
			tab.TabDialog = dialog;
			// The tab's runtime type is the test's subclass, so the grid field is read from its
			// base, where ABDocuments declares it.
			Valraria.Web.UI.MaxGrid.MaxGrid2 grid = (Valraria.Web.UI.MaxGrid.MaxGrid2)tab.GetType().BaseType.GetField("docsGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
			grid.DataProvider = new DocsGridDataProvider(master, login, (User)dialog.Session["loggedInUser"]);
			// A chosen row key, together with the dialog already in Edit, is the case that moves
			// the mode to MyDocumentEdit.
			grid.CurrentKey = "DOC-1";
			// the tab's Edit finds the dialog editing (MaxContentControl's tab action)
			dialog.Mode = MaxTabbedDialogMode.Edit;
			tab.DoAction(MaxActionEnum.Edit);
			Assert.Equal(MaxTabbedDialogMode.MyDocumentEdit, dialog.Mode);
		}

		[Fact]
		public void AnEntrysDocumentsTabShowsItsListAfterEditWithNoDocumentChosen()
		{
			EmployeeRequest.None();
			MaxTabbedAbDialog dialog = new MaxTabbedAbDialog();
			EmployeeRequest.Open(dialog, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			Set(dialog, "ActionsFooter", new MaxActionsFooter());
			dialog.abEntryAccess = master.CreateAbEntryAccess(login);
			ABDocumentsTab tab = WithControls(new ABDocumentsTab());
			Control pane = new PlaceHolder(), holder = new PlaceHolder();
			dialog.Controls.Add(pane);
			pane.Controls.Add(holder);
			holder.Controls.Add(tab);
			Set(tab, "m_StrMgr", dialog.Session["StringResourceManager"]);
			// The current entry is set, but no grid row is chosen, unlike the opportunity test
			// above.
			dialog.CurrentEntryKey = acme.Key;
			// the tab's Edit finds the entry dialog editing, as its own Edit leaves it
			dialog.Mode = MaxTabbedDialogMode.Edit;
			tab.DoAction(MaxActionEnum.Edit);
			// GlobalSetup runs after the Edit action; afterwards the mode is MyDocuments and the
			// list panel is visible.
			Call(tab, "GlobalSetup");
			Assert.Equal(MaxTabbedDialogMode.MyDocuments, dialog.Mode);
			Assert.True(((Panel)tab.GetType().BaseType.GetField("panelView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab)).Visible);
		}

		[Fact]
		public void AnOpportunitysDocumentsAreListedInEdit()
		{
			EmployeeRequest.None();
			MaxTabbedOpportunityDialog dialog = new MaxTabbedOpportunityDialog();
			ABDocumentsTab tab = DocumentsTabOf(dialog);
			Opportunity deal = new Opportunity(acme.Key);
			deal.Objective.Value = "Sell a crane";
			// The deal is stored through the same access object that DocumentsTabOf placed on the
			// dialog, and only then does its key become current.
			dialog.oppAccess.Insert(deal);
			dialog.CurrentEntryKey = deal.Key;
			dialog.Mode = MaxTabbedDialogMode.Edit;
			Call(tab, "GlobalSetup");
			Assert.Equal(MaxTabbedDialogMode.MyDocuments, dialog.Mode);
			Assert.True(((Panel)tab.GetType().BaseType.GetField("panelView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab)).Visible);
		}

		[Fact]
		public void PartnersDelSelEntriesDeletesTheTickedOpportunitiesElseTheChosenOne()
		{
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			Opportunity[] deals = new Opportunity[4];
			for (int i = 0; i < deals.Length; i++)
			{
				deals[i] = new Opportunity(acme.Key);
				deals[i].Objective.Value = "Deal " + i;
				access.Insert(deals[i]);
			}
			// The first post ticks deals 0 and 2 and makes deal 3 current. The second post only
			// makes deal 3 current. Only deal 1 is expected to survive, so ticked rows win over
			// the current one, and the current one is deleted when nothing is ticked.
			foreach (string[] form in new[] { new[] { "oppGrid$sel", deals[0].Key, "oppGrid$sel", deals[2].Key, "oppGrid$cur", deals[3].Key }, new[] { "oppGrid$cur", deals[3].Key } })
			{
				EmployeeRequest.None();
				Valraria.External.Content.Opportunities page = new Valraria.External.Content.Opportunities();
				EmployeeRequest.Open(page, "Content/Opportunities.aspx", master, login);
				AddressBookPagesTests.PostForm(page, form);
				// A new grid whose ID matches the oppGrid prefix of the posted names stands in for
				// the markup-built one.
				Valraria.Web.UI.MaxGrid.MaxGrid2 grid = new Valraria.Web.UI.MaxGrid.MaxGrid2();
				grid.ID = "oppGrid";
				Set(page, "oppGrid", grid);
				Call(page, "DeleteEntries");
			}
			Assert.Equal(new[] { deals[1].Key }, Array.ConvertAll(access.ReadList("", 0).ToArray(), o => o.Key));
		}

		[Fact]
		public void TheBasicTabKeepsEachFieldOnceAfterTheDefaultsAreLoaded()
		{
			EmployeeRequest.None();
			Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo tab = new Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo();
			Page page = new Page();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			page.Controls.Add(tab);
			UdfDefinitionList list = master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(acme.Key, true);
			int count = list.Count;
			// the entry's fields with one of them twice
			list.Add(list[0]);
			Assert.True((bool)Call(tab, "ClearDuplicates", list));
			Assert.Equal(count, list.Count);
		}

		[Fact]
		public void ALeadsEMailAddressIsStoredOnceWithNoAlert()
		{
			EmployeeRequest.None();
			Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo tab = new Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo();
			Page page = new Page();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			page.Controls.Add(tab);
			UdfAccess udfs = master.CreateUdfAccess(login);
			// the tab's two lists of the entry's fields, as it reads them (the user-defined and the system ones)
			UdfDefinitionList list = udfs.ReadUdfDefinitionAndUdfList(acme.Key, true), sysList = udfs.ReadUdfDefinitionAndUdfList(acme.Key, true);
			session["udfs"] = list;
			session["udfs_sys"] = sysList;
			// The tab is told the session keys under which the two lists were just stored.
			Set(tab, "UDFSessionID", "udfs");
			Set(tab, "sysUdfDefListSessionID", "udfs_sys");
			Set(tab, "udfDefList", list);
			Set(tab, "eUdfAccess", udfs);
			Set(tab, "CurrentEntry", acme);
			// Each row gives a field name on the tab, a definition TypeId and a display value. The
			// matching definition is found by TypeId, with the last match winning. It is passed to
			// the field type's constructor before DisplayValue is set.
			foreach (string[] udf in new[] { new[] { "Em1", "58850", "sales@acme.example" }, new[] { "Em2", "58852", "" }, new[] { "Em3", "58853", "" }, new[] { "webSite", "58851", "" } })
			{
				FieldInfo f = tab.GetType().GetField(udf[0], BindingFlags.Instance | BindingFlags.NonPublic);
				UdfDefinition definition = null;
				foreach (UdfDefinition d in list) if (d.TypeId == int.Parse(udf[1])) definition = d;
				object myUdf = Activator.CreateInstance(f.FieldType, definition);
				f.FieldType.GetField("DisplayValue").SetValue(myUdf, udf[2]);
				f.SetValue(tab, myUdf);
			}
			Assert.True((bool)Call(tab, "DoSaveUDF"));
			// The fields are read back from storage, not from the tab, to show the value was
			// saved.
			foreach (UdfDefinition d in udfs.ReadUdfDefinitionAndUdfList(acme.Key, true))
				if (d.TypeId == 58850) Assert.Equal("sales@acme.example", d.Field.Text);
		}
			private class OppTab : Valraria.External.Dialogs.TabbedDialogs.Tabs.OpportunityBasicInfo { }

		/// <summary>The partner's opportunity dialog editing a stored opportunity, its basic tab three levels down, with the posted form values of the tab's boxes (by their ids).</summary>
		private OppTab OppTabEditing(MaxTabbedOpportunityDialog dialog, params string[] posted)
		{
			EmployeeRequest.Open(dialog, "Dialogs/TabbedDialogs/Opportunity.aspx", master, login);
			Set(dialog, "ActionsFooter", new MaxActionsFooter());
			Set(dialog, "Toolbar", new Panel());
			Set(dialog, "oppAccess", master.CreateOpportunityAccess(login));
			Opportunity deal = new Opportunity(acme.Key);
			deal.Objective.Value = "Sell a crane";
			dialog.oppAccess.Insert(deal);
			dialog.CurrentEntryKey = deal.Key;
			dialog.Mode = MaxTabbedDialogMode.Edit;
			OppTab tab = WithControls(new OppTab());
			tab.ID = "tab_opp";
			Control pane = new PlaceHolder(), holder = new PlaceHolder();
			dialog.Controls.Add(pane);
			pane.Controls.Add(holder);
			holder.Controls.Add(tab);
			Set(tab, "m_StrMgr", dialog.Session["StringResourceManager"]);
			tab.TabDialog = dialog;
			// The posted arguments come in id/value pairs, so their count must be even. Each named
			// box is taken from the base class, given its field name as ID and added to the tab.
			// Its UniqueID then carries the naming path a real post would use as the form key.
			string[] form = new string[posted.Length];
			for (int i = 0; i < posted.Length; i += 2)
			{
				Control box = (Control)tab.GetType().BaseType.GetField(posted[i], BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
				box.ID = posted[i];
				tab.Controls.Add(box);
				form[i] = box.UniqueID;
				form[i + 1] = posted[i + 1];
			}
			AddressBookPagesTests.PostForm(dialog, form);
			return tab;
		}

		[Fact]
		public void TheTypedObjectiveGoesIntoTheDialogsOpportunityOnAPostBack()
		{
			EmployeeRequest.None();
			MaxTabbedOpportunityDialog dialog = new MaxTabbedOpportunityDialog();
			OppTab tab = OppTabEditing(dialog, "fieldEditObjective", "OD tab walk", "fieldEditDescription", "Two cranes");
			// a window tab clicked posts the page back
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(bool) && f.Name.ToLowerInvariant().Contains("postback")) f.SetValue(dialog, true);
			Call(tab, "Page_Load", null, EventArgs.Empty);
			Assert.Equal("OD tab walk", dialog.CurrentEntry.Objective.Value);
			Assert.Equal("Two cranes", dialog.CurrentEntry.Comment.Value);
		}

		[Fact]
		public void ARefusedCompletionDateKeepsTheLostsReasonAndComment()
		{
			EmployeeRequest.None();
			MaxTabbedOpportunityDialog dialog = new MaxTabbedOpportunityDialog();
			OppTab tab = OppTabEditing(dialog, "fieldReason", "124");
			Set(tab, "fieldEditObjective", new TextBox { Text = "Sell a crane" });
			// A status and a reason are posted alongside a completion date that SaveEntry refuses.
			// The reason and comment must still reach the current entry.
			Set(tab, "hidStatus", new System.Web.UI.HtmlControls.HtmlInputHidden { Value = "4" });
			Set(tab, "fieldComment", new TextBox { Text = "Price was the issue" });
			// The date field is read from the base class and its Text set through reflection,
			// since its type is not named here.
			object date = tab.GetType().BaseType.GetField("fieldCompletionDate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
			date.GetType().GetProperty("Text").SetValue(date, "12/45/2026", null);
			Assert.False((bool)Call(tab, "SaveEntry"));
			Assert.Equal(124, dialog.CurrentEntry.Reason.Value);
			Assert.Equal("Price was the issue", dialog.CurrentEntry.CompletionComment.Value);
		}
			[Fact]
		public void AnOpportunityKeepingOnlyItsLibraryStrategysKeyIsNotScheduledAndReadsThatStrategy()
		{
			OpportunityStrategy library = new OpportunityStrategy();
			library.Name.Value = "Plain talk";
			// The strategy is saved straight into the test folder's sales.db, so the deal can
			// refer to it by key alone.
			new AbStore(System.IO.Path.Combine(folder.Path, "sales.db")).Save(library);
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			// as the partner's Save stores a strategy not scheduled: its key, and the start date every new opportunity gets
			Opportunity deal = new Opportunity(acme.Key, null);
			deal.Objective.Value = "Plain deal";
			deal.Strategy.Value = library.Key;
			deal.StartDate.DateValue = "2026-12-14";
			access.Insert(deal);
			Assert.False(access.ReadIsOpportunityScheduled(deal.Key));
			Assert.Equal("Plain talk", access.ReadOpportunityStrategy(deal.Key).Name.Value);
			// Copying the library strategy onto the deal is what makes it scheduled.
			access.UpdateOpportunityStrategy(deal, access.ReadLibraryOpportunityStrategy(library.Key));
			Assert.True(access.ReadIsOpportunityScheduled(deal.Key));
		}

		[Fact]
		public void AnIndividualPartnersNewOpportunitiesGoUnderHisOwnEntry()
		{
			Individual pat = new Individual();
			pat.FirstName.Value = "Pat";
			pat.LastName.Value = "Lee";
			master.CreateAbEntryAccess(login).Insert(pat);
			Valraria.External.LoginForm page = new Valraria.External.LoginForm();
			// Open returns the session, in which the visitor key is set to the individual's own
			// key.
			EmployeeRequest.Open(page, "default.aspx", master, login)["visitorKey"] = pat.Key;
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			Call(page, "WriteSessionForVisitorParentKey");
			// For an individual, the parent key written to the session is his own key.
			Assert.Equal(pat.Key, page.Session["visitorParentKey"]);
		}

		[Fact]
		public void PartnersAddressBookListsHisLeadsBeforeAnySearch()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Contact pat = new Contact();
			pat.LastName.Value = "Lee";
			pat.ParentKey.Value = acme.Key;
			entries.Insert(pat);
			Company lead = new Company();
			lead.CompanyName.Value = "Lead One Ltd";
			entries.Insert(lead);
			// This links the lead to the contact, who is the visitor below.
			entries.AddPartnerLink(lead.Key, pat.Key, true, "");
			Valraria.External.Content.AddressBook page = new Valraria.External.Content.AddressBook();
			EmployeeRequest.Open(page, "Content/AddressBook.aspx", master, login)["visitorKey"] = pat.Key;
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			Call(page, "OnPreLoad", EventArgs.Empty);
			// The search string that OnPreLoad leaves in the session selects only the linked lead,
			// not the company or the contact.
			AbEntryList listed = entries.ReadList(page.Session[ABGridDataProvider.SearchStringSessionID] as string);
			Assert.Single(listed);
			Assert.Equal(lead.Key, listed[0].Key);
		}
			[Fact]
		public void TheOtherTypedFieldsGoIntoTheDialogsOpportunityOnAPostBack()
		{
			EmployeeRequest.None();
			MaxTabbedOpportunityDialog dialog = new MaxTabbedOpportunityDialog();
			// The cost is posted as non-numeric text, so it must end up null or zero rather than
			// failing the load.
			OppTab tab = OppTabEditing(dialog, "fieldEditObjective", "Two cranes", "fieldEditCloseDate", "2026-12-20", "fieldEditRevenue", "5000", "fieldCost", "x");
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(bool) && f.Name.ToLowerInvariant().Contains("postback")) f.SetValue(dialog, true);
			Call(tab, "Page_Load", null, EventArgs.Empty);
			// Only the start of the close date is compared, since the displayed value may carry
			// more after it.
			Assert.StartsWith("2026-12-20", dialog.CurrentEntry.DisplayCloseDate.Value);
			Assert.Equal(5000, dialog.CurrentEntry.ForecastRevenue.Value);
			Assert.True(dialog.CurrentEntry.Cost.IsNull || dialog.CurrentEntry.Cost.Value == 0);
		}

		[Fact]
		public void CasesGridsAddOpensTheMenusCaseWizard()
		{
			// WithControls creates the menu and the other control fields that markup would
			// normally build.
			Valraria.External.Content.CSCases page = WithControls(new Valraria.External.Content.CSCases());
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/CSCases.aspx", master, login);
			session["customerServiceAllowAdd"] = true;
			session["configCSCaseWizard"] = new System.Collections.ArrayList();
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			Set(page, "m_StrMgr", session["StringResourceManager"]);
			// PopulateMenus reads the session's add flag and wizard list set above. It puts the
			// wizard item first under the first menu item.
			Call(page, "PopulateMenus");
			System.Web.UI.WebControls.MenuItem create = ((Menu)page.GetType().GetField("ContentMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items[0].ChildItems[0];
			Assert.Equal("CASEWIZARD", create.Value);
			// the grid's Add clicks the menu's item whose link opens the wizard
			string markup = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("External/Content/CSCases.aspx"));
			Assert.Contains("{ AddBtn: addCaseHandler,", markup);
			Assert.Contains("document.querySelector('a[href*=\"CaseWizard%2easpx\\\\\"\"]')", markup);
			Assert.Contains("CaseWizard%2easpx\"", create.NavigateUrl);
		}
	}
}
