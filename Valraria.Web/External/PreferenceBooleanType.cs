namespace Valraria.External
{
	/// <summary>
	/// Preference booleans are set depending on the value stored in their integer field.
	/// </summary>
	public enum PreferenceBooleanType
	{
		/// <summary>
		/// Storage codes for a boolean preference's integer field.
		/// </summary>
		None = 0,
		Integer = 1,
		YesNo = 2,
		TrueFalse = 3
	};
}
