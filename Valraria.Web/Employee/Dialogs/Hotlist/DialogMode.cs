/*
 * Two string constants marking a dialog as creating or modifying.
 */
namespace Valraria.Employee.Dialogs.Hotlist
{
	public class DialogMode
	{
	   
		public const string New     = "new";
		public const string Modify  = "modify";
	}
}
