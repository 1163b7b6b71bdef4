extern alias webservice;
using System;
using System.IO;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebDocument = webservice::Document;

namespace Valraria.Tests
{
	/// <summary>The data web service's documents, logged notes and sales team rights, called as a request would.</summary>
	[Collection("data folder")]
	public class WebServiceLastTests : SalesAddressBook
	{
		private readonly string userKey;
		private readonly Company acme;
		private ErrorMessage error;

		public WebServiceLastTests()
		{
			userKey = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			acme = new Company();
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		private static bool InRequest(Func<bool> call) { return WebServiceTests.InRequest(call); }

		private string TeamWithMaster(TeamMemberRights right)
		{
			AbStore store = new AbStore(Path.Combine(folder.Path, "sales.db"));
			Team team = new Team();
			team.Name.Value = "North";
			store.Save(team);
			TeamMember member = new TeamMember();
			member.Team = team.Key;
			member.User = userKey;
			member.MemberRight = right;
			store.Save(member);
			return team.Key;
		}

		[Fact]
		public void DocumentsAreReadUpToTheMaximum()
		{
			foreach (string name in new[] { "offer", "contract" })
			{
				Document document = new Document();
				document.ParentKey = acme.Key;
				document.Description.Value = name;
				master.CreateDocumentAccess(login).Insert(document, name + ".txt", new byte[] { 1 });
			}
			WebDocument[] found = null;
			Assert.True(InRequest(() => new Service().DocumentAccessReadList(login, "", 1, ref found, out error)));
			Assert.Single(found);
		}

		[Fact]
		public void MostRecentLoggedNoteIsTheUsersLatest()
		{
			NoteAccess notes = master.CreateNoteAccess(login);
			foreach (string[] n in new[] { new[] { "2026-03-01 09:00:00", "Called back" }, new[] { "2026-01-05 10:00:00", "First call" } })
			{
				Note note = new Note();
				note.ParentKey.Value = acme.Key;
				note.DateTime.Value = n[0];
				note.Text.Value = n[1];
				notes.Insert(note);
			}
			string text = null;
			Assert.True(InRequest(() => new Service().AppointmentAccessGetMostRecentLoggedNote(login, ref text, out error)));
			Assert.Equal("Called back", text);
		}

		[Fact]
		public void StandardTeamMemberMayModifyButNotMore()
		{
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
			string capabilities = "MODIFYEXTRA";
			Assert.False(InRequest(() => new Service().OpportunityAccessEvaluateCurrentUserInSalesTeam(login, acme.Key, "", ref capabilities, out error)));
			Assert.NotNull(error);
			Assert.Equal("MODIFYEXTRA", capabilities);
		}
	}
}
