/*
 * Entries of the company library: a base with a name, parent folder and data type, an empty folder
 * subtype, and a document subtype that adds owner, creator, category, description, document type,
 * dates and size.
 */
using System;

namespace Valraria.Data
{
	using System.Xml.Serialization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;

	[Serializable]

	public class CompanyLibInfo : MxAbObject
	    {
	        public LibraryDataType m_DataType;
	        /// <summary>
	        /// The two constants are fixed codes: 1 for a library folder and 2 for a company
	        /// record.
	        /// </summary>
	        public const int EntityType_CompanyLibFolder = 1;   
	        public const int CompanyRecord_Type = 2;
	        public string ParentFolder;
	        public LibraryDataType DataType;
	        public MxString Name = new MxString();
	    }

	public class CompanyLibFolderInfo : CompanyLibInfo
	    {
	    }

	public partial class CompanyLibDocInfo : CompanyLibInfo
	    {
	        public MxString Owner = new MxString();
	        public MxString Creator = new MxString();
	        public MxString Category = new MxString();
	        public MxString Description = new MxString();        
	        public MxString OleDocType = new MxString();
	        public MxDateTime CreationDate = new MxDateTime();
	        public MxDateTime LastAccessDate = new MxDateTime();
	        public MxInteger Size = new MxInteger();
	    }
}
