/*
 * Holds one customized resource string with its default and custom values, resource id and type,
 * comment, last change and a CustomizationId.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;

public class CustomizationString : MxAbObject
    {
        public string LastModifyDate;
        public string ModifiedBy;
        public string Comment;
        public string Value;
        public string DefaultValue;
        public string ResourceId;
        /// <summary>
        /// ResourceType reads as Unknown (0) until set.
        /// </summary>
        public CustomizationResType ResourceType;
        public string CustomizationType;
        public int CustomizationId;
    }
