using System;
using System.IO;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CasePagesTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;

		public CasePagesTests()
		{
			AddressBookMaster.InitializeAddressBook("cs.db", "Service", "cs.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			login = master.Login("MASTER", "SECRET");
		}

		public void Dispose() { folder.Dispose(); }

		private CSCase NewCase(CSCaseAccess access)
		{
			CSCase c = new CSCase();
			c.Subject.Value = "Printer jams";
			access.Insert(c);
			return c;
		}

		[Fact]
		public void CaseIsAssignedWithNoteAndFollowUpThenResolvedWithItsSolution()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			string me = c.CaseOwner.Value;
			access.Assign(c, true, 2, me, "Looked at the tray", false, false, false, true);
			access.Resolve(c, 3, me, 0, 0, 0, 0, "", "Replaced the roller", true, false, false, false, false, false);

			CSCase stored = access.ReadList(MxSearchString.MakeKEY(c.Key))[0];
			Assert.Equal(3, stored.Status.Value);
			Assert.Equal(me, stored.ResolvedBy.Value);
			Assert.Equal("Replaced the roller", access.GetSolutionNote(stored));
			Assert.Equal(2, master.CreateNoteAccess(login).ReadList("").Count);
			Assert.Equal(1, master.CreateTaskAccess(login).ReadTaskCount(c.Key));
			Assert.Equal(stored.ArticleNumber.Value, master.CreateArticleAccess(login).ReadList("", 1)[0].ArticleNumber.Value);
		}

		[Fact]
		public void CaseWithoutSubjectIsRefused()
		{
			Assert.Throws<MxValidationException>(() => master.CreateCSCaseAccess(login).Insert(new CSCase()));
		}

		[Fact]
		public void NotificationWithoutTemplateLeavesTheCaseAsItWas()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			Assert.Throws<MxFindObjectException>(() => access.Assign(c, false, 5, c.CaseOwner.Value, "", true, false, false, false));
			Assert.Equal(0, access.ReadList(MxSearchString.MakeKEY(c.Key))[0].Status.Value);
		}

		[Fact]
		public void ArticleContentIsWrittenOutForReading()
		{
			ArticleAccess access = master.CreateArticleAccess(login);
			Article a = new Article();
			a.Name.Value = "Clearing jams";
			access.Insert(a, "jams.txt", new MemoryStream(System.Text.Encoding.UTF8.GetBytes("Open the tray.")));
			string path = access.Download(a.Key, Path.Combine(folder.Path, "tmp"));
			Assert.Equal("Open the tray.", File.ReadAllText(path));
		}
	}
}
