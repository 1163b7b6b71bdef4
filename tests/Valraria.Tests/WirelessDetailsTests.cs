using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class WirelessDetailsTests : SalesAddressBook
	{
		[Fact]
		public void ANewContactMadeFromAUsersDefaultsIsNoLead()
		{
			// the new contact's form chooses the sales-lead item of this value, which OK reads back as a number
			AbEntryAccess entries = master.CreateAbEntryAccess(login);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			entries.Insert(acme);
			Contact contact = new Contact(acme, entries.ReadDefaultEntry(master.CreateUserAccess(login).ReadLoggedInUser().Key));
			Assert.Equal("0", contact.LeadStatus.ToString());
		}

		[Fact]
		public void AUserThatNoLongerExistsIsNamedAsTheWirelessPagesExpect()
		{
			// The Wireless pages show such a name as it is instead of looking the user up by id.
			Assert.EndsWith("(Deleted)", User.ComposeDeletedUserDisplayName("User-BOB"));
		}
	}
}
