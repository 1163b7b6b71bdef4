/*
 * Exposes four SOAP web methods on the partial service class, and all of them follow one pattern:
 * get an AddressBookMaster, create an access object for the caller's login string, turn off
 * field-label population, run one operation, and report success as a bool. A Valraria MxException
 * is turned into an ErrorMessage out parameter instead of a fault. The document update copies the
 * caller's field values into a fresh server-side Document, but only for fields the server marks
 * modifiable. It then calls Update and writes the resulting values and field metadata back into
 * the caller's ref parameter. The other three methods pass scalar arguments through and hand back
 * a single result in a ref parameter.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;



using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	 /// <summary>
	 /// Returns true on success with errMsg null. Because pDocument is passed by ref, the client
	 /// gets the document as the server holds it after the update, not just its own input echoed
	 /// back. If Update throws an MxException, none of the write-back below runs, so pDocument
	 /// keeps the values the caller sent.
	 /// </summary>
	 [WebMethod]
	 public bool DocumentAccessUpdate(string sLoginString, ref Document pDocument, out ErrorMessage errMsg) {
		// bResult starts true and is cleared only in the catch block, so any MxException thrown
		// inside the try gives false.
		bool bResult = true;
		errMsg = null;
		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// A new access object is created on every call from the login string, and the same
			// pattern repeats in each method of this class.
			DocumentAccess DocumentAccessObj = abm.CreateDocumentAccess(sLoginString);
			DocumentAccessObj.PopulateFieldLabels = false;
			// A fresh Document is filled in here instead of passing pDocument straight to Update,
			// so the server object's own Modifiable flags decide which incoming values are
			// accepted.
			Valraria.Data.Document DocumentObj = new Valraria.Data.Document();
			// ResetKey is called only for a non-empty key. With a null or empty key the document
			// keeps whatever key its constructor gave it.
			if (pDocument.Key != null && pDocument.Key.Length > 0) {
				DocumentObj.ResetKey(pDocument.Key);
			}
			// The Modifiable flags are read from DocumentObj after the key is set, not from the
			// caller's copy. For a field that is not modifiable, the caller's Value and Tag are
			// both ignored. RecordId, IsANote, DocumentBytes and Type copy Value with no null
			// test, unlike the text-style fields.
			if (DocumentObj.RecordId.Modifiable) {
				DocumentObj.RecordId.Value = pDocument.RecordId.Value;
				DocumentObj.RecordId.Tag = pDocument.RecordId.Tag;
			}
			if (DocumentObj.Owner.Modifiable) {
				// A null Value means "leave the field as it is", but Tag is copied either way. For
				// example, if the caller sends Owner.Value null and Tag "x", Owner keeps its
				// server value and its Tag becomes "x".
				if (pDocument.Owner.Value != null) {
					DocumentObj.Owner.Value = pDocument.Owner.Value;
				}
				DocumentObj.Owner.Tag = pDocument.Owner.Tag;
			}
			if (DocumentObj.Description.Modifiable) {
				if (pDocument.Description.Value != null) {
					DocumentObj.Description.Value = pDocument.Description.Value;
				}
				DocumentObj.Description.Tag = pDocument.Description.Tag;
			}
			// The three date parts are applied in this order, with Value last, and each is skipped
			// when the caller sends null. A client can therefore send just a date part, just a
			// time part, or a full value.
			if (DocumentObj.DateTime.Modifiable) {
				if (pDocument.DateTime.TimeValue != null) {
					DocumentObj.DateTime.TimeValue = pDocument.DateTime.TimeValue;
				}
				if (pDocument.DateTime.DateValue != null) {
					DocumentObj.DateTime.DateValue = pDocument.DateTime.DateValue;
				}
				if (pDocument.DateTime.Value != null) {
					DocumentObj.DateTime.Value = pDocument.DateTime.Value;
				}
				DocumentObj.DateTime.Tag = pDocument.DateTime.Tag;
			}
			if (DocumentObj.Creator.Modifiable) {
				if (pDocument.Creator.Value != null) {
					DocumentObj.Creator.Value = pDocument.Creator.Value;
				}
				DocumentObj.Creator.Tag = pDocument.Creator.Tag;
			}
			if (DocumentObj.IsANote.Modifiable) {
				DocumentObj.IsANote.Value = pDocument.IsANote.Value;
				DocumentObj.IsANote.Tag = pDocument.IsANote.Tag;
			}
			if (DocumentObj.NoteText.Modifiable) {
				if (pDocument.NoteText.Value != null) {
					DocumentObj.NoteText.Value = pDocument.NoteText.Value;
				}
				DocumentObj.NoteText.Tag = pDocument.NoteText.Tag;
			}
			if (DocumentObj.LongDescription.Modifiable) {
				if (pDocument.LongDescription.Value != null) {
					DocumentObj.LongDescription.Value = pDocument.LongDescription.Value;
				}
				DocumentObj.LongDescription.Tag = pDocument.LongDescription.Tag;
			}
			// The bytes are copied without a null test, so whenever the field is modifiable the
			// caller's value replaces the server's.
			if (DocumentObj.DocumentBytes.Modifiable) {
				DocumentObj.DocumentBytes.Value = pDocument.DocumentBytes.Value;
				DocumentObj.DocumentBytes.Tag = pDocument.DocumentBytes.Tag;
			}
			if (DocumentObj.Category.Modifiable) {
				if (pDocument.Category.Value != null) {
					DocumentObj.Category.Value = pDocument.Category.Value;
				}
				DocumentObj.Category.Tag = pDocument.Category.Tag;
			}
			if (DocumentObj.Type.Modifiable) {
				DocumentObj.Type.Value = pDocument.Type.Value;
				DocumentObj.Type.Tag = pDocument.Type.Tag;
			}
			if (DocumentObj.TypeName.Modifiable) {
				if (pDocument.TypeName.Value != null) {
					DocumentObj.TypeName.Value = pDocument.TypeName.Value;
				}
				DocumentObj.TypeName.Tag = pDocument.TypeName.Tag;
			}
			// OwnerAddressBook has no Modifiable check. It is taken whenever the caller supplies a
			// non-null value.
			if (pDocument.OwnerAddressBook != null) {
				DocumentObj.OwnerAddressBook = pDocument.OwnerAddressBook;
			}
			// This is the only call that acts on the stored document. Everything after it copies
			// the server-side results back to the caller.
			DocumentAccessObj.Update(DocumentObj);
			// From here on, every field's Value is overwritten from DocumentObj, including fields
			// whose incoming value was ignored because they were not modifiable. Along with the
			// Value, the field's rules are sent back too: modifiable flag, limits, option-list
			// settings, mandatory flag, ids, label, name and tag. A client can use them to
			// validate the next edit.
			pDocument.RecordId.Modifiable = DocumentObj.RecordId.Modifiable;
			pDocument.RecordId.Value = DocumentObj.RecordId.Value;
			pDocument.RecordId.MaximumValue = DocumentObj.RecordId.MaximumValue;
			pDocument.RecordId.MinimumValue = DocumentObj.RecordId.MinimumValue;
			pDocument.RecordId.Key = DocumentObj.RecordId.Key;
			pDocument.RecordId.OptionListDefined = DocumentObj.RecordId.OptionListDefined;
			pDocument.RecordId.OptionListExclusive = DocumentObj.RecordId.OptionListExclusive;
			pDocument.RecordId.Mandatory = DocumentObj.RecordId.Mandatory;
			pDocument.RecordId.OptionListId = DocumentObj.RecordId.OptionListId;
			pDocument.RecordId.ResourceId = DocumentObj.RecordId.ResourceId;
			pDocument.RecordId.FieldLabel = DocumentObj.RecordId.FieldLabel;
			pDocument.RecordId.FieldName = DocumentObj.RecordId.FieldName;
			pDocument.RecordId.Tag = DocumentObj.RecordId.Tag;
			// The text-style fields (Owner, Description, Creator, NoteText, LongDescription,
			// Category, TypeName) carry key-type flags and character limits. RecordId, IsANote,
			// DocumentBytes and Type carry MaximumValue and MinimumValue instead.
			pDocument.Owner.Modifiable = DocumentObj.Owner.Modifiable;
			pDocument.Owner.MustBeUserOrGroupKey = DocumentObj.Owner.MustBeUserOrGroupKey;
			pDocument.Owner.MustBeUserKey = DocumentObj.Owner.MustBeUserKey;
			pDocument.Owner.MaximumCharacters = DocumentObj.Owner.MaximumCharacters;
			pDocument.Owner.MinimumCharacters = DocumentObj.Owner.MinimumCharacters;
			pDocument.Owner.Value = DocumentObj.Owner.Value;
			pDocument.Owner.Key = DocumentObj.Owner.Key;
			pDocument.Owner.OptionListDefined = DocumentObj.Owner.OptionListDefined;
			pDocument.Owner.OptionListExclusive = DocumentObj.Owner.OptionListExclusive;
			pDocument.Owner.Mandatory = DocumentObj.Owner.Mandatory;
			pDocument.Owner.OptionListId = DocumentObj.Owner.OptionListId;
			pDocument.Owner.ResourceId = DocumentObj.Owner.ResourceId;
			pDocument.Owner.FieldLabel = DocumentObj.Owner.FieldLabel;
			pDocument.Owner.FieldName = DocumentObj.Owner.FieldName;
			pDocument.Owner.Tag = DocumentObj.Owner.Tag;
			pDocument.Description.Modifiable = DocumentObj.Description.Modifiable;
			pDocument.Description.MustBeUserOrGroupKey = DocumentObj.Description.MustBeUserOrGroupKey;
			pDocument.Description.MustBeUserKey = DocumentObj.Description.MustBeUserKey;
			pDocument.Description.MaximumCharacters = DocumentObj.Description.MaximumCharacters;
			pDocument.Description.MinimumCharacters = DocumentObj.Description.MinimumCharacters;
			pDocument.Description.Value = DocumentObj.Description.Value;
			pDocument.Description.Key = DocumentObj.Description.Key;
			pDocument.Description.OptionListDefined = DocumentObj.Description.OptionListDefined;
			pDocument.Description.OptionListExclusive = DocumentObj.Description.OptionListExclusive;
			pDocument.Description.Mandatory = DocumentObj.Description.Mandatory;
			pDocument.Description.OptionListId = DocumentObj.Description.OptionListId;
			pDocument.Description.ResourceId = DocumentObj.Description.ResourceId;
			pDocument.Description.FieldLabel = DocumentObj.Description.FieldLabel;
			pDocument.Description.FieldName = DocumentObj.Description.FieldName;
			pDocument.Description.Tag = DocumentObj.Description.Tag;
			// DateTime also returns NullPossible and its three separate value parts, in the same
			// order in which they were applied on input.
			pDocument.DateTime.Modifiable = DocumentObj.DateTime.Modifiable;
			pDocument.DateTime.NullPossible = DocumentObj.DateTime.NullPossible;
			pDocument.DateTime.TimeValue = DocumentObj.DateTime.TimeValue;
			pDocument.DateTime.DateValue = DocumentObj.DateTime.DateValue;
			pDocument.DateTime.Value = DocumentObj.DateTime.Value;
			// The three patterns come from static members of MxDateTime, not from the DocumentObj
			// instance, so they do not depend on the document being updated.
			pDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDocument.DateTime.Key = DocumentObj.DateTime.Key;
			pDocument.DateTime.OptionListDefined = DocumentObj.DateTime.OptionListDefined;
			pDocument.DateTime.OptionListExclusive = DocumentObj.DateTime.OptionListExclusive;
			pDocument.DateTime.Mandatory = DocumentObj.DateTime.Mandatory;
			pDocument.DateTime.OptionListId = DocumentObj.DateTime.OptionListId;
			pDocument.DateTime.ResourceId = DocumentObj.DateTime.ResourceId;
			pDocument.DateTime.FieldLabel = DocumentObj.DateTime.FieldLabel;
			pDocument.DateTime.FieldName = DocumentObj.DateTime.FieldName;
			pDocument.DateTime.Tag = DocumentObj.DateTime.Tag;
			pDocument.Creator.Modifiable = DocumentObj.Creator.Modifiable;
			pDocument.Creator.MustBeUserOrGroupKey = DocumentObj.Creator.MustBeUserOrGroupKey;
			pDocument.Creator.MustBeUserKey = DocumentObj.Creator.MustBeUserKey;
			pDocument.Creator.MaximumCharacters = DocumentObj.Creator.MaximumCharacters;
			pDocument.Creator.MinimumCharacters = DocumentObj.Creator.MinimumCharacters;
			pDocument.Creator.Value = DocumentObj.Creator.Value;
			pDocument.Creator.Key = DocumentObj.Creator.Key;
			pDocument.Creator.OptionListDefined = DocumentObj.Creator.OptionListDefined;
			pDocument.Creator.OptionListExclusive = DocumentObj.Creator.OptionListExclusive;
			pDocument.Creator.Mandatory = DocumentObj.Creator.Mandatory;
			pDocument.Creator.OptionListId = DocumentObj.Creator.OptionListId;
			pDocument.Creator.ResourceId = DocumentObj.Creator.ResourceId;
			pDocument.Creator.FieldLabel = DocumentObj.Creator.FieldLabel;
			pDocument.Creator.FieldName = DocumentObj.Creator.FieldName;
			pDocument.Creator.Tag = DocumentObj.Creator.Tag;
			pDocument.IsANote.Modifiable = DocumentObj.IsANote.Modifiable;
			pDocument.IsANote.Value = DocumentObj.IsANote.Value;
			pDocument.IsANote.MaximumValue = DocumentObj.IsANote.MaximumValue;
			pDocument.IsANote.MinimumValue = DocumentObj.IsANote.MinimumValue;
			pDocument.IsANote.Key = DocumentObj.IsANote.Key;
			pDocument.IsANote.OptionListDefined = DocumentObj.IsANote.OptionListDefined;
			pDocument.IsANote.OptionListExclusive = DocumentObj.IsANote.OptionListExclusive;
			pDocument.IsANote.Mandatory = DocumentObj.IsANote.Mandatory;
			pDocument.IsANote.OptionListId = DocumentObj.IsANote.OptionListId;
			pDocument.IsANote.ResourceId = DocumentObj.IsANote.ResourceId;
			pDocument.IsANote.FieldLabel = DocumentObj.IsANote.FieldLabel;
			pDocument.IsANote.FieldName = DocumentObj.IsANote.FieldName;
			pDocument.IsANote.Tag = DocumentObj.IsANote.Tag;
			pDocument.NoteText.Modifiable = DocumentObj.NoteText.Modifiable;
			pDocument.NoteText.MustBeUserOrGroupKey = DocumentObj.NoteText.MustBeUserOrGroupKey;
			pDocument.NoteText.MustBeUserKey = DocumentObj.NoteText.MustBeUserKey;
			pDocument.NoteText.MaximumCharacters = DocumentObj.NoteText.MaximumCharacters;
			pDocument.NoteText.MinimumCharacters = DocumentObj.NoteText.MinimumCharacters;
			pDocument.NoteText.Value = DocumentObj.NoteText.Value;
			pDocument.NoteText.Key = DocumentObj.NoteText.Key;
			pDocument.NoteText.OptionListDefined = DocumentObj.NoteText.OptionListDefined;
			pDocument.NoteText.OptionListExclusive = DocumentObj.NoteText.OptionListExclusive;
			pDocument.NoteText.Mandatory = DocumentObj.NoteText.Mandatory;
			pDocument.NoteText.OptionListId = DocumentObj.NoteText.OptionListId;
			pDocument.NoteText.ResourceId = DocumentObj.NoteText.ResourceId;
			pDocument.NoteText.FieldLabel = DocumentObj.NoteText.FieldLabel;
			pDocument.NoteText.FieldName = DocumentObj.NoteText.FieldName;
			pDocument.NoteText.Tag = DocumentObj.NoteText.Tag;
			pDocument.LongDescription.Modifiable = DocumentObj.LongDescription.Modifiable;
			pDocument.LongDescription.MustBeUserOrGroupKey = DocumentObj.LongDescription.MustBeUserOrGroupKey;
			pDocument.LongDescription.MustBeUserKey = DocumentObj.LongDescription.MustBeUserKey;
			pDocument.LongDescription.MaximumCharacters = DocumentObj.LongDescription.MaximumCharacters;
			pDocument.LongDescription.MinimumCharacters = DocumentObj.LongDescription.MinimumCharacters;
			pDocument.LongDescription.Value = DocumentObj.LongDescription.Value;
			pDocument.LongDescription.Key = DocumentObj.LongDescription.Key;
			pDocument.LongDescription.OptionListDefined = DocumentObj.LongDescription.OptionListDefined;
			pDocument.LongDescription.OptionListExclusive = DocumentObj.LongDescription.OptionListExclusive;
			pDocument.LongDescription.Mandatory = DocumentObj.LongDescription.Mandatory;
			pDocument.LongDescription.OptionListId = DocumentObj.LongDescription.OptionListId;
			pDocument.LongDescription.ResourceId = DocumentObj.LongDescription.ResourceId;
			pDocument.LongDescription.FieldLabel = DocumentObj.LongDescription.FieldLabel;
			pDocument.LongDescription.FieldName = DocumentObj.LongDescription.FieldName;
			pDocument.LongDescription.Tag = DocumentObj.LongDescription.Tag;
			pDocument.DocumentBytes.Modifiable = DocumentObj.DocumentBytes.Modifiable;
			pDocument.DocumentBytes.Value = DocumentObj.DocumentBytes.Value;
			pDocument.DocumentBytes.MaximumValue = DocumentObj.DocumentBytes.MaximumValue;
			pDocument.DocumentBytes.MinimumValue = DocumentObj.DocumentBytes.MinimumValue;
			pDocument.DocumentBytes.Key = DocumentObj.DocumentBytes.Key;
			pDocument.DocumentBytes.OptionListDefined = DocumentObj.DocumentBytes.OptionListDefined;
			pDocument.DocumentBytes.OptionListExclusive = DocumentObj.DocumentBytes.OptionListExclusive;
			pDocument.DocumentBytes.Mandatory = DocumentObj.DocumentBytes.Mandatory;
			pDocument.DocumentBytes.OptionListId = DocumentObj.DocumentBytes.OptionListId;
			pDocument.DocumentBytes.ResourceId = DocumentObj.DocumentBytes.ResourceId;
			pDocument.DocumentBytes.FieldLabel = DocumentObj.DocumentBytes.FieldLabel;
			pDocument.DocumentBytes.FieldName = DocumentObj.DocumentBytes.FieldName;
			pDocument.DocumentBytes.Tag = DocumentObj.DocumentBytes.Tag;
			pDocument.Category.Modifiable = DocumentObj.Category.Modifiable;
			pDocument.Category.MustBeUserOrGroupKey = DocumentObj.Category.MustBeUserOrGroupKey;
			pDocument.Category.MustBeUserKey = DocumentObj.Category.MustBeUserKey;
			pDocument.Category.MaximumCharacters = DocumentObj.Category.MaximumCharacters;
			pDocument.Category.MinimumCharacters = DocumentObj.Category.MinimumCharacters;
			pDocument.Category.Value = DocumentObj.Category.Value;
			pDocument.Category.Key = DocumentObj.Category.Key;
			pDocument.Category.OptionListDefined = DocumentObj.Category.OptionListDefined;
			pDocument.Category.OptionListExclusive = DocumentObj.Category.OptionListExclusive;
			pDocument.Category.Mandatory = DocumentObj.Category.Mandatory;
			pDocument.Category.OptionListId = DocumentObj.Category.OptionListId;
			pDocument.Category.ResourceId = DocumentObj.Category.ResourceId;
			pDocument.Category.FieldLabel = DocumentObj.Category.FieldLabel;
			pDocument.Category.FieldName = DocumentObj.Category.FieldName;
			pDocument.Category.Tag = DocumentObj.Category.Tag;
			pDocument.Type.Modifiable = DocumentObj.Type.Modifiable;
			pDocument.Type.Value = DocumentObj.Type.Value;
			pDocument.Type.MaximumValue = DocumentObj.Type.MaximumValue;
			pDocument.Type.MinimumValue = DocumentObj.Type.MinimumValue;
			pDocument.Type.Key = DocumentObj.Type.Key;
			pDocument.Type.OptionListDefined = DocumentObj.Type.OptionListDefined;
			pDocument.Type.OptionListExclusive = DocumentObj.Type.OptionListExclusive;
			pDocument.Type.Mandatory = DocumentObj.Type.Mandatory;
			pDocument.Type.OptionListId = DocumentObj.Type.OptionListId;
			pDocument.Type.ResourceId = DocumentObj.Type.ResourceId;
			pDocument.Type.FieldLabel = DocumentObj.Type.FieldLabel;
			pDocument.Type.FieldName = DocumentObj.Type.FieldName;
			pDocument.Type.Tag = DocumentObj.Type.Tag;
			pDocument.TypeName.Modifiable = DocumentObj.TypeName.Modifiable;
			pDocument.TypeName.MustBeUserOrGroupKey = DocumentObj.TypeName.MustBeUserOrGroupKey;
			pDocument.TypeName.MustBeUserKey = DocumentObj.TypeName.MustBeUserKey;
			pDocument.TypeName.MaximumCharacters = DocumentObj.TypeName.MaximumCharacters;
			pDocument.TypeName.MinimumCharacters = DocumentObj.TypeName.MinimumCharacters;
			pDocument.TypeName.Value = DocumentObj.TypeName.Value;
			pDocument.TypeName.Key = DocumentObj.TypeName.Key;
			pDocument.TypeName.OptionListDefined = DocumentObj.TypeName.OptionListDefined;
			pDocument.TypeName.OptionListExclusive = DocumentObj.TypeName.OptionListExclusive;
			pDocument.TypeName.Mandatory = DocumentObj.TypeName.Mandatory;
			pDocument.TypeName.OptionListId = DocumentObj.TypeName.OptionListId;
			pDocument.TypeName.ResourceId = DocumentObj.TypeName.ResourceId;
			pDocument.TypeName.FieldLabel = DocumentObj.TypeName.FieldLabel;
			pDocument.TypeName.FieldName = DocumentObj.TypeName.FieldName;
			pDocument.TypeName.Tag = DocumentObj.TypeName.Tag;
			// Key is copied last, so a client that sent an empty key receives whatever key
			// DocumentObj holds after Update.
			pDocument.OwnerAddressBook = DocumentObj.OwnerAddressBook;
			pDocument.Key = DocumentObj.Key;
		} catch (Valraria.Data.MxException ex) {
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
			// On success errMsg is null. On failure it holds the message and detail from the
			// exception.
			return bResult;
	}


	 /// <summary>
	 /// Converts a sales-team-leader key to its string form through an OptionAccess object.
	 /// ReturnValue is assigned only after the conversion returns, so on an MxException the
	 /// caller's original ReturnValue is left as it was.
	 /// </summary>
	 [WebMethod]
	 public bool OptionAccessSalesTeamLeaderKeyToString(string sLoginString, string sSalesTeamLeaderKey, ref string ReturnValue, out ErrorMessage errMsg) {
		bool bResult = true;
		errMsg = null;
		try {
			AddressBookMaster abm = GetAddressBookMaster();
			OptionAccess OptionAccessObj = abm.CreateOptionAccess(sLoginString);
			OptionAccessObj.PopulateFieldLabels = false;
			// The key is passed through unchanged; any handling of a null or unknown key happens
			// inside SalesTeamLeaderKeyToString.
			ReturnValue = OptionAccessObj.SalesTeamLeaderKeyToString(sSalesTeamLeaderKey);
		} catch (Valraria.Data.MxException ex) {
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
			return bResult;
	}

	 /// <summary>
	 /// Returns the current fiscal month, read through an EmailAccess object and taking no
	 /// arguments besides the login string. ReturnValue is ref, not out, so the caller must supply
	 /// an initial value, and that value is still there if the call fails.
	 /// </summary>
	 [WebMethod]
	 public bool EmailAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
		bool bResult = true;
		errMsg = null;
		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// The fiscal month depends only on the login string passed in, since no other argument
			// reaches GetCurrentFiscalMonth.
			EmailAccess eACobj = abm.CreateEmailAccess(sLoginString);
			eACobj.PopulateFieldLabels = false;
			ReturnValue = eACobj.GetCurrentFiscalMonth();
		} catch (Valraria.Data.MxException ex) {
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
			return bResult;
	}


	 /// <summary>
	 /// Converts an amount in the given currency into the corporate-currency equivalent as of an
	 /// effective date, through a NoteAccess object. The currency key, the amount and the date
	 /// string are passed on without parsing or checks here, so any date-format or currency error
	 /// surfaces as an MxException and is reported through errMsg.
	 /// </summary>
	 [WebMethod]
	 public bool NoteAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
		bool bResult = true;
		errMsg = null;
		try {
			AddressBookMaster abm = GetAddressBookMaster();
			NoteAccess NoteAccessObj = abm.CreateNoteAccess(sLoginString);
			NoteAccessObj.PopulateFieldLabels = false;
			// ReturnValue is written only when the calculation returns normally. On failure the
			// caller's initial double stays, so callers should test the bool result before using
			// it.
			ReturnValue = NoteAccessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		} catch (Valraria.Data.MxException ex) {
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
			return bResult;
	}
}
