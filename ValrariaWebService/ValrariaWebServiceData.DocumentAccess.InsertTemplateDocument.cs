/*
 * Inserts a template document on behalf of a logged-in caller through a SOAP web method. The
 * caller's TemplateDocument is copied field by field into a fresh Valraria.Data.TemplateDocument,
 * which is passed to a DocumentAccess object built from the login string. After the insert, every
 * field's value and metadata is copied back into the caller's object so the response carries the
 * stored state. A Valraria.Data.MxException thrown anywhere in the try block becomes a false
 * return plus an ErrorMessage instead of a SOAP fault.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Valraria.WebService.Data
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns true and fills pTemplateDocument with the inserted document's state, or returns
	/// false with errMsg set when a Valraria.Data.MxException is thrown. pTemplateDocument and each
	/// of its field objects must be non-null: a null one throws NullReferenceException, which the
	/// catch below does not take, so it leaves the method uncaught. Because the parameter is passed
	/// by ref, ASMX serialises its final contents back into the response.
	/// </summary>
	[WebMethod]
	public bool DocumentAccessInsertTemplateDocument(string sLoginString, ref TemplateDocument pTemplateDocument, string applicationFolderPath, out ErrorMessage errMsg)
	{
		// Starts as success; only the MxException handler changes it, so any path that reaches the
		// return without throwing reports true.
		bool _DocumentAccessInsertTemplateDocument = true;
		// An out parameter must be assigned before any return, so it is cleared here; it stays
		// null on success.
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			// The access object is created from the caller's login string on every call, so each
			// insert runs under that login rather than under shared state.
			Valraria.Data.DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
			// Turned off before the insert. FieldLabel is still copied back further down, so the
			// caller receives whatever label value the access object leaves on each field.
			documentAccess.PopulateFieldLabels = false;
			// A new server-side object is filled instead of passing the caller's object through.
			// Only the values and tags explicitly copied below reach the insert; the caller's
			// metadata such as Mandatory or MaximumCharacters is ignored on the way in.
			Valraria.Data.TemplateDocument templateDocument = new Valraria.Data.TemplateDocument();
			// The key is reset only for a non-null, non-empty caller key. For example, a null key
			// or one of length 0 leaves the new object with its own default key.
			if(pTemplateDocument.Key != null && pTemplateDocument.Key.Length > 0) templateDocument.ResetKey(pTemplateDocument.Key);
			// Each field is written only when the new object reports it Modifiable. A caller value
			// for a non-modifiable field is dropped without error, and the copy-back later
			// overwrites it with the object's own value.
			if(templateDocument.RecordId.Modifiable)
			{
				// RecordId.Value is copied with no null check, unlike the Owner, Description and
				// other text fields below.
				templateDocument.RecordId.Value = pTemplateDocument.RecordId.Value;
				templateDocument.RecordId.Tag = pTemplateDocument.RecordId.Tag;
			}
			if(templateDocument.Owner.Modifiable)
			{
				// A null caller value is skipped so the new object keeps its default. The Tag on
				// the next line is copied even when the value was null.
				if(pTemplateDocument.Owner.Value != null) templateDocument.Owner.Value = pTemplateDocument.Owner.Value;
				templateDocument.Owner.Tag = pTemplateDocument.Owner.Tag;
			}
			if(templateDocument.Description.Modifiable)
			{
				if(pTemplateDocument.Description.Value != null) templateDocument.Description.Value = pTemplateDocument.Description.Value;
				templateDocument.Description.Tag = pTemplateDocument.Description.Tag;
			}
			if(templateDocument.DateTime.Modifiable)
			{
				// The three parts are applied in a fixed order: TimeValue, then DateValue, then
				// Value. Each is applied only when non-null, so a caller can send just one part
				// and leave the rest at the new object's defaults.
				if(pTemplateDocument.DateTime.TimeValue != null) templateDocument.DateTime.TimeValue = pTemplateDocument.DateTime.TimeValue;
				if(pTemplateDocument.DateTime.DateValue != null) templateDocument.DateTime.DateValue = pTemplateDocument.DateTime.DateValue;
				// Value is written last, so when it is non-null it is the final assignment the
				// DateTime field receives from the caller.
				if(pTemplateDocument.DateTime.Value != null) templateDocument.DateTime.Value = pTemplateDocument.DateTime.Value;
				templateDocument.DateTime.Tag = pTemplateDocument.DateTime.Tag;
			}
			if(templateDocument.Creator.Modifiable)
			{
				if(pTemplateDocument.Creator.Value != null) templateDocument.Creator.Value = pTemplateDocument.Creator.Value;
				templateDocument.Creator.Tag = pTemplateDocument.Creator.Tag;
			}
			if(templateDocument.IsANote.Modifiable)
			{
				// IsANote.Value is copied with no null check, as RecordId is.
				templateDocument.IsANote.Value = pTemplateDocument.IsANote.Value;
				templateDocument.IsANote.Tag = pTemplateDocument.IsANote.Tag;
			}
			if(templateDocument.NoteText.Modifiable)
			{
				if(pTemplateDocument.NoteText.Value != null) templateDocument.NoteText.Value = pTemplateDocument.NoteText.Value;
				templateDocument.NoteText.Tag = pTemplateDocument.NoteText.Tag;
			}
			if(templateDocument.LongDescription.Modifiable)
			{
				if(pTemplateDocument.LongDescription.Value != null) templateDocument.LongDescription.Value = pTemplateDocument.LongDescription.Value;
				templateDocument.LongDescription.Tag = pTemplateDocument.LongDescription.Tag;
			}
			if(templateDocument.DocumentBytes.Modifiable)
			{
				// DocumentBytes.Value is copied even when null, so a caller sending no bytes
				// passes that null to the insert whenever the field is modifiable.
				templateDocument.DocumentBytes.Value = pTemplateDocument.DocumentBytes.Value;
				templateDocument.DocumentBytes.Tag = pTemplateDocument.DocumentBytes.Tag;
			}
			if(templateDocument.Category.Modifiable)
			{
				if(pTemplateDocument.Category.Value != null) templateDocument.Category.Value = pTemplateDocument.Category.Value;
				templateDocument.Category.Tag = pTemplateDocument.Category.Tag;
			}
			if(templateDocument.TemplateType.Modifiable)
			{
				if(pTemplateDocument.TemplateType.Value != null) templateDocument.TemplateType.Value = pTemplateDocument.TemplateType.Value;
				templateDocument.TemplateType.Tag = pTemplateDocument.TemplateType.Tag;
			}
			if(templateDocument.TemplateText.Modifiable)
			{
				if(pTemplateDocument.TemplateText.Value != null) templateDocument.TemplateText.Value = pTemplateDocument.TemplateText.Value;
				templateDocument.TemplateText.Tag = pTemplateDocument.TemplateText.Tag;
			}
			// Text and OwnerAddressBook are not gated by any Modifiable flag; each is copied
			// whenever the caller supplies a non-null value.
			if(pTemplateDocument.Text != null) templateDocument.Text = pTemplateDocument.Text;
			if(pTemplateDocument.OwnerAddressBook != null) templateDocument.OwnerAddressBook = pTemplateDocument.OwnerAddressBook;
			// This is the only call that persists anything. Until it returns, pTemplateDocument
			// has only been read, so an MxException here or earlier leaves the caller's object
			// exactly as it was sent.
			documentAccess.InsertTemplateDocument(templateDocument, applicationFolderPath);
			// From here on, each field's full state is copied back from the inserted object: its
			// value, limits, option-list settings, Mandatory, identifiers, labels and tag. This
			// lets the caller see whatever the insert assigned or changed. An exception partway
			// through this section would leave the caller's object partly updated.
			pTemplateDocument.RecordId.Modifiable = templateDocument.RecordId.Modifiable;
			// RecordId.Value is read back after the insert, so the caller receives the value the
			// stored object holds rather than the one it sent.
			pTemplateDocument.RecordId.Value = templateDocument.RecordId.Value;
			pTemplateDocument.RecordId.MaximumValue = templateDocument.RecordId.MaximumValue;
			pTemplateDocument.RecordId.MinimumValue = templateDocument.RecordId.MinimumValue;
			pTemplateDocument.RecordId.Key = templateDocument.RecordId.Key;
			pTemplateDocument.RecordId.OptionListDefined = templateDocument.RecordId.OptionListDefined;
			pTemplateDocument.RecordId.OptionListExclusive = templateDocument.RecordId.OptionListExclusive;
			pTemplateDocument.RecordId.Mandatory = templateDocument.RecordId.Mandatory;
			pTemplateDocument.RecordId.OptionListId = templateDocument.RecordId.OptionListId;
			pTemplateDocument.RecordId.ResourceId = templateDocument.RecordId.ResourceId;
			pTemplateDocument.RecordId.FieldLabel = templateDocument.RecordId.FieldLabel;
			pTemplateDocument.RecordId.FieldName = templateDocument.RecordId.FieldName;
			pTemplateDocument.RecordId.Tag = templateDocument.RecordId.Tag;
			// Owner and the other text fields also return MustBeUserOrGroupKey, MustBeUserKey and
			// the Minimum/MaximumCharacters bounds, which the numeric RecordId does not carry.
			pTemplateDocument.Owner.Modifiable = templateDocument.Owner.Modifiable;
			pTemplateDocument.Owner.MustBeUserOrGroupKey = templateDocument.Owner.MustBeUserOrGroupKey;
			pTemplateDocument.Owner.MustBeUserKey = templateDocument.Owner.MustBeUserKey;
			pTemplateDocument.Owner.MaximumCharacters = templateDocument.Owner.MaximumCharacters;
			pTemplateDocument.Owner.MinimumCharacters = templateDocument.Owner.MinimumCharacters;
			// Owner.Value is copied back unconditionally, including null, unlike the null-guarded
			// copy on the way in.
			pTemplateDocument.Owner.Value = templateDocument.Owner.Value;
			pTemplateDocument.Owner.Key = templateDocument.Owner.Key;
			pTemplateDocument.Owner.OptionListDefined = templateDocument.Owner.OptionListDefined;
			pTemplateDocument.Owner.OptionListExclusive = templateDocument.Owner.OptionListExclusive;
			pTemplateDocument.Owner.Mandatory = templateDocument.Owner.Mandatory;
			pTemplateDocument.Owner.OptionListId = templateDocument.Owner.OptionListId;
			pTemplateDocument.Owner.ResourceId = templateDocument.Owner.ResourceId;
			pTemplateDocument.Owner.FieldLabel = templateDocument.Owner.FieldLabel;
			pTemplateDocument.Owner.FieldName = templateDocument.Owner.FieldName;
			pTemplateDocument.Owner.Tag = templateDocument.Owner.Tag;
			pTemplateDocument.Description.Modifiable = templateDocument.Description.Modifiable;
			pTemplateDocument.Description.MustBeUserOrGroupKey = templateDocument.Description.MustBeUserOrGroupKey;
			pTemplateDocument.Description.MustBeUserKey = templateDocument.Description.MustBeUserKey;
			pTemplateDocument.Description.MaximumCharacters = templateDocument.Description.MaximumCharacters;
			pTemplateDocument.Description.MinimumCharacters = templateDocument.Description.MinimumCharacters;
			pTemplateDocument.Description.Value = templateDocument.Description.Value;
			pTemplateDocument.Description.Key = templateDocument.Description.Key;
			pTemplateDocument.Description.OptionListDefined = templateDocument.Description.OptionListDefined;
			pTemplateDocument.Description.OptionListExclusive = templateDocument.Description.OptionListExclusive;
			pTemplateDocument.Description.Mandatory = templateDocument.Description.Mandatory;
			pTemplateDocument.Description.OptionListId = templateDocument.Description.OptionListId;
			pTemplateDocument.Description.ResourceId = templateDocument.Description.ResourceId;
			pTemplateDocument.Description.FieldLabel = templateDocument.Description.FieldLabel;
			pTemplateDocument.Description.FieldName = templateDocument.Description.FieldName;
			pTemplateDocument.Description.Tag = templateDocument.Description.Tag;
			// DateTime returns NullPossible and all three value parts, read in the same TimeValue,
			// DateValue, Value order used on input.
			pTemplateDocument.DateTime.Modifiable = templateDocument.DateTime.Modifiable;
			pTemplateDocument.DateTime.NullPossible = templateDocument.DateTime.NullPossible;
			pTemplateDocument.DateTime.TimeValue = templateDocument.DateTime.TimeValue;
			pTemplateDocument.DateTime.DateValue = templateDocument.DateTime.DateValue;
			pTemplateDocument.DateTime.Value = templateDocument.DateTime.Value;
			// The three pattern strings come from static members of Valraria.Data.MxDateTime, not
			// from the inserted instance, so every response carries the same patterns whatever the
			// document.
			pTemplateDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pTemplateDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pTemplateDocument.DateTime.Key = templateDocument.DateTime.Key;
			pTemplateDocument.DateTime.OptionListDefined = templateDocument.DateTime.OptionListDefined;
			pTemplateDocument.DateTime.OptionListExclusive = templateDocument.DateTime.OptionListExclusive;
			pTemplateDocument.DateTime.Mandatory = templateDocument.DateTime.Mandatory;
			pTemplateDocument.DateTime.OptionListId = templateDocument.DateTime.OptionListId;
			pTemplateDocument.DateTime.ResourceId = templateDocument.DateTime.ResourceId;
			pTemplateDocument.DateTime.FieldLabel = templateDocument.DateTime.FieldLabel;
			pTemplateDocument.DateTime.FieldName = templateDocument.DateTime.FieldName;
			pTemplateDocument.DateTime.Tag = templateDocument.DateTime.Tag;
			pTemplateDocument.Creator.Modifiable = templateDocument.Creator.Modifiable;
			pTemplateDocument.Creator.MustBeUserOrGroupKey = templateDocument.Creator.MustBeUserOrGroupKey;
			pTemplateDocument.Creator.MustBeUserKey = templateDocument.Creator.MustBeUserKey;
			pTemplateDocument.Creator.MaximumCharacters = templateDocument.Creator.MaximumCharacters;
			pTemplateDocument.Creator.MinimumCharacters = templateDocument.Creator.MinimumCharacters;
			pTemplateDocument.Creator.Value = templateDocument.Creator.Value;
			pTemplateDocument.Creator.Key = templateDocument.Creator.Key;
			pTemplateDocument.Creator.OptionListDefined = templateDocument.Creator.OptionListDefined;
			pTemplateDocument.Creator.OptionListExclusive = templateDocument.Creator.OptionListExclusive;
			pTemplateDocument.Creator.Mandatory = templateDocument.Creator.Mandatory;
			pTemplateDocument.Creator.OptionListId = templateDocument.Creator.OptionListId;
			pTemplateDocument.Creator.ResourceId = templateDocument.Creator.ResourceId;
			pTemplateDocument.Creator.FieldLabel = templateDocument.Creator.FieldLabel;
			pTemplateDocument.Creator.FieldName = templateDocument.Creator.FieldName;
			pTemplateDocument.Creator.Tag = templateDocument.Creator.Tag;
			// IsANote returns numeric MaximumValue and MinimumValue bounds, like RecordId, instead
			// of character limits.
			pTemplateDocument.IsANote.Modifiable = templateDocument.IsANote.Modifiable;
			pTemplateDocument.IsANote.Value = templateDocument.IsANote.Value;
			pTemplateDocument.IsANote.MaximumValue = templateDocument.IsANote.MaximumValue;
			pTemplateDocument.IsANote.MinimumValue = templateDocument.IsANote.MinimumValue;
			pTemplateDocument.IsANote.Key = templateDocument.IsANote.Key;
			pTemplateDocument.IsANote.OptionListDefined = templateDocument.IsANote.OptionListDefined;
			pTemplateDocument.IsANote.OptionListExclusive = templateDocument.IsANote.OptionListExclusive;
			pTemplateDocument.IsANote.Mandatory = templateDocument.IsANote.Mandatory;
			pTemplateDocument.IsANote.OptionListId = templateDocument.IsANote.OptionListId;
			pTemplateDocument.IsANote.ResourceId = templateDocument.IsANote.ResourceId;
			pTemplateDocument.IsANote.FieldLabel = templateDocument.IsANote.FieldLabel;
			pTemplateDocument.IsANote.FieldName = templateDocument.IsANote.FieldName;
			pTemplateDocument.IsANote.Tag = templateDocument.IsANote.Tag;
			pTemplateDocument.NoteText.Modifiable = templateDocument.NoteText.Modifiable;
			pTemplateDocument.NoteText.MustBeUserOrGroupKey = templateDocument.NoteText.MustBeUserOrGroupKey;
			pTemplateDocument.NoteText.MustBeUserKey = templateDocument.NoteText.MustBeUserKey;
			pTemplateDocument.NoteText.MaximumCharacters = templateDocument.NoteText.MaximumCharacters;
			pTemplateDocument.NoteText.MinimumCharacters = templateDocument.NoteText.MinimumCharacters;
			pTemplateDocument.NoteText.Value = templateDocument.NoteText.Value;
			pTemplateDocument.NoteText.Key = templateDocument.NoteText.Key;
			pTemplateDocument.NoteText.OptionListDefined = templateDocument.NoteText.OptionListDefined;
			pTemplateDocument.NoteText.OptionListExclusive = templateDocument.NoteText.OptionListExclusive;
			pTemplateDocument.NoteText.Mandatory = templateDocument.NoteText.Mandatory;
			pTemplateDocument.NoteText.OptionListId = templateDocument.NoteText.OptionListId;
			pTemplateDocument.NoteText.ResourceId = templateDocument.NoteText.ResourceId;
			pTemplateDocument.NoteText.FieldLabel = templateDocument.NoteText.FieldLabel;
			pTemplateDocument.NoteText.FieldName = templateDocument.NoteText.FieldName;
			pTemplateDocument.NoteText.Tag = templateDocument.NoteText.Tag;
			// LongDescription, like NoteText above it, uses the same text-field metadata set as
			// Description.
			pTemplateDocument.LongDescription.Modifiable = templateDocument.LongDescription.Modifiable;
			pTemplateDocument.LongDescription.MustBeUserOrGroupKey = templateDocument.LongDescription.MustBeUserOrGroupKey;
			pTemplateDocument.LongDescription.MustBeUserKey = templateDocument.LongDescription.MustBeUserKey;
			pTemplateDocument.LongDescription.MaximumCharacters = templateDocument.LongDescription.MaximumCharacters;
			pTemplateDocument.LongDescription.MinimumCharacters = templateDocument.LongDescription.MinimumCharacters;
			pTemplateDocument.LongDescription.Value = templateDocument.LongDescription.Value;
			pTemplateDocument.LongDescription.Key = templateDocument.LongDescription.Key;
			pTemplateDocument.LongDescription.OptionListDefined = templateDocument.LongDescription.OptionListDefined;
			pTemplateDocument.LongDescription.OptionListExclusive = templateDocument.LongDescription.OptionListExclusive;
			pTemplateDocument.LongDescription.Mandatory = templateDocument.LongDescription.Mandatory;
			pTemplateDocument.LongDescription.OptionListId = templateDocument.LongDescription.OptionListId;
			pTemplateDocument.LongDescription.ResourceId = templateDocument.LongDescription.ResourceId;
			pTemplateDocument.LongDescription.FieldLabel = templateDocument.LongDescription.FieldLabel;
			pTemplateDocument.LongDescription.FieldName = templateDocument.LongDescription.FieldName;
			pTemplateDocument.LongDescription.Tag = templateDocument.LongDescription.Tag;
			// DocumentBytes.Value is copied back as the inserted object holds it, so the response
			// carries the stored bytes, or null if that is what the object holds.
			pTemplateDocument.DocumentBytes.Modifiable = templateDocument.DocumentBytes.Modifiable;
			pTemplateDocument.DocumentBytes.Value = templateDocument.DocumentBytes.Value;
			pTemplateDocument.DocumentBytes.MaximumValue = templateDocument.DocumentBytes.MaximumValue;
			pTemplateDocument.DocumentBytes.MinimumValue = templateDocument.DocumentBytes.MinimumValue;
			pTemplateDocument.DocumentBytes.Key = templateDocument.DocumentBytes.Key;
			pTemplateDocument.DocumentBytes.OptionListDefined = templateDocument.DocumentBytes.OptionListDefined;
			pTemplateDocument.DocumentBytes.OptionListExclusive = templateDocument.DocumentBytes.OptionListExclusive;
			pTemplateDocument.DocumentBytes.Mandatory = templateDocument.DocumentBytes.Mandatory;
			pTemplateDocument.DocumentBytes.OptionListId = templateDocument.DocumentBytes.OptionListId;
			pTemplateDocument.DocumentBytes.ResourceId = templateDocument.DocumentBytes.ResourceId;
			pTemplateDocument.DocumentBytes.FieldLabel = templateDocument.DocumentBytes.FieldLabel;
			pTemplateDocument.DocumentBytes.FieldName = templateDocument.DocumentBytes.FieldName;
			pTemplateDocument.DocumentBytes.Tag = templateDocument.DocumentBytes.Tag;
			// Category, TemplateType and TemplateText complete the copy-back, using the same
			// text-field metadata set.
			pTemplateDocument.Category.Modifiable = templateDocument.Category.Modifiable;
			pTemplateDocument.Category.MustBeUserOrGroupKey = templateDocument.Category.MustBeUserOrGroupKey;
			pTemplateDocument.Category.MustBeUserKey = templateDocument.Category.MustBeUserKey;
			pTemplateDocument.Category.MaximumCharacters = templateDocument.Category.MaximumCharacters;
			pTemplateDocument.Category.MinimumCharacters = templateDocument.Category.MinimumCharacters;
			pTemplateDocument.Category.Value = templateDocument.Category.Value;
			pTemplateDocument.Category.Key = templateDocument.Category.Key;
			pTemplateDocument.Category.OptionListDefined = templateDocument.Category.OptionListDefined;
			pTemplateDocument.Category.OptionListExclusive = templateDocument.Category.OptionListExclusive;
			pTemplateDocument.Category.Mandatory = templateDocument.Category.Mandatory;
			pTemplateDocument.Category.OptionListId = templateDocument.Category.OptionListId;
			pTemplateDocument.Category.ResourceId = templateDocument.Category.ResourceId;
			pTemplateDocument.Category.FieldLabel = templateDocument.Category.FieldLabel;
			pTemplateDocument.Category.FieldName = templateDocument.Category.FieldName;
			pTemplateDocument.Category.Tag = templateDocument.Category.Tag;
			pTemplateDocument.TemplateType.Modifiable = templateDocument.TemplateType.Modifiable;
			pTemplateDocument.TemplateType.MustBeUserOrGroupKey = templateDocument.TemplateType.MustBeUserOrGroupKey;
			pTemplateDocument.TemplateType.MustBeUserKey = templateDocument.TemplateType.MustBeUserKey;
			pTemplateDocument.TemplateType.MaximumCharacters = templateDocument.TemplateType.MaximumCharacters;
			pTemplateDocument.TemplateType.MinimumCharacters = templateDocument.TemplateType.MinimumCharacters;
			pTemplateDocument.TemplateType.Value = templateDocument.TemplateType.Value;
			pTemplateDocument.TemplateType.Key = templateDocument.TemplateType.Key;
			pTemplateDocument.TemplateType.OptionListDefined = templateDocument.TemplateType.OptionListDefined;
			pTemplateDocument.TemplateType.OptionListExclusive = templateDocument.TemplateType.OptionListExclusive;
			pTemplateDocument.TemplateType.Mandatory = templateDocument.TemplateType.Mandatory;
			pTemplateDocument.TemplateType.OptionListId = templateDocument.TemplateType.OptionListId;
			pTemplateDocument.TemplateType.ResourceId = templateDocument.TemplateType.ResourceId;
			pTemplateDocument.TemplateType.FieldLabel = templateDocument.TemplateType.FieldLabel;
			pTemplateDocument.TemplateType.FieldName = templateDocument.TemplateType.FieldName;
			pTemplateDocument.TemplateType.Tag = templateDocument.TemplateType.Tag;
			pTemplateDocument.TemplateText.Modifiable = templateDocument.TemplateText.Modifiable;
			pTemplateDocument.TemplateText.MustBeUserOrGroupKey = templateDocument.TemplateText.MustBeUserOrGroupKey;
			pTemplateDocument.TemplateText.MustBeUserKey = templateDocument.TemplateText.MustBeUserKey;
			pTemplateDocument.TemplateText.MaximumCharacters = templateDocument.TemplateText.MaximumCharacters;
			pTemplateDocument.TemplateText.MinimumCharacters = templateDocument.TemplateText.MinimumCharacters;
			pTemplateDocument.TemplateText.Value = templateDocument.TemplateText.Value;
			pTemplateDocument.TemplateText.Key = templateDocument.TemplateText.Key;
			pTemplateDocument.TemplateText.OptionListDefined = templateDocument.TemplateText.OptionListDefined;
			pTemplateDocument.TemplateText.OptionListExclusive = templateDocument.TemplateText.OptionListExclusive;
			pTemplateDocument.TemplateText.Mandatory = templateDocument.TemplateText.Mandatory;
			pTemplateDocument.TemplateText.OptionListId = templateDocument.TemplateText.OptionListId;
			pTemplateDocument.TemplateText.ResourceId = templateDocument.TemplateText.ResourceId;
			pTemplateDocument.TemplateText.FieldLabel = templateDocument.TemplateText.FieldLabel;
			pTemplateDocument.TemplateText.FieldName = templateDocument.TemplateText.FieldName;
			pTemplateDocument.TemplateText.Tag = templateDocument.TemplateText.Tag;
			// Text and OwnerAddressBook are copied back unconditionally here, including null,
			// whereas on input they were set only when non-null.
			pTemplateDocument.Text = templateDocument.Text;
			pTemplateDocument.OwnerAddressBook = templateDocument.OwnerAddressBook;
			// The key is copied back last, after every field, so the caller's object ends up
			// identified by the key the inserted document holds.
			pTemplateDocument.Key = templateDocument.Key;
		}
		catch(Valraria.Data.MxException mxEx)
		{
			// Only Valraria.Data.MxException is caught. It turns the result into false and
			// packages the exception's ErrorDetail and ErrorMessage for the caller; other
			// exception types leave the method uncaught.
			_DocumentAccessInsertTemplateDocument = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		// Reached on success with true and errMsg null, or after the MxException handler with
		// false and errMsg set.
		return _DocumentAccessInsertTemplateDocument;
	}
}
