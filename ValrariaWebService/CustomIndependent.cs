/*
 * Holds a custom record that stands on its own, with ownership, read access, application id, name
 * and description. It provides fixed generic slots: four text, eight number, four date and four
 * currency fields, all created with the object. Its layout matches CustomChild except for the
 * missing ParentKey.
 */
using System;
using System.Web;

public class CustomIndependent : MxAbObject
{
    public CustomIndependent()
    {
    }


    /// <summary>
    /// Identified by both the string CustomId and the integer CustomNumber.
    /// </summary>
    public MxString CustomId = new MxString();
    public MxInteger CustomNumber = new MxInteger();
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString ApplicationId = new MxString();
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    /// <summary>
    /// Generic slots have no meaning of their own here; their use is set by the caller.
    /// </summary>
    public MxString Text1 = new MxString();
    public MxString Text2 = new MxString();
    public MxString Text3 = new MxString();
    public MxString Text4 = new MxString();
    public MxInteger Number1 = new MxInteger();
    public MxInteger Number2 = new MxInteger();
    public MxInteger Number3 = new MxInteger();
    public MxInteger Number4 = new MxInteger();
    public MxInteger Number5 = new MxInteger();
    public MxInteger Number6 = new MxInteger();
    public MxInteger Number7 = new MxInteger();
    public MxInteger Number8 = new MxInteger();
    public MxDateTime Date1 = new MxDateTime();
    public MxDateTime Date2 = new MxDateTime();
    public MxDateTime Date3 = new MxDateTime();
    public MxDateTime Date4 = new MxDateTime();
    public MxDouble Currency1 = new MxDouble();
    public MxDouble Currency2 = new MxDouble();
    public MxDouble Currency3 = new MxDouble();
    public MxDouble Currency4 = new MxDouble();
    public MxString ModifiedBy = new MxString();
    public MxDateTime LastModifyDate = new MxDateTime();
}
