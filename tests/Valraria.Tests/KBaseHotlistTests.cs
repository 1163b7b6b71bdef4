/*
 * Tests the employee pages for the knowledge base and the hot list. Delete and complete commands
 * are posted through CampaignPagesTests.Post, and the stored records are read back by key. Case
 * and article numbers are checked after deletes. Menu items that act on the client are checked in
 * the pages' markup, and the field dialog and the search dialog are driven by setting their
 * private fields by reflection and calling their methods directly. Every test works in the Sales
 * book from SalesAddressBook through its master and login.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class KBaseHotlistTests : SalesAddressBook
	{

		/// <summary>
		/// Inserts an article with the given title and returns it, so callers can use the key and
		/// number it was given on insert.
		/// </summary>
		private Article AddArticle(ArticleAccess access, string title)
		{
			Article a = new Article();
			a.Name.Value = title;
			access.Insert(a);
			return a;
		}

		[Fact]
		public void KnowledgeBasesDeleteMenuDeletesTheTickedArticles()
		{
			ArticleAccess access = master.CreateArticleAccess(login);
			Article jams = AddArticle(access, "Clearing jams"), valves = AddArticle(access, "Valve care");
			Valraria.Employee.Content.KBase page = new Valraria.Employee.Content.KBase();
			EmployeeRequest.Open(page, "Content/KBase.aspx", master, login);
			// the grid's keys carry the article's kind before its key
			CampaignPagesTests.Post(page, "articles", "DeleteArticles", "articles$sel", "T" + jams.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(jams.Key), 0));
			Assert.Single(access.ReadList(MxSearchString.MakeKEY(valves.Key), 0));
		}

		[Fact]
		public void HotListsDeleteMenuDeletesTheChosenTask()
		{
			TaskAccess access = master.CreateTaskAccess(login);
			Task call = new Task(), visit = new Task();
			call.Text.Value = "Call back";
			visit.Text.Value = "Visit Acme";
			access.Insert(call);
			access.Insert(visit);
			Valraria.Employee.Content.Hotlist page = new Valraria.Employee.Content.Hotlist();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Content/Hotlist.aspx", master, login);
			// The task grid's provider is registered by hand, built from the user and string
			// resource manager that Open placed in the session.
			MaxGrid2DataServer.RegisterDataProvider(page, "tasks", new TaskGridDataProvider(master, login, (User)session["loggedInUser"], (Valraria.Administrator.StrResourceMgr)session["StringResourceManager"]));
			CampaignPagesTests.Post(page, "tasks", "DeleteTasks", "tasks$cur", call.Key);
			Assert.Empty(access.ReadList(MxSearchString.MakeKEY(call.Key)));
			Assert.Single(access.ReadList(MxSearchString.MakeKEY(visit.Key)));
		}

		[Fact]
		public void HotListsCompleteCommandMarksTheTaskCompleted()
		{
			TaskAccess access = master.CreateTaskAccess(login);
			Task call = new Task();
			call.Text.Value = "Call back";
			access.Insert(call);
			Valraria.Employee.Content.Hotlist page = new Valraria.Employee.Content.Hotlist();
			EmployeeRequest.Open(page, "Content/Hotlist.aspx", master, login);
			// the panel is posted back with the complete command and the task's key
			CampaignPagesTests.Post(page, "tasks", "Hotlist_PanelPostBack", "Command", "COMPLETETASK", "Parameter1", call.Key, "Parameter2", "true");
			// The task is read back by key, and Completed must now be 1.
			Assert.Equal(1, access.ReadList(MxSearchString.MakeKEY(call.Key))[0].Completed.Value);
		}

		[Fact]
		public void NewCaseAndArticleNumbersAreNotThoseOfStoredOnesAfterADelete()
		{
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			ArticleAccess articles = master.CreateArticleAccess(login);
			CSCase[] c = new CSCase[3];
			for (int i = 0; i < 3; i++) { c[i] = new CSCase(); c[i].Subject.Value = "Valve " + i; cases.Insert(c[i]); }
			Article first = AddArticle(articles, "Jams");
			Article second = AddArticle(articles, "Valves");
			// Deleting the first case leaves two, and the last case keeps the highest number. A
			// number counted from the records that are left would give c[2]'s number again, which
			// the first assert rules out. The article check follows the same pattern.
			cases.Delete(c[0].Key);
			articles.Delete(first.Key);
			CSCase next = new CSCase();
			next.Subject.Value = "Pump";
			cases.Insert(next);
			Assert.NotEqual(c[2].CaseNumber.Value, next.CaseNumber.Value);
			Assert.NotEqual(second.ArticleNumber.Value, AddArticle(articles, "Pumps").ArticleNumber.Value);
		}

		[Fact]
		public void HotListsAndKnowledgeBasesMenuItemsDoTheirWorkOnTheClient()
		{
			string hot = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Hotlist.aspx"));
			string kb = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/KBase.aspx"));
			// Captures the onclick value of the tag with the given id, and only when id comes
			// before onclick within that tag. A failed match yields an empty string, so the
			// assertion fails on the text rather than throwing.
			Func<string, string, string> onclick = (page, id) => System.Text.RegularExpressions.Regex.Match(page, "id=\"" + id + "\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("SendEmail.aspx?gridID=tasks", onclick(hot, "ACTION_WRITEEMAIL"));
			Assert.Contains("PrintOptions.aspx", onclick(hot, "PRINT_COLUMNREPORT"));
			Assert.Contains("PhoneDailer.aspx?gridID=ARTICLES", onclick(kb, "ACTION_MAKECALL"));
			Assert.Contains("PhoneDailer.aspx?mode=RECEIVE", onclick(kb, "ACTION_RECVCALL"));
			Assert.Contains("TimerHelper.aspx?gridID=ARTICLES", onclick(kb, "ACTION_TIMETASK"));
			// Make selected list current then runs Select all through ddmenucmd, of the rows' script that the pages include
			Assert.Contains("function ddmenucmd(", File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/GridMenu.js")));
			foreach (string page in new string[] { hot, kb })
			{
				Assert.Contains("src=\"GridMenu.js\"", page);
				// For each page, the three items call tickRows with true, false and no argument,
				// and ddmenucmd comes from GridMenu.js, which both pages include.
				Assert.StartsWith("tickRows(true)", onclick(page, "ddmenucmd005"));
				Assert.StartsWith("tickRows(false)", onclick(page, "ddmenucmd006"));
				Assert.StartsWith("tickRows()", onclick(page, "ddmenucmd007"));
			}
		}

		[Fact]
		public void KnowledgeBaseFieldDialogIsHeadedByTheFieldsName()
		{
			Valraria.Employee.Dialogs.KBase.DlgUDFs page = new Valraria.Employee.Dialogs.KBase.DlgUDFs();
			EmployeeRequest.Open(page, "Dialogs/KBase/DlgUDFs.aspx", master, login);
			UdfDefinition products = new UdfDefinition();
			products.FieldName = "Products";
			products.Items.Add(new Option(0, "Pumps", "Pumps"));
			System.Web.UI.WebControls.Label name = new System.Web.UI.WebControls.Label();
			Func<string, FieldInfo> member = n => page.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic);
			// No markup is parsed, so the label, the choice list and the definition are placed
			// into the dialog's fields before ShowUDF reads them.
			member("lblName").SetValue(page, name);
			member("chkItems").SetValue(page, new System.Web.UI.WebControls.CheckBoxList());
			member("udfDef").SetValue(page, products);
			page.GetType().GetMethod("ShowUDF", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			Assert.Equal("Products", name.Text);
		}

		[Fact]
		public void KnowledgeBaseFieldDialogOfAFieldWithoutValueTicksNoChoice()
		{
			Valraria.Employee.Dialogs.KBase.DlgUDFs page = new Valraria.Employee.Dialogs.KBase.DlgUDFs();
			EmployeeRequest.Open(page, "Dialogs/KBase/DlgUDFs.aspx", master, login);
			// as a record's definitions are read: no Field where the record has no value
			UdfDefinition products = new UdfDefinition();
			products.Items.Add(new Option(0, "Pumps", "Pumps"));
			// A null Field still has to produce the one choice, unticked, instead of failing.
			products.Field = null;
			System.Web.UI.WebControls.CheckBoxList choices = new System.Web.UI.WebControls.CheckBoxList();
			Func<string, FieldInfo> member = n => page.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic);
			member("lblName").SetValue(page, new System.Web.UI.WebControls.Label());
			member("chkItems").SetValue(page, choices);
			member("udfDef").SetValue(page, products);
			page.GetType().GetMethod("ShowUDF", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
			Assert.False(Assert.Single(choices.Items.Cast<System.Web.UI.WebControls.ListItem>()).Selected);
		}

		[Fact]
		public void KnowledgeBaseSearchOfATitleAndAProductAsksForBoth()
		{
			// the search dialog's query so far (a title) and the product chosen in its picker
			Valraria.Employee.Dialogs.KBase.SearchAnyField page = new Valraria.Employee.Dialogs.KBase.SearchAnyField();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/KBase/searchanyfield.aspx", master, login);
			UdfDefinition products = new UdfDefinition();
			products.TypeId = MxUdfType.KbArticleProdServ;
			MxTable chosen = new MxTable();
			chosen.Text = "Pumps";
			products.Field = chosen;
			UdfDefinitionList udfs = new UdfDefinitionList();
			udfs.Add(products);
			// The dialog finds the chosen product in the KbUDFs list in the session. Its
			// definition has the same UDF type that AddListToSearch receives below, and the text
			// box passed in is empty.
			session["KbUDFs"] = udfs;
			string title = Valraria.Employee.Search.EQ("Name", "Valve%");
			FieldInfo search = page.GetType().GetField("SearchString", BindingFlags.Instance | BindingFlags.NonPublic);
			// The query so far is set directly, so the new condition has to be ANDed onto it
			// rather than replace it.
			search.SetValue(page, title);
			page.GetType().GetMethod("AddListToSearch", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(page, new object[] { new System.Web.UI.WebControls.TextBox(), "Product", MxUdfType.KbArticleProdServ });
			// The expected string is built with the same Search helpers, so the test does not
			// depend on their exact output format.
			Assert.Equal(Valraria.Employee.Search.AND(title, Valraria.Employee.Search.EQ("Product", "Pumps")), search.GetValue(page));
		}
	}
}
