using System;

namespace Valraria.Data
{
	/// <summary>The data type codes of UdfDefinition.DataType: 0 table, 1 date, 2 numeric, 3 text, then the rarer kinds.</summary>
	public enum UdfDataType
	{
		Table = 0,
		Date = 1,
		Numeric = 2,
		Text = 3,
		DateTime = 4,
		Double = 5,
		Binary = 6,
		DataTable = 7
	}

	/// <summary>The definition of a field and the codes of its data types.</summary>
	public class FieldDefinition
	{
		/// <summary>The codes of FieldDefinition and UdfDefinition data types, as the portals compare them.</summary>
		public static class FieldDataType
		{
			/// <summary>A choice (table) field, whose items the value sets search one by one.</summary>
			public const int tstring = (int)UdfDataType.Table;
		}
	}
}
