/*
 * Exposes three SOAP web methods that share one pattern: get the address book master, create an
 * access object bound to the caller's login string, switch off field-label population, run one
 * query, and hand the result back through a ref parameter. The two list methods copy each
 * data-layer item member by member into a newly created web-facing object. Every method returns
 * true on success. A Valraria.Data.MxException becomes a false return plus an ErrorMessage
 * carrying its message and detail. Any other exception type is not caught and passes to the
 * caller.
 */
using System;
using System.Web.Services;
using System.Web;
using Valraria;
using Valraria.Data;


/// <summary>
/// Summary description for ValrariaWebService
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Used  to return a list of groups the user belongs to.
    /// </summary>
    /// <param name="ReturnValue">Returned Array of Group objetcts which represent the groups the user belongs to.</param>
    /// <returns>True if successful</returns>
    [WebMethod()]
    public bool UdfAccessGetGroupListForLoggedInUser( string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg )
    {
	// bRetVal starts true and only the MxException handler sets it to false; errMsg is an out
	// parameter, so it must be assigned on every path, and null here means success.
	bool bRetVal = true;
	errMsg = null;
	try
	{
	    Valraria.Data.AddressBookMaster masterAb = GetAddressBookMaster();
	    // The access object is created from the same login string that is later passed to
	    // GetGroupListForLoggedInUser, so the group lookup follows the session in sLoginString.
	    Valraria.Data.UdfAccess myObj = masterAb.CreateUdfAccess( sLoginString );
	    // Set before the query so that it applies to the list fetched next.
	    myObj.PopulateFieldLabels = false;	   
	    Valraria.Data.GroupList myList = myObj.GetGroupListForLoggedInUser( sLoginString );
	    // The array length equals myList.Count, so an empty list yields an empty array and a true
	    // return; for example, 3 groups give indices 0 to 2.
	    ReturnValue = new Group[myList.Count];
	    for (int i=0;i < myList.Count;i++) {
		// The copy below writes straight into InternalGroupId, Name and Id, so it relies on new
		// Group() supplying non-null sub-objects; otherwise a NullReferenceException escapes,
		// since only MxException is caught.
		ReturnValue[i] = new Group();

		// Copy the item from myList
		ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = myList[i].InternalGroupId.MustBeUserOrGroupKey;
		ReturnValue[i].InternalGroupId.MustBeUserKey = myList[i].InternalGroupId.MustBeUserKey;
		ReturnValue[i].InternalGroupId.MaximumCharacters = myList[i].InternalGroupId.MaximumCharacters;
		ReturnValue[i].InternalGroupId.MinimumCharacters = myList[i].InternalGroupId.MinimumCharacters;
		ReturnValue[i].InternalGroupId.Value = myList[i].InternalGroupId.Value;
		ReturnValue[i].InternalGroupId.Key = myList[i].InternalGroupId.Key;
		ReturnValue[i].InternalGroupId.OptionListDefined = myList[i].InternalGroupId.OptionListDefined;
		ReturnValue[i].InternalGroupId.OptionListExclusive = myList[i].InternalGroupId.OptionListExclusive;
		ReturnValue[i].InternalGroupId.Mandatory = myList[i].InternalGroupId.Mandatory;
		ReturnValue[i].InternalGroupId.OptionListId = myList[i].InternalGroupId.OptionListId;
		ReturnValue[i].InternalGroupId.ResourceId = myList[i].InternalGroupId.ResourceId;
		ReturnValue[i].InternalGroupId.Modifiable = myList[i].InternalGroupId.Modifiable;
		ReturnValue[i].InternalGroupId.FieldLabel = myList[i].InternalGroupId.FieldLabel;
		ReturnValue[i].InternalGroupId.FieldName = myList[i].InternalGroupId.FieldName;
		ReturnValue[i].InternalGroupId.Tag = myList[i].InternalGroupId.Tag;
		// Name is copied with the same fifteen members as InternalGroupId.
		ReturnValue[i].Name.MustBeUserOrGroupKey = myList[i].Name.MustBeUserOrGroupKey;
		ReturnValue[i].Name.MustBeUserKey = myList[i].Name.MustBeUserKey;
		ReturnValue[i].Name.MaximumCharacters = myList[i].Name.MaximumCharacters;
		ReturnValue[i].Name.MinimumCharacters = myList[i].Name.MinimumCharacters;
		ReturnValue[i].Name.Value = myList[i].Name.Value;
		ReturnValue[i].Name.Key = myList[i].Name.Key;
		ReturnValue[i].Name.OptionListDefined = myList[i].Name.OptionListDefined;
		ReturnValue[i].Name.OptionListExclusive = myList[i].Name.OptionListExclusive;
		ReturnValue[i].Name.Mandatory = myList[i].Name.Mandatory;
		ReturnValue[i].Name.OptionListId = myList[i].Name.OptionListId;
		ReturnValue[i].Name.ResourceId = myList[i].Name.ResourceId;
		ReturnValue[i].Name.Modifiable = myList[i].Name.Modifiable;
		ReturnValue[i].Name.FieldLabel = myList[i].Name.FieldLabel;
		ReturnValue[i].Name.FieldName = myList[i].Name.FieldName;
		ReturnValue[i].Name.Tag = myList[i].Name.Tag;
		// Id is copied with the same fifteen members again.
		ReturnValue[i].Id.MustBeUserOrGroupKey = myList[i].Id.MustBeUserOrGroupKey;
		ReturnValue[i].Id.MustBeUserKey = myList[i].Id.MustBeUserKey;
		ReturnValue[i].Id.MaximumCharacters = myList[i].Id.MaximumCharacters;
		ReturnValue[i].Id.MinimumCharacters = myList[i].Id.MinimumCharacters;
		ReturnValue[i].Id.Value = myList[i].Id.Value;
		ReturnValue[i].Id.Key = myList[i].Id.Key;
		ReturnValue[i].Id.OptionListDefined = myList[i].Id.OptionListDefined;
		ReturnValue[i].Id.OptionListExclusive = myList[i].Id.OptionListExclusive;
		ReturnValue[i].Id.Mandatory = myList[i].Id.Mandatory;
		ReturnValue[i].Id.OptionListId = myList[i].Id.OptionListId;
		ReturnValue[i].Id.ResourceId = myList[i].Id.ResourceId;
		ReturnValue[i].Id.Modifiable = myList[i].Id.Modifiable;
		ReturnValue[i].Id.FieldLabel = myList[i].Id.FieldLabel;
		ReturnValue[i].Id.FieldName = myList[i].Id.FieldName;
		ReturnValue[i].Id.Tag = myList[i].Id.Tag;
		// Only OwnerAddressBook and Key are copied at the top level of each group.
		ReturnValue[i].OwnerAddressBook = myList[i].OwnerAddressBook;
		ReturnValue[i].Key = myList[i].Key;
	    }
	}
	catch (Valraria.Data.MxException e)
	{
	    // ReturnValue is replaced before the loop, so if a call throws partway through, the
	    // caller's ref array may already be a partly filled new array; check the bool before
	    // reading it.
	    bRetVal = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = e.ErrorDetail;
	    errMsg.Message = e.ErrorMessage;	
	}

	// Return bRetVal 
	return bRetVal;
    }

    /// <summary>
    /// Non standard valraria  enterprise webservice for CSCase access. 
    /// </summary>
    /// <param name="ReturnValue">Returned Array of Option objects;</param>
    /// <returns>True if successful</returns>
    [WebMethod()]
    public bool CSCaseAccessReadStatusOptionListForEscalate( string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg )
    {
	
	bool bRetVal = true;
	errMsg = null;
	try
	{
	    // Same sequence as the group method, but it uses a CSCaseAccess object.
	    Valraria.Data.AddressBookMaster masterAb = GetAddressBookMaster();
	    Valraria.Data.CSCaseAccess myObj = masterAb.CreateCSCaseAccess( sLoginString );
	    myObj.PopulateFieldLabels = false;	   	    
	    // The query takes no argument, so the option list depends only on the access object built
	    // from sLoginString.
	    Valraria.Data.OptionList myList = myObj.ReadStatusOptionListForEscalate();
	    // One Option is created per list entry; 4 entries give an array of length 4, and 0 entries
	    // give an empty array with a true return.
	    ReturnValue = new Option[myList.Count];
	    for (int i=0;i < myList.Count;i++) {
		ReturnValue[i] = new Option();
		
		// Copy the item from myList
		ReturnValue[i].Tag = myList[i].Tag;
		// Each Option has ten flat members and no sub-objects, so a plain assignment per member
		// copies it.
		ReturnValue[i].Default = myList[i].Default;
		ReturnValue[i].Inactive = myList[i].Inactive;
		ReturnValue[i].AlternateSortValue = myList[i].AlternateSortValue;
		ReturnValue[i].FieldValue = myList[i].FieldValue;
		ReturnValue[i].DisplayValue = myList[i].DisplayValue;
		ReturnValue[i].InternalOptionListId = myList[i].InternalOptionListId;
		ReturnValue[i].OptionListId = myList[i].OptionListId;
		ReturnValue[i].OwnerAddressBook = myList[i].OwnerAddressBook;
		ReturnValue[i].Key = myList[i].Key;	
	    }
	}
	catch (Valraria.Data.MxException e)
	{
	    // Same failure mapping as above: false plus the exception's ErrorMessage and ErrorDetail.
	    bRetVal = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = e.ErrorDetail;
	    errMsg.Message = e.ErrorMessage;	
	}

	// Return bRetVal 
	return bRetVal;
    }


    /// <summary>
    /// Provides user's timezone ID for user logged in. 
    /// </summary>
    /// <param name="ReturnValue">Returned timezone ID of the user;</param>
    /// <returns>True if successful, false if not.</returns>
    [WebMethod()]
    public bool UserAccessGetUserTimeZoneID( string sLoginString, string userKey, ref string ReturnValue, out ErrorMessage errMsg )
    {
	
	bool bRetVal = true;
	errMsg = null;
	try
	{
	    Valraria.Data.AddressBookMaster masterAb = GetAddressBookMaster();
	    // The access object comes from sLoginString, while the lookup below is keyed by the
	    // separate userKey argument.
	    Valraria.Data.UserAccess myObj = masterAb.CreateUserAccess( sLoginString );
	    myObj.PopulateFieldLabels = false;	   	    
	    // ReturnValue is assigned only if GetUserTimeZoneID returns; on an MxException the
	    // caller's ref string keeps its incoming value.
	    ReturnValue = myObj.GetUserTimeZoneID(userKey);
	}
	catch (Valraria.Data.MxException e)
	{
	    // Failure is reported through the bool and errMsg rather than a thrown exception.
	    bRetVal = false;
	    errMsg = new ErrorMessage();
	    errMsg.Detail = e.ErrorDetail;
	    errMsg.Message = e.ErrorMessage;	
	}

	// Return bRetVal 
	return bRetVal;
    }

}
