/*
 * Holds one choice of a table field setup: name, sort value, creation details, requester, system
 * and inactive flags, owner, read access and an integer Default value, each created with the
 * object.
 */
using System.Web;

public class UdfSetupTableItem : MxAbObject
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
