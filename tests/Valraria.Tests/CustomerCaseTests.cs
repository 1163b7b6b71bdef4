/*
 * Tests customer cases of a contact that the constructor places under a new company in the base
 * class's address book. Cases are built from the master user's default case and stored through one
 * case access object. The status codes passed to Assign and Resolve are the values the access's
 * status option lists offer. Statuses, subjects and products are added as items of the cases'
 * user-defined list fields. The grid views, the customer portal grid and the case wizard are
 * driven directly, the wizard by setting its fields through reflection, and some tests read the
 * site's markup and tab configuration files.
 */
using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CustomerCaseTests : SalesAddressBook
	{
		private readonly CSCaseAccess access;
		/// <summary>
		/// The contact shared by the tests; its cases belong to its company.
		/// </summary>
		private readonly Contact ann;

		public CustomerCaseTests()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			// The contact is created with the company's key as its parent, which is why a case of
			// the contact names the company.
			ann = new Contact(acme.Key, null);
			ann.LastName.Value = "Ward";
			master.CreateAbEntryAccess(login).Insert(ann);
			access = master.CreateCSCaseAccess(login);
		}

		[Fact]
		public void NewCaseOfAContactIsStoredAndChanged()
		{
			// the basic tab's OK: a new case from the user's default case, then the stored case changed
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			c.Subject.Value = "Scanner offline";
			access.Insert(c, "", "");
			c.Subject.Value = "Scanner offline again";
			// The second argument is stored as the case's product name, as the read-back shows.
			access.Update(c, "Scanner", "", true);
			// Reading by key gives a one-row list, so index 0 is the stored case.
			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal("Scanner offline again", stored.Subject.Value);
			Assert.Equal("Scanner", stored.ProductName.Value);
		}

		[Fact]
		public void CaseWithoutSubjectIsRefused()
		{
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			// With no subject set, Insert throws a validation exception.
			Assert.Throws<MxValidationException>(() => access.Insert(c, "", ""));
		}

		/// <summary>
		/// Builds a contact case with the given subject and stores it, so the caller can read it
		/// back by its Key.
		/// </summary>
		private CSCase NewCase(string subject)
		{
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			c.Subject.Value = subject;
			access.Insert(c, "", "");
			return c;
		}

		[Fact]
		public void CaseOfAContactIsAssignedEscalatedAndResolved()
		{
			// a new address book offers its cases' statuses for each step
			Assert.Equal(new[] { "57998", "57997" }, Array.ConvertAll(access.ReadStatusOptionListForAssign().ToArray(), o => o.FieldValue));
			Assert.Equal(new[] { "57994", "57993" }, Array.ConvertAll(access.ReadStatusOptionListForResolve().ToArray(), o => o.FieldValue));
			CSCase c = NewCase("Printer jams");
			// 57998 and 57994 are the first values the assign and resolve lists offer, so these
			// calls use statuses that a new book allows.
			access.Assign(c, false, 57998, c.CaseOwner.Value, "Check the tray", false, false, false, false);
			access.Resolve(c, 57994, c.CaseOwner.Value, 0, 0, 0, 0, "", "Cleared the jam", false, false, false, false, false, false);
			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal("Resolved", stored.StatusName.Value);
			// The note passed to Resolve is read back as the solution note.
			Assert.Equal("Cleared the jam", access.GetSolutionNote(stored));
		}

		/// <summary>
		/// Maps options to their display values, keeping the list's order.
		/// </summary>
		private static string[] Names(OptionList options) { return Array.ConvertAll(options.ToArray(), o => o.DisplayValue); }

		[Fact]
		public void NewAddressBookResolvesACaseWithAChosenFeeType()
		{
			// the resolve dialog's fee-type list holds the billing types a new address book has
			CSCase c = NewCase("Printer jams");
			OptionList feeTypes = master.CreateOptionAccess(login).ReadList(c.FeeType);
			// If the new book had no Hourly type, Find would give null and the next line would
			// throw.
			Option hourly = Array.Find(feeTypes.ToArray(), o => o.DisplayValue == "Hourly");
			access.Resolve(c, 57994, c.CaseOwner.Value, int.Parse(hourly.FieldValue), 60, 40, 1.5, "", "Cleared the jam", false, false, false, false, false, false);
			Assert.Equal("Hourly", access.ReadList(MxSearchString.MakeKEY(c.Key))[0].FeeTypeName.Value);
		}

		[Fact]
		public void CaseShowsItsStatusAsItIsNowWithItsCompanyAndContact()
		{
			CSCase c = NewCase("Printer jams");
			// The status is set straight on the case and stored with a plain Update, without
			// Assign.
			c.Status.Value = 57999;
			access.Update(c);
			// the name read with the case is stored with it when a page stores the case it read
			CSCase read = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal("Unassigned", read.StatusName.Value);
			access.Resolve(read, 57994, read.CaseOwner.Value, 0, 0, 0, 0, "", "Cleared the jam", false, false, false, false, false, false);
			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			// The stored name follows the status that Resolve set, not the Unassigned name carried
			// in from the read.
			Assert.Equal("Resolved", stored.StatusName.Value);
			// a contact's case: the contact's company and the contact
			Assert.Equal("Acme", stored.ParentName.Value);
			// The contact name column holds the contact's last name.
			Assert.Equal("Ward", stored.ContactName.Value);
		}

		[Fact]
		public void StatusAndSubjectAddedInThePreferencesReachTheCases()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem waiting = new UdfSetupTableItem(), subject = new UdfSetupTableItem();
			waiting.Name.Value = "Waiting on customer";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseStatusUdfSetup().Key, ref waiting);
			// With these flags the new status is offered for assigning but not for escalating, as
			// the assertions below show.
			access.SaveStatusAvbailability(waiting, true, false, false);
			subject.Name.Value = "Paper jam";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseSubjectUdfSetup().Key, ref subject);
			// A subject item added the same way shows up in the Subject field's option list.
			Assert.Contains("Paper jam", Names(master.CreateOptionAccess(login).ReadList(new CSCase().Subject)));
			// offered where its availability lets it be, and named on the case given it
			Assert.DoesNotContain("Waiting on customer", Names(access.ReadStatusOptionListForEscalate()));
			Option status = Array.Find(access.ReadStatusOptionListForAssign().ToArray(), o => o.DisplayValue == "Waiting on customer");
			CSCase c = NewCase("Printer jams");
			// Option values are strings, so the status is parsed before Assign takes it.
			access.Assign(c, false, int.Parse(status.FieldValue), c.CaseOwner.Value, "", false, false, false, false);
			Assert.Equal("Waiting on customer", access.ReadList(MxSearchString.MakeKEY(c.Key))[0].StatusName.Value);
		}

		[Fact]
		public void CasesListNamesAStatusAddedInThePreferences()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem waiting = new UdfSetupTableItem();
			waiting.Name.Value = "Awaiting parts";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseStatusUdfSetup().Key, ref waiting);
			access.SaveStatusAvbailability(waiting, true, true, true);
			Option status = Array.Find(access.ReadStatusOptionListForAssign().ToArray(), o => o.DisplayValue == "Awaiting parts");
			CSCase c = NewCase("Printer jams");
			access.Assign(c, false, int.Parse(status.FieldValue), c.CaseOwner.Value, "", false, false, false, false);
			// the cases' grid shows the status column by the status's name, not its number
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			// The first column set-up's view, narrowed to this case, gives one row; its cells are
			// turned to strings to look for the name.
			System.Data.DataTable view = setups.ReadCSCaseView(setups.ReadCSCaseColumnSetupList()[0].Key, MxSearchString.MakeKEY(c.Key), 0, "en-US");
			Assert.Contains("Awaiting parts", Array.ConvertAll(view.Rows[0].ItemArray, Convert.ToString));
		}

		[Fact]
		public void CasesListNamesTheAssignedUserAndNoStatusWhenNoneIsChosen()
		{
			CSCase c = NewCase("Printer jams");
			c.AssignedTo.Value = c.CaseOwner.Value;
			access.Update(c);
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			System.Data.DataRow row = setups.ReadCSCaseView(setups.ReadCSCaseColumnSetupList()[0].Key, MxSearchString.MakeKEY(c.Key), 0, "en-US").Rows[0];
			// the default view's columns: case, subject, status, assigned to, deadline
			Assert.Equal("", row["DATA0003"]);
			Assert.Equal("MASTER", row["DATA0004"]);
		}

		[Fact]
		public void NewCaseStartsWithNothingChosenAndIsStoredOnce()
		{
			// the basic tab reads an unset list or amount as 0 and a case without id as new
			CSCase c = new CSCase(ann.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			Assert.Equal("0", c.Status.ToFriendlyString("en-US"));
			Assert.Equal("0.00", c.Fee.ToFriendlyString("en-US"));
			Assert.True(c.CaseId.IsEmpty);
			c.Subject.Value = "Toner low";
			access.Insert(c, "", "");
			// Insert gives the case its id, so the stored copy's id is set.
			Assert.False(access.ReadList(MxSearchString.MakeKEY(c.Key))[0].CaseId.IsEmpty);
		}

		[Fact]
		public void EntryDialogListsTheEntrysCasesByStatus()
		{
			CSCase open = NewCase("Printer jams"), done = NewCase("Toner low");
			access.Resolve(done, 57994, done.CaseOwner.Value, 0, 0, 0, 0, "", "Sent toner", false, false, false, false, false, false);
			// The filter holds the resolved status value and a format that turns it into an
			// equality test on the status field.
			Valraria.Web.UI.MaxGridFilter status = new Valraria.Web.UI.MaxGridFilter("StatusFilter", "Filter:", null, "57994");
			status.FilterFormatString = Valraria.External.Search.EQ(new CSCase().Status.FieldName, "{0}");
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			string setup = setups.ReadCSCaseColumnSetupList()[0].Key;
			Assert.Equal(2, setups.ReadCSCaseView(setup, "KEY(" + ann.Key + ")", 0, "en-US").Rows.Count);
			// Unfiltered, the contact's key search gives both cases; combined with the status
			// filter, only the resolved case is left, so 2 rows drop to 1.
			Assert.Single(setups.ReadCSCaseView(setup, status.FilterString("KEY(" + ann.Key + ")"), 0, "en-US").Rows);
			// a status value is shown as its list value
			Assert.Equal("57994", done.Status.ToFriendlyString("en-US"));
		}

		[Fact]
		public void CustomerPortalListsOnlyTheCasesOfTheCustomersEntry()
		{
			NewCase("Printer jams");
			Company globex = new Company();
			globex.CompanyName.Value = "Globex";
			master.CreateAbEntryAccess(login).Insert(globex);
			// A case under another company, which the portal must leave out.
			CSCase other = new CSCase(globex.Key, access.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), access);
			other.Subject.Value = "Scanner offline";
			access.Insert(other, "", "");
			// the customer portal's cases page, Ann logged in (the session works as MASTER, whose queue holds both cases)
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(new System.Web.UI.Page(), "Content/CSCases.aspx", master, login);
			session["visitorKey"] = ann.Key;
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"], null);
			System.Collections.IDictionary rows = Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage.Rows(grid, null, null);
			// Only one of the two stored cases is counted for the visitor.
			Assert.Equal(1, rows["total"]);
			Assert.Contains("Printer jams", ((System.Collections.ArrayList)((System.Collections.ArrayList)rows["rows"])[0]).ToArray());
		}

		[Fact]
		public void CaseWizardListsTheProductsAndTheGradesOfANewAddressBook()
		{
			// a product added to the cases' Products (the Administrator's field set-up adds its items so)
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem widget = new UdfSetupTableItem();
			widget.Name.Value = "Widget";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref widget);

			// the lists the customer portal's case wizard binds: the products, and the priorities and severities it needs one of
			OptionAccess options = master.CreateOptionAccess(login);
			CSCase wizardCase = new CSCase();
			// Assert.Single returns the one option, so the added product is the only product in a
			// new book.
			Option product = (Option)Assert.Single(options.ReadList(wizardCase.Product));
			Assert.Equal("Widget", product.DisplayValue);
			Assert.True(int.Parse(product.FieldValue) > 0);
			Assert.Equal(new[] { "Low", "Medium", "High" }, Names(options.ReadList(wizardCase.Priority)));
			Assert.Equal(new[] { "Low", "Medium", "High" }, Names(options.ReadList(wizardCase.Severity)));
		}

		[Fact]
		public void CaseWizardFinishedWithNoCategoriesStoresTheCase()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem widget = new UdfSetupTableItem();
			widget.Name.Value = "Widget";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref widget);
			Valraria.External.Dialogs.CSCases.CaseWizard page = new Valraria.External.Dialogs.CSCases.CaseWizard();
			Type type = page.GetType();
			System.Reflection.BindingFlags member = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			foreach (System.Reflection.FieldInfo f in type.GetFields(member))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/CSCases/CaseWizard.aspx", master, login);
			session["visitorKey"] = ann.Key;
			// a configured wizard whose category must be chosen, in an address book without categories
			Valraria.External.CustomCSCaseWizard config = new Valraria.External.CustomCSCaseWizard((Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]);
			config.MandatoryCategory = true;
			config.MandatoryType = false;
			// The configuration, mode, login and case access are set before LoadOptionLists and
			// the finish handler are called.
			type.GetField("oWizConfig", member).SetValue(page, config);
			type.GetField("sMode", member).SetValue(page, "STANDARD");
			type.GetField("LoginString", member).SetValue(page, login);
			type.GetField("oCSAccess", member).SetValue(page, access);
			type.GetMethod("LoadOptionLists", member).Invoke(page, null);
			((System.Web.UI.WebControls.TextBox)type.GetField("txtSummary", member).GetValue(page)).Text = "Pump leaks";
			type.GetMethod("btnFinish_Click", member).Invoke(page, new object[] { null, EventArgs.Empty });
			// Even though a category is mandatory and none exist, the finish handler stores the
			// case and leaves its key in the session, where it is read back.
			Assert.Equal("Pump leaks", access.ReadList(MxSearchString.MakeKEY((string)session["newlyAddedEntryKey"]))[0].Subject.Value);
		}

		[Fact]
		public void CustomerCaseDialogShowsTheCaseItsNotesAndDocumentsWithCaptions()
		{
			System.Xml.XmlDocument tabs = new System.Xml.XmlDocument();
			tabs.Load(OpportunityPagesTests.SiteFile("External/config/DialogTabs.xml"));
			System.Collections.Generic.List<string> pages = new System.Collections.Generic.List<string>();
			// Every tab of the dialog with id cs is checked in file order; its caption key is
			// GEN_DLG_TAB_CS_ followed by the tab id in upper case.
			foreach (System.Xml.XmlElement tab in tabs.SelectNodes("//dialog[@id='cs']/tab"))
			{
				pages.Add(tab.GetAttribute("url"));
				// the caption the dialog reads for the tab
				Assert.False(string.IsNullOrEmpty(Resources.External.ResourceManager.GetString("GEN_DLG_TAB_CS_" + tab.GetAttribute("id").ToUpper())));
			}
			// The tab pages must come in this order.
			Assert.Equal(new[] { "CaseBasicInfo.ascx", "ABNotes.ascx", "abdocuments.ascx" }, pages.ToArray());
		}

		[Fact]
		public void ViewInAddressBookOfTheCasesPageOpensTheChosenCasesEntry()
		{
			CSCase c = NewCase("Printer jams");
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(new System.Web.UI.Page(), "Content/CSCases.aspx", master, login);
			session["visitorKey"] = ann.Key;
			CSGridDataProvider grid = new CSGridDataProvider(master, login, (User)session["loggedInUser"], null);
			// what the page's script asks the portal's grid data server for the chosen case
			string page = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("External/Content/CSCases.aspx"));
			Assert.Contains("../MaxGrid/Server/MaxGridDataServer.aspx?gridId=cases&command=extra&codeId=VIEWINABBTN&key=", page);
			Assert.Contains("MaxGrid_Server_MaxGridDataServer", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("External/MaxGrid/Server/MaxGridDataServer.aspx")));
			// The grid's extra-data command for the view button gets the case key, as the page's
			// script sends it.
			grid.OnRowExtraData("VIEWINABBTN", c.Key);
			System.Collections.IDictionary tables = (System.Collections.IDictionary)Valraria.Web.UI.MaxGrid.MaxGrid2DataServerPage.Results(grid)["tables"];
			// The first value of the first ExtraData row is the key of the contact that owns the
			// case, the entry to open.
			Assert.Equal(ann.Key, ((string[])((System.Collections.ArrayList)tables["ExtraData"])[0])[0]);
		}

		[Fact]
		public void CaseWizardHoldsEachStepsFieldsInItsPanel()
		{
			string page = System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("External/Dialogs/CSCases/CaseWizard.aspx"));
			string[,] steps = { { "panelStart", "cmbProduct" }, { "panelStart", "cmbUdf3" }, { "panelDescription", "txtSummary" }, { "panelDescription", "txtDescription2" }, { "panelFinish", "txtFinish" } };
			for (int i = 0; i < steps.GetLength(0); i++)
				Assert.Matches("<asp:Panel ID=\"" + steps[i, 0] + "\"((?!</asp:Panel>)[\\s\\S])*ID=\"" + steps[i, 1] + "\"", page);
		}

		[Fact]
		public void CaseWizardsSummaryBoxHoldsTheSummaryAsWritten()
		{
			System.IO.StringWriter text = new System.IO.StringWriter();
			// The writer comes from the wizard page's own CreateHtmlTextWriter, so the panel
			// renders as the page would render it.
			System.Web.UI.HtmlTextWriter writer = (System.Web.UI.HtmlTextWriter)typeof(System.Web.UI.Page).GetMethod("CreateHtmlTextWriter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(new Valraria.External.Dialogs.CSCases.CaseWizard(), new object[] { text });
			System.Web.UI.WebControls.Panel panel = new System.Web.UI.WebControls.Panel();
			panel.Controls.Add(new System.Web.UI.WebControls.TextBox { TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine, Text = "Type:" });
			panel.RenderControl(writer);
			// A tab written before the text would land inside the multi-line box and change what
			// it holds, so the text must be rendered with no tab added before it.
			Assert.DoesNotContain("\tType:", text.ToString());
		}
	}
}
