/*
 * Customization holds the XML element names used for customizations, plus four plain fields for
 * one customization's id, description and audit data. Unlike most entities here, its fields are
 * bare strings and an int, so on a new instance they are null or 0 rather than created value
 * objects.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class Customization : MxAbObject
	    {
	        /// <summary>
	        /// Each constant's value is the literal element name and matches the constant's suffix,
	        /// so changing a value changes the element name that any code using the constant looks
	        /// for.
	        /// </summary>
	        public const string XmlTag_Customization = "Customization";
	        public const string XmlTag_Customization_ID = "Customization_ID";
	        public const string XmlTag_Description = "Description";
	        public const string XmlTag_Customization_Entities = "Customization_Entities";
	        public const string XmlTag_Customization_Entity = "Customization_Entity";
	        public const string XmlTag_Class = "Class";
	        public const string XmlTag_String = "String";
	        public const string XmlTag_Resource_Category = "Resource_Category";
	        public const string XmlTag_Resource_ID = "Resource_ID";
	        public const string XmlTag_Default_Value = "Default_Value";
	        public const string XmlTag_Custom_Value = "Custom_Value";
	        public const string XmlTag_Comment = "Comment";
	        public const string XmlTag_Modify_By = "Modify_By";
	        public const string XmlTag_Last_Modify_Date = "Last_Modify_Date";
	        public const string XmlTag_Customization_Strings = "Customization_Strings";
	        public const string XmlTag_Type = "Type";
	        public const string XmlTag_Version = "Version";
	        public const string XmlTag_Customization_Entity_Search_Option = "Customization_Entity_Search_Option";
	        public const string XmlTag_Customization_Entity_Replacement_Option = "Customization_Entity_Replacement_Option";

	        public string LastModifyDate;
	        public string ModifiedBy;
	        public string Description;
	        public int    CustomizationId;
	    }
}
