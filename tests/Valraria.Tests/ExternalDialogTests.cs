using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class ExternalDialogTests : SalesAddressBook
	{
		[Fact]
		public void NewEntryMayBeFilledInAndOneWithoutANameIsRefused()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company company = new Company();
			// the entry tab asks this of the entry it shows, a new one too
			Assert.True(entries.IsFullAccessGranted(company.Key));
			Exception refused = Assert.ThrowsAny<MxException>(() => entries.Insert(company));
			Assert.Equal("The entry has no name.", refused.Message);
			Assert.Empty(entries.ReadList(""));
		}

		[Fact]
		public void AddressDialogShowsTheEntrysChosenAddressAndStoresItsChange()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			acme.CurrentAddress.City.Value = "Leeds";
			master.CreateAbEntryAccess(login).Insert(acme);
			AddressAccess addresses = master.CreateAddressAccess(login);
			Address warehouse = new Address(acme.Key);
			warehouse.Description.Value = "Warehouse";
			warehouse.City.Value = "Hull";
			addresses.Insert(warehouse);

			// the mailing addresses' Modify opens the address dialog on the chosen address of the entry
			Valraria.External.Dialogs.ABook.MailingAddress page = new Valraria.External.Dialogs.ABook.MailingAddress();
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			EmployeeRequest.Open(page, "Dialogs/ABook/MailingAddress.aspx", master, login, true, "entrykey=" + HttpUtility.UrlEncode(acme.Key) + "&Mode=edit&addresskey=" + HttpUtility.UrlEncode(warehouse.Key))["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			TextBox city = (TextBox)page.GetType().GetField("CityTextbox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			Assert.Equal("Hull", city.Text);

			city.Text = "Hull East";
			page.GetType().GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal("Hull East", addresses.ReadList(MxSearchString.MakeKEY(warehouse.Key), 0)[0].City.Value);
			// the entry's addresses: its current one first
			AddressList ofAcme = addresses.ReadList(MxSearchString.MakeKEY(acme.Key), 0);
			Assert.Equal(2, ofAcme.Count);
			Assert.Equal("Leeds", ofAcme[0].City.Value);
			Assert.Equal("Hull East", ofAcme[1].City.Value);
		}
	}
}
