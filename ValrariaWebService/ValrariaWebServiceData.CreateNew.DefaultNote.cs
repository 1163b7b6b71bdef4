/*
 * Gives a client a blank note that carries the default settings of a newly constructed
 * Valraria.Data.DefaultNote. The method builds the data-layer note, then copies each field's value
 * and its metadata into the output note one property at a time: range or length limits,
 * option-list flags, labels, names and tags. Success is reported through the bool result. An
 * MxException raised during that work is turned into an ErrorMessage returned through the second
 * out parameter. The method makes no save call of its own, so the note reaches the caller only as
 * a template.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols; 
using Valraria.Data;

public partial class ValrariaWebServiceData  
: System.Web.Services.WebService
{
	/// <summary>
	/// Exposed through ASMX, so a client receives the bool return together with both out values in
	/// the response. The call takes no input: every value returned comes from the defaults of a new
	/// data-layer note and from the static date-time patterns.
	/// </summary>
	[WebMethod]
	public bool CreateNewDefaultNote(out DefaultNote NewDefaultNote, out ErrorMessage errMsg)
	{
		// Stays true unless the catch block runs; the caller should read errMsg only when this is
		// false.
		bool bMethodResult = true;
		// Out parameters must be definitely assigned on every path, including the catch path,
		// which sets errMsg but never the note. If the data-layer constructor throws, the caller
		// gets null here. If a later copy throws, the caller gets the partly filled output note,
		// since it is assigned before copying starts.
		NewDefaultNote = null;
		// Null on success, so a non-null errMsg on its own also signals failure.
		errMsg = null;

		// Only MxException is caught; any other exception leaves the method instead of producing
		// false and an ErrorMessage.
		try
		{
			//Create a new DefaultNote
			Valraria.Data.DefaultNote DefaultNoteObj = new Valraria.Data.DefaultNote();
			// The output note is a separate wire type from Valraria.Data.DefaultNote, so each
			// field's settings are copied member by member rather than passing the data object
			// itself. Its sub-objects (RecordId, Owner and so on) are written to directly below,
			// so its constructor must create them.
			NewDefaultNote = new DefaultNote();

			// START COPY VALRARIA OBJECT'S INFORMATION FOR OUTPUT OBJECT ...
			// Copy DefaultNote's information

			// Access the DefaultNote's properties (fields) and copy this information to the DefaultNote
			// structure
			NewDefaultNote.RecordId.Value = DefaultNoteObj.RecordId.Value;	
			// RecordId is a numeric field: alongside its value it carries an allowed range, copied
			// as maximum and minimum. Unlike the text fields, it has no character limits or
			// key-kind flags.
			NewDefaultNote.RecordId.MaximumValue = DefaultNoteObj.RecordId.MaximumValue;	
			NewDefaultNote.RecordId.MinimumValue = DefaultNoteObj.RecordId.MinimumValue;	
				
			// These ten settings, from Key down to Tag, are shared by every field and are copied
			// in the same order in each of the eleven field blocks. A new shared setting therefore
			// needs a line in every block.
			NewDefaultNote.RecordId.Key = DefaultNoteObj.RecordId.Key;	
			NewDefaultNote.RecordId.OptionListDefined = DefaultNoteObj.RecordId.OptionListDefined;	
			NewDefaultNote.RecordId.OptionListExclusive = DefaultNoteObj.RecordId.OptionListExclusive;	
			NewDefaultNote.RecordId.Mandatory = DefaultNoteObj.RecordId.Mandatory;	
			NewDefaultNote.RecordId.OptionListId = DefaultNoteObj.RecordId.OptionListId;	
			NewDefaultNote.RecordId.ResourceId = DefaultNoteObj.RecordId.ResourceId;	
			NewDefaultNote.RecordId.Modifiable = DefaultNoteObj.RecordId.Modifiable;	
			NewDefaultNote.RecordId.FieldLabel = DefaultNoteObj.RecordId.FieldLabel;	
			NewDefaultNote.RecordId.FieldName = DefaultNoteObj.RecordId.FieldName;	
			NewDefaultNote.RecordId.Tag = DefaultNoteObj.RecordId.Tag;	
				
			// Owner is a text field: besides its value it carries the MustBeUserOrGroupKey and
			// MustBeUserKey flags and a character-length range. The same five text settings are
			// copied for ReadAccess, TypeName, Creator, Category, Text and RichText.
			NewDefaultNote.Owner.MustBeUserOrGroupKey = DefaultNoteObj.Owner.MustBeUserOrGroupKey;	
			NewDefaultNote.Owner.MustBeUserKey = DefaultNoteObj.Owner.MustBeUserKey;	
			NewDefaultNote.Owner.MaximumCharacters = DefaultNoteObj.Owner.MaximumCharacters;	
			NewDefaultNote.Owner.MinimumCharacters = DefaultNoteObj.Owner.MinimumCharacters;	
			NewDefaultNote.Owner.Value = DefaultNoteObj.Owner.Value;	
				
			NewDefaultNote.Owner.Key = DefaultNoteObj.Owner.Key;	
			NewDefaultNote.Owner.OptionListDefined = DefaultNoteObj.Owner.OptionListDefined;	
			NewDefaultNote.Owner.OptionListExclusive = DefaultNoteObj.Owner.OptionListExclusive;	
			NewDefaultNote.Owner.Mandatory = DefaultNoteObj.Owner.Mandatory;	
			NewDefaultNote.Owner.OptionListId = DefaultNoteObj.Owner.OptionListId;	
			NewDefaultNote.Owner.ResourceId = DefaultNoteObj.Owner.ResourceId;	
			NewDefaultNote.Owner.Modifiable = DefaultNoteObj.Owner.Modifiable;	
			NewDefaultNote.Owner.FieldLabel = DefaultNoteObj.Owner.FieldLabel;	
			NewDefaultNote.Owner.FieldName = DefaultNoteObj.Owner.FieldName;	
			NewDefaultNote.Owner.Tag = DefaultNoteObj.Owner.Tag;	
				
			// ReadAccess uses the same text layout as Owner, so its block mirrors the one above
			// setting for setting.
			NewDefaultNote.ReadAccess.MustBeUserOrGroupKey = DefaultNoteObj.ReadAccess.MustBeUserOrGroupKey;	
			NewDefaultNote.ReadAccess.MustBeUserKey = DefaultNoteObj.ReadAccess.MustBeUserKey;	
			NewDefaultNote.ReadAccess.MaximumCharacters = DefaultNoteObj.ReadAccess.MaximumCharacters;	
			NewDefaultNote.ReadAccess.MinimumCharacters = DefaultNoteObj.ReadAccess.MinimumCharacters;	
			NewDefaultNote.ReadAccess.Value = DefaultNoteObj.ReadAccess.Value;	
				
			NewDefaultNote.ReadAccess.Key = DefaultNoteObj.ReadAccess.Key;	
			NewDefaultNote.ReadAccess.OptionListDefined = DefaultNoteObj.ReadAccess.OptionListDefined;	
			NewDefaultNote.ReadAccess.OptionListExclusive = DefaultNoteObj.ReadAccess.OptionListExclusive;	
			NewDefaultNote.ReadAccess.Mandatory = DefaultNoteObj.ReadAccess.Mandatory;	
			NewDefaultNote.ReadAccess.OptionListId = DefaultNoteObj.ReadAccess.OptionListId;	
			NewDefaultNote.ReadAccess.ResourceId = DefaultNoteObj.ReadAccess.ResourceId;	
			NewDefaultNote.ReadAccess.Modifiable = DefaultNoteObj.ReadAccess.Modifiable;	
			NewDefaultNote.ReadAccess.FieldLabel = DefaultNoteObj.ReadAccess.FieldLabel;	
			NewDefaultNote.ReadAccess.FieldName = DefaultNoteObj.ReadAccess.FieldName;	
			NewDefaultNote.ReadAccess.Tag = DefaultNoteObj.ReadAccess.Tag;	
				
			// Type follows the numeric layout of RecordId, with a value plus maximum and minimum
			// and no character limits.
			NewDefaultNote.Type.Value = DefaultNoteObj.Type.Value;	
			NewDefaultNote.Type.MaximumValue = DefaultNoteObj.Type.MaximumValue;	
			NewDefaultNote.Type.MinimumValue = DefaultNoteObj.Type.MinimumValue;	
				
			NewDefaultNote.Type.Key = DefaultNoteObj.Type.Key;	
			NewDefaultNote.Type.OptionListDefined = DefaultNoteObj.Type.OptionListDefined;	
			NewDefaultNote.Type.OptionListExclusive = DefaultNoteObj.Type.OptionListExclusive;	
			NewDefaultNote.Type.Mandatory = DefaultNoteObj.Type.Mandatory;	
			NewDefaultNote.Type.OptionListId = DefaultNoteObj.Type.OptionListId;	
			NewDefaultNote.Type.ResourceId = DefaultNoteObj.Type.ResourceId;	
			NewDefaultNote.Type.Modifiable = DefaultNoteObj.Type.Modifiable;	
			NewDefaultNote.Type.FieldLabel = DefaultNoteObj.Type.FieldLabel;	
			NewDefaultNote.Type.FieldName = DefaultNoteObj.Type.FieldName;	
			NewDefaultNote.Type.Tag = DefaultNoteObj.Type.Tag;	
				
			NewDefaultNote.TypeName.MustBeUserOrGroupKey = DefaultNoteObj.TypeName.MustBeUserOrGroupKey;	
			NewDefaultNote.TypeName.MustBeUserKey = DefaultNoteObj.TypeName.MustBeUserKey;	
			NewDefaultNote.TypeName.MaximumCharacters = DefaultNoteObj.TypeName.MaximumCharacters;	
			NewDefaultNote.TypeName.MinimumCharacters = DefaultNoteObj.TypeName.MinimumCharacters;	
			NewDefaultNote.TypeName.Value = DefaultNoteObj.TypeName.Value;	
				
			NewDefaultNote.TypeName.Key = DefaultNoteObj.TypeName.Key;	
			NewDefaultNote.TypeName.OptionListDefined = DefaultNoteObj.TypeName.OptionListDefined;	
			NewDefaultNote.TypeName.OptionListExclusive = DefaultNoteObj.TypeName.OptionListExclusive;	
			NewDefaultNote.TypeName.Mandatory = DefaultNoteObj.TypeName.Mandatory;	
			NewDefaultNote.TypeName.OptionListId = DefaultNoteObj.TypeName.OptionListId;	
			NewDefaultNote.TypeName.ResourceId = DefaultNoteObj.TypeName.ResourceId;	
			NewDefaultNote.TypeName.Modifiable = DefaultNoteObj.TypeName.Modifiable;	
			NewDefaultNote.TypeName.FieldLabel = DefaultNoteObj.TypeName.FieldLabel;	
			NewDefaultNote.TypeName.FieldName = DefaultNoteObj.TypeName.FieldName;	
			NewDefaultNote.TypeName.Tag = DefaultNoteObj.TypeName.Tag;	
				
			// DateTime is the only field with a null flag and separate date and time parts; all
			// three are copied along with its combined Value.
			NewDefaultNote.DateTime.NullPossible = DefaultNoteObj.DateTime.NullPossible;	
			NewDefaultNote.DateTime.TimeValue = DefaultNoteObj.DateTime.TimeValue;	
			NewDefaultNote.DateTime.DateValue = DefaultNoteObj.DateTime.DateValue;	
			NewDefaultNote.DateTime.Value = DefaultNoteObj.DateTime.Value;	
			// The three patterns are read from the MxDateTime type itself, not from the note
			// instance. Every note returned by this method therefore carries identical pattern
			// strings, whatever the field's own settings.
			NewDefaultNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;	
			NewDefaultNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;	
			NewDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;	
				
			NewDefaultNote.DateTime.Key = DefaultNoteObj.DateTime.Key;	
			NewDefaultNote.DateTime.OptionListDefined = DefaultNoteObj.DateTime.OptionListDefined;	
			NewDefaultNote.DateTime.OptionListExclusive = DefaultNoteObj.DateTime.OptionListExclusive;	
			NewDefaultNote.DateTime.Mandatory = DefaultNoteObj.DateTime.Mandatory;	
			NewDefaultNote.DateTime.OptionListId = DefaultNoteObj.DateTime.OptionListId;	
			NewDefaultNote.DateTime.ResourceId = DefaultNoteObj.DateTime.ResourceId;	
			NewDefaultNote.DateTime.Modifiable = DefaultNoteObj.DateTime.Modifiable;	
			NewDefaultNote.DateTime.FieldLabel = DefaultNoteObj.DateTime.FieldLabel;	
			NewDefaultNote.DateTime.FieldName = DefaultNoteObj.DateTime.FieldName;	
			NewDefaultNote.DateTime.Tag = DefaultNoteObj.DateTime.Tag;	
				
			NewDefaultNote.Creator.MustBeUserOrGroupKey = DefaultNoteObj.Creator.MustBeUserOrGroupKey;	
			NewDefaultNote.Creator.MustBeUserKey = DefaultNoteObj.Creator.MustBeUserKey;	
			NewDefaultNote.Creator.MaximumCharacters = DefaultNoteObj.Creator.MaximumCharacters;	
			NewDefaultNote.Creator.MinimumCharacters = DefaultNoteObj.Creator.MinimumCharacters;	
			NewDefaultNote.Creator.Value = DefaultNoteObj.Creator.Value;	
				
			NewDefaultNote.Creator.Key = DefaultNoteObj.Creator.Key;	
			NewDefaultNote.Creator.OptionListDefined = DefaultNoteObj.Creator.OptionListDefined;	
			NewDefaultNote.Creator.OptionListExclusive = DefaultNoteObj.Creator.OptionListExclusive;	
			NewDefaultNote.Creator.Mandatory = DefaultNoteObj.Creator.Mandatory;	
			NewDefaultNote.Creator.OptionListId = DefaultNoteObj.Creator.OptionListId;	
			NewDefaultNote.Creator.ResourceId = DefaultNoteObj.Creator.ResourceId;	
			NewDefaultNote.Creator.Modifiable = DefaultNoteObj.Creator.Modifiable;	
			NewDefaultNote.Creator.FieldLabel = DefaultNoteObj.Creator.FieldLabel;	
			NewDefaultNote.Creator.FieldName = DefaultNoteObj.Creator.FieldName;	
			NewDefaultNote.Creator.Tag = DefaultNoteObj.Creator.Tag;	
				
			// Category is copied with the text layout. Any option list limiting its values travels
			// only through OptionListId and the two option-list flags; no list of choices is
			// copied.
			NewDefaultNote.Category.MustBeUserOrGroupKey = DefaultNoteObj.Category.MustBeUserOrGroupKey;	
			NewDefaultNote.Category.MustBeUserKey = DefaultNoteObj.Category.MustBeUserKey;	
			NewDefaultNote.Category.MaximumCharacters = DefaultNoteObj.Category.MaximumCharacters;	
			NewDefaultNote.Category.MinimumCharacters = DefaultNoteObj.Category.MinimumCharacters;	
			NewDefaultNote.Category.Value = DefaultNoteObj.Category.Value;	
				
			NewDefaultNote.Category.Key = DefaultNoteObj.Category.Key;	
			NewDefaultNote.Category.OptionListDefined = DefaultNoteObj.Category.OptionListDefined;	
			NewDefaultNote.Category.OptionListExclusive = DefaultNoteObj.Category.OptionListExclusive;	
			NewDefaultNote.Category.Mandatory = DefaultNoteObj.Category.Mandatory;	
			NewDefaultNote.Category.OptionListId = DefaultNoteObj.Category.OptionListId;	
			NewDefaultNote.Category.ResourceId = DefaultNoteObj.Category.ResourceId;	
			NewDefaultNote.Category.Modifiable = DefaultNoteObj.Category.Modifiable;	
			NewDefaultNote.Category.FieldLabel = DefaultNoteObj.Category.FieldLabel;	
			NewDefaultNote.Category.FieldName = DefaultNoteObj.Category.FieldName;	
			NewDefaultNote.Category.Tag = DefaultNoteObj.Category.Tag;	
				
			// Text and RichText are copied as two independent text fields. Nothing here derives
			// one from the other, so each keeps its own length limits and value.
			NewDefaultNote.Text.MustBeUserOrGroupKey = DefaultNoteObj.Text.MustBeUserOrGroupKey;	
			NewDefaultNote.Text.MustBeUserKey = DefaultNoteObj.Text.MustBeUserKey;	
			NewDefaultNote.Text.MaximumCharacters = DefaultNoteObj.Text.MaximumCharacters;	
			NewDefaultNote.Text.MinimumCharacters = DefaultNoteObj.Text.MinimumCharacters;	
			NewDefaultNote.Text.Value = DefaultNoteObj.Text.Value;	
				
			NewDefaultNote.Text.Key = DefaultNoteObj.Text.Key;	
			NewDefaultNote.Text.OptionListDefined = DefaultNoteObj.Text.OptionListDefined;	
			NewDefaultNote.Text.OptionListExclusive = DefaultNoteObj.Text.OptionListExclusive;	
			NewDefaultNote.Text.Mandatory = DefaultNoteObj.Text.Mandatory;	
			NewDefaultNote.Text.OptionListId = DefaultNoteObj.Text.OptionListId;	
			NewDefaultNote.Text.ResourceId = DefaultNoteObj.Text.ResourceId;	
			NewDefaultNote.Text.Modifiable = DefaultNoteObj.Text.Modifiable;	
			NewDefaultNote.Text.FieldLabel = DefaultNoteObj.Text.FieldLabel;	
			NewDefaultNote.Text.FieldName = DefaultNoteObj.Text.FieldName;	
			NewDefaultNote.Text.Tag = DefaultNoteObj.Text.Tag;	
				
			NewDefaultNote.RichText.MustBeUserOrGroupKey = DefaultNoteObj.RichText.MustBeUserOrGroupKey;	
			NewDefaultNote.RichText.MustBeUserKey = DefaultNoteObj.RichText.MustBeUserKey;	
			NewDefaultNote.RichText.MaximumCharacters = DefaultNoteObj.RichText.MaximumCharacters;	
			NewDefaultNote.RichText.MinimumCharacters = DefaultNoteObj.RichText.MinimumCharacters;	
			NewDefaultNote.RichText.Value = DefaultNoteObj.RichText.Value;	
				
			NewDefaultNote.RichText.Key = DefaultNoteObj.RichText.Key;	
			NewDefaultNote.RichText.OptionListDefined = DefaultNoteObj.RichText.OptionListDefined;	
			NewDefaultNote.RichText.OptionListExclusive = DefaultNoteObj.RichText.OptionListExclusive;	
			NewDefaultNote.RichText.Mandatory = DefaultNoteObj.RichText.Mandatory;	
			NewDefaultNote.RichText.OptionListId = DefaultNoteObj.RichText.OptionListId;	
			NewDefaultNote.RichText.ResourceId = DefaultNoteObj.RichText.ResourceId;	
			NewDefaultNote.RichText.Modifiable = DefaultNoteObj.RichText.Modifiable;	
			NewDefaultNote.RichText.FieldLabel = DefaultNoteObj.RichText.FieldLabel;	
			NewDefaultNote.RichText.FieldName = DefaultNoteObj.RichText.FieldName;	
			NewDefaultNote.RichText.Tag = DefaultNoteObj.RichText.Tag;	
				
			// Important carries only a value before the shared settings; no range, length limit or
			// key-kind flags are copied for it.
			NewDefaultNote.Important.Value = DefaultNoteObj.Important.Value;	
				
			NewDefaultNote.Important.Key = DefaultNoteObj.Important.Key;	
			NewDefaultNote.Important.OptionListDefined = DefaultNoteObj.Important.OptionListDefined;	
			NewDefaultNote.Important.OptionListExclusive = DefaultNoteObj.Important.OptionListExclusive;	
			NewDefaultNote.Important.Mandatory = DefaultNoteObj.Important.Mandatory;	
			NewDefaultNote.Important.OptionListId = DefaultNoteObj.Important.OptionListId;	
			NewDefaultNote.Important.ResourceId = DefaultNoteObj.Important.ResourceId;	
			NewDefaultNote.Important.Modifiable = DefaultNoteObj.Important.Modifiable;	
			NewDefaultNote.Important.FieldLabel = DefaultNoteObj.Important.FieldLabel;	
			NewDefaultNote.Important.FieldName = DefaultNoteObj.Important.FieldName;	
			NewDefaultNote.Important.Tag = DefaultNoteObj.Important.Tag;	
				
			// These three are plain members of the note rather than field objects, so they are
			// assigned directly without the per-setting copy used above.
			NewDefaultNote.bTextOnly = DefaultNoteObj.bTextOnly;	
			NewDefaultNote.OwnerAddressBook = DefaultNoteObj.OwnerAddressBook;	
			// This is the note-level key, distinct from the per-field Key settings above; the new
			// note's default passes through unchanged.
			NewDefaultNote.Key = DefaultNoteObj.Key;							// Copy key
		}
		catch (MxException e)
		{
			// Copy steps after the failing one are skipped, so the caller must not use the note
			// when false comes back.
			bMethodResult = false;
			errMsg = new ErrorMessage();
			// Both texts come straight from the exception, so whatever the data layer put there,
			// empty or not, reaches the client as is.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		// Single exit point: either true with a filled note and null errMsg, or false with an
		// ErrorMessage.
		return bMethodResult;
	}
}
