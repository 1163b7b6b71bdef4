/*
 * Wraps a date-time as strings: a combined Value, separate date and time parts, a pattern for
 * each, and an int NullPossible.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class MxDateTime : MxField
    {
        public int NullPossible;
        public string TimeValue;
        public string DateValue;
        public string Value;
        public string MxTimePattern;
        public string MxDatePattern;
        public string MxDateTimePattern;
    }
