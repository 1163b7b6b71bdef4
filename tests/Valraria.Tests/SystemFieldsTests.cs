/*
 * Checks how the address book's predefined fields, each found by a fixed numeric id, sit beside
 * the fields users define. A company's value written through an id-found definition reads back by
 * that id. Case and opportunity lists carry their own ids. A deleted predefined definition is
 * restored at the next login. A user-made field gets a stored number below 55000, under every
 * fixed id used here.
 */
using System;
using Valraria.Data;
using Valraria.Employee;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class SystemFieldsTests : SalesAddressBook
	{
		[Fact]
		public void EntryDialogKeepsTheEmailInThePredefinedFieldOfItsFixedTypeId()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfDefinitionList list = udfs.ReadUdfDefinitionAndUdfList(acme.Key, true);
			// The definition with id 58850 is turned into an empty string field, given the
			// address, and saved against the company; the one with id 58852 is then cleared the
			// same way.
			MxString email = (MxString)UdfManager.GetUdfDefByID(list, 58850).NewEmptyField(true);
			email.Value = "info@acme.test";
			udfs.Update(email, acme.Key);
			udfs.Delete(UdfManager.GetUdfDefByID(list, 58852).NewEmptyField(true), acme.Key);

			Assert.Equal("info@acme.test", udfs.GetFieldValue(58850, acme.Key, ", "));
			// The list is read again, so the value comes from storage and not from the field
			// object set above.
			Assert.Equal("info@acme.test", UdfManager.GetMyUdfByID(udfs.ReadUdfDefinitionAndUdfList(acme.Key, true), 58850).DisplayValue);
			Assert.NotNull(UdfManager.GetUdfDefByID(list, 60031));
			Assert.Null(UdfManager.GetUdfDefByID(list, 60028));
		}

		[Fact]
		public void CaseAndOpportunityDefinitionsHoldProductsCategoriesAndConfidence()
		{
			DetailFieldAccess fields = master.CreateDetailFieldAccess(login);
			UdfDefinitionList cases = fields.ReadUdfDefinitionList("CSCase-1");
			Assert.Equal("Products", UdfManager.GetUdfDefByID(cases, 60028).FieldName);
			Assert.Equal("Categories", UdfManager.GetUdfDefByID(cases, 60025).FieldName);
			Assert.Null(UdfManager.GetUdfDefByID(cases, 58850));
			Assert.NotNull(UdfManager.GetUdfDefByID(fields.ReadUdfDefinitionList("Opportunity-1"), 60045));
		}

		[Fact]
		public void AddressBookThatLacksThemGetsThemBackAtLogin()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			udfs.UdfSetupDelete(udfs.ReadUdfDefinitionKey("60045"));
			// Once the definition is deleted, looking up its key by id throws instead of returning
			// null.
			Assert.Throws<MxRecordNotFoundException>(() => udfs.ReadUdfDefinitionKey("60045"));

			// A fresh login through master restores the deleted definition under the same id.
			UdfAccess again = master.CreateUdfAccess(master.Login("MASTER", "SECRET"));
			Assert.Equal("60045", again.ReadUdfDefinitionAlternateID(again.ReadUdfDefinitionKey("60045")));
		}

		[Fact]
		public void UserFieldKeepsItsStoredNumberApartFromThePredefinedIds()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric region = new UdfSetupAlphanumeric();
			region.Name.Value = "Region";
			region.ForAbEntry = true;
			udfs.UdfSetupInsert(region);
			string id = udfs.ReadUdfDefinitionAlternateID(region.Key);
			Assert.True(int.Parse(id) < 55000);
			// The id and the key map both ways, so either one finds the same set-up.
			Assert.Equal(region.Key, udfs.ReadUdfDefinitionKey(id));
		}
	}
}
