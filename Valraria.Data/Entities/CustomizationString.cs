/*
 * A customised text for a resource; SetFieldLabels uses a non-empty Value as the label of the
 * field whose "<Type>.<Field>" is ResourceId.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public class CustomizationString : MxAbObject
	    {
	        public string LastModifyDate;
	        public string ModifiedBy;
	        public string Comment;
	        public string Value;
	        public string DefaultValue;
	        public string ResourceId;
	        public CustomizationResType ResourceType;
	        public string CustomizationType;
	        public int CustomizationId;
	    }
}
