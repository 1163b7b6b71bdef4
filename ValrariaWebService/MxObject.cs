/*
 * Root serializable type holding the Key string inherited by MxAbObject and all its descendants.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

[Serializable]
[System.Xml.Serialization.XmlInclude(typeof(MxAbObject))]
public partial class MxObject
{
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public MxObject()
    {}
    public string Key;
}
