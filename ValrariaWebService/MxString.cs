/*
 * Wraps a string with length bounds and flags requiring a user key or a user-or-group key; Value
 * starts null.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

    public class MxString:MxField
    {
        public bool MustBeUserOrGroupKey;
        public bool MustBeUserKey;
        public int MaximumCharacters;
        public int MinimumCharacters;
        public string Value;
    }
