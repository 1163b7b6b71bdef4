/*
 * Defines a coloring rule and its data. ColoringRule holds the name, object type and ownership;
 * ColoringRuleData holds a text color, a back color and a priority, each as an integer.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class ColoringRule : MxAbObject
	{
	    public MxString Name = new MxString();
	    public MxString Creator = new MxString();
	    public MxInteger ObjectType = new MxInteger();
	    /// <summary>
	    /// Owner and ReadAccess take a user or group key; IsPrivate is a separate boolean.
	    /// </summary>
	    public MxString Owner = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString ReadAccess = new MxString() { MustBeUserOrGroupKey = true };
	    public MxBoolean IsPrivate = new MxBoolean();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxString ModifiedBy = new MxString();
	    public MxDateTime LastModifyDate = new MxDateTime();
	};

	public partial class ColoringRuleData : MxAbObject
	{
	    /// <summary>
	    /// No field here links the data to a ColoringRule.
	    /// </summary>
	    public MxInteger TextColor = new MxInteger();
	    public MxInteger BackColor = new MxInteger();
	    public MxInteger Priority = new MxInteger();
	};
}
