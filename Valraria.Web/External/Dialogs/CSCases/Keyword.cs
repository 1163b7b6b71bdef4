/*
 * Defines string constants that name case fields, from subject and description to product and
 * category; each value equals its member name, so callers can use the constant instead of
 * repeating the literal.
 */
namespace Valraria.External.Dialogs.CSCases {
  using System;

  #region Messages class


  public class Keyword
	{
    public const string Subject = "Subject";
    public const string Description = "Description";

    public const string CaseNumber = "CaseNumber";
    public const string Status = "Status";
    public const string Priority	= "Priority";
    public const string Severity = "Severity";
    public const string Type = "Type";
    public const string Product = "Product";
    public const string Category = "Category";
	}	//end class Keyword

  #endregion Messages class

}	//end namespace Valraria.External.Dialogs.CSCases
