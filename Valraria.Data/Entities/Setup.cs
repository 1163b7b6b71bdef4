/*
 * Option holds one option list entry's field value, display value, ids and flags. Right is an
 * empty serializable entity.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class Option : MxAbObject
	{
	    public object Tag;
	    public bool Default;
	    public bool Inactive;
	    public string AlternateSortValue;
	    public string FieldValue;
	    public string DisplayValue;
	    public int InternalOptionListId;
	    public int OptionListId;
	}

	[Serializable]
	public class Right : MxAbObject
	{
	}
}
