using System;

namespace Valraria.Data
{
	public partial class UdfAccess
	{
		/// <summary>The set-up of the cases' Products field, with its table items.</summary>
		public UdfSetup ReadCSCaseProductUdfSetup()
		{
			UdfSetup s = GetSetup(UdfKeyOf(Store, ASSIGNED_PRODUCTS));
			FillItems(s);
			return s;
		}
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
