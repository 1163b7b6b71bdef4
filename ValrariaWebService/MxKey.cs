/*
 * MxKey has no members; EntryIdentity pairs a string ID with an int Number.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


    public class MxKey
    {
    }

    public class EntryIdentity
    {
        public string ID;
        public int Number;
    }
