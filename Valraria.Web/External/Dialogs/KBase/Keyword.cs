/*
 * Defines string constants that name knowledge base article fields, for use instead of repeated
 * literals.
 */
namespace Valraria.External.Dialogs.KBase {
  #region Messages class


  public class Keyword
	{
    public const string Name = "Name";
    /// <summary>
    /// The value is spelled KeyWords with a capital W, so it differs in case from the member name.
    /// </summary>
    public const string Keywords = "KeyWords";

    public const string ArticleNumber	= "ArticleNumber";
    public const string Status = "Status";
    public const string Creator = "Creator";
    public const string Extension	= "Extension";
    public const string Owner = "Owner";
    /// <summary>
    /// The member is named LastModified but its value is LastModifyDate.
    /// </summary>
    public const string LastModified = "LastModifyDate";
    public const string Product = "Product";
    public const string Category = "Category";
	}	//end class Keyword

  #endregion Messages class

}	//end namespace Valraria.External.Dialogs.KBase
