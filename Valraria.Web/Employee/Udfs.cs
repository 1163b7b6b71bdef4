using System;

namespace Valraria.Employee
{
	public enum PreferenceType
	{
		String,
		Integer
	}

	public enum PreferenceChoiceType
	{
		MultipleChoice,
		YesNo,
		TextBox,
		EnableDisable
	}

	public enum PreferenceBooleanType
	{
		None,
		Integer,
		YesNo,
		TrueFalse,
		EnableDisable
	}
		
	/// <summary>
	/// Same values as the Dashboard copy, plus Boolean = 3. The two must stay in step.
	/// </summary>
	public struct MaxFieldType
    {
        public const int Simple = 0;
        public const int UDF = 1;
        public const int SimpleTable = 2;
        public const int Boolean = 3;
        public const int MaxFieldTypeOption = SimpleTable;
    }

    public struct MaxFieldUDFClass
    {
        public const int None = -1;
        public const int Common = 0;
        public const int Details = 1;
        public const int Essential = 2;
    }

    /// <summary>
    /// These strings are matched as owner types; they are in upper case.
    /// </summary>
    public struct MaxFieldOwnerType
    {
        public const string AbEntry = "ABENTRY";
        public const string Opportunity = "OPPORTUNITY";
        public const string CustomerCase = "CSCASE";
        public const string Task = "TASK";
        public const string Campaign = "CAMPAIGN";
    }
}
