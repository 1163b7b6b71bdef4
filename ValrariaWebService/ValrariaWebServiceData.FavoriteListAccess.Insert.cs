/*
 * Exposes two SOAP web methods that take objects from the caller and hand them to an access
 * object. Each access object is created per call from the address book master using the caller's
 * login string. FavoriteListAccessInsert builds a new favourite list from a type key, copies
 * selected request values into it and inserts it. It then overwrites the caller's ref object with
 * the inserted list's field metadata and values. ColumnSetupAccessSaveFiscalYearStartMonth saves a
 * fiscal year start month the same way. Both return false and fill an ErrorMessage when an
 * MxException is caught; other exception types are not caught here.
 */
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

/// <summary>
/// Valraria web service providing access to addressbook information.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Inserts a favourite list and echoes the stored state back through the ref parameter. Success
    /// returns true with errMsg null, and a caught MxException returns false with errMsg set.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessInsert(string sLoginString, ref FavoriteList pFavoriteList, string sKeyToSpecifyType, out ErrorMessage errMsg)
    {
        // Starts optimistic; only the MxException handler flips it. Because errMsg is an out
        // parameter, it is assigned null here so every path leaves it set.
        bool bSucceed = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster pABMaster = GetAddressBookMaster();
            // A fresh access object is bound to the login string on each call, so no access state
            // is shared between requests.
            Valraria.Data.FavoriteListAccess pFavoriteListAccess = pABMaster.CreateFavoriteListAccess(sLoginString);
            // Set before the access object is used for the insert further down.
            pFavoriteListAccess.PopulateFieldLabels = false;
            // The type key decides how the native list starts out. Its per-field Modifiable flags
            // gate which incoming values are accepted; the Modifiable flags the caller sends are
            // never consulted.
            Valraria.Data.FavoriteList pNativeFavoriteList = new Valraria.Data.FavoriteList(sKeyToSpecifyType);

            // Every field below follows one rule: skip the field entirely unless the native field
            // is modifiable. Value is copied only when non-null and non-empty; Tag is copied
            // unconditionally, even when null. Example: Owner.Value "" with Tag "t1" keeps the
            // native Owner value and sets its Tag to "t1".
            if (pNativeFavoriteList.Owner.Modifiable)
            {
                if (pFavoriteList.Owner.Value != null && pFavoriteList.Owner.Value != "")
                {
                    pNativeFavoriteList.Owner.Value = pFavoriteList.Owner.Value;
                }

                pNativeFavoriteList.Owner.Tag = pFavoriteList.Owner.Tag;
            }

            // Same gating as Owner. A blank ReadAccess value leaves the value the native list was
            // constructed with.
            if (pNativeFavoriteList.ReadAccess.Modifiable)
            {
                if (pFavoriteList.ReadAccess.Value != null && pFavoriteList.ReadAccess.Value != "")
                {
                    pNativeFavoriteList.ReadAccess.Value = pFavoriteList.ReadAccess.Value;
                }

                pNativeFavoriteList.ReadAccess.Tag = pFavoriteList.ReadAccess.Tag;
            }

            // Same gating. A null or empty Name from the caller never clears the native Name.
            if (pNativeFavoriteList.Name.Modifiable)
            {
                if (pFavoriteList.Name.Value != null && pFavoriteList.Name.Value != "")
                {
                    pNativeFavoriteList.Name.Value = pFavoriteList.Name.Value;
                }

                pNativeFavoriteList.Name.Tag = pFavoriteList.Name.Tag;
            }

            // Same gating applied to Creator.
            if (pNativeFavoriteList.Creator.Modifiable)
            {
                if (pFavoriteList.Creator.Value != null && pFavoriteList.Creator.Value != "")
                {
                    pNativeFavoriteList.Creator.Value = pFavoriteList.Creator.Value;
                }

                pNativeFavoriteList.Creator.Tag = pFavoriteList.Creator.Tag;
            }

            // CreationDate carries three string parts, each copied only when non-empty. They are
            // applied time, then date, then the combined Value, so a supplied Value is the last
            // one set.
            if (pNativeFavoriteList.CreationDate.Modifiable)
            {
                if (pFavoriteList.CreationDate.TimeValue != null && pFavoriteList.CreationDate.TimeValue != "")
                {
                    pNativeFavoriteList.CreationDate.TimeValue = pFavoriteList.CreationDate.TimeValue;
                }

                if (pFavoriteList.CreationDate.DateValue != null && pFavoriteList.CreationDate.DateValue != "")
                {
                    pNativeFavoriteList.CreationDate.DateValue = pFavoriteList.CreationDate.DateValue;
                }

                if (pFavoriteList.CreationDate.Value != null && pFavoriteList.CreationDate.Value != "")
                {
                    pNativeFavoriteList.CreationDate.Value = pFavoriteList.CreationDate.Value;
                }

                pNativeFavoriteList.CreationDate.Tag = pFavoriteList.CreationDate.Tag;
            }

            // Same gating applied to AssociatedColumnSetup.
            if (pNativeFavoriteList.AssociatedColumnSetup.Modifiable)
            {
                if (pFavoriteList.AssociatedColumnSetup.Value != null && pFavoriteList.AssociatedColumnSetup.Value != "")
                {
                    pNativeFavoriteList.AssociatedColumnSetup.Value = pFavoriteList.AssociatedColumnSetup.Value;
                }

                pNativeFavoriteList.AssociatedColumnSetup.Tag = pFavoriteList.AssociatedColumnSetup.Tag;
            }

            // Unlike the fields above, this has no Modifiable check. Only the null or empty test
            // decides whether the caller's value replaces the native one.
            if (pFavoriteList.OwnerAddressBook != null && pFavoriteList.OwnerAddressBook != "")
            {
                pNativeFavoriteList.OwnerAddressBook = pFavoriteList.OwnerAddressBook;
            }

            // If Insert throws an MxException, control jumps to the catch before any copy-back
            // runs. Up to here pFavoriteList has only been read, so the caller gets its own object
            // back unchanged.
            pFavoriteListAccess.Insert(pNativeFavoriteList);
            // From here every property of each field is overwritten from the native list,
            // including Value. Values the caller sent come back as the native list holds them
            // after the insert, and blank inputs come back as the native defaults.
            pFavoriteList.Owner.MustBeUserOrGroupKey = pNativeFavoriteList.Owner.MustBeUserOrGroupKey;
            pFavoriteList.Owner.MustBeUserKey = pNativeFavoriteList.Owner.MustBeUserKey;
            pFavoriteList.Owner.MaximumCharacters = pNativeFavoriteList.Owner.MaximumCharacters;
            pFavoriteList.Owner.MinimumCharacters = pNativeFavoriteList.Owner.MinimumCharacters;
            pFavoriteList.Owner.Value = pNativeFavoriteList.Owner.Value;
            pFavoriteList.Owner.Key = pNativeFavoriteList.Owner.Key;
            pFavoriteList.Owner.OptionListDefined = pNativeFavoriteList.Owner.OptionListDefined;
            pFavoriteList.Owner.OptionListExclusive = pNativeFavoriteList.Owner.OptionListExclusive;
            pFavoriteList.Owner.Mandatory = pNativeFavoriteList.Owner.Mandatory;
            pFavoriteList.Owner.OptionListId = pNativeFavoriteList.Owner.OptionListId;
            pFavoriteList.Owner.ResourceId = pNativeFavoriteList.Owner.ResourceId;
            pFavoriteList.Owner.Modifiable = pNativeFavoriteList.Owner.Modifiable;
            pFavoriteList.Owner.FieldLabel = pNativeFavoriteList.Owner.FieldLabel;
            pFavoriteList.Owner.FieldName = pNativeFavoriteList.Owner.FieldName;
            pFavoriteList.Owner.Tag = pNativeFavoriteList.Owner.Tag;
            // Same full copy-back for ReadAccess.
            pFavoriteList.ReadAccess.MustBeUserOrGroupKey = pNativeFavoriteList.ReadAccess.MustBeUserOrGroupKey;
            pFavoriteList.ReadAccess.MustBeUserKey = pNativeFavoriteList.ReadAccess.MustBeUserKey;
            pFavoriteList.ReadAccess.MaximumCharacters = pNativeFavoriteList.ReadAccess.MaximumCharacters;
            pFavoriteList.ReadAccess.MinimumCharacters = pNativeFavoriteList.ReadAccess.MinimumCharacters;
            pFavoriteList.ReadAccess.Value = pNativeFavoriteList.ReadAccess.Value;
            pFavoriteList.ReadAccess.Key = pNativeFavoriteList.ReadAccess.Key;
            pFavoriteList.ReadAccess.OptionListDefined = pNativeFavoriteList.ReadAccess.OptionListDefined;
            pFavoriteList.ReadAccess.OptionListExclusive = pNativeFavoriteList.ReadAccess.OptionListExclusive;
            pFavoriteList.ReadAccess.Mandatory = pNativeFavoriteList.ReadAccess.Mandatory;
            pFavoriteList.ReadAccess.OptionListId = pNativeFavoriteList.ReadAccess.OptionListId;
            pFavoriteList.ReadAccess.ResourceId = pNativeFavoriteList.ReadAccess.ResourceId;
            pFavoriteList.ReadAccess.Modifiable = pNativeFavoriteList.ReadAccess.Modifiable;
            pFavoriteList.ReadAccess.FieldLabel = pNativeFavoriteList.ReadAccess.FieldLabel;
            pFavoriteList.ReadAccess.FieldName = pNativeFavoriteList.ReadAccess.FieldName;
            pFavoriteList.ReadAccess.Tag = pNativeFavoriteList.ReadAccess.Tag;
            // Same full copy-back for Name.
            pFavoriteList.Name.MustBeUserOrGroupKey = pNativeFavoriteList.Name.MustBeUserOrGroupKey;
            pFavoriteList.Name.MustBeUserKey = pNativeFavoriteList.Name.MustBeUserKey;
            pFavoriteList.Name.MaximumCharacters = pNativeFavoriteList.Name.MaximumCharacters;
            pFavoriteList.Name.MinimumCharacters = pNativeFavoriteList.Name.MinimumCharacters;
            pFavoriteList.Name.Value = pNativeFavoriteList.Name.Value;
            pFavoriteList.Name.Key = pNativeFavoriteList.Name.Key;
            pFavoriteList.Name.OptionListDefined = pNativeFavoriteList.Name.OptionListDefined;
            pFavoriteList.Name.OptionListExclusive = pNativeFavoriteList.Name.OptionListExclusive;
            pFavoriteList.Name.Mandatory = pNativeFavoriteList.Name.Mandatory;
            pFavoriteList.Name.OptionListId = pNativeFavoriteList.Name.OptionListId;
            pFavoriteList.Name.ResourceId = pNativeFavoriteList.Name.ResourceId;
            pFavoriteList.Name.Modifiable = pNativeFavoriteList.Name.Modifiable;
            pFavoriteList.Name.FieldLabel = pNativeFavoriteList.Name.FieldLabel;
            pFavoriteList.Name.FieldName = pNativeFavoriteList.Name.FieldName;
            pFavoriteList.Name.Tag = pNativeFavoriteList.Name.Tag;
            // Same full copy-back for Creator.
            pFavoriteList.Creator.MustBeUserOrGroupKey = pNativeFavoriteList.Creator.MustBeUserOrGroupKey;
            pFavoriteList.Creator.MustBeUserKey = pNativeFavoriteList.Creator.MustBeUserKey;
            pFavoriteList.Creator.MaximumCharacters = pNativeFavoriteList.Creator.MaximumCharacters;
            pFavoriteList.Creator.MinimumCharacters = pNativeFavoriteList.Creator.MinimumCharacters;
            pFavoriteList.Creator.Value = pNativeFavoriteList.Creator.Value;
            pFavoriteList.Creator.Key = pNativeFavoriteList.Creator.Key;
            pFavoriteList.Creator.OptionListDefined = pNativeFavoriteList.Creator.OptionListDefined;
            pFavoriteList.Creator.OptionListExclusive = pNativeFavoriteList.Creator.OptionListExclusive;
            pFavoriteList.Creator.Mandatory = pNativeFavoriteList.Creator.Mandatory;
            pFavoriteList.Creator.OptionListId = pNativeFavoriteList.Creator.OptionListId;
            pFavoriteList.Creator.ResourceId = pNativeFavoriteList.Creator.ResourceId;
            pFavoriteList.Creator.Modifiable = pNativeFavoriteList.Creator.Modifiable;
            pFavoriteList.Creator.FieldLabel = pNativeFavoriteList.Creator.FieldLabel;
            pFavoriteList.Creator.FieldName = pNativeFavoriteList.Creator.FieldName;
            pFavoriteList.Creator.Tag = pNativeFavoriteList.Creator.Tag;
            // CreationDate has a different property set: NullPossible and pattern strings instead
            // of the key-kind and length limits.
            pFavoriteList.CreationDate.NullPossible = pNativeFavoriteList.CreationDate.NullPossible;
            pFavoriteList.CreationDate.TimeValue = pNativeFavoriteList.CreationDate.TimeValue;
            pFavoriteList.CreationDate.DateValue = pNativeFavoriteList.CreationDate.DateValue;
            pFavoriteList.CreationDate.Value = pNativeFavoriteList.CreationDate.Value;
            // The three patterns are read from static MxDateTime members, not from the native
            // list. They therefore describe the date format in general rather than anything stored
            // on this list.
            pFavoriteList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pFavoriteList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pFavoriteList.CreationDate.Key = pNativeFavoriteList.CreationDate.Key;
            pFavoriteList.CreationDate.OptionListDefined = pNativeFavoriteList.CreationDate.OptionListDefined;
            pFavoriteList.CreationDate.OptionListExclusive = pNativeFavoriteList.CreationDate.OptionListExclusive;
            pFavoriteList.CreationDate.Mandatory = pNativeFavoriteList.CreationDate.Mandatory;
            pFavoriteList.CreationDate.OptionListId = pNativeFavoriteList.CreationDate.OptionListId;
            pFavoriteList.CreationDate.ResourceId = pNativeFavoriteList.CreationDate.ResourceId;
            pFavoriteList.CreationDate.Modifiable = pNativeFavoriteList.CreationDate.Modifiable;
            pFavoriteList.CreationDate.FieldLabel = pNativeFavoriteList.CreationDate.FieldLabel;
            pFavoriteList.CreationDate.FieldName = pNativeFavoriteList.CreationDate.FieldName;
            pFavoriteList.CreationDate.Tag = pNativeFavoriteList.CreationDate.Tag;
            pFavoriteList.AssociatedColumnSetup.MustBeUserOrGroupKey = pNativeFavoriteList.AssociatedColumnSetup.MustBeUserOrGroupKey;
            pFavoriteList.AssociatedColumnSetup.MustBeUserKey = pNativeFavoriteList.AssociatedColumnSetup.MustBeUserKey;
            pFavoriteList.AssociatedColumnSetup.MaximumCharacters = pNativeFavoriteList.AssociatedColumnSetup.MaximumCharacters;
            pFavoriteList.AssociatedColumnSetup.MinimumCharacters = pNativeFavoriteList.AssociatedColumnSetup.MinimumCharacters;
            pFavoriteList.AssociatedColumnSetup.Value = pNativeFavoriteList.AssociatedColumnSetup.Value;
            pFavoriteList.AssociatedColumnSetup.Key = pNativeFavoriteList.AssociatedColumnSetup.Key;
            pFavoriteList.AssociatedColumnSetup.OptionListDefined = pNativeFavoriteList.AssociatedColumnSetup.OptionListDefined;
            pFavoriteList.AssociatedColumnSetup.OptionListExclusive = pNativeFavoriteList.AssociatedColumnSetup.OptionListExclusive;
            pFavoriteList.AssociatedColumnSetup.Mandatory = pNativeFavoriteList.AssociatedColumnSetup.Mandatory;
            pFavoriteList.AssociatedColumnSetup.OptionListId = pNativeFavoriteList.AssociatedColumnSetup.OptionListId;
            pFavoriteList.AssociatedColumnSetup.ResourceId = pNativeFavoriteList.AssociatedColumnSetup.ResourceId;
            pFavoriteList.AssociatedColumnSetup.Modifiable = pNativeFavoriteList.AssociatedColumnSetup.Modifiable;
            pFavoriteList.AssociatedColumnSetup.FieldLabel = pNativeFavoriteList.AssociatedColumnSetup.FieldLabel;
            pFavoriteList.AssociatedColumnSetup.FieldName = pNativeFavoriteList.AssociatedColumnSetup.FieldName;
            pFavoriteList.AssociatedColumnSetup.Tag = pNativeFavoriteList.AssociatedColumnSetup.Tag;
            // List-level properties are copied last. They include DisplayName and
            // AssociatedColumnSetupName, which the request side never set.
            pFavoriteList.AssociatedColumnSetupName = pNativeFavoriteList.AssociatedColumnSetupName;
            pFavoriteList.DisplayName = pNativeFavoriteList.DisplayName;
            pFavoriteList.OwnerAddressBook = pNativeFavoriteList.OwnerAddressBook;
            // The key is read after Insert. It gives the caller the key of the newly inserted
            // list.
            pFavoriteList.Key = pNativeFavoriteList.Key;
        }
        catch (Valraria.Data.MxException pMxException)
        {
            // Only MxException is translated; any other exception propagates out of the web
            // method. The ref list is left as it was when the exception occurred.
            bSucceed = false;
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are copied from the exception into the Detail and
            // Message members.
            errMsg.Detail = pMxException.ErrorDetail;
            errMsg.Message = pMxException.ErrorMessage;
        }

        // true only if every step completed; false only after an MxException was caught.
        return bSucceed;
    }

    /// <summary>
    /// Saves the fiscal year start month through a column setup access object bound to the login
    /// string. It reports success with the same bool and ErrorMessage contract as the insert method
    /// above.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        // Same pattern: errMsg is null on success and is set only in the MxException handler.
        bool bSucceed = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster pABMaster = GetAddressBookMaster();
            // A new column setup access object is created for this login on each call.
            Valraria.Data.ColumnSetupAccess pColumnSetupAccess = pABMaster.CreateColumnSetupAccess(sLoginString);
            // Turned off before the save, matching the insert method's setup.
            pColumnSetupAccess.PopulateFieldLabels = false;
            // The caller's value is held in a Valraria.Data.FiscalYearStartMonth local, and that
            // local is what gets saved.
            Valraria.Data.FiscalYearStartMonth native = startMonth;
            pColumnSetupAccess.SaveFiscalYearStartMonth(native);
            // Assigning back hands the caller, through the ref parameter, whatever the local
            // refers to after the save. If the save throws, this line is skipped and startMonth is
            // left as passed in.
            startMonth = native;
        }
        catch (Valraria.Data.MxException pMxException)
        {
            // Only MxException is caught here too; other exceptions leave the method uncaught.
            bSucceed = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = pMxException.ErrorDetail;
            errMsg.Message = pMxException.ErrorMessage;
        }

        // Returns true unless the save raised an MxException.
        return bSucceed;
    }
}
