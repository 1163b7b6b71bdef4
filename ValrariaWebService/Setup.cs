/*
 * Option is one entry of an option list, pairing a stored FieldValue with a DisplayValue and two
 * list ids. Right adds no members; its XmlInclude lets the four Security types travel where Right
 * is declared.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

public class Option : MxAbObject
{
    /// <summary>
    /// Declared as object, so XmlSerializer can only write a value whose runtime type it knows.
    /// </summary>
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
[XmlInclude(typeof( SecurityRole ))]
[XmlInclude(typeof( SecurityPrivilege ))]
[XmlInclude(typeof( SecurityPermissions ))]
[XmlInclude(typeof( SecurityPrinting ))]
public class Right : MxAbObject
{
}
