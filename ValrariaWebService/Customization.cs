/*
 * Carries one customization's id, description and last change, plus a set of XmlTag_ strings. The
 * tag fields have no initializer, so each stays null until assigned, and this class itself never
 * reads them.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

public class Customization : MxAbObject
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

        /// <summary>
        /// LastModifyDate and ModifiedBy are plain strings, not Mx wrappers or DateTime, so the
        /// date text keeps whatever format its producer wrote.
        /// </summary>
        public string LastModifyDate;
        public string ModifiedBy;
        public string Description;
        public int    CustomizationId;
    }
