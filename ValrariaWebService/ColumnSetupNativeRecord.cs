/*
 * Plain integer-keyed record placing one field in a column setup by setup, type, column and row,
 * with width, type and prefix.
 */
using System.Web;

public class ColumnSetupNativeRecord
{
    public int SetupId;
    public int TypeId;
    public int ColumnId;
    public int RowId;
    public int ColumnWidth;
    public int FieldType;
    public string FieldId;
    public string FieldPrefix;
}
