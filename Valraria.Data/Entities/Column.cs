

/*
 * Defines one column of a column setup: its setup id, column id, header, width, shown field text,
 * sort text and whether it shows an icon.
 */
namespace Valraria.Data
{
	public partial class Column : MxAbObject
	{
	    public Column()
	    {
	    }


	    public MxInteger ColumnSetupId = new MxInteger();
	    /// <summary>
	    /// UpdateColumnList sets this column's ColumnSetupId and fills ColumnId when it is null.
	    /// </summary>
	    public MxInteger ColumnId = new MxInteger();
	    public MxString Header = new MxString();
	    public MxInteger Width = new MxInteger();
	    /// <summary>
	    /// ReadColumnList leaves out columns whose Text is empty when it is asked to strip them.
	    /// </summary>
	    public MxString Text = new MxString();
	    public MxString SortText = new MxString();
	    public MxBoolean IncludeIcon = new MxBoolean();
	}
}
