/*
 * Reads the notes of one service task and returns them to a web service caller as a newly built
 * Note array, with a bool for success. The method gets an AddressBookMaster, has it create a
 * CSCaseAccess from the login string, switches off field labels, reads the NoteList for the case
 * key and walks it once by index. Each element becomes null, a DefaultNote or a plain Note
 * according to its exact runtime type, and every field object is copied member by member into the
 * new element. An MxException becomes a false return with an ErrorMessage; any other exception
 * leaves the method.
 */
#region Using

using System;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.ComponentModel;
using Valraria.Data;
using BmpEncoderDecoder;

#endregion

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Read the list of notes for the specified service task.
    /// </summary>
    /// <param name="sLoginString">Login string</param>
    /// <param name="sCSCaseKey">Service task key</param>
    /// <param name="ReturnValue">The Returned Value</param>
    /// <param name="errMsg">Error message if error has occured</param>
    /// <returns>Bool value that designates success or failure of the call</returns>
    [WebMethod]
    public bool CSCaseAccessReadNoteList(string sLoginString, string sCSCaseKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default. Only the MxException catch sets this to false, so every run that
        // finishes the try returns true, including one whose note list is empty. An exception of
        // any other type leaves the method before the return is reached, so no bool is produced in
        // that case.
        bool bReturnValue = true;
        // C# requires the out parameter to be assigned on every path that returns, and the catch
        // is the only other place that sets it. Clearing it before the try means a successful call
        // always hands back a null errMsg. A caller can therefore test either the bool or errMsg
        // for null and get the same answer.
        errMsg = null;
        try
        {
            // Fetching the master inside the try means an MxException raised while getting it is
            // caught below. It is then reported through errMsg in the same way as a failed read.
            // The object is held only in this local and is used solely to create the case access
            // object in the next statement.
            AddressBookMaster objAddressBookMaster =
                GetAddressBookMaster();
            // A new CSCaseAccess is created from the caller's login string on each call and is
            // kept only in a local, so nothing from one request's access object carries into the
            // next. The login string is passed on unchanged, with no check of its own here. Any
            // MxException raised while creating the object ends up in errMsg.
            CSCaseAccess objService =
                objAddressBookMaster.CreateCSCaseAccess(
                    sLoginString);
            // Speed things up:
            objService.PopulateFieldLabels = false;
            // The read runs after PopulateFieldLabels has been switched off. The FieldLabel
            // members copied below therefore carry whatever ReadNoteList leaves in them with that
            // flag false, and the copy passes them through as they are. The case key is handed
            // over without any check here, so an empty, null or unknown key is left to
            // ReadNoteList. Any MxException it raises is reported through errMsg.
            NoteList objNoteList = objService.ReadNoteList(sCSCaseKey);
            // The array is sized to the list count and filled by the same index, so each result
            // slot lines up with its source. Example: a list holding a DefaultNote, a null and a
            // plain note gives three slots, with a DefaultNote at 0, null at 1 and a Note at 2. A
            // count of zero gives an empty array, not null. Whatever array the caller passed by
            // ref is replaced here. If ReadNoteList throws, the caller's original value is left in
            // place.
            ReturnValue = new Note[objNoteList.Count];
            // Each element is tested against three cases in order: null, exactly
            // Valraria.Data.DefaultNote, and everything else. The order matters because the second
            // and third cases call members on the element. Every field read below fetches
            // objNoteList[intX] again through the list indexer rather than through a saved local.
            for (int intX = 0; intX < objNoteList.Count; intX++)
            {
                // This test has to come first. GetType on a null reference throws
                // NullReferenceException, and that is not an MxException. It would escape the
                // catch below, and the whole web method would fail instead of returning false.
                if (objNoteList[intX] == null)
                {
                    // A new array of a reference type already starts with every slot null, so this
                    // line only makes the case explicit. A null entry in the source list reaches
                    // the caller as a null entry at the same index, not as an empty note. Code
                    // reading the returned array has to allow for null elements.
                    ReturnValue[intX] = null;
                }
                else if (objNoteList[intX].GetType() == typeof(Valraria.Data.DefaultNote))
                {
                    // This branch is taken only when the runtime type is exactly
                    // Valraria.Data.DefaultNote. The test compares Type objects with ==, not
                    // "is". A class derived from DefaultNote therefore fails it and goes to the
                    // plain Note branch, where only the Note members are copied. The element is
                    // created as a DefaultNote so the caller can see the default-note kind. Every
                    // read below uses "as DefaultNote" on both sides. That cast cannot yield null
                    // here, because the exact-type test has just passed and the slot was just
                    // assigned a new DefaultNote. These assignments never create the RecordId,
                    // Owner or other field objects. They write into them, so they depend on those
                    // objects already existing once the constructor returns. The copy list matches
                    // the plain-note branch member for member. Any field added to one branch has
                    // to be added to the other as well.
                    ReturnValue[intX] = new DefaultNote();
                    ((ReturnValue[intX] as DefaultNote)).RecordId.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.Value;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.MaximumValue = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.MinimumValue = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.Key;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).RecordId.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).RecordId.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Owner.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).Owner.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).Owner.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Owner.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Owner.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.Value;
                    ((ReturnValue[intX] as DefaultNote)).Owner.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.Key;
                    ((ReturnValue[intX] as DefaultNote)).Owner.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Owner.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Owner.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Owner.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Owner.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Owner.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Owner.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Owner.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Owner.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Owner.Tag;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.Value;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.Key;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).ReadAccess.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).ReadAccess.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Type.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.Value;
                    ((ReturnValue[intX] as DefaultNote)).Type.MaximumValue = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.MaximumValue;
                    ((ReturnValue[intX] as DefaultNote)).Type.MinimumValue = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.MinimumValue;
                    ((ReturnValue[intX] as DefaultNote)).Type.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.Key;
                    ((ReturnValue[intX] as DefaultNote)).Type.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Type.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Type.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Type.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Type.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Type.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Type.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Type.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Type.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Type.Tag;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.Value;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.Key;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).TypeName.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).TypeName.Tag;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.NullPossible = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.NullPossible;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.TimeValue = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.TimeValue;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.DateValue = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.DateValue;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.Value;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.Key;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).DateTime.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).DateTime.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Creator.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).Creator.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).Creator.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Creator.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Creator.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.Value;
                    ((ReturnValue[intX] as DefaultNote)).Creator.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.Key;
                    ((ReturnValue[intX] as DefaultNote)).Creator.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Creator.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Creator.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Creator.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Creator.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Creator.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Creator.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Creator.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Creator.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Creator.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Category.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).Category.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).Category.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Category.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Category.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.Value;
                    ((ReturnValue[intX] as DefaultNote)).Category.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.Key;
                    ((ReturnValue[intX] as DefaultNote)).Category.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Category.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Category.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Category.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Category.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Category.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Category.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Category.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Category.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Category.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Text.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).Text.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).Text.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Text.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).Text.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.Value;
                    ((ReturnValue[intX] as DefaultNote)).Text.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.Key;
                    ((ReturnValue[intX] as DefaultNote)).Text.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Text.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Text.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Text.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Text.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Text.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Text.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Text.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Text.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Text.Tag;
                    ((ReturnValue[intX] as DefaultNote)).RichText.MustBeUserOrGroupKey = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.MustBeUserOrGroupKey;
                    ((ReturnValue[intX] as DefaultNote)).RichText.MustBeUserKey = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.MustBeUserKey;
                    ((ReturnValue[intX] as DefaultNote)).RichText.MaximumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.MaximumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).RichText.MinimumCharacters = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.MinimumCharacters;
                    ((ReturnValue[intX] as DefaultNote)).RichText.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.Value;
                    ((ReturnValue[intX] as DefaultNote)).RichText.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.Key;
                    ((ReturnValue[intX] as DefaultNote)).RichText.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).RichText.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).RichText.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).RichText.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).RichText.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).RichText.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).RichText.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).RichText.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).RichText.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).RichText.Tag;
                    ((ReturnValue[intX] as DefaultNote)).Important.Value = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.Value;
                    ((ReturnValue[intX] as DefaultNote)).Important.Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.Key;
                    ((ReturnValue[intX] as DefaultNote)).Important.OptionListDefined = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.OptionListDefined;
                    ((ReturnValue[intX] as DefaultNote)).Important.OptionListExclusive = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.OptionListExclusive;
                    ((ReturnValue[intX] as DefaultNote)).Important.Mandatory = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.Mandatory;
                    ((ReturnValue[intX] as DefaultNote)).Important.OptionListId = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.OptionListId;
                    ((ReturnValue[intX] as DefaultNote)).Important.ResourceId = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.ResourceId;
                    ((ReturnValue[intX] as DefaultNote)).Important.Modifiable = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.Modifiable;
                    ((ReturnValue[intX] as DefaultNote)).Important.FieldLabel = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.FieldLabel;
                    ((ReturnValue[intX] as DefaultNote)).Important.FieldName = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.FieldName;
                    ((ReturnValue[intX] as DefaultNote)).Important.Tag = (objNoteList[intX] as Valraria.Data.DefaultNote).Important.Tag;
                    ((ReturnValue[intX] as DefaultNote)).bTextOnly = (objNoteList[intX] as Valraria.Data.DefaultNote).bTextOnly;
                    ((ReturnValue[intX] as DefaultNote)).OwnerAddressBook = (objNoteList[intX] as Valraria.Data.DefaultNote).OwnerAddressBook;
                    ((ReturnValue[intX] as DefaultNote)).Key = (objNoteList[intX] as Valraria.Data.DefaultNote).Key;
                }
                else
                {
                    // Every non-null element whose runtime type is not exactly
                    // Valraria.Data.DefaultNote ends up here. It always becomes a plain Note,
                    // whatever its actual class, so only the members read below survive the copy.
                    // The new Note is stored in the slot first and then filled in place through
                    // ReturnValue[intX]. If any field object on the source element is null, the
                    // read throws NullReferenceException, which is not caught by this method.
                    ReturnValue[intX] = new Note();
                    // RecordId carries Value, MaximumValue and MinimumValue. On top of these come
                    // the ten members every field block in this copy shares: Key,
                    // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
                    // Modifiable, FieldLabel, FieldName and Tag. Type, further down, has the same
                    // thirteen members in the same order.
                    ReturnValue[intX].RecordId.Value = objNoteList[intX].RecordId.Value;
                    // The bounds are copied as plain values after Value. This method makes no
                    // check of its own that Value lies between MinimumValue and MaximumValue.
                    ReturnValue[intX].RecordId.MaximumValue = objNoteList[intX].RecordId.MaximumValue;
                    ReturnValue[intX].RecordId.MinimumValue = objNoteList[intX].RecordId.MinimumValue;
                    // Each field object carries its own Key, separate from the note's Key copied
                    // at the very end. Both levels are copied, so the result holds the field keys
                    // and the note key exactly as the source did.
                    ReturnValue[intX].RecordId.Key = objNoteList[intX].RecordId.Key;
                    ReturnValue[intX].RecordId.OptionListDefined = objNoteList[intX].RecordId.OptionListDefined;
                    ReturnValue[intX].RecordId.OptionListExclusive = objNoteList[intX].RecordId.OptionListExclusive;
                    ReturnValue[intX].RecordId.Mandatory = objNoteList[intX].RecordId.Mandatory;
                    ReturnValue[intX].RecordId.OptionListId = objNoteList[intX].RecordId.OptionListId;
                    ReturnValue[intX].RecordId.ResourceId = objNoteList[intX].RecordId.ResourceId;
                    ReturnValue[intX].RecordId.Modifiable = objNoteList[intX].RecordId.Modifiable;
                    ReturnValue[intX].RecordId.FieldLabel = objNoteList[intX].RecordId.FieldLabel;
                    ReturnValue[intX].RecordId.FieldName = objNoteList[intX].RecordId.FieldName;
                    // Tag is assigned as it stands. If it holds an object of a reference type, the
                    // returned note and the source note refer to the same object after this line.
                    // The same holds for every Tag assignment in both branches.
                    ReturnValue[intX].RecordId.Tag = objNoteList[intX].RecordId.Tag;
                    // Owner is the first of the text-style blocks. On top of the ten shared
                    // members it carries MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
                    // MinimumCharacters and Value, fifteen in all. ReadAccess, TypeName, Creator,
                    // Category, Text and RichText repeat exactly this member list in this order. A
                    // change to the list has to be made in each of the seven blocks, and in the
                    // DefaultNote branch too, for the two copies to stay alike.
                    ReturnValue[intX].Owner.MustBeUserOrGroupKey = objNoteList[intX].Owner.MustBeUserOrGroupKey;
                    ReturnValue[intX].Owner.MustBeUserKey = objNoteList[intX].Owner.MustBeUserKey;
                    ReturnValue[intX].Owner.MaximumCharacters = objNoteList[intX].Owner.MaximumCharacters;
                    ReturnValue[intX].Owner.MinimumCharacters = objNoteList[intX].Owner.MinimumCharacters;
                    // Value is copied as a plain value next to the MustBeUserOrGroupKey and
                    // MustBeUserKey flags and the character limits. This method does not check it
                    // against any of them; it only carries all of them to the result together.
                    ReturnValue[intX].Owner.Value = objNoteList[intX].Owner.Value;
                    ReturnValue[intX].Owner.Key = objNoteList[intX].Owner.Key;
                    ReturnValue[intX].Owner.OptionListDefined = objNoteList[intX].Owner.OptionListDefined;
                    ReturnValue[intX].Owner.OptionListExclusive = objNoteList[intX].Owner.OptionListExclusive;
                    ReturnValue[intX].Owner.Mandatory = objNoteList[intX].Owner.Mandatory;
                    ReturnValue[intX].Owner.OptionListId = objNoteList[intX].Owner.OptionListId;
                    ReturnValue[intX].Owner.ResourceId = objNoteList[intX].Owner.ResourceId;
                    ReturnValue[intX].Owner.Modifiable = objNoteList[intX].Owner.Modifiable;
                    ReturnValue[intX].Owner.FieldLabel = objNoteList[intX].Owner.FieldLabel;
                    ReturnValue[intX].Owner.FieldName = objNoteList[intX].Owner.FieldName;
                    ReturnValue[intX].Owner.Tag = objNoteList[intX].Owner.Tag;
                    // ReadAccess is copied with the same fifteen members as Owner. The values are
                    // copied as they are, so whatever the source note holds here reaches the
                    // caller of the web method unchanged. This method applies no filtering of its
                    // own to them.
                    ReturnValue[intX].ReadAccess.MustBeUserOrGroupKey = objNoteList[intX].ReadAccess.MustBeUserOrGroupKey;
                    ReturnValue[intX].ReadAccess.MustBeUserKey = objNoteList[intX].ReadAccess.MustBeUserKey;
                    ReturnValue[intX].ReadAccess.MaximumCharacters = objNoteList[intX].ReadAccess.MaximumCharacters;
                    ReturnValue[intX].ReadAccess.MinimumCharacters = objNoteList[intX].ReadAccess.MinimumCharacters;
                    ReturnValue[intX].ReadAccess.Value = objNoteList[intX].ReadAccess.Value;
                    ReturnValue[intX].ReadAccess.Key = objNoteList[intX].ReadAccess.Key;
                    ReturnValue[intX].ReadAccess.OptionListDefined = objNoteList[intX].ReadAccess.OptionListDefined;
                    ReturnValue[intX].ReadAccess.OptionListExclusive = objNoteList[intX].ReadAccess.OptionListExclusive;
                    ReturnValue[intX].ReadAccess.Mandatory = objNoteList[intX].ReadAccess.Mandatory;
                    ReturnValue[intX].ReadAccess.OptionListId = objNoteList[intX].ReadAccess.OptionListId;
                    ReturnValue[intX].ReadAccess.ResourceId = objNoteList[intX].ReadAccess.ResourceId;
                    ReturnValue[intX].ReadAccess.Modifiable = objNoteList[intX].ReadAccess.Modifiable;
                    ReturnValue[intX].ReadAccess.FieldLabel = objNoteList[intX].ReadAccess.FieldLabel;
                    ReturnValue[intX].ReadAccess.FieldName = objNoteList[intX].ReadAccess.FieldName;
                    ReturnValue[intX].ReadAccess.Tag = objNoteList[intX].ReadAccess.Tag;
                    // Type uses the same thirteen-member list as RecordId, while TypeName right
                    // after it uses the fifteen-member text-style list. The two are separate field
                    // objects copied independently. Nothing here keeps them consistent with each
                    // other beyond copying both from the same source element.
                    ReturnValue[intX].Type.Value = objNoteList[intX].Type.Value;
                    ReturnValue[intX].Type.MaximumValue = objNoteList[intX].Type.MaximumValue;
                    ReturnValue[intX].Type.MinimumValue = objNoteList[intX].Type.MinimumValue;
                    ReturnValue[intX].Type.Key = objNoteList[intX].Type.Key;
                    ReturnValue[intX].Type.OptionListDefined = objNoteList[intX].Type.OptionListDefined;
                    ReturnValue[intX].Type.OptionListExclusive = objNoteList[intX].Type.OptionListExclusive;
                    ReturnValue[intX].Type.Mandatory = objNoteList[intX].Type.Mandatory;
                    ReturnValue[intX].Type.OptionListId = objNoteList[intX].Type.OptionListId;
                    ReturnValue[intX].Type.ResourceId = objNoteList[intX].Type.ResourceId;
                    ReturnValue[intX].Type.Modifiable = objNoteList[intX].Type.Modifiable;
                    ReturnValue[intX].Type.FieldLabel = objNoteList[intX].Type.FieldLabel;
                    ReturnValue[intX].Type.FieldName = objNoteList[intX].Type.FieldName;
                    ReturnValue[intX].Type.Tag = objNoteList[intX].Type.Tag;
                    // TypeName follows the fifteen-member list shared with Owner. Because it and
                    // Type are both copied from the same source element, the pair in the result
                    // matches whatever pair the source held.
                    ReturnValue[intX].TypeName.MustBeUserOrGroupKey = objNoteList[intX].TypeName.MustBeUserOrGroupKey;
                    ReturnValue[intX].TypeName.MustBeUserKey = objNoteList[intX].TypeName.MustBeUserKey;
                    ReturnValue[intX].TypeName.MaximumCharacters = objNoteList[intX].TypeName.MaximumCharacters;
                    ReturnValue[intX].TypeName.MinimumCharacters = objNoteList[intX].TypeName.MinimumCharacters;
                    ReturnValue[intX].TypeName.Value = objNoteList[intX].TypeName.Value;
                    ReturnValue[intX].TypeName.Key = objNoteList[intX].TypeName.Key;
                    ReturnValue[intX].TypeName.OptionListDefined = objNoteList[intX].TypeName.OptionListDefined;
                    ReturnValue[intX].TypeName.OptionListExclusive = objNoteList[intX].TypeName.OptionListExclusive;
                    ReturnValue[intX].TypeName.Mandatory = objNoteList[intX].TypeName.Mandatory;
                    ReturnValue[intX].TypeName.OptionListId = objNoteList[intX].TypeName.OptionListId;
                    ReturnValue[intX].TypeName.ResourceId = objNoteList[intX].TypeName.ResourceId;
                    ReturnValue[intX].TypeName.Modifiable = objNoteList[intX].TypeName.Modifiable;
                    ReturnValue[intX].TypeName.FieldLabel = objNoteList[intX].TypeName.FieldLabel;
                    ReturnValue[intX].TypeName.FieldName = objNoteList[intX].TypeName.FieldName;
                    ReturnValue[intX].TypeName.Tag = objNoteList[intX].TypeName.Tag;
                    // DateTime has its own member list. NullPossible, TimeValue, DateValue and
                    // Value come from the source, followed by three pattern strings that are not
                    // taken from the source, then the ten shared members. The DefaultNote branch
                    // writes the same members in the same order.
                    ReturnValue[intX].DateTime.NullPossible = objNoteList[intX].DateTime.NullPossible;
                    ReturnValue[intX].DateTime.TimeValue = objNoteList[intX].DateTime.TimeValue;
                    ReturnValue[intX].DateTime.DateValue = objNoteList[intX].DateTime.DateValue;
                    ReturnValue[intX].DateTime.Value = objNoteList[intX].DateTime.Value;
                    // These three patterns are not read from the source note. They are always set
                    // from the static members of Valraria.Data.MxDateTime, so every returned note
                    // carries the same pattern strings whatever the source note held. The
                    // DefaultNote branch does the same.
                    ReturnValue[intX].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[intX].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[intX].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // From Key onward, DateTime copies the ten shared members exactly as every
                    // other block does. Its only difference from the other blocks lies in the
                    // date-specific members written above.
                    ReturnValue[intX].DateTime.Key = objNoteList[intX].DateTime.Key;
                    ReturnValue[intX].DateTime.OptionListDefined = objNoteList[intX].DateTime.OptionListDefined;
                    ReturnValue[intX].DateTime.OptionListExclusive = objNoteList[intX].DateTime.OptionListExclusive;
                    ReturnValue[intX].DateTime.Mandatory = objNoteList[intX].DateTime.Mandatory;
                    ReturnValue[intX].DateTime.OptionListId = objNoteList[intX].DateTime.OptionListId;
                    ReturnValue[intX].DateTime.ResourceId = objNoteList[intX].DateTime.ResourceId;
                    ReturnValue[intX].DateTime.Modifiable = objNoteList[intX].DateTime.Modifiable;
                    ReturnValue[intX].DateTime.FieldLabel = objNoteList[intX].DateTime.FieldLabel;
                    ReturnValue[intX].DateTime.FieldName = objNoteList[intX].DateTime.FieldName;
                    ReturnValue[intX].DateTime.Tag = objNoteList[intX].DateTime.Tag;
                    // Creator uses the same fifteen-member list as Owner. The two are copied as
                    // separate field objects, so the result keeps its own Creator and Owner even
                    // where the source holds the same value in each.
                    ReturnValue[intX].Creator.MustBeUserOrGroupKey = objNoteList[intX].Creator.MustBeUserOrGroupKey;
                    ReturnValue[intX].Creator.MustBeUserKey = objNoteList[intX].Creator.MustBeUserKey;
                    ReturnValue[intX].Creator.MaximumCharacters = objNoteList[intX].Creator.MaximumCharacters;
                    ReturnValue[intX].Creator.MinimumCharacters = objNoteList[intX].Creator.MinimumCharacters;
                    ReturnValue[intX].Creator.Value = objNoteList[intX].Creator.Value;
                    ReturnValue[intX].Creator.Key = objNoteList[intX].Creator.Key;
                    ReturnValue[intX].Creator.OptionListDefined = objNoteList[intX].Creator.OptionListDefined;
                    ReturnValue[intX].Creator.OptionListExclusive = objNoteList[intX].Creator.OptionListExclusive;
                    ReturnValue[intX].Creator.Mandatory = objNoteList[intX].Creator.Mandatory;
                    ReturnValue[intX].Creator.OptionListId = objNoteList[intX].Creator.OptionListId;
                    ReturnValue[intX].Creator.ResourceId = objNoteList[intX].Creator.ResourceId;
                    ReturnValue[intX].Creator.Modifiable = objNoteList[intX].Creator.Modifiable;
                    ReturnValue[intX].Creator.FieldLabel = objNoteList[intX].Creator.FieldLabel;
                    ReturnValue[intX].Creator.FieldName = objNoteList[intX].Creator.FieldName;
                    ReturnValue[intX].Creator.Tag = objNoteList[intX].Creator.Tag;
                    // Category also follows the fifteen-member list. OptionListId,
                    // OptionListDefined and OptionListExclusive are copied along with Value. A
                    // caller therefore receives the option-list settings and the id, but only the
                    // members shown here come across.
                    ReturnValue[intX].Category.MustBeUserOrGroupKey = objNoteList[intX].Category.MustBeUserOrGroupKey;
                    ReturnValue[intX].Category.MustBeUserKey = objNoteList[intX].Category.MustBeUserKey;
                    ReturnValue[intX].Category.MaximumCharacters = objNoteList[intX].Category.MaximumCharacters;
                    ReturnValue[intX].Category.MinimumCharacters = objNoteList[intX].Category.MinimumCharacters;
                    ReturnValue[intX].Category.Value = objNoteList[intX].Category.Value;
                    ReturnValue[intX].Category.Key = objNoteList[intX].Category.Key;
                    ReturnValue[intX].Category.OptionListDefined = objNoteList[intX].Category.OptionListDefined;
                    ReturnValue[intX].Category.OptionListExclusive = objNoteList[intX].Category.OptionListExclusive;
                    ReturnValue[intX].Category.Mandatory = objNoteList[intX].Category.Mandatory;
                    ReturnValue[intX].Category.OptionListId = objNoteList[intX].Category.OptionListId;
                    ReturnValue[intX].Category.ResourceId = objNoteList[intX].Category.ResourceId;
                    ReturnValue[intX].Category.Modifiable = objNoteList[intX].Category.Modifiable;
                    ReturnValue[intX].Category.FieldLabel = objNoteList[intX].Category.FieldLabel;
                    ReturnValue[intX].Category.FieldName = objNoteList[intX].Category.FieldName;
                    ReturnValue[intX].Category.Tag = objNoteList[intX].Category.Tag;
                    // Text and RichText are copied as two separate blocks with the same
                    // fifteen-member list. Nothing here derives one from the other, so each
                    // arrives as the source held it. MaximumCharacters and MinimumCharacters are
                    // passed on unchanged, and this method does not check Value against them.
                    ReturnValue[intX].Text.MustBeUserOrGroupKey = objNoteList[intX].Text.MustBeUserOrGroupKey;
                    ReturnValue[intX].Text.MustBeUserKey = objNoteList[intX].Text.MustBeUserKey;
                    ReturnValue[intX].Text.MaximumCharacters = objNoteList[intX].Text.MaximumCharacters;
                    ReturnValue[intX].Text.MinimumCharacters = objNoteList[intX].Text.MinimumCharacters;
                    ReturnValue[intX].Text.Value = objNoteList[intX].Text.Value;
                    ReturnValue[intX].Text.Key = objNoteList[intX].Text.Key;
                    ReturnValue[intX].Text.OptionListDefined = objNoteList[intX].Text.OptionListDefined;
                    ReturnValue[intX].Text.OptionListExclusive = objNoteList[intX].Text.OptionListExclusive;
                    ReturnValue[intX].Text.Mandatory = objNoteList[intX].Text.Mandatory;
                    ReturnValue[intX].Text.OptionListId = objNoteList[intX].Text.OptionListId;
                    ReturnValue[intX].Text.ResourceId = objNoteList[intX].Text.ResourceId;
                    ReturnValue[intX].Text.Modifiable = objNoteList[intX].Text.Modifiable;
                    ReturnValue[intX].Text.FieldLabel = objNoteList[intX].Text.FieldLabel;
                    ReturnValue[intX].Text.FieldName = objNoteList[intX].Text.FieldName;
                    ReturnValue[intX].Text.Tag = objNoteList[intX].Text.Tag;
                    // RichText is the last of the seven text-style blocks. Its Value is copied in
                    // a single assignment like every other Value, so its content is handed on by
                    // this method without change.
                    ReturnValue[intX].RichText.MustBeUserOrGroupKey = objNoteList[intX].RichText.MustBeUserOrGroupKey;
                    ReturnValue[intX].RichText.MustBeUserKey = objNoteList[intX].RichText.MustBeUserKey;
                    ReturnValue[intX].RichText.MaximumCharacters = objNoteList[intX].RichText.MaximumCharacters;
                    ReturnValue[intX].RichText.MinimumCharacters = objNoteList[intX].RichText.MinimumCharacters;
                    ReturnValue[intX].RichText.Value = objNoteList[intX].RichText.Value;
                    ReturnValue[intX].RichText.Key = objNoteList[intX].RichText.Key;
                    ReturnValue[intX].RichText.OptionListDefined = objNoteList[intX].RichText.OptionListDefined;
                    ReturnValue[intX].RichText.OptionListExclusive = objNoteList[intX].RichText.OptionListExclusive;
                    ReturnValue[intX].RichText.Mandatory = objNoteList[intX].RichText.Mandatory;
                    ReturnValue[intX].RichText.OptionListId = objNoteList[intX].RichText.OptionListId;
                    ReturnValue[intX].RichText.ResourceId = objNoteList[intX].RichText.ResourceId;
                    ReturnValue[intX].RichText.Modifiable = objNoteList[intX].RichText.Modifiable;
                    ReturnValue[intX].RichText.FieldLabel = objNoteList[intX].RichText.FieldLabel;
                    ReturnValue[intX].RichText.FieldName = objNoteList[intX].RichText.FieldName;
                    ReturnValue[intX].RichText.Tag = objNoteList[intX].RichText.Tag;
                    // Important has the shortest list: Value and the ten shared members, eleven in
                    // all. It has no bounds, character limits or user-key flags.
                    ReturnValue[intX].Important.Value = objNoteList[intX].Important.Value;
                    ReturnValue[intX].Important.Key = objNoteList[intX].Important.Key;
                    ReturnValue[intX].Important.OptionListDefined = objNoteList[intX].Important.OptionListDefined;
                    ReturnValue[intX].Important.OptionListExclusive = objNoteList[intX].Important.OptionListExclusive;
                    ReturnValue[intX].Important.Mandatory = objNoteList[intX].Important.Mandatory;
                    ReturnValue[intX].Important.OptionListId = objNoteList[intX].Important.OptionListId;
                    ReturnValue[intX].Important.ResourceId = objNoteList[intX].Important.ResourceId;
                    ReturnValue[intX].Important.Modifiable = objNoteList[intX].Important.Modifiable;
                    ReturnValue[intX].Important.FieldLabel = objNoteList[intX].Important.FieldLabel;
                    ReturnValue[intX].Important.FieldName = objNoteList[intX].Important.FieldName;
                    // Tag closes every field block here. Each block lists its own members first
                    // and the ten shared members last, ending in Tag.
                    ReturnValue[intX].Important.Tag = objNoteList[intX].Important.Tag;
                    // The last three lines copy members of the note itself rather than of one of
                    // its field objects. bTextOnly is copied as it stands, and nothing in this
                    // method compares it with Text or RichText.
                    ReturnValue[intX].bTextOnly = objNoteList[intX].bTextOnly;
                    // OwnerAddressBook is assigned directly, in the same way as Tag. If it holds
                    // an object of a reference type, the result and the source share that object
                    // after this line.
                    ReturnValue[intX].OwnerAddressBook = objNoteList[intX].OwnerAddressBook;
                    // The note's own Key is set last, after all of its field objects have been
                    // filled. It is copied independently of the per-field Key members above.
                    ReturnValue[intX].Key = objNoteList[intX].Key;
                }
            }

        }
        // End Try
        catch (MxException eLocalException)
        {
            // Only MxException is caught. Any other exception, such as a NullReferenceException
            // from a null field object during the copy, leaves the web method, and neither the
            // bool nor errMsg reaches the caller. If this catch runs during the loop, ReturnValue
            // keeps the array built so far. Slots already done are filled, the slot being copied
            // holds a partly filled note, and later slots stay null.
            bReturnValue = false;
            // A new ErrorMessage replaces the null set at the start, so a false return always
            // comes with a non-null errMsg.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage.
            // Nothing else about the exception, such as its type or stack trace, is passed back to
            // the caller.
            errMsg.Detail = eLocalException.ErrorDetail;
            errMsg.Message = eLocalException.ErrorMessage;
        }
        // End Catch
        return bReturnValue;
    }
}
