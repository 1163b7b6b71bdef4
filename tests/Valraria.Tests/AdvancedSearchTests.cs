using System;
using System.Collections;
using System.Reflection;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AdvancedSearchTests : SalesAddressBook
	{
		[Fact]
		public void AllFieldsListsTheEntrysAddressFieldsByTheirLabels()
		{
			HttpSessionState session = EmployeeRequest.Open(new Page(), "Dialogs/AdvSearch/ListOfFields.aspx", master, login);
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			Valraria.Employee.MaxAbEntryFields fields = new Valraria.Employee.MaxAbEntryFields(session, master, login, true, "");
			Assert.Equal("City", fields.GetFieldByCleanCode("City").Label);
		}

		[Fact]
		public void CustomerPortalsValuesDialogOkWithNoValuesLeavesTheSetEmpty()
		{
			Valraria.External.Dialogs.AdvSearch.ValueSetTableDlg page = new Valraria.External.Dialogs.AdvSearch.ValueSetTableDlg();
			Type type = page.GetType();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/AdvSearch/ValueSetTableDlg.aspx", master, login);
			// the search's value set being changed, which held one value; every value was taken out before OK
			Valraria.External.Dialogs.AdvSearch.ValueSet set = new Valraria.External.Dialogs.AdvSearch.ValueSet(new Valraria.External.MaxField("Company", "CompanyName"));
			set.Add("Acme", "Acme");
			session["advSearchValuesToChange"] = new ArrayList { set };
			type.GetField("index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, 0);
			((RadioButtonList)type.GetField("SearchConditions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items.Add(new ListItem("Match one or more", "false") { Selected = true });
			type.GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Equal(0, ((Valraria.External.Dialogs.AdvSearch.ValueSet)Assert.Single((ArrayList)session["advSearchValues"])).Count);
		}

		[Fact]
		public void CustomerPortalsValuesDialogOkWithAReversedDateRangeKeepsTheDialogOpen()
		{
			Valraria.External.Dialogs.AdvSearch.ValueSetDlg page = new Valraria.External.Dialogs.AdvSearch.ValueSetDlg();
			Type type = page.GetType();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/AdvSearch/ValueSetDlg.aspx", master, login);
			type.GetField("CurrentField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.External.MaxField("Created", "CreateDate", true));
			((RadioButtonList)type.GetField("SearchConditions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items.Add(new ListItem("Match one or more", "true") { Selected = true });
			// typed but not added: the range ends before it starts
			((TextBox)type.GetField("TextValueFrom", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = "2026-03-02";
			((TextBox)type.GetField("TextValueTo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = "2026-03-01";
			type.GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Null(session["advSearchValues"]);
		}
	}
}
