using System;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>A drop-down list of options bound by value and display text; posts its choice back.</summary>
	public class MaxComboBox : DropDownList
	{
	}
}
