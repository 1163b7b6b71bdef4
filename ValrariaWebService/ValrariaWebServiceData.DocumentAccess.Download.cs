/*
 * Exposes five SOAP web methods, each forwarding one call to a Valraria.Data access object and
 * reporting the outcome as a bool plus an out ErrorMessage. Every method follows the same
 * sequence: fetch the AddressBookMaster, create the access object for the caller's login string,
 * set PopulateFieldLabels to false, then run one operation and copy its result into the ref
 * parameter when there is one. Only MxException is caught and translated for the client. Callers
 * should test the bool first, since errMsg is null on success and ReturnValue is only meaningful
 * when the bool is true.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{ 
    /// <summary>
    /// Returns the string from documentAccess.Download for sKey and sPath through ReturnValue.
    /// Because ReturnValue is ref and is assigned only after Download returns, a failed call leaves
    /// the value the client sent in place rather than clearing it.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessDownload(string sLoginString, string sKey, string sPath, ref string ReturnValue, out ErrorMessage errMsg)
    {	
	    // Starts true, but the success path returns from inside the try, so the final return is
	    // reached only after the catch has set this to false.
	    bool bReturnVal = true;
	    // As an out parameter, errMsg must be assigned on every path, and null here is what a
	    // successful call reports.
	    errMsg = null;
        try
	    {
		    AddressBookMaster abmaster = GetAddressBookMaster();

		    DocumentAccess documentAccess = abmaster.CreateDocumentAccess(sLoginString);
            // Set before the operation runs so that it applies to that call. Every method in this
            // class sets it to false in the same place.
            documentAccess.PopulateFieldLabels = false;
            ReturnValue = documentAccess.Download(sKey, sPath);
            return true;
	    }
	    catch (MxException mxExp)
	    {		
		    // Only MxException reaches this block, and other exception types leave the web method
		    // without an ErrorMessage being built. The exception's ErrorDetail and ErrorMessage
		    // are copied into the ErrorMessage returned to the client.
		    bReturnVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = mxExp.ErrorDetail;
		    errMsg.Message =  mxExp.ErrorMessage;
	    }

        return bReturnVal;    
    }
    /// <summary>
    /// Calls territoryAccess.MoveUp for sTerritoryKey. There is no result value, so the bool and
    /// errMsg make up the whole reply.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessMoveUp(string sLoginString, string sTerritoryKey, out ErrorMessage errMsg)
    {	
	    bool bReturnVal = true;
	    errMsg = null;
        try
	    {
		    AddressBookMaster abmaster = GetAddressBookMaster();

		    TerritoryAccess territoryAccess = abmaster.CreateTerritoryAccess(sLoginString);
            territoryAccess.PopulateFieldLabels = false;
            territoryAccess.MoveUp(sTerritoryKey);
            return true;
	    }
	    catch (MxException mxExp)
	    {		
		    bReturnVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = mxExp.ErrorDetail;
		    errMsg.Message =  mxExp.ErrorMessage;
	    }

        return bReturnVal;    
    }
    /// <summary>
    /// Passes fiscalYear unchanged to GetQ4EndDate and hands back the string it returns. Any date
    /// formatting happens inside AbEntryAccess.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {	
	    bool bReturnVal = true;
	    errMsg = null;
        try
	    {
		    AddressBookMaster abmaster = GetAddressBookMaster();

		    AbEntryAccess abEntryAccess = abmaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            ReturnValue = abEntryAccess.GetQ4EndDate(fiscalYear);
            return true;
	    }
	    catch (MxException mxExp)
	    {		
		    bReturnVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = mxExp.ErrorDetail;
		    errMsg.Message =  mxExp.ErrorMessage;
	    }

        return bReturnVal;    
    }
    /// <summary>
    /// Takes no input beyond the login string, so the date returned depends only on the UserAccess
    /// created for that login.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {	
	    bool bReturnVal = true;
	    errMsg = null;
        try
	    {
		    AddressBookMaster abmaster = GetAddressBookMaster();

		    UserAccess userAccess = abmaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            ReturnValue = userAccess.GetLastQuarterEndDate();
            return true;
	    }
	    catch (MxException mxExp)
	    {		
		    bReturnVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = mxExp.ErrorDetail;
		    errMsg.Message =  mxExp.ErrorMessage;
	    }

        return bReturnVal;    
    }
    /// <summary>
    /// Follows the same pattern, but the GroupList result is converted element by element into a
    /// Group array before it is returned.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {	
	    bool bReturnVal = true;
	    errMsg = null;
        try
	    {
		    AddressBookMaster abmaster = GetAddressBookMaster();

		    CSCaseAccess cscaseAccess = abmaster.CreateCSCaseAccess(sLoginString);
            cscaseAccess.PopulateFieldLabels = false;
            // The login string is used twice: once to create the access object and again as the
            // argument to GetGroupListForLoggedInUser.
            GroupList arrayGroup = cscaseAccess.GetGroupListForLoggedInUser(sLoginString);
            // Allocating Count slots means an empty GroupList yields a zero-length array, not
            // null. ReturnValue is replaced here, before the loop. If an MxException is thrown
            // during copying, the caller therefore receives a partly filled array: with 3 groups
            // and a failure while copying the second, index 2 is still null.
            ReturnValue = new Group[arrayGroup.Count];
            for(int inc=0; inc < arrayGroup.Count; inc++)
            {
                ReturnValue[inc] = new Group();
                // Each Group is rebuilt field by field rather than returned as is. The Group type
                // in this service's namespace is what gets serialized, so it must not be swapped
                // for the Valraria.Data group. This assumes new Group() creates its
                // InternalGroupId, Name and Id members, or these assignments throw
                // NullReferenceException, which is not caught above.
                ReturnValue[inc].InternalGroupId.MustBeUserOrGroupKey = arrayGroup[inc].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[inc].InternalGroupId.MustBeUserKey = arrayGroup[inc].InternalGroupId.MustBeUserKey;
                ReturnValue[inc].InternalGroupId.MaximumCharacters = arrayGroup[inc].InternalGroupId.MaximumCharacters;
                ReturnValue[inc].InternalGroupId.MinimumCharacters = arrayGroup[inc].InternalGroupId.MinimumCharacters;
                ReturnValue[inc].InternalGroupId.Value = arrayGroup[inc].InternalGroupId.Value;
                ReturnValue[inc].InternalGroupId.Key = arrayGroup[inc].InternalGroupId.Key;
                ReturnValue[inc].InternalGroupId.OptionListDefined = arrayGroup[inc].InternalGroupId.OptionListDefined;
                ReturnValue[inc].InternalGroupId.OptionListExclusive = arrayGroup[inc].InternalGroupId.OptionListExclusive;
                ReturnValue[inc].InternalGroupId.Mandatory = arrayGroup[inc].InternalGroupId.Mandatory;
                ReturnValue[inc].InternalGroupId.OptionListId = arrayGroup[inc].InternalGroupId.OptionListId;
                ReturnValue[inc].InternalGroupId.ResourceId = arrayGroup[inc].InternalGroupId.ResourceId;
                ReturnValue[inc].InternalGroupId.Modifiable = arrayGroup[inc].InternalGroupId.Modifiable;
                ReturnValue[inc].InternalGroupId.FieldLabel = arrayGroup[inc].InternalGroupId.FieldLabel;
                ReturnValue[inc].InternalGroupId.FieldName = arrayGroup[inc].InternalGroupId.FieldName;
                ReturnValue[inc].InternalGroupId.Tag = arrayGroup[inc].InternalGroupId.Tag;
                // Name and then Id receive the same fifteen properties, in the same order, as
                // InternalGroupId above. A property copied for one of these fields has to be added
                // to all three blocks to keep them matching.
                ReturnValue[inc].Name.MustBeUserOrGroupKey = arrayGroup[inc].Name.MustBeUserOrGroupKey;
                ReturnValue[inc].Name.MustBeUserKey = arrayGroup[inc].Name.MustBeUserKey;
                ReturnValue[inc].Name.MaximumCharacters = arrayGroup[inc].Name.MaximumCharacters;
                ReturnValue[inc].Name.MinimumCharacters = arrayGroup[inc].Name.MinimumCharacters;
                ReturnValue[inc].Name.Value = arrayGroup[inc].Name.Value;
                ReturnValue[inc].Name.Key = arrayGroup[inc].Name.Key;
                ReturnValue[inc].Name.OptionListDefined = arrayGroup[inc].Name.OptionListDefined;
                ReturnValue[inc].Name.OptionListExclusive = arrayGroup[inc].Name.OptionListExclusive;
                ReturnValue[inc].Name.Mandatory = arrayGroup[inc].Name.Mandatory;
                ReturnValue[inc].Name.OptionListId = arrayGroup[inc].Name.OptionListId;
                ReturnValue[inc].Name.ResourceId = arrayGroup[inc].Name.ResourceId;
                ReturnValue[inc].Name.Modifiable = arrayGroup[inc].Name.Modifiable;
                ReturnValue[inc].Name.FieldLabel = arrayGroup[inc].Name.FieldLabel;
                ReturnValue[inc].Name.FieldName = arrayGroup[inc].Name.FieldName;
                ReturnValue[inc].Name.Tag = arrayGroup[inc].Name.Tag;
                ReturnValue[inc].Id.MustBeUserOrGroupKey = arrayGroup[inc].Id.MustBeUserOrGroupKey;
                ReturnValue[inc].Id.MustBeUserKey = arrayGroup[inc].Id.MustBeUserKey;
                ReturnValue[inc].Id.MaximumCharacters = arrayGroup[inc].Id.MaximumCharacters;
                ReturnValue[inc].Id.MinimumCharacters = arrayGroup[inc].Id.MinimumCharacters;
                ReturnValue[inc].Id.Value = arrayGroup[inc].Id.Value;
                ReturnValue[inc].Id.Key = arrayGroup[inc].Id.Key;
                ReturnValue[inc].Id.OptionListDefined = arrayGroup[inc].Id.OptionListDefined;
                ReturnValue[inc].Id.OptionListExclusive = arrayGroup[inc].Id.OptionListExclusive;
                ReturnValue[inc].Id.Mandatory = arrayGroup[inc].Id.Mandatory;
                ReturnValue[inc].Id.OptionListId = arrayGroup[inc].Id.OptionListId;
                ReturnValue[inc].Id.ResourceId = arrayGroup[inc].Id.ResourceId;
                ReturnValue[inc].Id.Modifiable = arrayGroup[inc].Id.Modifiable;
                ReturnValue[inc].Id.FieldLabel = arrayGroup[inc].Id.FieldLabel;
                ReturnValue[inc].Id.FieldName = arrayGroup[inc].Id.FieldName;
                ReturnValue[inc].Id.Tag = arrayGroup[inc].Id.Tag;
                // OwnerAddressBook and Key are assigned whole rather than member by member like
                // the three fields above.
                ReturnValue[inc].OwnerAddressBook = arrayGroup[inc].OwnerAddressBook;
                ReturnValue[inc].Key = arrayGroup[inc].Key;
            }
            // Reached only once every element of the GroupList has been copied into ReturnValue.
            return true;
	    }
	    catch (MxException mxExp)
	    {		
		    bReturnVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = mxExp.ErrorDetail;
		    errMsg.Message =  mxExp.ErrorMessage;
	    }

        // Reachable only through the catch block, so the value returned here is false.
        return bReturnVal;    
    }
}
