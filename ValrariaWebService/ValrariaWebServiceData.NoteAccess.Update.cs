/*
 * Exposes a note update as a web method. The caller's note is rebuilt field by field into a fresh
 * note object, that object is passed to a note access object created from the login string, and
 * then every field of the resulting object is copied back into the caller's note. There are two
 * parallel paths: one for notes whose runtime type is exactly DefaultNote, and one for every other
 * note. The same choice governs both the inbound and the outbound copy. Inbound copying respects
 * each target field's Modifiable flag and mostly skips null values, while outbound copying
 * overwrites everything unconditionally. An MxException becomes a false return plus an
 * ErrorMessage; no other exception type is caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// The Boolean result and errMsg go together: true with errMsg null on success, false with
	/// Detail and Message filled after an MxException. pNote is both input and output; because it
	/// is passed by ref, its state after the copy-back at the end is the state the caller receives.
	/// </summary>
	[WebMethod]
	public Boolean NoteAccessUpdate(String sLoginString, ref Note pNote, out ErrorMessage errMsg)
	{
		// Starts as true, and only the catch block below sets it to false, so any path that leaves
		// the try block normally reports success.
		Boolean success = true;
		// An out parameter must be assigned on every path before returning. Null here is what a
		// successful call leaves in errMsg, so callers can test errMsg against null as well as the
		// Boolean.
		errMsg = null;
		// Access creation, the inbound copy, Update and the copy-back all sit inside one try. An
		// MxException at any of these steps, including while creating the access object, reaches
		// the same handler.
		try
		{
            // Declared without a value; each branch of the type test below assigns it. Its runtime
            // type later decides which copy-back branch runs.
            Valraria.Data.Note _Note;

            // A new access object is obtained on every call, bound to the supplied login string.
            // Nothing in this method keeps it beyond the call.
            NoteAccess _NoteAccess = GetAddressBookMaster().CreateNoteAccess(sLoginString);
            // Set before Update runs, so the setting is in force for that call. The FieldLabel
            // values copied back afterwards are whatever _Note holds under this setting.
            _NoteAccess.PopulateFieldLabels = false;
            // This is an exact runtime-type comparison, not an is test. A pNote whose type derives
            // from DefaultNote fails it and is handled by the plain Note branch. A null pNote
            // throws NullReferenceException here, which the MxException handler does not catch.
            if (pNote.GetType() == typeof(DefaultNote))
            {
                // Creates a new object of the same exact kind as the incoming note, so the type
                // test before the copy-back selects the matching branch.
                _Note = new Valraria.Data.DefaultNote();
                // The key is forced only when the caller supplied a non-null key of length greater
                // than zero. Otherwise the new object keeps whatever key it started with. For
                // example, Key "abc" leads to ResetKey("abc"), while a null Key skips the call.
                if (((DefaultNote)pNote).Key != null && ((DefaultNote)pNote).Key.Length > 0) ((Valraria.Data.DefaultNote)_Note).ResetKey(((DefaultNote)pNote).Key);
                // Each field is written only when the freshly built note reports it as modifiable.
                // A field that reports otherwise keeps its constructor value, and the caller's
                // value for it is dropped without any error. RecordId's Value is copied with no
                // null check.
                if (((Valraria.Data.DefaultNote)_Note).RecordId.Modifiable)
                {
                    ((Valraria.Data.DefaultNote)_Note).RecordId.Value = ((DefaultNote)pNote).RecordId.Value;
                    ((Valraria.Data.DefaultNote)_Note).RecordId.Tag = ((DefaultNote)pNote).RecordId.Tag;
                }
                // From Owner onward, most fields follow one pattern: Value is copied only if
                // non-null, and Tag is copied always. A null Owner value from the caller therefore
                // leaves the new note's initial value in place instead of clearing it.
                if (((Valraria.Data.DefaultNote)_Note).Owner.Modifiable)
                {
                    if (((DefaultNote)pNote).Owner.Value != null) ((Valraria.Data.DefaultNote)_Note).Owner.Value = ((DefaultNote)pNote).Owner.Value;
                    ((Valraria.Data.DefaultNote)_Note).Owner.Tag = ((DefaultNote)pNote).Owner.Tag;
                }
                // ReadAccess follows the Owner pattern. For example, a caller that sends
                // ReadAccess.Value as null with a Tag set gets a new note that keeps its initial
                // value but takes the caller's Tag.
                if (((Valraria.Data.DefaultNote)_Note).ReadAccess.Modifiable)
                {
                    if (((DefaultNote)pNote).ReadAccess.Value != null) ((Valraria.Data.DefaultNote)_Note).ReadAccess.Value = ((DefaultNote)pNote).ReadAccess.Value;
                    ((Valraria.Data.DefaultNote)_Note).ReadAccess.Tag = ((DefaultNote)pNote).ReadAccess.Tag;
                }
                // Like RecordId and Important, Type copies Value with no null test. Whatever the
                // caller sent is written whenever the field is modifiable.
                if (((Valraria.Data.DefaultNote)_Note).Type.Modifiable)
                {
                    ((Valraria.Data.DefaultNote)_Note).Type.Value = ((DefaultNote)pNote).Type.Value;
                    ((Valraria.Data.DefaultNote)_Note).Type.Tag = ((DefaultNote)pNote).Type.Tag;
                }
                // TypeName, like Owner, is not cleared by a null value from the caller; only its
                // Tag is always overwritten.
                if (((Valraria.Data.DefaultNote)_Note).TypeName.Modifiable)
                {
                    if (((DefaultNote)pNote).TypeName.Value != null) ((Valraria.Data.DefaultNote)_Note).TypeName.Value = ((DefaultNote)pNote).TypeName.Value;
                    ((Valraria.Data.DefaultNote)_Note).TypeName.Tag = ((DefaultNote)pNote).TypeName.Tag;
                }
                // DateTime has three parts written in a fixed order: TimeValue, then DateValue,
                // then the combined Value. Each is written only if non-null. The combined Value is
                // therefore assigned after the two parts. If the caller sends only the parts, the
                // combined Value is never touched.
                if (((Valraria.Data.DefaultNote)_Note).DateTime.Modifiable)
                {
                    if (((DefaultNote)pNote).DateTime.TimeValue != null) ((Valraria.Data.DefaultNote)_Note).DateTime.TimeValue = ((DefaultNote)pNote).DateTime.TimeValue;
                    if (((DefaultNote)pNote).DateTime.DateValue != null) ((Valraria.Data.DefaultNote)_Note).DateTime.DateValue = ((DefaultNote)pNote).DateTime.DateValue;
                    if (((DefaultNote)pNote).DateTime.Value != null) ((Valraria.Data.DefaultNote)_Note).DateTime.Value = ((DefaultNote)pNote).DateTime.Value;
                    ((Valraria.Data.DefaultNote)_Note).DateTime.Tag = ((DefaultNote)pNote).DateTime.Tag;
                }
                // Creator, Category, Text and RichText below repeat the Owner rule: Value only if
                // non-null, Tag always, and both only when the field is modifiable.
                if (((Valraria.Data.DefaultNote)_Note).Creator.Modifiable)
                {
                    if (((DefaultNote)pNote).Creator.Value != null) ((Valraria.Data.DefaultNote)_Note).Creator.Value = ((DefaultNote)pNote).Creator.Value;
                    ((Valraria.Data.DefaultNote)_Note).Creator.Tag = ((DefaultNote)pNote).Creator.Tag;
                }
                if (((Valraria.Data.DefaultNote)_Note).Category.Modifiable)
                {
                    if (((DefaultNote)pNote).Category.Value != null) ((Valraria.Data.DefaultNote)_Note).Category.Value = ((DefaultNote)pNote).Category.Value;
                    ((Valraria.Data.DefaultNote)_Note).Category.Tag = ((DefaultNote)pNote).Category.Tag;
                }
                // Text and RichText are handled independently. Sending a value for one neither
                // sets nor clears the other on the new note.
                if (((Valraria.Data.DefaultNote)_Note).Text.Modifiable)
                {
                    if (((DefaultNote)pNote).Text.Value != null) ((Valraria.Data.DefaultNote)_Note).Text.Value = ((DefaultNote)pNote).Text.Value;
                    ((Valraria.Data.DefaultNote)_Note).Text.Tag = ((DefaultNote)pNote).Text.Tag;
                }
                if (((Valraria.Data.DefaultNote)_Note).RichText.Modifiable)
                {
                    if (((DefaultNote)pNote).RichText.Value != null) ((Valraria.Data.DefaultNote)_Note).RichText.Value = ((DefaultNote)pNote).RichText.Value;
                    ((Valraria.Data.DefaultNote)_Note).RichText.Tag = ((DefaultNote)pNote).RichText.Tag;
                }
                // Important copies Value unconditionally, like Type and RecordId. The bTextOnly
                // assignment that follows has no Modifiable gate at all.
                if (((Valraria.Data.DefaultNote)_Note).Important.Modifiable)
                {
                    ((Valraria.Data.DefaultNote)_Note).Important.Value = ((DefaultNote)pNote).Important.Value;
                    ((Valraria.Data.DefaultNote)_Note).Important.Tag = ((DefaultNote)pNote).Important.Tag;
                }
                ((Valraria.Data.DefaultNote)_Note).bTextOnly = ((DefaultNote)pNote).bTextOnly;
                // OwnerAddressBook is replaced only when the caller sent a non-null one. A null
                // leaves the new note's own value, which Update then sees.
                if (((DefaultNote)pNote).OwnerAddressBook != null) ((Valraria.Data.DefaultNote)_Note).OwnerAddressBook = ((DefaultNote)pNote).OwnerAddressBook;

            }
            else
            {
                // Covers every note whose exact type is not DefaultNote, including types derived
                // from DefaultNote. Because a base Note is constructed, only the fields copied
                // below reach Update; any extra data carried by a derived type is not passed on.
                _Note = new Valraria.Data.Note();
                // Same key rule as the DefaultNote branch: ResetKey runs only for a non-null key
                // with at least one character.
                if (pNote.Key != null && pNote.Key.Length > 0) _Note.ResetKey(pNote.Key);
                // Unlike the remaining text fields, RecordId is not null-checked. Its Value goes
                // straight across whenever the fresh note allows it.
                if (_Note.RecordId.Modifiable)
                {
                    _Note.RecordId.Value = pNote.RecordId.Value;
                    _Note.RecordId.Tag = pNote.RecordId.Tag;
                }
                // A null Owner.Value from the caller leaves _Note's initial owner untouched, but
                // Tag is still overwritten, even with null.
                if (_Note.Owner.Modifiable)
                {
                    if (pNote.Owner.Value != null) _Note.Owner.Value = pNote.Owner.Value;
                    _Note.Owner.Tag = pNote.Owner.Tag;
                }
                // ReadAccess follows the same rule as Owner, gated first by the new note's
                // Modifiable flag.
                if (_Note.ReadAccess.Modifiable)
                {
                    if (pNote.ReadAccess.Value != null) _Note.ReadAccess.Value = pNote.ReadAccess.Value;
                    _Note.ReadAccess.Tag = pNote.ReadAccess.Tag;
                }
                // Type's Value is written without a null check. Whatever the caller sent,
                // including a default value, replaces the initial one.
                if (_Note.Type.Modifiable)
                {
                    _Note.Type.Value = pNote.Type.Value;
                    _Note.Type.Tag = pNote.Type.Tag;
                }
                // TypeName keeps its initial value when the caller sends null.
                if (_Note.TypeName.Modifiable)
                {
                    if (pNote.TypeName.Value != null) _Note.TypeName.Value = pNote.TypeName.Value;
                    _Note.TypeName.Tag = pNote.TypeName.Tag;
                }
                // The three date parts are applied in the order time, date, combined value, with
                // each part skipped when null. The combined Value is assigned last of the three.
                if (_Note.DateTime.Modifiable)
                {
                    if (pNote.DateTime.TimeValue != null) _Note.DateTime.TimeValue = pNote.DateTime.TimeValue;
                    if (pNote.DateTime.DateValue != null) _Note.DateTime.DateValue = pNote.DateTime.DateValue;
                    if (pNote.DateTime.Value != null) _Note.DateTime.Value = pNote.DateTime.Value;
                    _Note.DateTime.Tag = pNote.DateTime.Tag;
                }
                // Creator is gated by Modifiable like the other fields. When the fresh note
                // reports it as not modifiable, the caller's creator value and tag are both
                // ignored.
                if (_Note.Creator.Modifiable)
                {
                    if (pNote.Creator.Value != null) _Note.Creator.Value = pNote.Creator.Value;
                    _Note.Creator.Tag = pNote.Creator.Tag;
                }
                // Category: non-null Value and always Tag, within the Modifiable gate.
                if (_Note.Category.Modifiable)
                {
                    if (pNote.Category.Value != null) _Note.Category.Value = pNote.Category.Value;
                    _Note.Category.Tag = pNote.Category.Tag;
                }
                // Text and RichText below are copied independently; a null in one does not affect
                // the other.
                if (_Note.Text.Modifiable)
                {
                    if (pNote.Text.Value != null) _Note.Text.Value = pNote.Text.Value;
                    _Note.Text.Tag = pNote.Text.Tag;
                }
                if (_Note.RichText.Modifiable)
                {
                    if (pNote.RichText.Value != null) _Note.RichText.Value = pNote.RichText.Value;
                    _Note.RichText.Tag = pNote.RichText.Tag;
                }
                // Important copies Value with no null test, like Type.
                if (_Note.Important.Modifiable)
                {
                    _Note.Important.Value = pNote.Important.Value;
                    _Note.Important.Tag = pNote.Important.Tag;
                }
                // bTextOnly bypasses any Modifiable check and is always taken from the caller.
                _Note.bTextOnly = pNote.bTextOnly;
                // A null OwnerAddressBook is ignored, so the new note's own value stays in place.
                if (pNote.OwnerAddressBook != null) _Note.OwnerAddressBook = pNote.OwnerAddressBook;

            }

            // This is the only call that acts on the note through the access object; pNote itself
            // is never passed to it. Everything after this point reads from _Note, so the caller
            // receives _Note's state after Update rather than the submitted values. If Update
            // throws MxException, the copy-back is skipped entirely and pNote keeps the values it
            // arrived with.
            _NoteAccess.Update(_Note);


            // Update receives the reference by value and cannot reassign _Note, so its runtime
            // type is still the one chosen at the first type test, and this branch mirrors that
            // choice. Unlike the inbound copy, nothing below checks Modifiable or null: every
            // property, null values included, overwrites the caller's copy.
            if (_Note.GetType() == typeof(Valraria.Data.DefaultNote))
            {
                ((DefaultNote)pNote).RecordId.Modifiable = ((Valraria.Data.DefaultNote)_Note).RecordId.Modifiable;
                ((DefaultNote)pNote).RecordId.Value = ((Valraria.Data.DefaultNote)_Note).RecordId.Value;
                ((DefaultNote)pNote).RecordId.MaximumValue = ((Valraria.Data.DefaultNote)_Note).RecordId.MaximumValue;
                ((DefaultNote)pNote).RecordId.MinimumValue = ((Valraria.Data.DefaultNote)_Note).RecordId.MinimumValue;
                ((DefaultNote)pNote).RecordId.Key = ((Valraria.Data.DefaultNote)_Note).RecordId.Key;
                ((DefaultNote)pNote).RecordId.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).RecordId.OptionListDefined;
                ((DefaultNote)pNote).RecordId.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).RecordId.OptionListExclusive;
                ((DefaultNote)pNote).RecordId.Mandatory = ((Valraria.Data.DefaultNote)_Note).RecordId.Mandatory;
                ((DefaultNote)pNote).RecordId.OptionListId = ((Valraria.Data.DefaultNote)_Note).RecordId.OptionListId;
                ((DefaultNote)pNote).RecordId.ResourceId = ((Valraria.Data.DefaultNote)_Note).RecordId.ResourceId;
                ((DefaultNote)pNote).RecordId.FieldLabel = ((Valraria.Data.DefaultNote)_Note).RecordId.FieldLabel;
                ((DefaultNote)pNote).RecordId.FieldName = ((Valraria.Data.DefaultNote)_Note).RecordId.FieldName;
                ((DefaultNote)pNote).RecordId.Tag = ((Valraria.Data.DefaultNote)_Note).RecordId.Tag;
                ((DefaultNote)pNote).Owner.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).Owner.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Owner.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).Owner.MustBeUserKey;
                ((DefaultNote)pNote).Owner.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).Owner.MaximumCharacters;
                ((DefaultNote)pNote).Owner.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).Owner.MinimumCharacters;
                ((DefaultNote)pNote).Owner.Value = ((Valraria.Data.DefaultNote)_Note).Owner.Value;
                ((DefaultNote)pNote).Owner.Key = ((Valraria.Data.DefaultNote)_Note).Owner.Key;
                ((DefaultNote)pNote).Owner.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Owner.OptionListDefined;
                ((DefaultNote)pNote).Owner.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Owner.OptionListExclusive;
                ((DefaultNote)pNote).Owner.Mandatory = ((Valraria.Data.DefaultNote)_Note).Owner.Mandatory;
                ((DefaultNote)pNote).Owner.OptionListId = ((Valraria.Data.DefaultNote)_Note).Owner.OptionListId;
                ((DefaultNote)pNote).Owner.ResourceId = ((Valraria.Data.DefaultNote)_Note).Owner.ResourceId;
                ((DefaultNote)pNote).Owner.Modifiable = ((Valraria.Data.DefaultNote)_Note).Owner.Modifiable;
                ((DefaultNote)pNote).Owner.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Owner.FieldLabel;
                ((DefaultNote)pNote).Owner.FieldName = ((Valraria.Data.DefaultNote)_Note).Owner.FieldName;
                ((DefaultNote)pNote).Owner.Tag = ((Valraria.Data.DefaultNote)_Note).Owner.Tag;
                ((DefaultNote)pNote).ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).ReadAccess.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).ReadAccess.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).ReadAccess.MustBeUserKey;
                ((DefaultNote)pNote).ReadAccess.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).ReadAccess.MaximumCharacters;
                ((DefaultNote)pNote).ReadAccess.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).ReadAccess.MinimumCharacters;
                ((DefaultNote)pNote).ReadAccess.Value = ((Valraria.Data.DefaultNote)_Note).ReadAccess.Value;
                ((DefaultNote)pNote).ReadAccess.Key = ((Valraria.Data.DefaultNote)_Note).ReadAccess.Key;
                ((DefaultNote)pNote).ReadAccess.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).ReadAccess.OptionListDefined;
                ((DefaultNote)pNote).ReadAccess.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).ReadAccess.OptionListExclusive;
                ((DefaultNote)pNote).ReadAccess.Mandatory = ((Valraria.Data.DefaultNote)_Note).ReadAccess.Mandatory;
                ((DefaultNote)pNote).ReadAccess.OptionListId = ((Valraria.Data.DefaultNote)_Note).ReadAccess.OptionListId;
                ((DefaultNote)pNote).ReadAccess.ResourceId = ((Valraria.Data.DefaultNote)_Note).ReadAccess.ResourceId;
                ((DefaultNote)pNote).ReadAccess.Modifiable = ((Valraria.Data.DefaultNote)_Note).ReadAccess.Modifiable;
                ((DefaultNote)pNote).ReadAccess.FieldLabel = ((Valraria.Data.DefaultNote)_Note).ReadAccess.FieldLabel;
                ((DefaultNote)pNote).ReadAccess.FieldName = ((Valraria.Data.DefaultNote)_Note).ReadAccess.FieldName;
                ((DefaultNote)pNote).ReadAccess.Tag = ((Valraria.Data.DefaultNote)_Note).ReadAccess.Tag;
                ((DefaultNote)pNote).Type.Modifiable = ((Valraria.Data.DefaultNote)_Note).Type.Modifiable;
                ((DefaultNote)pNote).Type.Value = ((Valraria.Data.DefaultNote)_Note).Type.Value;
                ((DefaultNote)pNote).Type.MaximumValue = ((Valraria.Data.DefaultNote)_Note).Type.MaximumValue;
                ((DefaultNote)pNote).Type.MinimumValue = ((Valraria.Data.DefaultNote)_Note).Type.MinimumValue;
                ((DefaultNote)pNote).Type.Key = ((Valraria.Data.DefaultNote)_Note).Type.Key;
                ((DefaultNote)pNote).Type.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Type.OptionListDefined;
                ((DefaultNote)pNote).Type.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Type.OptionListExclusive;
                ((DefaultNote)pNote).Type.Mandatory = ((Valraria.Data.DefaultNote)_Note).Type.Mandatory;
                ((DefaultNote)pNote).Type.OptionListId = ((Valraria.Data.DefaultNote)_Note).Type.OptionListId;
                ((DefaultNote)pNote).Type.ResourceId = ((Valraria.Data.DefaultNote)_Note).Type.ResourceId;
                ((DefaultNote)pNote).Type.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Type.FieldLabel;
                ((DefaultNote)pNote).Type.FieldName = ((Valraria.Data.DefaultNote)_Note).Type.FieldName;
                ((DefaultNote)pNote).Type.Tag = ((Valraria.Data.DefaultNote)_Note).Type.Tag;
                ((DefaultNote)pNote).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).TypeName.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).TypeName.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).TypeName.MustBeUserKey;
                ((DefaultNote)pNote).TypeName.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).TypeName.MaximumCharacters;
                ((DefaultNote)pNote).TypeName.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).TypeName.MinimumCharacters;
                ((DefaultNote)pNote).TypeName.Value = ((Valraria.Data.DefaultNote)_Note).TypeName.Value;
                ((DefaultNote)pNote).TypeName.Key = ((Valraria.Data.DefaultNote)_Note).TypeName.Key;
                ((DefaultNote)pNote).TypeName.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).TypeName.OptionListDefined;
                ((DefaultNote)pNote).TypeName.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).TypeName.OptionListExclusive;
                ((DefaultNote)pNote).TypeName.Mandatory = ((Valraria.Data.DefaultNote)_Note).TypeName.Mandatory;
                ((DefaultNote)pNote).TypeName.OptionListId = ((Valraria.Data.DefaultNote)_Note).TypeName.OptionListId;
                ((DefaultNote)pNote).TypeName.ResourceId = ((Valraria.Data.DefaultNote)_Note).TypeName.ResourceId;
                ((DefaultNote)pNote).TypeName.Modifiable = ((Valraria.Data.DefaultNote)_Note).TypeName.Modifiable;
                ((DefaultNote)pNote).TypeName.FieldLabel = ((Valraria.Data.DefaultNote)_Note).TypeName.FieldLabel;
                ((DefaultNote)pNote).TypeName.FieldName = ((Valraria.Data.DefaultNote)_Note).TypeName.FieldName;
                ((DefaultNote)pNote).TypeName.Tag = ((Valraria.Data.DefaultNote)_Note).TypeName.Tag;
                ((DefaultNote)pNote).DateTime.Modifiable = ((Valraria.Data.DefaultNote)_Note).DateTime.Modifiable;
                ((DefaultNote)pNote).DateTime.NullPossible = ((Valraria.Data.DefaultNote)_Note).DateTime.NullPossible;
                ((DefaultNote)pNote).DateTime.TimeValue = ((Valraria.Data.DefaultNote)_Note).DateTime.TimeValue;
                ((DefaultNote)pNote).DateTime.DateValue = ((Valraria.Data.DefaultNote)_Note).DateTime.DateValue;
                ((DefaultNote)pNote).DateTime.Value = ((Valraria.Data.DefaultNote)_Note).DateTime.Value;
                ((DefaultNote)pNote).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ((DefaultNote)pNote).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ((DefaultNote)pNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((DefaultNote)pNote).DateTime.Key = ((Valraria.Data.DefaultNote)_Note).DateTime.Key;
                ((DefaultNote)pNote).DateTime.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).DateTime.OptionListDefined;
                ((DefaultNote)pNote).DateTime.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).DateTime.OptionListExclusive;
                ((DefaultNote)pNote).DateTime.Mandatory = ((Valraria.Data.DefaultNote)_Note).DateTime.Mandatory;
                ((DefaultNote)pNote).DateTime.OptionListId = ((Valraria.Data.DefaultNote)_Note).DateTime.OptionListId;
                ((DefaultNote)pNote).DateTime.ResourceId = ((Valraria.Data.DefaultNote)_Note).DateTime.ResourceId;
                ((DefaultNote)pNote).DateTime.FieldLabel = ((Valraria.Data.DefaultNote)_Note).DateTime.FieldLabel;
                ((DefaultNote)pNote).DateTime.FieldName = ((Valraria.Data.DefaultNote)_Note).DateTime.FieldName;
                ((DefaultNote)pNote).DateTime.Tag = ((Valraria.Data.DefaultNote)_Note).DateTime.Tag;
                ((DefaultNote)pNote).Creator.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).Creator.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Creator.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).Creator.MustBeUserKey;
                ((DefaultNote)pNote).Creator.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).Creator.MaximumCharacters;
                ((DefaultNote)pNote).Creator.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).Creator.MinimumCharacters;
                ((DefaultNote)pNote).Creator.Value = ((Valraria.Data.DefaultNote)_Note).Creator.Value;
                ((DefaultNote)pNote).Creator.Key = ((Valraria.Data.DefaultNote)_Note).Creator.Key;
                ((DefaultNote)pNote).Creator.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Creator.OptionListDefined;
                ((DefaultNote)pNote).Creator.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Creator.OptionListExclusive;
                ((DefaultNote)pNote).Creator.Mandatory = ((Valraria.Data.DefaultNote)_Note).Creator.Mandatory;
                ((DefaultNote)pNote).Creator.OptionListId = ((Valraria.Data.DefaultNote)_Note).Creator.OptionListId;
                ((DefaultNote)pNote).Creator.ResourceId = ((Valraria.Data.DefaultNote)_Note).Creator.ResourceId;
                ((DefaultNote)pNote).Creator.Modifiable = ((Valraria.Data.DefaultNote)_Note).Creator.Modifiable;
                ((DefaultNote)pNote).Creator.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Creator.FieldLabel;
                ((DefaultNote)pNote).Creator.FieldName = ((Valraria.Data.DefaultNote)_Note).Creator.FieldName;
                ((DefaultNote)pNote).Creator.Tag = ((Valraria.Data.DefaultNote)_Note).Creator.Tag;
                ((DefaultNote)pNote).Category.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).Category.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Category.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).Category.MustBeUserKey;
                ((DefaultNote)pNote).Category.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).Category.MaximumCharacters;
                ((DefaultNote)pNote).Category.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).Category.MinimumCharacters;
                ((DefaultNote)pNote).Category.Value = ((Valraria.Data.DefaultNote)_Note).Category.Value;
                ((DefaultNote)pNote).Category.Key = ((Valraria.Data.DefaultNote)_Note).Category.Key;
                ((DefaultNote)pNote).Category.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Category.OptionListDefined;
                ((DefaultNote)pNote).Category.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Category.OptionListExclusive;
                ((DefaultNote)pNote).Category.Mandatory = ((Valraria.Data.DefaultNote)_Note).Category.Mandatory;
                ((DefaultNote)pNote).Category.OptionListId = ((Valraria.Data.DefaultNote)_Note).Category.OptionListId;
                ((DefaultNote)pNote).Category.ResourceId = ((Valraria.Data.DefaultNote)_Note).Category.ResourceId;
                ((DefaultNote)pNote).Category.Modifiable = ((Valraria.Data.DefaultNote)_Note).Category.Modifiable;
                ((DefaultNote)pNote).Category.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Category.FieldLabel;
                ((DefaultNote)pNote).Category.FieldName = ((Valraria.Data.DefaultNote)_Note).Category.FieldName;
                ((DefaultNote)pNote).Category.Tag = ((Valraria.Data.DefaultNote)_Note).Category.Tag;
                ((DefaultNote)pNote).Text.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).Text.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Text.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).Text.MustBeUserKey;
                ((DefaultNote)pNote).Text.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).Text.MaximumCharacters;
                ((DefaultNote)pNote).Text.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).Text.MinimumCharacters;
                ((DefaultNote)pNote).Text.Value = ((Valraria.Data.DefaultNote)_Note).Text.Value;
                ((DefaultNote)pNote).Text.Key = ((Valraria.Data.DefaultNote)_Note).Text.Key;
                ((DefaultNote)pNote).Text.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Text.OptionListDefined;
                ((DefaultNote)pNote).Text.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Text.OptionListExclusive;
                ((DefaultNote)pNote).Text.Mandatory = ((Valraria.Data.DefaultNote)_Note).Text.Mandatory;
                ((DefaultNote)pNote).Text.OptionListId = ((Valraria.Data.DefaultNote)_Note).Text.OptionListId;
                ((DefaultNote)pNote).Text.ResourceId = ((Valraria.Data.DefaultNote)_Note).Text.ResourceId;
                ((DefaultNote)pNote).Text.Modifiable = ((Valraria.Data.DefaultNote)_Note).Text.Modifiable;
                ((DefaultNote)pNote).Text.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Text.FieldLabel;
                ((DefaultNote)pNote).Text.FieldName = ((Valraria.Data.DefaultNote)_Note).Text.FieldName;
                ((DefaultNote)pNote).Text.Tag = ((Valraria.Data.DefaultNote)_Note).Text.Tag;
                ((DefaultNote)pNote).RichText.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)_Note).RichText.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).RichText.MustBeUserKey = ((Valraria.Data.DefaultNote)_Note).RichText.MustBeUserKey;
                ((DefaultNote)pNote).RichText.MaximumCharacters = ((Valraria.Data.DefaultNote)_Note).RichText.MaximumCharacters;
                ((DefaultNote)pNote).RichText.MinimumCharacters = ((Valraria.Data.DefaultNote)_Note).RichText.MinimumCharacters;
                ((DefaultNote)pNote).RichText.Value = ((Valraria.Data.DefaultNote)_Note).RichText.Value;
                ((DefaultNote)pNote).RichText.Key = ((Valraria.Data.DefaultNote)_Note).RichText.Key;
                ((DefaultNote)pNote).RichText.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).RichText.OptionListDefined;
                ((DefaultNote)pNote).RichText.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).RichText.OptionListExclusive;
                ((DefaultNote)pNote).RichText.Mandatory = ((Valraria.Data.DefaultNote)_Note).RichText.Mandatory;
                ((DefaultNote)pNote).RichText.OptionListId = ((Valraria.Data.DefaultNote)_Note).RichText.OptionListId;
                ((DefaultNote)pNote).RichText.ResourceId = ((Valraria.Data.DefaultNote)_Note).RichText.ResourceId;
                ((DefaultNote)pNote).RichText.Modifiable = ((Valraria.Data.DefaultNote)_Note).RichText.Modifiable;
                ((DefaultNote)pNote).RichText.FieldLabel = ((Valraria.Data.DefaultNote)_Note).RichText.FieldLabel;
                ((DefaultNote)pNote).RichText.FieldName = ((Valraria.Data.DefaultNote)_Note).RichText.FieldName;
                ((DefaultNote)pNote).RichText.Tag = ((Valraria.Data.DefaultNote)_Note).RichText.Tag;
                ((DefaultNote)pNote).Important.Modifiable = ((Valraria.Data.DefaultNote)_Note).Important.Modifiable;
                ((DefaultNote)pNote).Important.Value = ((Valraria.Data.DefaultNote)_Note).Important.Value;
                ((DefaultNote)pNote).Important.Key = ((Valraria.Data.DefaultNote)_Note).Important.Key;
                ((DefaultNote)pNote).Important.OptionListDefined = ((Valraria.Data.DefaultNote)_Note).Important.OptionListDefined;
                ((DefaultNote)pNote).Important.OptionListExclusive = ((Valraria.Data.DefaultNote)_Note).Important.OptionListExclusive;
                ((DefaultNote)pNote).Important.Mandatory = ((Valraria.Data.DefaultNote)_Note).Important.Mandatory;
                ((DefaultNote)pNote).Important.OptionListId = ((Valraria.Data.DefaultNote)_Note).Important.OptionListId;
                ((DefaultNote)pNote).Important.ResourceId = ((Valraria.Data.DefaultNote)_Note).Important.ResourceId;
                ((DefaultNote)pNote).Important.FieldLabel = ((Valraria.Data.DefaultNote)_Note).Important.FieldLabel;
                ((DefaultNote)pNote).Important.FieldName = ((Valraria.Data.DefaultNote)_Note).Important.FieldName;
                ((DefaultNote)pNote).Important.Tag = ((Valraria.Data.DefaultNote)_Note).Important.Tag;
                ((DefaultNote)pNote).bTextOnly = ((Valraria.Data.DefaultNote)_Note).bTextOnly;
                ((DefaultNote)pNote).OwnerAddressBook = ((Valraria.Data.DefaultNote)_Note).OwnerAddressBook;
                ((DefaultNote)pNote).Key = ((Valraria.Data.DefaultNote)_Note).Key;
            }
            else
            {
                // For each field, the descriptive properties are sent back together with its
                // Value: Modifiable, bounds, option-list settings, Mandatory, ids, label, name and
                // Tag. The caller's note ends up carrying the settings of _Note after Update, not
                // the ones it sent.
                pNote.RecordId.Modifiable = _Note.RecordId.Modifiable;
                pNote.RecordId.Value = _Note.RecordId.Value;
                pNote.RecordId.MaximumValue = _Note.RecordId.MaximumValue;
                pNote.RecordId.MinimumValue = _Note.RecordId.MinimumValue;
                pNote.RecordId.Key = _Note.RecordId.Key;
                pNote.RecordId.OptionListDefined = _Note.RecordId.OptionListDefined;
                pNote.RecordId.OptionListExclusive = _Note.RecordId.OptionListExclusive;
                pNote.RecordId.Mandatory = _Note.RecordId.Mandatory;
                pNote.RecordId.OptionListId = _Note.RecordId.OptionListId;
                pNote.RecordId.ResourceId = _Note.RecordId.ResourceId;
                pNote.RecordId.FieldLabel = _Note.RecordId.FieldLabel;
                pNote.RecordId.FieldName = _Note.RecordId.FieldName;
                pNote.RecordId.Tag = _Note.RecordId.Tag;
                // Owner returns its character limits and both MustBe flags along with the value. A
                // null Owner.Value on _Note is written as null here, although the inbound copy
                // would have ignored a null.
                pNote.Owner.MustBeUserOrGroupKey = _Note.Owner.MustBeUserOrGroupKey;
                pNote.Owner.MustBeUserKey = _Note.Owner.MustBeUserKey;
                pNote.Owner.MaximumCharacters = _Note.Owner.MaximumCharacters;
                pNote.Owner.MinimumCharacters = _Note.Owner.MinimumCharacters;
                pNote.Owner.Value = _Note.Owner.Value;
                pNote.Owner.Key = _Note.Owner.Key;
                pNote.Owner.OptionListDefined = _Note.Owner.OptionListDefined;
                pNote.Owner.OptionListExclusive = _Note.Owner.OptionListExclusive;
                pNote.Owner.Mandatory = _Note.Owner.Mandatory;
                pNote.Owner.OptionListId = _Note.Owner.OptionListId;
                pNote.Owner.ResourceId = _Note.Owner.ResourceId;
                pNote.Owner.Modifiable = _Note.Owner.Modifiable;
                pNote.Owner.FieldLabel = _Note.Owner.FieldLabel;
                pNote.Owner.FieldName = _Note.Owner.FieldName;
                pNote.Owner.Tag = _Note.Owner.Tag;
                // ReadAccess returns the same set of properties as Owner, each copied
                // unconditionally.
                pNote.ReadAccess.MustBeUserOrGroupKey = _Note.ReadAccess.MustBeUserOrGroupKey;
                pNote.ReadAccess.MustBeUserKey = _Note.ReadAccess.MustBeUserKey;
                pNote.ReadAccess.MaximumCharacters = _Note.ReadAccess.MaximumCharacters;
                pNote.ReadAccess.MinimumCharacters = _Note.ReadAccess.MinimumCharacters;
                pNote.ReadAccess.Value = _Note.ReadAccess.Value;
                pNote.ReadAccess.Key = _Note.ReadAccess.Key;
                pNote.ReadAccess.OptionListDefined = _Note.ReadAccess.OptionListDefined;
                pNote.ReadAccess.OptionListExclusive = _Note.ReadAccess.OptionListExclusive;
                pNote.ReadAccess.Mandatory = _Note.ReadAccess.Mandatory;
                pNote.ReadAccess.OptionListId = _Note.ReadAccess.OptionListId;
                pNote.ReadAccess.ResourceId = _Note.ReadAccess.ResourceId;
                pNote.ReadAccess.Modifiable = _Note.ReadAccess.Modifiable;
                pNote.ReadAccess.FieldLabel = _Note.ReadAccess.FieldLabel;
                pNote.ReadAccess.FieldName = _Note.ReadAccess.FieldName;
                pNote.ReadAccess.Tag = _Note.ReadAccess.Tag;
                // Type returns a MaximumValue and MinimumValue pair rather than character limits,
                // matching the RecordId set above.
                pNote.Type.Modifiable = _Note.Type.Modifiable;
                pNote.Type.Value = _Note.Type.Value;
                pNote.Type.MaximumValue = _Note.Type.MaximumValue;
                pNote.Type.MinimumValue = _Note.Type.MinimumValue;
                pNote.Type.Key = _Note.Type.Key;
                pNote.Type.OptionListDefined = _Note.Type.OptionListDefined;
                pNote.Type.OptionListExclusive = _Note.Type.OptionListExclusive;
                pNote.Type.Mandatory = _Note.Type.Mandatory;
                pNote.Type.OptionListId = _Note.Type.OptionListId;
                pNote.Type.ResourceId = _Note.Type.ResourceId;
                pNote.Type.FieldLabel = _Note.Type.FieldLabel;
                pNote.Type.FieldName = _Note.Type.FieldName;
                pNote.Type.Tag = _Note.Type.Tag;
                // TypeName returns the same string-field properties as Owner.
                pNote.TypeName.MustBeUserOrGroupKey = _Note.TypeName.MustBeUserOrGroupKey;
                pNote.TypeName.MustBeUserKey = _Note.TypeName.MustBeUserKey;
                pNote.TypeName.MaximumCharacters = _Note.TypeName.MaximumCharacters;
                pNote.TypeName.MinimumCharacters = _Note.TypeName.MinimumCharacters;
                pNote.TypeName.Value = _Note.TypeName.Value;
                pNote.TypeName.Key = _Note.TypeName.Key;
                pNote.TypeName.OptionListDefined = _Note.TypeName.OptionListDefined;
                pNote.TypeName.OptionListExclusive = _Note.TypeName.OptionListExclusive;
                pNote.TypeName.Mandatory = _Note.TypeName.Mandatory;
                pNote.TypeName.OptionListId = _Note.TypeName.OptionListId;
                pNote.TypeName.ResourceId = _Note.TypeName.ResourceId;
                pNote.TypeName.Modifiable = _Note.TypeName.Modifiable;
                pNote.TypeName.FieldLabel = _Note.TypeName.FieldLabel;
                pNote.TypeName.FieldName = _Note.TypeName.FieldName;
                pNote.TypeName.Tag = _Note.TypeName.Tag;
                // All three date parts, plus NullPossible, are copied without null checks. A part
                // that is null on _Note clears the caller's part.
                pNote.DateTime.Modifiable = _Note.DateTime.Modifiable;
                pNote.DateTime.NullPossible = _Note.DateTime.NullPossible;
                pNote.DateTime.TimeValue = _Note.DateTime.TimeValue;
                pNote.DateTime.DateValue = _Note.DateTime.DateValue;
                pNote.DateTime.Value = _Note.DateTime.Value;
                // The three pattern properties come from static members of MxDateTime rather than
                // from _Note, so they are the same for every note and every call.
                pNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                pNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                pNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pNote.DateTime.Key = _Note.DateTime.Key;
                pNote.DateTime.OptionListDefined = _Note.DateTime.OptionListDefined;
                pNote.DateTime.OptionListExclusive = _Note.DateTime.OptionListExclusive;
                pNote.DateTime.Mandatory = _Note.DateTime.Mandatory;
                pNote.DateTime.OptionListId = _Note.DateTime.OptionListId;
                pNote.DateTime.ResourceId = _Note.DateTime.ResourceId;
                pNote.DateTime.FieldLabel = _Note.DateTime.FieldLabel;
                pNote.DateTime.FieldName = _Note.DateTime.FieldName;
                pNote.DateTime.Tag = _Note.DateTime.Tag;
                // Creator returns the full string-field set. Its Modifiable flag is read from
                // _Note after Update.
                pNote.Creator.MustBeUserOrGroupKey = _Note.Creator.MustBeUserOrGroupKey;
                pNote.Creator.MustBeUserKey = _Note.Creator.MustBeUserKey;
                pNote.Creator.MaximumCharacters = _Note.Creator.MaximumCharacters;
                pNote.Creator.MinimumCharacters = _Note.Creator.MinimumCharacters;
                pNote.Creator.Value = _Note.Creator.Value;
                pNote.Creator.Key = _Note.Creator.Key;
                pNote.Creator.OptionListDefined = _Note.Creator.OptionListDefined;
                pNote.Creator.OptionListExclusive = _Note.Creator.OptionListExclusive;
                pNote.Creator.Mandatory = _Note.Creator.Mandatory;
                pNote.Creator.OptionListId = _Note.Creator.OptionListId;
                pNote.Creator.ResourceId = _Note.Creator.ResourceId;
                pNote.Creator.Modifiable = _Note.Creator.Modifiable;
                pNote.Creator.FieldLabel = _Note.Creator.FieldLabel;
                pNote.Creator.FieldName = _Note.Creator.FieldName;
                pNote.Creator.Tag = _Note.Creator.Tag;
                // Category returns the same string-field properties, Value included even when
                // null.
                pNote.Category.MustBeUserOrGroupKey = _Note.Category.MustBeUserOrGroupKey;
                pNote.Category.MustBeUserKey = _Note.Category.MustBeUserKey;
                pNote.Category.MaximumCharacters = _Note.Category.MaximumCharacters;
                pNote.Category.MinimumCharacters = _Note.Category.MinimumCharacters;
                pNote.Category.Value = _Note.Category.Value;
                pNote.Category.Key = _Note.Category.Key;
                pNote.Category.OptionListDefined = _Note.Category.OptionListDefined;
                pNote.Category.OptionListExclusive = _Note.Category.OptionListExclusive;
                pNote.Category.Mandatory = _Note.Category.Mandatory;
                pNote.Category.OptionListId = _Note.Category.OptionListId;
                pNote.Category.ResourceId = _Note.Category.ResourceId;
                pNote.Category.Modifiable = _Note.Category.Modifiable;
                pNote.Category.FieldLabel = _Note.Category.FieldLabel;
                pNote.Category.FieldName = _Note.Category.FieldName;
                pNote.Category.Tag = _Note.Category.Tag;
                // Text returns its value and its character limits; the caller sees the limits
                // attached to _Note's Text field.
                pNote.Text.MustBeUserOrGroupKey = _Note.Text.MustBeUserOrGroupKey;
                pNote.Text.MustBeUserKey = _Note.Text.MustBeUserKey;
                pNote.Text.MaximumCharacters = _Note.Text.MaximumCharacters;
                pNote.Text.MinimumCharacters = _Note.Text.MinimumCharacters;
                pNote.Text.Value = _Note.Text.Value;
                pNote.Text.Key = _Note.Text.Key;
                pNote.Text.OptionListDefined = _Note.Text.OptionListDefined;
                pNote.Text.OptionListExclusive = _Note.Text.OptionListExclusive;
                pNote.Text.Mandatory = _Note.Text.Mandatory;
                pNote.Text.OptionListId = _Note.Text.OptionListId;
                pNote.Text.ResourceId = _Note.Text.ResourceId;
                pNote.Text.Modifiable = _Note.Text.Modifiable;
                pNote.Text.FieldLabel = _Note.Text.FieldLabel;
                pNote.Text.FieldName = _Note.Text.FieldName;
                pNote.Text.Tag = _Note.Text.Tag;
                // RichText returns the same properties as Text, independently of it.
                pNote.RichText.MustBeUserOrGroupKey = _Note.RichText.MustBeUserOrGroupKey;
                pNote.RichText.MustBeUserKey = _Note.RichText.MustBeUserKey;
                pNote.RichText.MaximumCharacters = _Note.RichText.MaximumCharacters;
                pNote.RichText.MinimumCharacters = _Note.RichText.MinimumCharacters;
                pNote.RichText.Value = _Note.RichText.Value;
                pNote.RichText.Key = _Note.RichText.Key;
                pNote.RichText.OptionListDefined = _Note.RichText.OptionListDefined;
                pNote.RichText.OptionListExclusive = _Note.RichText.OptionListExclusive;
                pNote.RichText.Mandatory = _Note.RichText.Mandatory;
                pNote.RichText.OptionListId = _Note.RichText.OptionListId;
                pNote.RichText.ResourceId = _Note.RichText.ResourceId;
                pNote.RichText.Modifiable = _Note.RichText.Modifiable;
                pNote.RichText.FieldLabel = _Note.RichText.FieldLabel;
                pNote.RichText.FieldName = _Note.RichText.FieldName;
                pNote.RichText.Tag = _Note.RichText.Tag;
                // Important sends back its Value and descriptive properties. Here too, Modifiable
                // is read from _Note after Update, not from what the caller sent.
                pNote.Important.Value = _Note.Important.Value;
                pNote.Important.Key = _Note.Important.Key;
                pNote.Important.OptionListDefined = _Note.Important.OptionListDefined;
                pNote.Important.OptionListExclusive = _Note.Important.OptionListExclusive;
                pNote.Important.Mandatory = _Note.Important.Mandatory;
                pNote.Important.OptionListId = _Note.Important.OptionListId;
                pNote.Important.ResourceId = _Note.Important.ResourceId;
                pNote.Important.Modifiable = _Note.Important.Modifiable;
                pNote.Important.FieldLabel = _Note.Important.FieldLabel;
                pNote.Important.FieldName = _Note.Important.FieldName;
                pNote.Important.Tag = _Note.Important.Tag;
                // bTextOnly and OwnerAddressBook are copied unconditionally. A null
                // OwnerAddressBook on _Note clears the caller's value, whereas on the inbound side
                // a null was ignored.
                pNote.bTextOnly = _Note.bTextOnly;
                pNote.OwnerAddressBook = _Note.OwnerAddressBook;
                // The key is copied last. If ResetKey was skipped because the caller sent a null
                // key, the caller now receives whatever key _Note holds.
                pNote.Key = _Note.Key;
            }

		}
		catch (MxException e)
		{
			// Reached only for MxException. Any other exception type leaves the method without
			// setting errMsg or returning a value.
			success = false;
			// A new ErrorMessage is built on each failure. Detail and Message are taken directly
			// from the exception's ErrorDetail and ErrorMessage.
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		// Single exit point. Both the success path and the MxException path return from here, with
		// success and errMsg set consistently.
		return success;
	}
}
