/*
 * Tests the customer portal's address book dialogs against the Sales address book that
 * SalesAddressBook sets up, using its master and login fields for all data access. Each test first
 * stores entries or favourite lists through the access objects. It then either reads them back
 * with a search string or drives a page class without a web server. To drive a page, its control
 * fields are filled by reflection, EmployeeRequest.Open makes a request and session,
 * Page.SetContext binds the page to HttpContext.Current, and Page_Load or a click handler is
 * invoked. The handlers read what the earlier steps provide, so this order is needed.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// The shared "data folder" collection makes xUnit run these tests one at a time with the other
	/// classes of that collection, so they never use the data folder concurrently.
	/// </summary>
	[Collection("data folder")]
	public class ExternalAddressBookTests : SalesAddressBook
	{
		[Fact]
		public void VisitorsNameSearchListsOnlyTheEntriesWhoseLeadHeIs()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			// Both company names match the pattern Acme% used below, so the name alone cannot tell
			// them apart.
			Company acme = new Company(), bolt = new Company();
			acme.CompanyName.Value = "Acme Ltd";
			bolt.CompanyName.Value = "Acme Bolts";
			entries.Insert(acme);
			entries.Insert(bolt);
			Individual visitor = new Individual();
			visitor.LastName.Value = "Stone";
			entries.Insert(visitor);
			// Only acme gets a partner link to the visitor, so bolt has to drop out of the result
			// through the PartnerKey condition even though its name matches.
			entries.AddPartnerLink(acme.Key, visitor.Key, true, "Lead");
			// as the address-name search writes it: the visitor's leads, then the name typed
			AbEntryList found = entries.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("PartnerKey", visitor.Key), MxSearchString.MakeLIKE("CompanyName", "Acme%")));
			Assert.Single(found);
			Assert.Equal(acme.Key, found[0].Key);
		}

		[Fact]
		public void FavouriteListsDialogListsTheListsByName()
		{
			FavoriteListAccess lists = master.CreateFavoriteListAccess(login);
			// The lists are inserted in reverse alphabetical order, so the order expected in the
			// list box can only come from sorting by name.
			foreach (string name in new[] { "Prospects", "Key accounts" })
			{
				FavoriteList list = new FavoriteList();
				list.Name.Value = name;
				lists.Insert(list);
			}
			Page page = Loaded(new Valraria.External.Dialogs.FavoriteLists(), "Dialogs/FavoriteLists.aspx", "");
			ListBox shown = Field<ListBox>(page, "FavoriteListBox");
			Assert.Equal(2, shown.Items.Count);
			Assert.Equal("Key accounts", shown.Items[0].Text);
			Assert.Equal("Prospects", shown.Items[1].Text);
			// Only the prefix of the item's value is checked, so the test does not depend on the
			// key that Insert generated.
			Assert.StartsWith("FavoriteList-", shown.Items[0].Value);
		}

		[Fact]
		public void FavouriteListPropertiesShowTheListWithItsOwnerAndRenameIt()
		{
			FavoriteListAccess lists = master.CreateFavoriteListAccess(login);
			FavoriteList list = new FavoriteList();
			list.Name.Value = "Prospects";
			lists.Insert(list);
			// The key is URL-encoded because it travels in the query string next to mode=PROP.
			Page page = Loaded(new Valraria.External.Dialogs.FavoriteListsProperties(), "Dialogs/FavoriteListsProperties.aspx", "mode=PROP&key=" + HttpUtility.UrlEncode(list.Key));
			Assert.Equal("Prospects", Field<TextBox>(page, "txtName").Text);
			// The list was inserted under MASTER's login, and the owner drop-down is expected to
			// preselect that user's key.
			Assert.Equal(User.GetUserKeyFromId("MASTER"), Field<DropDownList>(page, "ddlOwner").SelectedValue);
			Field<TextBox>(page, "txtName").Text = "Prospects 2027";
			// The private handler is invoked directly in place of a posted click. The name is then
			// read back from storage, so the test shows the rename was saved and not merely
			// displayed.
			page.GetType().GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal("Prospects 2027", lists.ReadList()[0].Name.Value);
		}

		[Fact]
		public void AdvancedSearchFindsTheIndividualWhoseLastNameHoldsAnApostrophe()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			// Brien is the tail of O'Brien, so a search that dropped or mishandled the apostrophe
			// could also return the second entry, and the asserts below rule that out.
			Individual obrien = new Individual(), brien = new Individual();
			obrien.LastName.Value = "O'Brien";
			brien.LastName.Value = "Brien";
			entries.Insert(obrien);
			entries.Insert(brien);
			// a later request of the session that opened the dialog
			Page page = new Valraria.External.Dialogs.AdvSearchDlg();
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// Unlike in Loaded, the request is opened with false and the request encoding is left
			// alone. The query ownertype=ABENTRY is what the dialog receives.
			EmployeeRequest.Open(page, "Dialogs/AdvSearchDlg.aspx", master, login, false, "ownertype=ABENTRY")["PortalRootName"] = "External";
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// The reflection loop above fills only fields, so this control, which is added to the
			// page's tree under its ID, has to be placed there by hand before Page_Load.
			page.Controls.Add(new TableCell { ID = "Tablecell8" });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// the dialog's entry kinds (Individual ticked) and lead choices, and the one value set: Last name = O'Brien
			foreach (string kind in new[] { "Company", "Individual", "Contact" }) Field<CheckBoxList>(page, "FindMatching").Items.Add(new ListItem(kind, kind) { Selected = kind == "Individual" });
			// Four lead choices, with none selected.
			for (int i = 0; i < 4; i++) Field<RadioButtonList>(page, "LeadConditions").Items.Add(new ListItem(i.ToString()));
			Valraria.External.Dialogs.AdvSearch.ValueSet lastName = new Valraria.External.Dialogs.AdvSearch.ValueSet(new Valraria.External.MaxField("LastName"));
			lastName.Add("O'Brien", "");
			Field<System.Collections.ArrayList>(page, "arrSearchRows").Add(lastName);
			page.GetType().GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// The dialog leaves its search string in the session under _ab_searchstring. Running
			// that string against the store checks how the apostrophe is quoted, all the way from
			// the dialog to the query.
			AbEntryList found = entries.ReadList((string)page.Session["_ab_searchstring"]);
			Assert.Single(found);
			Assert.Equal(obrien.Key, found[0].Key);
		}

		/// <summary>The customer portal's page of the path, loaded (its first request) with MASTER's session.</summary>
		private Page Loaded(Page page, string path, string query)
		{
			// No markup is parsed here, so these fields would otherwise stay null. Every
			// non-public control field whose type has a parameterless constructor gets a fresh,
			// empty instance.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// true marks this as the session's first request. The returned session is also given
			// the portal root name that the pages read.
			EmployeeRequest.Open(page, path, master, login, true, query)["PortalRootName"] = "External";
			// This works only after Open, because the request it changes is the one Open has just
			// made current.
			HttpContext.Current.Request.ContentEncoding = System.Text.Encoding.UTF8;
			// Page.SetContext is non-public. Without this call the page's Request and Session
			// would not reach the context that Open prepared.
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			return page;
		}

		/// <summary>
		/// Looks up the field on the page's concrete type. A wrong name makes GetField return null
		/// and the GetValue call throw, and a wrong T makes the cast throw.
		/// </summary>
		private static T Field<T>(Page page, string name) { return (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page); }
	}
}
