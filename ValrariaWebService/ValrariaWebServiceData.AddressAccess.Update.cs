/*
 * Updates an address record on behalf of a web service client and sends the result back to that
 * client. The client's address is copied onto a new data-layer Address object, but only into
 * fields that the new object marks as modifiable. An access object created from the login string
 * then updates that object. Afterwards every field's value and metadata, along with the owner and
 * key, are copied back into the caller's ref parameter. An MxException becomes a false return with
 * a filled ErrorMessage, and any other exception propagates to the caller.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns true with errMsg left null on success. Because pAddress is passed by ref, the
    /// copy-back at the end is how the client sees the post-update state, including server-side
    /// metadata such as MaximumCharacters or Mandatory.
    /// </summary>
    [WebMethod]
    public bool AddressAccessUpdate(string sLoginString, ref Address pAddress, 
        out ErrorMessage errMsg)
    {
        // The result is assumed successful unless the catch block below flips it, and errMsg must
        // be assigned on every path because it is an out parameter.
        bool retVal = true;
        errMsg = null;
        try
        {
            // The master is used here only to create the access object for this login string, and
            // it is fetched again on each call.
            AddressBookMaster objABMaster = GetAddressBookMaster();

            AddressAccess objAccess = objABMaster.CreateAddressAccess(sLoginString);
            // The access object is configured before Update is called, so the setting is in place
            // when that call runs.
            objAccess.PopulateFieldLabels = false;
            // A fresh, unloaded Address is built, so every Modifiable flag tested below comes from
            // this object's own defaults, not from anything the client sent.
            Valraria.Data.Address objAddress = new Valraria.Data.Address();
            // The key is applied only when it is non-null and non-empty. For example, a Key of ""
            // skips ResetKey and leaves objAddress with whatever key it starts with.
            if (pAddress.Key != null && pAddress.Key.Length > 0)
            {
                objAddress.ResetKey(pAddress.Key);
            }
            // The gate reads objAddress.Description.Modifiable, and the client's own Modifiable
            // flag is never read. A field the server treats as read-only therefore keeps its
            // default no matter what the client sends.
            if (objAddress.Description.Modifiable == true)
            {
                // A null Value means "leave as is" and keeps the object's default. Tag, by
                // contrast, is copied even when it is null, so a client sending Value "Home" and
                // Tag null ends with Value "Home" and Tag null.
                if (null != pAddress.Description.Value)
                {
                    objAddress.Description.Value = pAddress.Description.Value;
                }
                objAddress.Description.Tag = pAddress.Description.Tag;
            }
            // The same pattern is repeated for each remaining field: skip the whole field unless
            // it is modifiable, copy Value only if it is non-null, and copy Tag unconditionally.
            if (objAddress.AddressLine1.Modifiable == true)
            {
                if (null != pAddress.AddressLine1.Value)
                {
                    objAddress.AddressLine1.Value = pAddress.AddressLine1.Value;
                }
                objAddress.AddressLine1.Tag = pAddress.AddressLine1.Tag;
            }
            if (objAddress.AddressLine2.Modifiable == true)
            {
                if (null != pAddress.AddressLine2.Value)
                {
                    objAddress.AddressLine2.Value = pAddress.AddressLine2.Value;
                }
                objAddress.AddressLine2.Tag = pAddress.AddressLine2.Tag;
            }
            if (objAddress.City.Modifiable == true)
            {
                if (null != pAddress.City.Value)
                {
                    objAddress.City.Value = pAddress.City.Value;
                }
                objAddress.City.Tag = pAddress.City.Tag;
            }
            if (objAddress.StateProvince.Modifiable == true)
            {
                if (null != pAddress.StateProvince.Value)
                {
                    objAddress.StateProvince.Value = pAddress.StateProvince.Value;
                }
                objAddress.StateProvince.Tag = pAddress.StateProvince.Tag;
            }
            if (objAddress.ZipCode.Modifiable == true)
            {
                if (null != pAddress.ZipCode.Value)
                {
                    objAddress.ZipCode.Value = pAddress.ZipCode.Value;
                }
                objAddress.ZipCode.Tag = pAddress.ZipCode.Tag;
            }
            // Country is the last of the seven fields handled this way. Adding a field to Address
            // requires adding a block here and a matching copy-back group after Update.
            if (objAddress.Country.Modifiable == true)
            {
                if (null != pAddress.Country.Value)
                {
                    objAddress.Country.Value = pAddress.Country.Value;
                }
                objAddress.Country.Tag = pAddress.Country.Tag;
            }
            // The owner is only overwritten when the client supplies one. A null keeps the
            // object's default owner, which is then returned to the client in the copy-back.
            if (null != pAddress.OwnerAddressBook)
            {
                objAddress.OwnerAddressBook = pAddress.OwnerAddressBook;
            }
            // This is the only call that acts on the stored address. If it throws MxException,
            // nothing has been written to pAddress yet, so the caller's ref argument keeps exactly
            // what it sent.
            objAccess.Update(objAddress);
            // Copy-back begins here. For each of the seven fields, fifteen properties are
            // overwritten from objAddress, including Value, so the client sees the object's values
            // after Update rather than its own input. A field that was read-only or sent with a
            // null Value comes back holding the object's value, not the client's.
            pAddress.Description.Modifiable = objAddress.Description.Modifiable;
            pAddress.Description.MustBeUserOrGroupKey = objAddress.Description.MustBeUserOrGroupKey;
            pAddress.Description.MustBeUserKey = objAddress.Description.MustBeUserKey;
            pAddress.Description.MaximumCharacters = objAddress.Description.MaximumCharacters;
            pAddress.Description.MinimumCharacters = objAddress.Description.MinimumCharacters;
            pAddress.Description.Value = objAddress.Description.Value;
            pAddress.Description.Key = objAddress.Description.Key;
            pAddress.Description.OptionListDefined = objAddress.Description.OptionListDefined;
            pAddress.Description.OptionListExclusive = objAddress.Description.OptionListExclusive;
            pAddress.Description.Mandatory = objAddress.Description.Mandatory;
            pAddress.Description.OptionListId = objAddress.Description.OptionListId;
            pAddress.Description.ResourceId = objAddress.Description.ResourceId;
            pAddress.Description.FieldLabel = objAddress.Description.FieldLabel;
            pAddress.Description.FieldName = objAddress.Description.FieldName;
            pAddress.Description.Tag = objAddress.Description.Tag;
            pAddress.AddressLine1.Modifiable = objAddress.AddressLine1.Modifiable;
            pAddress.AddressLine1.MustBeUserOrGroupKey = objAddress.AddressLine1.MustBeUserOrGroupKey;
            pAddress.AddressLine1.MustBeUserKey = objAddress.AddressLine1.MustBeUserKey;
            pAddress.AddressLine1.MaximumCharacters = objAddress.AddressLine1.MaximumCharacters;
            pAddress.AddressLine1.MinimumCharacters = objAddress.AddressLine1.MinimumCharacters;
            pAddress.AddressLine1.Value = objAddress.AddressLine1.Value;
            pAddress.AddressLine1.Key = objAddress.AddressLine1.Key;
            pAddress.AddressLine1.OptionListDefined = objAddress.AddressLine1.OptionListDefined;
            pAddress.AddressLine1.OptionListExclusive = objAddress.AddressLine1.OptionListExclusive;
            pAddress.AddressLine1.Mandatory = objAddress.AddressLine1.Mandatory;
            pAddress.AddressLine1.OptionListId = objAddress.AddressLine1.OptionListId;
            pAddress.AddressLine1.ResourceId = objAddress.AddressLine1.ResourceId;
            pAddress.AddressLine1.FieldLabel = objAddress.AddressLine1.FieldLabel;
            pAddress.AddressLine1.FieldName = objAddress.AddressLine1.FieldName;
            pAddress.AddressLine1.Tag = objAddress.AddressLine1.Tag;
            pAddress.AddressLine2.Modifiable = objAddress.AddressLine2.Modifiable;
            pAddress.AddressLine2.MustBeUserOrGroupKey = objAddress.AddressLine2.MustBeUserOrGroupKey;
            pAddress.AddressLine2.MustBeUserKey = objAddress.AddressLine2.MustBeUserKey;
            pAddress.AddressLine2.MaximumCharacters = objAddress.AddressLine2.MaximumCharacters;
            pAddress.AddressLine2.MinimumCharacters = objAddress.AddressLine2.MinimumCharacters;
            pAddress.AddressLine2.Value = objAddress.AddressLine2.Value;
            pAddress.AddressLine2.Key = objAddress.AddressLine2.Key;
            pAddress.AddressLine2.OptionListDefined = objAddress.AddressLine2.OptionListDefined;
            pAddress.AddressLine2.OptionListExclusive = objAddress.AddressLine2.OptionListExclusive;
            pAddress.AddressLine2.Mandatory = objAddress.AddressLine2.Mandatory;
            pAddress.AddressLine2.OptionListId = objAddress.AddressLine2.OptionListId;
            pAddress.AddressLine2.ResourceId = objAddress.AddressLine2.ResourceId;
            pAddress.AddressLine2.FieldLabel = objAddress.AddressLine2.FieldLabel;
            pAddress.AddressLine2.FieldName = objAddress.AddressLine2.FieldName;
            pAddress.AddressLine2.Tag = objAddress.AddressLine2.Tag;
            // The City group follows the same fifteen-property order as the groups above. Keeping
            // the groups identical makes a missing line easy to spot when properties are added.
            pAddress.City.Modifiable = objAddress.City.Modifiable;
            pAddress.City.MustBeUserOrGroupKey = objAddress.City.MustBeUserOrGroupKey;
            pAddress.City.MustBeUserKey = objAddress.City.MustBeUserKey;
            pAddress.City.MaximumCharacters = objAddress.City.MaximumCharacters;
            pAddress.City.MinimumCharacters = objAddress.City.MinimumCharacters;
            pAddress.City.Value = objAddress.City.Value;
            pAddress.City.Key = objAddress.City.Key;
            pAddress.City.OptionListDefined = objAddress.City.OptionListDefined;
            pAddress.City.OptionListExclusive = objAddress.City.OptionListExclusive;
            pAddress.City.Mandatory = objAddress.City.Mandatory;
            pAddress.City.OptionListId = objAddress.City.OptionListId;
            pAddress.City.ResourceId = objAddress.City.ResourceId;
            pAddress.City.FieldLabel = objAddress.City.FieldLabel;
            pAddress.City.FieldName = objAddress.City.FieldName;
            pAddress.City.Tag = objAddress.City.Tag;
            pAddress.StateProvince.Modifiable = objAddress.StateProvince.Modifiable;
            pAddress.StateProvince.MustBeUserOrGroupKey = objAddress.StateProvince.MustBeUserOrGroupKey;
            pAddress.StateProvince.MustBeUserKey = objAddress.StateProvince.MustBeUserKey;
            pAddress.StateProvince.MaximumCharacters = objAddress.StateProvince.MaximumCharacters;
            pAddress.StateProvince.MinimumCharacters = objAddress.StateProvince.MinimumCharacters;
            pAddress.StateProvince.Value = objAddress.StateProvince.Value;
            pAddress.StateProvince.Key = objAddress.StateProvince.Key;
            pAddress.StateProvince.OptionListDefined = objAddress.StateProvince.OptionListDefined;
            pAddress.StateProvince.OptionListExclusive = objAddress.StateProvince.OptionListExclusive;
            pAddress.StateProvince.Mandatory = objAddress.StateProvince.Mandatory;
            pAddress.StateProvince.OptionListId = objAddress.StateProvince.OptionListId;
            pAddress.StateProvince.ResourceId = objAddress.StateProvince.ResourceId;
            pAddress.StateProvince.FieldLabel = objAddress.StateProvince.FieldLabel;
            pAddress.StateProvince.FieldName = objAddress.StateProvince.FieldName;
            pAddress.StateProvince.Tag = objAddress.StateProvince.Tag;
            pAddress.ZipCode.Modifiable = objAddress.ZipCode.Modifiable;
            pAddress.ZipCode.MustBeUserOrGroupKey = objAddress.ZipCode.MustBeUserOrGroupKey;
            pAddress.ZipCode.MustBeUserKey = objAddress.ZipCode.MustBeUserKey;
            pAddress.ZipCode.MaximumCharacters = objAddress.ZipCode.MaximumCharacters;
            pAddress.ZipCode.MinimumCharacters = objAddress.ZipCode.MinimumCharacters;
            pAddress.ZipCode.Value = objAddress.ZipCode.Value;
            pAddress.ZipCode.Key = objAddress.ZipCode.Key;
            pAddress.ZipCode.OptionListDefined = objAddress.ZipCode.OptionListDefined;
            pAddress.ZipCode.OptionListExclusive = objAddress.ZipCode.OptionListExclusive;
            pAddress.ZipCode.Mandatory = objAddress.ZipCode.Mandatory;
            pAddress.ZipCode.OptionListId = objAddress.ZipCode.OptionListId;
            pAddress.ZipCode.ResourceId = objAddress.ZipCode.ResourceId;
            pAddress.ZipCode.FieldLabel = objAddress.ZipCode.FieldLabel;
            pAddress.ZipCode.FieldName = objAddress.ZipCode.FieldName;
            pAddress.ZipCode.Tag = objAddress.ZipCode.Tag;
            // Country is the last field group. Any new property on the field type has to be added
            // to all seven groups, or the client will see a stale value for it.
            pAddress.Country.Modifiable = objAddress.Country.Modifiable;
            pAddress.Country.MustBeUserOrGroupKey = objAddress.Country.MustBeUserOrGroupKey;
            pAddress.Country.MustBeUserKey = objAddress.Country.MustBeUserKey;
            pAddress.Country.MaximumCharacters = objAddress.Country.MaximumCharacters;
            pAddress.Country.MinimumCharacters = objAddress.Country.MinimumCharacters;
            pAddress.Country.Value = objAddress.Country.Value;
            pAddress.Country.Key = objAddress.Country.Key;
            pAddress.Country.OptionListDefined = objAddress.Country.OptionListDefined;
            pAddress.Country.OptionListExclusive = objAddress.Country.OptionListExclusive;
            pAddress.Country.Mandatory = objAddress.Country.Mandatory;
            pAddress.Country.OptionListId = objAddress.Country.OptionListId;
            pAddress.Country.ResourceId = objAddress.Country.ResourceId;
            pAddress.Country.FieldLabel = objAddress.Country.FieldLabel;
            pAddress.Country.FieldName = objAddress.Country.FieldName;
            pAddress.Country.Tag = objAddress.Country.Tag;
            // The owner and key are copied last and unconditionally. A client that sent an empty
            // or null key receives whatever key objAddress holds after Update.
            pAddress.OwnerAddressBook = objAddress.OwnerAddressBook;
            pAddress.Key = objAddress.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is caught, so other exception types escape the method. In that case
            // errMsg stays null, and it is the web service runtime that deals with the failure.
            retVal = false;
            // The caller receives the exception's ErrorDetail and ErrorMessage. pAddress is not
            // reset here, so it still holds the client's original input.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This returns true if Update and the copy-back completed, and false only when an
        // MxException was caught.
        return retVal;
    }
}
