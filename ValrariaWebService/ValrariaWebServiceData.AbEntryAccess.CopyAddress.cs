/*
 * Exposes SOAP web methods that share one pattern: get the address book master, create an access
 * object for the caller's login string, switch off field label population, make one call, and hand
 * the result back through a ref parameter. Each method returns true when the call completes. When
 * an MxException is thrown, the method returns false and fills errMsg with the exception's detail
 * and message. Other exception types are not caught here. List results are copied property by
 * property into new arrays of the web-facing types.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Reads the groups for the user named by the login string and copies each one into a new Group
    /// element. The copy assigns members of InternalGroupId, Name and Id directly, so it relies on
    /// the Group constructor already creating those three objects.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed up front and cleared only in the catch block, so any call that
        // returns normally reports true.
        bool bRetVal = true;
        // An out parameter must be assigned on every path. On success it stays null, which callers
        // can use to tell success from failure alongside the return value.
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            NewsItemAccess oNewsItemAccess = oAddressBookMaster.CreateNewsItemAccess(sLoginString);
            // This is set before the read, so it applies to the call that follows.
            oNewsItemAccess.PopulateFieldLabels = false;
            GroupList oList = oNewsItemAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from the list count, so an empty list yields a zero-length array
            // rather than null. If the read throws first, ReturnValue keeps whatever the caller
            // passed in.
            ReturnValue = new Group[oList.Count];
            for (int i = 0; i < oList.Count; i++)
            {
                ReturnValue[i] = new Group();

                // The same fifteen properties are copied, in the same order, for each of the three
                // field objects (InternalGroupId, then Name, then Id). A property added to that
                // field type has to be added to all three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = oList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = oList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = oList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = oList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = oList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = oList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = oList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = oList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = oList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = oList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = oList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = oList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = oList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = oList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = oList[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = oList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oList[i].Name.Value;
                ReturnValue[i].Name.Key = oList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oList[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = oList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = oList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = oList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = oList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = oList[i].Id.Value;
                ReturnValue[i].Id.Key = oList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = oList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = oList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = oList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = oList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = oList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = oList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = oList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = oList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = oList[i].Id.Tag;
                // These two are copied from the group itself rather than from one of its field
                // objects.
                ReturnValue[i].OwnerAddressBook = oList[i].OwnerAddressBook;
                ReturnValue[i].Key = oList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Failure is reported through the return value and errMsg, so the SOAP caller gets a
            // normal response instead of a fault for this exception type.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// fiscalYear is forwarded unchanged to GetQ1EndDate, and the result comes back as a string,
    /// not a date type.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The access object is created per request from the login string; no instance is kept
            // between calls.
            AbEntryAccess oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;
            ReturnValue = oAbEntryAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// The login string selects the access object, while sUserKey is passed separately to choose
    /// whose setting is read. The integer result is returned as-is.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayForceStartup(string sLoginString, string sUserKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess oConfigSettingAccess = oAddressBookMaster.CreateConfigSettingAccess(sLoginString);
            oConfigSettingAccess.PopulateFieldLabels = false;
            ReturnValue = oConfigSettingAccess.GetMyWorkDayForceStartup(sUserKey);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }

    /// <summary>
    /// Same flow as the Q1 lookup, but through an ArticleAccess object calling GetQ4StartDate.
    /// fiscalYear is passed through unchanged.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            ArticleAccess oArticleAccess = oAddressBookMaster.CreateArticleAccess(sLoginString);
            oArticleAccess.PopulateFieldLabels = false;
            ReturnValue = oArticleAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// sourceKey, targetKey, addressIndex and deleteSource are forwarded unchanged to CopyAddress,
    /// with no checks at this layer. Its string result is returned through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessCopyAddress(string sLoginString, string sourceKey, string targetKey, int addressIndex, bool deleteSource, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;
            // Whatever range or existence rules apply to addressIndex and the two keys are
            // enforced inside CopyAddress. Any MxException it raises surfaces through errMsg.
            ReturnValue = oAbEntryAccess.CopyAddress(sourceKey, targetKey, addressIndex, deleteSource);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// All five query arguments go straight to ReadList. Each returned option is then copied into a
    /// new Option element with its ten properties.
    /// </summary>
    [WebMethod]
    public bool OptionAccessReadList(string sLoginString, int iOptionListId, string sFieldName, string sFieldValue, int iVariable, bool bNewRecord, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OptionAccess oOptionAccess = oAddressBookMaster.CreateOptionAccess(sLoginString);
            oOptionAccess.PopulateFieldLabels = false;
            OptionList oList = oOptionAccess.ReadList(iOptionListId, sFieldName, sFieldValue, iVariable, bNewRecord);
            // As with the group list, an empty result gives a zero-length array. The copy loop
            // runs once per element, using the list's own indexer.
            ReturnValue = new Option[oList.Count];
            for (int i = 0; i < oList.Count; i++)
            {
                ReturnValue[i] = new Option();
                // Properties are copied one by one, so a new property on the list items is not
                // returned unless it is added here.
                ReturnValue[i].Tag = oList[i].Tag;
                ReturnValue[i].Default = oList[i].Default;
                ReturnValue[i].Inactive = oList[i].Inactive;
                ReturnValue[i].AlternateSortValue = oList[i].AlternateSortValue;
                ReturnValue[i].FieldValue = oList[i].FieldValue;
                ReturnValue[i].DisplayValue = oList[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = oList[i].InternalOptionListId;
                ReturnValue[i].OptionListId = oList[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = oList[i].OwnerAddressBook;
                ReturnValue[i].Key = oList[i].Key;
            }
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// Unlike the other methods, this one takes no login string and creates no access object. It
    /// only reads a static member of MxSearchString.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateBeforeTomorrowCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            // The try block here only matters if reading this member raises an MxException. In
            // that case the method returns false with errMsg filled.
            ReturnValue = MxSearchString.DateBeforeTomorrowCode;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
    /// <summary>
    /// This method has no ReturnValue parameter, so the boolean and errMsg are the only results the
    /// caller sees.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessRemoveEntriesFromFavoriteList(string sLoginString, string sFavoriteListKey, ArrayList pListOfEntryKeys, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            FavoriteListAccess oFavoriteListAccess = oAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            oFavoriteListAccess.PopulateFieldLabels = false;
            // The ArrayList of entry keys from the SOAP request is passed through as-is, without
            // checking its element types or whether it is empty.
            oFavoriteListAccess.RemoveEntriesFromFavoriteList(sFavoriteListKey, pListOfEntryKeys);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRetVal;
    }
}
