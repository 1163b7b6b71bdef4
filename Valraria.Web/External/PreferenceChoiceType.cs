namespace Valraria.External
{
	/// <summary>
	/// Preference types are very simple. They are either multiple choice or Yes/No.
	/// </summary>
	public enum PreferenceChoiceType
	{
		MultipleChoice = 0,
		YesNo = 1,
		/// <summary>
		/// TextBox takes the next implicit value, 2.
		/// </summary>
		TextBox
	};
}
