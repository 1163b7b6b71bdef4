/*
 * Defines the dashboard's preference kinds and its constants for field types, field classes and
 * owner-type codes. These values are shared with the Employee copy in Udfs.cs, which also defines
 * Boolean and MaxFieldTypeOption but lacks Activities and Quota.
 */
using System;

namespace Valraria.Dashboard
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
	/// Same values as Valraria.Employee.MaxFieldType, except that the Boolean type is only there;
	/// the two copies must agree.
	/// </summary>
	public struct MaxFieldType
    {
        public const int Simple = 0;
        public const int UDF = 1;
        public const int SimpleTable = 2;
    }

    public struct MaxFieldUDFClass
    {
        /// <summary>
        /// None is -1, which sits below the first real class value of 0.
        /// </summary>
        public const int None = -1;
        public const int Common = 0;
        public const int Details = 1;
        public const int Essential = 2;
    }

    public struct MaxFieldOwnerType
    {
        /// <summary>
        /// The upper-case strings are the owner codes, not display text.
        /// </summary>
        public const string AbEntry = "ABENTRY";
        public const string Opportunity = "OPPORTUNITY";
        public const string CustomerCase = "CSCASE";
        public const string Task = "TASK";
        public const string Campaign = "CAMPAIGN";
        public const string Activities = "ACTIVITIES";
        public const string Quota = "QUOTA";
    }
}
