/*
 * Tests exercise the web methods for security groups and their rights, group permissions,
 * customizations and their XML import, custom child records, company searches by document, sales
 * team capabilities and the portal login flag. Groups are created through the web insert helper,
 * and results are checked either through further web calls or through the data layer's group,
 * customization and user access objects. Team memberships are saved straight into the sales.db
 * file of the test folder and then evaluated by the web service.
 */
extern alias webservice;
using System;
using System.IO;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebCustomChild = webservice::CustomChild;
using WebCustomization = webservice::Customization;
using WebCustomizationString = webservice::CustomizationString;
using WebGroup = webservice::Group;
using WebRight = webservice::Right;
using WebCompany = webservice::Company;

namespace Valraria.Tests
{
	/// <summary>The security groups, sales team rights, customizations and custom records of the data web service.</summary>
	[Collection("data folder")]
	public class WebServiceSecurityTests : SalesAddressBook
	{
		private ErrorMessage error;

		private static bool InRequest(Func<bool> call) { return WebServiceTests.InRequest(call); }

		/// <summary>
		/// The group id is the upper-cased name; the helper asserts the insert succeeded and
		/// returns the group that came back through ref, whose Key the callers use.
		/// </summary>
		private WebGroup NewGroup(string name)
		{
			WebGroup group = new WebGroup();
			group.Name.Value = name;
			group.Id.Value = name.ToUpperInvariant();
			Assert.True(InRequest(() => new Service().GroupAccessInsert(login, ref group, out error)));
			return group;
		}

		[Fact]
		public void GroupRightsAreGivenAndClonedForAnotherGroup()
		{
			WebGroup sales = NewGroup("Sales");
			WebRight right = new WebRight();
			// The right is identified by its key alone.
			right.Key = "AbEntryRead";
			WebRight[] rights = { right };
			Assert.True(InRequest(() => new Service().GroupAccessCreateGroupRights(login, sales.Key, ref rights, out error)));
			WebRight[] cloned = null;
			// Cloning reads the group's rights back, so a single right with the same key proves
			// they were stored.
			Assert.True(InRequest(() => new Service().GroupAccessCloneGroupRights(login, sales.Key, ref cloned, out error)));
			Assert.Equal("AbEntryRead", Assert.Single(cloned).Key);

			WebGroup support = NewGroup("Support");
			// The cloned array is reused as the rights of the second group, and the data layer
			// then finds exactly one right for it.
			Assert.True(InRequest(() => new Service().GroupAccessCreateGroupRights(login, support.Key, ref cloned, out error)));
			Assert.Single(master.CreateGroupAccess(login).CloneGroupRights(support.Key));
		}

		[Fact]
		public void AGroupsPermissionIsUpdatedWithItsRightCodeAndAccess()
		{
			WebGroup sales = NewGroup("Sales");
			// The permission grants read and denies modify for the knowledge-base right code.
			webservice::SecurityPermissions permission = new webservice::SecurityPermissions();
			permission.RightCode = RightCodePermissions.KnowledgeBase;
			permission.Read = RightValues.Grant;
			permission.Modify = RightValues.Deny;
			WebRight[] rights = { permission };

			Assert.True(InRequest(() => new Service().RightAccessUpdateRightsByOwner(login, sales.Key, ref rights, out error)));
			// The stored right must be exactly the data-layer SecurityPermissions type, with the
			// same code and both access values.
			SecurityPermissions stored = Assert.IsType<SecurityPermissions>(Assert.Single(master.CreateGroupAccess(login).CloneGroupRights(sales.Key)));
			Assert.Equal(RightCodePermissions.KnowledgeBase, stored.RightCode);
			Assert.Equal(RightValues.Grant, stored.Read);
			Assert.Equal(RightValues.Deny, stored.Modify);
		}

		[Fact]
		public void CustomizationStringIsSetAndRead()
		{
			WebCustomization customization = new WebCustomization();
			customization.Description = "Field names";
			Assert.True(InRequest(() => new Service().CustomizationAccessInsertCustomization(login, ref customization, out error)));
			// The id is written back through ref; in this fresh book the first customization gets
			// 1, which the read below uses directly.
			Assert.Equal(1, customization.CustomizationId);
			WebCustomizationString str = new WebCustomizationString();
			str.CustomizationId = customization.CustomizationId;
			str.ResourceId = "CompanyName";
			str.Value = "Firm";
			Assert.True(InRequest(() => new Service().CustomizationAccessInsertCustomizationStr(login, ref str, out error)));
			WebCustomizationString read = null;
			Assert.True(InRequest(() => new Service().CustomizationAccessGetCustomizationStr(login, 1, "CompanyName", ref read, out error)));
			Assert.Equal("Firm", read.Value);
			// ModifiedBy holds the id of the logged-in user.
			Assert.Equal("MASTER", read.ModifiedBy);
		}

