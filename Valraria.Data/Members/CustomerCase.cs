namespace Valraria.Data
{
	public partial class CSCase
	{
		/// <summary>A new case of the parent entry with the values of the user's default case.</summary>
		public CSCase(string parentKey, DefaultCSCaseEntry defaults, CSCaseAccess access) : this(parentKey, defaults) { }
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
