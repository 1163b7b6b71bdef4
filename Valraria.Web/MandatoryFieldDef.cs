/*
 * Pairs a Name and an Index with a MandatoryDefinition Value, which starts as Optional (0).
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
public class MandatoryFieldDef
{

    public MandatoryDefinition Value;
    public int Index;
    public string Name;
}
