using System.Xml.Serialization;

namespace Valraria.Data
{
	    public class MxKey
	    {
	    }

	    public class EntryIdentity
	    {
	        public string ID;
	        public int Number;
	    }
}
