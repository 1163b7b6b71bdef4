/*
 * Drives the tab readers of the Employee and customer portals, which read an entry's custom field
 * definitions and keep them in the session under a caller-given name. Each test builds two
 * companies with different values of a Region field, installs a request with a session as
 * HttpContext.Current, and then calls the readers directly. The reader keeps serving its cached
 * list until a database read is forced. The portal reader keeps system fields under a separate
 * session key. The last test checks how a page's writer renders a multi-line box.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Xunit;
using EmployeeDBRead = Valraria.Employee.Dialogs.TabbedDialogs.Tabs.DBRead;
using ExternalDBRead = Valraria.External.Dialogs.TabbedDialogs.Tabs.DBRead;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class TabbedDialogTests : SalesAddressBook
	{
		private readonly Company acme;
		private readonly Company globex;
		private readonly UdfSetupAlphanumeric region;

		public TabbedDialogTests()
		{
			acme = NewCompany("Acme");
			globex = NewCompany("Globex");
			region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			UdfAccess udfs = master.CreateUdfAccess(login);
			udfs.UdfSetupInsert(region);
			// Acme holds North and Globex holds South, so a returned value shows which entry the
			// list was really read for.
			udfs.SetFieldValue(region.Key, acme.Key, "North", null);
			udfs.SetFieldValue(region.Key, globex.Key, "South", null);
		}

		/// <summary>
		/// Holds the configuration manager's private static configSystem value from the time the
		/// test instance was built; the static ConfigSystem field is initialised before this
		/// instance field reads it.
		/// </summary>
		private readonly object testConfiguration = ConfigSystem.GetValue(null);
		private static readonly System.Reflection.FieldInfo ConfigSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem",
			System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

		private Company NewCompany(string name)
		{
			Company company = new Company();
			company.CompanyName.Value = name;
			master.CreateAbEntryAccess(login).Insert(company);
			return company;
		}

		public override void Dispose()
		{
			// Putting the saved value back keeps any configuration change made during a test from
			// reaching later tests in the collection.
			ConfigSystem.SetValue(null, testConfiguration);
			base.Dispose();
		}

		/// <summary>A page of a request that has a session, as a tab page's dialog has.</summary>
		private static Page PageWithSession()
		{
			Page page = new Page();
			HttpContext context = new HttpContext(new HttpRequest("Dialog.aspx", "http://localhost/Employee/Dialogs/TabbedDialogs/Dialog.aspx", ""), new HttpResponse(new StringWriter()));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s",
				new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
				HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			// Page.Context falls back to HttpContext.Current, so page.Session is this session, the
			// same one the readers write into.
			HttpContext.Current = context;
			return page;
		}

		private static string Value(UdfDefinitionList list)
		{
			// Returns the Region definition's text, or null when the list has no such definition.
			foreach (UdfDefinition d in list) if (d.FieldName == "Region") return d.Field.Text;
			return null;
		}

		[Fact]
		public void EmployeeTabReadsTheEntrysCustomFieldsAndKeepsThemInTheSession()
		{
			Page page = PageWithSession();
			EmployeeDBRead read = new EmployeeDBRead(page, master, login, "AbUDFs");
			Assert.Equal("North", Value(read.GetUdfDefList(acme.Key, true, false)));
			Assert.NotNull(page.Session["AbUDFs"]);
		}

		[Fact]
		public void CachedListIsGivenForAnotherEntryUntilTheDatabaseReadIsForced()
		{
			Page page = PageWithSession();
			EmployeeDBRead read = new EmployeeDBRead(page, master, login, "AbUDFs");
			read.GetUdfDefList(acme.Key, true, false);
			// A second reader with the same session name gets the list cached for Acme even though
			// Globex is asked for, because the third argument is false.
			Assert.Equal("North", Value(new EmployeeDBRead(page, master, login, "AbUDFs").GetUdfDefList(globex.Key, true, false)));
			// Passing true as the third argument makes the reader go to the database, which
			// replaces the stale list with Globex's.
			Assert.Equal("South", Value(read.GetUdfDefList(globex.Key, true, true)));
			read.ClearUdfDefList();
			Assert.Null(page.Session["AbUDFs"]);
		}

		[Fact]
		public void CustomerPortalTabKeepsTheSystemFieldsApartFromTheCustomFields()
		{
			Valraria.Web.UI.MaxPage maxPage = new Valraria.Web.UI.MaxPage();
			Page page = PageWithSession();
			// The reader is given its own MaxPage, yet the session keys asserted below are read
			// through the page built by PageWithSession, since both reach the same current
			// session.
			ExternalDBRead read = new ExternalDBRead(maxPage, master, login, "CaseUDFs");
			Assert.Equal("North", Value(read.GetUdfDefList(acme.Key, true, false)));
			read.GetSysUdfDefList(acme.Key, true, false);
			Assert.NotNull(page.Session["CaseUDFs_sys"]);
			// Clearing the system list removes only the key with the _sys suffix, and the
			// custom-field list stays cached.
			read.ClearSysUdfDefList();
			Assert.Null(page.Session["CaseUDFs_sys"]);
			Assert.NotNull(page.Session["CaseUDFs"]);
		}

		[Fact]
		public void APagesMultiLineBoxIsWrittenWithItsTextAsTyped()
		{
			// the dialogs' comment and description boxes stand in panels; the browser posts back what the box holds
			StringWriter text = new StringWriter();
			// The writer is made through the page's non-public CreateHtmlTextWriter, so it indents
			// the output the way a MaxPage does.
			HtmlTextWriter writer = (HtmlTextWriter)typeof(Page).GetMethod("CreateHtmlTextWriter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(new Valraria.Web.UI.MaxPage(), new object[] { text });
			System.Web.UI.WebControls.Panel panel = new System.Web.UI.WebControls.Panel();
			panel.Controls.Add(new System.Web.UI.WebControls.TextBox { TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine, Text = "Comment D" });
			panel.RenderControl(writer);
			// A tab in front of the text would mean indentation had been written inside the box
			// and would be posted back as part of its value.
			Assert.DoesNotContain("\tComment D", text.ToString());
		}
	}
}
