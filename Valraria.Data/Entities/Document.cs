

/*
 * Document is a record of document fields, each a value object created with the instance, so none
 * is null on a new Document. IsANote and DocumentBytes are integers, and Type has its name beside
 * it in TypeName.
 */
namespace Valraria.Data
{
	public partial class Document : MxAbObject
	{
	    public MxInteger RecordId = new MxInteger();
	    public MxString Owner = new MxString();
	    public MxString Description = new MxString();
	    public MxDateTime DateTime = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxInteger IsANote = new MxInteger();
	    public MxString NoteText = new MxString();
	    public MxString LongDescription = new MxString();
	    public MxInteger DocumentBytes = new MxInteger();
	    public MxString Category = new MxString();
	    public MxInteger Type = new MxInteger();
	    public MxString TypeName = new MxString();
	}
}
