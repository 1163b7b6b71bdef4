/*
 * Exercises the address-book dialogs and the data access behind them against stored test data,
 * using the master access and login that the SalesAddressBook base supplies. Data tests insert
 * companies, rules or searches and read them back. Dialog tests build a page directly and open it
 * on a request with EmployeeRequest.Open. They then set its private fields by reflection and
 * invoke its private handlers or steps as the dialog itself would. Being in the xUnit collection
 * "data folder" keeps these tests from running in parallel with the other tests of that
 * collection, which share the same data.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AbDialogsTests : SalesAddressBook
	{
		/// <summary>
		/// Inserts through the login's address-book access, so the returned company can be found by
		/// its Key afterwards.
		/// </summary>
		private Company NewCompany(string name)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		[Fact]
		public void GlobalEditReadsTheChosenEntriesAndStoresTheirNewAccess()
		{
			Company a = NewCompany("Acme"), b = NewCompany("Bolt");
			NewCompany("Crane");
			// the filter that the global edit builds from the chosen keys
			AbEntryList list = master.CreateAbEntryAccess(login).ReadList(string.Format("OR(AND(KEY(\"{0}\")),AND(KEY(\"{1}\")))", a.Key, b.Key));
			// Crane is stored too, but its key is not in the filter, so exactly the two chosen
			// entries come back.
			Assert.Equal(2, list.Count);
			EntityRightsAccess rights = master.CreateEntityRightsAccess(login);
			EntityRights r = rights.Read(a.Key);
			string me = User.GetUserKeyFromId("MASTER");
			// After Reset with the MASTER user's key for both arguments and an update, the stored
			// full-access list reads as that single key.
			r.Reset(me, me);
			rights.Update(r);
			Assert.Equal(me, rights.Read(a.Key).GetFullAccessMemberListStr());
		}

		[Fact]
		public void ColoringRuleMadeForTheAddressBookIsListedWithItsRows()
		{
			ColoringRuleAccess access = master.CreateColoringRuleAccess(login);
			// The rule is owned by the key that a fresh AbEntry carries; listing by that same key
			// below must find just this one rule.
			ColoringRule rule = new ColoringRule(new AbEntry().Key);
			rule.Name.Value = "Paris in red";
			access.Insert(rule);
			ColoringRuleDataList rows = new ColoringRuleDataList();
			rows.Add(new ColoringRuleData(rule, 0xFF0000, 0xFFFFFF, 0, "AND(LIKE(City, \"Par%\"))"));
			access.SaveColoringRuleDataList(rule, rows);
			ColoringRuleList all = access.ReadList(Valraria.Employee.Search.KEY(new AbEntry().Key));
			Assert.Equal(1, all.Count);
			Assert.Equal("Paris in red", all[0].Name.Value);
			ColoringRule read = access.ReadList(Valraria.Employee.Search.KEY(rule.Key), 1)[0];
			// The rows are saved apart from the rule, and reading them for the re-read rule gives
			// back the text colour 0xFF0000 given above.
			Assert.Equal(0xFF0000, access.ReadColoringRuleDataList(read)[0].TextColor.Value);
			// the rows that the rule paints: the entries of its search, an address field named as the advanced search names it
			Company paris = NewCompany("Acme");
			paris.CurrentAddress.City.Value = "Paris";
			master.CreateAbEntryAccess(login).Update(paris);
			NewCompany("Bolt");
			// Of the two new companies only Acme has a city, Paris, which matches Par%, so the
			// rule's search yields just its key.
			Assert.Equal(new ArrayList { paris.Key }, master.CreateAbEntryAccess(login).ReadKeyList("AND(LIKE(City, \"Par%\"))", 0));
		}

		[Fact]
		public void ColoringRuleDialogOpenedOnADeletedRuleSaysItCannotFindItOnOk()
		{
			ColoringRuleAccess access = master.CreateColoringRuleAccess(login);
			ColoringRule rule = new ColoringRule(new AbEntry().Key);
			rule.Name.Value = "Paris";
			access.Insert(rule);
			Dialogs_ColoringRules_ColoringRuleProperties page = new Dialogs_ColoringRules_ColoringRuleProperties();
			Type type = page.GetType();
			BindingFlags member = BindingFlags.Instance | BindingFlags.NonPublic;
			// The page is never parsed from markup, so every control field whose type has a
			// parameterless constructor gets a new instance; without this the handler would meet
			// null controls.
			foreach (FieldInfo f in type.GetFields(member))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/ColoringRules/ColoringRuleProperties.aspx", master, login, false);
			// the dialog of a rule deleted since, its OK pressed with the name of another rule of the address book
			type.GetField("mda", member).SetValue(page, new ValrariaDataAccess(page));
			type.GetField("m_StrResMgr", member).SetValue(page, session["StringResourceManager"]);
			type.GetField("CurrentOwnerType", member).SetValue(page, "ABENTRY");
			// This is the key of a rule that was never inserted, so the dialog looks up a rule
			// that does not exist, while the name typed is the stored rule's.
			type.GetField("CurrentRuleKey", member).SetValue(page, new ColoringRule(new AbEntry().Key).Key);
			((System.Web.UI.WebControls.TextBox)type.GetField("NameTextBox", member).GetValue(page)).Text = "Paris";
			type.GetMethod("OkButton_Click", member).Invoke(page, new object[] { null, EventArgs.Empty });
			// The handler's message reaches the browser as a startup script registered under
			// alert_msg for the page's type.
			Assert.True(page.ClientScript.IsStartupScriptRegistered(type, "alert_msg"));
		}

		[Fact]
		public void ColumnSetupPropertiesKeepTheColumnsInTheOrderOfTheirIds()
		{
			ColumnList columns = new ColumnList();
			foreach (int id in new[] { 2, 0, 1 })
			{
				Column c = new Column();
				c.ColumnId.Value = id;
				c.Header.Value = "C" + id;
				// KeyOf turns the column id into the list's key; id 1 gives 00000001, as the next
				// assertion checks.
				columns.Add(ColumnList.KeyOf(c), c);
			}
			Assert.True(columns.ContainsKey("00000001"));
			columns.Remove("00000001");
			// The columns came in as 2, 0, 1; with 1 removed, the list reads C0 then C2, ordered
			// by key rather than by insertion.
			Assert.Equal("C0", columns.GetByIndex(0).Header.Value);
			Assert.Equal("C2", columns.GetByIndex(1).Header.Value);
			Assert.Equal(2, columns.Count);
		}

		[Fact]
		public void AnOpportunityColumnShowingTheEntryTypeIconKeepsItWhenOpenedAndSavedAgain()
		{
			Valraria.Employee.Dialogs.ColumnSetupProperties page = new Valraria.Employee.Dialogs.ColumnSetupProperties();
			// The query wm=2 and the field m_iWindowMode set below both put the dialog in window
			// mode 2.
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/ColumnSetupsProperties.aspx", master, login, false, "wm=2");
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			BindingFlags member = BindingFlags.Instance | BindingFlags.NonPublic;
			Type type = typeof(Valraria.Employee.Dialogs.ColumnSetupProperties);
			type.GetField("m_iWindowMode", member).SetValue(page, 2);
			type.GetField("m_StrResMgr", member).SetValue(page, session["StringResourceManager"]);
			type.GetField("oUdfMergeFieldList", member).SetValue(page, new OptionList());

			// the column's template is shown with the icon's marker, and saving that text keeps the icon
			string shown = (string)type.GetMethod("ConvertTextFromValrariaDataMerge", member).Invoke(page, new object[] { "{O.Name}", true });
			// Reflection writes ref and out arguments back into this array, so save[1] reads what
			// the method set its second parameter to.
			object[] save = { shown, false };
			type.GetMethod("ConvertTextToValrariaDataMerge", member).Invoke(page, save);
			Assert.True((bool)save[1]);
		}

		[Fact]
		public void SavedSearchKeepsItsDescription()
		{
			SearchCatalogAccess access = master.CreateSearchCatalogAccess(login);
			SearchCatalog catalog = new SearchCatalog(new AbEntry().Key);
			catalog.Name.Value = "Paris";
			access.Insert(catalog);
			access.SetDescription(catalog, "entries in Paris");
			Assert.Equal("entries in Paris", access.GetDescription(catalog));
		}

		[Fact]
		public void LogChangeIsAChangeOnlyWhenTheValueDiffers()
		{
			Assert.False(new LogChange("MASTER", "City", "Paris", "Paris", 0).IsChanged());
			LogChange change = new LogChange("MASTER", "City", "Paris", "Paris", 0);
			// Update sets only the new value; the old value stays Paris, as ToString shows.
			change.Update("Lyon");
			Assert.True(change.IsChanged());
			Assert.Equal("MASTER changed City from 'Paris' to 'Lyon'", change.ToString());
		}

		[Fact]
		public void RemoveMarkerShowsRemoveWhateverItHolds()
		{
			MxField marker = new Valraria.Employee.MxRemove();
			marker.Text = "42";
			Assert.Equal("Remove", marker.ToFriendlyString());
		}

		[Fact]
		public void GlobalEditsNewEntryHoldsNoLeadStatusSoTheBasicInfoTabShowsNone()
		{
			// the global edit reads its fields for a new, unstored entry; RestoreLeadStatusValue takes no field as none chosen
			UdfDefinitionList fields = master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(new AbEntry().Key, true);
			Assert.Null(Valraria.Employee.UdfManager.GetUdfDefByID(fields, 57998).Field);
		}

		[Fact]
		public void GlobalEditGivesTheChosenEntriesTheCommonLeadStatus()
		{
			Company a = NewCompany("Acme"), b = NewCompany("Bolt"), c = NewCompany("Crane");
			UdfAccess udfs = master.CreateUdfAccess(login);
			// every address book holds the lead status (57998) among its entries' fields, with its options
			UdfDefinition status = Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(a.Key, true), 57998);
			// A company just inserted already has the lead status with these four options, in this
			// order.
			Assert.Equal(new[] { "New", "Contacted", "Qualified", "Unqualified" }, Array.ConvertAll(status.Items.ToArray(), o => o.FieldValue));
			// the basic-info tab's choice, handed on to the chosen entries as the global edit's OK does
			MxTable table = (MxTable)status.NewEmptyField(false);
			// Items[2] is Qualified in the option order asserted above, so that is the status the
			// chosen entries get.
			table.Items.Add(status.Items[2]);
			status.SetField(table);
			status.Tag = false;
			UdfDefinitionList edited = new UdfDefinitionList();
			edited.Add(status);
			User me = master.CreateUserAccess(login).ReadLoggedInUser();
			foreach (Company e in new[] { a, b })
				Valraria.Employee.GlobalEditHelper.UpdateUDFList(udfs.ReadUdfDefinitionAndUdfList(e.Key, true), edited, e.Key, true, udfs, me);
			Assert.Equal("Qualified", Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(b.Key, true), 57998).Field.ToString());
			Assert.Null(Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(c.Key, true), 57998).Field);
		}

		[Fact]
		public void GlobalEditsWebSiteIsStoredUnderItsFieldSoTheNextOneReplacesIt()
		{
			Company a = NewCompany("Acme"), b = NewCompany("Bolt");
			Type type = typeof(Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit);
			foreach (string site in new[] { "www.first.example", "www.second.example" })
			{
				// the dialog's OK, as its loop updates each chosen entry with the tab's web site
				Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit();
				EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/AbGlobalEdit.aspx", master, login);
				page.abEntryAccess = master.CreateAbEntryAccess(login);
				page.CurrentEntry = new AbEntry();
				type.GetField("udfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateUdfAccess(login));
				type.GetField("dfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateDetailFieldAccess(login));
				page.MainContentDataStorage["mcbWebsite"] = site;
				foreach (Company e in new[] { a, b })
					foreach (string step in new[] { "UpdateBasicFields", "UpdateUDFs" })
						type.GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { e });
			}
			UdfDefinitionList fields = master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(b.Key, true);
			// After two passes the definition with id 58851 holds only the second address, so the
			// later edit replaced the earlier one.
			Assert.Equal("www.second.example", Valraria.Employee.UdfManager.GetUdfDefByID(fields, 58851).Field.ToString());
		}

		[Fact]
		public void GlobalEditGivesTheChosenEntriesTheValueTypedForAUserDefinedField()
		{
			Company a = NewCompany("Acme"), b = NewCompany("Bolt");
			// The field is inserted before the page is opened, so the page's definition lists
			// include it.
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Account Code";
			code.Company.Value = true;
			master.CreateUdfAccess(login).UdfSetupInsert(code);
			Type type = typeof(Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit);
			Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/AbGlobalEdit.aspx", master, login);
			page.abEntryAccess = master.CreateAbEntryAccess(login);
			page.CurrentEntry = new AbEntry();
			type.GetField("udfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateUdfAccess(login));
			type.GetField("dfAccess", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master.CreateDetailFieldAccess(login));
			// the field editor's value, on the definition it finds first: in the system list, else in the regular one
			UdfDefinition edited = null;
			foreach (UdfDefinitionList list in new[] { page.SystemUDFs, page.RegularUDFs })
				foreach (UdfDefinition d in list)
					if (edited == null && d.Key == code.Key) edited = d;
			edited.NewEmptyField(true).Text = "AC-101";
			edited.Tag = false;
			foreach (Company e in new[] { a, b })
				type.GetMethod("UpdateUDFs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { e });
			foreach (Company e in new[] { a, b })
				foreach (UdfDefinition d in master.CreateUdfAccess(login).ReadUdfDefinitionAndUdfList(e.Key, true))
					if (d.Key == code.Key) Assert.Equal("AC-101", d.Field.Text);
		}

		[Fact]
		public void GlobalEditLeavingAccountManagerAndTerritoryEmptyKeepsTheEntrysTerritoryStatus()
		{
			Company a = NewCompany("Acme");
			a.AccountManager.Value = "User-MASTER";
			a.Territory.Value = "North";
			// These values are set on the object only, not updated in storage; UpdateBasicFields
			// works on that same object.
			a.TerritoryStatus.Value = 0;
			Type type = typeof(Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit);
			Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit page = new Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/AbGlobalEdit.aspx", master, login);
			page.abEntryAccess = master.CreateAbEntryAccess(login);
			page.CurrentEntry = new AbEntry();
			// only the web site given: the account manager and territory lists left on their empty item
			page.MainContentDataStorage["mcbWebsite"] = "www.acme.example";
			page.MainContentDataStorage["ddlAccountMgr"] = "";
			page.MainContentDataStorage["ddlTerritory"] = "";
			type.GetMethod("UpdateBasicFields", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { a });
			// All three keep the values set above, so the empty choices leave them untouched.
			Assert.Equal("User-MASTER", a.AccountManager.Value);
			Assert.Equal("North", a.Territory.Value);
			Assert.Equal(0, a.TerritoryStatus.Value);
		}
	}
}
