/*
 * Plain record of one field's type, id, names and icon; it does not derive from MxAbObject.
 */
using System.Web;

public class ColumnSetupNativeFieldInfo
{
    public int FieldType;
    public string FieldId;
    public string FriendlyName;
    public string MergeField;
    public int TypeIcon;
}
