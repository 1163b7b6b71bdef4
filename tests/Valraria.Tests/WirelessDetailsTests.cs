using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	public class WirelessDetailsTests
	{
		[Fact]
		public void AUserThatNoLongerExistsIsNamedAsTheWirelessPagesExpect()
		{
			// The Wireless pages show such a name as it is instead of looking the user up by id.
			Assert.EndsWith("(Deleted)", User.ComposeDeletedUserDisplayName("User-BOB"));
		}
	}
}
