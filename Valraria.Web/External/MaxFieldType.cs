using System;

namespace Valraria.External
{
	/// <summary>
	/// The MaxField Type value. These types would act as an internal detector for either an entity field, a table field or a UDF (which is essentially an entity table field).
	/// </summary>

	public struct MaxFieldType
	{
		/// <summary>
		/// These values are compared against MaxField.Type.
		/// </summary>
		public const int Simple = 0;
		public const int UDF = 1;
		public const int SimpleTable = 2;
	}
}
