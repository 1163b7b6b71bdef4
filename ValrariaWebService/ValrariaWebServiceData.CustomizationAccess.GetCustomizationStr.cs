/*
 * Exposes two address-book data operations as web methods and translates between the service's
 * wire types and the Valraria.Data types. Each call gets the address book master, creates an
 * access object bound to the caller's login string, and turns off field-label population before
 * calling into the data layer. The customization lookup copies the stored string's properties into
 * a freshly built ReturnValue. The key field update builds a data-layer list from the caller's
 * values, saves it, and then writes the resulting state back into the caller's ref parameter. Both
 * methods report failure through a false return and a filled errMsg only when an MxException is
 * thrown; any other exception leaves the method uncaught.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;
/// <summary>
/// MxWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Fetches one customization string, identified by customizationId and resourceId, for the user
    /// in sLoginString. It returns true with ReturnValue filled in, or false with errMsg describing
    /// the MxException raised by the data layer.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetCustomizationStr( String sLoginString, int customizationId, String resourceId, ref CustomizationString ReturnValue, out ErrorMessage errMsg ) {
        
    // Starts as true and is cleared only in the MxException handler, so reaching the return
    // without an exception means success.
    bool bSuccess = true;

    // Callers can test errMsg for null on success, because the out parameter must be assigned on
    // every path and only the handler replaces it.
    errMsg = null;

    try {

        AddressBookMaster AbMaster;
        CustomizationAccess custAccess;

        AbMaster = this.GetAddressBookMaster();

        // The access object is bound to this login string, so the lookup below runs for that
        // caller rather than for the service itself.
        custAccess = AbMaster.CreateCustomizationAccess( sLoginString );

        // Set before GetCustomizationStr so that the lookup runs with field-label population
        // turned off.
        custAccess.PopulateFieldLabels = false ;

        Valraria.Data.CustomizationString strCust = custAccess.GetCustomizationStr( customizationId, resourceId );


        // A new object replaces whatever the caller passed by ref, so the incoming contents of
        // ReturnValue are ignored. If the lookup throws first, ReturnValue keeps the caller's
        // value.
        ReturnValue = new CustomizationString();

        // Each property of the data-layer result is copied by hand onto the wire type, so a
        // property added to either class must also be added here or it will not reach the client.
        ReturnValue.LastModifyDate = strCust.LastModifyDate;
        ReturnValue.ModifiedBy = strCust.ModifiedBy;
        ReturnValue.Comment = strCust.Comment;
        ReturnValue.Value = strCust.Value;
        ReturnValue.DefaultValue = strCust.DefaultValue;
        ReturnValue.ResourceId = strCust.ResourceId;
        ReturnValue.ResourceType = strCust.ResourceType;
        ReturnValue.CustomizationType = strCust.CustomizationType;
        ReturnValue.CustomizationId = strCust.CustomizationId;
        ReturnValue.OwnerAddressBook = strCust.OwnerAddressBook;
        ReturnValue.Key = strCust.Key;

        } catch( MxException e) {

        // The failure path leaves ReturnValue untouched, so callers should read it only when the
        // method returns true.
        bSuccess = false;

        // Only the exception's ErrorDetail and ErrorMessage are passed on; the exception object
        // itself is not sent to the client.
        errMsg = new ErrorMessage ();

        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;

        }

    return bSuccess;
    }

    /// <summary>
    /// Saves a key field definition list for the user in sLoginString and refreshes the caller's
    /// copy in place. It returns true on success, or false with errMsg filled from the MxException.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUpdateKeyFieldDefinitionList( String sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg ) {
        
    bool bSuccess = true;

    errMsg = null;

    try {

        AddressBookMaster AbMaster;
        DetailFieldAccess detailAccess;

        AbMaster = this.GetAddressBookMaster();

        // As in the lookup above, the access object carries the caller's login, and label
        // population is switched off before the update runs.
        detailAccess = AbMaster.CreateDetailFieldAccess( sLoginString );

        detailAccess.PopulateFieldLabels = false ;

        // The update always goes through a new data-layer object, never through the caller's
        // object. Only the values copied below reach the data layer.
        Valraria.Data.KeyFieldDefinitionList tmpKeyFieldDefList = new Valraria.Data.KeyFieldDefinitionList();

        // The key is reset only when one is supplied. With a null or zero-length key, the new
        // object keeps the key its constructor gave it. ResetKey is called through the MxObject
        // base type.
        if( KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0 ) (tmpKeyFieldDefList as Valraria.Data.MxObject).ResetKey( KeyFieldDefList.Key ) ;
        // Modifiable is read from the new data-layer object, not from the caller's copy, so a
        // client cannot unlock a field by sending Modifiable = true. A null Value is skipped so
        // the default stays, while Tag is copied even when it is null.
        if (tmpKeyFieldDefList.Owner.Modifiable) {
            if (KeyFieldDefList.Owner.Value != null)
                tmpKeyFieldDefList.Owner.Value = KeyFieldDefList.Owner.Value;
            tmpKeyFieldDefList.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }
        // Same rule as for Owner: the Name value is taken only if the field is modifiable and the
        // value is not null.
        if (tmpKeyFieldDefList.Name.Modifiable) {
            if (KeyFieldDefList.Name.Value != null)
                tmpKeyFieldDefList.Name.Value = KeyFieldDefList.Name.Value;
            tmpKeyFieldDefList.Name.Tag = KeyFieldDefList.Name.Tag;
            }
        // The Creator field follows the same copy-if-modifiable rule.
        if (tmpKeyFieldDefList.Creator.Modifiable) {
            if (KeyFieldDefList.Creator.Value != null)
                tmpKeyFieldDefList.Creator.Value = KeyFieldDefList.Creator.Value;
            tmpKeyFieldDefList.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }
        // The RequestedBy field follows the same copy-if-modifiable rule.
        if (tmpKeyFieldDefList.RequestedBy.Modifiable) {
            if (KeyFieldDefList.RequestedBy.Value != null)
                tmpKeyFieldDefList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
            tmpKeyFieldDefList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }
        // Date fields carry three separate parts, copied in the order TimeValue, DateValue, then
        // Value. Each part is copied only when it is not null, so a client can send just the parts
        // it wants to change.
        if (tmpKeyFieldDefList.CreationDate.Modifiable) {
            if (KeyFieldDefList.CreationDate.TimeValue != null)
                tmpKeyFieldDefList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
            if (KeyFieldDefList.CreationDate.DateValue != null)
                tmpKeyFieldDefList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
            if (KeyFieldDefList.CreationDate.Value != null)
                tmpKeyFieldDefList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
            tmpKeyFieldDefList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }
        // The LastModifiedDate field follows the same three-part rule as CreationDate.
        if (tmpKeyFieldDefList.LastModifiedDate.Modifiable) {
            if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
                tmpKeyFieldDefList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
            if (KeyFieldDefList.LastModifiedDate.DateValue != null)
                tmpKeyFieldDefList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
            if (KeyFieldDefList.LastModifiedDate.Value != null)
                tmpKeyFieldDefList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
            tmpKeyFieldDefList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }
        // The LastModifiedBy field uses the plain copy-if-modifiable rule, like Owner.
        if (tmpKeyFieldDefList.LastModifiedBy.Modifiable) {
            if (KeyFieldDefList.LastModifiedBy.Value != null)
                tmpKeyFieldDefList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
            tmpKeyFieldDefList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }

        // OwnerAddressBook has no Modifiable check; it is taken whenever the caller supplies a
        // non-null value.
        if( KeyFieldDefList.OwnerAddressBook != null ) tmpKeyFieldDefList.OwnerAddressBook = KeyFieldDefList.OwnerAddressBook ;

        // Everything below reads tmpKeyFieldDefList after this call. Whatever state the call
        // leaves in it, such as the key, is what the caller receives. If the call throws, the
        // copy-back is skipped and the caller's ref object stays exactly as sent.
        detailAccess.UpdateKeyFieldDefinitionList( tmpKeyFieldDefList );

        // The copy-back overwrites every listed property, including those the client never sent,
        // such as MustBeUserKey, character limits, option list settings and Modifiable. The
        // caller's object therefore mirrors the data-layer object rather than merging with it.
        KeyFieldDefList.Owner.MustBeUserOrGroupKey = tmpKeyFieldDefList.Owner.MustBeUserOrGroupKey;
        KeyFieldDefList.Owner.MustBeUserKey = tmpKeyFieldDefList.Owner.MustBeUserKey;
        KeyFieldDefList.Owner.MaximumCharacters = tmpKeyFieldDefList.Owner.MaximumCharacters;
        KeyFieldDefList.Owner.MinimumCharacters = tmpKeyFieldDefList.Owner.MinimumCharacters;
        KeyFieldDefList.Owner.Value = tmpKeyFieldDefList.Owner.Value;
        KeyFieldDefList.Owner.Key = tmpKeyFieldDefList.Owner.Key;
        KeyFieldDefList.Owner.OptionListDefined = tmpKeyFieldDefList.Owner.OptionListDefined;
        KeyFieldDefList.Owner.OptionListExclusive = tmpKeyFieldDefList.Owner.OptionListExclusive;
        KeyFieldDefList.Owner.Mandatory = tmpKeyFieldDefList.Owner.Mandatory;
        KeyFieldDefList.Owner.OptionListId = tmpKeyFieldDefList.Owner.OptionListId;
        KeyFieldDefList.Owner.ResourceId = tmpKeyFieldDefList.Owner.ResourceId;
        KeyFieldDefList.Owner.Modifiable = tmpKeyFieldDefList.Owner.Modifiable;
        KeyFieldDefList.Owner.FieldLabel = tmpKeyFieldDefList.Owner.FieldLabel;
        KeyFieldDefList.Owner.FieldName = tmpKeyFieldDefList.Owner.FieldName;
        KeyFieldDefList.Owner.Tag = tmpKeyFieldDefList.Owner.Tag;
        // Name is copied back with the same set of properties as Owner.
        KeyFieldDefList.Name.MustBeUserOrGroupKey = tmpKeyFieldDefList.Name.MustBeUserOrGroupKey;
        KeyFieldDefList.Name.MustBeUserKey = tmpKeyFieldDefList.Name.MustBeUserKey;
        KeyFieldDefList.Name.MaximumCharacters = tmpKeyFieldDefList.Name.MaximumCharacters;
        KeyFieldDefList.Name.MinimumCharacters = tmpKeyFieldDefList.Name.MinimumCharacters;
        KeyFieldDefList.Name.Value = tmpKeyFieldDefList.Name.Value;
        KeyFieldDefList.Name.Key = tmpKeyFieldDefList.Name.Key;
        KeyFieldDefList.Name.OptionListDefined = tmpKeyFieldDefList.Name.OptionListDefined;
        KeyFieldDefList.Name.OptionListExclusive = tmpKeyFieldDefList.Name.OptionListExclusive;
        KeyFieldDefList.Name.Mandatory = tmpKeyFieldDefList.Name.Mandatory;
        KeyFieldDefList.Name.OptionListId = tmpKeyFieldDefList.Name.OptionListId;
        KeyFieldDefList.Name.ResourceId = tmpKeyFieldDefList.Name.ResourceId;
        KeyFieldDefList.Name.Modifiable = tmpKeyFieldDefList.Name.Modifiable;
        KeyFieldDefList.Name.FieldLabel = tmpKeyFieldDefList.Name.FieldLabel;
        KeyFieldDefList.Name.FieldName = tmpKeyFieldDefList.Name.FieldName;
        KeyFieldDefList.Name.Tag = tmpKeyFieldDefList.Name.Tag;
        // Creator is copied back with the same set of properties as Owner.
        KeyFieldDefList.Creator.MustBeUserOrGroupKey = tmpKeyFieldDefList.Creator.MustBeUserOrGroupKey;
        KeyFieldDefList.Creator.MustBeUserKey = tmpKeyFieldDefList.Creator.MustBeUserKey;
        KeyFieldDefList.Creator.MaximumCharacters = tmpKeyFieldDefList.Creator.MaximumCharacters;
        KeyFieldDefList.Creator.MinimumCharacters = tmpKeyFieldDefList.Creator.MinimumCharacters;
        KeyFieldDefList.Creator.Value = tmpKeyFieldDefList.Creator.Value;
        KeyFieldDefList.Creator.Key = tmpKeyFieldDefList.Creator.Key;
        KeyFieldDefList.Creator.OptionListDefined = tmpKeyFieldDefList.Creator.OptionListDefined;
        KeyFieldDefList.Creator.OptionListExclusive = tmpKeyFieldDefList.Creator.OptionListExclusive;
        KeyFieldDefList.Creator.Mandatory = tmpKeyFieldDefList.Creator.Mandatory;
        KeyFieldDefList.Creator.OptionListId = tmpKeyFieldDefList.Creator.OptionListId;
        KeyFieldDefList.Creator.ResourceId = tmpKeyFieldDefList.Creator.ResourceId;
        KeyFieldDefList.Creator.Modifiable = tmpKeyFieldDefList.Creator.Modifiable;
        KeyFieldDefList.Creator.FieldLabel = tmpKeyFieldDefList.Creator.FieldLabel;
        KeyFieldDefList.Creator.FieldName = tmpKeyFieldDefList.Creator.FieldName;
        KeyFieldDefList.Creator.Tag = tmpKeyFieldDefList.Creator.Tag;
        // RequestedBy is copied back with the same set of properties as Owner.
        KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = tmpKeyFieldDefList.RequestedBy.MustBeUserOrGroupKey;
        KeyFieldDefList.RequestedBy.MustBeUserKey = tmpKeyFieldDefList.RequestedBy.MustBeUserKey;
        KeyFieldDefList.RequestedBy.MaximumCharacters = tmpKeyFieldDefList.RequestedBy.MaximumCharacters;
        KeyFieldDefList.RequestedBy.MinimumCharacters = tmpKeyFieldDefList.RequestedBy.MinimumCharacters;
        KeyFieldDefList.RequestedBy.Value = tmpKeyFieldDefList.RequestedBy.Value;
        KeyFieldDefList.RequestedBy.Key = tmpKeyFieldDefList.RequestedBy.Key;
        KeyFieldDefList.RequestedBy.OptionListDefined = tmpKeyFieldDefList.RequestedBy.OptionListDefined;
        KeyFieldDefList.RequestedBy.OptionListExclusive = tmpKeyFieldDefList.RequestedBy.OptionListExclusive;
        KeyFieldDefList.RequestedBy.Mandatory = tmpKeyFieldDefList.RequestedBy.Mandatory;
        KeyFieldDefList.RequestedBy.OptionListId = tmpKeyFieldDefList.RequestedBy.OptionListId;
        KeyFieldDefList.RequestedBy.ResourceId = tmpKeyFieldDefList.RequestedBy.ResourceId;
        KeyFieldDefList.RequestedBy.Modifiable = tmpKeyFieldDefList.RequestedBy.Modifiable;
        KeyFieldDefList.RequestedBy.FieldLabel = tmpKeyFieldDefList.RequestedBy.FieldLabel;
        KeyFieldDefList.RequestedBy.FieldName = tmpKeyFieldDefList.RequestedBy.FieldName;
        KeyFieldDefList.RequestedBy.Tag = tmpKeyFieldDefList.RequestedBy.Tag;
        // Date fields return NullPossible and the three value parts in place of the character and
        // user-key constraints used for text fields.
        KeyFieldDefList.CreationDate.NullPossible = tmpKeyFieldDefList.CreationDate.NullPossible;
        KeyFieldDefList.CreationDate.TimeValue = tmpKeyFieldDefList.CreationDate.TimeValue;
        KeyFieldDefList.CreationDate.DateValue = tmpKeyFieldDefList.CreationDate.DateValue;
        KeyFieldDefList.CreationDate.Value = tmpKeyFieldDefList.CreationDate.Value;
        // The three patterns come from static members of MxDateTime, not from the saved object, so
        // every date field reports the same patterns.
        KeyFieldDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
        KeyFieldDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
        KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        KeyFieldDefList.CreationDate.Key = tmpKeyFieldDefList.CreationDate.Key;
        KeyFieldDefList.CreationDate.OptionListDefined = tmpKeyFieldDefList.CreationDate.OptionListDefined;
        KeyFieldDefList.CreationDate.OptionListExclusive = tmpKeyFieldDefList.CreationDate.OptionListExclusive;
        KeyFieldDefList.CreationDate.Mandatory = tmpKeyFieldDefList.CreationDate.Mandatory;
        KeyFieldDefList.CreationDate.OptionListId = tmpKeyFieldDefList.CreationDate.OptionListId;
        KeyFieldDefList.CreationDate.ResourceId = tmpKeyFieldDefList.CreationDate.ResourceId;
        KeyFieldDefList.CreationDate.Modifiable = tmpKeyFieldDefList.CreationDate.Modifiable;
        KeyFieldDefList.CreationDate.FieldLabel = tmpKeyFieldDefList.CreationDate.FieldLabel;
        KeyFieldDefList.CreationDate.FieldName = tmpKeyFieldDefList.CreationDate.FieldName;
        KeyFieldDefList.CreationDate.Tag = tmpKeyFieldDefList.CreationDate.Tag;
        // LastModifiedDate is copied back with the same properties and shared patterns as
        // CreationDate.
        KeyFieldDefList.LastModifiedDate.NullPossible = tmpKeyFieldDefList.LastModifiedDate.NullPossible;
        KeyFieldDefList.LastModifiedDate.TimeValue = tmpKeyFieldDefList.LastModifiedDate.TimeValue;
        KeyFieldDefList.LastModifiedDate.DateValue = tmpKeyFieldDefList.LastModifiedDate.DateValue;
        KeyFieldDefList.LastModifiedDate.Value = tmpKeyFieldDefList.LastModifiedDate.Value;
        KeyFieldDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
        KeyFieldDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
        KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        KeyFieldDefList.LastModifiedDate.Key = tmpKeyFieldDefList.LastModifiedDate.Key;
        KeyFieldDefList.LastModifiedDate.OptionListDefined = tmpKeyFieldDefList.LastModifiedDate.OptionListDefined;
        KeyFieldDefList.LastModifiedDate.OptionListExclusive = tmpKeyFieldDefList.LastModifiedDate.OptionListExclusive;
        KeyFieldDefList.LastModifiedDate.Mandatory = tmpKeyFieldDefList.LastModifiedDate.Mandatory;
        KeyFieldDefList.LastModifiedDate.OptionListId = tmpKeyFieldDefList.LastModifiedDate.OptionListId;
        KeyFieldDefList.LastModifiedDate.ResourceId = tmpKeyFieldDefList.LastModifiedDate.ResourceId;
        KeyFieldDefList.LastModifiedDate.Modifiable = tmpKeyFieldDefList.LastModifiedDate.Modifiable;
        KeyFieldDefList.LastModifiedDate.FieldLabel = tmpKeyFieldDefList.LastModifiedDate.FieldLabel;
        KeyFieldDefList.LastModifiedDate.FieldName = tmpKeyFieldDefList.LastModifiedDate.FieldName;
        KeyFieldDefList.LastModifiedDate.Tag = tmpKeyFieldDefList.LastModifiedDate.Tag;
        // LastModifiedBy is copied back with the same set of properties as Owner.
        KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = tmpKeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey;
        KeyFieldDefList.LastModifiedBy.MustBeUserKey = tmpKeyFieldDefList.LastModifiedBy.MustBeUserKey;
        KeyFieldDefList.LastModifiedBy.MaximumCharacters = tmpKeyFieldDefList.LastModifiedBy.MaximumCharacters;
        KeyFieldDefList.LastModifiedBy.MinimumCharacters = tmpKeyFieldDefList.LastModifiedBy.MinimumCharacters;
        KeyFieldDefList.LastModifiedBy.Value = tmpKeyFieldDefList.LastModifiedBy.Value;
        KeyFieldDefList.LastModifiedBy.Key = tmpKeyFieldDefList.LastModifiedBy.Key;
        KeyFieldDefList.LastModifiedBy.OptionListDefined = tmpKeyFieldDefList.LastModifiedBy.OptionListDefined;
        KeyFieldDefList.LastModifiedBy.OptionListExclusive = tmpKeyFieldDefList.LastModifiedBy.OptionListExclusive;
        KeyFieldDefList.LastModifiedBy.Mandatory = tmpKeyFieldDefList.LastModifiedBy.Mandatory;
        KeyFieldDefList.LastModifiedBy.OptionListId = tmpKeyFieldDefList.LastModifiedBy.OptionListId;
        KeyFieldDefList.LastModifiedBy.ResourceId = tmpKeyFieldDefList.LastModifiedBy.ResourceId;
        KeyFieldDefList.LastModifiedBy.Modifiable = tmpKeyFieldDefList.LastModifiedBy.Modifiable;
        KeyFieldDefList.LastModifiedBy.FieldLabel = tmpKeyFieldDefList.LastModifiedBy.FieldLabel;
        KeyFieldDefList.LastModifiedBy.FieldName = tmpKeyFieldDefList.LastModifiedBy.FieldName;
        KeyFieldDefList.LastModifiedBy.Tag = tmpKeyFieldDefList.LastModifiedBy.Tag;
        // DisplayName is only copied outward; its value on the caller's object is never sent to
        // the data layer.
        KeyFieldDefList.DisplayName = tmpKeyFieldDefList.DisplayName;
        KeyFieldDefList.OwnerAddressBook = tmpKeyFieldDefList.OwnerAddressBook;
        // The key is copied back last. When a call was made without a key, this returns whatever
        // key tmpKeyFieldDefList holds after the update.
        KeyFieldDefList.Key = tmpKeyFieldDefList.Key;

        } catch( MxException e) {

        // On failure, KeyFieldDefList is left as the caller sent it, because the exception skips
        // the whole copy-back.
        bSuccess = false;

        errMsg = new ErrorMessage ();

        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;

        }

    // The result is true only when neither the access setup nor the update raised an MxException.
    return bSuccess;
    }
}
