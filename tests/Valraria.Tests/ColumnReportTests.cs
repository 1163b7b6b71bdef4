/*
 * Checks that the column report's print options dialog, opened for a registered grid, writes only
 * the grid's ticked rows. The test adds three articles and builds a grid provider for the
 * session's user, ticking every row but one. It registers the provider under the grid id named in
 * the dialog's query, then fills the page's control and context fields by reflection, because the
 * page never runs through a request. Only then does it call Page_Load and the OK handler and read
 * the response text.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ColumnReportTests : SalesAddressBook
	{
		[Fact]
		public void PrintOptionsOkWritesTheTickedRowsOfTheGridThatOpenedIt()
		{
			foreach (string title in new[] { "Clearing paper jams", "Changing the toner", "Resetting the scanner" })
			{
				Article a = new Article();
				a.Name.Value = title;
				master.CreateArticleAccess(login).Insert(a);
			}
			EmployeeRequest.None();
			Dialogs_ColumnReport_PrintOptions page = new Dialogs_ColumnReport_PrintOptions();
			EmployeeRequest.Open(page, "Dialogs/ColumnReport/PrintOptions.aspx", master, login, query: "emp=2&gridId=articles");
			KBaseGridDataProvider grid = new KBaseGridDataProvider(master, login, (User)page.Session["loggedInUser"]);
			// Each row is a list of cell values; row[0] of every row but the one holding the
			// excluded title goes into the selection, so two of the three rows are ticked.
			foreach (System.Collections.ArrayList row in (System.Collections.ArrayList)MaxGrid2DataServerPage.Rows(grid, null, null)["rows"])
				if (!row.Contains("Changing the toner")) grid.Selection.Add(row[0]);
			// The provider is built after Open because it reads the logged-in user from the
			// session that Open set up.
			MaxGrid2DataServer.RegisterDataProvider(page, "articles", grid);
			// the page's controls, as its markup gives them
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.Name == "PrintDirectionRadioList") f.SetValue(page, new RadioButtonList { Items = { new ListItem("", "H"), new ListItem("", "V") } });
				else if (typeof(Control).IsAssignableFrom(f.FieldType)) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			foreach (FieldInfo f in typeof(Page).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(HttpContext)) f.SetValue(page, HttpContext.Current);
				else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, HttpContext.Current.Request);
				else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, HttpContext.Current.Response);
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal("SELECTED", ((RadioButtonList)page.GetType().GetField("rdClientList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).SelectedValue);
			try { page.GetType().GetMethod("OKButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty }); }
			catch (TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
			string html = HttpContext.Current.Response.Output.ToString();
			Assert.Contains("Clearing paper jams", html);
			Assert.Contains("Resetting the scanner", html);
			Assert.DoesNotContain("toner", html);
		}
	}
}
