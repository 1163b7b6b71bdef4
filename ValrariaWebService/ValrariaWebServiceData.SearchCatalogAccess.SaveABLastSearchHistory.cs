/*
 * Exposes a set of SOAP web methods that each forward one request to the Valraria data layer.
 * Every method follows the same path: it gets the AddressBookMaster from GetAddressBookMaster,
 * creates an access object for the caller's login string, sets PopulateFieldLabels to false, then
 * makes a single call and returns any result through a ref parameter. An MxException is turned
 * into an ErrorMessage and a false return value. Any other exception leaves the method uncaught.
 * The group-list method also copies each group into a new Group array, one property at a time.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;

using Valraria.Data;

using System.Xml.Serialization;

public partial class ValrariaWebServiceData : WebService
{
    
    /// <summary>
    /// Returns true with the access object's next-quarter start date string in ReturnValue.
    /// ReturnValue is ref and is only assigned after the call succeeds, so on an MxException it
    /// keeps whatever value the caller sent in.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true. Only the catch block sets it to false, so reaching the return without an
        // MxException means success.
        bool flagMethodCalledSuccessfully = true;
        // An out parameter must be assigned on every path. Setting it to null up front lets a
        // caller treat a null errMsg as "no error".
        errMsg = null;
        try
        {
            // A new access object is built on every request from the login string. Nothing is
            // cached between calls.
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
UdfAccess objectUdfAccess = objectAddressBookMaster.CreateUdfAccess(sLoginString);
// Set before the query so the setting is already in effect when the result is produced.
objectUdfAccess.PopulateFieldLabels = false;
ReturnValue = objectUdfAccess.GetNextQuarterStartDate();
        }
        catch (MxException excInfo)
        {
            // Only MxException is turned into an ErrorMessage. Any other exception escapes the web
            // method, and ASP.NET reports it to the client as a SOAP fault rather than as a false
            // return.
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Same pattern, but takes a fiscal year and passes it to GetQ4StartDate without any range
    /// check here. The data layer's handling of out-of-range years is reported only if it throws an
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
EntityRightsAccess objectEntityRightsAccess = objectAddressBookMaster.CreateEntityRightsAccess(sLoginString);
objectEntityRightsAccess.PopulateFieldLabels = false;
// The string result is stored only if GetQ4StartDate returns normally.
ReturnValue = objectEntityRightsAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException excInfo)
        {
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Returns the groups visible to the logged-in user as a Group array. On failure the array
    /// keeps the caller's incoming value rather than becoming empty.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
NoteAccess objectNoteAccess = objectAddressBookMaster.CreateNoteAccess(sLoginString);
objectNoteAccess.PopulateFieldLabels = false;
// The login string is used twice: once to create the access object and again as the argument to
// the lookup.
GroupList groupList = objectNoteAccess.GetGroupListForLoggedInUser(sLoginString);
// The array is sized from the list's Count. An empty list yields a zero-length array, not null.
// For example, three groups give indices 0 to 2.
ReturnValue = new Group[groupList.Count];
for (int iLoop = 0; iLoop < groupList.Count; iLoop++)
{
// The assignments below write straight into InternalGroupId, Name and Id of the new Group. They
// therefore need those members to be non-null once the Group is constructed. A
// NullReferenceException here would not be caught by the MxException handler.
ReturnValue[iLoop] = new Group();
// Each of InternalGroupId, Name and Id gets the same fifteen properties copied one by one. A
// property added to that field type must be added to all three blocks, or it will be lost on the
// way to the client.
ReturnValue[iLoop].InternalGroupId.MustBeUserOrGroupKey = groupList[iLoop].InternalGroupId.MustBeUserOrGroupKey;
ReturnValue[iLoop].InternalGroupId.MustBeUserKey = groupList[iLoop].InternalGroupId.MustBeUserKey;
ReturnValue[iLoop].InternalGroupId.MaximumCharacters = groupList[iLoop].InternalGroupId.MaximumCharacters;
ReturnValue[iLoop].InternalGroupId.MinimumCharacters = groupList[iLoop].InternalGroupId.MinimumCharacters;
ReturnValue[iLoop].InternalGroupId.Value = groupList[iLoop].InternalGroupId.Value;
ReturnValue[iLoop].InternalGroupId.Key = groupList[iLoop].InternalGroupId.Key;
ReturnValue[iLoop].InternalGroupId.OptionListDefined = groupList[iLoop].InternalGroupId.OptionListDefined;
ReturnValue[iLoop].InternalGroupId.OptionListExclusive = groupList[iLoop].InternalGroupId.OptionListExclusive;
ReturnValue[iLoop].InternalGroupId.Mandatory = groupList[iLoop].InternalGroupId.Mandatory;
ReturnValue[iLoop].InternalGroupId.OptionListId = groupList[iLoop].InternalGroupId.OptionListId;
ReturnValue[iLoop].InternalGroupId.ResourceId = groupList[iLoop].InternalGroupId.ResourceId;
ReturnValue[iLoop].InternalGroupId.Modifiable = groupList[iLoop].InternalGroupId.Modifiable;
ReturnValue[iLoop].InternalGroupId.FieldLabel = groupList[iLoop].InternalGroupId.FieldLabel;
ReturnValue[iLoop].InternalGroupId.FieldName = groupList[iLoop].InternalGroupId.FieldName;
ReturnValue[iLoop].InternalGroupId.Tag = groupList[iLoop].InternalGroupId.Tag;
ReturnValue[iLoop].Name.MustBeUserOrGroupKey = groupList[iLoop].Name.MustBeUserOrGroupKey;
ReturnValue[iLoop].Name.MustBeUserKey = groupList[iLoop].Name.MustBeUserKey;
ReturnValue[iLoop].Name.MaximumCharacters = groupList[iLoop].Name.MaximumCharacters;
ReturnValue[iLoop].Name.MinimumCharacters = groupList[iLoop].Name.MinimumCharacters;
ReturnValue[iLoop].Name.Value = groupList[iLoop].Name.Value;
ReturnValue[iLoop].Name.Key = groupList[iLoop].Name.Key;
ReturnValue[iLoop].Name.OptionListDefined = groupList[iLoop].Name.OptionListDefined;
ReturnValue[iLoop].Name.OptionListExclusive = groupList[iLoop].Name.OptionListExclusive;
ReturnValue[iLoop].Name.Mandatory = groupList[iLoop].Name.Mandatory;
ReturnValue[iLoop].Name.OptionListId = groupList[iLoop].Name.OptionListId;
ReturnValue[iLoop].Name.ResourceId = groupList[iLoop].Name.ResourceId;
ReturnValue[iLoop].Name.Modifiable = groupList[iLoop].Name.Modifiable;
ReturnValue[iLoop].Name.FieldLabel = groupList[iLoop].Name.FieldLabel;
ReturnValue[iLoop].Name.FieldName = groupList[iLoop].Name.FieldName;
ReturnValue[iLoop].Name.Tag = groupList[iLoop].Name.Tag;
ReturnValue[iLoop].Id.MustBeUserOrGroupKey = groupList[iLoop].Id.MustBeUserOrGroupKey;
ReturnValue[iLoop].Id.MustBeUserKey = groupList[iLoop].Id.MustBeUserKey;
ReturnValue[iLoop].Id.MaximumCharacters = groupList[iLoop].Id.MaximumCharacters;
ReturnValue[iLoop].Id.MinimumCharacters = groupList[iLoop].Id.MinimumCharacters;
ReturnValue[iLoop].Id.Value = groupList[iLoop].Id.Value;
ReturnValue[iLoop].Id.Key = groupList[iLoop].Id.Key;
ReturnValue[iLoop].Id.OptionListDefined = groupList[iLoop].Id.OptionListDefined;
ReturnValue[iLoop].Id.OptionListExclusive = groupList[iLoop].Id.OptionListExclusive;
ReturnValue[iLoop].Id.Mandatory = groupList[iLoop].Id.Mandatory;
ReturnValue[iLoop].Id.OptionListId = groupList[iLoop].Id.OptionListId;
ReturnValue[iLoop].Id.ResourceId = groupList[iLoop].Id.ResourceId;
ReturnValue[iLoop].Id.Modifiable = groupList[iLoop].Id.Modifiable;
ReturnValue[iLoop].Id.FieldLabel = groupList[iLoop].Id.FieldLabel;
ReturnValue[iLoop].Id.FieldName = groupList[iLoop].Id.FieldName;
ReturnValue[iLoop].Id.Tag = groupList[iLoop].Id.Tag;
// The two group-level properties are copied after the three field blocks. Their order does not
// matter, since each assignment is independent.
ReturnValue[iLoop].OwnerAddressBook = groupList[iLoop].OwnerAddressBook;
ReturnValue[iLoop].Key = groupList[iLoop].Key;
}
        }
        catch (MxException excInfo)
        {
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Same wrapper, returning an int fiscal year. Because ReturnValue is a ref int, a failed call
    /// leaves the caller's incoming number in place.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
ColoringRuleAccess objectColoringRuleAccess = objectAddressBookMaster.CreateColoringRuleAccess(sLoginString);
objectColoringRuleAccess.PopulateFieldLabels = false;
// The year comes from the ColoringRuleAccess object created for this login, not from any value the
// client supplies.
ReturnValue = objectColoringRuleAccess.GetCurrentFiscalYear();
        }
        catch (MxException excInfo)
        {
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Returns the database server name reported by a TeamAccess object.
    /// AddressAccessGetLoggedInDbServer asks an AddressAccess object the same question instead.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
TeamAccess objectTeamAccess = objectAddressBookMaster.CreateTeamAccess(sLoginString);
objectTeamAccess.PopulateFieldLabels = false;
ReturnValue = objectTeamAccess.GetLoggedInDbServer();
        }
        catch (MxException excInfo)
        {
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Has no ReturnValue. A true result only means SaveABLastSearchHistory returned without
    /// throwing an MxException.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessSaveABLastSearchHistory(string sLoginString, string SearchCatalogKey, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
SearchCatalogAccess objectSearchCatalogAccess = objectAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
objectSearchCatalogAccess.PopulateFieldLabels = false;
// SearchCatalogKey is passed through as received, with no null or empty check in this method.
objectSearchCatalogAccess.SaveABLastSearchHistory(SearchCatalogKey);
        }
        catch (MxException excInfo)
        {
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }
    
    /// <summary>
    /// Mirrors TeamAccessGetLoggedInDbServer, but the server name comes from an AddressAccess
    /// object. The two results come from different access types, and this code does not guarantee
    /// they match.
    /// </summary>
    [WebMethod]
    public bool AddressAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool flagMethodCalledSuccessfully = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objectAddressBookMaster = this.GetAddressBookMaster();
AddressAccess objectAddressAccess = objectAddressBookMaster.CreateAddressAccess(sLoginString);
objectAddressAccess.PopulateFieldLabels = false;
ReturnValue = objectAddressAccess.GetLoggedInDbServer();
        }
        catch (MxException excInfo)
        {
            // Sets the same failure fields as every other method here, so clients can handle
            // errors from all of them in one way.
            flagMethodCalledSuccessfully = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = excInfo.ErrorDetail;
            errMsg.Message = excInfo.ErrorMessage;
        }
        return flagMethodCalledSuccessfully;
    }

}
