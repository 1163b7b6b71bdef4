/*
 * Exposes one SOAP web method that reads the notes attached to an opportunity and returns them as
 * web-service proxy objects. Control runs in a fixed order: get the address book master, sign in
 * through CreateOpportunityAccess with the caller's login string, switch off field-label
 * population, read the note list by key, then copy every entry into a new proxy array of the same
 * length. Each entry goes through one of three branches, chosen by the entry itself: null, exactly
 * a DefaultNote, or any other note. An MxException from the library stops the work and becomes a
 * false result plus an ErrorMessage, while the proxy array reaches the caller through the ref
 * parameter.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Security;
using System.Security.Authentication;
using Microsoft.Win32;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Signs in with the login string, reads every note on one opportunity and returns them as
    /// web-service proxy copies in ReturnValue. It returns true with errMsg left null on success.
    /// If the CRM library throws an MxException, it returns false with errMsg filled in. Any other
    /// exception is not caught here and reaches ASMX, which reports it to the client as a SOAP
    /// fault rather than as false.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadNoteList(string sLoginString, string sOpportunityKey, ref Note[] ReturnValue, out ErrorMessage errMsg) {
        // The outcome flag is kept in a local rather than returned from inside the try, so both
        // the success path and the catch path leave through the single return at the bottom.
        // Nothing in the copying loop changes it, and only the MxException handler sets it to
        // false. For example, a list of three notes copied with no exception gives true, and a
        // login that throws MxException gives false.
        bool result = true;
        // As an out parameter, errMsg must be definitely assigned on every path that returns
        // normally. Setting it before the try covers the success path, where the catch never runs.
        // A caller that reads errMsg after a true result therefore sees null, and only the catch
        // replaces it with an object.
        errMsg = null;
        try {
            //Login
            AddressBookMaster MyABMaster = GetAddressBookMaster();
            // Login happens here with the caller's string. A login failure reported as MxException
            // ends in the catch, before ReturnValue is touched.
            OpportunityAccess MyOpportunityAccess = MyABMaster.CreateOpportunityAccess(sLoginString);
            //Begin code here...
            MyOpportunityAccess.PopulateFieldLabels = false;
            // ReadNoteList runs after PopulateFieldLabels has been set to false on the same access
            // object, so the FieldLabel members copied below carry whatever the read supplies
            // under that setting. The key is handed on exactly as the caller sent it, and this
            // method does no checking of its own, so any rejection must come from the library. The
            // NoteList that comes back gives both the array length and the source of every copied
            // member.
            NoteList sOpportunity = MyOpportunityAccess.ReadNoteList(sOpportunityKey);
            // The array is sized from Count before any copying, so an opportunity with no notes
            // returns an empty array, not null. If an MxException is thrown during the loop, the
            // caller's ReturnValue is already replaced by this partly filled array while the
            // method returns false. If it is thrown before this line, ReturnValue is left as the
            // caller sent it.
            ReturnValue = new Note[sOpportunity.Count];
            //Cycle through the notes to transform the Data.Note objects to proxy Note objects
            for (int sNoteCtr = 0; sNoteCtr < sOpportunity.Count; ++sNoteCtr) {
                // The null test must come before the type test, because calling GetType on a null
                // entry would throw NullReferenceException, which the MxException handler does not
                // catch. The loop bound and the array length both come from the same Count, so
                // every index read here also exists in ReturnValue. The list is reached through
                // its indexer on every use rather than held in a local, so each copy line reads
                // the entry again at the same index.
                if (sOpportunity[sNoteCtr] == null) {
                    // A null entry stays null in the output, so position i in ReturnValue always
                    // matches position i in the list that was read.
                    ReturnValue[sNoteCtr] = null;
                } else if (sOpportunity[sNoteCtr].GetType() == typeof(Valraria.Data.DefaultNote)) {
                    // The test compares exact runtime types, so only a note whose type is exactly
                    // Valraria.Data.DefaultNote takes this branch. A subclass of DefaultNote
                    // fails the test and goes to the plain Note branch, which keeps only the base
                    // Note fields. Every cast in this branch is therefore known to succeed.
                    ReturnValue[sNoteCtr] = new DefaultNote();
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.MaximumValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.MinimumValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).RecordId.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RecordId.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Owner.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Owner.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).ReadAccess.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).ReadAccess.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.MaximumValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.MaximumValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.MinimumValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.MinimumValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Type.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Type.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).TypeName.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).TypeName.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.NullPossible = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.NullPossible;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.TimeValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.TimeValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.DateValue = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.DateValue;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).DateTime.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).DateTime.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Creator.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Creator.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Category.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Category.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Text.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Text.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.MustBeUserOrGroupKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.MustBeUserOrGroupKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.MustBeUserKey = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.MustBeUserKey;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.MaximumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.MaximumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.MinimumCharacters = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.MinimumCharacters;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).RichText.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).RichText.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.Value = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.Value;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.Key;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.OptionListDefined = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.OptionListDefined;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.OptionListExclusive = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.OptionListExclusive;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.Mandatory = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.Mandatory;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.OptionListId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.OptionListId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.ResourceId = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.ResourceId;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.Modifiable = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.Modifiable;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.FieldLabel = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.FieldLabel;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.FieldName = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.FieldName;
                    (ReturnValue[sNoteCtr] as DefaultNote).Important.Tag = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Important.Tag;
                    (ReturnValue[sNoteCtr] as DefaultNote).bTextOnly = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).bTextOnly;
                    (ReturnValue[sNoteCtr] as DefaultNote).OwnerAddressBook = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).OwnerAddressBook;
                    (ReturnValue[sNoteCtr] as DefaultNote).Key = (sOpportunity[sNoteCtr] as Valraria.Data.DefaultNote).Key;
                } else {
                    // This branch takes every non-null note that is not exactly a DefaultNote. It
                    // builds a base Note proxy with the shared fields only.
                    ReturnValue[sNoteCtr] = new Note();
                    // Each member is copied one at a time onto subobjects that must already exist
                    // after new Note(). If the proxy constructor leaves any of them null, the
                    // write throws NullReferenceException. That exception is not an MxException,
                    // so it escapes the catch.
                    ReturnValue[sNoteCtr].RecordId.Value = sOpportunity[sNoteCtr].RecordId.Value;
                    // The new proxy is stored in the array before any member is set, so if copying
                    // stops partway the entry is present but only partly filled. RecordId is one
                    // of the two groups, with Type, that carries a numeric range, and Value,
                    // MaximumValue and MinimumValue travel as three separate members. They are
                    // copied unchanged and not checked against each other, so a source with Value
                    // 7, MaximumValue 10 and MinimumValue 1 arrives on the client as exactly 7, 10
                    // and 1.
                    ReturnValue[sNoteCtr].RecordId.MaximumValue = sOpportunity[sNoteCtr].RecordId.MaximumValue;
                    // Both bounds are plain assignments, and this method makes no comparison
                    // between them. Whatever pair the source holds is the pair the client
                    // receives.
                    ReturnValue[sNoteCtr].RecordId.MinimumValue = sOpportunity[sNoteCtr].RecordId.MinimumValue;
                    // This Key belongs to the RecordId field and is a different member from the
                    // note-level Key copied at the end of the branch. Setting one leaves the other
                    // as it was, so both copies are needed.
                    ReturnValue[sNoteCtr].RecordId.Key = sOpportunity[sNoteCtr].RecordId.Key;
                    // OptionListDefined, OptionListExclusive and OptionListId form one set in
                    // every field group and are copied together, in the same order, in both
                    // branches. Dropping one of them would leave the client with the value the
                    // freshly constructed proxy held instead of the source value.
                    ReturnValue[sNoteCtr].RecordId.OptionListDefined = sOpportunity[sNoteCtr].RecordId.OptionListDefined;
                    // OptionListExclusive is copied even when OptionListDefined is false in the
                    // source. The copy never skips a member because of another member's value, so
                    // every group always sends its full set.
                    ReturnValue[sNoteCtr].RecordId.OptionListExclusive = sOpportunity[sNoteCtr].RecordId.OptionListExclusive;
                    // Mandatory is copied as a flag only. This method does not test whether a
                    // mandatory field actually has a value.
                    ReturnValue[sNoteCtr].RecordId.Mandatory = sOpportunity[sNoteCtr].RecordId.Mandatory;
                    // OptionListId travels with the two option-list flags, so the client sees the
                    // id and the flags from one and the same source field.
                    ReturnValue[sNoteCtr].RecordId.OptionListId = sOpportunity[sNoteCtr].RecordId.OptionListId;
                    // ResourceId is copied as it is. Nothing here resolves it or looks it up.
                    ReturnValue[sNoteCtr].RecordId.ResourceId = sOpportunity[sNoteCtr].RecordId.ResourceId;
                    // Modifiable is passed to the client as data. The copy writes every member
                    // regardless of this flag, because the writes go to the new proxy and not to
                    // the stored note.
                    ReturnValue[sNoteCtr].RecordId.Modifiable = sOpportunity[sNoteCtr].RecordId.Modifiable;
                    // This FieldLabel was read after the access object was told not to populate
                    // field labels, so it reflects that setting. This method never fills a label
                    // in itself.
                    ReturnValue[sNoteCtr].RecordId.FieldLabel = sOpportunity[sNoteCtr].RecordId.FieldLabel;
                    // FieldName and FieldLabel are separate members and both are copied from the
                    // same source group. Neither is set or adjusted by this method.
                    ReturnValue[sNoteCtr].RecordId.FieldName = sOpportunity[sNoteCtr].RecordId.FieldName;
                    // Tag is the last of the 13 RecordId members. Type, further down, copies the
                    // same 13.
                    ReturnValue[sNoteCtr].RecordId.Tag = sOpportunity[sNoteCtr].RecordId.Tag;
                    // Owner starts the text-like groups. Each of these copies 15 members: the two
                    // key rules, the two character limits, Value, and the ten members shared by
                    // every group (Key, the three option-list members, Mandatory, ResourceId,
                    // Modifiable, FieldLabel, FieldName and Tag). Owner, ReadAccess, TypeName,
                    // Creator, Category, Text and RichText all use this same set of 15.
                    ReturnValue[sNoteCtr].Owner.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].Owner.MustBeUserOrGroupKey;
                    // MustBeUserOrGroupKey and MustBeUserKey are copied as two separate flags.
                    // This method neither combines them nor checks Value against either one.
                    ReturnValue[sNoteCtr].Owner.MustBeUserKey = sOpportunity[sNoteCtr].Owner.MustBeUserKey;
                    // The character limits are copied before Value but have no effect on it here.
                    // A source Value of 12 characters with MaximumCharacters 10 still arrives with
                    // all 12 characters, with the limit of 10 beside it.
                    ReturnValue[sNoteCtr].Owner.MaximumCharacters = sOpportunity[sNoteCtr].Owner.MaximumCharacters;
                    // MinimumCharacters is copied independently of MaximumCharacters and the pair
                    // is not compared, so a source holding 0 and 255 arrives as 0 and 255.
                    ReturnValue[sNoteCtr].Owner.MinimumCharacters = sOpportunity[sNoteCtr].Owner.MinimumCharacters;
                    ReturnValue[sNoteCtr].Owner.Value = sOpportunity[sNoteCtr].Owner.Value;
                    // Value and Key are separate members on the proxy. Copying only one would
                    // leave the other at whatever the new proxy held when it was constructed.
                    ReturnValue[sNoteCtr].Owner.Key = sOpportunity[sNoteCtr].Owner.Key;
                    ReturnValue[sNoteCtr].Owner.OptionListDefined = sOpportunity[sNoteCtr].Owner.OptionListDefined;
                    ReturnValue[sNoteCtr].Owner.OptionListExclusive = sOpportunity[sNoteCtr].Owner.OptionListExclusive;
                    ReturnValue[sNoteCtr].Owner.Mandatory = sOpportunity[sNoteCtr].Owner.Mandatory;
                    // OptionListId follows Mandatory in every group's copy order. This matches the
                    // member order used in the DefaultNote branch, which keeps the two branches
                    // easy to compare line for line.
                    ReturnValue[sNoteCtr].Owner.OptionListId = sOpportunity[sNoteCtr].Owner.OptionListId;
                    ReturnValue[sNoteCtr].Owner.ResourceId = sOpportunity[sNoteCtr].Owner.ResourceId;
                    ReturnValue[sNoteCtr].Owner.Modifiable = sOpportunity[sNoteCtr].Owner.Modifiable;
                    ReturnValue[sNoteCtr].Owner.FieldLabel = sOpportunity[sNoteCtr].Owner.FieldLabel;
                    ReturnValue[sNoteCtr].Owner.FieldName = sOpportunity[sNoteCtr].Owner.FieldName;
                    ReturnValue[sNoteCtr].Owner.Tag = sOpportunity[sNoteCtr].Owner.Tag;
                    // ReadAccess repeats the Owner set of 15 members one for one. Keeping the two
                    // blocks alike makes a missing member easy to spot.
                    ReturnValue[sNoteCtr].ReadAccess.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].ReadAccess.MustBeUserOrGroupKey;
                    ReturnValue[sNoteCtr].ReadAccess.MustBeUserKey = sOpportunity[sNoteCtr].ReadAccess.MustBeUserKey;
                    // As with Owner, the ReadAccess character limits are copied before its Value
                    // and are not applied to it here.
                    ReturnValue[sNoteCtr].ReadAccess.MaximumCharacters = sOpportunity[sNoteCtr].ReadAccess.MaximumCharacters;
                    ReturnValue[sNoteCtr].ReadAccess.MinimumCharacters = sOpportunity[sNoteCtr].ReadAccess.MinimumCharacters;
                    ReturnValue[sNoteCtr].ReadAccess.Value = sOpportunity[sNoteCtr].ReadAccess.Value;
                    ReturnValue[sNoteCtr].ReadAccess.Key = sOpportunity[sNoteCtr].ReadAccess.Key;
                    ReturnValue[sNoteCtr].ReadAccess.OptionListDefined = sOpportunity[sNoteCtr].ReadAccess.OptionListDefined;
                    ReturnValue[sNoteCtr].ReadAccess.OptionListExclusive = sOpportunity[sNoteCtr].ReadAccess.OptionListExclusive;
                    // Mandatory on ReadAccess is copied as read. This method makes no field
                    // required or optional on its own.
                    ReturnValue[sNoteCtr].ReadAccess.Mandatory = sOpportunity[sNoteCtr].ReadAccess.Mandatory;
                    ReturnValue[sNoteCtr].ReadAccess.OptionListId = sOpportunity[sNoteCtr].ReadAccess.OptionListId;
                    ReturnValue[sNoteCtr].ReadAccess.ResourceId = sOpportunity[sNoteCtr].ReadAccess.ResourceId;
                    ReturnValue[sNoteCtr].ReadAccess.Modifiable = sOpportunity[sNoteCtr].ReadAccess.Modifiable;
                    ReturnValue[sNoteCtr].ReadAccess.FieldLabel = sOpportunity[sNoteCtr].ReadAccess.FieldLabel;
                    ReturnValue[sNoteCtr].ReadAccess.FieldName = sOpportunity[sNoteCtr].ReadAccess.FieldName;
                    // Once ReadAccess is done, this branch has copied 43 members: 13 for RecordId
                    // and 15 each for Owner and ReadAccess.
                    ReturnValue[sNoteCtr].ReadAccess.Tag = sOpportunity[sNoteCtr].ReadAccess.Tag;
                    // RecordId, Type and DateTime carry value ranges or date parts. The text-like
                    // fields carry character limits and user or group key rules instead, and
                    // Important has neither, so each group copies a different set of members.
                    ReturnValue[sNoteCtr].Type.Value = sOpportunity[sNoteCtr].Type.Value;
                    // Type uses the same 13-member numeric set as RecordId, including its own
                    // MaximumValue and MinimumValue, copied unchanged.
                    ReturnValue[sNoteCtr].Type.MaximumValue = sOpportunity[sNoteCtr].Type.MaximumValue;
                    // Type's bounds are read from Type and not from RecordId, even though the two
                    // groups share member names. Each group reads its own subobject on the source
                    // note.
                    ReturnValue[sNoteCtr].Type.MinimumValue = sOpportunity[sNoteCtr].Type.MinimumValue;
                    ReturnValue[sNoteCtr].Type.Key = sOpportunity[sNoteCtr].Type.Key;
                    ReturnValue[sNoteCtr].Type.OptionListDefined = sOpportunity[sNoteCtr].Type.OptionListDefined;
                    ReturnValue[sNoteCtr].Type.OptionListExclusive = sOpportunity[sNoteCtr].Type.OptionListExclusive;
                    ReturnValue[sNoteCtr].Type.Mandatory = sOpportunity[sNoteCtr].Type.Mandatory;
                    ReturnValue[sNoteCtr].Type.OptionListId = sOpportunity[sNoteCtr].Type.OptionListId;
                    ReturnValue[sNoteCtr].Type.ResourceId = sOpportunity[sNoteCtr].Type.ResourceId;
                    ReturnValue[sNoteCtr].Type.Modifiable = sOpportunity[sNoteCtr].Type.Modifiable;
                    ReturnValue[sNoteCtr].Type.FieldLabel = sOpportunity[sNoteCtr].Type.FieldLabel;
                    ReturnValue[sNoteCtr].Type.FieldName = sOpportunity[sNoteCtr].Type.FieldName;
                    ReturnValue[sNoteCtr].Type.Tag = sOpportunity[sNoteCtr].Type.Tag;
                    // TypeName is copied on its own as a text-like group of 15 and is not derived
                    // from Type. Nothing here checks that the two agree, so the client gets
                    // whatever pair the source held.
                    ReturnValue[sNoteCtr].TypeName.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].TypeName.MustBeUserOrGroupKey;
                    ReturnValue[sNoteCtr].TypeName.MustBeUserKey = sOpportunity[sNoteCtr].TypeName.MustBeUserKey;
                    // TypeName's MaximumCharacters and MinimumCharacters belong to this group.
                    // They are separate members from the MaximumValue and MinimumValue of Type
                    // just above.
                    ReturnValue[sNoteCtr].TypeName.MaximumCharacters = sOpportunity[sNoteCtr].TypeName.MaximumCharacters;
                    ReturnValue[sNoteCtr].TypeName.MinimumCharacters = sOpportunity[sNoteCtr].TypeName.MinimumCharacters;
                    ReturnValue[sNoteCtr].TypeName.Value = sOpportunity[sNoteCtr].TypeName.Value;
                    ReturnValue[sNoteCtr].TypeName.Key = sOpportunity[sNoteCtr].TypeName.Key;
                    ReturnValue[sNoteCtr].TypeName.OptionListDefined = sOpportunity[sNoteCtr].TypeName.OptionListDefined;
                    ReturnValue[sNoteCtr].TypeName.OptionListExclusive = sOpportunity[sNoteCtr].TypeName.OptionListExclusive;
                    ReturnValue[sNoteCtr].TypeName.Mandatory = sOpportunity[sNoteCtr].TypeName.Mandatory;
                    ReturnValue[sNoteCtr].TypeName.OptionListId = sOpportunity[sNoteCtr].TypeName.OptionListId;
                    ReturnValue[sNoteCtr].TypeName.ResourceId = sOpportunity[sNoteCtr].TypeName.ResourceId;
                    ReturnValue[sNoteCtr].TypeName.Modifiable = sOpportunity[sNoteCtr].TypeName.Modifiable;
                    ReturnValue[sNoteCtr].TypeName.FieldLabel = sOpportunity[sNoteCtr].TypeName.FieldLabel;
                    ReturnValue[sNoteCtr].TypeName.FieldName = sOpportunity[sNoteCtr].TypeName.FieldName;
                    // After TypeName, the running count is 71 members: the 43 above, plus 13 for
                    // Type and 15 for TypeName.
                    ReturnValue[sNoteCtr].TypeName.Tag = sOpportunity[sNoteCtr].TypeName.Tag;
                    // NullPossible, TimeValue, DateValue and Value are all copied from the source.
                    // Keep this order if the proxy setters depend on one another.
                    ReturnValue[sNoteCtr].DateTime.NullPossible = sOpportunity[sNoteCtr].DateTime.NullPossible;
                    // TimeValue and DateValue are copied as separate members alongside Value. This
                    // method derives none of the three from another, so all of them arrive exactly
                    // as the source held them.
                    ReturnValue[sNoteCtr].DateTime.TimeValue = sOpportunity[sNoteCtr].DateTime.TimeValue;
                    // DateValue is copied right after TimeValue. The two stay as separate members
                    // on the proxy and are never merged into Value here.
                    ReturnValue[sNoteCtr].DateTime.DateValue = sOpportunity[sNoteCtr].DateTime.DateValue;
                    // Value is the last of the four date members read from the source note. The
                    // patterns that follow are not read from the note at all.
                    ReturnValue[sNoteCtr].DateTime.Value = sOpportunity[sNoteCtr].DateTime.Value;
                    // The three patterns come from the MxDateTime type itself, not from the source
                    // note, so every returned note carries the same patterns. The same is done in
                    // the DefaultNote branch, and the two branches should stay in step.
                    ReturnValue[sNoteCtr].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[sNoteCtr].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    // Because the three patterns are static, every returned note gets the same
                    // MxDateTimePattern text. Two notes from one call can differ in Value but
                    // never in their patterns.
                    ReturnValue[sNoteCtr].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // From Key onward, DateTime copies the same ten shared members as every other
                    // group. That gives DateTime 17 members in all: four date members, three
                    // patterns and these ten.
                    ReturnValue[sNoteCtr].DateTime.Key = sOpportunity[sNoteCtr].DateTime.Key;
                    // The DateTime option-list members are copied like those of the other groups,
                    // so a date field keeps its flags and id on the client.
                    ReturnValue[sNoteCtr].DateTime.OptionListDefined = sOpportunity[sNoteCtr].DateTime.OptionListDefined;
                    ReturnValue[sNoteCtr].DateTime.OptionListExclusive = sOpportunity[sNoteCtr].DateTime.OptionListExclusive;
                    ReturnValue[sNoteCtr].DateTime.Mandatory = sOpportunity[sNoteCtr].DateTime.Mandatory;
                    ReturnValue[sNoteCtr].DateTime.OptionListId = sOpportunity[sNoteCtr].DateTime.OptionListId;
                    ReturnValue[sNoteCtr].DateTime.ResourceId = sOpportunity[sNoteCtr].DateTime.ResourceId;
                    // Modifiable for DateTime is copied as read. It does not stop any of the date
                    // members above from being written to the proxy.
                    ReturnValue[sNoteCtr].DateTime.Modifiable = sOpportunity[sNoteCtr].DateTime.Modifiable;
                    ReturnValue[sNoteCtr].DateTime.FieldLabel = sOpportunity[sNoteCtr].DateTime.FieldLabel;
                    ReturnValue[sNoteCtr].DateTime.FieldName = sOpportunity[sNoteCtr].DateTime.FieldName;
                    // DateTime ends here, and the running count is 88 members.
                    ReturnValue[sNoteCtr].DateTime.Tag = sOpportunity[sNoteCtr].DateTime.Tag;
                    // Creator, Category, Text and RichText follow as four more text-like groups of
                    // 15 members each, copied in the same member order as Owner.
                    ReturnValue[sNoteCtr].Creator.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].Creator.MustBeUserOrGroupKey;
                    // Creator's key rules are copied as flags. Nothing here looks the creator up
                    // or checks its Value against a user or group.
                    ReturnValue[sNoteCtr].Creator.MustBeUserKey = sOpportunity[sNoteCtr].Creator.MustBeUserKey;
                    ReturnValue[sNoteCtr].Creator.MaximumCharacters = sOpportunity[sNoteCtr].Creator.MaximumCharacters;
                    ReturnValue[sNoteCtr].Creator.MinimumCharacters = sOpportunity[sNoteCtr].Creator.MinimumCharacters;
                    ReturnValue[sNoteCtr].Creator.Value = sOpportunity[sNoteCtr].Creator.Value;
                    ReturnValue[sNoteCtr].Creator.Key = sOpportunity[sNoteCtr].Creator.Key;
                    ReturnValue[sNoteCtr].Creator.OptionListDefined = sOpportunity[sNoteCtr].Creator.OptionListDefined;
                    ReturnValue[sNoteCtr].Creator.OptionListExclusive = sOpportunity[sNoteCtr].Creator.OptionListExclusive;
                    ReturnValue[sNoteCtr].Creator.Mandatory = sOpportunity[sNoteCtr].Creator.Mandatory;
                    ReturnValue[sNoteCtr].Creator.OptionListId = sOpportunity[sNoteCtr].Creator.OptionListId;
                    ReturnValue[sNoteCtr].Creator.ResourceId = sOpportunity[sNoteCtr].Creator.ResourceId;
                    ReturnValue[sNoteCtr].Creator.Modifiable = sOpportunity[sNoteCtr].Creator.Modifiable;
                    ReturnValue[sNoteCtr].Creator.FieldLabel = sOpportunity[sNoteCtr].Creator.FieldLabel;
                    ReturnValue[sNoteCtr].Creator.FieldName = sOpportunity[sNoteCtr].Creator.FieldName;
                    ReturnValue[sNoteCtr].Creator.Tag = sOpportunity[sNoteCtr].Creator.Tag;
                    ReturnValue[sNoteCtr].Category.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].Category.MustBeUserOrGroupKey;
                    ReturnValue[sNoteCtr].Category.MustBeUserKey = sOpportunity[sNoteCtr].Category.MustBeUserKey;
                    ReturnValue[sNoteCtr].Category.MaximumCharacters = sOpportunity[sNoteCtr].Category.MaximumCharacters;
                    ReturnValue[sNoteCtr].Category.MinimumCharacters = sOpportunity[sNoteCtr].Category.MinimumCharacters;
                    // Category.Value is copied as read and is not compared with Category's
                    // OptionListId or option-list flags.
                    ReturnValue[sNoteCtr].Category.Value = sOpportunity[sNoteCtr].Category.Value;
                    ReturnValue[sNoteCtr].Category.Key = sOpportunity[sNoteCtr].Category.Key;
                    ReturnValue[sNoteCtr].Category.OptionListDefined = sOpportunity[sNoteCtr].Category.OptionListDefined;
                    ReturnValue[sNoteCtr].Category.OptionListExclusive = sOpportunity[sNoteCtr].Category.OptionListExclusive;
                    ReturnValue[sNoteCtr].Category.Mandatory = sOpportunity[sNoteCtr].Category.Mandatory;
                    ReturnValue[sNoteCtr].Category.OptionListId = sOpportunity[sNoteCtr].Category.OptionListId;
                    ReturnValue[sNoteCtr].Category.ResourceId = sOpportunity[sNoteCtr].Category.ResourceId;
                    ReturnValue[sNoteCtr].Category.Modifiable = sOpportunity[sNoteCtr].Category.Modifiable;
                    ReturnValue[sNoteCtr].Category.FieldLabel = sOpportunity[sNoteCtr].Category.FieldLabel;
                    ReturnValue[sNoteCtr].Category.FieldName = sOpportunity[sNoteCtr].Category.FieldName;
                    ReturnValue[sNoteCtr].Category.Tag = sOpportunity[sNoteCtr].Category.Tag;
                    // Text and RichText are two separate groups, each copied in full. Neither is
                    // produced from the other here, and bTextOnly at the end of the branch is
                    // copied as its own flag rather than worked out from them.
                    ReturnValue[sNoteCtr].Text.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].Text.MustBeUserOrGroupKey;
                    ReturnValue[sNoteCtr].Text.MustBeUserKey = sOpportunity[sNoteCtr].Text.MustBeUserKey;
                    // Text's character limits are copied but not applied, so a long Text.Value is
                    // returned uncut, with the limits alongside it.
                    ReturnValue[sNoteCtr].Text.MaximumCharacters = sOpportunity[sNoteCtr].Text.MaximumCharacters;
                    ReturnValue[sNoteCtr].Text.MinimumCharacters = sOpportunity[sNoteCtr].Text.MinimumCharacters;
                    // Text.Value is copied in one assignment. The loop does no splitting, trimming
                    // or encoding of it.
                    ReturnValue[sNoteCtr].Text.Value = sOpportunity[sNoteCtr].Text.Value;
                    ReturnValue[sNoteCtr].Text.Key = sOpportunity[sNoteCtr].Text.Key;
                    ReturnValue[sNoteCtr].Text.OptionListDefined = sOpportunity[sNoteCtr].Text.OptionListDefined;
                    ReturnValue[sNoteCtr].Text.OptionListExclusive = sOpportunity[sNoteCtr].Text.OptionListExclusive;
                    ReturnValue[sNoteCtr].Text.Mandatory = sOpportunity[sNoteCtr].Text.Mandatory;
                    ReturnValue[sNoteCtr].Text.OptionListId = sOpportunity[sNoteCtr].Text.OptionListId;
                    ReturnValue[sNoteCtr].Text.ResourceId = sOpportunity[sNoteCtr].Text.ResourceId;
                    ReturnValue[sNoteCtr].Text.Modifiable = sOpportunity[sNoteCtr].Text.Modifiable;
                    ReturnValue[sNoteCtr].Text.FieldLabel = sOpportunity[sNoteCtr].Text.FieldLabel;
                    ReturnValue[sNoteCtr].Text.FieldName = sOpportunity[sNoteCtr].Text.FieldName;
                    ReturnValue[sNoteCtr].Text.Tag = sOpportunity[sNoteCtr].Text.Tag;
                    // RichText is the last text-like group. After it, the running count is 148
                    // members.
                    ReturnValue[sNoteCtr].RichText.MustBeUserOrGroupKey = sOpportunity[sNoteCtr].RichText.MustBeUserOrGroupKey;
                    // RichText keeps its own key rules and limits, copied separately from those of
                    // Text, so the two groups can carry different values.
                    ReturnValue[sNoteCtr].RichText.MustBeUserKey = sOpportunity[sNoteCtr].RichText.MustBeUserKey;
                    ReturnValue[sNoteCtr].RichText.MaximumCharacters = sOpportunity[sNoteCtr].RichText.MaximumCharacters;
                    ReturnValue[sNoteCtr].RichText.MinimumCharacters = sOpportunity[sNoteCtr].RichText.MinimumCharacters;
                    // RichText.Value is copied in one assignment, just like Text.Value, with no
                    // conversion between the two.
                    ReturnValue[sNoteCtr].RichText.Value = sOpportunity[sNoteCtr].RichText.Value;
                    ReturnValue[sNoteCtr].RichText.Key = sOpportunity[sNoteCtr].RichText.Key;
                    ReturnValue[sNoteCtr].RichText.OptionListDefined = sOpportunity[sNoteCtr].RichText.OptionListDefined;
                    ReturnValue[sNoteCtr].RichText.OptionListExclusive = sOpportunity[sNoteCtr].RichText.OptionListExclusive;
                    ReturnValue[sNoteCtr].RichText.Mandatory = sOpportunity[sNoteCtr].RichText.Mandatory;
                    ReturnValue[sNoteCtr].RichText.OptionListId = sOpportunity[sNoteCtr].RichText.OptionListId;
                    ReturnValue[sNoteCtr].RichText.ResourceId = sOpportunity[sNoteCtr].RichText.ResourceId;
                    ReturnValue[sNoteCtr].RichText.Modifiable = sOpportunity[sNoteCtr].RichText.Modifiable;
                    ReturnValue[sNoteCtr].RichText.FieldLabel = sOpportunity[sNoteCtr].RichText.FieldLabel;
                    ReturnValue[sNoteCtr].RichText.FieldName = sOpportunity[sNoteCtr].RichText.FieldName;
                    ReturnValue[sNoteCtr].RichText.Tag = sOpportunity[sNoteCtr].RichText.Tag;
                    // Important is the smallest group, with 11 members: Value plus the ten shared
                    // members, and no range, character limits or key rules. After it, the running
                    // count is 159.
                    ReturnValue[sNoteCtr].Important.Value = sOpportunity[sNoteCtr].Important.Value;
                    // Important.Key is this group's own member and is copied like the Key of every
                    // other group, separately from the note-level Key.
                    ReturnValue[sNoteCtr].Important.Key = sOpportunity[sNoteCtr].Important.Key;
                    ReturnValue[sNoteCtr].Important.OptionListDefined = sOpportunity[sNoteCtr].Important.OptionListDefined;
                    ReturnValue[sNoteCtr].Important.OptionListExclusive = sOpportunity[sNoteCtr].Important.OptionListExclusive;
                    ReturnValue[sNoteCtr].Important.Mandatory = sOpportunity[sNoteCtr].Important.Mandatory;
                    ReturnValue[sNoteCtr].Important.OptionListId = sOpportunity[sNoteCtr].Important.OptionListId;
                    ReturnValue[sNoteCtr].Important.ResourceId = sOpportunity[sNoteCtr].Important.ResourceId;
                    ReturnValue[sNoteCtr].Important.Modifiable = sOpportunity[sNoteCtr].Important.Modifiable;
                    ReturnValue[sNoteCtr].Important.FieldLabel = sOpportunity[sNoteCtr].Important.FieldLabel;
                    ReturnValue[sNoteCtr].Important.FieldName = sOpportunity[sNoteCtr].Important.FieldName;
                    ReturnValue[sNoteCtr].Important.Tag = sOpportunity[sNoteCtr].Important.Tag;
                    // These note-level members sit outside the field groups and must be copied as
                    // well, or the client loses the note's own key and address book.
                    ReturnValue[sNoteCtr].bTextOnly = sOpportunity[sNoteCtr].bTextOnly;
                    // OwnerAddressBook belongs to the note itself, not to any field group, and is
                    // copied as read from the source note.
                    ReturnValue[sNoteCtr].OwnerAddressBook = sOpportunity[sNoteCtr].OwnerAddressBook;
                    // Key is the last of the 162 members copied for each note, the same 162 as in
                    // the DefaultNote branch. The two branches differ only in which proxy type is
                    // created, so a member added to the proxy has to be copied in both branches to
                    // keep them consistent.
                    ReturnValue[sNoteCtr].Key = sOpportunity[sNoteCtr].Key;
                }
            }
        } catch (MxException MaxException) {
            // A failure result always comes with a new ErrorMessage holding the CRM's detail and
            // message text.
            result = false;
            // The ErrorMessage object is created only here, so a non-null errMsg on return always
            // means this handler ran and result is false.
            errMsg = new ErrorMessage();
            // ErrorDetail goes to Detail and ErrorMessage goes to Message. Each is copied
            // unchanged, with no formatting or combining in this method.
            errMsg.Detail = MaxException.ErrorDetail;
            // ReturnValue is not cleared or reset in this handler, so a caller must check the bool
            // result before relying on the array's contents.
            errMsg.Message = MaxException.ErrorMessage;
        }

        // The result stays true unless the catch ran.
        return result;
    }
}
