/*
 * Holds a group's name and two separate id fields, Id and InternalGroupId.
 */
using System.Web;

public class Group : MxAbObject
{
    public MxString InternalGroupId = new MxString();

    public MxString Name = new MxString();
    public MxString Id = new MxString();
}
