using System;
using System.IO;
using System.Web;
using System.Web.Mobile;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>A customer's case made with the case wizard (its fields stored once from both field lists), and the Wireless search results' record limit for a current browser.</summary>
	[Collection("data folder")]
	public class NewCaseListsTests : SalesAddressBook
	{
		[Fact]
		public void CaseWizardStoresTheProductOfANewCaseFromBothFieldLists()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			CSCase c = new CSCase(acme.Key, cases.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), cases);
			c.Subject.Value = "Pump leaks";
			cases.Insert(c, "Widget", "");
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTableItem widget = new UdfSetupTableItem();
			widget.Name.Value = "Widget";
			udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref widget);

			// Finish: the product into its detail field, then every field of either list that holds one (casewizard.aspx.cs, SubmitNewStandardCaseReport)
			DetailFieldAccess fields = master.CreateDetailFieldAccess(login);
			foreach (UdfDefinition d in fields.ReadUdfDefinitionList(c.Key))
			{
				if (d.TypeId == 60028) ((MxTable)d.NewEmptyField(true)).Items.Add(new Option(60028, "", "Widget"));
				if (d.Field != null) fields.Insert(d.Field, c.Key);
			}
			foreach (UdfDefinition d in udfs.ReadUdfDefinitionList(c.Key))
				if (d.Field != null) udfs.Insert(d.Field, c.Key);

			UdfDefinition products = Array.Find(udfs.ReadUdfDefinitionAndUdfList(c.Key, false).ToArray(), d => d.TypeId == 60028);
			Assert.Equal("Widget", products.Field.Text);
		}

		/// <summary>A request from the browser that names itself so.</summary>
		private class BrowserRequest : System.Web.Hosting.SimpleWorkerRequest
		{
			private readonly string userAgent;
			public BrowserRequest(string userAgent) : base("SearchResults.aspx", "", new StringWriter()) { this.userAgent = userAgent; }
			public override string GetKnownRequestHeader(int index) { return index == HeaderUserAgent ? userAgent : base.GetKnownRequestHeader(index); }
		}

		private static int EcmaScriptMajor(string userAgent)
		{
			if (AppDomain.CurrentDomain.GetData(".appVPath") == null)
			{
				AppDomain.CurrentDomain.SetData(".appVPath", "/Wireless");
				AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
			}
			HttpContext.Current = new HttpContext(new BrowserRequest(userAgent));
			EmployeeRequest.KeepTestSettings();
			// the device as the Wireless pages read it (MobilePage.Device), made as the mobile controls' module makes it
			return new MobileCapabilities(HttpContext.Current.Request.Browser).EcmaScriptVersion.Major;
		}

		[Fact]
		public void WirelessSearchResultsTakeACurrentBrowserForOneWithScript()
		{
			// the search results list at most NonJavaMaxRecPerPage (5) records for a device whose ECMAScript version is below 1
			Assert.True(EcmaScriptMajor("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/131.0.0.0 Safari/537.36") >= 1);
			Assert.Equal(0, EcmaScriptMajor("Nokia6230/2.0 (03.14) Profile/MIDP-2.0 Configuration/CLDC-1.1"));
		}
	}
}
