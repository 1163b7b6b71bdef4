/*
 * Holds an Option array as its choices; the array starts null.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
    
    public class MxTable:MxField
    {
        public Option[] Items;
    }
