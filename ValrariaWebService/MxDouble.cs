/*
 * Wraps a double with decimal places and minimum and maximum bounds, all starting at 0.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class MxDouble:MxField
    {
        public int DecimalPlaces;
        public double MaximumValue;
        public double MinimumValue;
        public double Value;
    }
