using System.Xml.Serialization;

namespace Valraria.Data
{
	    public class MxTable:MxField
	    {
	        public OptionList Items = new OptionList();
	    }
}
