/*
 * Wraps an int with minimum and maximum bounds; all three start at 0.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class MxInteger:MxField
    {
        public int Value;
        public int MaximumValue;
        public int MinimumValue;
    }
