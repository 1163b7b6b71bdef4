namespace Valraria.Data
{
	public partial class CSCase
	{
		/// <summary>A new case of the parent entry with the values of the user's default case; a list or amount the default leaves unset holds 0 (none chosen), as the case dialog reads it.</summary>
		public CSCase(string parentKey, DefaultCSCaseEntry defaults, CSCaseAccess access) : this(parentKey, defaults)
		{
			foreach (MxInteger f in new MxInteger[] { Status, Priority, Severity, Type, Reason, Origin, Queue, Category, Product, FeeType })
				if (f.IsNull) f.Value = 0;
			foreach (MxDouble f in new MxDouble[] { Fee, BillingRate, BillableTime })
				if (f.IsNull) f.Value = 0;
		}
	}

	public partial class CSCaseAccess
	{
		/// <summary>Stores a case that exists, with the products and categories as its product and category names (the flag changes nothing).</summary>
		public void Update(CSCase cscase, string products, string categories, bool refresh)
		{
			if (!string.IsNullOrEmpty(products)) cscase.ProductName.Value = products;
			if (!string.IsNullOrEmpty(categories)) cscase.CategoryName.Value = categories;
			Update(cscase);
		}
	}
}