		[Fact]
		public void ImportMergeKeepsTheStringsACustomizationHas()
		{
			// The XML carries id 0, a description and a single string for the Phone resource.
			const string xml = "<Customization><Customization_ID>0</Customization_ID><Description>Labels</Description><Customization_Strings>"
				+ "<String><Resource_ID>Phone</Resource_ID><Custom_Value>Tel.</Custom_Value></String></Customization_Strings></Customization>";
			int id = 0;
			CustomizationAction action = CustomizationAction.Overwrite;
			// The first import overwrites and writes the customization's id back into id, which
			// the merge import and the checks then reuse.
			Assert.True(InRequest(() => new Service().AddressBookMasterImportXmlToDb(ref id, xml, ref action, login, out error)));
			action = CustomizationAction.Merge;
			// The merge import brings a new value for the same resource, yet one string remains
			// with the old value, so a merge keeps existing strings.
			Assert.True(InRequest(() => new Service().AddressBookMasterImportXmlToDb(ref id, xml.Replace("Tel.", "Phone no."), ref action, login, out error)));
			Assert.Single(master.CreateCustomizationAccess(login).ReadCustomizationStrList(id, null));
			Assert.Equal("Tel.", master.CreateCustomizationAccess(login).ReadCustomizationStrList(id, null)[0].Value);
		}

		[Fact]
		public void CustomRecordIsAddedToAGroupAndFound()
		{
			WebGroup sales = NewGroup("Sales");
			WebCustomChild child = new WebCustomChild();
			child.Name.Value = "Quota notes";
			Assert.True(InRequest(() => new Service().CustomAccessInsert(login, ref child, sales.Key, out error)));
			WebCustomChild[] found = null;
			// Child records are found by an equality search on ParentKey with the group's key.
			Assert.True(InRequest(() => new Service().CustomAccessReadChildList(login, MxSearchString.MakeEQ("ParentKey", sales.Key), 0, ref found, out error)));
			Assert.Equal("Quota notes", Assert.Single(found).Name.Value);
			// The creator is the logged-in user's id.
			Assert.Equal("MASTER", found[0].Creator.Value);
		}

		[Fact]
		public void CompaniesWithADocumentAreFoundBySearchString()
		{
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			entries.Insert(acme);
			Company globex = new Company();
			globex.CompanyName.Value = "Globex";
			entries.Insert(globex);
			Document contract = new Document(acme.Key);
			contract.Description.Value = "Signed contract";
			master.CreateDocumentAccess(login).Insert(contract, "contract.txt", new byte[] { 1, 2, 3 });
			string search = null;
			// The search string is built through the web service; only the company with a document
			// matching "contract" is expected.
			Assert.True(InRequest(() => new Service().MxSearchStringMakeWDOC("contract", "", "", "", "2", "", "", "", ref search, out error)));
			WebCompany[] found = null;
			Assert.True(InRequest(() => new Service().AbEntryAccessReadCompanyOnlyList(login, search, 0, ref found, out error)));
			Assert.Equal(acme.Key, Assert.Single(found).Key);
			// The NWDOC string built through the data layer selects the opposite: the company
			// without such a document.
			search = MxSearchString.MakeNWDOC("contract", "", "", "", "", "", "", "");
			Assert.True(InRequest(() => new Service().AbEntryAccessReadCompanyOnlyList(login, search, 0, ref found, out error)));
			Assert.Equal(globex.Key, Assert.Single(found).Key);
		}

		[Fact]
		public void DeletingAnUnknownCustomizationGivesTheErrorMessage()
		{
			// An unknown key makes the delete fail with this message.
			Assert.False(InRequest(() => new Service().CustomizationAccessDeleteCustomization(login, "NOSUCHKEY", out error)));
			Assert.Equal("The record was not found.", error.Message);
		}

		[Fact]
		public void StandardTeamMemberMayModifyButNotMore()
		{
			// The capabilities string is passed in and rewritten: a Standard member is cut down to
			// "MODIFY", and an Audit member gets an empty string.
			string team = TeamWithMaster(TeamMemberRights.Standard);
			string capabilities = "MODIFYEXTRA";
			Assert.True(InRequest(() => new Service().OpportunityAccessEvaluateCurrentUserInSalesTeam(login, team, "", ref capabilities, out error)));
			Assert.Equal("MODIFY", capabilities);
			capabilities = "MODIFYEXTRA";
			Assert.True(InRequest(() => new Service().OpportunityAccessEvaluateCurrentUserInSalesTeam(login, TeamWithMaster(TeamMemberRights.Audit), "", ref capabilities, out error)));
			Assert.Equal("", capabilities);
		}

		[Fact]
		public void SalesTeamRightsOfAKeyThatIsNoTeamAreAFault()
		{
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
			string capabilities = "MODIFYEXTRA";
			// A company key is no team, so the call fails, sets the error and leaves the
			// capabilities string unchanged.
			Assert.False(InRequest(() => new Service().OpportunityAccessEvaluateCurrentUserInSalesTeam(login, acme.Key, "", ref capabilities, out error)));
			Assert.NotNull(error);
			Assert.Equal("MODIFYEXTRA", capabilities);
		}
		[Fact]
		public void PortalLoginIsSwitchedForAUserNamedByKey()
		{
			string key = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// After the call the flag is read back through the data layer for the same logged-in
			// user.
			Assert.True(InRequest(() => new Service().UserAccessUpdateAllowPortalLogin(login, key, true, out error)));
			Assert.True(master.CreateUserAccess(login).ReadLoggedInUser().Rights.AllowPortalLogin.Value);
		}

		/// <summary>
		/// Opens the test folder's sales.db directly and saves a new team named North with the
		/// logged-in user as member holding the given right; every call adds another team and
		/// returns its key.
		/// </summary>
		private string TeamWithMaster(TeamMemberRights right)
		{
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			Team team = new Team();
			team.Name.Value = "North";
			store.Save(team);
			TeamMember member = new TeamMember();
			member.Team = team.Key;
			member.User = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			member.MemberRight = right;
			store.Save(member);
			return team.Key;
		}
	}
}
