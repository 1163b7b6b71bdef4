/*
 * Extends UdfDefinition with one string used as a sort value.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	    public class KeyFieldDefinition:UdfDefinition
	    {
	        public string KeyFieldSortValue;
	    }
}
