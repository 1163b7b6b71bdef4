using System;

namespace Valraria.Data
{
	public partial class UdfAccess
	{
	}

	public partial class UdfSetupTableItem
	{
		/// <summary>Whether the option of a table field's value is this item (by key, else by name).</summary>
		public bool CompareWithOption(Option option)
		{
			if (!string.IsNullOrEmpty(option.Key) && option.Key == Key) return true;
			return string.Equals(Name.Value, option.FieldValue, StringComparison.OrdinalIgnoreCase);
		}
	}
}

namespace Valraria.Data
{
	public partial class UdfDefinition
	{
		/// <summary>The kinds of field, as DataType holds them.</summary>
		public enum DataTypes
		{
			Table = UdfDataType.Table,
			Date = UdfDataType.Date,
			Integer = UdfDataType.Numeric
		}

		/// <summary>The bits of UserInt that an edit dialog sets on the definition it changes.</summary>
		[Flags]
		public enum UserIntStates
		{
			IsInsert = 1,
			HasDataValue = 2,
			HasChangedToRemovedValue = 4
		}

		public void SetField(MxField field) { Field = field; }
	}

	public partial class MxDateTime
	{
		/// <summary>A date field of the date (yyyy-MM-dd) and the time (HH:mm:ss); NullPossible says whether it may stay empty.</summary>
		public MxDateTime(string dateValue, string timeValue, bool nullPossible, bool modifiable)
		{
			NullPossible = nullPossible ? 1 : 0;
			Modifiable = modifiable;
			string text = (dateValue + " " + timeValue).Trim();
			if (text.Length > 0) Value = text;
			DateValue = dateValue;
			TimeValue = timeValue;
		}
	}
}
