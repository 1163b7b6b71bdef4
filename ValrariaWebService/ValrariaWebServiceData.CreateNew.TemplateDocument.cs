/*
 * Exposes a web method that builds a blank template document with the data layer and hands its
 * field values and field rules to the client. It constructs a data-layer TemplateDocument, then
 * copies each field's value and constraints into a web-service TemplateDocument that the service
 * can serialize: its limits, mandatory and modifiable flags, option-list settings, resource id,
 * label, name and tag. Date-time formatting patterns come from static members of the data-layer
 * MxDateTime type, not from the instance. The boolean return reports success, while the new
 * document and any error go back through two out parameters. An MxException from the data layer
 * becomes an ErrorMessage instead of escaping the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria;
using MData = Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Takes no input. On success it returns true and NewTemplateDocument holds every field value
    /// and constraint that the data-layer constructor set up. On an MxException it returns false
    /// and errMsg holds the error text. The caller should check the return value before trusting
    /// either out parameter.
    /// </summary>
    [WebMethod]
    public bool CreateNewTemplateDocument(out TemplateDocument NewTemplateDocument, out ErrorMessage errMsg)
    {
        // success starts true and only the catch block sets it to false, so any run that gets
        // through the whole try block reports true.
        bool success = true;
        // C# requires every out parameter to be assigned on every path before the method returns,
        // and these two assignments cover that. If the data-layer constructor itself throws,
        // NewTemplateDocument stays null on the failure path.
        NewTemplateDocument = null;
        // errMsg is only replaced inside the catch block, so it stays null on success. A caller
        // can therefore test either the return value or errMsg for null to tell the two outcomes
        // apart.
        errMsg = null;

        // Only MData.MxException is caught below. Any other exception, such as a
        // NullReferenceException from a field object that was never created, leaves this method.
        // The ASMX runtime then reports it to the client as a SOAP fault rather than through
        // errMsg.
        try
        {
            // Create the Valraria TemplateDocument object.
            MData.TemplateDocument myMxTemplateDocument = new MData.TemplateDocument();

            // Construct a TemplateDocument object to return
            // to the Client.
            NewTemplateDocument = new TemplateDocument();

            // Assign Field values
            NewTemplateDocument.RecordId.Value = myMxTemplateDocument.RecordId.Value;
            // RecordId uses the numeric-style field shape, which has Value, MaximumValue and
            // MinimumValue. The limits are passed through unchanged and are not checked against
            // Value here. IsANote and DocumentBytes follow the same shape further down.
            NewTemplateDocument.RecordId.MaximumValue = myMxTemplateDocument.RecordId.MaximumValue;
            NewTemplateDocument.RecordId.MinimumValue = myMxTemplateDocument.RecordId.MinimumValue;
            NewTemplateDocument.RecordId.Key = myMxTemplateDocument.RecordId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are copied as a set. A
            // client reading only one of them would lose part of the option-list rule the data
            // layer attached to the field.
            NewTemplateDocument.RecordId.OptionListDefined = myMxTemplateDocument.RecordId.OptionListDefined;
            NewTemplateDocument.RecordId.OptionListExclusive = myMxTemplateDocument.RecordId.OptionListExclusive;
            // Mandatory and Modifiable are copied as plain values. Nothing in this method enforces
            // them, so any enforcement happens wherever the returned document is later used.
            NewTemplateDocument.RecordId.Mandatory = myMxTemplateDocument.RecordId.Mandatory;
            NewTemplateDocument.RecordId.OptionListId = myMxTemplateDocument.RecordId.OptionListId;
            // ResourceId is carried per field, next to FieldLabel and FieldName, so each field
            // keeps its own identifiers on the client side.
            NewTemplateDocument.RecordId.ResourceId = myMxTemplateDocument.RecordId.ResourceId;
            NewTemplateDocument.RecordId.Modifiable = myMxTemplateDocument.RecordId.Modifiable;
            NewTemplateDocument.RecordId.FieldLabel = myMxTemplateDocument.RecordId.FieldLabel;
            NewTemplateDocument.RecordId.FieldName = myMxTemplateDocument.RecordId.FieldName;
            // Tag is the last member copied in every field group. A member added to a data-layer
            // field type is not sent to the client unless a matching line is added to every group
            // of that type.
            NewTemplateDocument.RecordId.Tag = myMxTemplateDocument.RecordId.Tag;

            // Assign Field values
            NewTemplateDocument.Owner.MustBeUserOrGroupKey = myMxTemplateDocument.Owner.MustBeUserOrGroupKey;
            // Owner uses the text-style field shape. Instead of numeric limits it has
            // MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters and MinimumCharacters.
            // Description, Creator, NoteText, LongDescription, Category, TemplateType and
            // TemplateText repeat this exact sequence of members.
            NewTemplateDocument.Owner.MustBeUserKey = myMxTemplateDocument.Owner.MustBeUserKey;
            // The character limits are copied as they are, without comparing them to the length of
            // Value. If MaximumCharacters were 50 and Value held 60 characters, both would still
            // be passed on unchanged.
            NewTemplateDocument.Owner.MaximumCharacters = myMxTemplateDocument.Owner.MaximumCharacters;
            NewTemplateDocument.Owner.MinimumCharacters = myMxTemplateDocument.Owner.MinimumCharacters;
            NewTemplateDocument.Owner.Value = myMxTemplateDocument.Owner.Value;
            // Each field has its own Key, separate from the document-level Key copied at the end
            // of the try block. Swapping the two would leave the client with field and document
            // identifiers that do not match.
            NewTemplateDocument.Owner.Key = myMxTemplateDocument.Owner.Key;
            NewTemplateDocument.Owner.OptionListDefined = myMxTemplateDocument.Owner.OptionListDefined;
            NewTemplateDocument.Owner.OptionListExclusive = myMxTemplateDocument.Owner.OptionListExclusive;
            NewTemplateDocument.Owner.Mandatory = myMxTemplateDocument.Owner.Mandatory;
            // The option-list id is copied even when OptionListDefined is false. The client gets
            // the raw pair and has to decide for itself whether the id applies.
            NewTemplateDocument.Owner.OptionListId = myMxTemplateDocument.Owner.OptionListId;
            NewTemplateDocument.Owner.ResourceId = myMxTemplateDocument.Owner.ResourceId;
            NewTemplateDocument.Owner.Modifiable = myMxTemplateDocument.Owner.Modifiable;
            NewTemplateDocument.Owner.FieldLabel = myMxTemplateDocument.Owner.FieldLabel;
            NewTemplateDocument.Owner.FieldName = myMxTemplateDocument.Owner.FieldName;
            NewTemplateDocument.Owner.Tag = myMxTemplateDocument.Owner.Tag;

            // Assign Field values
            NewTemplateDocument.Description.MustBeUserOrGroupKey = myMxTemplateDocument.Description.MustBeUserOrGroupKey;
            // Description starts a second text-style group and has the same member order as Owner.
            // Keeping the groups identical makes a missing line easy to spot when comparing them.
            NewTemplateDocument.Description.MustBeUserKey = myMxTemplateDocument.Description.MustBeUserKey;
            NewTemplateDocument.Description.MaximumCharacters = myMxTemplateDocument.Description.MaximumCharacters;
            NewTemplateDocument.Description.MinimumCharacters = myMxTemplateDocument.Description.MinimumCharacters;
            // The Value of a new document is whatever the data-layer constructor put there. This
            // method adds no defaults of its own.
            NewTemplateDocument.Description.Value = myMxTemplateDocument.Description.Value;
            NewTemplateDocument.Description.Key = myMxTemplateDocument.Description.Key;
            NewTemplateDocument.Description.OptionListDefined = myMxTemplateDocument.Description.OptionListDefined;
            NewTemplateDocument.Description.OptionListExclusive = myMxTemplateDocument.Description.OptionListExclusive;
            NewTemplateDocument.Description.Mandatory = myMxTemplateDocument.Description.Mandatory;
            NewTemplateDocument.Description.OptionListId = myMxTemplateDocument.Description.OptionListId;
            NewTemplateDocument.Description.ResourceId = myMxTemplateDocument.Description.ResourceId;
            NewTemplateDocument.Description.Modifiable = myMxTemplateDocument.Description.Modifiable;
            NewTemplateDocument.Description.FieldLabel = myMxTemplateDocument.Description.FieldLabel;
            NewTemplateDocument.Description.FieldName = myMxTemplateDocument.Description.FieldName;
            NewTemplateDocument.Description.Tag = myMxTemplateDocument.Description.Tag;

            // Assign Field values
            NewTemplateDocument.DateTime.NullPossible = myMxTemplateDocument.DateTime.NullPossible;
            // DateTime has its own field shape, with NullPossible, separate TimeValue and
            // DateValue, and a combined Value. It has no character or numeric limits.
            NewTemplateDocument.DateTime.TimeValue = myMxTemplateDocument.DateTime.TimeValue;
            // DateValue and TimeValue are copied independently of Value. Any consistency between
            // the three parts comes from the data-layer object, not from this method.
            NewTemplateDocument.DateTime.DateValue = myMxTemplateDocument.DateTime.DateValue;
            NewTemplateDocument.DateTime.Value = myMxTemplateDocument.DateTime.Value;
            // The three pattern lines read static members through the type name
            // Valraria.Data.MxDateTime, not through myMxTemplateDocument.DateTime. Every document
            // returned therefore gets the same patterns, whatever the instance holds.
            NewTemplateDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewTemplateDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            // The combined date-time pattern is sent along with the separate date and time
            // patterns, so the client receives all three format strings together.
            NewTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward, the DateTime group copies the same shared members as every other
            // field: key, option-list settings, flags, identifiers, label, name and tag.
            NewTemplateDocument.DateTime.Key = myMxTemplateDocument.DateTime.Key;
            NewTemplateDocument.DateTime.OptionListDefined = myMxTemplateDocument.DateTime.OptionListDefined;
            NewTemplateDocument.DateTime.OptionListExclusive = myMxTemplateDocument.DateTime.OptionListExclusive;
            NewTemplateDocument.DateTime.Mandatory = myMxTemplateDocument.DateTime.Mandatory;
            NewTemplateDocument.DateTime.OptionListId = myMxTemplateDocument.DateTime.OptionListId;
            NewTemplateDocument.DateTime.ResourceId = myMxTemplateDocument.DateTime.ResourceId;
            NewTemplateDocument.DateTime.Modifiable = myMxTemplateDocument.DateTime.Modifiable;
            NewTemplateDocument.DateTime.FieldLabel = myMxTemplateDocument.DateTime.FieldLabel;
            NewTemplateDocument.DateTime.FieldName = myMxTemplateDocument.DateTime.FieldName;
            NewTemplateDocument.DateTime.Tag = myMxTemplateDocument.DateTime.Tag;

            // Assign Field values
            NewTemplateDocument.Creator.MustBeUserOrGroupKey = myMxTemplateDocument.Creator.MustBeUserOrGroupKey;
            // Creator is another text-style group, copied member by member in the same order as
            // Owner.
            NewTemplateDocument.Creator.MustBeUserKey = myMxTemplateDocument.Creator.MustBeUserKey;
            NewTemplateDocument.Creator.MaximumCharacters = myMxTemplateDocument.Creator.MaximumCharacters;
            NewTemplateDocument.Creator.MinimumCharacters = myMxTemplateDocument.Creator.MinimumCharacters;
            NewTemplateDocument.Creator.Value = myMxTemplateDocument.Creator.Value;
            NewTemplateDocument.Creator.Key = myMxTemplateDocument.Creator.Key;
            NewTemplateDocument.Creator.OptionListDefined = myMxTemplateDocument.Creator.OptionListDefined;
            NewTemplateDocument.Creator.OptionListExclusive = myMxTemplateDocument.Creator.OptionListExclusive;
            NewTemplateDocument.Creator.Mandatory = myMxTemplateDocument.Creator.Mandatory;
            NewTemplateDocument.Creator.OptionListId = myMxTemplateDocument.Creator.OptionListId;
            NewTemplateDocument.Creator.ResourceId = myMxTemplateDocument.Creator.ResourceId;
            NewTemplateDocument.Creator.Modifiable = myMxTemplateDocument.Creator.Modifiable;
            NewTemplateDocument.Creator.FieldLabel = myMxTemplateDocument.Creator.FieldLabel;
            NewTemplateDocument.Creator.FieldName = myMxTemplateDocument.Creator.FieldName;
            NewTemplateDocument.Creator.Tag = myMxTemplateDocument.Creator.Tag;

            // Assign Field values
            NewTemplateDocument.IsANote.Value = myMxTemplateDocument.IsANote.Value;
            // IsANote uses the numeric-style shape like RecordId, so it carries MaximumValue and
            // MinimumValue rather than character limits.
            NewTemplateDocument.IsANote.MaximumValue = myMxTemplateDocument.IsANote.MaximumValue;
            NewTemplateDocument.IsANote.MinimumValue = myMxTemplateDocument.IsANote.MinimumValue;
            NewTemplateDocument.IsANote.Key = myMxTemplateDocument.IsANote.Key;
            NewTemplateDocument.IsANote.OptionListDefined = myMxTemplateDocument.IsANote.OptionListDefined;
            NewTemplateDocument.IsANote.OptionListExclusive = myMxTemplateDocument.IsANote.OptionListExclusive;
            NewTemplateDocument.IsANote.Mandatory = myMxTemplateDocument.IsANote.Mandatory;
            NewTemplateDocument.IsANote.OptionListId = myMxTemplateDocument.IsANote.OptionListId;
            NewTemplateDocument.IsANote.ResourceId = myMxTemplateDocument.IsANote.ResourceId;
            NewTemplateDocument.IsANote.Modifiable = myMxTemplateDocument.IsANote.Modifiable;
            NewTemplateDocument.IsANote.FieldLabel = myMxTemplateDocument.IsANote.FieldLabel;
            NewTemplateDocument.IsANote.FieldName = myMxTemplateDocument.IsANote.FieldName;
            NewTemplateDocument.IsANote.Tag = myMxTemplateDocument.IsANote.Tag;

            // Assign Field values
            NewTemplateDocument.NoteText.MustBeUserOrGroupKey = myMxTemplateDocument.NoteText.MustBeUserOrGroupKey;
            // NoteText follows the text-style sequence. Its character limits come straight from
            // the data-layer field.
            NewTemplateDocument.NoteText.MustBeUserKey = myMxTemplateDocument.NoteText.MustBeUserKey;
            NewTemplateDocument.NoteText.MaximumCharacters = myMxTemplateDocument.NoteText.MaximumCharacters;
            NewTemplateDocument.NoteText.MinimumCharacters = myMxTemplateDocument.NoteText.MinimumCharacters;
            NewTemplateDocument.NoteText.Value = myMxTemplateDocument.NoteText.Value;
            NewTemplateDocument.NoteText.Key = myMxTemplateDocument.NoteText.Key;
            NewTemplateDocument.NoteText.OptionListDefined = myMxTemplateDocument.NoteText.OptionListDefined;
            NewTemplateDocument.NoteText.OptionListExclusive = myMxTemplateDocument.NoteText.OptionListExclusive;
            NewTemplateDocument.NoteText.Mandatory = myMxTemplateDocument.NoteText.Mandatory;
            NewTemplateDocument.NoteText.OptionListId = myMxTemplateDocument.NoteText.OptionListId;
            NewTemplateDocument.NoteText.ResourceId = myMxTemplateDocument.NoteText.ResourceId;
            NewTemplateDocument.NoteText.Modifiable = myMxTemplateDocument.NoteText.Modifiable;
            NewTemplateDocument.NoteText.FieldLabel = myMxTemplateDocument.NoteText.FieldLabel;
            NewTemplateDocument.NoteText.FieldName = myMxTemplateDocument.NoteText.FieldName;
            NewTemplateDocument.NoteText.Tag = myMxTemplateDocument.NoteText.Tag;

            // Assign Field values
            NewTemplateDocument.LongDescription.MustBeUserOrGroupKey = myMxTemplateDocument.LongDescription.MustBeUserOrGroupKey;
            // LongDescription follows the same text-style sequence. Any limit on its length is
            // whatever MaximumCharacters holds on the data-layer field.
            NewTemplateDocument.LongDescription.MustBeUserKey = myMxTemplateDocument.LongDescription.MustBeUserKey;
            NewTemplateDocument.LongDescription.MaximumCharacters = myMxTemplateDocument.LongDescription.MaximumCharacters;
            NewTemplateDocument.LongDescription.MinimumCharacters = myMxTemplateDocument.LongDescription.MinimumCharacters;
            NewTemplateDocument.LongDescription.Value = myMxTemplateDocument.LongDescription.Value;
            NewTemplateDocument.LongDescription.Key = myMxTemplateDocument.LongDescription.Key;
            NewTemplateDocument.LongDescription.OptionListDefined = myMxTemplateDocument.LongDescription.OptionListDefined;
            NewTemplateDocument.LongDescription.OptionListExclusive = myMxTemplateDocument.LongDescription.OptionListExclusive;
            NewTemplateDocument.LongDescription.Mandatory = myMxTemplateDocument.LongDescription.Mandatory;
            NewTemplateDocument.LongDescription.OptionListId = myMxTemplateDocument.LongDescription.OptionListId;
            NewTemplateDocument.LongDescription.ResourceId = myMxTemplateDocument.LongDescription.ResourceId;
            NewTemplateDocument.LongDescription.Modifiable = myMxTemplateDocument.LongDescription.Modifiable;
            NewTemplateDocument.LongDescription.FieldLabel = myMxTemplateDocument.LongDescription.FieldLabel;
            NewTemplateDocument.LongDescription.FieldName = myMxTemplateDocument.LongDescription.FieldName;
            NewTemplateDocument.LongDescription.Tag = myMxTemplateDocument.LongDescription.Tag;

            // Assign Field values
            NewTemplateDocument.DocumentBytes.Value = myMxTemplateDocument.DocumentBytes.Value;
            // DocumentBytes uses the same Value, MaximumValue and MinimumValue shape as RecordId
            // and IsANote, and copies Value directly.
            NewTemplateDocument.DocumentBytes.MaximumValue = myMxTemplateDocument.DocumentBytes.MaximumValue;
            NewTemplateDocument.DocumentBytes.MinimumValue = myMxTemplateDocument.DocumentBytes.MinimumValue;
            NewTemplateDocument.DocumentBytes.Key = myMxTemplateDocument.DocumentBytes.Key;
            NewTemplateDocument.DocumentBytes.OptionListDefined = myMxTemplateDocument.DocumentBytes.OptionListDefined;
            NewTemplateDocument.DocumentBytes.OptionListExclusive = myMxTemplateDocument.DocumentBytes.OptionListExclusive;
            NewTemplateDocument.DocumentBytes.Mandatory = myMxTemplateDocument.DocumentBytes.Mandatory;
            NewTemplateDocument.DocumentBytes.OptionListId = myMxTemplateDocument.DocumentBytes.OptionListId;
            NewTemplateDocument.DocumentBytes.ResourceId = myMxTemplateDocument.DocumentBytes.ResourceId;
            NewTemplateDocument.DocumentBytes.Modifiable = myMxTemplateDocument.DocumentBytes.Modifiable;
            NewTemplateDocument.DocumentBytes.FieldLabel = myMxTemplateDocument.DocumentBytes.FieldLabel;
            NewTemplateDocument.DocumentBytes.FieldName = myMxTemplateDocument.DocumentBytes.FieldName;
            NewTemplateDocument.DocumentBytes.Tag = myMxTemplateDocument.DocumentBytes.Tag;

            // Assign Field values
            NewTemplateDocument.Category.MustBeUserOrGroupKey = myMxTemplateDocument.Category.MustBeUserOrGroupKey;
            // Category is a text-style group whose option-list members are copied with the rest,
            // so any option list tied to it reaches the client through OptionListId.
            NewTemplateDocument.Category.MustBeUserKey = myMxTemplateDocument.Category.MustBeUserKey;
            NewTemplateDocument.Category.MaximumCharacters = myMxTemplateDocument.Category.MaximumCharacters;
            NewTemplateDocument.Category.MinimumCharacters = myMxTemplateDocument.Category.MinimumCharacters;
            NewTemplateDocument.Category.Value = myMxTemplateDocument.Category.Value;
            NewTemplateDocument.Category.Key = myMxTemplateDocument.Category.Key;
            NewTemplateDocument.Category.OptionListDefined = myMxTemplateDocument.Category.OptionListDefined;
            NewTemplateDocument.Category.OptionListExclusive = myMxTemplateDocument.Category.OptionListExclusive;
            NewTemplateDocument.Category.Mandatory = myMxTemplateDocument.Category.Mandatory;
            NewTemplateDocument.Category.OptionListId = myMxTemplateDocument.Category.OptionListId;
            NewTemplateDocument.Category.ResourceId = myMxTemplateDocument.Category.ResourceId;
            NewTemplateDocument.Category.Modifiable = myMxTemplateDocument.Category.Modifiable;
            NewTemplateDocument.Category.FieldLabel = myMxTemplateDocument.Category.FieldLabel;
            NewTemplateDocument.Category.FieldName = myMxTemplateDocument.Category.FieldName;
            NewTemplateDocument.Category.Tag = myMxTemplateDocument.Category.Tag;

            // Assign Field values
            NewTemplateDocument.TemplateType.MustBeUserOrGroupKey = myMxTemplateDocument.TemplateType.MustBeUserOrGroupKey;
            // TemplateType is copied with the text-style sequence, including its option-list
            // settings and mandatory flag.
            NewTemplateDocument.TemplateType.MustBeUserKey = myMxTemplateDocument.TemplateType.MustBeUserKey;
            NewTemplateDocument.TemplateType.MaximumCharacters = myMxTemplateDocument.TemplateType.MaximumCharacters;
            NewTemplateDocument.TemplateType.MinimumCharacters = myMxTemplateDocument.TemplateType.MinimumCharacters;
            NewTemplateDocument.TemplateType.Value = myMxTemplateDocument.TemplateType.Value;
            NewTemplateDocument.TemplateType.Key = myMxTemplateDocument.TemplateType.Key;
            NewTemplateDocument.TemplateType.OptionListDefined = myMxTemplateDocument.TemplateType.OptionListDefined;
            NewTemplateDocument.TemplateType.OptionListExclusive = myMxTemplateDocument.TemplateType.OptionListExclusive;
            NewTemplateDocument.TemplateType.Mandatory = myMxTemplateDocument.TemplateType.Mandatory;
            NewTemplateDocument.TemplateType.OptionListId = myMxTemplateDocument.TemplateType.OptionListId;
            NewTemplateDocument.TemplateType.ResourceId = myMxTemplateDocument.TemplateType.ResourceId;
            NewTemplateDocument.TemplateType.Modifiable = myMxTemplateDocument.TemplateType.Modifiable;
            NewTemplateDocument.TemplateType.FieldLabel = myMxTemplateDocument.TemplateType.FieldLabel;
            NewTemplateDocument.TemplateType.FieldName = myMxTemplateDocument.TemplateType.FieldName;
            NewTemplateDocument.TemplateType.Tag = myMxTemplateDocument.TemplateType.Tag;

            // Assign Field values
            NewTemplateDocument.TemplateText.MustBeUserOrGroupKey = myMxTemplateDocument.TemplateText.MustBeUserOrGroupKey;
            // TemplateText is the last field group and also uses the text-style sequence.
            NewTemplateDocument.TemplateText.MustBeUserKey = myMxTemplateDocument.TemplateText.MustBeUserKey;
            NewTemplateDocument.TemplateText.MaximumCharacters = myMxTemplateDocument.TemplateText.MaximumCharacters;
            NewTemplateDocument.TemplateText.MinimumCharacters = myMxTemplateDocument.TemplateText.MinimumCharacters;
            NewTemplateDocument.TemplateText.Value = myMxTemplateDocument.TemplateText.Value;
            NewTemplateDocument.TemplateText.Key = myMxTemplateDocument.TemplateText.Key;
            NewTemplateDocument.TemplateText.OptionListDefined = myMxTemplateDocument.TemplateText.OptionListDefined;
            NewTemplateDocument.TemplateText.OptionListExclusive = myMxTemplateDocument.TemplateText.OptionListExclusive;
            NewTemplateDocument.TemplateText.Mandatory = myMxTemplateDocument.TemplateText.Mandatory;
            NewTemplateDocument.TemplateText.OptionListId = myMxTemplateDocument.TemplateText.OptionListId;
            NewTemplateDocument.TemplateText.ResourceId = myMxTemplateDocument.TemplateText.ResourceId;
            NewTemplateDocument.TemplateText.Modifiable = myMxTemplateDocument.TemplateText.Modifiable;
            // Label and name are copied for display and identification on the client side. They
            // are taken as they are from the data-layer field.
            NewTemplateDocument.TemplateText.FieldLabel = myMxTemplateDocument.TemplateText.FieldLabel;
            NewTemplateDocument.TemplateText.FieldName = myMxTemplateDocument.TemplateText.FieldName;
            NewTemplateDocument.TemplateText.Tag = myMxTemplateDocument.TemplateText.Tag;

            // Assign properties
            NewTemplateDocument.Text = myMxTemplateDocument.Text;

            // Inherited properties from MxObject
            NewTemplateDocument.OwnerAddressBook = myMxTemplateDocument.OwnerAddressBook;
            // OwnerAddressBook and this Key belong to the document as a whole and come from the
            // members it inherits from MxObject. They are separate from the per-field Key values
            // copied above.
            NewTemplateDocument.Key = myMxTemplateDocument.Key;

        }
        catch (MData.MxException mex)
        {
            // Marking failure here is the only signal a caller gets. If the exception was thrown
            // after NewTemplateDocument had been constructed, that out parameter still holds the
            // partly filled object and is not set back to null.
            success = false;
            // Set the error message.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage from the exception are moved into the ErrorMessage
            // object. That object, not the exception itself, is what the client receives through
            // errMsg.
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }
        // One return covers both paths: true with a filled document, or false with errMsg set
        // after an MxException.
        return success;
    }
}
