/*
 * Drives the customer portal's entry dialogs with no web server. The tests cover the access check,
 * the refusal of an entry without a name, the mailing-address dialog editing one of an entry's
 * addresses, and the personal-information dialog storing e-mail addresses as user-defined fields.
 * Each page test follows one order: fill the page's control fields by reflection, open a request
 * and session through EmployeeRequest.Open, bind the page with Page.SetContext, call OnInit, then
 * Page_Load, then the handler that a button would fire. Results are read back through the
 * data-access objects rather than from the page, so they show what was actually stored.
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
			// ThrowsAny also accepts types derived from MxException, so only the message pins down
			// the refusal.
			Exception refused = Assert.ThrowsAny<MxException>(() => entries.Insert(company));
			Assert.Equal("The entry has no name.", refused.Message);
			// The refused insert left no entry behind.
			Assert.Empty(entries.ReadList(""));
		}

		[Fact]
		public void AddressDialogShowsTheEntrysChosenAddressAndStoresItsChange()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			// Leeds goes in with the entry as its current address; Hull is a second address added
			// to it afterwards.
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
			// The query names both the entry and the address to edit, and the session is given the
			// first address book that GlobalAccess lists.
			EmployeeRequest.Open(page, "Dialogs/ABook/MailingAddress.aspx", master, login, true, "entrykey=" + HttpUtility.UrlEncode(acme.Key) + "&Mode=edit&addresskey=" + HttpUtility.UrlEncode(warehouse.Key))["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// OnInit runs before Page_Load, as in the page lifecycle.
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			TextBox city = (TextBox)page.GetType().GetField("CityTextbox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
			// The dialog shows the chosen address, Hull, and not the entry's current address,
			// Leeds.
			Assert.Equal("Hull", city.Text);

			city.Text = "Hull East";
			page.GetType().GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal("Hull East", addresses.ReadList(MxSearchString.MakeKEY(warehouse.Key), 0)[0].City.Value);
			// the entry's addresses: its current one first
			AddressList ofAcme = addresses.ReadList(MxSearchString.MakeKEY(acme.Key), 0);
			// There are two addresses, not three, so OK updated the warehouse address in place
			// rather than adding a new one.
			Assert.Equal(2, ofAcme.Count);
			Assert.Equal("Leeds", ofAcme[0].City.Value);
			Assert.Equal("Hull East", ofAcme[1].City.Value);
		}

		[Fact]
		public void PersonalInfoDialogStoresEachEmailAddressTheVisitorGives()
		{
			Individual ann = new Individual();
			ann.FirstName.Value = "Ann";
			ann.LastName.Value = "Archer";
			master.CreateAbEntryAccess(login).Insert(ann);

			// the visitor opens the personal information dialog, gives two e-mail addresses and presses OK
			Valraria.External.Dialogs.Preferences.AddressInfo page = new Valraria.External.Dialogs.Preferences.AddressInfo();
			// DeclaredOnly limits the filling to fields declared on the dialog's own type, public
			// ones included.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// The dialog's visitor is the individual just inserted, passed through the session's
			// visitorKey.
			EmployeeRequest.Open(page, "Dialogs/Preferences/addressinfo.aspx", master, login, false)["visitorKey"] = ann.Key;
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			MethodInfo load = page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			// The first load, not a postback, fills the boxes from the stored entry.
			load.Invoke(page, new object[] { null, EventArgs.Empty });
			Func<string, TextBox> box = name => (TextBox)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(page);
			Assert.Equal("Archer", box("txtIndivLastName").Text);
			box("txtIndivEmailAddress1").Text = "ann@example.com";
			box("txtIndivEmailAddress2").Text = "archer@example.com";
			// Setting Page's private isPostBack field makes the second Page_Load take the postback
			// path with the typed addresses, as pressing OK would.
			typeof(Page).GetField("isPostBack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, true);
			load.Invoke(page, new object[] { null, EventArgs.Empty });

			// both are stored, and the dialog closes
			UdfDefinitionList fields = master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(ann.Key, true);
			// Returns the text of the first definition with the given type id that carries a
			// field, or an empty string if there is none.
			Func<int, string> email = typeId => { foreach (UdfDefinition d in fields) if (d.TypeId == typeId && d.Field != null) return d.Field.Text; return ""; };
			Assert.Equal("ann@example.com", email(58850));
			Assert.Equal("archer@example.com", email(58852));
			// The dialog closes by registering a startup script under the key close.
			Assert.True(page.ClientScript.IsStartupScriptRegistered("close"));
		}
	}
}
