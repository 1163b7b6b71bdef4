/*
 * Describes one column of a column setup, linked to it by ColumnSetupId, with header, width, text,
 * sort text and an icon flag.
 */
using System.Web;

public class Column : MxAbObject
{
    public Column()
    {
    }


    public MxInteger ColumnSetupId = new MxInteger();
    public MxInteger ColumnId = new MxInteger();
    public MxString Header = new MxString();
    public MxInteger Width = new MxInteger();
    public MxString Text = new MxString();
    public MxString SortText = new MxString();
    public MxBoolean IncludeIcon = new MxBoolean();
}
