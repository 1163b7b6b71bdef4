/*
 * Gives a SOAP client a newly built record of one of three kinds, carrying the values that the
 * matching Valraria.Data constructor sets. Each method builds the data-layer object and then the
 * object for its out parameter. It copies the values across one member at a time: first each field
 * object's limits, option-list settings, labels, value and key, then the object-level type, owner
 * address book and key. The methods share no state and can be called in any order. Success is
 * reported by the bool return, and a data-layer MxException becomes an ErrorMessage out value with
 * false returned.
 */
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region New*** / Load*** / Save*** for AutoCampaignTemplate
    /// <summary>
    /// Returns true with a filled NewAutoCampaignTemplate and a null errMsg when construction and
    /// copying finish. Returns false with errMsg set when the data layer throws MxException.
    /// Callers should check the return value before reading the template, because after a failure
    /// it may be null or only partly filled.
    /// </summary>
    [WebMethod]
    public bool CreateNewAutoCampaignTemplate(out AutoCampaignTemplate NewAutoCampaignTemplate, out ErrorMessage errMsg)
    {
        // Starts as true and only the catch block makes it false, so every path that reaches the
        // return without an MxException reports success.
        bool isCreateSuccessful = true;

        // Both out parameters must be definitely assigned before the method returns, including the
        // path through the catch. Setting them to null here satisfies that and also gives errMsg
        // its value for the success case.
        NewAutoCampaignTemplate = null;
        errMsg = null;

        // Only Valraria.Data.MxException is caught. Any other exception, such as a
        // NullReferenceException from a field object that is not set, escapes the method and
        // reaches the caller as a SOAP fault instead of an ErrorMessage.
        try
        {
            // The data-layer constructor supplies every value copied below. If it throws
            // MxException, NewAutoCampaignTemplate is still null when the method returns false.
            Valraria.Data.AutoCampaignTemplate tmpObj = new Valraria.Data.AutoCampaignTemplate();

            // Assigned before the copying starts. An MxException raised part-way through the copy
            // therefore leaves the caller with a non-null object whose later members still hold
            // whatever this constructor set.
            NewAutoCampaignTemplate = new AutoCampaignTemplate();

        // Name is copied member by member instead of by assigning the whole field object, so the
        // out object keeps its own Name instance and only its member values change. Each line runs
        // a getter on tmpObj and a setter on the new object, and either can throw.
        NewAutoCampaignTemplate.Name.MustBeUserOrGroupKey = tmpObj.Name.MustBeUserOrGroupKey;
        NewAutoCampaignTemplate.Name.MustBeUserKey = tmpObj.Name.MustBeUserKey;
        NewAutoCampaignTemplate.Name.MaximumCharacters = tmpObj.Name.MaximumCharacters;
        NewAutoCampaignTemplate.Name.MinimumCharacters = tmpObj.Name.MinimumCharacters;
        NewAutoCampaignTemplate.Name.Value = tmpObj.Name.Value;
        NewAutoCampaignTemplate.Name.Key = tmpObj.Name.Key;
        NewAutoCampaignTemplate.Name.OptionListDefined = tmpObj.Name.OptionListDefined;
        NewAutoCampaignTemplate.Name.OptionListExclusive = tmpObj.Name.OptionListExclusive;
        NewAutoCampaignTemplate.Name.Mandatory = tmpObj.Name.Mandatory;
        NewAutoCampaignTemplate.Name.OptionListId = tmpObj.Name.OptionListId;
        NewAutoCampaignTemplate.Name.ResourceId = tmpObj.Name.ResourceId;
        NewAutoCampaignTemplate.Name.Modifiable = tmpObj.Name.Modifiable;
        NewAutoCampaignTemplate.Name.FieldLabel = tmpObj.Name.FieldLabel;
        NewAutoCampaignTemplate.Name.FieldName = tmpObj.Name.FieldName;
        NewAutoCampaignTemplate.Name.Tag = tmpObj.Name.Tag;
        // Description takes the same fifteen members as Name, in the same order: the two
        // user/group key flags, the character limits, value, key, the option-list settings,
        // mandatory, resource id, modifiable, label, field name and tag.
        NewAutoCampaignTemplate.Description.MustBeUserOrGroupKey = tmpObj.Description.MustBeUserOrGroupKey;
        NewAutoCampaignTemplate.Description.MustBeUserKey = tmpObj.Description.MustBeUserKey;
        NewAutoCampaignTemplate.Description.MaximumCharacters = tmpObj.Description.MaximumCharacters;
        NewAutoCampaignTemplate.Description.MinimumCharacters = tmpObj.Description.MinimumCharacters;
        NewAutoCampaignTemplate.Description.Value = tmpObj.Description.Value;
        NewAutoCampaignTemplate.Description.Key = tmpObj.Description.Key;
        NewAutoCampaignTemplate.Description.OptionListDefined = tmpObj.Description.OptionListDefined;
        NewAutoCampaignTemplate.Description.OptionListExclusive = tmpObj.Description.OptionListExclusive;
        NewAutoCampaignTemplate.Description.Mandatory = tmpObj.Description.Mandatory;
        NewAutoCampaignTemplate.Description.OptionListId = tmpObj.Description.OptionListId;
        NewAutoCampaignTemplate.Description.ResourceId = tmpObj.Description.ResourceId;
        NewAutoCampaignTemplate.Description.Modifiable = tmpObj.Description.Modifiable;
        NewAutoCampaignTemplate.Description.FieldLabel = tmpObj.Description.FieldLabel;
        NewAutoCampaignTemplate.Description.FieldName = tmpObj.Description.FieldName;
        NewAutoCampaignTemplate.Description.Tag = tmpObj.Description.Tag;

        // This record kind carries TemplateType where the other two kinds in this file carry
        // ItemType. It and the next two values are assigned whole rather than member by member.
        NewAutoCampaignTemplate.TemplateType = tmpObj.TemplateType;
        
        NewAutoCampaignTemplate.OwnerAddressBook = tmpObj.OwnerAddressBook;

        // Key is copied last, so the client receives whatever key the data-layer constructor
        // assigned, together with the field values above.
        NewAutoCampaignTemplate.Key = tmpObj.Key;

        }
        catch (Valraria.Data.MxException mxex)
        {
            // Marks the failure so that the return below reports false. Whatever was already
            // written to NewAutoCampaignTemplate is left in place.
            isCreateSuccessful = false;

            // Only the exception's ErrorDetail and ErrorMessage reach the client. Its type and
            // stack trace are not passed on.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        // Worked case: if the data-layer constructor throws MxException, the caller gets false, a
        // null template and an errMsg holding the exception's message and detail. With no
        // exception the caller gets true, a filled template and a null errMsg.
        return isCreateSuccessful;
    }

    #endregion  New*** / Load*** / Save*** for AutoCampaignTemplate

    #region New*** / Load*** / Save*** for EmailAttachment
    /// <summary>
    /// Follows the same contract as CreateNewAutoCampaignTemplate for an attachment record. It
    /// returns true with a filled NewEmailAttachment, or false with errMsg set after an
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool CreateNewEmailAttachment(out EmailAttachment NewEmailAttachment, out ErrorMessage errMsg)
    {
        // Stays true unless the catch below runs.
        bool isCreateSuccessful = true;

        // Out parameters get their initial values before the try so that both are assigned on
        // every return path.
        NewEmailAttachment = null;
        errMsg = null;

        // As in the first method, only MxException is caught here. Any other exception leaves the
        // method as a SOAP fault, and no ErrorMessage is built.
        try
        {
            // If this constructor throws MxException, NewEmailAttachment is still null on return.
            Valraria.Data.EmailAttachment tmpObj = new Valraria.Data.EmailAttachment();

            // Created before the copy begins, so a failure midway returns false together with a
            // partly filled object rather than null.
            NewEmailAttachment = new EmailAttachment();

        // Name, Extension, Description and Owner are text-style fields. Each gets the same fifteen
        // members, copied in the same order.
        NewEmailAttachment.Name.MustBeUserOrGroupKey = tmpObj.Name.MustBeUserOrGroupKey;
        NewEmailAttachment.Name.MustBeUserKey = tmpObj.Name.MustBeUserKey;
        NewEmailAttachment.Name.MaximumCharacters = tmpObj.Name.MaximumCharacters;
        NewEmailAttachment.Name.MinimumCharacters = tmpObj.Name.MinimumCharacters;
        NewEmailAttachment.Name.Value = tmpObj.Name.Value;
        NewEmailAttachment.Name.Key = tmpObj.Name.Key;
        NewEmailAttachment.Name.OptionListDefined = tmpObj.Name.OptionListDefined;
        NewEmailAttachment.Name.OptionListExclusive = tmpObj.Name.OptionListExclusive;
        NewEmailAttachment.Name.Mandatory = tmpObj.Name.Mandatory;
        NewEmailAttachment.Name.OptionListId = tmpObj.Name.OptionListId;
        NewEmailAttachment.Name.ResourceId = tmpObj.Name.ResourceId;
        NewEmailAttachment.Name.Modifiable = tmpObj.Name.Modifiable;
        NewEmailAttachment.Name.FieldLabel = tmpObj.Name.FieldLabel;
        NewEmailAttachment.Name.FieldName = tmpObj.Name.FieldName;
        NewEmailAttachment.Name.Tag = tmpObj.Name.Tag;
        NewEmailAttachment.Extension.MustBeUserOrGroupKey = tmpObj.Extension.MustBeUserOrGroupKey;
        NewEmailAttachment.Extension.MustBeUserKey = tmpObj.Extension.MustBeUserKey;
        NewEmailAttachment.Extension.MaximumCharacters = tmpObj.Extension.MaximumCharacters;
        NewEmailAttachment.Extension.MinimumCharacters = tmpObj.Extension.MinimumCharacters;
        NewEmailAttachment.Extension.Value = tmpObj.Extension.Value;
        NewEmailAttachment.Extension.Key = tmpObj.Extension.Key;
        NewEmailAttachment.Extension.OptionListDefined = tmpObj.Extension.OptionListDefined;
        NewEmailAttachment.Extension.OptionListExclusive = tmpObj.Extension.OptionListExclusive;
        NewEmailAttachment.Extension.Mandatory = tmpObj.Extension.Mandatory;
        NewEmailAttachment.Extension.OptionListId = tmpObj.Extension.OptionListId;
        NewEmailAttachment.Extension.ResourceId = tmpObj.Extension.ResourceId;
        NewEmailAttachment.Extension.Modifiable = tmpObj.Extension.Modifiable;
        NewEmailAttachment.Extension.FieldLabel = tmpObj.Extension.FieldLabel;
        NewEmailAttachment.Extension.FieldName = tmpObj.Extension.FieldName;
        NewEmailAttachment.Extension.Tag = tmpObj.Extension.Tag;
        NewEmailAttachment.Description.MustBeUserOrGroupKey = tmpObj.Description.MustBeUserOrGroupKey;
        NewEmailAttachment.Description.MustBeUserKey = tmpObj.Description.MustBeUserKey;
        NewEmailAttachment.Description.MaximumCharacters = tmpObj.Description.MaximumCharacters;
        NewEmailAttachment.Description.MinimumCharacters = tmpObj.Description.MinimumCharacters;
        NewEmailAttachment.Description.Value = tmpObj.Description.Value;
        NewEmailAttachment.Description.Key = tmpObj.Description.Key;
        NewEmailAttachment.Description.OptionListDefined = tmpObj.Description.OptionListDefined;
        NewEmailAttachment.Description.OptionListExclusive = tmpObj.Description.OptionListExclusive;
        NewEmailAttachment.Description.Mandatory = tmpObj.Description.Mandatory;
        NewEmailAttachment.Description.OptionListId = tmpObj.Description.OptionListId;
        NewEmailAttachment.Description.ResourceId = tmpObj.Description.ResourceId;
        NewEmailAttachment.Description.Modifiable = tmpObj.Description.Modifiable;
        NewEmailAttachment.Description.FieldLabel = tmpObj.Description.FieldLabel;
        NewEmailAttachment.Description.FieldName = tmpObj.Description.FieldName;
        NewEmailAttachment.Description.Tag = tmpObj.Description.Tag;
        // Owner is handled exactly like the three text fields above. Its user/group key flags are
        // copied along with its value and key.
        NewEmailAttachment.Owner.MustBeUserOrGroupKey = tmpObj.Owner.MustBeUserOrGroupKey;
        NewEmailAttachment.Owner.MustBeUserKey = tmpObj.Owner.MustBeUserKey;
        NewEmailAttachment.Owner.MaximumCharacters = tmpObj.Owner.MaximumCharacters;
        NewEmailAttachment.Owner.MinimumCharacters = tmpObj.Owner.MinimumCharacters;
        NewEmailAttachment.Owner.Value = tmpObj.Owner.Value;
        NewEmailAttachment.Owner.Key = tmpObj.Owner.Key;
        NewEmailAttachment.Owner.OptionListDefined = tmpObj.Owner.OptionListDefined;
        NewEmailAttachment.Owner.OptionListExclusive = tmpObj.Owner.OptionListExclusive;
        NewEmailAttachment.Owner.Mandatory = tmpObj.Owner.Mandatory;
        NewEmailAttachment.Owner.OptionListId = tmpObj.Owner.OptionListId;
        NewEmailAttachment.Owner.ResourceId = tmpObj.Owner.ResourceId;
        NewEmailAttachment.Owner.Modifiable = tmpObj.Owner.Modifiable;
        NewEmailAttachment.Owner.FieldLabel = tmpObj.Owner.FieldLabel;
        NewEmailAttachment.Owner.FieldName = tmpObj.Owner.FieldName;
        NewEmailAttachment.Owner.Tag = tmpObj.Owner.Tag;
        // Status and Size use a numeric member set. MaximumValue and MinimumValue take the place
        // of the character limits, and the two user/group key flags are not copied.
        NewEmailAttachment.Status.Value = tmpObj.Status.Value;
        NewEmailAttachment.Status.MaximumValue = tmpObj.Status.MaximumValue;
        NewEmailAttachment.Status.MinimumValue = tmpObj.Status.MinimumValue;
        NewEmailAttachment.Status.Key = tmpObj.Status.Key;
        NewEmailAttachment.Status.OptionListDefined = tmpObj.Status.OptionListDefined;
        NewEmailAttachment.Status.OptionListExclusive = tmpObj.Status.OptionListExclusive;
        NewEmailAttachment.Status.Mandatory = tmpObj.Status.Mandatory;
        NewEmailAttachment.Status.OptionListId = tmpObj.Status.OptionListId;
        NewEmailAttachment.Status.ResourceId = tmpObj.Status.ResourceId;
        NewEmailAttachment.Status.Modifiable = tmpObj.Status.Modifiable;
        NewEmailAttachment.Status.FieldLabel = tmpObj.Status.FieldLabel;
        NewEmailAttachment.Status.FieldName = tmpObj.Status.FieldName;
        NewEmailAttachment.Status.Tag = tmpObj.Status.Tag;
        // Size is copied with the same thirteen members as Status, in the same order.
        NewEmailAttachment.Size.Value = tmpObj.Size.Value;
        NewEmailAttachment.Size.MaximumValue = tmpObj.Size.MaximumValue;
        NewEmailAttachment.Size.MinimumValue = tmpObj.Size.MinimumValue;
        NewEmailAttachment.Size.Key = tmpObj.Size.Key;
        NewEmailAttachment.Size.OptionListDefined = tmpObj.Size.OptionListDefined;
        NewEmailAttachment.Size.OptionListExclusive = tmpObj.Size.OptionListExclusive;
        NewEmailAttachment.Size.Mandatory = tmpObj.Size.Mandatory;
        NewEmailAttachment.Size.OptionListId = tmpObj.Size.OptionListId;
        NewEmailAttachment.Size.ResourceId = tmpObj.Size.ResourceId;
        NewEmailAttachment.Size.Modifiable = tmpObj.Size.Modifiable;
        NewEmailAttachment.Size.FieldLabel = tmpObj.Size.FieldLabel;
        NewEmailAttachment.Size.FieldName = tmpObj.Size.FieldName;
        NewEmailAttachment.Size.Tag = tmpObj.Size.Tag;

        // ItemType, OwnerAddressBook and Key are assigned directly, after all six field objects
        // are done.
        NewEmailAttachment.ItemType = tmpObj.ItemType;
        
        NewEmailAttachment.OwnerAddressBook = tmpObj.OwnerAddressBook;

        // Key comes last, as in the other two methods.
        NewEmailAttachment.Key = tmpObj.Key;

        }
        catch (Valraria.Data.MxException mxex)
        {
            // Failure is reported only through the return value and errMsg.
            isCreateSuccessful = false;

            // errMsg carries just the exception's detail and message text.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        // Returns false only when an MxException was caught, and true on every other path that
        // reaches this line.
        return isCreateSuccessful;
    }

    #endregion  New*** / Load*** / Save*** for EmailAttachment

    #region New*** / Load*** / Save*** for MessageBodyTemplate
    /// <summary>
    /// Mirrors CreateNewEmailAttachment member for member: the same six field objects in the same
    /// order, then ItemType, OwnerAddressBook and Key. The error handling and the meaning of the
    /// return value are also the same.
    /// </summary>
    [WebMethod]
    public bool CreateNewMessageBodyTemplate(out MessageBodyTemplate NewMessageBodyTemplate, out ErrorMessage errMsg)
    {
        // Stays true unless the catch below runs.
        bool isCreateSuccessful = true;

        // Assigned before the try so that both out parameters are set on every path that returns.
        NewMessageBodyTemplate = null;
        errMsg = null;

        // Only MxException is turned into an ErrorMessage. Other exceptions leave the method
        // uncaught.
        try
        {
            // Every value copied below comes from this constructor. If it throws MxException, the
            // caller receives a null NewMessageBodyTemplate.
            Valraria.Data.MessageBodyTemplate tmpObj = new Valraria.Data.MessageBodyTemplate();

            // Created ahead of the copy, so an exception during copying leaves a partly filled
            // object in the out parameter.
            NewMessageBodyTemplate = new MessageBodyTemplate();

        // Name, Extension, Description and Owner each take the fifteen text-field members in the
        // same order used for attachments.
        NewMessageBodyTemplate.Name.MustBeUserOrGroupKey = tmpObj.Name.MustBeUserOrGroupKey;
        NewMessageBodyTemplate.Name.MustBeUserKey = tmpObj.Name.MustBeUserKey;
        NewMessageBodyTemplate.Name.MaximumCharacters = tmpObj.Name.MaximumCharacters;
        NewMessageBodyTemplate.Name.MinimumCharacters = tmpObj.Name.MinimumCharacters;
        NewMessageBodyTemplate.Name.Value = tmpObj.Name.Value;
        NewMessageBodyTemplate.Name.Key = tmpObj.Name.Key;
        NewMessageBodyTemplate.Name.OptionListDefined = tmpObj.Name.OptionListDefined;
        NewMessageBodyTemplate.Name.OptionListExclusive = tmpObj.Name.OptionListExclusive;
        NewMessageBodyTemplate.Name.Mandatory = tmpObj.Name.Mandatory;
        NewMessageBodyTemplate.Name.OptionListId = tmpObj.Name.OptionListId;
        NewMessageBodyTemplate.Name.ResourceId = tmpObj.Name.ResourceId;
        NewMessageBodyTemplate.Name.Modifiable = tmpObj.Name.Modifiable;
        NewMessageBodyTemplate.Name.FieldLabel = tmpObj.Name.FieldLabel;
        NewMessageBodyTemplate.Name.FieldName = tmpObj.Name.FieldName;
        NewMessageBodyTemplate.Name.Tag = tmpObj.Name.Tag;
        NewMessageBodyTemplate.Extension.MustBeUserOrGroupKey = tmpObj.Extension.MustBeUserOrGroupKey;
        NewMessageBodyTemplate.Extension.MustBeUserKey = tmpObj.Extension.MustBeUserKey;
        NewMessageBodyTemplate.Extension.MaximumCharacters = tmpObj.Extension.MaximumCharacters;
        NewMessageBodyTemplate.Extension.MinimumCharacters = tmpObj.Extension.MinimumCharacters;
        NewMessageBodyTemplate.Extension.Value = tmpObj.Extension.Value;
        NewMessageBodyTemplate.Extension.Key = tmpObj.Extension.Key;
        NewMessageBodyTemplate.Extension.OptionListDefined = tmpObj.Extension.OptionListDefined;
        NewMessageBodyTemplate.Extension.OptionListExclusive = tmpObj.Extension.OptionListExclusive;
        NewMessageBodyTemplate.Extension.Mandatory = tmpObj.Extension.Mandatory;
        NewMessageBodyTemplate.Extension.OptionListId = tmpObj.Extension.OptionListId;
        NewMessageBodyTemplate.Extension.ResourceId = tmpObj.Extension.ResourceId;
        NewMessageBodyTemplate.Extension.Modifiable = tmpObj.Extension.Modifiable;
        NewMessageBodyTemplate.Extension.FieldLabel = tmpObj.Extension.FieldLabel;
        NewMessageBodyTemplate.Extension.FieldName = tmpObj.Extension.FieldName;
        NewMessageBodyTemplate.Extension.Tag = tmpObj.Extension.Tag;
        NewMessageBodyTemplate.Description.MustBeUserOrGroupKey = tmpObj.Description.MustBeUserOrGroupKey;
        NewMessageBodyTemplate.Description.MustBeUserKey = tmpObj.Description.MustBeUserKey;
        NewMessageBodyTemplate.Description.MaximumCharacters = tmpObj.Description.MaximumCharacters;
        NewMessageBodyTemplate.Description.MinimumCharacters = tmpObj.Description.MinimumCharacters;
        NewMessageBodyTemplate.Description.Value = tmpObj.Description.Value;
        NewMessageBodyTemplate.Description.Key = tmpObj.Description.Key;
        NewMessageBodyTemplate.Description.OptionListDefined = tmpObj.Description.OptionListDefined;
        NewMessageBodyTemplate.Description.OptionListExclusive = tmpObj.Description.OptionListExclusive;
        NewMessageBodyTemplate.Description.Mandatory = tmpObj.Description.Mandatory;
        NewMessageBodyTemplate.Description.OptionListId = tmpObj.Description.OptionListId;
        NewMessageBodyTemplate.Description.ResourceId = tmpObj.Description.ResourceId;
        NewMessageBodyTemplate.Description.Modifiable = tmpObj.Description.Modifiable;
        NewMessageBodyTemplate.Description.FieldLabel = tmpObj.Description.FieldLabel;
        NewMessageBodyTemplate.Description.FieldName = tmpObj.Description.FieldName;
        NewMessageBodyTemplate.Description.Tag = tmpObj.Description.Tag;
        NewMessageBodyTemplate.Owner.MustBeUserOrGroupKey = tmpObj.Owner.MustBeUserOrGroupKey;
        NewMessageBodyTemplate.Owner.MustBeUserKey = tmpObj.Owner.MustBeUserKey;
        NewMessageBodyTemplate.Owner.MaximumCharacters = tmpObj.Owner.MaximumCharacters;
        NewMessageBodyTemplate.Owner.MinimumCharacters = tmpObj.Owner.MinimumCharacters;
        NewMessageBodyTemplate.Owner.Value = tmpObj.Owner.Value;
        NewMessageBodyTemplate.Owner.Key = tmpObj.Owner.Key;
        NewMessageBodyTemplate.Owner.OptionListDefined = tmpObj.Owner.OptionListDefined;
        NewMessageBodyTemplate.Owner.OptionListExclusive = tmpObj.Owner.OptionListExclusive;
        NewMessageBodyTemplate.Owner.Mandatory = tmpObj.Owner.Mandatory;
        NewMessageBodyTemplate.Owner.OptionListId = tmpObj.Owner.OptionListId;
        NewMessageBodyTemplate.Owner.ResourceId = tmpObj.Owner.ResourceId;
        NewMessageBodyTemplate.Owner.Modifiable = tmpObj.Owner.Modifiable;
        NewMessageBodyTemplate.Owner.FieldLabel = tmpObj.Owner.FieldLabel;
        NewMessageBodyTemplate.Owner.FieldName = tmpObj.Owner.FieldName;
        NewMessageBodyTemplate.Owner.Tag = tmpObj.Owner.Tag;
        // Status and Size take the numeric member set with MaximumValue and MinimumValue and no
        // user/group key flags.
        NewMessageBodyTemplate.Status.Value = tmpObj.Status.Value;
        NewMessageBodyTemplate.Status.MaximumValue = tmpObj.Status.MaximumValue;
        NewMessageBodyTemplate.Status.MinimumValue = tmpObj.Status.MinimumValue;
        NewMessageBodyTemplate.Status.Key = tmpObj.Status.Key;
        NewMessageBodyTemplate.Status.OptionListDefined = tmpObj.Status.OptionListDefined;
        NewMessageBodyTemplate.Status.OptionListExclusive = tmpObj.Status.OptionListExclusive;
        NewMessageBodyTemplate.Status.Mandatory = tmpObj.Status.Mandatory;
        NewMessageBodyTemplate.Status.OptionListId = tmpObj.Status.OptionListId;
        NewMessageBodyTemplate.Status.ResourceId = tmpObj.Status.ResourceId;
        NewMessageBodyTemplate.Status.Modifiable = tmpObj.Status.Modifiable;
        NewMessageBodyTemplate.Status.FieldLabel = tmpObj.Status.FieldLabel;
        NewMessageBodyTemplate.Status.FieldName = tmpObj.Status.FieldName;
        NewMessageBodyTemplate.Status.Tag = tmpObj.Status.Tag;
        NewMessageBodyTemplate.Size.Value = tmpObj.Size.Value;
        NewMessageBodyTemplate.Size.MaximumValue = tmpObj.Size.MaximumValue;
        NewMessageBodyTemplate.Size.MinimumValue = tmpObj.Size.MinimumValue;
        NewMessageBodyTemplate.Size.Key = tmpObj.Size.Key;
        NewMessageBodyTemplate.Size.OptionListDefined = tmpObj.Size.OptionListDefined;
        NewMessageBodyTemplate.Size.OptionListExclusive = tmpObj.Size.OptionListExclusive;
        NewMessageBodyTemplate.Size.Mandatory = tmpObj.Size.Mandatory;
        NewMessageBodyTemplate.Size.OptionListId = tmpObj.Size.OptionListId;
        NewMessageBodyTemplate.Size.ResourceId = tmpObj.Size.ResourceId;
        NewMessageBodyTemplate.Size.Modifiable = tmpObj.Size.Modifiable;
        NewMessageBodyTemplate.Size.FieldLabel = tmpObj.Size.FieldLabel;
        NewMessageBodyTemplate.Size.FieldName = tmpObj.Size.FieldName;
        NewMessageBodyTemplate.Size.Tag = tmpObj.Size.Tag;

        // The object-level values follow the field objects and are assigned whole rather than
        // member by member.
        NewMessageBodyTemplate.ItemType = tmpObj.ItemType;
        
        NewMessageBodyTemplate.OwnerAddressBook = tmpObj.OwnerAddressBook;

        // Key is copied last, so the client gets the key chosen by the data-layer constructor.
        NewMessageBodyTemplate.Key = tmpObj.Key;

        }
        catch (Valraria.Data.MxException mxex)
        {
            // Marks failure so that the return below reports false.
            isCreateSuccessful = false;

            // Only the exception's ErrorDetail and ErrorMessage are passed back to the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        // Returns true unless an MxException was caught. In that case errMsg is non-null and the
        // template may be null or partly filled.
        return isCreateSuccessful;
    }

    #endregion  New*** / Load*** / Save*** for MessageBodyTemplate
}
