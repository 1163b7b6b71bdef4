/*
 * TemplateDocument repeats Document's first ten fields, RecordId through Category, but not Type
 * and TypeName. It adds TemplateType, TemplateText and a plain Text string, which is null until
 * set.
 */
using System;

namespace Valraria.Data
{
	public class TemplateDocument : MxAbObject
	{
	    public string Text;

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
	    public MxString TemplateType = new MxString();
	    public MxString TemplateText = new MxString();
	}
}
