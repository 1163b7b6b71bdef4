/*
 * Adds KeyFieldSortValue to UdfDefinition, whose XmlInclude lets XmlSerializer carry it.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class KeyFieldDefinition:UdfDefinition
    {
        public string KeyFieldSortValue;
    }
