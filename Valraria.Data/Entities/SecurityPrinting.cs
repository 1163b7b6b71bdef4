

/*
 * A right giving one access value for a printing code.
 */
namespace Valraria.Data
{
	public class SecurityPrinting : Right
	{
	    public RightValues Access;
	    public RightCodePrintings RightCode;
	}
}
