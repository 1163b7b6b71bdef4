using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    /// <summary>
    /// Retrieves the array of addresses which are linked to the specified master address.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="sAbEntryKey">The ID of the desired master address.</param>
    /// <param name="ReturnValue">Out parameter containing an array of retrieved addresses.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool AbEntryAccessReadAddressList(string sLoginString, string sAbEntryKey, ref Address[] ReturnValue, out ErrorMessage errMsg) {
        // Every method in this class follows the same contract. It returns true with errMsg null
        // on success, and false with errMsg filled on failure. Only MxException is turned into a
        // false result; any other exception leaves the method and reaches the SOAP caller as a
        // fault.
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            AbEntryAccess acc = master.CreateAbEntryAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // PopulateFieldLabels is turned off before the read, so the FieldLabel values copied
            // below are whatever the library supplies with labels off.
            AddressList rtn = acc.ReadAddressList(sAbEntryKey);
            // construct wrapper array
            ReturnValue = new Address[rtn.Count];
            // Each library address is copied into a serializable Address one property at a time,
            // so the SOAP response holds plain data. The copy writes into Description,
            // AddressLine1 and the other field objects without creating them, so it relies on new
            // Address() providing a non-null object for each of them.
            for (int i = 0; i < rtn.Count; i++) {
                ReturnValue[i] = new Address();
                // Each field object gets the same fifteen properties: the key constraints,
                // character limits, value, key, option-list settings, mandatory and modifiable
                // flags, resource id, label, name and tag. A property added to the field type must
                // be added to all seven blocks, or clients silently miss it.
                ReturnValue[i].Description.MustBeUserOrGroupKey = rtn[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = rtn[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = rtn[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = rtn[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = rtn[i].Description.Value;
                ReturnValue[i].Description.Key = rtn[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = rtn[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = rtn[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = rtn[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = rtn[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = rtn[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = rtn[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = rtn[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = rtn[i].Description.FieldName;
                ReturnValue[i].Description.Tag = rtn[i].Description.Tag;
                // This block repeats the Description copy for AddressLine1; keep the property list
                // identical.
                ReturnValue[i].AddressLine1.MustBeUserOrGroupKey = rtn[i].AddressLine1.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine1.MustBeUserKey = rtn[i].AddressLine1.MustBeUserKey;
                ReturnValue[i].AddressLine1.MaximumCharacters = rtn[i].AddressLine1.MaximumCharacters;
                ReturnValue[i].AddressLine1.MinimumCharacters = rtn[i].AddressLine1.MinimumCharacters;
                ReturnValue[i].AddressLine1.Value = rtn[i].AddressLine1.Value;
                ReturnValue[i].AddressLine1.Key = rtn[i].AddressLine1.Key;
                ReturnValue[i].AddressLine1.OptionListDefined = rtn[i].AddressLine1.OptionListDefined;
                ReturnValue[i].AddressLine1.OptionListExclusive = rtn[i].AddressLine1.OptionListExclusive;
                ReturnValue[i].AddressLine1.Mandatory = rtn[i].AddressLine1.Mandatory;
                ReturnValue[i].AddressLine1.OptionListId = rtn[i].AddressLine1.OptionListId;
                ReturnValue[i].AddressLine1.ResourceId = rtn[i].AddressLine1.ResourceId;
                ReturnValue[i].AddressLine1.Modifiable = rtn[i].AddressLine1.Modifiable;
                ReturnValue[i].AddressLine1.FieldLabel = rtn[i].AddressLine1.FieldLabel;
                ReturnValue[i].AddressLine1.FieldName = rtn[i].AddressLine1.FieldName;
                ReturnValue[i].AddressLine1.Tag = rtn[i].AddressLine1.Tag;
                // This block repeats the Description copy for AddressLine2; keep the property list
                // identical.
                ReturnValue[i].AddressLine2.MustBeUserOrGroupKey = rtn[i].AddressLine2.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine2.MustBeUserKey = rtn[i].AddressLine2.MustBeUserKey;
                ReturnValue[i].AddressLine2.MaximumCharacters = rtn[i].AddressLine2.MaximumCharacters;
                ReturnValue[i].AddressLine2.MinimumCharacters = rtn[i].AddressLine2.MinimumCharacters;
                ReturnValue[i].AddressLine2.Value = rtn[i].AddressLine2.Value;
                ReturnValue[i].AddressLine2.Key = rtn[i].AddressLine2.Key;
                ReturnValue[i].AddressLine2.OptionListDefined = rtn[i].AddressLine2.OptionListDefined;
                ReturnValue[i].AddressLine2.OptionListExclusive = rtn[i].AddressLine2.OptionListExclusive;
                ReturnValue[i].AddressLine2.Mandatory = rtn[i].AddressLine2.Mandatory;
                ReturnValue[i].AddressLine2.OptionListId = rtn[i].AddressLine2.OptionListId;
                ReturnValue[i].AddressLine2.ResourceId = rtn[i].AddressLine2.ResourceId;
                ReturnValue[i].AddressLine2.Modifiable = rtn[i].AddressLine2.Modifiable;
                ReturnValue[i].AddressLine2.FieldLabel = rtn[i].AddressLine2.FieldLabel;
                ReturnValue[i].AddressLine2.FieldName = rtn[i].AddressLine2.FieldName;
                ReturnValue[i].AddressLine2.Tag = rtn[i].AddressLine2.Tag;
                // This block repeats the Description copy for City; keep the property list
                // identical.
                ReturnValue[i].City.MustBeUserOrGroupKey = rtn[i].City.MustBeUserOrGroupKey;
                ReturnValue[i].City.MustBeUserKey = rtn[i].City.MustBeUserKey;
                ReturnValue[i].City.MaximumCharacters = rtn[i].City.MaximumCharacters;
                ReturnValue[i].City.MinimumCharacters = rtn[i].City.MinimumCharacters;
                ReturnValue[i].City.Value = rtn[i].City.Value;
                ReturnValue[i].City.Key = rtn[i].City.Key;
                ReturnValue[i].City.OptionListDefined = rtn[i].City.OptionListDefined;
                ReturnValue[i].City.OptionListExclusive = rtn[i].City.OptionListExclusive;
                ReturnValue[i].City.Mandatory = rtn[i].City.Mandatory;
                ReturnValue[i].City.OptionListId = rtn[i].City.OptionListId;
                ReturnValue[i].City.ResourceId = rtn[i].City.ResourceId;
                ReturnValue[i].City.Modifiable = rtn[i].City.Modifiable;
                ReturnValue[i].City.FieldLabel = rtn[i].City.FieldLabel;
                ReturnValue[i].City.FieldName = rtn[i].City.FieldName;
                ReturnValue[i].City.Tag = rtn[i].City.Tag;
                // This block repeats the Description copy for StateProvince; keep the property
                // list identical.
                ReturnValue[i].StateProvince.MustBeUserOrGroupKey = rtn[i].StateProvince.MustBeUserOrGroupKey;
                ReturnValue[i].StateProvince.MustBeUserKey = rtn[i].StateProvince.MustBeUserKey;
                ReturnValue[i].StateProvince.MaximumCharacters = rtn[i].StateProvince.MaximumCharacters;
                ReturnValue[i].StateProvince.MinimumCharacters = rtn[i].StateProvince.MinimumCharacters;
                ReturnValue[i].StateProvince.Value = rtn[i].StateProvince.Value;
                ReturnValue[i].StateProvince.Key = rtn[i].StateProvince.Key;
                ReturnValue[i].StateProvince.OptionListDefined = rtn[i].StateProvince.OptionListDefined;
                ReturnValue[i].StateProvince.OptionListExclusive = rtn[i].StateProvince.OptionListExclusive;
                ReturnValue[i].StateProvince.Mandatory = rtn[i].StateProvince.Mandatory;
                ReturnValue[i].StateProvince.OptionListId = rtn[i].StateProvince.OptionListId;
                ReturnValue[i].StateProvince.ResourceId = rtn[i].StateProvince.ResourceId;
                ReturnValue[i].StateProvince.Modifiable = rtn[i].StateProvince.Modifiable;
                ReturnValue[i].StateProvince.FieldLabel = rtn[i].StateProvince.FieldLabel;
                ReturnValue[i].StateProvince.FieldName = rtn[i].StateProvince.FieldName;
                ReturnValue[i].StateProvince.Tag = rtn[i].StateProvince.Tag;
                // This block repeats the Description copy for ZipCode; keep the property list
                // identical.
                ReturnValue[i].ZipCode.MustBeUserOrGroupKey = rtn[i].ZipCode.MustBeUserOrGroupKey;
                ReturnValue[i].ZipCode.MustBeUserKey = rtn[i].ZipCode.MustBeUserKey;
                ReturnValue[i].ZipCode.MaximumCharacters = rtn[i].ZipCode.MaximumCharacters;
                ReturnValue[i].ZipCode.MinimumCharacters = rtn[i].ZipCode.MinimumCharacters;
                ReturnValue[i].ZipCode.Value = rtn[i].ZipCode.Value;
                ReturnValue[i].ZipCode.Key = rtn[i].ZipCode.Key;
                ReturnValue[i].ZipCode.OptionListDefined = rtn[i].ZipCode.OptionListDefined;
                ReturnValue[i].ZipCode.OptionListExclusive = rtn[i].ZipCode.OptionListExclusive;
                ReturnValue[i].ZipCode.Mandatory = rtn[i].ZipCode.Mandatory;
                ReturnValue[i].ZipCode.OptionListId = rtn[i].ZipCode.OptionListId;
                ReturnValue[i].ZipCode.ResourceId = rtn[i].ZipCode.ResourceId;
                ReturnValue[i].ZipCode.Modifiable = rtn[i].ZipCode.Modifiable;
                ReturnValue[i].ZipCode.FieldLabel = rtn[i].ZipCode.FieldLabel;
                ReturnValue[i].ZipCode.FieldName = rtn[i].ZipCode.FieldName;
                ReturnValue[i].ZipCode.Tag = rtn[i].ZipCode.Tag;
                // This block repeats the Description copy for Country; keep the property list
                // identical.
                ReturnValue[i].Country.MustBeUserOrGroupKey = rtn[i].Country.MustBeUserOrGroupKey;
                ReturnValue[i].Country.MustBeUserKey = rtn[i].Country.MustBeUserKey;
                ReturnValue[i].Country.MaximumCharacters = rtn[i].Country.MaximumCharacters;
                ReturnValue[i].Country.MinimumCharacters = rtn[i].Country.MinimumCharacters;
                ReturnValue[i].Country.Value = rtn[i].Country.Value;
                ReturnValue[i].Country.Key = rtn[i].Country.Key;
                ReturnValue[i].Country.OptionListDefined = rtn[i].Country.OptionListDefined;
                ReturnValue[i].Country.OptionListExclusive = rtn[i].Country.OptionListExclusive;
                ReturnValue[i].Country.Mandatory = rtn[i].Country.Mandatory;
                ReturnValue[i].Country.OptionListId = rtn[i].Country.OptionListId;
                ReturnValue[i].Country.ResourceId = rtn[i].Country.ResourceId;
                ReturnValue[i].Country.Modifiable = rtn[i].Country.Modifiable;
                ReturnValue[i].Country.FieldLabel = rtn[i].Country.FieldLabel;
                ReturnValue[i].Country.FieldName = rtn[i].Country.FieldName;
                ReturnValue[i].Country.Tag = rtn[i].Country.Tag;
                // The owning address book and the address key are copied last. They are the only
                // address-level values outside the field objects.
                ReturnValue[i].OwnerAddressBook = rtn[i].OwnerAddressBook;
                ReturnValue[i].Key = rtn[i].Key;
            }
        }
        catch (MxException mx) {
            // When this read fails, ReturnValue still holds whatever was there before the failure:
            // the caller's input, or the partly filled array.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
    
    /// <summary>
    /// Reads a one-character currency prefix.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="sCurrencyKey">The ID of the desired currency.</param>
    /// <param name="ReturnValue">Out parameter containing the one-character currency prefix.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool AddressAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            AddressAccess acc = master.CreateAddressAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // The prefix passes straight through from the library. If the read throws, the ref
            // string keeps the value the caller sent.
            ReturnValue = acc.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mx) {
            // When this read fails, ReturnValue is not touched, so callers must check the return
            // value rather than the string.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
    
    /// <summary>
    /// Gets the last quarter end date.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="ReturnValue">Out parameter containing the date.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool GroupAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            GroupAccess acc = master.CreateGroupAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // The date comes back as a string in whatever format GetLastQuarterEndDate produces.
            // This method does no parsing or reformatting.
            ReturnValue = acc.GetLastQuarterEndDate();
        }
        catch (MxException mx) {
            // When this read fails, ReturnValue keeps the caller's input value.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
    
    /// <summary>
    /// Sets the team leader for the specified team.  Use an empty string for no leader.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="teamKey">The team's ID.</param>
    /// <param name="userKey">The leader's user ID, or an empty string if no leader is to be set.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool TeamAccessSetTeamLeader(string sLoginString, string teamKey, string userKey, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            TeamAccess acc = master.CreateTeamAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // An empty userKey clears the leader, as the summary describes. The keys are passed
            // through unchecked, so any validation is left to SetTeamLeader.
            acc.SetTeamLeader(teamKey, userKey);
        }
        catch (MxException mx) {
            // This method has no return value other than the result flag, so false here means the
            // leader was not changed by this call, as far as SetTeamLeader reports through
            // MxException.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
    
    /// <summary>
    /// Gets the last quarter end date.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="ReturnValue">Out parameter containing the date.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool RightAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            RightAccess acc = master.CreateRightAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // This is the same query as GroupAccessGetLastQuarterEndDate, but it goes through a
            // RightAccess created from the same login string, so the result may reflect that
            // access object's permissions.
            ReturnValue = acc.GetLastQuarterEndDate();
        }
        catch (MxException mx) {
            // When this read fails, ReturnValue keeps the caller's input value.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
    
    /// <summary>
    /// Gets the description of the requested list.  Categories will not have a
    /// description, and will return an empty string.
    /// </summary>
    /// <param name="sLoginString">A Valraria login string, as returned from the logon methods in <see cref="ValrariaWebServiceUserData" />.</param>
    /// <param name="sFavoriteListKey">The ID of the desired list.</param>
    /// <param name="ReturnValue">Out parameter containing the desired description.</param>
    /// <param name="errMsg">Out parameter containing error message if operation fails.</param>
    /// <returns>True if operation succeeded and out parameters are valid, false if operation failed.</returns>
    [WebMethod]
    public bool FavoriteListAccessGetDescription(string sLoginString, string sFavoriteListKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bRet = true;
        errMsg = null;
        try {
            AddressBookMaster master = this.GetAddressBookMaster();
            FavoriteListAccess acc = master.CreateFavoriteListAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // For a category the summary says an empty string comes back with true, so an empty
            // ReturnValue does not mean failure.
            ReturnValue = acc.GetDescription(sFavoriteListKey);
        }
        catch (MxException mx) {
            // When this read fails, ReturnValue keeps the caller's input value.
            bRet = false;     
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return bRet;
    }
}
