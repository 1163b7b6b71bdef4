using System;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>A drop-down list of options bound by value and display text; posts its choice back.</summary>
	public class MaxComboBox : DropDownList
	{
		/// <summary>The chosen item's value.</summary>
		public string Value
		{
			get { return SelectedValue; }
			set { ClearSelection(); ListItem item = Items.FindByValue(value ?? ""); if (item != null) item.Selected = true; }
		}

		/// <summary>The longest text that the field takes (0: no limit).</summary>
		public int MaxLength;
	}
}
