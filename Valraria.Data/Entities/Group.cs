

/*
 * Group holds a group's internal id, name and id as strings.
 */
namespace Valraria.Data
{
	public class Group : MxAbObject
	{
	    public MxString InternalGroupId = new MxString();

	    public MxString Name = new MxString();
	    public MxString Id = new MxString();
	}
}
