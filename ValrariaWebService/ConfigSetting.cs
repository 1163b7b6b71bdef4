/*
 * Holds one configuration entry, addressed by application, task, key and sub-key codes, with its
 * name, description, flag and dates. The value can be stored as an integer, as a string, or both.
 */
using System.Web;

public class ConfigSetting : MxAbObject
{
    public MxInteger RecordId = new MxInteger();
    public MxString ApplicationCode = new MxString();
    public MxString TaskCode = new MxString();
    public MxString KeyCode = new MxString();
    public MxString SubKeyCode = new MxString();
    public MxString KeyName = new MxString();
    public MxString KeyDescription = new MxString();
    public MxInteger Flag = new MxInteger();

    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();

    /// <summary>
    /// IntegerValue and StringValue sit side by side; this class does not decide which one a given
    /// entry uses.
    /// </summary>
    public MxInteger IntegerValue = new MxInteger();
    public MxString StringValue = new MxString();
}
