/*
 * Note holds a note's owner, access, type, date, creator, category and text, with plain text and
 * rich text in separate fields. DefaultNote adds nothing to it.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	[Serializable]
	public partial class Note : MxAbObject
	{
	    public bool bTextOnly;
	    public MxInteger RecordId = new MxInteger();
	    public MxString Owner = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString ReadAccess = new MxString() { MustBeUserOrGroupKey = true };
	    /// <summary>
	    /// Type and Category are the only fields created with an option list id; TypeName is a
	    /// separate string.
	    /// </summary>
	    public MxInteger Type = new MxInteger() { OptionListId = TypeOptionListId };
	    public MxString TypeName = new MxString();
	    public MxDateTime DateTime = new MxDateTime();
	    public MxString Creator = new MxString();
	    public MxString Category = new MxString() { OptionListId = CategoryOptionListId };
	    public MxString Text = new MxString();
	    public MxString RichText = new MxString();
	    public MxBoolean Important = new MxBoolean();
	}

	public class DefaultNote : Note
	{ }
}
