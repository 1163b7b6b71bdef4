

/*
 * A privilege right: pairs an access value with a privilege right code.
 */
namespace Valraria.Data
{
	public class SecurityPrivilege : Right
	{
	    public RightValues Access;
	    public RightCodePrivileges RightCode;
	}
}
