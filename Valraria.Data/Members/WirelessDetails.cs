namespace Valraria.Data
{
	public partial class Contact
	{
		/// <summary>A new contact of the parent entry read as an AbEntry: a company's contact also takes its name.</summary>
		public Contact(AbEntry parent, DefaultEntry defaults) : this(parent.Key, defaults)
		{
			Company company = parent as Company;
			if (company != null) CompanyName.Value = company.CompanyName.Value;
		}
	}
}
