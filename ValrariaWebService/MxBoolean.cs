/*
 * Wraps a bool in the shared MxField metadata; Value starts false.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


    public class MxBoolean:MxField
    {
        public bool Value;
    }
