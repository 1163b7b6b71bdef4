/*
 * Holds a named column setup for an object type, with its owner, read access, last modify date and
 * id, plus two plain string fields that start null.
 */
using System.Web;

public class ColumnSetup : MxAbObject
{
    public ColumnSetup()
    {
    }


    public MxString Name = new MxString();
    public MxInteger ObjectType = new MxInteger();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxInteger ColumnSetupId = new MxInteger();
    public string DisplayValue;
    public string QuotasViewColumnSetupKey;
}
