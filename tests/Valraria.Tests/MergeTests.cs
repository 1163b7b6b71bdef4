/*
 * Tests of merge-field filling and of the lookups around it, all run against the address book that
 * SalesAddressBook provides through master, login and folder. AddCompany inserts a named company,
 * and Merge runs Column.MergeData on a template against a record to return the filled text. The
 * page tests drive code-behind outside the ASP.NET pipeline. EmployeeRequest.Open builds the
 * request and session, the non-public Page.SetContext binds the page to HttpContext.Current, and
 * then a non-public handler is invoked by reflection. Other tests cover a quick date-range search,
 * a new case taking the user's defaults, and reading a campaign email activity back by key.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// The xUnit collection keeps these tests from running in parallel with the other classes in
	/// "data folder", which work on the same stored data.
	/// </summary>
	[Collection("data folder")]
	public class MergeTests : SalesAddressBook
	{
		/// <summary>
		/// Inserts a company with only its name set, using the logged-in user's entry access;
		/// callers use the returned object's Key after the insert.
		/// </summary>
		private Company AddCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		/// <summary>
		/// Wraps the template in a throwaway Column and lets MergeData fill it from the record,
		/// passing the user/group, currency and territory hashes read from the column setup. Only
		/// the merged output is returned; the plain output is dropped.
		/// </summary>
		private string Merge(MxAbObject record, string text)
		{
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			Column c = new Column();
			c.Text.Value = text;
			string merged = "", plain = "";
			c.MergeData(record, null, null, null, setups.GetUsersAndGroupsHash(), setups.GetCurrencyInfoHash(), setups.GetTerritoryHash(), ref merged, ref plain, "en-US");
			return merged;
		}

		[Fact]
		public void UrlMergeFillsTheEntrysFieldsAndUserDefinedFields()
		{
			// The ampersand and the spaces make the URL encoding visible: "Acme & Sons" must come
			// out as "Acme%20%26%20Sons".
			Company acme = AddCompany("Acme & Sons");
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			region.Company.Value = true;
			UdfAccess udfs = master.CreateUdfAccess(login);
			udfs.UdfSetupInsert(region);
			// Takes the first definition read for a blank entry's key, so this relies on Region
			// being first in that list.
			UdfDefinition definition = udfs.ReadUdfDefinitionList(new AbEntry().Key)[0];
			MxField value = definition.NewEmptyField(true);
			value.Text = "North";
			udfs.Insert(value, acme.Key);

			// Passing the definition's TypeId in the list makes ReadListFull load the Region value
			// along with the entry.
			AbEntry read = master.CreateAbEntryAccess(login).ReadListFull(MxSearchString.MakeKEY(acme.Key), new ArrayList { definition.TypeId }, 0)[0];
			// Only the company-name part goes through EncodeSpecialCharForURL; the user-defined
			// value after "?r=" is appended as merged.
			string url = Valraria.Employee.MaxData.EncodeSpecialCharForURL(Merge(read, "{C.CompanyName}")) + "?r=" + Merge(read, "{U." + definition.TypeId + "}");
			Assert.Equal("Acme%20%26%20Sons?r=North", url);
		}

		/// <summary>Where UrlMerge.aspx sends the browser for the entry and the address of its request, with the Address book's custom actions as the menu read them.</summary>
		private string UrlMergeRedirect(string key, string url)
		{
			Valraria.Employee.UrlMerge page = new Valraria.Employee.UrlMerge();
			// The target URL is URL-encoded into the query string next to pid=ab and the entry
			// key, as the menu would send it.
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "UrlMerge.aspx", master, login, false, "pid=ab&key=" + key + "&url=" + HttpUtility.UrlEncode(url));
			DataSet actions = new DataSet("CustomActions");
			// One custom action on page "ab", with MergeUrl set to Yes, whose Url template is the
			// one the first redirect below asks for.
			actions.ReadXml(new StringReader("<CustomActions><Page id=\"ab\"><Action><ID>AB_MAP</ID><Title>Map</Title><Url>http://mapping.example/?q={C.CompanyName}</Url><MergeUrl>Yes</MergeUrl></Action></Page></CustomActions>"));
			session["CustomActionsDataSet"] = actions;
			typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// A redirect that ends the response arrives as a ThreadAbortException wrapped by the
			// reflection call, and ResetAbort lets the test thread go on. Any other exception
			// passes through to the caller.
			try { page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { page, EventArgs.Empty }); }
			catch (TargetInvocationException e) when (e.InnerException is System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
			return HttpContext.Current.Response.RedirectLocation;
		}

		[Fact]
		public void UrlMergeSendsToTheAddressOfACustomActionOnly()
		{
			Company acme = AddCompany("Acme");
			// The requested URL matches the custom action's template, so the page redirects to it
			// with the company name merged in.
			Assert.Equal("http://mapping.example/?q=Acme", UrlMergeRedirect(acme.Key, "http://mapping.example/?q={C.CompanyName}"));
			// A URL that no custom action names makes Page_Load throw, and the reflection call
			// wraps that in TargetInvocationException.
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => UrlMergeRedirect(acme.Key, "http://outside.example/"));
			Assert.Equal(403, Assert.IsType<HttpException>(e.InnerException).GetHttpCode());
		}

		[Fact]
		public void MergeServiceFillsAFieldWhoseNameBeginsWithAnothersName()
		{
			Company acme = AddCompany("Acme");
			UdfAccess udfs = master.CreateUdfAccess(login);
			// "CodeTwo" begins with "Code", and the two values differ (A1, B2), so a field
			// resolved by prefix would show up in the assertions.
			foreach (string name in new[] { "Code", "CodeTwo" })
			{
				UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
				code.Name.Value = name;
				code.Company.Value = true;
				udfs.UdfSetupInsert(code);
				udfs.SetFieldValue(code.Key, acme.Key, name == "Code" ? "A1" : "B2", null);
			}
			// the merge fields as the service's field list names them
			Hashtable names = new Hashtable();
			foreach (UdfDefinition d in udfs.ReadUdfDefinitionList(new AbEntry().Key))
				names[d.FieldName] = "UC." + Valraria.Employee.ServiceUtility.MergeFieldEncode(d.Folder.Replace("\\", "schrxfbk") + "schrxfbk" + d.FieldName);

			EmployeeRequest.None();
			Valraria.Employee.Services.Merge page = new Valraria.Employee.Services.Merge();
			EmployeeRequest.Open(page, "Services/Merge.aspx", master, login);
			typeof(System.Web.UI.Page).GetMethod("SetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { System.Web.HttpContext.Current });
			// Asks for both fields of one entry in a single comma-separated list, as the service's
			// caller would.
			System.Xml.XmlElement root = (System.Xml.XmlElement)page.GetType().GetMethod("GenerateMergeFieldXml", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(page, new object[] { acme.Key, login, names["Code"] + "," + names["CodeTwo"] });
			// One element for the one entry, with an attribute per requested merge name.
			System.Xml.XmlElement merged = (System.Xml.XmlElement)Assert.Single(root.ChildNodes);
			Assert.Equal(Valraria.Employee.ServiceUtility.EncodeXmlPropertyValue("A1"), merged.GetAttribute((string)names["Code"]));
			Assert.Equal(Valraria.Employee.ServiceUtility.EncodeXmlPropertyValue("B2"), merged.GetAttribute((string)names["CodeTwo"]));
		}

		[Fact]
		public void FieldsTheRecordLacksMergeEmptyAndOwnersShowByName()
		{
			Company acme = AddCompany("Acme");
			// An unknown company field and an unknown UDF type both merge to nothing, which leaves
			// only the brackets.
			Assert.Equal("[]", Merge(acme, "[{C.NoSuchField}{U.999}]"));
			// A null record yields empty output rather than throwing.
			Assert.Equal("", Merge(null, "{C.CompanyName}"));
			acme.Creator.Value = User.GetUserKeyFromId("MASTER");
			// Only checks that the creator field doesn't merge to the raw user key.
			Assert.NotEqual(acme.Creator.Value, Merge(acme, "{C.Creator}"));
		}

		[Fact]
		public void QuickDateSearchFindsTheEntriesCreatedInTheRange()
		{
			Company acme = AddCompany("Acme");
			string today = Valraria.Employee.MaxData.ParseStringToMxDate(DateTime.Today.ToString("yyyy-MM-dd"));
			// The range runs from 1900-01-01 to tomorrow, so an entry created today falls inside
			// it whether or not the bounds are inclusive.
			string range = "RANGE(CreationDate, '" + Valraria.Employee.MaxData.ParseStringToMxDate("1900-01-01") + "','" + Valraria.Employee.MaxData.ParseStringToMxDate(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")) + "')";
			// Single quotes are swapped for double quotes, the form the hand-built range below
			// also uses.
			string search = Valraria.Employee.Search.AND(Valraria.Employee.Search.EQ("AbEntryType", "Company"), range).Replace("'", "\"");
			// Assert.Single relies on no other company in the folder being created within the
			// range.
			Assert.Equal(acme.Key, ((AbEntry)Assert.Single(master.CreateAbEntryAccess(login).ReadList(search))).Key);
			string before = "RANGE(CreationDate, \"" + Valraria.Employee.MaxData.ParseStringToMxDate("1900-01-01") + "\",\"" + Valraria.Employee.MaxData.ParseStringToMxDate("1999-12-31") + "\")";
			// Nothing here was created before 2000, so a range ending 1999-12-31 finds nothing,
			// even without a type filter.
			Assert.Empty(master.CreateAbEntryAccess(login).ReadList(before));
			Assert.NotEmpty(today);
		}

		[Fact]
		public void SearchServiceDefaultCaseTakesTheUsersDefaults()
		{
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			DefaultCSCaseEntry defaults = cases.ReadDefaultCSCaseEntry(cases.GetLoggedInUserKey());
			defaults.Description.Value = "Printer jam";
			// The case is built for a blank entry key; it copies the defaults' description and
			// keeps that key as its parent.
			CSCase fresh = new CSCase(new AbEntry().Key, defaults);
			Assert.Equal("Printer jam", fresh.Description.Value);
			Assert.Equal(new AbEntry().Key, fresh.ParentKey);
		}

		[Fact]
		public void ClickThroughDialogReadsTheEmailActivityOfTheKey()
		{
			AutoCampaignEmailActivity sent = new AutoCampaignEmailActivity();
			sent.Subject.Value = "Spring offer";
			sent.RedirectionURL.Value = "http://shop.example/spring";
			// The activity is saved straight into sales.db with AbStore, so the read below goes
			// through the campaign access alone.
			new AbStore(System.IO.Path.Combine(folder.Path, "sales.db")).Save(sent);
			AutoCampaignActivity read = master.CreateCampaignAccess(login).ReadAutomatedCampaignActivity(sent.Key);
			// The read must come back as the email subtype, or RedirectionURL couldn't be read.
			Assert.IsType<AutoCampaignEmailActivity>(read);
			Assert.Equal("http://shop.example/spring", ((AutoCampaignEmailActivity)read).RedirectionURL.Value);
			// An unknown key reads as null rather than throwing.
			Assert.Null(master.CreateCampaignAccess(login).ReadAutomatedCampaignActivity("AutoCampaignEmailActivity-none"));
		}
	}
}
