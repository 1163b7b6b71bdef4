/*
 * Exercises the Administrator preferences page's lists through the data layer. Each test gets a
 * UdfAccess, CampaignAccess or UserAccess from the master and login that SalesAddressBook
 * provides, inserts an item, and reads it back the way the page does. Inserts take the item by ref
 * and fill in its Key, which later calls in the same test then use. Two tests also call private
 * methods of Content_Preferences by reflection, after EmployeeRequest.Open has set up the request,
 * to check what the page ticks or renders. The last test needs no stored data and only groups an
 * in-memory UserList.
 */
using System;
using System.Linq;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The lists, reasons and monitoring users that the Administrator's preferences page keeps.</summary>
	[Collection("data folder")]
	public class AdminPreferencesTests : SalesAddressBook
	{
		[Fact]
		public void ANoteCategoryIsKeptInItsListWhichIsNoFieldOfTheEntries()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetup list = udfs.ReadAbEntryNoteCategoryUdfSetup();
			UdfSetupTableItem item = new UdfSetupTableItem();
			item.Name.Value = "Complaint";
			udfs.UdfSetupTableItemInsert(list.Key, ref item);

			// The list read back is cast to UdfSetupTable to reach its Items, and with a new book
			// Items[0] is the one category just inserted.
			Assert.Equal("Complaint", ((UdfSetupTable)udfs.ReadAbEntryNoteCategoryUdfSetup()).Items[0].Name.Value);
			// The note-category list must not be among the entries' own field setups.
			foreach (UdfSetup s in udfs.ReadAbEntryUdfSetupList()) Assert.NotEqual(list.Key, s.Key);
			UdfSetupTableItem again = new UdfSetupTableItem();
			again.Name.Value = "complaint";
			// The same name with a different case is rejected, so names within one list clash
			// regardless of case.
			Assert.Throws<MxValidationException>(() => udfs.UdfSetupTableItemInsert(list.Key, ref again));
		}

		[Fact]
		public void AProductShowsTheCategoriesItIsTiedTo()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetup products = udfs.ReadCSCaseProductUdfSetup(), categories = udfs.ReadCSCaseCategoryUdfSetup();
			UdfSetupTableItem pump = new UdfSetupTableItem(), repair = new UdfSetupTableItem();
			pump.Name.Value = "Bilge pump";
			repair.Name.Value = "Pump repair";
			// Both inserts take the item by ref because SaveDependencies below reads pump.Key and
			// repair.Key afterwards.
			udfs.UdfSetupTableItemInsert(products.Key, ref pump);
			udfs.UdfSetupTableItemInsert(categories.Key, ref repair);
			// Ties the product to the category, and the ArrayList holds category keys.
			udfs.SaveDependencies(pump.Key, new System.Collections.ArrayList { repair.Key });
			Content_Preferences page = new Content_Preferences();
			EmployeeRequest.Open(page, "Content/Preferences.aspx", master, login);
			System.Reflection.BindingFlags member = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// The private ABMaster and LoginString fields of MaxAdminContentPage are filled by
			// reflection before PrepareDependencies is invoked.
			typeof(MaxAdminContentPage).GetField("ABMaster", member).SetValue(page, master);
			typeof(MaxAdminContentPage).GetField("LoginString", member).SetValue(page, login);
			// the product's form ticks the categories whose keys this gives
			object ticked = typeof(Content_Preferences).GetMethod("PrepareDependencies", member).Invoke(page, new object[] { udfs, products, pump, categories.Key });
			// Exactly one key comes back, and it is the repair category's.
			Assert.Equal(new object[] { repair.Key }, ((System.Collections.ArrayList)ticked).ToArray());
		}

		[Fact]
		public void AnAddressBookCategoryWithAnAmpersandShowsEncodedInTheTreeAndKeepsItsNameForTheForm()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetup list = udfs.ReadAbEntryCategoryUdfSetup();
			UdfSetupTableItem item = new UdfSetupTableItem();
			item.Name.Value = "R&D";
			udfs.UdfSetupTableItemInsert(list.Key, ref item);
			UdfSetupTable categories = (UdfSetupTable)udfs.ReadAbEntryCategoryUdfSetup();
			Content_Preferences page = new Content_Preferences();
			EmployeeRequest.Open(page, "Content/Preferences.aspx", master, login);
			System.Reflection.BindingFlags member = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// RootNode is a non-public nested type built from the category table, and
			// PopulateABCategoriesTreeBranch fills its Node field with child tree nodes.
			object root = Activator.CreateInstance(typeof(Content_Preferences).GetNestedType("RootNode", System.Reflection.BindingFlags.NonPublic), categories);
			typeof(Content_Preferences).GetMethod("PopulateABCategoriesTreeBranch", member).Invoke(page, new object[] { root });

			// the tree shows the name once encoded; the item kept in session, which the edit form and the save read, keeps it as typed
			System.Web.UI.WebControls.TreeNode node = (System.Web.UI.WebControls.TreeNode)root.GetType().GetField("Node").GetValue(root);
			// The ampersand must appear encoded exactly once, so a name encoded twice would read
			// R&amp;amp;D and fail this match.
			Assert.Contains(node.ChildNodes.Cast<System.Web.UI.WebControls.TreeNode>(), n => n.Text.Contains(">R&amp;D<"));
			Assert.Contains(categories.Items.Cast<UdfSetupTableItem>(), i => i.Name.Value == "R&D");
		}

		[Fact]
		public void ACaseStatusAddedIsReadBackByItsListsKeyAsThePreferencesTreeRefreshesIt()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetup statuses = udfs.ReadCSCaseStatusUdfSetup();
			UdfSetupTableItem item = new UdfSetupTableItem();
			item.Name.Value = "Awaiting parts";
			udfs.UdfSetupTableItemInsert(statuses.Key, ref item);
			// the cases' preferences read the list again by its key after a save, and show its items
			UdfSetupList found = udfs.ReadCSCaseUdfSetupList("KEY(\"" + statuses.Key + "\")", true);
			Assert.Contains(((UdfSetupTable)Assert.Single(found)).Items.Cast<UdfSetupTableItem>(), i => i.Name.Value == "Awaiting parts");
			// Read without a filter, the case field setups leave out the status list.
			foreach (UdfSetup s in udfs.ReadCSCaseUdfSetupList()) Assert.NotEqual(statuses.Key, s.Key);
		}

		[Fact]
		public void ACampaignReasonIsActiveOnceACampaignHasIt()
		{
			CampaignAccess campaigns = master.CreateCampaignAccess(login);
			CampaignReason reason = new CampaignReason();
			reason.Type = CampaignReasonType.SuspendReasons;
			// A reason with no Name is rejected on insert.
			Assert.Throws<MxValidationException>(() => campaigns.Insert(reason));
			reason.Name.Value = "Budget";
			campaigns.Insert(reason);
			Assert.Single(campaigns.ReadCampaignReasonList(CampaignReasonType.SuspendReasons));
			// A stored reason counts as inactive until a campaign refers to it.
			Assert.False(campaigns.IsCampaignReasonActive(reason.Key));

			Campaign campaign = new Campaign();
			campaign.Name.Value = "Spring";
			// Campaign.Reason holds the Key that the reason's insert just set.
			campaign.Reason.Value = reason.Key;
			campaigns.Insert(campaign);
			Assert.True(campaigns.IsCampaignReasonActive(reason.Key));
		}

		[Fact]
		public void TheMonitoringUsersOfNewCasesAreKeptForTheUser()
		{
			UserAccess users = master.CreateUserAccess(login);
			User ann = new User();
			ann.UserId.Value = "ANN";
			ann.Details.LastName.Value = "Lee";
			users.Insert(ann, "pw");
			UserList chosen = new UserList();
			chosen.Add(ann);
			// Replaces the case-monitoring list with the one chosen user.
			users.UpdateCaseMonitoringUserList(chosen);

			Assert.Equal(ann.Key, users.ReadCaseMonitoringUserList()[0].Key);
			// The opportunity-monitoring list is kept apart from the case list and stays empty.
			Assert.Empty(users.ReadOppMonitoringUserList());
		}

		[Fact]
		public void AUserWhoseDepartmentAndDivisionShareANameStandsOnceInThatGroup()
		{
			User ann = new User();
			ann.UserId.Value = "ANN";
			ann.Details.Department.Value = "Sales";
			ann.Details.Division.Value = "Sales";
			UserList list = new UserList();
			list.Add(ann);

			// UserGroups builds its groups from the list when it is constructed, and Groups is
			// indexed by unit name.
			Valraria.Administrator.UserGrouping.UserGroups groups = new Valraria.Administrator.UserGrouping.UserGroups(list);

			// The department and the division both name the same group, yet the user stands in it
			// only once.
			Assert.Single(((Valraria.Administrator.UserGrouping.UserUnitGroup)groups.Groups["Sales"]).Users);
		}
	}
}
