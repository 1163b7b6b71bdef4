using System;
namespace Valraria.External
{
	/// <summary>
	/// Preferences are set depending on the value stored in their integer field.
	/// </summary>
	public enum PreferenceType
	{
		/// <summary>
		/// Kind of value a preference stores.
		/// </summary>
		String = 0,
		Integer = 1
	};
	
}
