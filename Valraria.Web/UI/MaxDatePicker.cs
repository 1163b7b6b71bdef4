using System;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>A text box for a date, typed in the short date format of the current culture.</summary>
	public class MaxDatePicker : TextBox
	{
	}
}
