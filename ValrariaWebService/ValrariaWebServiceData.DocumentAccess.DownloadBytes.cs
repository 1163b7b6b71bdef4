/*
 * Copies a SOAP-facing Document into a freshly built Valraria.Data.Document, has a DocumentAccess
 * created for the caller's login download the stored bytes for it, and then mirrors the data-layer
 * document back onto the caller's object. Data moves in two passes around that one call. Inbound,
 * only fields the fresh document reports as modifiable take the caller's values, and null values
 * are skipped for most of them. Outbound, each copied field's value and its constraint settings
 * are overwritten unconditionally. The order matters: key first, then field values, then
 * DownloadBytes, then the copy-back, with the Key assigned last.
 */
using System;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {

	/// <summary>
	/// Web method that fills a fresh Valraria.Data.Document from the caller's Document, downloads
	/// the stored file into binaryData, then copies every field value and field setting back into
	/// pDocument. Returns true on success; returns false with errMsg set only when an MxException
	/// is thrown, and any other exception propagates to the caller.
	/// </summary>
	[WebMethod]
	public bool DocumentAccessDownloadBytes(String sLoginString, ref Document pDocument , ref System.Byte[] binaryData , ref int ReturnValue , out ErrorMessage errMsg) {
		// Stays true unless the MxException handler below runs; any other exception leaves the
		// method before the return, so a false result always comes with a non-null errMsg.
		bool flag = true;
		// An out parameter must be assigned on every path, so on success the caller receives null
		// here and only the boolean result tells the two outcomes apart.
		errMsg = null;
		try {
			// If an MxException is thrown while obtaining the master or the access object, nothing
			// has been copied yet, so pDocument, binaryData and ReturnValue keep exactly what the
			// caller sent.
			Valraria.Data.AddressBookMaster s_AddressBookMaster = GetAddressBookMaster();
			Valraria.Data.DocumentAccess documentAccess = s_AddressBookMaster.CreateDocumentAccess(sLoginString);
			// Set on the access object before any document work, so the DownloadBytes call below
			// already runs with it off; the FieldLabel values copied back later are whatever the
			// data layer leaves on _pDocument.
			documentAccess.PopulateFieldLabels = false;
			// Working copy owned by this call; the caller's Document is never handed to the data
			// layer directly, only read from before the download and written to after it.
			Valraria.Data.Document _pDocument = new Valraria.Data.Document();
			// A null or zero-length key skips ResetKey, so the new Document keeps the key it was
			// constructed with. pDocument itself must be non-null, because reading its Key
			// otherwise throws a NullReferenceException, which this method does not catch.
			if (pDocument.Key != null && pDocument.Key.Length > 0) {
				_pDocument.ResetKey(pDocument.Key);
			}
			// Every inbound copy is guarded by Modifiable on the fresh document, so a field the
			// data layer marks as not modifiable ignores whatever the caller sent and keeps its
			// default. RecordId's Value is copied without a null test, unlike the text fields
			// below.
			if (_pDocument.RecordId.Modifiable) {
				_pDocument.RecordId.Value = pDocument.RecordId.Value;
				_pDocument.RecordId.Tag = pDocument.RecordId.Tag;
			}
			if (_pDocument.Owner.Modifiable) {
				// A null Owner value from the caller leaves the fresh document's value unchanged,
				// while the Tag is copied whether or not it is null; the same pattern holds for
				// each text field that follows.
				if (pDocument.Owner.Value != null) {
					_pDocument.Owner.Value = pDocument.Owner.Value;
				}
				_pDocument.Owner.Tag = pDocument.Owner.Tag;
			}
			if (_pDocument.Description.Modifiable) {
				if (pDocument.Description.Value != null) {
					_pDocument.Description.Value = pDocument.Description.Value;
				}
				_pDocument.Description.Tag = pDocument.Description.Tag;
			}
			// The date-time field has three value parts, copied in the same time, date, full-value
			// order that the copy-back uses, each skipped when null so a caller may send only some
			// of them.
			if (_pDocument.DateTime.Modifiable) {
				if (pDocument.DateTime.TimeValue != null) {
					_pDocument.DateTime.TimeValue = pDocument.DateTime.TimeValue;
				}
				if (pDocument.DateTime.DateValue != null) {
					_pDocument.DateTime.DateValue = pDocument.DateTime.DateValue;
				}
				if (pDocument.DateTime.Value != null) {
					_pDocument.DateTime.Value = pDocument.DateTime.Value;
				}
				_pDocument.DateTime.Tag = pDocument.DateTime.Tag;
			}
			if (_pDocument.Creator.Modifiable) {
				if (pDocument.Creator.Value != null) {
					_pDocument.Creator.Value = pDocument.Creator.Value;
				}
				_pDocument.Creator.Tag = pDocument.Creator.Tag;
			}
			// IsANote, like RecordId, DocumentBytes and Type, has its Value copied with no null
			// check.
			if (_pDocument.IsANote.Modifiable) {
				_pDocument.IsANote.Value = pDocument.IsANote.Value;
				_pDocument.IsANote.Tag = pDocument.IsANote.Tag;
			}
			if (_pDocument.NoteText.Modifiable) {
				if (pDocument.NoteText.Value != null) {
					_pDocument.NoteText.Value = pDocument.NoteText.Value;
				}
				_pDocument.NoteText.Tag = pDocument.NoteText.Tag;
			}
			if (_pDocument.LongDescription.Modifiable) {
				if (pDocument.LongDescription.Value != null) {
					_pDocument.LongDescription.Value = pDocument.LongDescription.Value;
				}
				_pDocument.LongDescription.Tag = pDocument.LongDescription.Tag;
			}
			// The caller's DocumentBytes value is passed in with the request; the downloaded
			// content is returned through the separate binaryData reference.
			if (_pDocument.DocumentBytes.Modifiable) {
				_pDocument.DocumentBytes.Value = pDocument.DocumentBytes.Value;
				_pDocument.DocumentBytes.Tag = pDocument.DocumentBytes.Tag;
			}
			if (_pDocument.Category.Modifiable) {
				if (pDocument.Category.Value != null) {
					_pDocument.Category.Value = pDocument.Category.Value;
				}
				_pDocument.Category.Tag = pDocument.Category.Tag;
			}
			if (_pDocument.Type.Modifiable) {
				_pDocument.Type.Value = pDocument.Type.Value;
				_pDocument.Type.Tag = pDocument.Type.Tag;
			}
			if (_pDocument.TypeName.Modifiable) {
				if (pDocument.TypeName.Value != null) {
					_pDocument.TypeName.Value = pDocument.TypeName.Value;
				}
				_pDocument.TypeName.Tag = pDocument.TypeName.Tag;
			}
			// This copy sits outside any Modifiable guard: a non-null OwnerAddressBook replaces
			// the fresh document's, and a null one leaves it as constructed.
			if (pDocument.OwnerAddressBook != null) {
				_pDocument.OwnerAddressBook = pDocument.OwnerAddressBook;
			}
			// The single data-layer call. binaryData is passed by reference, so the data layer can
			// fill or replace the caller's array, and its integer result goes to ReturnValue. If
			// this call throws an MxException, ReturnValue is never assigned and keeps the
			// caller's value.
			ReturnValue = documentAccess.DownloadBytes(_pDocument , ref binaryData);
			// From here on every assignment is unconditional: nulls and defaults on _pDocument
			// overwrite the caller's values, and Modifiable, Mandatory and the option-list
			// settings are refreshed too, so pDocument ends up describing the data layer's view of
			// each field. Numeric-shaped fields such as RecordId carry MaximumValue and
			// MinimumValue rather than character limits.
			pDocument.RecordId.Modifiable = _pDocument.RecordId.Modifiable;
			pDocument.RecordId.Value = _pDocument.RecordId.Value;
			pDocument.RecordId.MaximumValue = _pDocument.RecordId.MaximumValue;
			pDocument.RecordId.MinimumValue = _pDocument.RecordId.MinimumValue;
			pDocument.RecordId.Key = _pDocument.RecordId.Key;
			pDocument.RecordId.OptionListDefined = _pDocument.RecordId.OptionListDefined;
			pDocument.RecordId.OptionListExclusive = _pDocument.RecordId.OptionListExclusive;
			pDocument.RecordId.Mandatory = _pDocument.RecordId.Mandatory;
			pDocument.RecordId.OptionListId = _pDocument.RecordId.OptionListId;
			pDocument.RecordId.ResourceId = _pDocument.RecordId.ResourceId;
			pDocument.RecordId.FieldLabel = _pDocument.RecordId.FieldLabel;
			pDocument.RecordId.FieldName = _pDocument.RecordId.FieldName;
			pDocument.RecordId.Tag = _pDocument.RecordId.Tag;
			// Text-shaped fields such as Owner carry character-count limits and the user-or-group
			// key flags in place of numeric bounds; the same fifteen assignments repeat for
			// Description, Creator, NoteText, LongDescription, Category and TypeName.
			pDocument.Owner.Modifiable = _pDocument.Owner.Modifiable;
			pDocument.Owner.MustBeUserOrGroupKey = _pDocument.Owner.MustBeUserOrGroupKey;
			pDocument.Owner.MustBeUserKey = _pDocument.Owner.MustBeUserKey;
			pDocument.Owner.MaximumCharacters = _pDocument.Owner.MaximumCharacters;
			pDocument.Owner.MinimumCharacters = _pDocument.Owner.MinimumCharacters;
			pDocument.Owner.Value = _pDocument.Owner.Value;
			pDocument.Owner.Key = _pDocument.Owner.Key;
			pDocument.Owner.OptionListDefined = _pDocument.Owner.OptionListDefined;
			pDocument.Owner.OptionListExclusive = _pDocument.Owner.OptionListExclusive;
			pDocument.Owner.Mandatory = _pDocument.Owner.Mandatory;
			pDocument.Owner.OptionListId = _pDocument.Owner.OptionListId;
			pDocument.Owner.ResourceId = _pDocument.Owner.ResourceId;
			pDocument.Owner.FieldLabel = _pDocument.Owner.FieldLabel;
			pDocument.Owner.FieldName = _pDocument.Owner.FieldName;
			pDocument.Owner.Tag = _pDocument.Owner.Tag;
			pDocument.Description.Modifiable = _pDocument.Description.Modifiable;
			pDocument.Description.MustBeUserOrGroupKey = _pDocument.Description.MustBeUserOrGroupKey;
			pDocument.Description.MustBeUserKey = _pDocument.Description.MustBeUserKey;
			pDocument.Description.MaximumCharacters = _pDocument.Description.MaximumCharacters;
			pDocument.Description.MinimumCharacters = _pDocument.Description.MinimumCharacters;
			pDocument.Description.Value = _pDocument.Description.Value;
			pDocument.Description.Key = _pDocument.Description.Key;
			pDocument.Description.OptionListDefined = _pDocument.Description.OptionListDefined;
			pDocument.Description.OptionListExclusive = _pDocument.Description.OptionListExclusive;
			pDocument.Description.Mandatory = _pDocument.Description.Mandatory;
			pDocument.Description.OptionListId = _pDocument.Description.OptionListId;
			pDocument.Description.ResourceId = _pDocument.Description.ResourceId;
			pDocument.Description.FieldLabel = _pDocument.Description.FieldLabel;
			pDocument.Description.FieldName = _pDocument.Description.FieldName;
			pDocument.Description.Tag = _pDocument.Description.Tag;
			// The date-time field has NullPossible instead of limits, and its time, date and full
			// value are returned separately.
			pDocument.DateTime.Modifiable = _pDocument.DateTime.Modifiable;
			pDocument.DateTime.NullPossible = _pDocument.DateTime.NullPossible;
			pDocument.DateTime.TimeValue = _pDocument.DateTime.TimeValue;
			pDocument.DateTime.DateValue = _pDocument.DateTime.DateValue;
			pDocument.DateTime.Value = _pDocument.DateTime.Value;
			// The three patterns come from static members of MxDateTime rather than from
			// _pDocument, so every document this method returns gets the same format strings
			// whatever record was downloaded.
			pDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDocument.DateTime.Key = _pDocument.DateTime.Key;
			pDocument.DateTime.OptionListDefined = _pDocument.DateTime.OptionListDefined;
			pDocument.DateTime.OptionListExclusive = _pDocument.DateTime.OptionListExclusive;
			pDocument.DateTime.Mandatory = _pDocument.DateTime.Mandatory;
			pDocument.DateTime.OptionListId = _pDocument.DateTime.OptionListId;
			pDocument.DateTime.ResourceId = _pDocument.DateTime.ResourceId;
			pDocument.DateTime.FieldLabel = _pDocument.DateTime.FieldLabel;
			pDocument.DateTime.FieldName = _pDocument.DateTime.FieldName;
			pDocument.DateTime.Tag = _pDocument.DateTime.Tag;
			pDocument.Creator.Modifiable = _pDocument.Creator.Modifiable;
			pDocument.Creator.MustBeUserOrGroupKey = _pDocument.Creator.MustBeUserOrGroupKey;
			pDocument.Creator.MustBeUserKey = _pDocument.Creator.MustBeUserKey;
			pDocument.Creator.MaximumCharacters = _pDocument.Creator.MaximumCharacters;
			pDocument.Creator.MinimumCharacters = _pDocument.Creator.MinimumCharacters;
			pDocument.Creator.Value = _pDocument.Creator.Value;
			pDocument.Creator.Key = _pDocument.Creator.Key;
			pDocument.Creator.OptionListDefined = _pDocument.Creator.OptionListDefined;
			pDocument.Creator.OptionListExclusive = _pDocument.Creator.OptionListExclusive;
			pDocument.Creator.Mandatory = _pDocument.Creator.Mandatory;
			pDocument.Creator.OptionListId = _pDocument.Creator.OptionListId;
			pDocument.Creator.ResourceId = _pDocument.Creator.ResourceId;
			pDocument.Creator.FieldLabel = _pDocument.Creator.FieldLabel;
			pDocument.Creator.FieldName = _pDocument.Creator.FieldName;
			pDocument.Creator.Tag = _pDocument.Creator.Tag;
			pDocument.IsANote.Modifiable = _pDocument.IsANote.Modifiable;
			pDocument.IsANote.Value = _pDocument.IsANote.Value;
			pDocument.IsANote.MaximumValue = _pDocument.IsANote.MaximumValue;
			pDocument.IsANote.MinimumValue = _pDocument.IsANote.MinimumValue;
			pDocument.IsANote.Key = _pDocument.IsANote.Key;
			pDocument.IsANote.OptionListDefined = _pDocument.IsANote.OptionListDefined;
			pDocument.IsANote.OptionListExclusive = _pDocument.IsANote.OptionListExclusive;
			pDocument.IsANote.Mandatory = _pDocument.IsANote.Mandatory;
			pDocument.IsANote.OptionListId = _pDocument.IsANote.OptionListId;
			pDocument.IsANote.ResourceId = _pDocument.IsANote.ResourceId;
			pDocument.IsANote.FieldLabel = _pDocument.IsANote.FieldLabel;
			pDocument.IsANote.FieldName = _pDocument.IsANote.FieldName;
			pDocument.IsANote.Tag = _pDocument.IsANote.Tag;
			pDocument.NoteText.Modifiable = _pDocument.NoteText.Modifiable;
			pDocument.NoteText.MustBeUserOrGroupKey = _pDocument.NoteText.MustBeUserOrGroupKey;
			pDocument.NoteText.MustBeUserKey = _pDocument.NoteText.MustBeUserKey;
			pDocument.NoteText.MaximumCharacters = _pDocument.NoteText.MaximumCharacters;
			pDocument.NoteText.MinimumCharacters = _pDocument.NoteText.MinimumCharacters;
			pDocument.NoteText.Value = _pDocument.NoteText.Value;
			pDocument.NoteText.Key = _pDocument.NoteText.Key;
			pDocument.NoteText.OptionListDefined = _pDocument.NoteText.OptionListDefined;
			pDocument.NoteText.OptionListExclusive = _pDocument.NoteText.OptionListExclusive;
			pDocument.NoteText.Mandatory = _pDocument.NoteText.Mandatory;
			pDocument.NoteText.OptionListId = _pDocument.NoteText.OptionListId;
			pDocument.NoteText.ResourceId = _pDocument.NoteText.ResourceId;
			pDocument.NoteText.FieldLabel = _pDocument.NoteText.FieldLabel;
			pDocument.NoteText.FieldName = _pDocument.NoteText.FieldName;
			pDocument.NoteText.Tag = _pDocument.NoteText.Tag;
			pDocument.LongDescription.Modifiable = _pDocument.LongDescription.Modifiable;
			pDocument.LongDescription.MustBeUserOrGroupKey = _pDocument.LongDescription.MustBeUserOrGroupKey;
			pDocument.LongDescription.MustBeUserKey = _pDocument.LongDescription.MustBeUserKey;
			pDocument.LongDescription.MaximumCharacters = _pDocument.LongDescription.MaximumCharacters;
			pDocument.LongDescription.MinimumCharacters = _pDocument.LongDescription.MinimumCharacters;
			pDocument.LongDescription.Value = _pDocument.LongDescription.Value;
			pDocument.LongDescription.Key = _pDocument.LongDescription.Key;
			pDocument.LongDescription.OptionListDefined = _pDocument.LongDescription.OptionListDefined;
			pDocument.LongDescription.OptionListExclusive = _pDocument.LongDescription.OptionListExclusive;
			pDocument.LongDescription.Mandatory = _pDocument.LongDescription.Mandatory;
			pDocument.LongDescription.OptionListId = _pDocument.LongDescription.OptionListId;
			pDocument.LongDescription.ResourceId = _pDocument.LongDescription.ResourceId;
			pDocument.LongDescription.FieldLabel = _pDocument.LongDescription.FieldLabel;
			pDocument.LongDescription.FieldName = _pDocument.LongDescription.FieldName;
			pDocument.LongDescription.Tag = _pDocument.LongDescription.Tag;
			// DocumentBytes follows the numeric shape with MaximumValue and MinimumValue; its
			// Value here is whatever the data layer left on _pDocument after the download,
			// independent of the binaryData array.
			pDocument.DocumentBytes.Modifiable = _pDocument.DocumentBytes.Modifiable;
			pDocument.DocumentBytes.Value = _pDocument.DocumentBytes.Value;
			pDocument.DocumentBytes.MaximumValue = _pDocument.DocumentBytes.MaximumValue;
			pDocument.DocumentBytes.MinimumValue = _pDocument.DocumentBytes.MinimumValue;
			pDocument.DocumentBytes.Key = _pDocument.DocumentBytes.Key;
			pDocument.DocumentBytes.OptionListDefined = _pDocument.DocumentBytes.OptionListDefined;
			pDocument.DocumentBytes.OptionListExclusive = _pDocument.DocumentBytes.OptionListExclusive;
			pDocument.DocumentBytes.Mandatory = _pDocument.DocumentBytes.Mandatory;
			pDocument.DocumentBytes.OptionListId = _pDocument.DocumentBytes.OptionListId;
			pDocument.DocumentBytes.ResourceId = _pDocument.DocumentBytes.ResourceId;
			pDocument.DocumentBytes.FieldLabel = _pDocument.DocumentBytes.FieldLabel;
			pDocument.DocumentBytes.FieldName = _pDocument.DocumentBytes.FieldName;
			pDocument.DocumentBytes.Tag = _pDocument.DocumentBytes.Tag;
			pDocument.Category.Modifiable = _pDocument.Category.Modifiable;
			pDocument.Category.MustBeUserOrGroupKey = _pDocument.Category.MustBeUserOrGroupKey;
			pDocument.Category.MustBeUserKey = _pDocument.Category.MustBeUserKey;
			pDocument.Category.MaximumCharacters = _pDocument.Category.MaximumCharacters;
			pDocument.Category.MinimumCharacters = _pDocument.Category.MinimumCharacters;
			pDocument.Category.Value = _pDocument.Category.Value;
			pDocument.Category.Key = _pDocument.Category.Key;
			pDocument.Category.OptionListDefined = _pDocument.Category.OptionListDefined;
			pDocument.Category.OptionListExclusive = _pDocument.Category.OptionListExclusive;
			pDocument.Category.Mandatory = _pDocument.Category.Mandatory;
			pDocument.Category.OptionListId = _pDocument.Category.OptionListId;
			pDocument.Category.ResourceId = _pDocument.Category.ResourceId;
			pDocument.Category.FieldLabel = _pDocument.Category.FieldLabel;
			pDocument.Category.FieldName = _pDocument.Category.FieldName;
			pDocument.Category.Tag = _pDocument.Category.Tag;
			// Type is numeric-shaped like RecordId, while TypeName below is text-shaped with
			// character limits and key flags.
			pDocument.Type.Modifiable = _pDocument.Type.Modifiable;
			pDocument.Type.Value = _pDocument.Type.Value;
			pDocument.Type.MaximumValue = _pDocument.Type.MaximumValue;
			pDocument.Type.MinimumValue = _pDocument.Type.MinimumValue;
			pDocument.Type.Key = _pDocument.Type.Key;
			pDocument.Type.OptionListDefined = _pDocument.Type.OptionListDefined;
			pDocument.Type.OptionListExclusive = _pDocument.Type.OptionListExclusive;
			pDocument.Type.Mandatory = _pDocument.Type.Mandatory;
			pDocument.Type.OptionListId = _pDocument.Type.OptionListId;
			pDocument.Type.ResourceId = _pDocument.Type.ResourceId;
			pDocument.Type.FieldLabel = _pDocument.Type.FieldLabel;
			pDocument.Type.FieldName = _pDocument.Type.FieldName;
			pDocument.Type.Tag = _pDocument.Type.Tag;
			pDocument.TypeName.Modifiable = _pDocument.TypeName.Modifiable;
			pDocument.TypeName.MustBeUserOrGroupKey = _pDocument.TypeName.MustBeUserOrGroupKey;
			pDocument.TypeName.MustBeUserKey = _pDocument.TypeName.MustBeUserKey;
			pDocument.TypeName.MaximumCharacters = _pDocument.TypeName.MaximumCharacters;
			pDocument.TypeName.MinimumCharacters = _pDocument.TypeName.MinimumCharacters;
			pDocument.TypeName.Value = _pDocument.TypeName.Value;
			pDocument.TypeName.Key = _pDocument.TypeName.Key;
			pDocument.TypeName.OptionListDefined = _pDocument.TypeName.OptionListDefined;
			pDocument.TypeName.OptionListExclusive = _pDocument.TypeName.OptionListExclusive;
			pDocument.TypeName.Mandatory = _pDocument.TypeName.Mandatory;
			pDocument.TypeName.OptionListId = _pDocument.TypeName.OptionListId;
			pDocument.TypeName.ResourceId = _pDocument.TypeName.ResourceId;
			pDocument.TypeName.FieldLabel = _pDocument.TypeName.FieldLabel;
			pDocument.TypeName.FieldName = _pDocument.TypeName.FieldName;
			pDocument.TypeName.Tag = _pDocument.TypeName.Tag;
			// Unlike the inbound copy, this one has no null test, so a null OwnerAddressBook on
			// _pDocument does overwrite the caller's.
			pDocument.OwnerAddressBook = _pDocument.OwnerAddressBook;
			// Written back after all fields, so the caller sees whatever key _pDocument holds
			// after the download, including one set through ResetKey when the caller supplied a
			// key.
			pDocument.Key = _pDocument.Key;
		} catch (Valraria.Data.MxException ex) {
			flag = false;
			// The ErrorMessage is built only in this handler and carries just the exception's
			// ErrorDetail and ErrorMessage; no other exception data reaches the caller.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// True after a complete pass through the try block, and false only after an MxException
		// was caught.
		return flag;
	}
}
