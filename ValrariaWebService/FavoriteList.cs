/*
 * Holds a named favorite list with owner, read access, creator, creation date and a linked column
 * setup, plus two display strings that start null.
 */
using System.Web;

public class FavoriteList : MxAbObject
{
    public FavoriteList()
    {
    }


    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString Name = new MxString();
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString AssociatedColumnSetup = new MxString();
    public string AssociatedColumnSetupName;
    public string DisplayName;
}
