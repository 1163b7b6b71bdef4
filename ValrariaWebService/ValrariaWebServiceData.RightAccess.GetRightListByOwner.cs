/*
 * Exposes four web methods on a partial web service class, each following the same pattern: get
 * the AddressBookMaster, create an access object from the caller's login string, switch off
 * field-label population, then make one data call. Results go back through a ref parameter, while
 * the bool return value and the out ErrorMessage report the outcome. Only MxException is caught
 * and turned into an ErrorMessage; other exceptions propagate to the web service runtime. The
 * first method also converts the data-layer rights into the service's own Right types.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region RightAccess Methods

    /// <summary>
    /// The list of rights for ownerKey comes back through the ref array. If MxException is thrown
    /// before the array is built, ReturnValue keeps whatever the caller passed in.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetRightListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only in the catch block, so errMsg is non-null
        // exactly when this returns false.
        bool bSuccessful = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            RightAccess access = master.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;
            RightList ReturnList = access.GetRightListByOwner(ownerKey);
            
            // The output array has the same length and order as the data list. For example, a
            // three-item list with a null second entry gives a three-slot array with null at index
            // 1.
            ReturnValue = new Right[ReturnList.Count];
            for (int i=0; i<ReturnList.Count; i++)
            {
                if (ReturnList[i] == null)
                {
                    ReturnValue[i] = null;
                    continue;
                }
                else if (ReturnList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The type test uses exact GetType equality, not "is". A subclass of one of
                    // the four security types therefore matches none of these branches and falls
                    // to the plain Right branch. Fields are copied one at a time into the
                    // service-side type of the same name.
                    ReturnValue[i] = new SecurityPermissions();
					(ReturnValue[i] as SecurityPermissions).Delete	= (ReturnList[i] as Valraria.Data.SecurityPermissions).Delete;
					(ReturnValue[i] as SecurityPermissions).Modify	= (ReturnList[i] as Valraria.Data.SecurityPermissions).Modify;
					(ReturnValue[i] as SecurityPermissions).Insert	= (ReturnList[i] as Valraria.Data.SecurityPermissions).Insert;
					(ReturnValue[i] as SecurityPermissions).Read	= (ReturnList[i] as Valraria.Data.SecurityPermissions).Read;
					(ReturnValue[i] as SecurityPermissions).RightCode	= (ReturnList[i] as Valraria.Data.SecurityPermissions).RightCode;
					(ReturnValue[i] as SecurityPermissions).OwnerAddressBook	= (ReturnList[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
					(ReturnValue[i] as SecurityPermissions).Key	= (ReturnList[i] as Valraria.Data.SecurityPermissions).Key;
                }
				else if (ReturnList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege entries carry a single Access value instead of
                    // the Delete/Modify/Insert/Read flags used for permissions.
                    ReturnValue[i] = new SecurityPrinting();
					(ReturnValue[i] as SecurityPrinting).Access	= (ReturnList[i] as Valraria.Data.SecurityPrinting).Access;
					(ReturnValue[i] as SecurityPrinting).RightCode	= (ReturnList[i] as Valraria.Data.SecurityPrinting).RightCode;
					(ReturnValue[i] as SecurityPrinting).OwnerAddressBook	= (ReturnList[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
					(ReturnValue[i] as SecurityPrinting).Key	= (ReturnList[i] as Valraria.Data.SecurityPrinting).Key;
                }
				else if (ReturnList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();
					(ReturnValue[i] as SecurityRole).Access	= (ReturnList[i] as Valraria.Data.SecurityRole).Access;
					(ReturnValue[i] as SecurityRole).RightCode	= (ReturnList[i] as Valraria.Data.SecurityRole).RightCode;
					(ReturnValue[i] as SecurityRole).OwnerAddressBook	= (ReturnList[i] as Valraria.Data.SecurityRole).OwnerAddressBook;
					(ReturnValue[i] as SecurityRole).Key	= (ReturnList[i] as Valraria.Data.SecurityRole).Key;
                }
				else if (ReturnList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();
					(ReturnValue[i] as SecurityPrivilege).Access	= (ReturnList[i] as Valraria.Data.SecurityPrivilege).Access;
					(ReturnValue[i] as SecurityPrivilege).RightCode	= (ReturnList[i] as Valraria.Data.SecurityPrivilege).RightCode;
					(ReturnValue[i] as SecurityPrivilege).OwnerAddressBook	= (ReturnList[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
					(ReturnValue[i] as SecurityPrivilege).Key	= (ReturnList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other type becomes a base Right, and only OwnerAddressBook and Key are
                    // copied to it.
                    ReturnValue[i] = new Right();
					ReturnValue[i].OwnerAddressBook	= ReturnList[i].OwnerAddressBook;
					ReturnValue[i].Key	= ReturnList[i].Key;
                }
            }
        }
        catch (MxException x)
        {
            bSuccessful = false;
            // The exception's message and detail are copied into a new ErrorMessage for the
            // caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return bSuccessful;
    }
    #endregion

	#region RightAccess Methods

	/// <summary>
	/// Returns the logged-in database server string from RightAccess through ReturnValue, using the
	/// same success and error pattern as above.
	/// </summary>
	[WebMethod]
	public bool RightAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;
		try
		{
			AddressBookMaster master = GetAddressBookMaster();
			RightAccess access = master.CreateRightAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLoggedInDbServer();
		}
		catch (MxException x)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bSuccessful;
	}
	#endregion

	#region UserAccess Methods

	/// <summary>
	/// userKey is passed through unchanged, and the boolean answer comes back through ReturnValue.
	/// </summary>
	[WebMethod]
	public bool UserAccessIsDisabledUserHidden(string sLoginString, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;
		try
		{
			AddressBookMaster master = GetAddressBookMaster();
			UserAccess access = master.CreateUserAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.IsDisabledUserHidden(userKey);
		}
		catch (MxException x)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bSuccessful;
	}
	#endregion

	#region FavoriteListAccess Methods

	/// <summary>
	/// The date comes back as a string exactly as FavoriteListAccess produces it; this method does
	/// no parsing or formatting.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccessful = true;
		errMsg = null;
		try
		{
			AddressBookMaster master = GetAddressBookMaster();
			FavoriteListAccess access = master.CreateFavoriteListAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetNextQuarterEndDate();
		}
		catch (MxException x)
		{
			bSuccessful = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bSuccessful;
	}
	#endregion
}
