/*
 * Two SOAP web methods each return a freshly constructed record of a data-layer entity, so that a
 * client receives its default values and field rules before filling it in. Each method first
 * creates the Core entity, then creates the service-side type of the same name, and copies the
 * exposed properties across one at a time. The client therefore gets field metadata (labels,
 * length or value limits, option list settings, mandatory and modifiable flags) together with the
 * default values. Both methods share one contract: a bool result, the new object in one out
 * parameter and an ErrorMessage in the other. Only Core.MxException is turned into an error
 * result; any other exception leaves the method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using Valraria.Data;
using System.Timers;

using Core = Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with a populated attachment and a null errMsg when the Core object and every
    /// copy succeed. On Core.MxException it returns false with errMsg set. The out object is null
    /// if the Core constructor threw, but it is the partly filled service object if a later copy
    /// threw, so callers should test the return value before using it.
    /// </summary>
    [WebMethod]
    public bool CreateNewAutoCampaignEmailAttachment(out AutoCampaignEmailAttachment NewAutoCampaignEmailAttachment, out ErrorMessage errMsg)
    {
        // Starts as success and only the catch block below changes it, so failure is reported
        // solely for Core.MxException.
        bool bReturnValue = true;
        // Both out parameters must be assigned before any return. Setting them here keeps errMsg
        // null on success, and keeps the attachment null if construction at the top of the try
        // fails.
        NewAutoCampaignEmailAttachment = null;
        errMsg = null;
        
        try
        {
            // The Core constructor is the single source of the default values and field rules sent
            // back. This method calls nothing else on the object and uses it only as the source of
            // the copies below.
            Core.AutoCampaignEmailAttachment CoreNewAutoCampaignEmailAttachment = new Core.AutoCampaignEmailAttachment();
            // This is created after the Core object, so an MxException from the Core constructor
            // leaves the out parameter null. The copies below write into field objects such as
            // PathName without creating them, so they rely on this constructor having created each
            // one. A NullReferenceException from a missing field object is not caught here.
            NewAutoCampaignEmailAttachment = new AutoCampaignEmailAttachment();
            // Text fields carry a common property set: user or group key restrictions, character
            // limits, value, key, option list settings, mandatory and modifiable flags, label,
            // name and tag. Each property is copied individually, so the client sees exactly these
            // properties of the Core field and no others. A property added to the Core field
            // reaches clients only once a matching line is added for every field that uses it.
            NewAutoCampaignEmailAttachment.PathName.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.PathName.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.PathName.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.PathName.MustBeUserKey;
            NewAutoCampaignEmailAttachment.PathName.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.PathName.MaximumCharacters;
            NewAutoCampaignEmailAttachment.PathName.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.PathName.MinimumCharacters;
            NewAutoCampaignEmailAttachment.PathName.Value = CoreNewAutoCampaignEmailAttachment.PathName.Value;
            NewAutoCampaignEmailAttachment.PathName.Key = CoreNewAutoCampaignEmailAttachment.PathName.Key;
            NewAutoCampaignEmailAttachment.PathName.OptionListDefined = CoreNewAutoCampaignEmailAttachment.PathName.OptionListDefined;
            NewAutoCampaignEmailAttachment.PathName.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.PathName.OptionListExclusive;
            NewAutoCampaignEmailAttachment.PathName.Mandatory = CoreNewAutoCampaignEmailAttachment.PathName.Mandatory;
            NewAutoCampaignEmailAttachment.PathName.OptionListId = CoreNewAutoCampaignEmailAttachment.PathName.OptionListId;
            NewAutoCampaignEmailAttachment.PathName.ResourceId = CoreNewAutoCampaignEmailAttachment.PathName.ResourceId;
            NewAutoCampaignEmailAttachment.PathName.Modifiable = CoreNewAutoCampaignEmailAttachment.PathName.Modifiable;
            NewAutoCampaignEmailAttachment.PathName.FieldLabel = CoreNewAutoCampaignEmailAttachment.PathName.FieldLabel;
            NewAutoCampaignEmailAttachment.PathName.FieldName = CoreNewAutoCampaignEmailAttachment.PathName.FieldName;
            NewAutoCampaignEmailAttachment.PathName.Tag = CoreNewAutoCampaignEmailAttachment.PathName.Tag;
            // EmailStatus is handled as a text field with the same property set as PathName. If
            // any setter in this block throws MxException, the remaining copies are skipped and
            // the caller gets false with a partly filled object.
            NewAutoCampaignEmailAttachment.EmailStatus.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.EmailStatus.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.EmailStatus.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.EmailStatus.MustBeUserKey;
            NewAutoCampaignEmailAttachment.EmailStatus.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.EmailStatus.MaximumCharacters;
            NewAutoCampaignEmailAttachment.EmailStatus.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.EmailStatus.MinimumCharacters;
            NewAutoCampaignEmailAttachment.EmailStatus.Value = CoreNewAutoCampaignEmailAttachment.EmailStatus.Value;
            NewAutoCampaignEmailAttachment.EmailStatus.Key = CoreNewAutoCampaignEmailAttachment.EmailStatus.Key;
            NewAutoCampaignEmailAttachment.EmailStatus.OptionListDefined = CoreNewAutoCampaignEmailAttachment.EmailStatus.OptionListDefined;
            NewAutoCampaignEmailAttachment.EmailStatus.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.EmailStatus.OptionListExclusive;
            NewAutoCampaignEmailAttachment.EmailStatus.Mandatory = CoreNewAutoCampaignEmailAttachment.EmailStatus.Mandatory;
            NewAutoCampaignEmailAttachment.EmailStatus.OptionListId = CoreNewAutoCampaignEmailAttachment.EmailStatus.OptionListId;
            NewAutoCampaignEmailAttachment.EmailStatus.ResourceId = CoreNewAutoCampaignEmailAttachment.EmailStatus.ResourceId;
            NewAutoCampaignEmailAttachment.EmailStatus.Modifiable = CoreNewAutoCampaignEmailAttachment.EmailStatus.Modifiable;
            NewAutoCampaignEmailAttachment.EmailStatus.FieldLabel = CoreNewAutoCampaignEmailAttachment.EmailStatus.FieldLabel;
            NewAutoCampaignEmailAttachment.EmailStatus.FieldName = CoreNewAutoCampaignEmailAttachment.EmailStatus.FieldName;
            NewAutoCampaignEmailAttachment.EmailStatus.Tag = CoreNewAutoCampaignEmailAttachment.EmailStatus.Tag;
            // Like the other text fields, Name copies MinimumCharacters and MaximumCharacters, so
            // the client holds the same length bounds as the Core field.
            NewAutoCampaignEmailAttachment.Name.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.Name.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.Name.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.Name.MustBeUserKey;
            NewAutoCampaignEmailAttachment.Name.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.Name.MaximumCharacters;
            NewAutoCampaignEmailAttachment.Name.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.Name.MinimumCharacters;
            NewAutoCampaignEmailAttachment.Name.Value = CoreNewAutoCampaignEmailAttachment.Name.Value;
            NewAutoCampaignEmailAttachment.Name.Key = CoreNewAutoCampaignEmailAttachment.Name.Key;
            NewAutoCampaignEmailAttachment.Name.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Name.OptionListDefined;
            NewAutoCampaignEmailAttachment.Name.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Name.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Name.Mandatory = CoreNewAutoCampaignEmailAttachment.Name.Mandatory;
            NewAutoCampaignEmailAttachment.Name.OptionListId = CoreNewAutoCampaignEmailAttachment.Name.OptionListId;
            NewAutoCampaignEmailAttachment.Name.ResourceId = CoreNewAutoCampaignEmailAttachment.Name.ResourceId;
            NewAutoCampaignEmailAttachment.Name.Modifiable = CoreNewAutoCampaignEmailAttachment.Name.Modifiable;
            NewAutoCampaignEmailAttachment.Name.FieldLabel = CoreNewAutoCampaignEmailAttachment.Name.FieldLabel;
            NewAutoCampaignEmailAttachment.Name.FieldName = CoreNewAutoCampaignEmailAttachment.Name.FieldName;
            NewAutoCampaignEmailAttachment.Name.Tag = CoreNewAutoCampaignEmailAttachment.Name.Tag;
            // Extension follows the same per-property pattern; its Value is whatever the Core
            // constructor set as the default.
            NewAutoCampaignEmailAttachment.Extension.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.Extension.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.Extension.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.Extension.MustBeUserKey;
            NewAutoCampaignEmailAttachment.Extension.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.Extension.MaximumCharacters;
            NewAutoCampaignEmailAttachment.Extension.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.Extension.MinimumCharacters;
            NewAutoCampaignEmailAttachment.Extension.Value = CoreNewAutoCampaignEmailAttachment.Extension.Value;
            NewAutoCampaignEmailAttachment.Extension.Key = CoreNewAutoCampaignEmailAttachment.Extension.Key;
            NewAutoCampaignEmailAttachment.Extension.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Extension.OptionListDefined;
            NewAutoCampaignEmailAttachment.Extension.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Extension.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Extension.Mandatory = CoreNewAutoCampaignEmailAttachment.Extension.Mandatory;
            NewAutoCampaignEmailAttachment.Extension.OptionListId = CoreNewAutoCampaignEmailAttachment.Extension.OptionListId;
            NewAutoCampaignEmailAttachment.Extension.ResourceId = CoreNewAutoCampaignEmailAttachment.Extension.ResourceId;
            NewAutoCampaignEmailAttachment.Extension.Modifiable = CoreNewAutoCampaignEmailAttachment.Extension.Modifiable;
            NewAutoCampaignEmailAttachment.Extension.FieldLabel = CoreNewAutoCampaignEmailAttachment.Extension.FieldLabel;
            NewAutoCampaignEmailAttachment.Extension.FieldName = CoreNewAutoCampaignEmailAttachment.Extension.FieldName;
            NewAutoCampaignEmailAttachment.Extension.Tag = CoreNewAutoCampaignEmailAttachment.Extension.Tag;
            // Description copies OptionListId and the two option list flags along with the rest,
            // so the client receives this field's option list settings unchanged.
            NewAutoCampaignEmailAttachment.Description.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.Description.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.Description.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.Description.MustBeUserKey;
            NewAutoCampaignEmailAttachment.Description.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.Description.MaximumCharacters;
            NewAutoCampaignEmailAttachment.Description.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.Description.MinimumCharacters;
            NewAutoCampaignEmailAttachment.Description.Value = CoreNewAutoCampaignEmailAttachment.Description.Value;
            NewAutoCampaignEmailAttachment.Description.Key = CoreNewAutoCampaignEmailAttachment.Description.Key;
            NewAutoCampaignEmailAttachment.Description.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Description.OptionListDefined;
            NewAutoCampaignEmailAttachment.Description.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Description.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Description.Mandatory = CoreNewAutoCampaignEmailAttachment.Description.Mandatory;
            NewAutoCampaignEmailAttachment.Description.OptionListId = CoreNewAutoCampaignEmailAttachment.Description.OptionListId;
            NewAutoCampaignEmailAttachment.Description.ResourceId = CoreNewAutoCampaignEmailAttachment.Description.ResourceId;
            NewAutoCampaignEmailAttachment.Description.Modifiable = CoreNewAutoCampaignEmailAttachment.Description.Modifiable;
            NewAutoCampaignEmailAttachment.Description.FieldLabel = CoreNewAutoCampaignEmailAttachment.Description.FieldLabel;
            NewAutoCampaignEmailAttachment.Description.FieldName = CoreNewAutoCampaignEmailAttachment.Description.FieldName;
            NewAutoCampaignEmailAttachment.Description.Tag = CoreNewAutoCampaignEmailAttachment.Description.Tag;
            // Owner carries MustBeUserOrGroupKey and MustBeUserKey like every text field here.
            // They are copied as the Core constructor set them and are not checked in this method.
            NewAutoCampaignEmailAttachment.Owner.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.Owner.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.Owner.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.Owner.MustBeUserKey;
            NewAutoCampaignEmailAttachment.Owner.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.Owner.MaximumCharacters;
            NewAutoCampaignEmailAttachment.Owner.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.Owner.MinimumCharacters;
            NewAutoCampaignEmailAttachment.Owner.Value = CoreNewAutoCampaignEmailAttachment.Owner.Value;
            NewAutoCampaignEmailAttachment.Owner.Key = CoreNewAutoCampaignEmailAttachment.Owner.Key;
            NewAutoCampaignEmailAttachment.Owner.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Owner.OptionListDefined;
            NewAutoCampaignEmailAttachment.Owner.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Owner.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Owner.Mandatory = CoreNewAutoCampaignEmailAttachment.Owner.Mandatory;
            NewAutoCampaignEmailAttachment.Owner.OptionListId = CoreNewAutoCampaignEmailAttachment.Owner.OptionListId;
            NewAutoCampaignEmailAttachment.Owner.ResourceId = CoreNewAutoCampaignEmailAttachment.Owner.ResourceId;
            NewAutoCampaignEmailAttachment.Owner.Modifiable = CoreNewAutoCampaignEmailAttachment.Owner.Modifiable;
            NewAutoCampaignEmailAttachment.Owner.FieldLabel = CoreNewAutoCampaignEmailAttachment.Owner.FieldLabel;
            NewAutoCampaignEmailAttachment.Owner.FieldName = CoreNewAutoCampaignEmailAttachment.Owner.FieldName;
            NewAutoCampaignEmailAttachment.Owner.Tag = CoreNewAutoCampaignEmailAttachment.Owner.Tag;
            // Status and Size are numeric fields. They carry MinimumValue and MaximumValue in
            // place of character limits and have no user or group key flags, so their copy blocks
            // are shorter than those of the text fields.
            NewAutoCampaignEmailAttachment.Status.Value = CoreNewAutoCampaignEmailAttachment.Status.Value;
            NewAutoCampaignEmailAttachment.Status.MaximumValue = CoreNewAutoCampaignEmailAttachment.Status.MaximumValue;
            NewAutoCampaignEmailAttachment.Status.MinimumValue = CoreNewAutoCampaignEmailAttachment.Status.MinimumValue;
            NewAutoCampaignEmailAttachment.Status.Key = CoreNewAutoCampaignEmailAttachment.Status.Key;
            NewAutoCampaignEmailAttachment.Status.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Status.OptionListDefined;
            NewAutoCampaignEmailAttachment.Status.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Status.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Status.Mandatory = CoreNewAutoCampaignEmailAttachment.Status.Mandatory;
            NewAutoCampaignEmailAttachment.Status.OptionListId = CoreNewAutoCampaignEmailAttachment.Status.OptionListId;
            NewAutoCampaignEmailAttachment.Status.ResourceId = CoreNewAutoCampaignEmailAttachment.Status.ResourceId;
            NewAutoCampaignEmailAttachment.Status.Modifiable = CoreNewAutoCampaignEmailAttachment.Status.Modifiable;
            NewAutoCampaignEmailAttachment.Status.FieldLabel = CoreNewAutoCampaignEmailAttachment.Status.FieldLabel;
            NewAutoCampaignEmailAttachment.Status.FieldName = CoreNewAutoCampaignEmailAttachment.Status.FieldName;
            NewAutoCampaignEmailAttachment.Status.Tag = CoreNewAutoCampaignEmailAttachment.Status.Tag;
            // Size uses the same numeric property set as Status. The range is copied as is, and
            // nothing here checks that Value lies between MinimumValue and MaximumValue.
            NewAutoCampaignEmailAttachment.Size.Value = CoreNewAutoCampaignEmailAttachment.Size.Value;
            NewAutoCampaignEmailAttachment.Size.MaximumValue = CoreNewAutoCampaignEmailAttachment.Size.MaximumValue;
            NewAutoCampaignEmailAttachment.Size.MinimumValue = CoreNewAutoCampaignEmailAttachment.Size.MinimumValue;
            NewAutoCampaignEmailAttachment.Size.Key = CoreNewAutoCampaignEmailAttachment.Size.Key;
            NewAutoCampaignEmailAttachment.Size.OptionListDefined = CoreNewAutoCampaignEmailAttachment.Size.OptionListDefined;
            NewAutoCampaignEmailAttachment.Size.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.Size.OptionListExclusive;
            NewAutoCampaignEmailAttachment.Size.Mandatory = CoreNewAutoCampaignEmailAttachment.Size.Mandatory;
            NewAutoCampaignEmailAttachment.Size.OptionListId = CoreNewAutoCampaignEmailAttachment.Size.OptionListId;
            NewAutoCampaignEmailAttachment.Size.ResourceId = CoreNewAutoCampaignEmailAttachment.Size.ResourceId;
            NewAutoCampaignEmailAttachment.Size.Modifiable = CoreNewAutoCampaignEmailAttachment.Size.Modifiable;
            NewAutoCampaignEmailAttachment.Size.FieldLabel = CoreNewAutoCampaignEmailAttachment.Size.FieldLabel;
            NewAutoCampaignEmailAttachment.Size.FieldName = CoreNewAutoCampaignEmailAttachment.Size.FieldName;
            NewAutoCampaignEmailAttachment.Size.Tag = CoreNewAutoCampaignEmailAttachment.Size.Tag;
            // IsEmbedded and ContentId are plain properties rather than field objects, so they are
            // assigned directly and carry no metadata.
            NewAutoCampaignEmailAttachment.IsEmbedded = CoreNewAutoCampaignEmailAttachment.IsEmbedded;
            NewAutoCampaignEmailAttachment.ContentId = CoreNewAutoCampaignEmailAttachment.ContentId;
            // FileName is copied with the full text-field property set, separately from PathName,
            // Name and Extension. This method does not derive any of them from the others.
            NewAutoCampaignEmailAttachment.FileName.MustBeUserOrGroupKey = CoreNewAutoCampaignEmailAttachment.FileName.MustBeUserOrGroupKey;
            NewAutoCampaignEmailAttachment.FileName.MustBeUserKey = CoreNewAutoCampaignEmailAttachment.FileName.MustBeUserKey;
            NewAutoCampaignEmailAttachment.FileName.MaximumCharacters = CoreNewAutoCampaignEmailAttachment.FileName.MaximumCharacters;
            NewAutoCampaignEmailAttachment.FileName.MinimumCharacters = CoreNewAutoCampaignEmailAttachment.FileName.MinimumCharacters;
            NewAutoCampaignEmailAttachment.FileName.Value = CoreNewAutoCampaignEmailAttachment.FileName.Value;
            NewAutoCampaignEmailAttachment.FileName.Key = CoreNewAutoCampaignEmailAttachment.FileName.Key;
            NewAutoCampaignEmailAttachment.FileName.OptionListDefined = CoreNewAutoCampaignEmailAttachment.FileName.OptionListDefined;
            NewAutoCampaignEmailAttachment.FileName.OptionListExclusive = CoreNewAutoCampaignEmailAttachment.FileName.OptionListExclusive;
            NewAutoCampaignEmailAttachment.FileName.Mandatory = CoreNewAutoCampaignEmailAttachment.FileName.Mandatory;
            NewAutoCampaignEmailAttachment.FileName.OptionListId = CoreNewAutoCampaignEmailAttachment.FileName.OptionListId;
            NewAutoCampaignEmailAttachment.FileName.ResourceId = CoreNewAutoCampaignEmailAttachment.FileName.ResourceId;
            NewAutoCampaignEmailAttachment.FileName.Modifiable = CoreNewAutoCampaignEmailAttachment.FileName.Modifiable;
            NewAutoCampaignEmailAttachment.FileName.FieldLabel = CoreNewAutoCampaignEmailAttachment.FileName.FieldLabel;
            NewAutoCampaignEmailAttachment.FileName.FieldName = CoreNewAutoCampaignEmailAttachment.FileName.FieldName;
            NewAutoCampaignEmailAttachment.FileName.Tag = CoreNewAutoCampaignEmailAttachment.FileName.Tag;
            // ItemType, OwnerAddressBook and Key are copied last as plain values. This top-level
            // Key is distinct from the per-field Key properties copied above.
            NewAutoCampaignEmailAttachment.ItemType = CoreNewAutoCampaignEmailAttachment.ItemType;
            NewAutoCampaignEmailAttachment.OwnerAddressBook = CoreNewAutoCampaignEmailAttachment.OwnerAddressBook;
            NewAutoCampaignEmailAttachment.Key = CoreNewAutoCampaignEmailAttachment.Key;
        }
        catch (Core.MxException Ex)
        {
            // This is reached only for Core.MxException. The exception's ErrorDetail and
            // ErrorMessage are moved into the ErrorMessage out parameter, so the failure travels
            // back as data in the normal response rather than as a SOAP fault.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // This is the single exit point: true with errMsg null, or false with errMsg set. Example:
        // if the Core constructor throws MxException, the caller gets false, a null attachment and
        // an errMsg filled from the exception.
        return bReturnValue;
    }
	
	
    /// <summary>
    /// This uses the same contract as the attachment method: true with a populated reason and a
    /// null errMsg, or false with errMsg set on Core.MxException. A reason has two text fields and
    /// one date field, and the date field copies extra date-specific properties.
    /// </summary>
    [WebMethod]
    public bool CreateNewCampaignReason(out CampaignReason NewCampaignReason, out ErrorMessage errMsg)
    {
        // Stays true unless the catch block runs.
        bool bReturnValue = true;
        NewCampaignReason = null;
        errMsg = null;
        
        try
        {
            // The Core reason is built first; if its constructor throws MxException,
            // NewCampaignReason is still null when false is returned.
            Core.CampaignReason CoreNewCampaignReason = new Core.CampaignReason();
            NewCampaignReason = new CampaignReason();
            // From here on, an MxException leaves the partly filled service object in the out
            // parameter. Name uses the same text-field property set as in the attachment method.
            NewCampaignReason.Name.MustBeUserOrGroupKey = CoreNewCampaignReason.Name.MustBeUserOrGroupKey;
            NewCampaignReason.Name.MustBeUserKey = CoreNewCampaignReason.Name.MustBeUserKey;
            NewCampaignReason.Name.MaximumCharacters = CoreNewCampaignReason.Name.MaximumCharacters;
            NewCampaignReason.Name.MinimumCharacters = CoreNewCampaignReason.Name.MinimumCharacters;
            NewCampaignReason.Name.Value = CoreNewCampaignReason.Name.Value;
            NewCampaignReason.Name.Key = CoreNewCampaignReason.Name.Key;
            NewCampaignReason.Name.OptionListDefined = CoreNewCampaignReason.Name.OptionListDefined;
            NewCampaignReason.Name.OptionListExclusive = CoreNewCampaignReason.Name.OptionListExclusive;
            NewCampaignReason.Name.Mandatory = CoreNewCampaignReason.Name.Mandatory;
            NewCampaignReason.Name.OptionListId = CoreNewCampaignReason.Name.OptionListId;
            NewCampaignReason.Name.ResourceId = CoreNewCampaignReason.Name.ResourceId;
            NewCampaignReason.Name.Modifiable = CoreNewCampaignReason.Name.Modifiable;
            NewCampaignReason.Name.FieldLabel = CoreNewCampaignReason.Name.FieldLabel;
            NewCampaignReason.Name.FieldName = CoreNewCampaignReason.Name.FieldName;
            NewCampaignReason.Name.Tag = CoreNewCampaignReason.Name.Tag;
            // Creator is copied with the text-field property set, including the user key flags.
            // Whatever default the Core constructor gives Value is passed on unchanged.
            NewCampaignReason.Creator.MustBeUserOrGroupKey = CoreNewCampaignReason.Creator.MustBeUserOrGroupKey;
            NewCampaignReason.Creator.MustBeUserKey = CoreNewCampaignReason.Creator.MustBeUserKey;
            NewCampaignReason.Creator.MaximumCharacters = CoreNewCampaignReason.Creator.MaximumCharacters;
            NewCampaignReason.Creator.MinimumCharacters = CoreNewCampaignReason.Creator.MinimumCharacters;
            NewCampaignReason.Creator.Value = CoreNewCampaignReason.Creator.Value;
            NewCampaignReason.Creator.Key = CoreNewCampaignReason.Creator.Key;
            NewCampaignReason.Creator.OptionListDefined = CoreNewCampaignReason.Creator.OptionListDefined;
            NewCampaignReason.Creator.OptionListExclusive = CoreNewCampaignReason.Creator.OptionListExclusive;
            NewCampaignReason.Creator.Mandatory = CoreNewCampaignReason.Creator.Mandatory;
            NewCampaignReason.Creator.OptionListId = CoreNewCampaignReason.Creator.OptionListId;
            NewCampaignReason.Creator.ResourceId = CoreNewCampaignReason.Creator.ResourceId;
            NewCampaignReason.Creator.Modifiable = CoreNewCampaignReason.Creator.Modifiable;
            NewCampaignReason.Creator.FieldLabel = CoreNewCampaignReason.Creator.FieldLabel;
            NewCampaignReason.Creator.FieldName = CoreNewCampaignReason.Creator.FieldName;
            NewCampaignReason.Creator.Tag = CoreNewCampaignReason.Creator.Tag;
            // CreationDate is a date field. Besides Value it copies NullPossible and separate
            // DateValue and TimeValue, and it has no character limits.
            NewCampaignReason.CreationDate.NullPossible = CoreNewCampaignReason.CreationDate.NullPossible;
            NewCampaignReason.CreationDate.TimeValue = CoreNewCampaignReason.CreationDate.TimeValue;
            NewCampaignReason.CreationDate.DateValue = CoreNewCampaignReason.CreationDate.DateValue;
            NewCampaignReason.CreationDate.Value = CoreNewCampaignReason.CreationDate.Value;
            // The three patterns are read through the Core.MxDateTime type, not from the
            // CreationDate instance, so they do not depend on that instance's state.
            NewCampaignReason.CreationDate.MxTimePattern = Core.MxDateTime.MxTimePattern;
            NewCampaignReason.CreationDate.MxDatePattern = Core.MxDateTime.MxDatePattern;
            NewCampaignReason.CreationDate.MxDateTimePattern = Core.MxDateTime.MxDateTimePattern;
            // The rest of the date field's metadata follows the same order as for the text fields.
            NewCampaignReason.CreationDate.Key = CoreNewCampaignReason.CreationDate.Key;
            NewCampaignReason.CreationDate.OptionListDefined = CoreNewCampaignReason.CreationDate.OptionListDefined;
            NewCampaignReason.CreationDate.OptionListExclusive = CoreNewCampaignReason.CreationDate.OptionListExclusive;
            NewCampaignReason.CreationDate.Mandatory = CoreNewCampaignReason.CreationDate.Mandatory;
            NewCampaignReason.CreationDate.OptionListId = CoreNewCampaignReason.CreationDate.OptionListId;
            NewCampaignReason.CreationDate.ResourceId = CoreNewCampaignReason.CreationDate.ResourceId;
            NewCampaignReason.CreationDate.Modifiable = CoreNewCampaignReason.CreationDate.Modifiable;
            NewCampaignReason.CreationDate.FieldLabel = CoreNewCampaignReason.CreationDate.FieldLabel;
            NewCampaignReason.CreationDate.FieldName = CoreNewCampaignReason.CreationDate.FieldName;
            NewCampaignReason.CreationDate.Tag = CoreNewCampaignReason.CreationDate.Tag;
            // ReasonId, Type, OwnerAddressBook and the top-level Key are plain values copied
            // directly.
            NewCampaignReason.ReasonId = CoreNewCampaignReason.ReasonId;
            NewCampaignReason.Type = CoreNewCampaignReason.Type;
            NewCampaignReason.OwnerAddressBook = CoreNewCampaignReason.OwnerAddressBook;
            NewCampaignReason.Key = CoreNewCampaignReason.Key;
        }
        catch (Core.MxException Ex)
        {
            // This uses the same error mapping as the attachment method: ErrorDetail and
            // ErrorMessage from the exception are copied into the returned ErrorMessage.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // False is returned only after the catch block has run. Any exception other than
        // MxException propagates to the web service runtime instead of reaching this line.
        return bReturnValue;
    }
}
