/*
 * Checks the knowledge base and case pages: the articles grid and its search, assigning and
 * resolving a case, refused cases, article fields and status, the cases' global edit dialog with
 * its basic tab, and the article search dialog, also after the session ended. Tests open an
 * employee request for the page they drive and put the controls its markup would give into private
 * fields by reflection. They then call the handlers in a request's order: OnInit, then Page_Load,
 * then the button's click. CaseGlobalEditDialog and LoadedArticleSearch gather that set-up for the
 * global edit's basic tab and for the phrase search dialog.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CasePagesTests : SalesAddressBook
	{
		/// <summary>
		/// Opens a request on the knowledge base page and returns its session, whose loggedInUser
		/// the grid takes.
		/// </summary>
		private HttpSessionState Request() { return EmployeeRequest.Open(new Page(), "Content/KBase.aspx", master, login); }

		[Fact]
		public void KnowledgeBaseSearchNarrowsTheArticlesGrid()
		{
			HttpSessionState session = Request();
			ArticleAccess articles = master.CreateArticleAccess(login);
			foreach (string title in new[] { "Clearing paper jams", "Changing the toner" })
			{
				Article a = new Article();
				a.Name.Value = title;
				articles.Insert(a);
			}
			KBaseGridDataProvider grid = new KBaseGridDataProvider(master, login, (User)session["loggedInUser"]);
			// Both articles are listed before any search.
			Assert.Equal(2, MaxGrid2DataServerPage.Rows(grid, null, null)["total"]);
			// the phrase search's string, then the page adds the search to the status list anew
			session["_kb_searchstring"] = Valraria.Employee.Search.OR(Valraria.Employee.Search.EQ("KEYWORDS", "jams"), Valraria.Employee.Search.EQ("NAME", "%jams%"));
			// Choosing the custom search entry of the status filter makes the grid read the search
			// kept in the session.
			grid.ChangeToolbarValue("StatusFilter", "CUSTOM_SEARCH_DD_ID");
			IDictionary rows = MaxGrid2DataServerPage.Rows(grid, null, null);
			// Only the article with jams in its title matches; the toner article meets neither
			// condition.
			Assert.Equal(1, rows["total"]);
			Assert.Contains("Clearing paper jams", ((ArrayList)((ArrayList)rows["rows"])[0]).ToArray());
		}

		/// <summary>
		/// A case with a subject, which Insert requires, as CaseWithoutSubjectIsRefused shows.
		/// </summary>
		private CSCase NewCase(CSCaseAccess access)
		{
			CSCase c = new CSCase();
			c.Subject.Value = "Printer jams";
			access.Insert(c);
			return c;
		}

		[Fact]
		public void CaseIsAssignedWithNoteAndFollowUpThenResolvedWithItsSolution()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			// The owner that Insert set is reused below as assignee and resolver.
			string me = c.CaseOwner.Value;
			// Assigns with status 2, a note and a follow-up task, going by the asserts below.
			access.Assign(c, true, 2, me, "Looked at the tray", false, false, false, true);
			// Resolves with status 3 and "Replaced the roller" as the solution.
			access.Resolve(c, 3, me, 0, 0, 0, 0, "", "Replaced the roller", true, false, false, false, false, false);

			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal(3, stored.Status.Value);
			Assert.Equal(me, stored.ResolvedBy.Value);
			Assert.Equal("Replaced the roller", access.GetSolutionNote(stored));
			// Two notes in all: one from the assignment and one from the solution.
			Assert.Equal(2, master.CreateNoteAccess(login).ReadList("").Count);
			// One task under the case: the follow-up.
			Assert.Equal(1, master.CreateTaskAccess(login).ReadTaskCount(c.Key));
			// Resolving stored an article whose number the case now holds.
			Assert.Equal(stored.ArticleNumber.Value, master.CreateArticleAccess(login).ReadList("", 1)[0].ArticleNumber.Value);
		}

		[Fact]
		public void CaseWithoutSubjectIsRefused()
		{
			Assert.Throws<MxValidationException>(() => master.CreateCSCaseAccess(login).Insert(new CSCase()));
		}

		[Fact]
		public void NotificationWithoutTemplateLeavesTheCaseAsItWas()
		{
			Individual customer = new Individual();
			customer.LastName.Value = "Customer";
			customer.EmailAddress1.Value = "carla@example.com";
			// The customer is saved straight into the sales.db store, with an e-mail address to
			// notify.
			new AbStore(Path.Combine(folder.Path, "sales.db")).Save(customer);
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = new CSCase(customer.Key);
			c.Subject.Value = "Printer jams";
			c.ContactKey.Value = customer.Key;
			access.Insert(c);
			// This assignment asks for a notification. With no template to find, it throws
			// MxFindObjectException.
			Assert.Throws<MxFindObjectException>(() => access.Assign(c, false, 5, c.CaseOwner.Value, "", false, false, true, false));
			// The failed assignment left the stored status at 0.
			Assert.Equal(0, access.ReadList(MxSearchString.MakeKEY(c.Key))[0].Status.Value);
		}

		[Fact]
		public void ArticleHasTheCasesProductsAndCategories()
		{
			// the fields the article dialog's product and category buttons edit and its OK stores
			DetailFieldAccess fields = master.CreateDetailFieldAccess(login);
			Article a = new Article();
			a.Name.Value = "Clearing jams";
			master.CreateArticleAccess(login).Insert(a);
			UdfDefinitionList definitions = fields.ReadUdfDefinitionAndUdfList(a.Key, true);
			// Exactly one products definition, of type 60028.
			UdfDefinition products = Assert.Single(definitions.Cast<UdfDefinition>(), d => d.TypeId == 60028);
			Assert.Contains(definitions.Cast<UdfDefinition>(), d => d.TypeId == 60025);
			// An empty field is made for the definition, given a text, then stored under the
			// article.
			products.Field = products.NewEmptyField(true);
			products.Field.Text = "Printer";
			fields.Insert(products.Field, a.Key);
			// Read back anew, the products field holds the text.
			Assert.Equal("Printer", Assert.Single(fields.ReadUdfDefinitionAndUdfList(a.Key, true).Cast<UdfDefinition>(), d => d.TypeId == 60028).Field.Text);
		}

		[Fact]
		public void NewAddressBookStoresAnArticleWithAStatusOfItsList()
		{
			// the article dialog's status list, whose value OK stores with the article
			Option editing = master.CreateOptionAccess(login).ReadList(new Article().Status)[0];
			Assert.Equal("Editing", editing.DisplayValue);
			Article a = new Article();
			a.Name.Value = "Clearing jams";
			a.Status.Value = int.Parse(editing.FieldValue);
			master.CreateArticleAccess(login).Insert(a);
			// Read back, the status is 0, so Editing's FieldValue parses to 0.
			Assert.Equal(0, master.CreateArticleAccess(login).ReadList(MxSearchString.MakeKEY(a.Key), 1)[0].Status.Value);
		}

		[Fact]
		public void GlobalEditsTypeListStartsWithNoChange()
		{
			Page page = new Page();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/csglobaledit.aspx", master, login);
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem hardware = new UdfSetupTableItem();
			hardware.Name.Value = "Hardware";
			// Adds a Hardware item to the case type list; ref hands back the stored item.
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseTypeUdfSetup().Key, ref hardware);
			// the basic tab binds the type list as its page load does
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo();
			page.Controls.Add(tab);
			Type type = tab.GetType();
			type.GetField("m_OptAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tab, master.CreateOptionAccess(login));
			type.GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tab, page.Session["StringResourceManager"]);
			DropDownList types = new DropDownList();
			// BindDropDownList is looked up by its list and field parameters.
			type.GetMethod("BindDropDownList", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DropDownList), typeof(MxField) }, null).Invoke(tab, new object[] { types, new CSCase().Type });
			// The selected value is empty, the no-change item, rather than the first real type.
			Assert.Equal("", types.SelectedValue);
			Assert.NotNull(types.Items.FindByText("Hardware"));
		}

		/// <summary>The cases' global edit of a session, its new case holding the values to give, showing the basic tab page.</summary>
		private class CaseGlobalEditDialog : Valraria.Web.UI.MaxTabbedCsCaseGlobalEditDialog
		{
			/// <summary>
			/// As a field initializer this runs before the base dialog's constructor, calling
			/// EmployeeRequest.None as other tests do before opening a page.
			/// </summary>
			private readonly bool noRequest = EmployeeRequest.None();
			public readonly Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo Tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo();

			public CaseGlobalEditDialog(AddressBookMaster master, string login)
			{
				// The request is opened on the dialog itself, so its Session is the one set up.
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/csglobaledit.aspx", master, login);
				Session["PortalRootName"] = "Employee";
				cscaseAccess = master.CreateCSCaseAccess(login);
				CurrentEntry = new CSCase();
				SystemUDFs = new UdfDefinitionList();
				RegularUDFs = new UdfDefinitionList();
				// Definitions are split by TypeId: 60000 and above go to SystemUDFs, lower ones to
				// RegularUDFs. A definition of type 60028 would go to the system list.
				foreach (UdfDefinition d in master.CreateUdfAccess(login).ReadUdfDefinitionList(CurrentEntry.Key)) (d.TypeId >= 60000 ? SystemUDFs : RegularUDFs).Add(d);
				Controls.Add(Content = new Valraria.Web.UI.MaxTabbedDialogContent());
				Content.Controls.Add(Tab);
				// the tab page's controls, as its markup gives them
				foreach (FieldInfo f in Tab.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Control).IsAssignableFrom(f.FieldType) && !typeof(View).IsAssignableFrom(f.FieldType))
					{
						// Each Control-typed field declared on the tab, Views left out, gets a new
						// control named after the field and added to the tab, so FindControl
						// reaches it by that name, as Priority does.
						Control c = (Control)Activator.CreateInstance(f.FieldType);
						c.ID = f.Name;
						f.SetValue(Tab, c);
						Tab.Controls.Add(c);
					}
			}

			/// <summary>The tab page's load in a request; a post-back when postBack.</summary>
			public void Load(bool postBack)
			{
				// Page keeps IsPostBack in a private field, so it is set directly before the load.
				typeof(Page).GetField("isPostBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, postBack);
				Tab.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tab, new object[] { null, EventArgs.Empty });
			}

			/// <summary>
			/// The priority list, created by the constructor's loop under its field's name.
			/// </summary>
			public DropDownList Priority { get { return (DropDownList)Tab.FindControl("ddlPriority"); } }
		}

		[Fact]
		public void CasesGlobalEditKeepsThePriorityShownAgainThroughTheNextPostBack()
		{
			CaseGlobalEditDialog dialog = new CaseGlobalEditDialog(master, login);
			// The first load, not a post-back, fills the priority list.
			dialog.Load(false);
			string high = dialog.Priority.Items.FindByText("High").Value;
			// the priority chosen, kept, and shown again when the basic tab was switched back to; the next post-back brings
			// the list back with it chosen, then another tab is clicked
			dialog.MainContentDataStorage["ddlPriority"] = high;
			dialog.Priority.Items.FindByValue(high).Selected = true;
			dialog.Load(true);
			// SaveContentData runs after the post-back load, as when another tab is clicked.
			dialog.SaveContentData();
			// High survives both the reload and the save.
			Assert.Equal(high, dialog.MainContentDataStorage["ddlPriority"]);
		}

		[Fact]
		public void CasesGlobalEditTakesTheContactPickedForAMandatoryContactField()
		{
			MandatoryFieldsAccess mandatory = master.CreateMandatoryFieldsAccess(login);
			MandatoryFields cases = mandatory.ReadList().Find(delegate (MandatoryFields mf) { return mf.Owner == MandatoryFieldsOwner.CS; });
			// ContactName becomes mandatory and is stored before the dialog opens.
			cases.Fields.Find(delegate (MandatoryFieldDef d) { return d.Name == "ContactName"; }).Value = MandatoryDefinition.Mandatory;
			mandatory.Update(cases);
			Individual smith = new Individual();
			smith.LastName.Value = "Smith";
			master.CreateAbEntryAccess(login).Insert(smith);
			CaseGlobalEditDialog dialog = new CaseGlobalEditDialog(master, login);
			dialog.Load(false);
			// the contact picker returns its choice, and the page posts it back
			((System.Web.UI.HtmlControls.HtmlInputHidden)dialog.Tab.FindControl("SelectedContactKey")).Value = smith.Key;
			// The click handler reads the picked key from the hidden field.
			dialog.Tab.GetType().GetMethod("btnPickupContact_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog.Tab, new object[] { null, EventArgs.Empty });
			// Smith is the contact chosen in the list.
			Assert.Equal(smith.Key, ((DropDownList)dialog.Tab.FindControl("ddlContactName")).SelectedValue);
		}

		[Fact]
		public void CasesGlobalEditGivesTheChosenCasesTheValueTypedForAUserDefinedField()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase a = NewCase(access), b = NewCase(access);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.CSCase);
			code.Name.Value = "Ticket Code";
			master.CreateUdfAccess(login).UdfSetupInsert(code);
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/csglobaledit.aspx", master, login);
			// The dialog's entry is a new case, whose definitions carry the value to give.
			page.CurrentEntry = new CSCase();
			Type type = page.GetType();
			type.GetField("udfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateUdfAccess(login));
			type.GetField("dfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateDetailFieldAccess(login));
			type.GetField("m_IsUdfAdd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, true);
			// the field editor's value, on the definition it finds first: in the system list, else in the regular one
			UdfDefinition edited = page.SystemUDFs.Cast<UdfDefinition>().Concat(page.RegularUDFs.Cast<UdfDefinition>()).First(d => d.Key == code.Key);
			// The typed text goes on a new empty field of the found definition.
			edited.NewEmptyField(true).Text = "TC-7";
			edited.Tag = false;
			foreach (CSCase c in new[] { a, b })
				type.GetMethod("UpdateUDFs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { c });
			// Each case reads back TC-7 from its own stored field.
			foreach (CSCase c in new[] { a, b })
				Assert.Equal("TC-7", master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(c.Key, true).Cast<UdfDefinition>().First(d => d.Key == code.Key).Field.Text);
		}

		[Fact]
		public void CasesGlobalEditGivesItsRulesTabTheTickedCases()
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit();
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/csglobaledit.aspx", master, login);
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			// two cases ticked in the cases' grid, which sends them to its data server before the dialog opens
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"]);
			grid.Selection.AddRange(new[] { "CSCase-A", "CSCase-B" });
			// Registered under cases, where the dialog finds the grid's selection.
			MaxGrid2DataServer.RegisterDataProvider(page, "cases", grid);
			// the page's controls, as its markup and OnInit give them
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) ?? typeof(Valraria.Web.UI.MaxTabbedDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			// Each control is created from its field's type, named after the field and added to
			// the page.
			foreach (string name in new[] { "pageTitle", "hidSelectedValues", "btnOK", "btnCancel", "ActionsFooter" })
			{
				Control c = (Control)Activator.CreateInstance(member(name).FieldType);
				c.ID = name;
				member(name).SetValue(page, c);
				page.Controls.Add(c);
			}
			member("m_StrResMgr").SetValue(page, session["StringResourceManager"]);
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// The keys are joined by commas in the order they were added.
			Assert.Equal("CSCase-A,CSCase-B", ((Valraria.Web.UI.IGlobalEditDialog)page).hidSelectedValues.Value);
		}

		[Fact]
		public void CasesGlobalEditsOkAfterTheSessionEndedShowsTheExpiredSessionPanel()
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit();
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/csglobaledit.aspx", master, login);
			// the session ended while the dialog was open: the new one holds no login
			session.Remove("maxAb");
			session.Remove("loginString");
			session.Remove("loggedInUser");
			// the page's controls, as its markup gives them
			Func<string, FieldInfo> member = name => page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) ?? typeof(Valraria.Web.UI.MaxTabbedDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (string name in new[] { "pageTitle", "hidSelectedValues", "btnOK", "btnCancel", "ActionsFooter", "panelExpiredSession" })
			{
				Control c = (Control)Activator.CreateInstance(member(name).FieldType);
				c.ID = name;
				member(name).SetValue(page, c);
				page.Controls.Add(c);
			}
			((Panel)member("panelExpiredSession").GetValue(page)).Visible = false;
			// OK pressed: a post-back
			typeof(Page).GetField("isPostBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, true);
			// OnInit, then Page_Load, then the click, in a request's order.
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			page.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// OK in a session without a login shows the expired-session panel that was hidden
			// before.
			Assert.True(((Panel)member("panelExpiredSession").GetValue(page)).Visible);
		}

		[Fact]
		public void ArticleSearchOffersTheUsersAsCreators()
		{
			// the article search's creator list (its blank item added after them) chooses no creator unless one is picked
			OptionList creators = master.CreateOptionAccess(login).ReadSearchList(new Article().Creator);
			// The creators list the users' keys, User-MASTER among them.
			Assert.Contains(creators.Cast<Option>(), o => o.FieldValue == "User-MASTER");
		}

		[Fact]
		public void ArticleSearchFindsAWordOfThePhraseAtTheStartOfATitle()
		{
			ArticleAccess articles = master.CreateArticleAccess(login);
			foreach (string title in new[] { "Pump leaks", "Fan noise" })
			{
				Article a = new Article();
				a.Name.Value = title;
				articles.Insert(a);
			}
			Valraria.Employee.Dialogs.ArticleSearch search = new Valraria.Employee.Dialogs.ArticleSearch();
			RadioButtonList options = new RadioButtonList();
			// The one option, value 3, is the chosen one; the dialog reads the choice from this
			// list.
			options.Items.Add(new ListItem("", "3"));
			options.SelectedValue = "3";
			typeof(Valraria.Employee.Dialogs.ArticleSearch).GetField("rblSearchOptions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(search, options);
			// Lower-case pump still finds Pump leaks.
			typeof(Valraria.Employee.Dialogs.ArticleSearch).GetField("txtPhrase", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(search, new TextBox { Text = "pump" });
			string phrase = (string)typeof(Valraria.Employee.Dialogs.ArticleSearch).GetMethod("ConstructSearchStringPhrase", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, null);
			Assert.Equal("Pump leaks", ((Article)Assert.Single(articles.ReadList(phrase))).Name.Value);
		}

		/// <summary>The phrase search dialog in a session that holds no login (its markup's controls given), through its load.</summary>
		private Valraria.Employee.Dialogs.ArticleSearch LoadedArticleSearch(bool newSession, bool postBack)
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.ArticleSearch page = new Valraria.Employee.Dialogs.ArticleSearch();
			// newSession is passed on to Open.
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/ArticleSearch.aspx", master, login, newSession);
			// Removing these keys leaves the session with no login.
			foreach (string key in new[] { "maxAb", "loginString", "loggedInUser" })
				session.Remove(key);
			// The controls of the dialog's markup, each created from its field's type and named
			// after the field.
			foreach (string name in new[] { "btnOK", "btnCancel", "searchNoteLabel", "rblSearchOptions", "txtPhrase", "ModifyCurrentListOptions" })
			{
				FieldInfo field = page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				Control c = (Control)Activator.CreateInstance(field.FieldType);
				c.ID = name;
				field.SetValue(page, c);
				page.Controls.Add(c);
			}
			// Set before OnInit, so both handlers see the post-back or first load chosen.
			typeof(Page).GetField("isPostBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, postBack);
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			return page;
		}

		[Fact]
		public void ArticleSearchOpenedAgainAfterTheSessionEndedClosesAsExpired()
		{
			// the second opening after the session ended comes in the session that the first one began
			Valraria.Employee.Dialogs.ArticleSearch page = LoadedArticleSearch(false, false);
			// Opening again with no login registers the SessionExpired startup script.
			Assert.True(page.IsStartupScriptRegistered("SessionExpired"));
		}

		[Fact]
		public void ArticleSearchsOkAfterTheSessionEndedSavesNoSearchAndClosesAsExpired()
		{
			// A new session and a post-back, as when OK is pressed.
			Valraria.Employee.Dialogs.ArticleSearch page = LoadedArticleSearch(true, true);
			((TextBox)page.FindControl("txtPhrase")).Text = "pump";
			page.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// No search is kept in the session.
			Assert.Null(page.Session["_kb_searchstring"]);
			Assert.True(page.IsStartupScriptRegistered("SessionExpired"));
		}

		[Fact]
		public void ArticleContentIsWrittenOutForReading()
		{
			ArticleAccess access = master.CreateArticleAccess(login);
			Article a = new Article();
			a.Name.Value = "Clearing jams";
			// The content is stored from the stream together with its file name.
			access.Insert(a, "jams.txt", new MemoryStream(System.Text.Encoding.UTF8.GetBytes("Open the tray.")));
			// Download writes the content under the tmp folder and returns the file's path.
			string path = access.Download(a.Key, Path.Combine(folder.Path, "tmp"));
			// The file holds the stored text.
			Assert.Equal("Open the tray.", File.ReadAllText(path));
		}
	}
}
