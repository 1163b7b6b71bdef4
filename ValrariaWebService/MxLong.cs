/*
 * Wraps a long Value along with minimum and maximum bounds.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


    public class MxLong:MxField
    {
        public int MaximumValue;
        public int MinimumValue;
        public long Value;       
    }
