/*
 * Exposes Valraria.Data operations as SOAP web methods that share one wrapper pattern. Each method
 * creates an access object, usually from the AddressBookMaster with the caller's login string, and
 * turns off field-label population before making a single data call. The result goes back through
 * a ref parameter, and the bool return value reports success. Any MxException becomes an
 * ErrorMessage in the out parameter and a false return value, so callers must check the bool
 * before trusting ReturnValue.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the logged-in user's groups as a fresh Group array, copying every property of each
    /// source group by hand.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Only the catch block sets this to false, so true means the data call finished without an
        // MxException.
        bool bRetVal = true;
        // An out parameter must be assigned on every path; a null value here tells the caller
        // there was no error.
        errMsg = null;
        try
        {
            AddressBookMaster masterAbook = GetAddressBookMaster();
            // The login string decides which user the access object works for, and the same string
            // is passed again to the lookup below.
            ColoringRuleAccess access = masterAbook.CreateColoringRuleAccess(sLoginString);
            // The GroupList values are copied field by field, so field labels are not requested.
            access.PopulateFieldLabels = false;
            GroupList val = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized to the list, so an empty GroupList gives a zero-length array
            // rather than null.
            ReturnValue = new Group[val.Count];
            for (int i=0; i < val.Count; i++)
            {
                // InternalGroupId, Name and Id each have the same fifteen properties, which are
                // copied one by one from the matching source member.
                ReturnValue[i] = new Group();
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = val[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = val[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = val[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = val[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = val[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = val[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = val[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = val[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = val[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = val[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = val[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = val[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = val[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = val[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = val[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = val[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = val[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = val[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = val[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = val[i].Name.Value;
                ReturnValue[i].Name.Key = val[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = val[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = val[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = val[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = val[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = val[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = val[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = val[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = val[i].Name.FieldName;
                ReturnValue[i].Name.Tag = val[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = val[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = val[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = val[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = val[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = val[i].Id.Value;
                ReturnValue[i].Id.Key = val[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = val[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = val[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = val[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = val[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = val[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = val[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = val[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = val[i].Id.FieldName;
                ReturnValue[i].Id.Tag = val[i].Id.Tag;
                // OwnerAddressBook and Key sit on the group itself rather than on one of its three
                // field members.
                ReturnValue[i].OwnerAddressBook = val[i].OwnerAddressBook;
                ReturnValue[i].Key = val[i].Key;
            }
        }
        catch (MxException mxex)
        {
            // Only MxException is caught here; an exception of any other type leaves the web
            // method unhandled.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        // If the call failed partway through the copy loop, ReturnValue may already hold a partly
        // filled array even though the result is false.
        return bRetVal;
    }

    /// <summary>
    /// Converts an amount in the given currency to the corporate currency as of the given effective
    /// date-time, which is passed on as a string.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster masterAbook = GetAddressBookMaster();
            MECISyncScheduleAccess access = masterAbook.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // If the call throws, this assignment never happens and the caller's ReturnValue keeps
            // the value it had before the call.
            ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException mxex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Saves a fiscal-year start month through the article access object and hands the value back
    /// to the caller through the same ref parameter.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster masterAbook = GetAddressBookMaster();
            ArticleAccess access = masterAbook.CreateArticleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The incoming value is held in a local typed as Valraria.Data.FiscalYearStartMonth
            // and passed to the save call.
            Valraria.Data.FiscalYearStartMonth startMonthTemp = startMonth;
            access.SaveFiscalYearStartMonth(startMonthTemp);
            // The ref parameter is reassigned from the local only after the save returns, so a
            // failed save leaves the caller's value untouched.
            startMonth = startMonthTemp;
        }
        catch (MxException mxex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Looks up an e-mail address for the record named by sParentKey; bCheckAll and bInherit are
    /// passed through unchanged to GetBestEmailAddress.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetBestEmailAddress(string sLoginString, string sParentKey, bool bCheckAll, bool bInherit, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster masterAbook = GetAddressBookMaster();
            DetailFieldAccess access = masterAbook.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetBestEmailAddress(sParentKey, bCheckAll, bInherit);
        }
        catch (MxException mxex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Takes no login string, so the answer does not depend on which user calls it.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetNextQuarterStartDate(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            // Unlike the other methods, the access object is built directly rather than through
            // the AddressBookMaster.
            MxAbAccess access = null;
            access = new MxAbAccess();
            access.PopulateFieldLabels = false;
            // The next quarter's start date comes back as a string, in whatever format
            // GetNextQuarterStartDate produces.
            ReturnValue = access.GetNextQuarterStartDate();
        }
        catch (MxException mxex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return bRetVal;
    }
    
}
