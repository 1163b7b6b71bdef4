/*
 * A note record whose body is held both as plain Text and as RichText, with bTextOnly as a plain
 * bool beside them. Nothing here keeps the two text forms consistent. DefaultNote adds no members
 * and is registered through XmlInclude.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

[Serializable]
[XmlInclude(typeof(DefaultNote))]
public class Note : MxAbObject
{
    public bool bTextOnly;
    public MxInteger RecordId = new MxInteger();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxInteger Type = new MxInteger();
    public MxString TypeName = new MxString();
    public MxDateTime DateTime = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString Category = new MxString();
    public MxString Text = new MxString();
    public MxString RichText = new MxString();
    public MxBoolean Important = new MxBoolean();
}

public class DefaultNote : Note
{ }
