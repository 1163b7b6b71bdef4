

/*
 * FavoriteList holds a saved list's name, owner, access and creation data, with an optional
 * associated column setup kept both as a value object and as a plain name string.
 */
namespace Valraria.Data
{
	/// <summary>Favourite lists are bound to list controls by their DisplayName and Key.</summary>
	[System.ComponentModel.TypeDescriptionProvider(typeof(FieldDescriptionProvider))]
	public partial class FavoriteList : MxAbObject
	{
	    public FavoriteList()
	    {
	    }


	    /// <summary>
	    /// Only Owner and ReadAccess are created with MustBeUserOrGroupKey set, and the two plain
	    /// strings at the end start as null.
	    /// </summary>
	    public MxString Owner = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString ReadAccess = new MxString() { MustBeUserOrGroupKey = true };
	    public MxString Name = new MxString();
	    public MxString Creator = new MxString();
	    public MxDateTime CreationDate = new MxDateTime();
	    public MxString AssociatedColumnSetup = new MxString();
	    public string AssociatedColumnSetupName;
	    public string DisplayName;
	}
}
