/*
 * Inserts a note through the data layer and returns the stored state to the caller. The caller's
 * note is copied field by field into a new data-layer note. Its exact runtime type decides whether
 * that note is a DefaultNote or a plain Note; a plain Note is also built from a parent key and, if
 * one is given, a default note. After NoteAccess.Insert returns, every value and piece of field
 * metadata is copied back into the ref parameter, so the caller ends up holding what the
 * data-layer note holds. Only MxException is turned into a false result with an ErrorMessage; any
 * other exception leaves the method unhandled.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Util;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Inserts pNote for the login in sLoginString and returns true on success. pNote is read as
    /// input and then overwritten with the inserted note's state, so callers should use the ref
    /// value afterwards. sParentKey and pDefaultNote are used only when pNote is not exactly a
    /// DefaultNote, and pDefaultNote is read but never reassigned. errMsg is null after a success
    /// and filled from the exception after an MxException. pNote must be non-null: calling GetType
    /// on null throws a NullReferenceException, which is not an MxException and is not caught here.
    /// </summary>
    [WebMethod()]
    public bool NoteAccessInsert(string sLoginString, ref Note pNote, string sParentKey, ref Note pDefaultNote, out ErrorMessage errMsg)
    {
        // Starts as true and only the MxException handler clears it, so any run that reaches the
        // end of the try reports success.
        bool functionReturnValue = true;
        // An out parameter must be assigned on every path. Setting it to null first means a
        // successful call returns no error object, and only the catch replaces it.
        errMsg = null;

        // The whole flow sits in one try: getting the master, building the note, the insert and
        // the read-back. An MxException from any of these steps is reported the same way, through
        // errMsg and a false result.
        try
        {
            // The master is used only to create the access object below; nothing else in this
            // method touches it.
            AddressBookMaster ourMaster = this.GetAddressBookMaster();

            // A new access object is created from sLoginString on every call. This method does not
            // cache it or share it between requests, so its settings last only for this insert.
            NoteAccess noteAccess = ourMaster.CreateNoteAccess(sLoginString);
            // The setting is made before Insert, so it is in force for the only operation this
            // access object carries out.
            noteAccess.PopulateFieldLabels = false;       //this is for performance when using this access object

            // Declared without a value. Each branch below assigns it once: a
            // Valraria.Data.DefaultNote in the first branch, or a Valraria.Data.Note built from
            // sParentKey in the second. The compiler needs it definitely assigned before Insert
            // uses it.
            Valraria.Data.Note cvnote;
            // The branch is chosen by the exact runtime type of pNote, not by "is", so a type
            // derived from DefaultNote takes the plain note path. The DefaultNote path builds an
            // empty Valraria.Data.DefaultNote and never reads sParentKey or pDefaultNote.
            if (pNote.GetType() == typeof(DefaultNote))
            {
                // Created without arguments and filled by the copies below. The double cast on
                // each access, to DefaultNote and then to Note, only changes the reference's
                // static type so the Note members can be reached. It converts no data.
                cvnote = new Valraria.Data.DefaultNote();

                // The cast of pNote to DefaultNote on each line cannot fail, because the exact
                // type was checked above. A field is written only when the new object reports it
                // Modifiable. If a field is not modifiable, the caller's value for it is dropped
                // without an error. RecordId's value is copied with no emptiness check, unlike the
                // string fields below.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Modifiable)
                {
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Value = ((DefaultNote)pNote).RecordId.Value;
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Tag = ((DefaultNote)pNote).RecordId.Tag;
                }
                // Owner and the other string fields follow one rule. The Tag is copied whenever
                // the field is Modifiable, but the Value only when it is non-null and non-empty. A
                // caller who sends Owner as "" therefore leaves the new object's Owner as it was
                // rather than clearing it.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Modifiable)
                {
                    // The two comparisons together behave like string.IsNullOrEmpty. A value made
                    // of one space still counts as present and is copied.
                    if (((DefaultNote)pNote).Owner.Value != null && ((DefaultNote)pNote).Owner.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Value = ((DefaultNote)pNote).Owner.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Tag = ((DefaultNote)pNote).Owner.Tag;
                }
                // ReadAccess follows the Owner rule: its value is copied only when present, and
                // its Tag whenever the field is modifiable.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Modifiable)
                {
                    // A null or empty read access value leaves whatever the new note already holds
                    // for that field.
                    if (((DefaultNote)pNote).ReadAccess.Value != null && ((DefaultNote)pNote).ReadAccess.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Value = ((DefaultNote)pNote).ReadAccess.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Tag = ((DefaultNote)pNote).ReadAccess.Tag;
                }
                // Type has no emptiness guard, like RecordId and Important. Whatever the caller
                // sends, including an unset value, is written whenever the field is modifiable.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Modifiable)
                {
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Value = ((DefaultNote)pNote).Type.Value;
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Tag = ((DefaultNote)pNote).Type.Tag;
                }
                // TypeName is guarded separately from Type. A caller can send a Type with an empty
                // TypeName, and then only Type's value is written.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Modifiable)
                {
                    // A null or empty TypeName leaves the new note's TypeName as created, though
                    // the Tag below is still copied.
                    if (((DefaultNote)pNote).TypeName.Value != null && ((DefaultNote)pNote).TypeName.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Value = ((DefaultNote)pNote).TypeName.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Tag = ((DefaultNote)pNote).TypeName.Tag;
                }
                // DateTime has three string parts: time, date and a combined Value. Each is copied
                // under its own guard, in the order time, date, Value. If all three are present,
                // the combined Value is the last write to the field.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Modifiable)
                {
                    // Example: a caller who sends TimeValue "" and a non-empty DateValue gets only
                    // the date part copied. The time part stays as the new note holds it.
                    if (((DefaultNote)pNote).DateTime.TimeValue != null && ((DefaultNote)pNote).DateTime.TimeValue != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.TimeValue = ((DefaultNote)pNote).DateTime.TimeValue;
                    }
                    // DateValue is checked on its own, independently of TimeValue, so either part
                    // may be sent alone.
                    if (((DefaultNote)pNote).DateTime.DateValue != null && ((DefaultNote)pNote).DateTime.DateValue != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.DateValue = ((DefaultNote)pNote).DateTime.DateValue;
                    }
                    // Value is assigned after both parts. Whatever the target does with the parts,
                    // a non-empty combined Value is applied last.
                    if (((DefaultNote)pNote).DateTime.Value != null && ((DefaultNote)pNote).DateTime.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Value = ((DefaultNote)pNote).DateTime.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Tag = ((DefaultNote)pNote).DateTime.Tag;
                }
                // Creator follows the same string rule: the value is copied only when non-empty,
                // and the Tag whenever the field is modifiable.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Modifiable)
                {
                    // An empty Creator from the caller does not overwrite the new note's Creator.
                    if (((DefaultNote)pNote).Creator.Value != null && ((DefaultNote)pNote).Creator.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Value = ((DefaultNote)pNote).Creator.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Tag = ((DefaultNote)pNote).Creator.Tag;
                }
                // Category uses the same guarded copy, so a caller cannot clear the category
                // through this call by sending "".
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Modifiable)
                {
                    // Only a non-null, non-empty category reaches the new note.
                    if (((DefaultNote)pNote).Category.Value != null && ((DefaultNote)pNote).Category.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Value = ((DefaultNote)pNote).Category.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Tag = ((DefaultNote)pNote).Category.Tag;
                }
                // Text and RichText are copied independently, and this code does not reconcile
                // them. If the caller sends only RichText, Text stays as the new note holds it.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Modifiable)
                {
                    // A null or empty Text leaves the new note's Text unchanged; the Tag is still
                    // copied.
                    if (((DefaultNote)pNote).Text.Value != null && ((DefaultNote)pNote).Text.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Value = ((DefaultNote)pNote).Text.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Tag = ((DefaultNote)pNote).Text.Tag;
                }
                // RichText has its own Modifiable check, so it can be written even when Text is
                // not, and the reverse also holds.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Modifiable)
                {
                    // Same null-or-empty guard as Text.
                    if (((DefaultNote)pNote).RichText.Value != null && ((DefaultNote)pNote).RichText.Value != "")
                    {
                        ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Value = ((DefaultNote)pNote).RichText.Value;
                    }
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Tag = ((DefaultNote)pNote).RichText.Tag;
                }
                // Important has no emptiness guard. The caller's value is written whenever the
                // field is modifiable, even if the caller never set it.
                if (((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Modifiable)
                {
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Value = ((DefaultNote)pNote).Important.Value;
                    ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Tag = ((DefaultNote)pNote).Important.Tag;
                }

                ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).bTextOnly = ((DefaultNote)pNote).bTextOnly;

                // bTextOnly, on the line above, is copied without any Modifiable check.
                // OwnerAddressBook belongs to the MxAbObject base and is reached through that
                // cast. It is set only when the caller sends a non-empty value.
                if (((DefaultNote)pNote).OwnerAddressBook != null && ((DefaultNote)pNote).OwnerAddressBook != "")
                {
                    ((Valraria.Data.MxAbObject)(Valraria.Data.DefaultNote)cvnote).OwnerAddressBook = ((DefaultNote)pNote).OwnerAddressBook;
                }
            }
            else
            {
                // A null pDefaultNote selects the one-argument constructor below. A non-null one
                // is first turned into a data-layer note and passed, with sParentKey, to the
                // two-argument constructor.
                if (pDefaultNote != null)
                {
                    // A temporary data-layer note that serves only as a constructor argument
                    // below. It is never inserted itself.
                    Valraria.Data.Note CVdefault = new Valraria.Data.Note();

                    // CVdefault is filled with the same rules as the incoming note: each field is
                    // written only when Modifiable, and string values only when non-null and
                    // non-empty.
                    if (CVdefault.RecordId.Modifiable)
                    {
                        // RecordId from the default note is copied without an emptiness check.
                        CVdefault.RecordId.Value = pDefaultNote.RecordId.Value;
                        // The Tag travels with the RecordId value under the same Modifiable check.
                        CVdefault.RecordId.Tag = pDefaultNote.RecordId.Tag;
                    }
                    // For Owner, the Tag is copied whenever the field is modifiable, while the
                    // value needs a non-empty source.
                    if (CVdefault.Owner.Modifiable)
                    {
                        // An empty default owner leaves CVdefault's own Owner value in place.
                        if (pDefaultNote.Owner.Value != null && pDefaultNote.Owner.Value != "")
                        {
                            // Only a present owner from the default note reaches CVdefault.
                            CVdefault.Owner.Value = pDefaultNote.Owner.Value;
                        }
                        // The Tag is copied even when the owner value was skipped.
                        CVdefault.Owner.Tag = pDefaultNote.Owner.Tag;
                    }
                    // ReadAccess in the default note follows the Owner rule.
                    if (CVdefault.ReadAccess.Modifiable)
                    {
                        // A null or empty read access in the default note is skipped.
                        if (pDefaultNote.ReadAccess.Value != null && pDefaultNote.ReadAccess.Value != "")
                        {
                            // Only a present read access value is copied.
                            CVdefault.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                        }
                        // The Tag is copied whenever the field is modifiable.
                        CVdefault.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
                    }
                    // Type from the default note is copied unconditionally when modifiable.
                    if (CVdefault.Type.Modifiable)
                    {
                        // No guard here, so an unset Type in the default note is passed on as it
                        // is.
                        CVdefault.Type.Value = pDefaultNote.Type.Value;
                        // The Tag accompanies the Type value.
                        CVdefault.Type.Tag = pDefaultNote.Type.Tag;
                    }
                    // TypeName from the default note uses the string guard.
                    if (CVdefault.TypeName.Modifiable)
                    {
                        // An empty default TypeName is not copied.
                        if (pDefaultNote.TypeName.Value != null && pDefaultNote.TypeName.Value != "")
                        {
                            // Only a present TypeName reaches CVdefault.
                            CVdefault.TypeName.Value = pDefaultNote.TypeName.Value;
                        }
                        // The Tag is copied regardless of whether the value was.
                        CVdefault.TypeName.Tag = pDefaultNote.TypeName.Tag;
                    }
                    // The default note's DateTime parts are copied in the same order as elsewhere:
                    // time, date, then the combined Value.
                    if (CVdefault.DateTime.Modifiable)
                    {
                        // An empty default time part is skipped.
                        if (pDefaultNote.DateTime.TimeValue != null && pDefaultNote.DateTime.TimeValue != "")
                        {
                            // Only a present time part is copied.
                            CVdefault.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                        }
                        // The date part is checked on its own, independently of the time part.
                        if (pDefaultNote.DateTime.DateValue != null && pDefaultNote.DateTime.DateValue != "")
                        {
                            // Only a present date part is copied.
                            CVdefault.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                        }
                        // The combined Value is checked last, so when present it is the final
                        // write.
                        if (pDefaultNote.DateTime.Value != null && pDefaultNote.DateTime.Value != "")
                        {
                            // Only a present combined Value is copied.
                            CVdefault.DateTime.Value = pDefaultNote.DateTime.Value;
                        }
                        // The Tag is copied even when all three parts were empty.
                        CVdefault.DateTime.Tag = pDefaultNote.DateTime.Tag;
                    }
                    // Creator from the default note uses the string guard.
                    if (CVdefault.Creator.Modifiable)
                    {
                        // An empty default creator leaves CVdefault's value.
                        if (pDefaultNote.Creator.Value != null && pDefaultNote.Creator.Value != "")
                        {
                            // Only a present creator is copied.
                            CVdefault.Creator.Value = pDefaultNote.Creator.Value;
                        }
                        // The Tag is copied whenever the field is modifiable.
                        CVdefault.Creator.Tag = pDefaultNote.Creator.Tag;
                    }
                    // Category from the default note uses the string guard.
                    if (CVdefault.Category.Modifiable)
                    {
                        // An empty default category is skipped.
                        if (pDefaultNote.Category.Value != null && pDefaultNote.Category.Value != "")
                        {
                            // Only a present category is copied.
                            CVdefault.Category.Value = pDefaultNote.Category.Value;
                        }
                        // The Tag is copied regardless of the value.
                        CVdefault.Category.Tag = pDefaultNote.Category.Tag;
                    }
                    // Text from the default note uses the string guard.
                    if (CVdefault.Text.Modifiable)
                    {
                        // Empty default text is not copied.
                        if (pDefaultNote.Text.Value != null && pDefaultNote.Text.Value != "")
                        {
                            // Only present text is copied.
                            CVdefault.Text.Value = pDefaultNote.Text.Value;
                        }
                        // The Tag is copied whenever the field is modifiable.
                        CVdefault.Text.Tag = pDefaultNote.Text.Tag;
                    }
                    // RichText from the default note is handled independently of Text.
                    if (CVdefault.RichText.Modifiable)
                    {
                        // Empty default rich text is skipped.
                        if (pDefaultNote.RichText.Value != null && pDefaultNote.RichText.Value != "")
                        {
                            // Only present rich text is copied.
                            CVdefault.RichText.Value = pDefaultNote.RichText.Value;
                        }
                        // The Tag is copied regardless of the value.
                        CVdefault.RichText.Tag = pDefaultNote.RichText.Tag;
                    }
                    // Important from the default note is copied unconditionally when modifiable.
                    if (CVdefault.Important.Modifiable)
                    {
                        // No emptiness guard applies to Important.
                        CVdefault.Important.Value = pDefaultNote.Important.Value;
                        // The Tag accompanies the Important value.
                        CVdefault.Important.Tag = pDefaultNote.Important.Tag;
                    }

                    // bTextOnly is copied with no Modifiable check, as on the DefaultNote path.
                    CVdefault.bTextOnly = pDefaultNote.bTextOnly;

                    // OwnerAddressBook from the default note is set through the MxAbObject view,
                    // and only when non-empty.
                    if (pDefaultNote.OwnerAddressBook != null && pDefaultNote.OwnerAddressBook != "")
                    {
                        ((Valraria.Data.MxAbObject)CVdefault).OwnerAddressBook = pDefaultNote.OwnerAddressBook;
                    }

                    // The Note constructor receives the parent key and the filled default note.
                    // What it takes from CVdefault is decided inside that constructor. The pNote
                    // copies that follow can still overwrite any modifiable field it set.
                    cvnote = new Valraria.Data.Note(sParentKey, CVdefault);
                }
                else
                {
                    // Without a default note, the new note is built from the parent key alone. The
                    // copies below then apply pNote the same way in both cases.
                    cvnote = new Valraria.Data.Note(sParentKey);
                }

                // From here on, pNote is laid over the constructed note. RecordId is written
                // whenever modifiable, so pNote's RecordId replaces any value the constructor
                // placed there.
                if (cvnote.RecordId.Modifiable)
                {
                    // RecordId has no emptiness guard, even on this overlay path.
                    cvnote.RecordId.Value = pNote.RecordId.Value;
                    // The Tag comes from pNote, not from the default note.
                    cvnote.RecordId.Tag = pNote.RecordId.Tag;
                }
                // For string fields, a non-empty value in pNote replaces what the constructor set,
                // and a null or empty one keeps it.
                if (cvnote.Owner.Modifiable)
                {
                    // An empty Owner in pNote keeps the owner the constructed note started with.
                    if (pNote.Owner.Value != null && pNote.Owner.Value != "")
                    {
                        // A present Owner in pNote wins over any owner from the constructor.
                        cvnote.Owner.Value = pNote.Owner.Value;
                    }
                    // The Tag from pNote replaces the constructed note's Tag whenever the field is
                    // modifiable.
                    cvnote.Owner.Tag = pNote.Owner.Tag;
                }
                // ReadAccess follows the Owner overlay rule.
                if (cvnote.ReadAccess.Modifiable)
                {
                    // An empty ReadAccess in pNote keeps the constructed value.
                    if (pNote.ReadAccess.Value != null && pNote.ReadAccess.Value != "")
                    {
                        // A present ReadAccess in pNote wins.
                        cvnote.ReadAccess.Value = pNote.ReadAccess.Value;
                    }
                    // pNote's Tag replaces the constructed one.
                    cvnote.ReadAccess.Tag = pNote.ReadAccess.Tag;
                }
                // Because Type has no guard, a pNote sent with an unset Type replaces any Type the
                // constructor took from pDefaultNote.
                if (cvnote.Type.Modifiable)
                {
                    // Written unconditionally while the field is modifiable.
                    cvnote.Type.Value = pNote.Type.Value;
                    // The Tag is replaced as well.
                    cvnote.Type.Tag = pNote.Type.Tag;
                }
                // TypeName uses the string overlay rule.
                if (cvnote.TypeName.Modifiable)
                {
                    // An empty TypeName in pNote keeps the constructed value.
                    if (pNote.TypeName.Value != null && pNote.TypeName.Value != "")
                    {
                        // A present TypeName in pNote wins.
                        cvnote.TypeName.Value = pNote.TypeName.Value;
                    }
                    // pNote's Tag is applied regardless of the value.
                    cvnote.TypeName.Tag = pNote.TypeName.Tag;
                }
                // The DateTime overlay uses the same part order: time, date, combined Value.
                if (cvnote.DateTime.Modifiable)
                {
                    // An empty time part keeps the constructed time.
                    if (pNote.DateTime.TimeValue != null && pNote.DateTime.TimeValue != "")
                    {
                        // A present time part from pNote wins.
                        cvnote.DateTime.TimeValue = pNote.DateTime.TimeValue;
                    }
                    // The date part is checked independently of the time part.
                    if (pNote.DateTime.DateValue != null && pNote.DateTime.DateValue != "")
                    {
                        // A present date part from pNote wins.
                        cvnote.DateTime.DateValue = pNote.DateTime.DateValue;
                    }
                    // The combined Value is checked last.
                    if (pNote.DateTime.Value != null && pNote.DateTime.Value != "")
                    {
                        // When present, pNote's combined Value is the final write to DateTime.
                        cvnote.DateTime.Value = pNote.DateTime.Value;
                    }
                    // The Tag is applied even if no part was copied.
                    cvnote.DateTime.Tag = pNote.DateTime.Tag;
                }
                // Creator uses the string overlay rule.
                if (cvnote.Creator.Modifiable)
                {
                    // An empty Creator in pNote keeps the constructed creator.
                    if (pNote.Creator.Value != null && pNote.Creator.Value != "")
                    {
                        // A present Creator in pNote wins.
                        cvnote.Creator.Value = pNote.Creator.Value;
                    }
                    // pNote's Tag replaces the constructed one.
                    cvnote.Creator.Tag = pNote.Creator.Tag;
                }
                // Example: if the constructed note holds Category "A" and pNote sends "", the
                // result is "A". If pNote sends "B", the result is "B".
                if (cvnote.Category.Modifiable)
                {
                    // The guard decides between those two outcomes.
                    if (pNote.Category.Value != null && pNote.Category.Value != "")
                    {
                        // Only a non-empty category from pNote overwrites.
                        cvnote.Category.Value = pNote.Category.Value;
                    }
                    // The Tag is applied regardless of the value.
                    cvnote.Category.Tag = pNote.Category.Tag;
                }
                // Text uses the string overlay rule.
                if (cvnote.Text.Modifiable)
                {
                    // Empty text in pNote keeps the constructed text.
                    if (pNote.Text.Value != null && pNote.Text.Value != "")
                    {
                        // Present text in pNote wins.
                        cvnote.Text.Value = pNote.Text.Value;
                    }
                    // pNote's Tag is applied.
                    cvnote.Text.Tag = pNote.Text.Tag;
                }
                // RichText is overlaid independently of Text.
                if (cvnote.RichText.Modifiable)
                {
                    // Empty rich text in pNote keeps the constructed value.
                    if (pNote.RichText.Value != null && pNote.RichText.Value != "")
                    {
                        // Present rich text in pNote wins.
                        cvnote.RichText.Value = pNote.RichText.Value;
                    }
                    // pNote's Tag is applied.
                    cvnote.RichText.Tag = pNote.RichText.Tag;
                }
                // Important is written unconditionally while modifiable, so pNote's value replaces
                // any value from the default note.
                if (cvnote.Important.Modifiable)
                {
                    // No emptiness guard applies here.
                    cvnote.Important.Value = pNote.Important.Value;
                    // The Tag is replaced as well.
                    cvnote.Important.Tag = pNote.Important.Tag;
                }

                // bTextOnly is copied without a Modifiable check, so pNote's flag always replaces
                // the one the constructed note started with.
                cvnote.bTextOnly = pNote.bTextOnly;

                // OwnerAddressBook from pNote is applied only when non-empty. An empty one keeps
                // whatever the constructed note holds.
                if (pNote.OwnerAddressBook != null && pNote.OwnerAddressBook != "")
                {
                    ((Valraria.Data.MxAbObject)cvnote).OwnerAddressBook = pNote.OwnerAddressBook;
                }
            }

            // Insert is the only call here that persists anything. If it throws an MxException,
            // the read-back below is skipped. pNote then still holds exactly what the caller sent,
            // because nothing writes to pNote before this point.
            noteAccess.Insert(cvnote);

            // The read-back branch tests the type of cvnote, which the first branch set to a
            // Valraria.Data.DefaultNote. That keeps the cast of pNote to DefaultNote below in
            // step with the cast made when the note was built.
            if (cvnote.GetType() == typeof(Valraria.Data.DefaultNote))
            {
                ((DefaultNote)pNote).RecordId.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Modifiable;
                ((DefaultNote)pNote).RecordId.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Value;
                ((DefaultNote)pNote).RecordId.MaximumValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.MaximumValue;
                ((DefaultNote)pNote).RecordId.MinimumValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.MinimumValue;
                ((DefaultNote)pNote).RecordId.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Key;
                ((DefaultNote)pNote).RecordId.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.OptionListDefined;
                ((DefaultNote)pNote).RecordId.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.OptionListExclusive;
                ((DefaultNote)pNote).RecordId.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Mandatory;
                ((DefaultNote)pNote).RecordId.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.OptionListId;
                ((DefaultNote)pNote).RecordId.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.ResourceId;
                ((DefaultNote)pNote).RecordId.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.FieldLabel;
                ((DefaultNote)pNote).RecordId.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.FieldName;
                ((DefaultNote)pNote).RecordId.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RecordId.Tag;

                ((DefaultNote)pNote).Owner.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Owner.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.MustBeUserKey;
                ((DefaultNote)pNote).Owner.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.MaximumCharacters;
                ((DefaultNote)pNote).Owner.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.MinimumCharacters;
                ((DefaultNote)pNote).Owner.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Value;
                ((DefaultNote)pNote).Owner.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Key;
                ((DefaultNote)pNote).Owner.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.OptionListDefined;
                ((DefaultNote)pNote).Owner.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.OptionListExclusive;
                ((DefaultNote)pNote).Owner.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Mandatory;
                ((DefaultNote)pNote).Owner.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.OptionListId;
                ((DefaultNote)pNote).Owner.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.ResourceId;
                ((DefaultNote)pNote).Owner.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Modifiable;
                ((DefaultNote)pNote).Owner.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.FieldLabel;
                ((DefaultNote)pNote).Owner.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.FieldName;
                ((DefaultNote)pNote).Owner.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Owner.Tag;

                ((DefaultNote)pNote).ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).ReadAccess.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.MustBeUserKey;
                ((DefaultNote)pNote).ReadAccess.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.MaximumCharacters;
                ((DefaultNote)pNote).ReadAccess.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.MinimumCharacters;
                ((DefaultNote)pNote).ReadAccess.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Value;
                ((DefaultNote)pNote).ReadAccess.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Key;
                ((DefaultNote)pNote).ReadAccess.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.OptionListDefined;
                ((DefaultNote)pNote).ReadAccess.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.OptionListExclusive;
                ((DefaultNote)pNote).ReadAccess.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Mandatory;
                ((DefaultNote)pNote).ReadAccess.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.OptionListId;
                ((DefaultNote)pNote).ReadAccess.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.ResourceId;
                ((DefaultNote)pNote).ReadAccess.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Modifiable;
                ((DefaultNote)pNote).ReadAccess.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.FieldLabel;
                ((DefaultNote)pNote).ReadAccess.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.FieldName;
                ((DefaultNote)pNote).ReadAccess.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).ReadAccess.Tag;

                ((DefaultNote)pNote).Type.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Modifiable;
                ((DefaultNote)pNote).Type.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Value;
                ((DefaultNote)pNote).Type.MaximumValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.MaximumValue;
                ((DefaultNote)pNote).Type.MinimumValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.MinimumValue;
                ((DefaultNote)pNote).Type.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Key;
                ((DefaultNote)pNote).Type.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.OptionListDefined;
                ((DefaultNote)pNote).Type.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.OptionListExclusive;
                ((DefaultNote)pNote).Type.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Mandatory;
                ((DefaultNote)pNote).Type.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.OptionListId;
                ((DefaultNote)pNote).Type.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.ResourceId;
                ((DefaultNote)pNote).Type.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.FieldLabel;
                ((DefaultNote)pNote).Type.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.FieldName;
                ((DefaultNote)pNote).Type.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Type.Tag;

                ((DefaultNote)pNote).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).TypeName.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.MustBeUserKey;
                ((DefaultNote)pNote).TypeName.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.MaximumCharacters;
                ((DefaultNote)pNote).TypeName.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.MinimumCharacters;
                ((DefaultNote)pNote).TypeName.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Value;
                ((DefaultNote)pNote).TypeName.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Key;
                ((DefaultNote)pNote).TypeName.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.OptionListDefined;
                ((DefaultNote)pNote).TypeName.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.OptionListExclusive;
                ((DefaultNote)pNote).TypeName.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Mandatory;
                ((DefaultNote)pNote).TypeName.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.OptionListId;
                ((DefaultNote)pNote).TypeName.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.ResourceId;
                ((DefaultNote)pNote).TypeName.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Modifiable;
                ((DefaultNote)pNote).TypeName.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.FieldLabel;
                ((DefaultNote)pNote).TypeName.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.FieldName;
                ((DefaultNote)pNote).TypeName.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).TypeName.Tag;

                ((DefaultNote)pNote).DateTime.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Modifiable;
                ((DefaultNote)pNote).DateTime.NullPossible = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.NullPossible;
                ((DefaultNote)pNote).DateTime.TimeValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.TimeValue;
                ((DefaultNote)pNote).DateTime.DateValue = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.DateValue;
                ((DefaultNote)pNote).DateTime.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Value;
                ((DefaultNote)pNote).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ((DefaultNote)pNote).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ((DefaultNote)pNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((DefaultNote)pNote).DateTime.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Key;
                ((DefaultNote)pNote).DateTime.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.OptionListDefined;
                ((DefaultNote)pNote).DateTime.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.OptionListExclusive;
                ((DefaultNote)pNote).DateTime.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Mandatory;
                ((DefaultNote)pNote).DateTime.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.OptionListId;
                ((DefaultNote)pNote).DateTime.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.ResourceId;
                ((DefaultNote)pNote).DateTime.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.FieldLabel;
                ((DefaultNote)pNote).DateTime.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.FieldName;
                ((DefaultNote)pNote).DateTime.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).DateTime.Tag;

                ((DefaultNote)pNote).Creator.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Creator.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.MustBeUserKey;
                ((DefaultNote)pNote).Creator.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.MaximumCharacters;
                ((DefaultNote)pNote).Creator.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.MinimumCharacters;
                ((DefaultNote)pNote).Creator.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Value;
                ((DefaultNote)pNote).Creator.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Key;
                ((DefaultNote)pNote).Creator.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.OptionListDefined;
                ((DefaultNote)pNote).Creator.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.OptionListExclusive;
                ((DefaultNote)pNote).Creator.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Mandatory;
                ((DefaultNote)pNote).Creator.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.OptionListId;
                ((DefaultNote)pNote).Creator.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.ResourceId;
                ((DefaultNote)pNote).Creator.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Modifiable;
                ((DefaultNote)pNote).Creator.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.FieldLabel;
                ((DefaultNote)pNote).Creator.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.FieldName;
                ((DefaultNote)pNote).Creator.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Creator.Tag;

                ((DefaultNote)pNote).Category.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Category.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.MustBeUserKey;
                ((DefaultNote)pNote).Category.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.MaximumCharacters;
                ((DefaultNote)pNote).Category.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.MinimumCharacters;
                ((DefaultNote)pNote).Category.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Value;
                ((DefaultNote)pNote).Category.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Key;
                ((DefaultNote)pNote).Category.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.OptionListDefined;
                ((DefaultNote)pNote).Category.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.OptionListExclusive;
                ((DefaultNote)pNote).Category.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Mandatory;
                ((DefaultNote)pNote).Category.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.OptionListId;
                ((DefaultNote)pNote).Category.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.ResourceId;
                ((DefaultNote)pNote).Category.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Modifiable;
                ((DefaultNote)pNote).Category.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.FieldLabel;
                ((DefaultNote)pNote).Category.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.FieldName;
                ((DefaultNote)pNote).Category.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Category.Tag;

                ((DefaultNote)pNote).Text.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Text.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.MustBeUserKey;
                ((DefaultNote)pNote).Text.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.MaximumCharacters;
                ((DefaultNote)pNote).Text.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.MinimumCharacters;
                ((DefaultNote)pNote).Text.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Value;
                ((DefaultNote)pNote).Text.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Key;
                ((DefaultNote)pNote).Text.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.OptionListDefined;
                ((DefaultNote)pNote).Text.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.OptionListExclusive;
                ((DefaultNote)pNote).Text.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Mandatory;
                ((DefaultNote)pNote).Text.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.OptionListId;
                ((DefaultNote)pNote).Text.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.ResourceId;
                ((DefaultNote)pNote).Text.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Modifiable;
                ((DefaultNote)pNote).Text.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.FieldLabel;
                ((DefaultNote)pNote).Text.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.FieldName;
                ((DefaultNote)pNote).Text.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Text.Tag;

                ((DefaultNote)pNote).RichText.MustBeUserOrGroupKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).RichText.MustBeUserKey = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.MustBeUserKey;
                ((DefaultNote)pNote).RichText.MaximumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.MaximumCharacters;
                ((DefaultNote)pNote).RichText.MinimumCharacters = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.MinimumCharacters;
                ((DefaultNote)pNote).RichText.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Value;
                ((DefaultNote)pNote).RichText.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Key;
                ((DefaultNote)pNote).RichText.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.OptionListDefined;
                ((DefaultNote)pNote).RichText.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.OptionListExclusive;
                ((DefaultNote)pNote).RichText.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Mandatory;
                ((DefaultNote)pNote).RichText.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.OptionListId;
                ((DefaultNote)pNote).RichText.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.ResourceId;
                ((DefaultNote)pNote).RichText.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Modifiable;
                ((DefaultNote)pNote).RichText.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.FieldLabel;
                ((DefaultNote)pNote).RichText.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.FieldName;
                ((DefaultNote)pNote).RichText.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).RichText.Tag;

                ((DefaultNote)pNote).Important.Value = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Value;
                ((DefaultNote)pNote).Important.Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Key;
                ((DefaultNote)pNote).Important.OptionListDefined = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.OptionListDefined;
                ((DefaultNote)pNote).Important.OptionListExclusive = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.OptionListExclusive;
                ((DefaultNote)pNote).Important.Mandatory = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Mandatory;
                ((DefaultNote)pNote).Important.OptionListId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.OptionListId;
                ((DefaultNote)pNote).Important.ResourceId = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.ResourceId;
                ((DefaultNote)pNote).Important.Modifiable = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Modifiable;
                ((DefaultNote)pNote).Important.FieldLabel = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.FieldLabel;
                ((DefaultNote)pNote).Important.FieldName = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.FieldName;
                ((DefaultNote)pNote).Important.Tag = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Important.Tag;

                ((DefaultNote)pNote).bTextOnly = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).bTextOnly;
                ((DefaultNote)pNote).OwnerAddressBook = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).OwnerAddressBook;

                ((DefaultNote)pNote).Key = ((Valraria.Data.Note)(Valraria.Data.DefaultNote)cvnote).Key;
            }
            else
            {
                // Read-back for the plain note path. Unlike the build phase, nothing here is
                // guarded by Modifiable or by emptiness: every value, even null or empty, replaces
                // pNote's.
                pNote.RecordId.Modifiable = cvnote.RecordId.Modifiable;
                // The RecordId value comes from the note after Insert, not from the caller's
                // input.
                pNote.RecordId.Value = cvnote.RecordId.Value;
                // Bounds, option-list settings and Mandatory travel back with the value, so the
                // caller's copy carries the same constraints as the data-layer field.
                pNote.RecordId.MaximumValue = cvnote.RecordId.MaximumValue;
                pNote.RecordId.MinimumValue = cvnote.RecordId.MinimumValue;
                // Each field carries its own Key, copied separately from the note's Key at the
                // end.
                pNote.RecordId.Key = cvnote.RecordId.Key;
                pNote.RecordId.OptionListDefined = cvnote.RecordId.OptionListDefined;
                pNote.RecordId.OptionListExclusive = cvnote.RecordId.OptionListExclusive;
                pNote.RecordId.Mandatory = cvnote.RecordId.Mandatory;
                pNote.RecordId.OptionListId = cvnote.RecordId.OptionListId;
                pNote.RecordId.ResourceId = cvnote.RecordId.ResourceId;
                // FieldLabel and FieldName are returned as cvnote holds them after Insert.
                pNote.RecordId.FieldLabel = cvnote.RecordId.FieldLabel;
                pNote.RecordId.FieldName = cvnote.RecordId.FieldName;
                // The Tag is returned as the data-layer field holds it after Insert.
                pNote.RecordId.Tag = cvnote.RecordId.Tag;

                // String fields return two key-kind flags and character limits, which numeric
                // fields such as RecordId do not carry.
                pNote.Owner.MustBeUserOrGroupKey = cvnote.Owner.MustBeUserOrGroupKey;
                pNote.Owner.MustBeUserKey = cvnote.Owner.MustBeUserKey;
                // The maximum and minimum character counts come back as cvnote reports them.
                pNote.Owner.MaximumCharacters = cvnote.Owner.MaximumCharacters;
                pNote.Owner.MinimumCharacters = cvnote.Owner.MinimumCharacters;
                // Assigned unconditionally, so a null Owner on cvnote becomes null on pNote.
                pNote.Owner.Value = cvnote.Owner.Value;
                pNote.Owner.Key = cvnote.Owner.Key;
                pNote.Owner.OptionListDefined = cvnote.Owner.OptionListDefined;
                pNote.Owner.OptionListExclusive = cvnote.Owner.OptionListExclusive;
                pNote.Owner.Mandatory = cvnote.Owner.Mandatory;
                pNote.Owner.OptionListId = cvnote.Owner.OptionListId;
                pNote.Owner.ResourceId = cvnote.Owner.ResourceId;
                // Modifiable is returned, so the caller learns which fields the data layer lets it
                // change.
                pNote.Owner.Modifiable = cvnote.Owner.Modifiable;
                pNote.Owner.FieldLabel = cvnote.Owner.FieldLabel;
                pNote.Owner.FieldName = cvnote.Owner.FieldName;
                pNote.Owner.Tag = cvnote.Owner.Tag;

                // ReadAccess returns the same set of string metadata as Owner.
                pNote.ReadAccess.MustBeUserOrGroupKey = cvnote.ReadAccess.MustBeUserOrGroupKey;
                pNote.ReadAccess.MustBeUserKey = cvnote.ReadAccess.MustBeUserKey;
                pNote.ReadAccess.MaximumCharacters = cvnote.ReadAccess.MaximumCharacters;
                pNote.ReadAccess.MinimumCharacters = cvnote.ReadAccess.MinimumCharacters;
                // The value is returned even if empty.
                pNote.ReadAccess.Value = cvnote.ReadAccess.Value;
                pNote.ReadAccess.Key = cvnote.ReadAccess.Key;
                pNote.ReadAccess.OptionListDefined = cvnote.ReadAccess.OptionListDefined;
                pNote.ReadAccess.OptionListExclusive = cvnote.ReadAccess.OptionListExclusive;
                pNote.ReadAccess.Mandatory = cvnote.ReadAccess.Mandatory;
                pNote.ReadAccess.OptionListId = cvnote.ReadAccess.OptionListId;
                pNote.ReadAccess.ResourceId = cvnote.ReadAccess.ResourceId;
                // ReadAccess's Modifiable flag is returned.
                pNote.ReadAccess.Modifiable = cvnote.ReadAccess.Modifiable;
                pNote.ReadAccess.FieldLabel = cvnote.ReadAccess.FieldLabel;
                pNote.ReadAccess.FieldName = cvnote.ReadAccess.FieldName;
                pNote.ReadAccess.Tag = cvnote.ReadAccess.Tag;

                // Type returns numeric-style metadata: value bounds rather than character limits.
                pNote.Type.Modifiable = cvnote.Type.Modifiable;
                pNote.Type.Value = cvnote.Type.Value;
                // MaximumValue and MinimumValue come from cvnote.
                pNote.Type.MaximumValue = cvnote.Type.MaximumValue;
                pNote.Type.MinimumValue = cvnote.Type.MinimumValue;
                pNote.Type.Key = cvnote.Type.Key;
                pNote.Type.OptionListDefined = cvnote.Type.OptionListDefined;
                pNote.Type.OptionListExclusive = cvnote.Type.OptionListExclusive;
                pNote.Type.Mandatory = cvnote.Type.Mandatory;
                pNote.Type.OptionListId = cvnote.Type.OptionListId;
                pNote.Type.ResourceId = cvnote.Type.ResourceId;
                pNote.Type.FieldLabel = cvnote.Type.FieldLabel;
                pNote.Type.FieldName = cvnote.Type.FieldName;
                pNote.Type.Tag = cvnote.Type.Tag;

                // TypeName returns string metadata, independent of Type's.
                pNote.TypeName.MustBeUserOrGroupKey = cvnote.TypeName.MustBeUserOrGroupKey;
                pNote.TypeName.MustBeUserKey = cvnote.TypeName.MustBeUserKey;
                pNote.TypeName.MaximumCharacters = cvnote.TypeName.MaximumCharacters;
                pNote.TypeName.MinimumCharacters = cvnote.TypeName.MinimumCharacters;
                // The value is copied as is, including null.
                pNote.TypeName.Value = cvnote.TypeName.Value;
                pNote.TypeName.Key = cvnote.TypeName.Key;
                pNote.TypeName.OptionListDefined = cvnote.TypeName.OptionListDefined;
                pNote.TypeName.OptionListExclusive = cvnote.TypeName.OptionListExclusive;
                pNote.TypeName.Mandatory = cvnote.TypeName.Mandatory;
                pNote.TypeName.OptionListId = cvnote.TypeName.OptionListId;
                pNote.TypeName.ResourceId = cvnote.TypeName.ResourceId;
                pNote.TypeName.Modifiable = cvnote.TypeName.Modifiable;
                pNote.TypeName.FieldLabel = cvnote.TypeName.FieldLabel;
                pNote.TypeName.FieldName = cvnote.TypeName.FieldName;
                pNote.TypeName.Tag = cvnote.TypeName.Tag;

                // DateTime returns its Modifiable and NullPossible flags along with the three
                // parts.
                pNote.DateTime.Modifiable = cvnote.DateTime.Modifiable;
                pNote.DateTime.NullPossible = cvnote.DateTime.NullPossible;
                // The time, date and combined parts are each copied unconditionally.
                pNote.DateTime.TimeValue = cvnote.DateTime.TimeValue;
                pNote.DateTime.DateValue = cvnote.DateTime.DateValue;
                pNote.DateTime.Value = cvnote.DateTime.Value;
                // The three patterns come from static members of MxDateTime, not from cvnote.
                // Every returned note therefore gets the same pattern strings.
                pNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                pNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                pNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // The remaining DateTime metadata comes from cvnote.
                pNote.DateTime.Key = cvnote.DateTime.Key;
                pNote.DateTime.OptionListDefined = cvnote.DateTime.OptionListDefined;
                pNote.DateTime.OptionListExclusive = cvnote.DateTime.OptionListExclusive;
                pNote.DateTime.Mandatory = cvnote.DateTime.Mandatory;
                pNote.DateTime.OptionListId = cvnote.DateTime.OptionListId;
                pNote.DateTime.ResourceId = cvnote.DateTime.ResourceId;
                pNote.DateTime.FieldLabel = cvnote.DateTime.FieldLabel;
                pNote.DateTime.FieldName = cvnote.DateTime.FieldName;
                pNote.DateTime.Tag = cvnote.DateTime.Tag;

                // Creator returns the full set of string metadata.
                pNote.Creator.MustBeUserOrGroupKey = cvnote.Creator.MustBeUserOrGroupKey;
                pNote.Creator.MustBeUserKey = cvnote.Creator.MustBeUserKey;
                pNote.Creator.MaximumCharacters = cvnote.Creator.MaximumCharacters;
                pNote.Creator.MinimumCharacters = cvnote.Creator.MinimumCharacters;
                // The creator value is returned as stored, including null.
                pNote.Creator.Value = cvnote.Creator.Value;
                pNote.Creator.Key = cvnote.Creator.Key;
                pNote.Creator.OptionListDefined = cvnote.Creator.OptionListDefined;
                pNote.Creator.OptionListExclusive = cvnote.Creator.OptionListExclusive;
                pNote.Creator.Mandatory = cvnote.Creator.Mandatory;
                pNote.Creator.OptionListId = cvnote.Creator.OptionListId;
                pNote.Creator.ResourceId = cvnote.Creator.ResourceId;
                pNote.Creator.Modifiable = cvnote.Creator.Modifiable;
                pNote.Creator.FieldLabel = cvnote.Creator.FieldLabel;
                pNote.Creator.FieldName = cvnote.Creator.FieldName;
                pNote.Creator.Tag = cvnote.Creator.Tag;

                // Category returns the full set of string metadata.
                pNote.Category.MustBeUserOrGroupKey = cvnote.Category.MustBeUserOrGroupKey;
                pNote.Category.MustBeUserKey = cvnote.Category.MustBeUserKey;
                pNote.Category.MaximumCharacters = cvnote.Category.MaximumCharacters;
                pNote.Category.MinimumCharacters = cvnote.Category.MinimumCharacters;
                // After the overlay, this returns the category the inserted note holds.
                pNote.Category.Value = cvnote.Category.Value;
                pNote.Category.Key = cvnote.Category.Key;
                pNote.Category.OptionListDefined = cvnote.Category.OptionListDefined;
                pNote.Category.OptionListExclusive = cvnote.Category.OptionListExclusive;
                pNote.Category.Mandatory = cvnote.Category.Mandatory;
                pNote.Category.OptionListId = cvnote.Category.OptionListId;
                pNote.Category.ResourceId = cvnote.Category.ResourceId;
                pNote.Category.Modifiable = cvnote.Category.Modifiable;
                pNote.Category.FieldLabel = cvnote.Category.FieldLabel;
                pNote.Category.FieldName = cvnote.Category.FieldName;
                pNote.Category.Tag = cvnote.Category.Tag;

                // Text returns the full set of string metadata.
                pNote.Text.MustBeUserOrGroupKey = cvnote.Text.MustBeUserOrGroupKey;
                pNote.Text.MustBeUserKey = cvnote.Text.MustBeUserKey;
                pNote.Text.MaximumCharacters = cvnote.Text.MaximumCharacters;
                pNote.Text.MinimumCharacters = cvnote.Text.MinimumCharacters;
                // The Text value is returned even if empty.
                pNote.Text.Value = cvnote.Text.Value;
                pNote.Text.Key = cvnote.Text.Key;
                pNote.Text.OptionListDefined = cvnote.Text.OptionListDefined;
                pNote.Text.OptionListExclusive = cvnote.Text.OptionListExclusive;
                pNote.Text.Mandatory = cvnote.Text.Mandatory;
                pNote.Text.OptionListId = cvnote.Text.OptionListId;
                pNote.Text.ResourceId = cvnote.Text.ResourceId;
                pNote.Text.Modifiable = cvnote.Text.Modifiable;
                pNote.Text.FieldLabel = cvnote.Text.FieldLabel;
                pNote.Text.FieldName = cvnote.Text.FieldName;
                pNote.Text.Tag = cvnote.Text.Tag;

                // RichText returns the same metadata set as Text.
                pNote.RichText.MustBeUserOrGroupKey = cvnote.RichText.MustBeUserOrGroupKey;
                pNote.RichText.MustBeUserKey = cvnote.RichText.MustBeUserKey;
                pNote.RichText.MaximumCharacters = cvnote.RichText.MaximumCharacters;
                pNote.RichText.MinimumCharacters = cvnote.RichText.MinimumCharacters;
                // The RichText value is returned unconditionally.
                pNote.RichText.Value = cvnote.RichText.Value;
                pNote.RichText.Key = cvnote.RichText.Key;
                pNote.RichText.OptionListDefined = cvnote.RichText.OptionListDefined;
                pNote.RichText.OptionListExclusive = cvnote.RichText.OptionListExclusive;
                pNote.RichText.Mandatory = cvnote.RichText.Mandatory;
                pNote.RichText.OptionListId = cvnote.RichText.OptionListId;
                pNote.RichText.ResourceId = cvnote.RichText.ResourceId;
                pNote.RichText.Modifiable = cvnote.RichText.Modifiable;
                pNote.RichText.FieldLabel = cvnote.RichText.FieldLabel;
                pNote.RichText.FieldName = cvnote.RichText.FieldName;
                pNote.RichText.Tag = cvnote.RichText.Tag;

                // Important returns no bounds or character limits, only its value and the shared
                // option, flag and label metadata.
                pNote.Important.Value = cvnote.Important.Value;
                pNote.Important.Key = cvnote.Important.Key;
                pNote.Important.OptionListDefined = cvnote.Important.OptionListDefined;
                pNote.Important.OptionListExclusive = cvnote.Important.OptionListExclusive;
                pNote.Important.Mandatory = cvnote.Important.Mandatory;
                pNote.Important.OptionListId = cvnote.Important.OptionListId;
                pNote.Important.ResourceId = cvnote.Important.ResourceId;
                // Important's Modifiable flag is returned.
                pNote.Important.Modifiable = cvnote.Important.Modifiable;
                pNote.Important.FieldLabel = cvnote.Important.FieldLabel;
                pNote.Important.FieldName = cvnote.Important.FieldName;
                pNote.Important.Tag = cvnote.Important.Tag;

                // bTextOnly is returned as cvnote holds it after Insert.
                pNote.bTextOnly = cvnote.bTextOnly;
                // OwnerAddressBook is copied back unconditionally, even when empty, unlike the
                // guarded copy going in.
                pNote.OwnerAddressBook = cvnote.OwnerAddressBook;
                // The note's own Key is copied last. This gives the caller whatever key cvnote
                // holds after Insert.
                pNote.Key = cvnote.Key;
            }


        }
        catch (MxException e)
        {
            // Only MxException is handled here; the result switches to false.
            functionReturnValue = false;
            // A new ErrorMessage replaces the null assigned at entry.
            errMsg = new ErrorMessage();
            // The detail text comes from the exception's ErrorDetail.
            errMsg.Detail = e.ErrorDetail;
            // The message comes from ErrorMessage. Nothing else from the exception is passed back
            // to the caller.
            errMsg.Message = e.ErrorMessage;
        }

        // Single exit point: true unless an MxException was caught.
        return functionReturnValue;
    }
}
