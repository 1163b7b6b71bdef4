/*
 * Tests of the opportunities list page: the toolbar's view-in-address-book command, Edit > Delete,
 * and checks on the page markup's menu items. Posted builds the page with a posted form that is
 * put into the current request by reflection, and with an empty grid in its oppGrid field. The
 * handlers then read the ticked and current rows from the oppGrid$sel and oppGrid$cur values. The
 * markup checks read the site's .aspx files through OpportunityPagesTests.SiteFile and look for
 * the expected script calls.
 */
using System;
using System.IO;
using System.Reflection;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class OpportunitiesMenuTests : SalesAddressBook
	{
		/// <summary>
		/// Each call inserts its own "Acme" company and one opportunity under it.
		/// </summary>
		private Opportunity Add(string objective)
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = objective;
			master.CreateOpportunityAccess(login).Insert(o);
			return o;
		}

		/// <summary>Edit > Delete on the list's posted form (name, value pairs).</summary>
		private void Delete(params string[] form)
		{
			Valraria.Employee.Content.Opportunities page = Posted(form);
			page.GetType().GetMethod("DeleteEntries", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
		}

		/// <summary>The list's page on its posted form (name, value pairs).</summary>
		private Valraria.Employee.Content.Opportunities Posted(params string[] form)
		{
			Valraria.Employee.Content.Opportunities page = new Valraria.Employee.Content.Opportunities();
			EmployeeRequest.Open(page, "Content/Opportunities.aspx", master, login, false);
			System.Web.HttpContext context = System.Web.HttpContext.Current;
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { context });
			// Creates the internal form collection type through its non-public constructor, then
			// fills it from the pairs: form[0] is a name and form[1] its value. An odd count would
			// index past the end.
			System.Collections.Specialized.NameValueCollection posted = (System.Collections.Specialized.NameValueCollection)Activator.CreateInstance(typeof(System.Web.HttpRequest).Assembly.GetType("System.Web.WebROCollection"), true);
			for (int i = 0; i < form.Length; i += 2) posted.Add(form[i], form[i + 1]);
			// SetForm installs the collection as Request.Form, which is where the handlers read
			// the grid's posted values.
			typeof(System.Web.HttpRequest).GetMethod("SetForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(context.Request, new object[] { posted });
			Valraria.Web.UI.MaxGrid.MaxGrid2 grid = new Valraria.Web.UI.MaxGrid.MaxGrid2();
			grid.ID = "oppGrid";
			// The grid is given the ID oppGrid, matching the prefix of the posted names the tests
			// use.
			page.GetType().GetField("oppGrid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, grid);
			return page;
		}

		[Fact]
		public void ViewInAddressBookOfTheToolbarOpensTheEntryOfTheChosenOpportunity()
		{
			Opportunity trucks = Add("Sell 10 trucks");
			// oppGrid$cur names trucks as the current row.
			Valraria.Employee.Content.Opportunities page = Posted("oppGrid$cur", trucks.Key);
			page.Session["isFullTextSearchingDocs"] = "False";
			page.GetType().GetMethod("oppGrid_ToolbarButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, "ViewInAb" });
			StringWriter scripts = new StringWriter();
			// Renders the page's registered startup scripts into a writer, so the test can see the
			// script the toolbar handler registered.
			typeof(System.Web.UI.ClientScriptManager).GetMethod("WriteStartupScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new System.Web.UI.HtmlTextWriter(scripts) });
			// The script opens the opportunity's parent entry, the company, with its key
			// URL-encoded.
			Assert.Contains("openAbEntry ( \"" + System.Web.HttpUtility.UrlEncode(trucks.ParentKey) + "\" )", scripts.ToString());
		}

		[Fact]
		public void EditDeleteDeletesTheTickedOpportunitiesElseTheChosenOne()
		{
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			Opportunity trucks = Add("Sell 10 trucks"), crane = Add("Sell a crane");
			// Crane is ticked and trucks is current: only the ticked one is deleted.
			Delete("oppGrid$sel", crane.Key, "oppGrid$cur", trucks.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(crane.Key)));
			Assert.Single(access.ReadList(MxSearchString.MakeKEY(trucks.Key)));
			// With nothing ticked, the current row is deleted.
			Delete("oppGrid$cur", trucks.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(trucks.Key)));
		}

		[Fact]
		public void MenuItemsOpenTheirDialogsOrRunTheGridsCommandsInsteadOfPostingIdsNoOneHandles()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Opportunities.aspx"));
			foreach (string id in new[] { "ACTION_CREATEAPPT", "ACTION_CREATETASK", "ACTION_TIMETASK", "ACTION_WRITEEMAIL", "ACTION_DRAWMAP", "ADDTO_FAVLIST", "REMFR_FAVLIST", "VIEW_FAVLISTS", "EDIT_OPP_MONITORING", "PRINT_COLUMNREPORT", "VIEW_COLORINGRULES", "VIEW_COLUMNSETUP", "UNDO_SEARCH", "UNDO_CLEAR", "ddmenucmd008", "ddmenucmd009", "ddmenucmd010", "LAST_CATALOG_SEARCHES", "LastSearchesEmpty", "LastCatalogSearch0", "LastCatalogSearch9", "RESET_LAST_SEARCHES" })
				Assert.DoesNotContain("menuAction('" + id + "')", page);
			Assert.Contains("<script type=\"text/javascript\" src=\"GridMenu.js\"></script>", page);
			Assert.Contains("onclick=\"favListDlg('ADD', 'AddToFavoriteList')\"", page);
			// the favourite-list dialog's answer reaches the list, which then runs the grid's command
			Assert.Contains("window.opener.dialogDone(v)", File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/FavoriteListsModify.aspx")));
		}

		[Fact]
		public void SearchItemsOpenTheirSearchesAndRepeatAllFieldsRunsTheLastOne()
		{
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Opportunities.aspx"));
			// Takes the onclick value from the same tag as the given id; if nothing matches, the
			// group is empty and the Contains checks below fail.
			Func<string, string> onclick = id => System.Text.RegularExpressions.Regex.Match(page, "id=\"" + id + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("AdvSearchDlg.aspx?ownertype=OPPORTUNITY", onclick("Search_AllFields"));
			// The ampersand is written as &amp; because the URL sits in a markup attribute.
			Assert.Contains("QuickSearchDlg.aspx?t=Opportunity&amp;c=Objective", onclick("Search_Objective"));
			Assert.Contains("QuickSearchDlg.aspx?t=Opportunity&amp;c=Status", onclick("Search_Status"));
			Assert.Contains("QuickSearchDlgDate.aspx?t=Opportunity&amp;c=CloseDate", onclick("Search_CloseDate"));
			Assert.Contains("SearchNotes.aspx?ctx=1", onclick("SEARCH_NOTES"));
			// Repeating the last search posts LASTSEARCHAVAILABLE to the grid through gridPostIf.
			Assert.Contains("gridPostIf('oppGrid', 'LASTSEARCHAVAILABLE', true, 'LastSearch')", page);
			Assert.DoesNotContain("menuAction('Search_", page);
			Assert.DoesNotContain("menuAction('REPEAT_ALL_FIELDS')", page);
		}
	}
}
