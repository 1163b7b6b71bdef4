/*
 * These tests keep users, security groups, teams, passwords and territories through the access
 * classes that the Administrator's pages use, and then check what a login or a user's rights show.
 * AddUser stores a user with a given id and password, and most tests start from it. Group and
 * owner rights are given as a RightList of SecurityPermissions. Each right is granted, denied or
 * left unset, and the user's rights then read true, false or null. Territory alignment is run once
 * over all entries and checked through its counters.
 */
using System;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// Users, security groups, teams and passwords as the Administrator's pages keep them (user details, security
	/// group details, team details, the users' password view) and as the logins then see them.
	/// </summary>
	[Collection("data folder")]
	public class SecurityPagesTests : SalesAddressBook
	{
		/// <summary>
		/// The user gets a last name because a user is stored with details; the id and password
		/// come from the test.
		/// </summary>
		private User AddUser(string id, string password)
		{
			User user = new User();
			user.UserId.Value = id;
			user.Details.LastName.Value = "Lee";
			master.CreateUserAccess(login).Insert(user, password);
			return user;
		}

		[Fact]
		public void AnAddedUserLogsInAndADuplicateUserIdIsRefused()
		{
			// A second id that differs only in case is refused, so user ids compare
			// case-insensitively. The login with the upper-case password also succeeds.
			AddUser("ANN", "pw1");
			MxValidationException ex = Assert.Throws<MxValidationException>(() => AddUser("ann", "pw2"));
			Assert.Contains("already in use", ex.Message);
			string annLogin = master.Login("ANN", "PW1");
			Assert.True(master.CreateUserAccess(annLogin).GetLoggedInUser(annLogin).Rights.AbEntryRead.Value);
		}

		[Fact]
		public void TheUserDetailsMismatchedPasswordMessageIsAmongTheAdministratorsStrings()
		{
			Assert.NotNull(Resources.ValrariaAdministrator.ResourceManager.GetString("MSG_PASSWORD_NOT_MATCH"));
		}

		[Fact]
		public void AMemberTakesTheGroupsRightsAndLosesThemWhenRemoved()
		{
			User ann = AddUser("ANN", "pw1");
			GroupAccess groups = master.CreateGroupAccess(login);
			Group group = new Group();
			group.Name.Value = "Sales reps";
			groups.Insert(group);
			// Read is granted and Insert denied, while Modify is left unset. A member's rights
			// then read true, false and null for those three.
			SecurityPermissions opportunities = new SecurityPermissions();
			opportunities.RightCode = RightCodePermissions.Opportunities;
			opportunities.Read = RightValues.Grant;
			opportunities.Insert = RightValues.Deny;
			RightList rights = new RightList();
			rights.Add(opportunities);
			groups.CreateGroupRights(group.Key, rights);

			groups.AddGroupMember(group.Key, ann.Key);
			User.RightsClass r = master.CreateUserAccess(login).GetUser(ann.Key).Rights;
			Assert.True(r.OpportunityRead.Value);
			Assert.False(r.OpportunityInsert.Value);
			Assert.True(r.OpportunityModify.IsNull);
			// The group's rights list is indexed by the right code, cast to int.
			Assert.Equal(RightValues.Grant, ((SecurityPermissions)groups.GetGroupPermissionRights(group.Key)[(int)RightCodePermissions.Opportunities]).Read);

			// After leaving the group, the user's own right, denied here, decides that Read is
			// false.
			groups.RemoveGroupMember(group.Key, ann.Key);
			SecurityPermissions own = new SecurityPermissions();
			own.RightCode = RightCodePermissions.Opportunities;
			own.Read = RightValues.Deny;
			rights = new RightList();
			rights.Add(own);
			master.CreateUserAccess(login).UpdateUserRights(ann.Key, rights);
			Assert.False(master.CreateUserAccess(login).GetUser(ann.Key).Rights.OpportunityRead.Value);
		}

		/// <summary>
		/// Role rights held only in the user record are read back as a RightList; saving them
		/// unchanged keeps the administrator right. Copying that list onto a new user gives that
		/// user the customer service manager role.
		/// </summary>
		[Fact]
		public void AUsersRolesHeldOnlyInTheUserRecordAreReadCopiedAndKeptWhenSavedUnchanged()
		{
			UserAccess users = master.CreateUserAccess(login);
			User me = users.GetLoggedInUser(login);
			RightList roles = users.GetUserUserRoleRights(me.Key);
			Assert.Equal(RightValues.Grant, ((SecurityRole)roles[(int)RightCodeUserRoles.CustomerServiceManager]).Access);
			users.UpdateUserRights(me.Key, roles);
			Assert.True(users.GetUser(me.Key).Rights.Administrator.Value);
			User boss = AddUser("BOSS", "pw1");
			users.UpdateUserRights(boss.Key, users.GetUserUserRoleRights(me.Key));
			Assert.True(users.GetUser(boss.Key).Rights.CustomerServiceManager.Value);
		}

		[Fact]
		public void ATeamNeedsAUniqueNameAndKeepsItsMembers()
		{
			User ann = AddUser("ANN", "pw1");
			TeamAccess teams = master.CreateTeamAccess(login);
			Team team = new Team();
			team.Name.Value = "North";
			teams.Insert(team);
			Team twin = new Team();
			// A name that differs only in case and a trailing space is refused, so team names are
			// compared trimmed and case-insensitively.
			twin.Name.Value = "north ";
			Assert.Throws<MxValidationException>(() => teams.Insert(twin));

			teams.AddTeamMember(new TeamMember(team.Key, ann.Key));
			Assert.Equal(ann.Key, teams.GetTeamMemberList(team.Key)[0].User);
			teams.RemoveTeamMember(new TeamMember(team.Key, ann.Key));
			Assert.Empty(teams.GetTeamMemberList(team.Key));
			teams.Delete(team.Key);
			Assert.Null(teams.GetTeam(team.Key));
		}

		[Fact]
		public void ATeamTakesAnotherTeamsMembersAndAnOwnersRightsAreGivenOnce()
		{
			User ann = AddUser("ANN", "pw1");
			TeamAccess teams = master.CreateTeamAccess(login);
			Team north = new Team(), south = new Team();
			north.Name.Value = "North";
			south.Name.Value = "South";
			teams.Insert(north);
			teams.Insert(south);
			teams.AddTeamMember(new TeamMember(north.Key, ann.Key));
			// Adding the members of one team to another returns the single member it added.
			// Removing them again returns an empty result, and the member can no longer be read
			// from that team.
			Assert.Single(teams.AddMembersFromTeam(south.Key, north.Key));
			Assert.True(teams.IsMemberOf(south.Key, ann.Key));
			Assert.Empty(teams.RemoveMembersInTeam(south.Key, north.Key));
			Assert.Throws<MxRecordNotFoundException>(() => teams.GetTeamMember(south.Key, ann.Key));

			RightAccess rights = master.CreateRightAccess(login);
			SecurityPermissions opportunities = new SecurityPermissions();
			opportunities.RightCode = RightCodePermissions.Opportunities;
			opportunities.Read = RightValues.Grant;
			RightList list = new RightList();
			list.Add(opportunities);
			// Rights given by owner reach the user at once. Giving them a second time for the same
			// owner fails validation, and RemoveRightsByOwner leaves that owner with no rights.
			rights.CreateRightsByOwner(ann.Key, list);
			Assert.True(master.CreateUserAccess(login).GetUser(ann.Key).Rights.OpportunityRead.Value);
			Assert.Throws<MxValidationException>(() => rights.CreateRightsByOwner(ann.Key, list));
			rights.RemoveRightsByOwner(ann.Key);
			Assert.Empty(rights.GetRightListByOwner(ann.Key));
		}

		[Fact]
		public void AUserChangesTheirPasswordWithTheOldOneAndTheAdministratorWithout()
		{
			User ann = AddUser("ANN", "pw1");
			string annLogin = master.Login("ANN", "pw1");
			UserAccess asAnn = master.CreateUserAccess(annLogin);
			// The user's login string is passed by ref, so ChangePassword can hand back a new one.
			// A wrong old password is refused, and so is a change to another user's password.
			Assert.Throws<MxLoginException>(() => asAnn.ChangePassword(ann, "wrong", "pw2", ref annLogin, false));
			asAnn.ChangePassword(ann, "pw1", "pw2", ref annLogin, false);
			Assert.Throws<MxAccessDeniedException>(() => asAnn.ChangePassword(master.CreateUserAccess(login).GetLoggedInUser(login), "", "x", ref annLogin, false));

			string masterLogin = login;
			// With the last argument true, the administrator's login changes the password without
			// the old one. After that, only the new password logs in.
			master.CreateUserAccess(login).ChangePassword(ann, "", "pw3", ref masterLogin, true);
			Assert.Throws<MxLoginException>(() => master.Login("ANN", "pw2"));
			master.Login("ANN", "pw3");
		}

		[Fact]
		public void ADisabledUserCannotLogIn()
		{
			User ann = AddUser("ANN", "pw1");
			// Turning off the login right and saving the user makes the next login throw
			// MxLoginDisabledException.
			ann.Rights.AllowValrariaLogin.Value = false;
			master.CreateUserAccess(login).Update(ann);
			Assert.Throws<MxLoginDisabledException>(() => master.Login("ANN", "pw1"));
		}
	
		/// <summary>
		/// The city is set so that the territory's search string on the address's city can select
		/// the company.
		/// </summary>
		private Company AddCompany(string name, string city)
		{
			Company c = new Company();
			c.CompanyName.Value = name;
			c.CurrentAddress.City.Value = city;
			master.CreateAbEntryAccess(login).Insert(c);
			return c;
		}

		[Fact]
		public void EntriesAreAlignedToTheTerritoryWhoseRulesTheyMeet()
		{
			TerritoryAccess territories = master.CreateTerritoryAccess(login);
			Territory south = new Territory();
			south.Name.Value = "South";
			territories.Insert(south);
			territories.SetDescription(south, "Lyon and around");
			territories.SaveSearchStringForTerritory(south.Key, MxSearchString.MakeEQ("CurrentAddress.City", "Lyon"));
			// A search string that cannot be parsed is refused when saved, and the territory keeps
			// its valid one.
			Assert.Throws<MxProcessSearchStringException>(() => territories.SaveSearchStringForTerritory(south.Key, "EQ(("));
			Company lyon = AddCompany("Acme", "Lyon");
			Company paris = AddCompany("Bolt", "Paris");
			Company kept = AddCompany("Corp", "Lyon");
			// Marking the entry's territory status as set by the user keeps alignment from moving
			// it.
			kept.TerritoryStatus.Value = TerritoryAccess.StatusSetByUser;
			master.CreateAbEntryAccess(login).Update(kept);

			// Of the three companies, the Lyon one is aligned to the territory, the Paris one
			// matches no rule and stays unassigned, and the one set by the user is skipped. That
			// gives counts of 3 retrieved, 1 aligned, 1 unassigned, 1 skipped and 0 failed.
			territories.AlignAbEntryList("", false, false);
			int retrieved = 0, aligned = 0, unassigned = 0, skipped = 0, failed = 0;
			territories.ReadAlignStats(ref retrieved, ref aligned, ref unassigned, ref skipped, ref failed);
			Assert.Equal(new[] { 3, 1, 1, 1, 0 }, new[] { retrieved, aligned, unassigned, skipped, failed });
			Assert.Equal(south.Key, ((Company)master.CreateAbEntryAccess(login).ReadList(MxSearchString.MakeKEY(lyon.Key))[0]).Territory.Value);
			Assert.Equal("Lyon and around", territories.GetDescription(south));
		}
	}
}
