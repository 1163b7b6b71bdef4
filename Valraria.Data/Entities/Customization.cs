using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class Customization : MxAbObject
	    {
	        public string XmlTag_Customization;
	        public string XmlTag_Customization_ID;
	        public string XmlTag_Description;
	        public string XmlTag_Customization_Entities;
	        public string XmlTag_Customization_Entity;
	        public string XmlTag_Class;
	        public string XmlTag_String;
	        public string XmlTag_Resource_Category;
	        public string XmlTag_Resource_ID;
	        public string XmlTag_Default_Value;
	        public string XmlTag_Custom_Value;
	        public string XmlTag_Comment;
	        public string XmlTag_Modify_By;
	        public string XmlTag_Last_Modify_Date;
	        public string XmlTag_Customization_Strings;
	        public string XmlTag_Type;
	        public string XmlTag_Version;
	        public string XmlTag_Customization_Entity_Search_Option;
	        public string XmlTag_Customization_Entity_Replacement_Option;

	        public string LastModifyDate;
	        public string ModifiedBy;
	        public string Description;
	        public int    CustomizationId;
	    }
}
