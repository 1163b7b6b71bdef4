/*
 * Exposes address book operations as SOAP web methods that all follow the same steps: fetch the
 * AddressBookMaster through GetAddressBookMaster, ask it for an access object bound to the
 * caller's login string, turn off PopulateFieldLabels on that object, then make a single library
 * call and hand any result back through a ref parameter. Success and failure are reported as a
 * bool return paired with an out ErrorMessage, which is null on success and filled from the
 * MxException on failure. Only MxException is caught, so any other exception leaves the method and
 * is turned into a fault by the ASP.NET web service runtime.
 */
using System.Web;
using System.Web.Services;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Has no ReturnValue parameter, so the bool only says whether SetObjectCulture finished
    /// without an MxException. The culture string is passed through with no check here, so an empty
    /// or malformed value is left for SetObjectCulture to accept or reject.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            // errMsg is an out parameter, so C# requires it to be set on every path that returns;
            // the success path sets it to null here and the catch block creates a new one.
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            CurrencyAccess obj = ab.CreateCurrencyAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            obj.SetObjectCulture(sCultureString);
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// On success ReturnValue is replaced by a new array, so whatever the caller passed in by ref
    /// is discarded rather than merged.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            CustomAccess obj = ab.CreateCustomAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // The login string is used twice: first to obtain the access object and again as the
            // argument to GetGroupListForLoggedInUser.
            Valraria.Data.GroupList list = obj.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from list.Count before the loop, so an empty list gives a
            // zero-length array and a true return, not null. ReturnValue is assigned at once, so
            // an MxException raised during the copy would leave the caller holding a partly filled
            // array next to a false return.
            ReturnValue = new Group[list.Count];
            for (int i = 0; i < list.Count; i++) {
                // Each Group is built field by field rather than by assigning list[i], so the
                // web-service Group type stays separate from the Valraria.Data group returned by
                // the library.
                ReturnValue[i] = new Group();
                // The same 15 properties are copied for InternalGroupId, Name and Id in turn. With
                // OwnerAddressBook and Key at the end, each group takes 47 assignments, so a list
                // of three groups means 141.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = list[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = list[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = list[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = list[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = list[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = list[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = list[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = list[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = list[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = list[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = list[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = list[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = list[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = list[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = list[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = list[i].Name.Value;
                ReturnValue[i].Name.Key = list[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
                ReturnValue[i].Name.Tag = list[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = list[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = list[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = list[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = list[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = list[i].Id.Value;
                ReturnValue[i].Id.Key = list[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = list[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = list[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = list[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = list[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = list[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = list[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = list[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = list[i].Id.FieldName;
                ReturnValue[i].Id.Tag = list[i].Id.Tag;
                // OwnerAddressBook and Key are set on the group itself rather than through one of
                // its three field objects.
                ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
                ReturnValue[i].Key = list[i].Key;
            }
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// ReturnValue is ref rather than out, so on failure it keeps whatever value the caller sent.
    /// Only errMsg and the false return signal the error.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            OpportunityAccess obj = ab.CreateOpportunityAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetLoggedInDbServer();
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// Reads the fiscal year through an OptionAccess object. OpportunityAccessGetCurrentFiscalYear
    /// below makes the same GetCurrentFiscalYear call on an OpportunityAccess object instead.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            OptionAccess obj = ab.CreateOptionAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetCurrentFiscalYear();
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// fiscalYear is forwarded without a range check, so a value such as 0 or a negative year
    /// reaches GetQ2EndDate as given. The end date comes back as a string, not a DateTime, and is
    /// passed on in whatever format GetQ2EndDate produces.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            GroupAccess obj = ab.CreateGroupAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetQ2EndDate(fiscalYear);
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// Follows the same steps as OptionAccessGetCurrentFiscalYear but obtains the year through an
    /// object made by CreateOpportunityAccess. Callers therefore get the year from whichever access
    /// type they pick.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            OpportunityAccess obj = ab.CreateOpportunityAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetCurrentFiscalYear();
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// The key is returned exactly as GetLoggedInUserKey gives it; nothing here compares it with
    /// sLoginString.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            CampaignAccess obj = ab.CreateCampaignAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetLoggedInUserKey();
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// All three inputs go straight to CalculateCorporateCurrencyEquivalent: the currency key, the
    /// amount, and the effective date as an unparsed string. The double result is returned without
    /// rounding or conversion in this method.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            FavoriteListAccess obj = ab.CreateFavoriteListAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// Returns the string from ReadDefaultStartupViewSearchCatalog through ReturnValue. No argument
    /// beyond the login string is needed, since the catalog is read for the account bound to the
    /// access object.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupViewSearchCatalog(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess obj = ab.CreateAbEntryAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.ReadDefaultStartupViewSearchCatalog();
            return bRetVal;
        }
        catch (MxException e) {
            // Same error mapping as every other method here: the ref result is left untouched and
            // only errMsg carries the library's detail and message back.
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

    /// <summary>
    /// Mirrors CurrencyAccessSetObjectCulture but applies the culture string to an AddressAccess
    /// object. Success is reported only by the true return, because there is no value to hand back.
    /// </summary>
    [WebMethod]
    public bool AddressAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        try {
            bool bRetVal = true;
            errMsg = null;
            AddressBookMaster ab = this.GetAddressBookMaster();
            AddressAccess obj = ab.CreateAddressAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            obj.SetObjectCulture(sCultureString);
            return bRetVal;
        }
        catch (MxException e) {
            bool bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            return bRetVal;
        }
    }

}
