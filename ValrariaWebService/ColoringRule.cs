/*
 * Declares two field bags on MxAbObject: ColoringRule carries a rule's name, creator, owner,
 * access, privacy and audit fields, and ColoringRuleData carries text color, back color and
 * priority as integers. Every Mx wrapper is created with its object, so none is null on a new
 * instance.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


public class ColoringRule : MxAbObject
{
    public MxString Name = new MxString();
    public MxString Creator = new MxString();
    public MxInteger ObjectType = new MxInteger();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxBoolean IsPrivate = new MxBoolean();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString ModifiedBy = new MxString();
    public MxDateTime LastModifyDate = new MxDateTime();
};

public class ColoringRuleData : MxAbObject
{
    public MxInteger TextColor = new MxInteger();
    public MxInteger BackColor = new MxInteger();
    public MxInteger Priority = new MxInteger();
};
