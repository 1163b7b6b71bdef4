

/*
 * NativeUdfDefsRecord is a flat record of a UDF definition's ids and settings. Flags such as
 * hotlist, mandatory and inactive are ints, not bools.
 */
namespace Valraria.Data
{
	public class NativeUdfDefsRecord
	{
	    public int tableId;
	    public int typeId;
	    public int codeId;
	    public int styleId;
	    public int hotlist;
	    public int clientType;
	    public int priv;
	    public string ownerId;
	    public int readPriv;
	    public string readAccessId;
	    public int mandatory;
	    public string requestorId;
	    public string description;
	    public int customSort;
	    public int inactive;
	}
}
