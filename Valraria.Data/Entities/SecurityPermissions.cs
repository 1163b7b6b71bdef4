

/*
 * A right giving delete, modify, insert and read values for one permission code.
 */
namespace Valraria.Data
{
	public class SecurityPermissions : Right
	{
	    public RightValues Delete;
	    public RightValues Modify;
	    public RightValues Insert;
	    public RightValues Read;

	    public RightCodePermissions RightCode;   
	}
}
