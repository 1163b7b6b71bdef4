using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's merge-field list (Dialogs/MergeFieldList.aspx), opened in the merge-field dialog of the column setups.</summary>
	[Collection("data folder")]
	public class CustomerMergeFieldListTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;

		private class ListPage : Valraria.External.Dialogs.MergeFieldList
		{
			public ListPage() { placeholder = new PlaceHolder(); }
			public string Load()
			{
				typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] { HttpContext.Current });
				Page_Load(this, EventArgs.Empty);
				StringWriter html = new StringWriter();
				placeholder.RenderControl(new HtmlTextWriter(html));
				return html.ToString();
			}
		}

		public CustomerMergeFieldListTests()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			login = master.Login("MASTER", "SECRET");
		}

		public void Dispose() { folder.Dispose(); }

		[Fact]
		public void ListsTheEntryFieldsAndTheirUdfsEachHandingBackItsLabel()
		{
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Account Code";
			code.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(code);
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=1");
			string html = page.Load();
			Assert.True(html.IndexOf("Basic Fields") < html.IndexOf("__updateCaller(this, &quot;Company Name&quot;"));
			Assert.True(html.IndexOf("User-Defined Fields") < html.IndexOf("__updateCaller(this, &quot;Account Code&quot;"));
		}

		[Fact]
		public void AnUnknownOwnerTypeDrawsNoTreeAndSaysSo()
		{
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=9");
			Assert.Equal("", page.Load());
			Assert.True(page.IsStartupScriptRegistered("alert_msg"));
		}
	}
}
