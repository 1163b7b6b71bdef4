using System.Data;
using System.Reflection;
using Valraria.Data;

namespace Valraria.Employee.Content
{
	public partial class PhoneList
	{
		/// <summary>
		/// The grid row of a user: for each column of the list's layout (Config/PhoneList.xml) the user's
		/// detail of that name; a column whose layout cell holds "EXT" adds the detail's extension.
		/// </summary>
		private object[] ArrangeColumns(User user)
		{
			DataTable layout = plStructureDataset.Tables[sListType];
			object[] row = new object[layout.Columns.Count];
			for (int i = 0; i < layout.Columns.Count; i++)
			{
				DataColumn col = layout.Columns[i];
				string value = Detail(user, col.ColumnName);
				if (layout.Rows.Count > 0 && IncludeExtension(layout, col))
				{
					string extension = Detail(user, col.ColumnName + "Extension");
					if (extension.Length > 0)
						value += " x" + extension;
				}
				row[i] = value;
			}
			return row;
		}

		private static string Detail(User user, string name)
		{
			FieldInfo field = typeof(User.DetailsClass).GetField(name);
			MxField value = field == null ? null : field.GetValue(user.Details) as MxField;
			return value == null ? "" : value.Text;
		}
	}
}
