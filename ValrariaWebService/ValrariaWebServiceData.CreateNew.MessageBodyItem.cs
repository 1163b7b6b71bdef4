/*
 * Builds a blank message body item for SOAP clients by creating a library
 * Valraria.Data.MessageBodyItem and copying its field rules and defaults into the web-service
 * MessageBodyItem. The four text fields (Name, Extension, Description, Owner) each get the same
 * fifteen members: key constraints, character limits, value, key, option-list settings, flags and
 * labels. Status and Size get thirteen members each, with numeric bounds in place of the character
 * and key members. Three item-level values are copied last. The boolean result and the errMsg out
 * parameter report the outcome, and the two always agree.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns a blank message body item whose field rules and defaults all come from a fresh
    /// Valraria.Data.MessageBodyItem. The result is true on success. When the library throws
    /// MxException, the result is false, NewMessageBodyItem may be left half-filled, and errMsg
    /// carries the detail and message. Other exception types are not caught here and reach the
    /// caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool CreateNewMessageBodyItem(out MessageBodyItem NewMessageBodyItem, out ErrorMessage errMsg)
    {
        // Only the MxException handler sets this to false. Any run that gets through every copy,
        // even one that copies null or empty values, returns true.
        bool blnReturn = true;
        // C# requires both out parameters to be assigned on every path, so they are set before
        // anything can throw. If the library constructor throws, the caller receives null here
        // together with a populated errMsg.
        NewMessageBodyItem = null;
        // On success errMsg stays null, so a caller can pair a true result with a null errMsg.
        errMsg = null;

        // The try block covers both construction and every copy. An MxException raised by a
        // library getter partway through the copy is also caught.
        try
        {
            // The library object's constructor is the only source of the defaults copied below;
            // this method sets no value of its own.
            Valraria.Data.MessageBodyItem NewObject = new Valraria.Data.MessageBodyItem();

            // This is the web-service type in the same namespace as the class, not the
            // Valraria.Data type. It relies on its constructor creating Name, Extension,
            // Description, Owner, Status and Size, because the copies below write into those
            // members without checking for null.
            NewMessageBodyItem = new MessageBodyItem();
            // Name block: two user/group key constraints, minimum and maximum character counts,
            // the current Value and Key, three option-list settings, Mandatory and Modifiable,
            // then the label, field name and Tag. Each assignment reads the library member and
            // writes the same-named member, with no conversion, so the types must match on both
            // sides.
            NewMessageBodyItem.Name.MustBeUserOrGroupKey = NewObject.Name.MustBeUserOrGroupKey;
            NewMessageBodyItem.Name.MustBeUserKey = NewObject.Name.MustBeUserKey;
            NewMessageBodyItem.Name.MaximumCharacters = NewObject.Name.MaximumCharacters;
            NewMessageBodyItem.Name.MinimumCharacters = NewObject.Name.MinimumCharacters;
            NewMessageBodyItem.Name.Value = NewObject.Name.Value;
            NewMessageBodyItem.Name.Key = NewObject.Name.Key;
            NewMessageBodyItem.Name.OptionListDefined = NewObject.Name.OptionListDefined;
            NewMessageBodyItem.Name.OptionListExclusive = NewObject.Name.OptionListExclusive;
            NewMessageBodyItem.Name.Mandatory = NewObject.Name.Mandatory;
            NewMessageBodyItem.Name.OptionListId = NewObject.Name.OptionListId;
            NewMessageBodyItem.Name.ResourceId = NewObject.Name.ResourceId;
            NewMessageBodyItem.Name.Modifiable = NewObject.Name.Modifiable;
            NewMessageBodyItem.Name.FieldLabel = NewObject.Name.FieldLabel;
            NewMessageBodyItem.Name.FieldName = NewObject.Name.FieldName;
            NewMessageBodyItem.Name.Tag = NewObject.Name.Tag;
            // Extension repeats the Name block member for member and in the same order. A member
            // added to one text field has to be added to all four blocks, or clients see it on
            // only some fields.
            NewMessageBodyItem.Extension.MustBeUserOrGroupKey = NewObject.Extension.MustBeUserOrGroupKey;
            NewMessageBodyItem.Extension.MustBeUserKey = NewObject.Extension.MustBeUserKey;
            NewMessageBodyItem.Extension.MaximumCharacters = NewObject.Extension.MaximumCharacters;
            NewMessageBodyItem.Extension.MinimumCharacters = NewObject.Extension.MinimumCharacters;
            NewMessageBodyItem.Extension.Value = NewObject.Extension.Value;
            NewMessageBodyItem.Extension.Key = NewObject.Extension.Key;
            NewMessageBodyItem.Extension.OptionListDefined = NewObject.Extension.OptionListDefined;
            NewMessageBodyItem.Extension.OptionListExclusive = NewObject.Extension.OptionListExclusive;
            NewMessageBodyItem.Extension.Mandatory = NewObject.Extension.Mandatory;
            NewMessageBodyItem.Extension.OptionListId = NewObject.Extension.OptionListId;
            NewMessageBodyItem.Extension.ResourceId = NewObject.Extension.ResourceId;
            NewMessageBodyItem.Extension.Modifiable = NewObject.Extension.Modifiable;
            NewMessageBodyItem.Extension.FieldLabel = NewObject.Extension.FieldLabel;
            NewMessageBodyItem.Extension.FieldName = NewObject.Extension.FieldName;
            NewMessageBodyItem.Extension.Tag = NewObject.Extension.Tag;
            // Description uses the same fifteen-member layout as Name and Extension.
            NewMessageBodyItem.Description.MustBeUserOrGroupKey = NewObject.Description.MustBeUserOrGroupKey;
            NewMessageBodyItem.Description.MustBeUserKey = NewObject.Description.MustBeUserKey;
            NewMessageBodyItem.Description.MaximumCharacters = NewObject.Description.MaximumCharacters;
            NewMessageBodyItem.Description.MinimumCharacters = NewObject.Description.MinimumCharacters;
            NewMessageBodyItem.Description.Value = NewObject.Description.Value;
            NewMessageBodyItem.Description.Key = NewObject.Description.Key;
            NewMessageBodyItem.Description.OptionListDefined = NewObject.Description.OptionListDefined;
            NewMessageBodyItem.Description.OptionListExclusive = NewObject.Description.OptionListExclusive;
            NewMessageBodyItem.Description.Mandatory = NewObject.Description.Mandatory;
            NewMessageBodyItem.Description.OptionListId = NewObject.Description.OptionListId;
            NewMessageBodyItem.Description.ResourceId = NewObject.Description.ResourceId;
            NewMessageBodyItem.Description.Modifiable = NewObject.Description.Modifiable;
            NewMessageBodyItem.Description.FieldLabel = NewObject.Description.FieldLabel;
            NewMessageBodyItem.Description.FieldName = NewObject.Description.FieldName;
            NewMessageBodyItem.Description.Tag = NewObject.Description.Tag;
            // Owner is the last of the four text fields to use the fifteen-member layout.
            NewMessageBodyItem.Owner.MustBeUserOrGroupKey = NewObject.Owner.MustBeUserOrGroupKey;
            NewMessageBodyItem.Owner.MustBeUserKey = NewObject.Owner.MustBeUserKey;
            NewMessageBodyItem.Owner.MaximumCharacters = NewObject.Owner.MaximumCharacters;
            NewMessageBodyItem.Owner.MinimumCharacters = NewObject.Owner.MinimumCharacters;
            NewMessageBodyItem.Owner.Value = NewObject.Owner.Value;
            NewMessageBodyItem.Owner.Key = NewObject.Owner.Key;
            NewMessageBodyItem.Owner.OptionListDefined = NewObject.Owner.OptionListDefined;
            NewMessageBodyItem.Owner.OptionListExclusive = NewObject.Owner.OptionListExclusive;
            NewMessageBodyItem.Owner.Mandatory = NewObject.Owner.Mandatory;
            NewMessageBodyItem.Owner.OptionListId = NewObject.Owner.OptionListId;
            NewMessageBodyItem.Owner.ResourceId = NewObject.Owner.ResourceId;
            NewMessageBodyItem.Owner.Modifiable = NewObject.Owner.Modifiable;
            NewMessageBodyItem.Owner.FieldLabel = NewObject.Owner.FieldLabel;
            NewMessageBodyItem.Owner.FieldName = NewObject.Owner.FieldName;
            NewMessageBodyItem.Owner.Tag = NewObject.Owner.Tag;
            // Status has a different shape from the text fields. It has no character limits or
            // user/group key rules; instead, Value is bounded by MaximumValue and MinimumValue.
            // The remaining ten members match the text fields' option-list, flag and label
            // members.
            NewMessageBodyItem.Status.Value = NewObject.Status.Value;
            NewMessageBodyItem.Status.MaximumValue = NewObject.Status.MaximumValue;
            NewMessageBodyItem.Status.MinimumValue = NewObject.Status.MinimumValue;
            NewMessageBodyItem.Status.Key = NewObject.Status.Key;
            NewMessageBodyItem.Status.OptionListDefined = NewObject.Status.OptionListDefined;
            NewMessageBodyItem.Status.OptionListExclusive = NewObject.Status.OptionListExclusive;
            NewMessageBodyItem.Status.Mandatory = NewObject.Status.Mandatory;
            NewMessageBodyItem.Status.OptionListId = NewObject.Status.OptionListId;
            NewMessageBodyItem.Status.ResourceId = NewObject.Status.ResourceId;
            NewMessageBodyItem.Status.Modifiable = NewObject.Status.Modifiable;
            NewMessageBodyItem.Status.FieldLabel = NewObject.Status.FieldLabel;
            NewMessageBodyItem.Status.FieldName = NewObject.Status.FieldName;
            NewMessageBodyItem.Status.Tag = NewObject.Status.Tag;
            // Size copies the same thirteen members as Status, in the same order.
            NewMessageBodyItem.Size.Value = NewObject.Size.Value;
            NewMessageBodyItem.Size.MaximumValue = NewObject.Size.MaximumValue;
            NewMessageBodyItem.Size.MinimumValue = NewObject.Size.MinimumValue;
            NewMessageBodyItem.Size.Key = NewObject.Size.Key;
            NewMessageBodyItem.Size.OptionListDefined = NewObject.Size.OptionListDefined;
            NewMessageBodyItem.Size.OptionListExclusive = NewObject.Size.OptionListExclusive;
            NewMessageBodyItem.Size.Mandatory = NewObject.Size.Mandatory;
            NewMessageBodyItem.Size.OptionListId = NewObject.Size.OptionListId;
            NewMessageBodyItem.Size.ResourceId = NewObject.Size.ResourceId;
            NewMessageBodyItem.Size.Modifiable = NewObject.Size.Modifiable;
            NewMessageBodyItem.Size.FieldLabel = NewObject.Size.FieldLabel;
            NewMessageBodyItem.Size.FieldName = NewObject.Size.FieldName;
            NewMessageBodyItem.Size.Tag = NewObject.Size.Tag;
            // These three values belong to the item itself rather than to a nested field object,
            // so they are assigned directly on NewMessageBodyItem.
            NewMessageBodyItem.ItemType = NewObject.ItemType;
            // OwnerAddressBook is copied as-is from the library object's default.
            NewMessageBodyItem.OwnerAddressBook = NewObject.OwnerAddressBook;
            // The item Key is a separate value from the per-field Key members copied above.
            NewMessageBodyItem.Key = NewObject.Key;
        }
        catch (MxException e)
        {
            // Reaching here after some copies have run leaves NewMessageBodyItem non-null but only
            // partly filled. Callers must check the result before using it.
            blnReturn = false;
            // errMsg is created only on this path, so a false result always comes with a non-null
            // errMsg.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage are taken from the exception as they stand; no other
            // exception data is passed back to the client.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The method has a single exit, so the result always matches the state of errMsg: null
        // with true, populated with false.
        return blnReturn;
    }
}
