using System;
using System.Data;
using System.IO;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's administration: the news editor, the links administration and the help-about box.</summary>
	[Collection("data folder")]
	public class ExternalS0Tests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		public void Dispose() { folder.Dispose(); }

		private AddressBookMaster master;
		private string login;
		private string bookKey;

		private void CreateSales()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList())
				if (0 == ab.Name.ToString().ToUpper().CompareTo("SALES")) bookKey = ab.Key;
			master = new AddressBookMaster(bookKey);
			login = master.Login("MASTER", "SECRET");
		}

		[Fact]
		public void AdministratorAddsANewsItemAndOpensItAgain()
		{
			CreateSales();
			// as the news editor does for mode=add, then on Save
			NewsItemAccess news = master.CreateNewsItemAccess(login);
			NewsItem story = new NewsItem();
			story.SetFieldLabels(bookKey);
			OptionList linkTypes = master.CreateOptionAccess(login).ReadList(story.LinkType);
			Assert.Equal(4, linkTypes.Count);
			Assert.Equal("1", linkTypes[0].FieldValue);
			Assert.Equal("4", linkTypes[3].FieldValue);
			story.Headline.Value = "Spring release";
			story.Abstract.Value = "New things";
			story.StoryText.Value = "The whole story";
			story.LinkType.Value = 1;
			story.Importance.Value = 3;
			story.ReleaseDate.DateValue = DateTime.Parse("2026-12-20").ToString("yyyy-MM-dd HH:mm:ss.fff");
			story.UserContext.Value = "MA_CUSTOMER";
			news.Insert(story);

			// mode=edit reads it by its key; the form shows the date in the short date format
			NewsItemList found = master.CreateNewsItemAccess(login).ReadList("KEY(\"" + story.Key + "\")", 0);
			Assert.Single(found);
			NewsItem read = found[0];
			Assert.Equal("Spring release", read.Headline.Value);
			Assert.Equal(3, read.Importance.Value);
			Assert.Equal(new DateTime(2026, 12, 20), DateTime.Parse(read.ReleaseDate.DateValue));
			// the link types are put in the address book once
			Assert.Equal(4, master.CreateOptionAccess(login).ReadList(new NewsItem().LinkType).Count);
		}

		[Fact]
		public void NewsItemWithoutHeadlineOrUnknownKeyIsRefused()
		{
			CreateSales();
			NewsItemAccess news = master.CreateNewsItemAccess(login);
			Assert.Throws<MxValidationException>(() => news.Insert(new NewsItem()));
			NewsItem ghost = new NewsItem();
			ghost.Headline.Value = "Ghost";
			ghost.Key = "NewsItem-NONE";
			Assert.Throws<MxRecordNotFoundException>(() => news.Update(ghost));
			Assert.Empty(news.ReadList("KEY(\"NewsItem-NONE\")", 0));
		}

		[Fact]
		public void NewsAlertsNeedAValidSenderAndAMailServer()
		{
			CreateSales();
			// the editor offers alerts only for a valid sender address
			Assert.True(Email.IsValidEmailAddress("news@example.com"));
			Assert.False(Email.IsValidEmailAddress("news@example"));
			Assert.False(Email.IsValidEmailAddress("not an address"));
			Assert.False(Email.IsValidEmailAddress(""));
			NewsItem story = new NewsItem();
			story.Headline.Value = "Spring release";
			story.KeyWords.Value = "Sales";
			Assert.Throws<MxValidationException>(() =>
				master.CreateNewsItemAccess(login).SendEmailAlerts(story, "news@example.com", "", "", "", "Customer", 0));
		}

		[Fact]
		public void LinksAdministrationStoresGroupsAndLinksAsTheCustomerPortalReadsThem()
		{
			// the links administration reads its schema, then the stored links (at first the empty document)
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(SiteFile("External/Config/ExternalLinksSchema.xml"));
			ds.ReadXml(new StringReader("<?xml version=\"1.0\" standalone=\"yes\"?><ExtLinksDS><Groups></Groups><Links></Links></ExtLinksDS>"));
			// add a group (name only: its id is counted on) and a link in it, as LinksAdmin does
			object[] group = new object[2];
			group[1] = "Documentation";
			ds.Tables[0].Rows.Add(group);
			string groupId = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1][0].ToString();
			object[] link = new object[4];
			link[0] = groupId;
			link[2] = "Manual";
			link[3] = "http://www.example.com/manual";
			ds.Tables[1].Rows.Add(link);
			StringWriter xml = new StringWriter();
			ds.WriteXml(xml, XmlWriteMode.IgnoreSchema);

			// the customer portal reads the stored text without the schema, by table and column names
			DataSet customer = new DataSet();
			customer.ReadXml(new StringReader(xml.ToString()));
			DataRow[] groups = customer.Tables["Groups"].Select("Group = 'Documentation'");
			Assert.Single(groups);
			DataRow[] links = customer.Tables["Links"].Select("GroupID = '" + groups[0]["GroupID"] + "'");
			Assert.Equal("Manual", Assert.Single(links)["DisplayText"]);
			Assert.Equal("http://www.example.com/manual", links[0]["URL"]);
		}

		[Fact]
		public void HelpAboutShowsTheEngineModulesVersions()
		{
			GlobalAccess global = new GlobalAccess();
			string version = global.GetModuleVersionString("VALRARIA.DATA");
			Assert.False(string.IsNullOrEmpty(version));
			Assert.Equal(version, global.GetModuleVersionString("MAACCESS"));
			Assert.Equal("", global.GetModuleVersionString("OTHER"));
		}

		private static string SiteFile(string path)
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Valraria.sln"))) dir = dir.Parent;
			return Path.Combine(dir.FullName, "site", path);
		}
	}
}
