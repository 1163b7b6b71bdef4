

/*
 * A role right: pairs an access value with a user-role right code.
 */
namespace Valraria.Data
{
	public class SecurityRole : Right
	{
	    public RightValues Access;
	    public RightCodeUserRoles RightCode;
	}
}
