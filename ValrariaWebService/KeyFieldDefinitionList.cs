/*
 * Holds a named key field definition list with owner, creator, requester, creation and
 * modification details.
 */
using System.Web;

public class KeyFieldDefinitionList : MxAbObject
{
    public string DisplayName;
    public MxString Owner = new MxString();
    public MxString Name = new MxString();
    public MxString Creator = new MxString();
    public MxString RequestedBy = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifiedDate = new MxDateTime();
    public MxString LastModifiedBy = new MxString();
}
