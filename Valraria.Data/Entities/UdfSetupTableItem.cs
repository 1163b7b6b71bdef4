

/*
 * UdfSetupTableItem holds one table entry: name, sort value, audit data, system and inactive
 * flags, owner and access. Default is held as an integer, not a boolean.
 */
namespace Valraria.Data
{
	public partial class UdfSetupTableItem : MxAbObject
	{
	    public  MxString Name = new MxString();
	    public  MxString AlternateSortValue = new MxString();
	    public  MxDateTime CreationDate = new MxDateTime();
	    public  MxString Creator = new MxString();
	    public  MxString RequestedBy = new MxString();
	    public  MxBoolean IsSystemField = new MxBoolean();
	    public MxBoolean IsInactive = new MxBoolean();
	    public MxString Owner = new MxString();
	    public  MxString ReadAccess = new MxString();
	    public MxInteger Default = new MxInteger();
	}
}
