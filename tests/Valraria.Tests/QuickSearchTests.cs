/*
 * Drives the quick-search dialogs of the employee and customer portals, and the employee portal's
 * quick-search panel. It then checks which address book entries are found by the search string
 * each leaves in the session. The constructor inserts two companies for each test. Search builds
 * the employee dialog with fresh controls, opens it with a query string, runs SetInterfaceStrings
 * and Page_Load, types the text and clicks search, all by reflection through Call and Control.
 * Tests read the stored search string back through AbEntryAccess.ReadList and compare keys or
 * names.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee.Dialogs;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class QuickSearchTests : SalesAddressBook
	{
		public QuickSearchTests()
		{
			foreach (string name in new[] { "Bolt Industries", "Harbour Freight" })
			{
				Company company = new Company();
				company.CompanyName.Value = name;
				master.CreateAbEntryAccess(login).Insert(company);
			}
		}

		private static object Call(object page, string method, params object[] args)
		{
			// Finds public or non-public instance methods by name alone, so the name must not be
			// overloaded or GetMethod throws an ambiguity exception.
			return page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(page, args);
		}

		private static T Control<T>(object page, string field)
		{
			// Casts the field's value to T, so the caller must name the control's actual type or
			// one of its base types.
			return (T)page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(page);
		}

		/// <summary>The page with a new control in each of its control fields, as its markup would give them.</summary>
		private static T WithControls<T>(T page) where T : Page
		{
			// Only control types with a public parameterless constructor are filled in; any other
			// field stays null.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(page, Activator.CreateInstance(f.FieldType));
			return page;
		}

		/// <summary>The dialog as the address book's quick-search menu opens it, with the typed text searched on OK.</summary>
		private HttpSessionState Search(string query, string text, Action<QuickSearchDlg> change = null)
		{
			QuickSearchDlg dlg = WithControls(new QuickSearchDlg());
			// The query string is passed as the menu's link would carry it. The returned session
			// is where the dialog leaves its search string.
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/QuickSearchDlg.aspx", master, login, false, query);
			// Set to Employee here and to External in the customer portal test.
			session["PortalRootName"] = "Employee";
			// SetContext ties the page to HttpContext.Current, so its Request and Session reach
			// the request that was just opened.
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { HttpContext.Current });
			Control<CheckBox>(dlg, "SearchAllDatesCheckBox").Checked = true;
			Call(dlg, "SetInterfaceStrings");
			Call(dlg, "Page_Load", null, EventArgs.Empty);
			// The text is typed after Page_Load so the load cannot overwrite it. The optional
			// change then lets a test alter controls just before the click.
			Control<TextBox>(dlg, "dlgSearchText").Text = text;
			if (change != null) change(dlg);
			Call(dlg, "searchButton_Click", null, EventArgs.Empty);
			return session;
		}

		[Fact]
		public void TheNameSearchListsTheMatchingEntries()
		{
			// Of the two constructor companies, only Bolt Industries matches Bolt.
			HttpSessionState session = Search("t=AbEntry&r=1&c=CompanyName&s=Company", "Bolt");
			AbEntryList found = master.CreateAbEntryAccess(login).ReadList((string)session["_ab_searchstring"]);
			Assert.Single(found);
			Assert.Equal("Bolt Industries", ((Company)found[0]).CompanyName.Value);
		}

		[Fact]
		public void TheEmailSearchFindsTheEntryOfTheAddress()
		{
			Company crane = new Company();
			crane.CompanyName.Value = "Crane Co";
			crane.EmailAddress1.Value = "info@crane.test";
			master.CreateAbEntryAccess(login).Insert(crane);
			HttpSessionState session = Search("t=AbEntry&r=1&c=EmailAddresses&s=E-mail", "info@crane");
			// Only the part of the address before the domain is typed, and it still finds the
			// entry that holds the full address.
			Assert.Equal(crane.Key, ((AbEntry)Assert.Single(master.CreateAbEntryAccess(login).ReadList((string)session["_ab_searchstring"]))).Key);
		}

		[Fact]
		public void ThePanelsPersonSearchListsIndividualsAndContacts()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Individual ann = new Individual();
			ann.LastName.Value = "Stone";
			access.Insert(ann);
			Contact bob = new Contact();
			bob.LastName.Value = "Stoner";
			// The contact's parent is the first company in the company-only list.
			bob.ParentKey.Value = access.ReadCompanyOnlyList("", 1)[0].Key;
			access.Insert(bob);
			Valraria.Employee.Panels.QuickSearchForm form = WithControls(new Valraria.Employee.Panels.QuickSearchForm());
			HttpSessionState session = EmployeeRequest.Open(form, "Panels/QuickSearchForm.aspx", master, login);
			Call(form, "SetInterfaceStrings");
			Call(form, "Page_Load", null, EventArgs.Empty);
			Control<TextBox>(form, "searchText").Text = "Stone";
			Control<DropDownList>(form, "searchByCombo").SelectedValue = "LastName";
			Control<DropDownList>(form, "searchForCombo").SelectedValue = "Person";
			Call(form, "searchButton_Click", null, EventArgs.Empty);
			AbEntryList found = access.ReadList((string)session["_ab_SearchString"]);
			// Stone also matches Stoner. The asserts fix the order as the individual first, then
			// the contact, with no third entry.
			Assert.Equal(new[] { ann.Key, bob.Key }, new[] { found[0].Key, found[1].Key });
			Assert.Equal(2, found.Count);
		}

		[Fact]
		public void ANameWithQuotesIsFoundByTheQuickSearchOfEitherPortal()
		{
			AbEntryAccess access = master.CreateAbEntryAccess(login);
			Individual pat = new Individual();
			pat.LastName.Value = "O'Brien";
			access.Insert(pat);
			Company cafe = new Company();
			cafe.CompanyName.Value = "The \"Blue\" Cafe";
			access.Insert(cafe);
			// Double quotes inside the typed text still find the company whose name contains them.
			Assert.Equal(cafe.Key, ((AbEntry)Assert.Single(access.ReadList((string)Search("t=AbEntry&r=1&c=CompanyName&s=Company", "The \"Blue\"")["_ab_searchstring"]))).Key);

			// the customer portal's dialog, with the entry kinds and lead choices of its markup
			Valraria.External.Dialogs.QuickSearchDlg dlg = WithControls(new Valraria.External.Dialogs.QuickSearchDlg());
			foreach (string kind in new[] { "Company", "Individual", "Contact" }) Control<CheckBoxList>(dlg, "FindMatching").Items.Add(new ListItem(kind) { Selected = true });
			Control<RadioButtonList>(dlg, "LeadConditions").Items.Add(new ListItem("Unassigned leads", "0"));
			Control<RadioButtonList>(dlg, "LeadConditions").Items.Add(new ListItem("All", "1") { Selected = true });
			// Opened with its own query string and then set to the External portal. Unlike Search,
			// this path loads the dialog without calling SetInterfaceStrings.
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/QuickSearchDlg.aspx", master, login, false, "c=LastName&s=Last%20name");
			session["PortalRootName"] = "External";
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { HttpContext.Current });
			Call(dlg, "Page_Load", null, EventArgs.Empty);
			Control<TextBox>(dlg, "dlgSearchText").Text = "O'Brien";
			Call(dlg, "searchButton_Click", null, EventArgs.Empty);
			// The apostrophe in O'Brien still finds the individual.
			Assert.Equal(pat.Key, ((AbEntry)Assert.Single(access.ReadList((string)session["_ab_searchstring"]))).Key);
		}

		[Fact]
		public void NoEntryKindTickedStoresNoSearch()
		{
			// Clearing FindMatching leaves no entry kind ticked. The dialog then stores no search
			// string at all, so the session value stays null.
			HttpSessionState session = Search("t=AbEntry&c=CompanyName&s=Company", "Bolt", dlg => Control<CheckBoxList>(dlg, "FindMatching").ClearSelection());
			Assert.Null(session["_ab_searchstring"]);
		}
	}
}
