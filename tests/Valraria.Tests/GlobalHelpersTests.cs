/*
 * Calls the data web service's methods directly, each wrapped in WebServiceTests.InRequest, on
 * records saved straight to the address book's store. The extern alias webservice lets the
 * service's own AutoCampaignTemplate, Group and ErrorMessage types be named alongside the
 * Valraria.Data types that share those names. Each service method returns a bool for success,
 * fills a ref array where it reads a list, and sets the shared error field when it fails.
 */
extern alias webservice;
using System;
using System.IO;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebAutoCampaignTemplate = webservice::AutoCampaignTemplate;
using WebGroup = webservice::Group;

namespace Valraria.Tests
{
	/// <summary>The data web service's global-namespace methods, called on the service as a request would.</summary>
	[Collection("data folder")]
	public class GlobalHelpersTests : SalesAddressBook
	{
		private readonly AbStore store;
		private ErrorMessage error;

		public GlobalHelpersTests()
		{
			// The store opens the sales.db in the inherited data folder, anew for each test.
			store = new AbStore(Path.Combine(folder.Path, "sales.db"));
		}

		[Fact]
		public void AutomatedCampaignTemplatesComeBackWithTheirNamesAndTypes()
		{
			AutoCampaignTemplate template = new AutoCampaignTemplate();
			template.Name.Value = "Welcome series";
			template.Description.Value = "Three mails for new customers";
			template.TemplateType = 2;
			store.Save(template);

			WebAutoCampaignTemplate[] templates = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().CampaignAccessReadAutomatedCampaignTemplateList(login, ref templates, out error)));
			Assert.Single(templates);
			Assert.Equal("Welcome series", templates[0].Name.Value);
			Assert.Equal("Three mails for new customers", templates[0].Description.Value);
			Assert.Equal(2, templates[0].TemplateType);
			// The template comes back under the same key it was saved with.
			Assert.Equal(template.Key, templates[0].Key);
		}

		[Fact]
		public void DeletedTableItemIsGoneAndASecondDeleteGivesTheError()
		{
			UdfSetupTableItem item = new UdfSetupTableItem();
			item.Name.Value = "Gold";
			store.Save(item);

			Assert.True(WebServiceTests.InRequest(() => new Service().UdfAccessUdfSetupTableItemDelete(login, item.Key, out error)));
			// Reading the deleted key from the store gives null.
			Assert.Null(store.Read<UdfSetupTableItem>(item.Key));
			// Deleting the item a second time returns false and leaves the error message in error.
			Assert.False(WebServiceTests.InRequest(() => new Service().UdfAccessUdfSetupTableItemDelete(login, item.Key, out error)));
			Assert.Equal("The record was not found.", error.Message);
		}

		[Fact]
		public void GroupListOfTheLoggedInUserHoldsOnlyItsGroups()
		{
			Group sales = new Group();
			sales.Name.Value = "Sales team";
			store.Save(sales);
			Group support = new Group();
			support.Name.Value = "Support";
			store.Save(support);
			GroupMember member = new GroupMember();
			member.GroupKey.Value = sales.Key;
			// Only Sales team gets MASTER as a member; Support gets no members.
			member.UserKey.Value = "User-MASTER";
			store.Save(member);

			WebGroup[] groups = null;
			Assert.True(WebServiceTests.InRequest(() => new Service().EntityRightsAccessGetGroupListForLoggedInUser(login, ref groups, out error)));
			// MASTER's groups of a new address book (the portals' administration and configuration) and Sales team
			Assert.Equal(5, groups.Length);
			Assert.Contains(groups, g => g.Name.Value == "Sales team");
			// Support exists but has no member, so the list leaves it out.
			Assert.DoesNotContain(groups, g => g.Name.Value == "Support");
		}
	}
}
