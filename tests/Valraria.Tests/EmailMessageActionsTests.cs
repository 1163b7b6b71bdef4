using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Valraria.Tests
{
	public class EmailMessageActionsTests
	{
		[Fact]
		public void EachMessageActionOfTheEmailPageCallsFunctionsOfThePageAndOpensDialogsThatExist()
		{
			// the page and the script it includes for the rows' ticks
			string page = File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/Email.aspx")) + File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/GridMenu.js"));
			foreach (string id in new[] { "SAVE_SELEMAILMSGTOCASE", "SAVE_ASNEWABENTRY", "CREATE_CASE_FROM_EMAIL", "CREATE_APPT", "CREATE_TASK",
				"CREATE_PERSONALAPPT", "CREATE_PERSONALTASK", "EDIT_SELECTALL", "EDIT_DESELECTALL", "EDIT_INVERTSELECTION" })
			{
				string action = Regex.Match(page, "id=\"" + id + "\" runat=\"server\" onclick=\"([^\"]+)\"").Groups[1].Value;
				Assert.NotEmpty(action);
				foreach (Match call in Regex.Matches(action, @"(\w+)\(")) Assert.Contains("function " + call.Groups[1].Value + "(", page);
			}
			// the dialogs that the items and their next steps open, from the page's folder
			foreach (Match url in Regex.Matches(page, @"'\.\./(Dialogs/[\w/]+\.aspx)"))
				Assert.True(File.Exists(OpportunityPagesTests.SiteFile("Employee/" + url.Groups[1].Value)), url.Groups[1].Value);
		}
	}
}
