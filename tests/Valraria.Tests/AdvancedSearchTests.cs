/*
 * Checks the advanced-search dialogs of the employee and customer portals, each built as a Page
 * object inside a request opened by EmployeeRequest. Page fields whose type is a Control with a
 * parameterless constructor get new instances by reflection, so the handlers find their controls.
 * The private handlers are then invoked directly. Results are read from the session keys the
 * dialogs share: advSearchValuesToChange going in and advSearchValues coming out.
 * ClickAfterTheSessionExpired strips the login from the session and runs the page's lifecycle up
 * to a post-back click.
 */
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
			// Puts the one address book's key in the session before the field list is built.
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			Valraria.Employee.MaxAbEntryFields fields = new Valraria.Employee.MaxAbEntryFields(session, master, login, true, "");
			// The clean code City resolves to a field labelled City.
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
			// The dialog edits the set at position 0 of this list, chosen through the private
			// index field.
			session["advSearchValuesToChange"] = new ArrayList { set };
			type.GetField("index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, 0);
			((RadioButtonList)type.GetField("SearchConditions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items.Add(new ListItem("Match one or more", "false") { Selected = true });
			type.GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// After OK, advSearchValues holds the one set with no values, and the set itself is
			// not dropped.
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
			// With From later than To, OK stores nothing, so advSearchValues stays unset.
			type.GetMethod("OkButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.Null(session["advSearchValues"]);
		}

		/// <summary>The search dialog of a session that has since expired, with its controls (as its markup gives them) and click handlers, after its Page_Load; a click then goes through the page's post-back.</summary>
		private void ClickAfterTheSessionExpired(Page page, string path, string button)
		{
			EmployeeRequest.None();
			BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
			Type type = page.GetType();
			// DeclaredOnly limits the fill to the dialog's own fields and skips those of its base
			// types.
			foreach (FieldInfo f in type.GetFields(own | BindingFlags.DeclaredOnly))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// a new session, which holds only what every session starts with: the one the dialog was opened in has expired
			HttpSessionState session = EmployeeRequest.Open(page, path, master, login);
			// Removing these three keys leaves a session that holds no login.
			foreach (string name in new[] { "maxAb", "loginString", "loggedInUser" }) session.Remove(name);
			// SetContext ties the page to the current HttpContext so that its Session and
			// ClientScript can be used.
			typeof(Page).GetMethod("SetContext", own).Invoke(page, new object[] { System.Web.HttpContext.Current });
			// OnInit runs and then Page_Load, in the order a request runs them, before the
			// post-back.
			type.GetMethod("OnInit", own).Invoke(page, new object[] { EventArgs.Empty });
			type.GetMethod("Page_Load", own).Invoke(page, new object[] { null, EventArgs.Empty });
			// RaisePostBackEvent receives the button control, found by its field name, as the
			// event handler, together with an empty argument, as a click's post-back would deliver
			// it.
			typeof(Page).GetMethod("RaisePostBackEvent", own, null, new[] { typeof(IPostBackEventHandler), typeof(string) }, null).Invoke(page, new object[] { type.GetField(button, own).GetValue(page), "" });
		}

		[Fact]
		public void AdvancedSearchsLastSearchClickedAfterTheSessionExpiredClosesTheWindow()
		{
			Valraria.Employee.Dialogs.AdvSearchDlg page = new Valraria.Employee.Dialogs.AdvSearchDlg();
			ClickAfterTheSessionExpired(page, "Dialogs/AdvSearchDlg.aspx", "LastSearchButton");
			// The click registers a startup script under the key SessionExpired.
			Assert.True(page.IsStartupScriptRegistered("SessionExpired"));
		}

		[Fact]
		public void CustomerPortalsAdvancedSearchOkClickedAfterTheSessionExpiredClosesTheWindow()
		{
			Valraria.External.Dialogs.AdvSearchDlg page = new Valraria.External.Dialogs.AdvSearchDlg();
			ClickAfterTheSessionExpired(page, "Dialogs/AdvSearchDlg.aspx", "OkButton");
			Assert.True(page.IsStartupScriptRegistered("SessionExpired"));
		}
	}
}
