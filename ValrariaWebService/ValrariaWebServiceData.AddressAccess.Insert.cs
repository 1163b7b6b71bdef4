/*
 * Web methods that each run one address-book data operation for the user identified by a login
 * string, converting the library's MxException into a false return plus an ErrorMessage rather
 * than a SOAP fault. Every method follows the same sequence: assume success, get the address book
 * master, create the matching access object for the login, turn off field-label population, call
 * the operation, then copy results into ref or out parameters. Only MxException is caught, so any
 * other exception escapes the web method. Address insertion is the largest case: it merges client
 * values into a server-built Address, inserts it, then mirrors every field property back to the
 * caller.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Inserts an address under sParentKey and returns the resulting record through the ref
    /// pAddress. Returns true when Insert completes. Returns false with errMsg filled when the data
    /// layer raises MxException; in that case none of the copy-back runs, so pAddress keeps the
    /// values the caller sent.
    /// </summary>
    [WebMethod()]
    public bool AddressAccessInsert(string sLoginString, ref Address pAddress, string sParentKey, out ErrorMessage errMsg)
    {
        // errMsg must be assigned on every path because it is an out parameter, so success leaves
        // it null and callers test for null to detect no error.
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressbookmaster = GetAddressBookMaster();
            // A fresh access object is created on every call from the caller's login string, so
            // nothing is shared between requests except whatever GetAddressBookMaster returns.
            Valraria.Data.AddressAccess access = addressbookmaster.CreateAddressAccess(sLoginString);
            // This is set before Insert so the flag is in effect for the operation. The FieldLabel
            // values copied back later are whatever parameters holds afterwards.
            access.PopulateFieldLabels = false;
            // The record is built on the server from the parent key rather than taken from the
            // client. Each field's Modifiable flag on this new object, not on the client's copy,
            // decides which client values are accepted.
            Valraria.Data.Address parameters = new Valraria.Data.Address(sParentKey);
            // A field marked not modifiable ignores both the client's Value and Tag and keeps what
            // the constructor gave it. The same guard is repeated for each of the seven fields
            // below.
            if (parameters.Description.Modifiable)
            {
                // A null or empty client value does not overwrite the constructed value. For
                // example, if the client sends City as "", parameters.City.Value stays at its
                // constructed value, and that value is what the caller sees after the copy-back.
                if (pAddress.Description.Value != null && pAddress.Description.Value != "")
                    parameters.Description.Value = pAddress.Description.Value;
                // Tag is copied whenever the field is modifiable, even if the client's Value was
                // blank and skipped, so a null client Tag replaces the constructed one.
                parameters.Description.Tag = pAddress.Description.Tag;
            }
            if (parameters.AddressLine1.Modifiable)
            {
                if (pAddress.AddressLine1.Value != null && pAddress.AddressLine1.Value != "")
                    parameters.AddressLine1.Value = pAddress.AddressLine1.Value;
                parameters.AddressLine1.Tag = pAddress.AddressLine1.Tag;
            }
            if (parameters.AddressLine2.Modifiable)
            {
                if (pAddress.AddressLine2.Value != null && pAddress.AddressLine2.Value != "")
                    parameters.AddressLine2.Value = pAddress.AddressLine2.Value;
                parameters.AddressLine2.Tag = pAddress.AddressLine2.Tag;
            }
            if (parameters.City.Modifiable)
            {
                if (pAddress.City.Value != null && pAddress.City.Value != "")
                    parameters.City.Value = pAddress.City.Value;
                parameters.City.Tag = pAddress.City.Tag;
            }
            if (parameters.StateProvince.Modifiable)
            {
                if (pAddress.StateProvince.Value != null && pAddress.StateProvince.Value != "")
                    parameters.StateProvince.Value = pAddress.StateProvince.Value;
                parameters.StateProvince.Tag = pAddress.StateProvince.Tag;
            }
            if (parameters.ZipCode.Modifiable)
            {
                if (pAddress.ZipCode.Value != null && pAddress.ZipCode.Value != "")
                    parameters.ZipCode.Value = pAddress.ZipCode.Value;
                parameters.ZipCode.Tag = pAddress.ZipCode.Tag;
            }
            if (parameters.Country.Modifiable)
            {
                if (pAddress.Country.Value != null && pAddress.Country.Value != "")
                    parameters.Country.Value = pAddress.Country.Value;
                parameters.Country.Tag = pAddress.Country.Tag;
            }
            // OwnerAddressBook has no Modifiable guard. Only a null or empty value is skipped,
            // which leaves the constructed owner in place.
            if (pAddress.OwnerAddressBook != null && pAddress.OwnerAddressBook != "")
                parameters.OwnerAddressBook = pAddress.OwnerAddressBook;
            // All merging must finish before this call, because Insert sees only what parameters
            // holds at this point. If it throws MxException, control jumps to the catch and every
            // assignment below is skipped.
            access.Insert(parameters);
            // From here on, every property of each field is copied from parameters into pAddress,
            // field by field. The caller therefore receives the post-insert state, including
            // Value, Key, length limits, option-list settings, Mandatory and Modifiable, rather
            // than its own input.
            pAddress.Description.MustBeUserOrGroupKey = parameters.Description.MustBeUserOrGroupKey;
            pAddress.Description.MustBeUserKey = parameters.Description.MustBeUserKey;
            pAddress.Description.MaximumCharacters = parameters.Description.MaximumCharacters;
            pAddress.Description.MinimumCharacters = parameters.Description.MinimumCharacters;
            // This overwrites the client's Value. A field the client left blank or could not
            // modify comes back with the server-side value instead of the client's value.
            pAddress.Description.Value = parameters.Description.Value;
            pAddress.Description.Key = parameters.Description.Key;
            pAddress.Description.OptionListDefined = parameters.Description.OptionListDefined;
            pAddress.Description.OptionListExclusive = parameters.Description.OptionListExclusive;
            pAddress.Description.Mandatory = parameters.Description.Mandatory;
            pAddress.Description.OptionListId = parameters.Description.OptionListId;
            pAddress.Description.ResourceId = parameters.Description.ResourceId;
            pAddress.Description.Modifiable = parameters.Description.Modifiable;
            pAddress.Description.FieldLabel = parameters.Description.FieldLabel;
            pAddress.Description.FieldName = parameters.Description.FieldName;
            pAddress.Description.Tag = parameters.Description.Tag;
            pAddress.AddressLine1.MustBeUserOrGroupKey = parameters.AddressLine1.MustBeUserOrGroupKey;
            pAddress.AddressLine1.MustBeUserKey = parameters.AddressLine1.MustBeUserKey;
            pAddress.AddressLine1.MaximumCharacters = parameters.AddressLine1.MaximumCharacters;
            pAddress.AddressLine1.MinimumCharacters = parameters.AddressLine1.MinimumCharacters;
            pAddress.AddressLine1.Value = parameters.AddressLine1.Value;
            pAddress.AddressLine1.Key = parameters.AddressLine1.Key;
            pAddress.AddressLine1.OptionListDefined = parameters.AddressLine1.OptionListDefined;
            pAddress.AddressLine1.OptionListExclusive = parameters.AddressLine1.OptionListExclusive;
            pAddress.AddressLine1.Mandatory = parameters.AddressLine1.Mandatory;
            pAddress.AddressLine1.OptionListId = parameters.AddressLine1.OptionListId;
            pAddress.AddressLine1.ResourceId = parameters.AddressLine1.ResourceId;
            pAddress.AddressLine1.Modifiable = parameters.AddressLine1.Modifiable;
            pAddress.AddressLine1.FieldLabel = parameters.AddressLine1.FieldLabel;
            pAddress.AddressLine1.FieldName = parameters.AddressLine1.FieldName;
            pAddress.AddressLine1.Tag = parameters.AddressLine1.Tag;
            pAddress.AddressLine2.MustBeUserOrGroupKey = parameters.AddressLine2.MustBeUserOrGroupKey;
            pAddress.AddressLine2.MustBeUserKey = parameters.AddressLine2.MustBeUserKey;
            pAddress.AddressLine2.MaximumCharacters = parameters.AddressLine2.MaximumCharacters;
            pAddress.AddressLine2.MinimumCharacters = parameters.AddressLine2.MinimumCharacters;
            pAddress.AddressLine2.Value = parameters.AddressLine2.Value;
            pAddress.AddressLine2.Key = parameters.AddressLine2.Key;
            pAddress.AddressLine2.OptionListDefined = parameters.AddressLine2.OptionListDefined;
            pAddress.AddressLine2.OptionListExclusive = parameters.AddressLine2.OptionListExclusive;
            pAddress.AddressLine2.Mandatory = parameters.AddressLine2.Mandatory;
            pAddress.AddressLine2.OptionListId = parameters.AddressLine2.OptionListId;
            pAddress.AddressLine2.ResourceId = parameters.AddressLine2.ResourceId;
            pAddress.AddressLine2.Modifiable = parameters.AddressLine2.Modifiable;
            pAddress.AddressLine2.FieldLabel = parameters.AddressLine2.FieldLabel;
            pAddress.AddressLine2.FieldName = parameters.AddressLine2.FieldName;
            pAddress.AddressLine2.Tag = parameters.AddressLine2.Tag;
            pAddress.City.MustBeUserOrGroupKey = parameters.City.MustBeUserOrGroupKey;
            pAddress.City.MustBeUserKey = parameters.City.MustBeUserKey;
            pAddress.City.MaximumCharacters = parameters.City.MaximumCharacters;
            pAddress.City.MinimumCharacters = parameters.City.MinimumCharacters;
            pAddress.City.Value = parameters.City.Value;
            pAddress.City.Key = parameters.City.Key;
            pAddress.City.OptionListDefined = parameters.City.OptionListDefined;
            pAddress.City.OptionListExclusive = parameters.City.OptionListExclusive;
            pAddress.City.Mandatory = parameters.City.Mandatory;
            pAddress.City.OptionListId = parameters.City.OptionListId;
            pAddress.City.ResourceId = parameters.City.ResourceId;
            pAddress.City.Modifiable = parameters.City.Modifiable;
            pAddress.City.FieldLabel = parameters.City.FieldLabel;
            pAddress.City.FieldName = parameters.City.FieldName;
            pAddress.City.Tag = parameters.City.Tag;
            pAddress.StateProvince.MustBeUserOrGroupKey = parameters.StateProvince.MustBeUserOrGroupKey;
            pAddress.StateProvince.MustBeUserKey = parameters.StateProvince.MustBeUserKey;
            pAddress.StateProvince.MaximumCharacters = parameters.StateProvince.MaximumCharacters;
            pAddress.StateProvince.MinimumCharacters = parameters.StateProvince.MinimumCharacters;
            pAddress.StateProvince.Value = parameters.StateProvince.Value;
            pAddress.StateProvince.Key = parameters.StateProvince.Key;
            pAddress.StateProvince.OptionListDefined = parameters.StateProvince.OptionListDefined;
            pAddress.StateProvince.OptionListExclusive = parameters.StateProvince.OptionListExclusive;
            pAddress.StateProvince.Mandatory = parameters.StateProvince.Mandatory;
            pAddress.StateProvince.OptionListId = parameters.StateProvince.OptionListId;
            pAddress.StateProvince.ResourceId = parameters.StateProvince.ResourceId;
            pAddress.StateProvince.Modifiable = parameters.StateProvince.Modifiable;
            pAddress.StateProvince.FieldLabel = parameters.StateProvince.FieldLabel;
            pAddress.StateProvince.FieldName = parameters.StateProvince.FieldName;
            pAddress.StateProvince.Tag = parameters.StateProvince.Tag;
            pAddress.ZipCode.MustBeUserOrGroupKey = parameters.ZipCode.MustBeUserOrGroupKey;
            pAddress.ZipCode.MustBeUserKey = parameters.ZipCode.MustBeUserKey;
            pAddress.ZipCode.MaximumCharacters = parameters.ZipCode.MaximumCharacters;
            pAddress.ZipCode.MinimumCharacters = parameters.ZipCode.MinimumCharacters;
            pAddress.ZipCode.Value = parameters.ZipCode.Value;
            pAddress.ZipCode.Key = parameters.ZipCode.Key;
            pAddress.ZipCode.OptionListDefined = parameters.ZipCode.OptionListDefined;
            pAddress.ZipCode.OptionListExclusive = parameters.ZipCode.OptionListExclusive;
            pAddress.ZipCode.Mandatory = parameters.ZipCode.Mandatory;
            pAddress.ZipCode.OptionListId = parameters.ZipCode.OptionListId;
            pAddress.ZipCode.ResourceId = parameters.ZipCode.ResourceId;
            pAddress.ZipCode.Modifiable = parameters.ZipCode.Modifiable;
            pAddress.ZipCode.FieldLabel = parameters.ZipCode.FieldLabel;
            pAddress.ZipCode.FieldName = parameters.ZipCode.FieldName;
            pAddress.ZipCode.Tag = parameters.ZipCode.Tag;
            pAddress.Country.MustBeUserOrGroupKey = parameters.Country.MustBeUserOrGroupKey;
            pAddress.Country.MustBeUserKey = parameters.Country.MustBeUserKey;
            pAddress.Country.MaximumCharacters = parameters.Country.MaximumCharacters;
            pAddress.Country.MinimumCharacters = parameters.Country.MinimumCharacters;
            pAddress.Country.Value = parameters.Country.Value;
            pAddress.Country.Key = parameters.Country.Key;
            pAddress.Country.OptionListDefined = parameters.Country.OptionListDefined;
            pAddress.Country.OptionListExclusive = parameters.Country.OptionListExclusive;
            pAddress.Country.Mandatory = parameters.Country.Mandatory;
            pAddress.Country.OptionListId = parameters.Country.OptionListId;
            pAddress.Country.ResourceId = parameters.Country.ResourceId;
            pAddress.Country.Modifiable = parameters.Country.Modifiable;
            pAddress.Country.FieldLabel = parameters.Country.FieldLabel;
            pAddress.Country.FieldName = parameters.Country.FieldName;
            pAddress.Country.Tag = parameters.Country.Tag;
            // The record-level OwnerAddressBook and Key come last. These let the caller learn the
            // owner and key that parameters holds after Insert without a separate lookup.
            pAddress.OwnerAddressBook = parameters.OwnerAddressBook;
            pAddress.Key = parameters.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // Only the data layer's MxException is turned into a result. Its ErrorDetail and
            // ErrorMessage map onto Detail and Message.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True only if every step in the try block finished without MxException.
        return success;
    }

    /// <summary>
    /// Looks up a month name through a TerritoryAccess object. The name comes back in ReturnValue,
    /// and month is returned through its ref parameter after the call.
    /// </summary>
    [WebMethod()]
    public bool TerritoryAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressbookmaster = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess access = addressbookmaster.CreateTerritoryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The ref argument is read into a local so the access call can use it, then written
            // back afterwards.
            Valraria.Data.FiscalYearStartMonth parameter = month;
            // ReturnValue is assigned only when GetMonthName returns normally. On MxException the
            // ref string keeps whatever the caller passed in.
            ReturnValue = access.GetMonthName(parameter);
            // Writing parameter back into month means the caller receives whatever the local holds
            // after GetMonthName. This happens only on success.
            month = parameter;
        }
        catch (Valraria.Data.MxException e)
        {
            // Same error mapping as the other methods: false result, new ErrorMessage with the
            // exception's detail and message.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the string from UdfAccess.GetNextQuarterEndDate in ReturnValue. It takes no input
    /// beyond the login string.
    /// </summary>
    [WebMethod()]
    public bool UdfAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressbookmaster = GetAddressBookMaster();
            Valraria.Data.UdfAccess access = addressbookmaster.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Whatever format the access layer uses for the date string is passed through
            // unchanged. On MxException, ReturnValue keeps the caller's original value.
            ReturnValue = access.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException e)
        {
            // As elsewhere, only MxException reaches here. Other exceptions from creating or
            // calling the UdfAccess object propagate to the web service runtime.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Same month-name lookup as TerritoryAccessGetMonthName, but performed through a CustomAccess
    /// object. Both share the same parameters and the same write-back of month.
    /// </summary>
    [WebMethod()]
    public bool CustomAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressbookmaster = GetAddressBookMaster();
            Valraria.Data.CustomAccess access = addressbookmaster.CreateCustomAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Copying into a local and back mirrors the territory version, so month returns to the
            // caller only after a successful call.
            Valraria.Data.FiscalYearStartMonth parameter = month;
            ReturnValue = access.GetMonthName(parameter);
            month = parameter;
        }
        catch (Valraria.Data.MxException e)
        {
            // On failure, month and ReturnValue are left as the caller sent them, because both
            // write-backs sit inside the try block.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }
}
