/*
 * Holds string constants naming predefined headers; the class has no state, so its empty
 * constructor only allows instances.
 */
namespace Valraria.Employee.Dialogs.KBase
{
    /// <summary>
	/// All Predefined headers.
	/// </summary>
	public class Keyword
	{
		public Keyword()
		{
        }

        public const string Name = "Name";
        public const string Keywords = "KeyWords";
        public const string ArticleNumber = "ArticleNumber";
        public const string Status = "Status";
        public const string Creator = "Creator";
        public const string Extension = "Extension";
        public const string Owner = "Owner";
        /// <summary>
        /// The value is LastModifyDate, not the constant's name, so matching must use the value.
        /// </summary>
        public const string LastModified = "LastModifyDate";

        public const string Product = "Product";
        public const string Category = "Category";
  
	}
}
