/*
 * Tests of the opportunities' global edit. They cover saving an objective and a status to the
 * ticked opportunities, and keeping a tab's typed values across tab switches. They also cover
 * rebuilding the basic tab's sales-team list, taking a picked contact, the tab's status aliases, a
 * mandatory objective, and the panel shown once the session has ended. Dialogs and tabs are built
 * outside ASP.NET. EmployeeRequest.Open sets up the request and session. Reflection creates the
 * controls the markup would declare, puts them into the private fields, and then invokes the
 * non-public methods in the order the page would call them.
 */
using System;
using Valraria.Data;
using Valraria.Employee.Dialogs.TabbedDialogs;
using Valraria.Web.UI;
using Xunit;
using TabStatus = Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OppStatus;
using OppGlobalEditPage = Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.Opportunity.OppGlobalEdit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class OppGlobalEditTests : SalesAddressBook
	{
		/// <summary>
		/// Each call inserts its own "Acme" company and one opportunity under it with the given
		/// objective.
		/// </summary>
		private Opportunity NewOpportunity(string objective)
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			Opportunity o = new Opportunity(acme.Key, null);
			o.Objective.Value = objective;
			master.CreateOpportunityAccess(login).Insert(o);
			return o;
		}

		[Fact]
		public void GlobalEditGivesBothTickedOpportunitiesTheObjectiveAndStatus()
		{
			Opportunity a = NewOpportunity("Sell 3 trucks"), b = NewOpportunity("Lease 2 vans");
			// A third, unticked opportunity, so the filter must leave it out, which the count of 2
			// checks.
			NewOpportunity("Other");
			OpportunityAccess access = master.CreateOpportunityAccess(login);
			// the filter the dialog builds from the ticked keys, and the status the tab sends (native Won)
			OpportunityList list = access.ReadList(string.Format("OR(AND(KEY(\"{0}\")),AND(KEY(\"{1}\")))", a.Key, b.Key), 0);
			Assert.Equal(2, list.Count);
			// The tab works in native statuses; the stored Status holds the real value, so native
			// Won is converted before saving and read back as RealStatus.Won.
			int status = new OppStatus().NativeToReal((int)OppStatus.NativeStatus.Won);
			foreach (Opportunity o in list)
			{
				o.Objective.Value = "Sell 5 trucks";
				o.Status.Value = status;
				access.Update(o);
			}
			foreach (string key in new[] { a.Key, b.Key })
			{
				Opportunity read = access.ReadList(MxSearchString.MakeKEY(key), 0)[0];
				Assert.Equal("Sell 5 trucks", read.Objective.Value);
				Assert.Equal((int)OppStatus.RealStatus.Won, read.Status.Value);
			}
		}

		/// <summary>The opportunities' global edit of a session, with its content pane.</summary>
		private class GlobalEditDialog : MaxTabbedOpportunityGlobalEditDialog
		{
			/// <summary>
			/// Field initializers run before the constructor body, so EmployeeRequest.None is
			/// called before EmployeeRequest.Open.
			/// </summary>
			private readonly bool noRequest = EmployeeRequest.None();

			public GlobalEditDialog(AddressBookMaster master, string login)
			{
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/OppGlobalEdit.aspx", master, login);
				// Content is assigned and added to Controls together, so any tab placed in it
				// belongs to the dialog's control tree.
				Controls.Add(Content = new MaxTabbedDialogContent());
			}

			/// <summary>Shows the basic tab page with its objective box holding the text.</summary>
			public void ShowBasicTab(string objective)
			{
				MaxOpportunityGlobalEditContentControl tab = new MaxOpportunityGlobalEditContentControl();
				tab.Controls.Add(new MaxCombo2 { ID = "mcbObjective", Text = objective });
				// Clearing Content drops the earlier tab, as showing a fresh tab page would.
				Content.Controls.Clear();
				Content.Controls.Add(tab);
			}
		}

		[Fact]
		public void TheBasicTabSwitchedBackToKeepsTheObjectiveTypedBefore()
		{
			GlobalEditDialog dialog = new GlobalEditDialog(master, login);
			dialog.ShowBasicTab("Sell 9 vans");
			// another tab clicked: the basic tab's values are kept
			dialog.SaveContentData();
			// the basic tab clicked again: shown afresh, its boxes empty until it puts the kept values back, it saves as it loads
			dialog.ShowBasicTab("");
			// Marks this save as the one made when the tab is shown again; the assertion checks
			// that it doesn't overwrite the kept "Sell 9 vans" with the empty box.
			dialog.IsWindowSwitch = true;
			dialog.SaveContentData();
			Assert.Equal("Sell 9 vans", dialog.MainContentDataStorage["mcbObjective"]);
		}

		[Fact]
		public void TheBasicTabBuiltAgainWithoutSalesTeamsKeepsTheBlankAndSingleUserItemsOnce()
		{
			GlobalEditDialog dialog = new GlobalEditDialog(master, login);
			dialog.oppAccess = master.CreateOpportunityAccess(login);
			dialog.CurrentEntry = new Opportunity();
			// The tab reads the current address book from the session; the first book GlobalAccess
			// lists is used.
			dialog.Session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo();
			dialog.Controls.Add(tab);
			const System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// the tab's controls, as its markup gives them
			foreach (System.Reflection.FieldInfo f in tab.GetType().GetFields(own))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(tab) == null)
				{
					System.Web.UI.Control c = (System.Web.UI.Control)Activator.CreateInstance(f.FieldType);
					c.ID = f.Name;
					f.SetValue(tab, c);
					tab.Controls.Add(c);
				}
			// The string resource manager comes from the session that EmployeeRequest.Open set up.
			tab.GetType().GetField("m_StrResMgr", own).SetValue(tab, dialog.Session["StringResourceManager"]);
			tab.GetType().GetField("optAccess", own).SetValue(tab, master.CreateOptionAccess(login));
			System.Web.UI.WebControls.DropDownList teams = (System.Web.UI.WebControls.DropDownList)tab.GetType().GetField("fieldSalesTeam", own).GetValue(tab);
			// shown, then built again in a post-back (a sub-tab clicked) with the items it showed
			tab.GetType().GetMethod("ShowBasicInfoTab", own).Invoke(tab, null);
			// The second call sees the items the first one added, as a post-back would. The
			// assertion expects the blank item and "__SingleUserValue__" once each, in that order.
			tab.GetType().GetMethod("ShowBasicInfoTab", own).Invoke(tab, null);
			Assert.Equal(new[] { "", "__SingleUserValue__" }, System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Web.UI.WebControls.ListItem>(teams.Items), i => i.Value));
		}

		[Fact]
		public void TheBasicTabTakesTheContactPickedForAMandatoryContactField()
		{
			Individual smith = new Individual();
			smith.LastName.Value = "Smith";
			master.CreateAbEntryAccess(login).Insert(smith);
			EmployeeRequest.None();
			EmployeeRequest.Open(new System.Web.UI.Page(), "Dialogs/TabbedDialogs/OppGlobalEdit.aspx", master, login);
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo();
			const System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// a mandatory contact field's list, as the tab binds it: its blank item alone
			System.Web.UI.WebControls.DropDownList contacts = new System.Web.UI.WebControls.DropDownList();
			// Only the blank item, so the picked contact isn't in the list before the click.
			contacts.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
			tab.GetType().GetField("ddlContactName", own).SetValue(tab, contacts);
			// The hidden input carries the picked contact's key, and abAccess lets the tab read
			// that entry.
			tab.GetType().GetField("SelectedContactKey", own).SetValue(tab, new System.Web.UI.HtmlControls.HtmlInputHidden { Value = smith.Key });
			tab.GetType().GetField("abAccess", own).SetValue(tab, master.CreateAbEntryAccess(login));
			// The click handler is invoked with a null sender; afterwards the list must have
			// Smith's key selected.
			tab.GetType().GetMethod("btnPickupContact_Click", own).Invoke(tab, new object[] { null, EventArgs.Empty });
			Assert.Equal(smith.Key, contacts.SelectedValue);
		}

		[Fact]
		public void TheTabsStatusNamesAreTheRealStatuses()
		{
			// The tab's RealStatus names are aliases: Won equals statusWon, and InProgress equals
			// statusOpen.
			Assert.Equal(TabStatus.RealStatus.Won, TabStatus.RealStatus.statusWon);
			Assert.Equal(TabStatus.RealStatus.InProgress, TabStatus.RealStatus.statusOpen);
			// RealToNative maps the real Lost status to native LostTo.
			Assert.Equal((int)TabStatus.NativeStatus.LostTo, TabStatus.RealToNative((int)TabStatus.RealStatus.statusLost));
		}

		[Fact]
		public void AMandatoryObjectiveDefinitionMakesTheOpportunitysObjectiveMandatory()
		{
			Opportunity o = new Opportunity();
			UdfDefinition d = new UdfDefinition();
			d.FieldName = "Objective";
			d.Mandatory = true;
			// The definition is matched to the basic field through its FieldName "Objective".
			o.SetBasicFieldMandatoryProperty(d);
			Assert.True(o.Objective.Mandatory);
		}

		[Fact]
		public void TheDialogOpenedAfterTheSessionEndedShowsTheExpiredSessionPanel()
		{
			EmployeeRequest.None();
			OppGlobalEditPage page = new OppGlobalEditPage();
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/OppGlobalEdit.aspx", master, login);
			// the session ended while the list was open: the new one holds no login
			session.Remove("maxAb");
			session.Remove("loginString");
			session.Remove("loggedInUser");
			// the page's controls, as its markup gives them
			const System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// Looks on the page type first, then on MaxTabbedDialog, because GetField with
			// NonPublic doesn't return private fields declared on a base class.
			Func<string, System.Reflection.FieldInfo> member = name => typeof(OppGlobalEditPage).GetField(name, own) ?? typeof(MaxTabbedDialog).GetField(name, own);
			foreach (string name in new[] { "pageTitle", "hidSelectedValues", "btnOK", "btnCancel", "ActionsFooter", "panelExpiredSession" })
			{
				System.Web.UI.Control c = (System.Web.UI.Control)Activator.CreateInstance(member(name).FieldType);
				c.ID = name;
				member(name).SetValue(page, c);
				page.Controls.Add(c);
			}
			((System.Web.UI.WebControls.Panel)member("panelExpiredSession").GetValue(page)).Visible = false;
			// OnInit before Page_Load, the order the page life cycle uses.
			typeof(OppGlobalEditPage).GetMethod("OnInit", own).Invoke(page, new object[] { EventArgs.Empty });
			typeof(OppGlobalEditPage).GetMethod("Page_Load", own).Invoke(page, new object[] { null, EventArgs.Empty });
			Assert.True(((System.Web.UI.WebControls.Panel)member("panelExpiredSession").GetValue(page)).Visible);
		}
	}
}
