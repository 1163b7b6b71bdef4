using System;
using System.Globalization;

namespace Valraria.Data
{
	/// <summary>The detail fields of records: the user-defined fields as UdfAccess gives them, and a field's value by its number.</summary>
	public partial class DetailFieldAccess : UdfAccess
	{
		public DetailFieldAccess(string loginString) : base(loginString) { }
	}

	public partial class AddressBookMaster
	{
		public DetailFieldAccess CreateDetailFieldAccess(string loginString) { return new DetailFieldAccess(loginString); }
	}
}
