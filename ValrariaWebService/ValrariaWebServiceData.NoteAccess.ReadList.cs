/*
 * Serves a web-service operation that reads a list of notes for a login and a search string, then
 * copies each note, member by member, into service-side Note objects for the response. The method
 * gets an address-book master and asks it for a note access object bound to the login. It turns
 * off field-label population on that object and reads the list. Null entries stay null, entries
 * whose runtime type is exactly the data-layer DefaultNote become service DefaultNote objects, and
 * all other entries become plain Note objects. A failure thrown as MxException becomes a false
 * return, with an ErrorMessage in the out parameter.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// ASP.NET exposes this method as an operation of the XML web service. The bool result, the ref
    /// array and the out ErrorMessage all go back to the client in the response, so a client reads
    /// the array and errMsg together with the result. The ref array also arrives from the caller,
    /// but this method never reads its incoming contents. It only replaces the array.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Note[] ReturnValue, out ErrorMessage errMsg) {
        // Starts as success. Only the MxException handler below changes it, so the method reports
        // failure for that one exception type and for no other.
        bool retValue = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null first covers the success path, where null signals that no error occurred. The
        // handler replaces it only when it runs.
        errMsg = null;
        // Every step, from getting the master to copying the last member, sits inside this one try
        // block. A failure at any step skips all remaining steps, including the rest of the copy
        // loop.
        try {
            // The master's only use in this method is to supply the access object on the next
            // line.
            AddressBookMaster mxMaster = GetAddressBookMaster();
            // The access object is tied to the caller's login string. Whatever this call does with
            // an unknown or empty login, an MxException from it is reported through errMsg like
            // any other failure.
            Valraria.Data.NoteAccess mxObj = mxMaster.CreateNoteAccess(sLoginString);
            // This must be set before ReadList below, because the setting lives on the access
            // object and the read happens afterwards. Moving it after the read would leave the
            // list produced under whatever setting the object had before. Every FieldLabel copied
            // below comes from notes read with this setting off.
            mxObj.PopulateFieldLabels = false;
            // The search string and the record limit are passed to the read with no check here. A
            // null search string, or a zero or negative limit, gets whatever handling ReadList
            // gives it.
            NoteList mxList = mxObj.ReadList(sSearchString, iMaxRecords);
            // The result array is sized to the list count and replaces the caller's array at once,
            // before any note is copied. From here on, a failure leaves this new array behind.
            // Example: with three notes and an MxException while copying index 1, slot 0 holds a
            // complete note, slot 1 holds a note with only the members copied before the throw,
            // slot 2 is still null, and the method returns false.
            ReturnValue = new Note[mxList.Count];
            // Count is read again on every pass. With an empty list the array has length zero and
            // the loop body never runs. The method then returns true with an empty array, not
            // null.
            for (int i = 0; i < mxList.Count; i++) {
                // The null test comes first because GetType on a null entry would throw
                // NullReferenceException, which the MxException handler does not catch. A null
                // entry stays a null slot at the same index, so positions in the result match
                // positions in the list.
                if (mxList[i] == null)
                    ReturnValue[i] = null;
                else {
                    // The check is an exact type match, not an "is" test. A note whose runtime
                    // type derives from Valraria.Data.DefaultNote fails it and goes to the else
                    // branch, so it comes back as a plain service Note with only the base members.
                    // Use "is" here only if that derived-type loss should stop.
                    if (mxList[i].GetType() == typeof(Valraria.Data.DefaultNote)) {
                        // The service DefaultNote is stored in the Note[] slot and cast back for
                        // every assignment below. The "as" casts cannot yield null here, because
                        // the exact type check above already passed. The extra casts to
                        // Valraria.Data.Note, MxAbObject and MxObject only pick which
                        // declaration's member is read. This branch copies the same field groups
                        // in the same order as the else branch. Keep both lists in step, or the
                        // two kinds of note will carry different data.
                        ReturnValue[i] = new DefaultNote();
                        ((DefaultNote)ReturnValue[i]).RecordId.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.Value;
                        ((DefaultNote)ReturnValue[i]).RecordId.MaximumValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.MaximumValue;
                        ((DefaultNote)ReturnValue[i]).RecordId.MinimumValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.MinimumValue;
                        ((DefaultNote)ReturnValue[i]).RecordId.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.Key;
                        ((DefaultNote)ReturnValue[i]).RecordId.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).RecordId.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).RecordId.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.Mandatory;
                        ((DefaultNote)ReturnValue[i]).RecordId.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListId;
                        ((DefaultNote)ReturnValue[i]).RecordId.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.ResourceId;
                        ((DefaultNote)ReturnValue[i]).RecordId.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.Modifiable;
                        ((DefaultNote)ReturnValue[i]).RecordId.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).RecordId.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.FieldName;
                        ((DefaultNote)ReturnValue[i]).RecordId.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RecordId.Tag;
                        ((DefaultNote)ReturnValue[i]).Owner.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Owner.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).Owner.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Owner.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).Owner.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Owner.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).Owner.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Owner.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).Owner.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Owner.Value;
                        ((DefaultNote)ReturnValue[i]).Owner.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.Key;
                        ((DefaultNote)ReturnValue[i]).Owner.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Owner.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Owner.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Owner.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Owner.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Owner.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Owner.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Owner.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.FieldName;
                        ((DefaultNote)ReturnValue[i]).Owner.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Owner.Tag;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.Value;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.Key;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.Mandatory;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListId;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.ResourceId;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.Modifiable;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.FieldName;
                        ((DefaultNote)ReturnValue[i]).ReadAccess.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).ReadAccess.Tag;
                        ((DefaultNote)ReturnValue[i]).Type.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Type.Value;
                        ((DefaultNote)ReturnValue[i]).Type.MaximumValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Type.MaximumValue;
                        ((DefaultNote)ReturnValue[i]).Type.MinimumValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Type.MinimumValue;
                        ((DefaultNote)ReturnValue[i]).Type.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.Key;
                        ((DefaultNote)ReturnValue[i]).Type.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Type.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Type.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Type.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Type.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Type.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Type.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Type.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.FieldName;
                        ((DefaultNote)ReturnValue[i]).Type.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Type.Tag;
                        ((DefaultNote)ReturnValue[i]).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).TypeName.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).TypeName.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).TypeName.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).TypeName.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.Value;
                        ((DefaultNote)ReturnValue[i]).TypeName.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.Key;
                        ((DefaultNote)ReturnValue[i]).TypeName.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).TypeName.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).TypeName.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.Mandatory;
                        ((DefaultNote)ReturnValue[i]).TypeName.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListId;
                        ((DefaultNote)ReturnValue[i]).TypeName.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.ResourceId;
                        ((DefaultNote)ReturnValue[i]).TypeName.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.Modifiable;
                        ((DefaultNote)ReturnValue[i]).TypeName.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).TypeName.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.FieldName;
                        ((DefaultNote)ReturnValue[i]).TypeName.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).TypeName.Tag;
                        ((DefaultNote)ReturnValue[i]).DateTime.NullPossible = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.NullPossible;
                        ((DefaultNote)ReturnValue[i]).DateTime.TimeValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.TimeValue;
                        ((DefaultNote)ReturnValue[i]).DateTime.DateValue = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.DateValue;
                        ((DefaultNote)ReturnValue[i]).DateTime.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.Value;
                        ((DefaultNote)ReturnValue[i]).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((DefaultNote)ReturnValue[i]).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((DefaultNote)ReturnValue[i]).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((DefaultNote)ReturnValue[i]).DateTime.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.Key;
                        ((DefaultNote)ReturnValue[i]).DateTime.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).DateTime.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).DateTime.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.Mandatory;
                        ((DefaultNote)ReturnValue[i]).DateTime.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListId;
                        ((DefaultNote)ReturnValue[i]).DateTime.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.ResourceId;
                        ((DefaultNote)ReturnValue[i]).DateTime.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.Modifiable;
                        ((DefaultNote)ReturnValue[i]).DateTime.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).DateTime.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.FieldName;
                        ((DefaultNote)ReturnValue[i]).DateTime.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).DateTime.Tag;
                        ((DefaultNote)ReturnValue[i]).Creator.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Creator.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).Creator.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Creator.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).Creator.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Creator.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).Creator.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Creator.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).Creator.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Creator.Value;
                        ((DefaultNote)ReturnValue[i]).Creator.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.Key;
                        ((DefaultNote)ReturnValue[i]).Creator.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Creator.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Creator.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Creator.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Creator.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Creator.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Creator.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Creator.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.FieldName;
                        ((DefaultNote)ReturnValue[i]).Creator.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Creator.Tag;
                        ((DefaultNote)ReturnValue[i]).Category.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Category.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).Category.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Category.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).Category.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Category.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).Category.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Category.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).Category.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Category.Value;
                        ((DefaultNote)ReturnValue[i]).Category.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.Key;
                        ((DefaultNote)ReturnValue[i]).Category.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Category.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Category.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Category.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Category.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Category.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Category.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Category.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.FieldName;
                        ((DefaultNote)ReturnValue[i]).Category.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Category.Tag;
                        ((DefaultNote)ReturnValue[i]).Text.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Text.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).Text.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Text.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).Text.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Text.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).Text.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Text.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).Text.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Text.Value;
                        ((DefaultNote)ReturnValue[i]).Text.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.Key;
                        ((DefaultNote)ReturnValue[i]).Text.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Text.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Text.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Text.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Text.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Text.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Text.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Text.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.FieldName;
                        ((DefaultNote)ReturnValue[i]).Text.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Text.Tag;
                        ((DefaultNote)ReturnValue[i]).RichText.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RichText.MustBeUserOrGroupKey;
                        ((DefaultNote)ReturnValue[i]).RichText.MustBeUserKey = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RichText.MustBeUserKey;
                        ((DefaultNote)ReturnValue[i]).RichText.MaximumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RichText.MaximumCharacters;
                        ((DefaultNote)ReturnValue[i]).RichText.MinimumCharacters = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RichText.MinimumCharacters;
                        ((DefaultNote)ReturnValue[i]).RichText.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).RichText.Value;
                        ((DefaultNote)ReturnValue[i]).RichText.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.Key;
                        ((DefaultNote)ReturnValue[i]).RichText.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).RichText.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).RichText.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.Mandatory;
                        ((DefaultNote)ReturnValue[i]).RichText.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.OptionListId;
                        ((DefaultNote)ReturnValue[i]).RichText.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.ResourceId;
                        ((DefaultNote)ReturnValue[i]).RichText.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.Modifiable;
                        ((DefaultNote)ReturnValue[i]).RichText.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).RichText.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.FieldName;
                        ((DefaultNote)ReturnValue[i]).RichText.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).RichText.Tag;
                        ((DefaultNote)ReturnValue[i]).Important.Value = ((Valraria.Data.DefaultNote)(mxList[i] as Valraria.Data.DefaultNote)).Important.Value;
                        ((DefaultNote)ReturnValue[i]).Important.Key = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.Key;
                        ((DefaultNote)ReturnValue[i]).Important.OptionListDefined = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.OptionListDefined;
                        ((DefaultNote)ReturnValue[i]).Important.OptionListExclusive = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.OptionListExclusive;
                        ((DefaultNote)ReturnValue[i]).Important.Mandatory = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.Mandatory;
                        ((DefaultNote)ReturnValue[i]).Important.OptionListId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.OptionListId;
                        ((DefaultNote)ReturnValue[i]).Important.ResourceId = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.ResourceId;
                        ((DefaultNote)ReturnValue[i]).Important.Modifiable = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.Modifiable;
                        ((DefaultNote)ReturnValue[i]).Important.FieldLabel = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.FieldLabel;
                        ((DefaultNote)ReturnValue[i]).Important.FieldName = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.FieldName;
                        ((DefaultNote)ReturnValue[i]).Important.Tag = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).Important.Tag;
                        ((DefaultNote)ReturnValue[i]).bTextOnly = ((Valraria.Data.Note)(mxList[i] as Valraria.Data.DefaultNote)).bTextOnly;
                        ((DefaultNote)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.MxAbObject)(mxList[i] as Valraria.Data.DefaultNote)).OwnerAddressBook;
                        ((DefaultNote)ReturnValue[i]).Key = ((Valraria.Data.MxObject)(mxList[i] as Valraria.Data.DefaultNote)).Key;
                    } else {
                        // This branch handles every non-null entry whose runtime type is not
                        // exactly Valraria.Data.DefaultNote. That includes subclasses of
                        // DefaultNote, as well as plain notes. The result slot always holds a base
                        // service Note, so members declared only on a subtype are not carried
                        // over.
                        ReturnValue[i] = new Note();
                        // RecordId group: Value, MaximumValue and MinimumValue come first, then
                        // the shared tail. The service Note constructor must already have created
                        // RecordId and every other field object used below, because this branch
                        // only sets their members. A null field object would throw
                        // NullReferenceException, which escapes past the MxException handler.
                        ReturnValue[i].RecordId.Value = mxList[i].RecordId.Value;
                        // Here every member is read through the list's element type, with no cast.
                        // The DefaultNote branch reads the leading members through a cast to the
                        // data-layer DefaultNote, and the tail from Key onward through a cast to
                        // the data-layer Note. So if a member name is redeclared on a subtype, the
                        // two branches can read different declarations.
                        ReturnValue[i].RecordId.MaximumValue = mxList[i].RecordId.MaximumValue;
                        ReturnValue[i].RecordId.MinimumValue = mxList[i].RecordId.MinimumValue;
                        // Key through Tag is the tail that every field group in both branches
                        // copies, in this order: Key, OptionListDefined, OptionListExclusive,
                        // Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName,
                        // Tag. Each branch has eleven groups, so a member added to that tail needs
                        // twenty-two new lines to reach every group.
                        ReturnValue[i].RecordId.Key = mxList[i].RecordId.Key;
                        ReturnValue[i].RecordId.OptionListDefined = mxList[i].RecordId.OptionListDefined;
                        ReturnValue[i].RecordId.OptionListExclusive = mxList[i].RecordId.OptionListExclusive;
                        ReturnValue[i].RecordId.Mandatory = mxList[i].RecordId.Mandatory;
                        ReturnValue[i].RecordId.OptionListId = mxList[i].RecordId.OptionListId;
                        ReturnValue[i].RecordId.ResourceId = mxList[i].RecordId.ResourceId;
                        ReturnValue[i].RecordId.Modifiable = mxList[i].RecordId.Modifiable;
                        // FieldLabel is copied exactly as it stands on the source note, which was
                        // read with PopulateFieldLabels turned off earlier in this method. The
                        // same holds for the FieldLabel line of every later group.
                        ReturnValue[i].RecordId.FieldLabel = mxList[i].RecordId.FieldLabel;
                        ReturnValue[i].RecordId.FieldName = mxList[i].RecordId.FieldName;
                        ReturnValue[i].RecordId.Tag = mxList[i].RecordId.Tag;
                        // Owner group: MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
                        // MinimumCharacters and Value lead, then the shared tail comes.
                        // ReadAccess, TypeName, Creator, Category, Text and RichText lead with the
                        // same five members. A change to this leading set therefore touches seven
                        // groups in each branch.
                        ReturnValue[i].Owner.MustBeUserOrGroupKey = mxList[i].Owner.MustBeUserOrGroupKey;
                        ReturnValue[i].Owner.MustBeUserKey = mxList[i].Owner.MustBeUserKey;
                        ReturnValue[i].Owner.MaximumCharacters = mxList[i].Owner.MaximumCharacters;
                        ReturnValue[i].Owner.MinimumCharacters = mxList[i].Owner.MinimumCharacters;
                        // Value and its two character bounds are copied side by side without being
                        // compared. The result carries exactly the source's values, even where
                        // they disagree. The same holds for Value in each of the other six groups
                        // that lead this way.
                        ReturnValue[i].Owner.Value = mxList[i].Owner.Value;
                        // Each Owner-shaped group copies fifteen members: five leading plus the
                        // ten-member tail. RecordId and Type copy thirteen, DateTime copies
                        // seventeen counting its three patterns, and Important copies eleven. With
                        // the three note-level members at the end, that makes 162 assignments in
                        // this branch, a quick check when comparing it with the DefaultNote
                        // branch.
                        ReturnValue[i].Owner.Key = mxList[i].Owner.Key;
                        ReturnValue[i].Owner.OptionListDefined = mxList[i].Owner.OptionListDefined;
                        ReturnValue[i].Owner.OptionListExclusive = mxList[i].Owner.OptionListExclusive;
                        ReturnValue[i].Owner.Mandatory = mxList[i].Owner.Mandatory;
                        ReturnValue[i].Owner.OptionListId = mxList[i].Owner.OptionListId;
                        ReturnValue[i].Owner.ResourceId = mxList[i].Owner.ResourceId;
                        ReturnValue[i].Owner.Modifiable = mxList[i].Owner.Modifiable;
                        ReturnValue[i].Owner.FieldLabel = mxList[i].Owner.FieldLabel;
                        ReturnValue[i].Owner.FieldName = mxList[i].Owner.FieldName;
                        ReturnValue[i].Owner.Tag = mxList[i].Owner.Tag;
                        // ReadAccess group, with the same five leading members as Owner. It is
                        // copied straight across, and nothing in this method compares these values
                        // with the login string.
                        ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = mxList[i].ReadAccess.MustBeUserOrGroupKey;
                        ReturnValue[i].ReadAccess.MustBeUserKey = mxList[i].ReadAccess.MustBeUserKey;
                        ReturnValue[i].ReadAccess.MaximumCharacters = mxList[i].ReadAccess.MaximumCharacters;
                        ReturnValue[i].ReadAccess.MinimumCharacters = mxList[i].ReadAccess.MinimumCharacters;
                        ReturnValue[i].ReadAccess.Value = mxList[i].ReadAccess.Value;
                        ReturnValue[i].ReadAccess.Key = mxList[i].ReadAccess.Key;
                        ReturnValue[i].ReadAccess.OptionListDefined = mxList[i].ReadAccess.OptionListDefined;
                        ReturnValue[i].ReadAccess.OptionListExclusive = mxList[i].ReadAccess.OptionListExclusive;
                        ReturnValue[i].ReadAccess.Mandatory = mxList[i].ReadAccess.Mandatory;
                        ReturnValue[i].ReadAccess.OptionListId = mxList[i].ReadAccess.OptionListId;
                        ReturnValue[i].ReadAccess.ResourceId = mxList[i].ReadAccess.ResourceId;
                        ReturnValue[i].ReadAccess.Modifiable = mxList[i].ReadAccess.Modifiable;
                        ReturnValue[i].ReadAccess.FieldLabel = mxList[i].ReadAccess.FieldLabel;
                        ReturnValue[i].ReadAccess.FieldName = mxList[i].ReadAccess.FieldName;
                        ReturnValue[i].ReadAccess.Tag = mxList[i].ReadAccess.Tag;
                        // Type group: it has the same three leading members as RecordId, namely
                        // Value, MaximumValue and MinimumValue, then the tail. Only RecordId and
                        // Type lead this way, so these two are the groups to touch if that leading
                        // set changes.
                        ReturnValue[i].Type.Value = mxList[i].Type.Value;
                        ReturnValue[i].Type.MaximumValue = mxList[i].Type.MaximumValue;
                        ReturnValue[i].Type.MinimumValue = mxList[i].Type.MinimumValue;
                        ReturnValue[i].Type.Key = mxList[i].Type.Key;
                        ReturnValue[i].Type.OptionListDefined = mxList[i].Type.OptionListDefined;
                        ReturnValue[i].Type.OptionListExclusive = mxList[i].Type.OptionListExclusive;
                        ReturnValue[i].Type.Mandatory = mxList[i].Type.Mandatory;
                        ReturnValue[i].Type.OptionListId = mxList[i].Type.OptionListId;
                        ReturnValue[i].Type.ResourceId = mxList[i].Type.ResourceId;
                        ReturnValue[i].Type.Modifiable = mxList[i].Type.Modifiable;
                        ReturnValue[i].Type.FieldLabel = mxList[i].Type.FieldLabel;
                        ReturnValue[i].Type.FieldName = mxList[i].Type.FieldName;
                        ReturnValue[i].Type.Tag = mxList[i].Type.Tag;
                        // TypeName group, shaped like Owner. It is copied from the source's own
                        // TypeName member, not derived from the Type value above. The two can
                        // disagree in the result exactly as far as they disagree in the source.
                        ReturnValue[i].TypeName.MustBeUserOrGroupKey = mxList[i].TypeName.MustBeUserOrGroupKey;
                        ReturnValue[i].TypeName.MustBeUserKey = mxList[i].TypeName.MustBeUserKey;
                        ReturnValue[i].TypeName.MaximumCharacters = mxList[i].TypeName.MaximumCharacters;
                        ReturnValue[i].TypeName.MinimumCharacters = mxList[i].TypeName.MinimumCharacters;
                        ReturnValue[i].TypeName.Value = mxList[i].TypeName.Value;
                        ReturnValue[i].TypeName.Key = mxList[i].TypeName.Key;
                        ReturnValue[i].TypeName.OptionListDefined = mxList[i].TypeName.OptionListDefined;
                        ReturnValue[i].TypeName.OptionListExclusive = mxList[i].TypeName.OptionListExclusive;
                        ReturnValue[i].TypeName.Mandatory = mxList[i].TypeName.Mandatory;
                        ReturnValue[i].TypeName.OptionListId = mxList[i].TypeName.OptionListId;
                        ReturnValue[i].TypeName.ResourceId = mxList[i].TypeName.ResourceId;
                        ReturnValue[i].TypeName.Modifiable = mxList[i].TypeName.Modifiable;
                        ReturnValue[i].TypeName.FieldLabel = mxList[i].TypeName.FieldLabel;
                        ReturnValue[i].TypeName.FieldName = mxList[i].TypeName.FieldName;
                        ReturnValue[i].TypeName.Tag = mxList[i].TypeName.Tag;
                        // DateTime group, the one with a different leading set: NullPossible,
                        // TimeValue, DateValue and Value come first. Then come three pattern
                        // strings, and only after those does the shared tail start at Key.
                        ReturnValue[i].DateTime.NullPossible = mxList[i].DateTime.NullPossible;
                        ReturnValue[i].DateTime.TimeValue = mxList[i].DateTime.TimeValue;
                        ReturnValue[i].DateTime.DateValue = mxList[i].DateTime.DateValue;
                        // Value is copied alongside TimeValue and DateValue. None of the three is
                        // rebuilt from the others here, so the result keeps the source's three
                        // values as they are.
                        ReturnValue[i].DateTime.Value = mxList[i].DateTime.Value;
                        // The three pattern strings come from static members of
                        // Valraria.Data.MxDateTime, not from the note being read. Every note in
                        // the result therefore carries the same three values. They are still set
                        // per note so each serialized note is complete on its own.
                        ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        // The shared tail resumes after the patterns, in the same order as in
                        // every other group.
                        ReturnValue[i].DateTime.Key = mxList[i].DateTime.Key;
                        ReturnValue[i].DateTime.OptionListDefined = mxList[i].DateTime.OptionListDefined;
                        ReturnValue[i].DateTime.OptionListExclusive = mxList[i].DateTime.OptionListExclusive;
                        ReturnValue[i].DateTime.Mandatory = mxList[i].DateTime.Mandatory;
                        ReturnValue[i].DateTime.OptionListId = mxList[i].DateTime.OptionListId;
                        ReturnValue[i].DateTime.ResourceId = mxList[i].DateTime.ResourceId;
                        ReturnValue[i].DateTime.Modifiable = mxList[i].DateTime.Modifiable;
                        ReturnValue[i].DateTime.FieldLabel = mxList[i].DateTime.FieldLabel;
                        ReturnValue[i].DateTime.FieldName = mxList[i].DateTime.FieldName;
                        ReturnValue[i].DateTime.Tag = mxList[i].DateTime.Tag;
                        // Creator group, shaped like Owner. Owner and Creator are copied from
                        // separate source members, so each keeps its own value in the result.
                        ReturnValue[i].Creator.MustBeUserOrGroupKey = mxList[i].Creator.MustBeUserOrGroupKey;
                        ReturnValue[i].Creator.MustBeUserKey = mxList[i].Creator.MustBeUserKey;
                        ReturnValue[i].Creator.MaximumCharacters = mxList[i].Creator.MaximumCharacters;
                        ReturnValue[i].Creator.MinimumCharacters = mxList[i].Creator.MinimumCharacters;
                        ReturnValue[i].Creator.Value = mxList[i].Creator.Value;
                        ReturnValue[i].Creator.Key = mxList[i].Creator.Key;
                        ReturnValue[i].Creator.OptionListDefined = mxList[i].Creator.OptionListDefined;
                        ReturnValue[i].Creator.OptionListExclusive = mxList[i].Creator.OptionListExclusive;
                        ReturnValue[i].Creator.Mandatory = mxList[i].Creator.Mandatory;
                        ReturnValue[i].Creator.OptionListId = mxList[i].Creator.OptionListId;
                        ReturnValue[i].Creator.ResourceId = mxList[i].Creator.ResourceId;
                        ReturnValue[i].Creator.Modifiable = mxList[i].Creator.Modifiable;
                        ReturnValue[i].Creator.FieldLabel = mxList[i].Creator.FieldLabel;
                        ReturnValue[i].Creator.FieldName = mxList[i].Creator.FieldName;
                        ReturnValue[i].Creator.Tag = mxList[i].Creator.Tag;
                        // Category group, shaped like Owner and copied member by member like the
                        // groups before it.
                        ReturnValue[i].Category.MustBeUserOrGroupKey = mxList[i].Category.MustBeUserOrGroupKey;
                        ReturnValue[i].Category.MustBeUserKey = mxList[i].Category.MustBeUserKey;
                        ReturnValue[i].Category.MaximumCharacters = mxList[i].Category.MaximumCharacters;
                        ReturnValue[i].Category.MinimumCharacters = mxList[i].Category.MinimumCharacters;
                        ReturnValue[i].Category.Value = mxList[i].Category.Value;
                        ReturnValue[i].Category.Key = mxList[i].Category.Key;
                        ReturnValue[i].Category.OptionListDefined = mxList[i].Category.OptionListDefined;
                        ReturnValue[i].Category.OptionListExclusive = mxList[i].Category.OptionListExclusive;
                        ReturnValue[i].Category.Mandatory = mxList[i].Category.Mandatory;
                        ReturnValue[i].Category.OptionListId = mxList[i].Category.OptionListId;
                        ReturnValue[i].Category.ResourceId = mxList[i].Category.ResourceId;
                        ReturnValue[i].Category.Modifiable = mxList[i].Category.Modifiable;
                        ReturnValue[i].Category.FieldLabel = mxList[i].Category.FieldLabel;
                        ReturnValue[i].Category.FieldName = mxList[i].Category.FieldName;
                        ReturnValue[i].Category.Tag = mxList[i].Category.Tag;
                        // Text group, shaped like Owner. Its Value is copied whole. The two
                        // character bounds beside it are passed on to the client and are not
                        // applied here.
                        ReturnValue[i].Text.MustBeUserOrGroupKey = mxList[i].Text.MustBeUserOrGroupKey;
                        ReturnValue[i].Text.MustBeUserKey = mxList[i].Text.MustBeUserKey;
                        ReturnValue[i].Text.MaximumCharacters = mxList[i].Text.MaximumCharacters;
                        ReturnValue[i].Text.MinimumCharacters = mxList[i].Text.MinimumCharacters;
                        ReturnValue[i].Text.Value = mxList[i].Text.Value;
                        ReturnValue[i].Text.Key = mxList[i].Text.Key;
                        ReturnValue[i].Text.OptionListDefined = mxList[i].Text.OptionListDefined;
                        ReturnValue[i].Text.OptionListExclusive = mxList[i].Text.OptionListExclusive;
                        ReturnValue[i].Text.Mandatory = mxList[i].Text.Mandatory;
                        ReturnValue[i].Text.OptionListId = mxList[i].Text.OptionListId;
                        ReturnValue[i].Text.ResourceId = mxList[i].Text.ResourceId;
                        ReturnValue[i].Text.Modifiable = mxList[i].Text.Modifiable;
                        ReturnValue[i].Text.FieldLabel = mxList[i].Text.FieldLabel;
                        ReturnValue[i].Text.FieldName = mxList[i].Text.FieldName;
                        ReturnValue[i].Text.Tag = mxList[i].Text.Tag;
                        // RichText group, shaped like Owner and copied independently of Text.
                        // bTextOnly, copied near the end of this branch, does not stop RichText
                        // from being copied; both groups reach the result whatever its value.
                        ReturnValue[i].RichText.MustBeUserOrGroupKey = mxList[i].RichText.MustBeUserOrGroupKey;
                        ReturnValue[i].RichText.MustBeUserKey = mxList[i].RichText.MustBeUserKey;
                        ReturnValue[i].RichText.MaximumCharacters = mxList[i].RichText.MaximumCharacters;
                        ReturnValue[i].RichText.MinimumCharacters = mxList[i].RichText.MinimumCharacters;
                        ReturnValue[i].RichText.Value = mxList[i].RichText.Value;
                        ReturnValue[i].RichText.Key = mxList[i].RichText.Key;
                        ReturnValue[i].RichText.OptionListDefined = mxList[i].RichText.OptionListDefined;
                        ReturnValue[i].RichText.OptionListExclusive = mxList[i].RichText.OptionListExclusive;
                        ReturnValue[i].RichText.Mandatory = mxList[i].RichText.Mandatory;
                        ReturnValue[i].RichText.OptionListId = mxList[i].RichText.OptionListId;
                        ReturnValue[i].RichText.ResourceId = mxList[i].RichText.ResourceId;
                        ReturnValue[i].RichText.Modifiable = mxList[i].RichText.Modifiable;
                        ReturnValue[i].RichText.FieldLabel = mxList[i].RichText.FieldLabel;
                        ReturnValue[i].RichText.FieldName = mxList[i].RichText.FieldName;
                        ReturnValue[i].RichText.Tag = mxList[i].RichText.Tag;
                        // Important has the shortest leading set, Value alone, followed by the
                        // shared tail. It is the last field group in both branches.
                        ReturnValue[i].Important.Value = mxList[i].Important.Value;
                        ReturnValue[i].Important.Key = mxList[i].Important.Key;
                        ReturnValue[i].Important.OptionListDefined = mxList[i].Important.OptionListDefined;
                        ReturnValue[i].Important.OptionListExclusive = mxList[i].Important.OptionListExclusive;
                        ReturnValue[i].Important.Mandatory = mxList[i].Important.Mandatory;
                        ReturnValue[i].Important.OptionListId = mxList[i].Important.OptionListId;
                        ReturnValue[i].Important.ResourceId = mxList[i].Important.ResourceId;
                        ReturnValue[i].Important.Modifiable = mxList[i].Important.Modifiable;
                        ReturnValue[i].Important.FieldLabel = mxList[i].Important.FieldLabel;
                        ReturnValue[i].Important.FieldName = mxList[i].Important.FieldName;
                        ReturnValue[i].Important.Tag = mxList[i].Important.Tag;
                        // bTextOnly, OwnerAddressBook and Key belong to the note itself, not to a
                        // field group, so each is one direct assignment. The DefaultNote branch
                        // reads these three through casts to the data-layer Note, MxAbObject and
                        // MxObject respectively.
                        ReturnValue[i].bTextOnly = mxList[i].bTextOnly;
                        ReturnValue[i].OwnerAddressBook = mxList[i].OwnerAddressBook;
                        // This Key belongs to the note object and is separate from the Key members
                        // of the eleven field groups above. In both branches it is set last, after
                        // every group.
                        ReturnValue[i].Key = mxList[i].Key;
                    }
                }
            }
        } catch (MxException ex) {
            // Only MxException reaches here. The flag is cleared and ReturnValue is left as it
            // stands. That is the caller's array if the failure came before the list was read, or
            // the new, partly filled array otherwise.
            retValue = false;
            // A new ErrorMessage is built for each failure. On success, errMsg keeps the null set
            // at the start.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage, so
            // the client receives the text the exception carried.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // The single return point reports the flag. On the success path it still holds the true it
        // started with.
        return retValue;
    }
}
