/*
 * Holds a territory with its name, account manager, sort value, creation and modification details,
 * last apply date and a CatchAll flag.
 */
using System.Web;

public class Territory : MxAbObject
{
    public MxString Name = new MxString();
    public MxString AccountManager = new MxString();
    public MxString AlternateSortValue = new MxString();
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public  MxString ModifiedBy = new MxString();
    public  MxDateTime LastModifyDate = new MxDateTime();
    public MxDateTime LastApplyDate = new MxDateTime();
    public  MxBoolean CatchAll = new MxBoolean();
}
