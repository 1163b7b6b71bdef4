/*
 * Serves four operations through web methods with one skeleton: case documents, the current fiscal
 * month, team-member removal and group rights. Each call builds its own access object from the
 * master that GetAddressBookMaster returns, turns PopulateFieldLabels off, and hands results back
 * through ref parameters. The two list readers walk the library list by index and fill an output
 * array of the same length and order, so entry i always matches item i. Only MxException becomes a
 * false result; any other exception leaves the web method, where ASP.NET reports it as a SOAP
 * fault. Nothing is kept in fields between calls.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using Valraria.Data;

/// <summary>
/// Web service wrapper over the Valraria.Data library. Every method follows the same pattern: take
/// a login string, open an access object for that login, call one library method, and copy the
/// result into the service's own types. It returns true on success, or false with errMsg filled
/// from an MxException.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns every document the library holds for one case key, with each field's value and its
    /// metadata. ReturnValue is ref, so its contents travel both ways over SOAP. It is replaced
    /// only once the library read has returned. If ReadDocumentList throws an MxException, the
    /// caller gets back the array it sent.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadDocumentList(string sLoginString, string sCSCaseKey, ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // result starts true and is cleared only in the MxException handler. A normal pass through
        // the try block reports success even when the case has no documents.
        bool result = true;

        // As an out parameter, errMsg must be assigned on every path before return. Null here is
        // what a successful call sends back.
        errMsg = null;
        // Only MxException is caught below. A null reference or other runtime error raised in this
        // block is not turned into a false result.
        try
        {
            Valraria.Data.AddressBookMaster ABM;
            // The master is needed first, because the access object can only be created from it.
            ABM = GetAddressBookMaster();
            Valraria.Data.CSCaseAccess mxACS;
            // The access object is bound to sLoginString here; the later read receives only the
            // case key, so the login decides which access object serves the case key.
            mxACS = ABM.CreateCSCaseAccess(sLoginString);
            // Set before the read so the setting is in force when the list is built. The
            // FieldLabel values copied below come from a read made with this flag off.
            mxACS.PopulateFieldLabels = false;
            Valraria.Data.DocumentList mxopcoDateTime;
            // All documents for sCSCaseKey are fetched in this one call, before any output exists.
            // An MxException here leaves ReturnValue exactly as the caller passed it.
            mxopcoDateTime = mxACS.ReadDocumentList(sCSCaseKey);
            // The output array is sized to the list's Count. For an empty list the caller gets a
            // zero-length array, not null, and the loop body never runs. From here on ReturnValue
            // already refers to the new array, even if a later step throws.
            ReturnValue = new Document[mxopcoDateTime.Count];
            // DateIndex indexes both collections in step. A list of 3 documents fills
            // ReturnValue[0], [1] and [2] from items 0, 1 and 2, with nothing reordered or
            // filtered.
            for (System.Int32 DateIndex=0; DateIndex < mxopcoDateTime.Count; DateIndex++)
            {
                // The assignments below write into field objects such as RecordId and Owner
                // without creating them. Document's constructor must therefore provide those
                // objects, or a NullReferenceException would escape the MxException handler.
                ReturnValue[DateIndex] = new Document();
                // RecordId uses the bounded-value shape of Value, MaximumValue and MinimumValue,
                // which IsANote, DocumentBytes and Type share. The rest of each group copies the
                // metadata common to every field: Key, the two option list flags, OptionListId,
                // Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                ReturnValue[DateIndex].RecordId.Value = mxopcoDateTime[DateIndex].RecordId.Value;
                ReturnValue[DateIndex].RecordId.MaximumValue = mxopcoDateTime[DateIndex].RecordId.MaximumValue;
                ReturnValue[DateIndex].RecordId.MinimumValue = mxopcoDateTime[DateIndex].RecordId.MinimumValue;
                ReturnValue[DateIndex].RecordId.Key = mxopcoDateTime[DateIndex].RecordId.Key;
                ReturnValue[DateIndex].RecordId.OptionListDefined = mxopcoDateTime[DateIndex].RecordId.OptionListDefined;
                ReturnValue[DateIndex].RecordId.OptionListExclusive = mxopcoDateTime[DateIndex].RecordId.OptionListExclusive;
                ReturnValue[DateIndex].RecordId.Mandatory = mxopcoDateTime[DateIndex].RecordId.Mandatory;
                ReturnValue[DateIndex].RecordId.OptionListId = mxopcoDateTime[DateIndex].RecordId.OptionListId;
                ReturnValue[DateIndex].RecordId.ResourceId = mxopcoDateTime[DateIndex].RecordId.ResourceId;
                ReturnValue[DateIndex].RecordId.Modifiable = mxopcoDateTime[DateIndex].RecordId.Modifiable;
                ReturnValue[DateIndex].RecordId.FieldLabel = mxopcoDateTime[DateIndex].RecordId.FieldLabel;
                ReturnValue[DateIndex].RecordId.FieldName = mxopcoDateTime[DateIndex].RecordId.FieldName;
                ReturnValue[DateIndex].RecordId.Tag = mxopcoDateTime[DateIndex].RecordId.Tag;
                // Owner uses the text shape: the MustBeUserOrGroupKey and MustBeUserKey
                // constraints, then the MaximumCharacters and MinimumCharacters limits, then
                // Value. Description, Creator, NoteText, LongDescription, Category and TypeName
                // repeat this sequence.
                ReturnValue[DateIndex].Owner.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].Owner.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].Owner.MustBeUserKey = mxopcoDateTime[DateIndex].Owner.MustBeUserKey;
                ReturnValue[DateIndex].Owner.MaximumCharacters = mxopcoDateTime[DateIndex].Owner.MaximumCharacters;
                ReturnValue[DateIndex].Owner.MinimumCharacters = mxopcoDateTime[DateIndex].Owner.MinimumCharacters;
                ReturnValue[DateIndex].Owner.Value = mxopcoDateTime[DateIndex].Owner.Value;
                ReturnValue[DateIndex].Owner.Key = mxopcoDateTime[DateIndex].Owner.Key;
                ReturnValue[DateIndex].Owner.OptionListDefined = mxopcoDateTime[DateIndex].Owner.OptionListDefined;
                ReturnValue[DateIndex].Owner.OptionListExclusive = mxopcoDateTime[DateIndex].Owner.OptionListExclusive;
                ReturnValue[DateIndex].Owner.Mandatory = mxopcoDateTime[DateIndex].Owner.Mandatory;
                ReturnValue[DateIndex].Owner.OptionListId = mxopcoDateTime[DateIndex].Owner.OptionListId;
                ReturnValue[DateIndex].Owner.ResourceId = mxopcoDateTime[DateIndex].Owner.ResourceId;
                ReturnValue[DateIndex].Owner.Modifiable = mxopcoDateTime[DateIndex].Owner.Modifiable;
                ReturnValue[DateIndex].Owner.FieldLabel = mxopcoDateTime[DateIndex].Owner.FieldLabel;
                ReturnValue[DateIndex].Owner.FieldName = mxopcoDateTime[DateIndex].Owner.FieldName;
                ReturnValue[DateIndex].Owner.Tag = mxopcoDateTime[DateIndex].Owner.Tag;
                // Description copies the same text-field attributes as Owner; only the source and
                // target member change.
                ReturnValue[DateIndex].Description.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].Description.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].Description.MustBeUserKey = mxopcoDateTime[DateIndex].Description.MustBeUserKey;
                ReturnValue[DateIndex].Description.MaximumCharacters = mxopcoDateTime[DateIndex].Description.MaximumCharacters;
                ReturnValue[DateIndex].Description.MinimumCharacters = mxopcoDateTime[DateIndex].Description.MinimumCharacters;
                ReturnValue[DateIndex].Description.Value = mxopcoDateTime[DateIndex].Description.Value;
                ReturnValue[DateIndex].Description.Key = mxopcoDateTime[DateIndex].Description.Key;
                ReturnValue[DateIndex].Description.OptionListDefined = mxopcoDateTime[DateIndex].Description.OptionListDefined;
                ReturnValue[DateIndex].Description.OptionListExclusive = mxopcoDateTime[DateIndex].Description.OptionListExclusive;
                ReturnValue[DateIndex].Description.Mandatory = mxopcoDateTime[DateIndex].Description.Mandatory;
                ReturnValue[DateIndex].Description.OptionListId = mxopcoDateTime[DateIndex].Description.OptionListId;
                ReturnValue[DateIndex].Description.ResourceId = mxopcoDateTime[DateIndex].Description.ResourceId;
                ReturnValue[DateIndex].Description.Modifiable = mxopcoDateTime[DateIndex].Description.Modifiable;
                ReturnValue[DateIndex].Description.FieldLabel = mxopcoDateTime[DateIndex].Description.FieldLabel;
                ReturnValue[DateIndex].Description.FieldName = mxopcoDateTime[DateIndex].Description.FieldName;
                ReturnValue[DateIndex].Description.Tag = mxopcoDateTime[DateIndex].Description.Tag;
                // DateTime has its own shape: NullPossible, then TimeValue and DateValue, then the
                // combined Value. All four are copied as they stand, and Value is not rebuilt from
                // the date and time parts.
                ReturnValue[DateIndex].DateTime.NullPossible = mxopcoDateTime[DateIndex].DateTime.NullPossible;
                ReturnValue[DateIndex].DateTime.TimeValue = mxopcoDateTime[DateIndex].DateTime.TimeValue;
                ReturnValue[DateIndex].DateTime.DateValue = mxopcoDateTime[DateIndex].DateTime.DateValue;
                ReturnValue[DateIndex].DateTime.Value = mxopcoDateTime[DateIndex].DateTime.Value;
                // The three patterns are read from static members of Valraria.Data.MxDateTime, not
                // from this item. Every Document in one result therefore carries the same pattern
                // values.
                ReturnValue[DateIndex].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[DateIndex].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[DateIndex].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[DateIndex].DateTime.Key = mxopcoDateTime[DateIndex].DateTime.Key;
                ReturnValue[DateIndex].DateTime.OptionListDefined = mxopcoDateTime[DateIndex].DateTime.OptionListDefined;
                ReturnValue[DateIndex].DateTime.OptionListExclusive = mxopcoDateTime[DateIndex].DateTime.OptionListExclusive;
                ReturnValue[DateIndex].DateTime.Mandatory = mxopcoDateTime[DateIndex].DateTime.Mandatory;
                ReturnValue[DateIndex].DateTime.OptionListId = mxopcoDateTime[DateIndex].DateTime.OptionListId;
                ReturnValue[DateIndex].DateTime.ResourceId = mxopcoDateTime[DateIndex].DateTime.ResourceId;
                ReturnValue[DateIndex].DateTime.Modifiable = mxopcoDateTime[DateIndex].DateTime.Modifiable;
                ReturnValue[DateIndex].DateTime.FieldLabel = mxopcoDateTime[DateIndex].DateTime.FieldLabel;
                ReturnValue[DateIndex].DateTime.FieldName = mxopcoDateTime[DateIndex].DateTime.FieldName;
                ReturnValue[DateIndex].DateTime.Tag = mxopcoDateTime[DateIndex].DateTime.Tag;
                // Creator is another text-shaped field, copied attribute for attribute in the same
                // order as Owner.
                ReturnValue[DateIndex].Creator.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].Creator.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].Creator.MustBeUserKey = mxopcoDateTime[DateIndex].Creator.MustBeUserKey;
                ReturnValue[DateIndex].Creator.MaximumCharacters = mxopcoDateTime[DateIndex].Creator.MaximumCharacters;
                ReturnValue[DateIndex].Creator.MinimumCharacters = mxopcoDateTime[DateIndex].Creator.MinimumCharacters;
                ReturnValue[DateIndex].Creator.Value = mxopcoDateTime[DateIndex].Creator.Value;
                ReturnValue[DateIndex].Creator.Key = mxopcoDateTime[DateIndex].Creator.Key;
                ReturnValue[DateIndex].Creator.OptionListDefined = mxopcoDateTime[DateIndex].Creator.OptionListDefined;
                ReturnValue[DateIndex].Creator.OptionListExclusive = mxopcoDateTime[DateIndex].Creator.OptionListExclusive;
                ReturnValue[DateIndex].Creator.Mandatory = mxopcoDateTime[DateIndex].Creator.Mandatory;
                ReturnValue[DateIndex].Creator.OptionListId = mxopcoDateTime[DateIndex].Creator.OptionListId;
                ReturnValue[DateIndex].Creator.ResourceId = mxopcoDateTime[DateIndex].Creator.ResourceId;
                ReturnValue[DateIndex].Creator.Modifiable = mxopcoDateTime[DateIndex].Creator.Modifiable;
                ReturnValue[DateIndex].Creator.FieldLabel = mxopcoDateTime[DateIndex].Creator.FieldLabel;
                ReturnValue[DateIndex].Creator.FieldName = mxopcoDateTime[DateIndex].Creator.FieldName;
                ReturnValue[DateIndex].Creator.Tag = mxopcoDateTime[DateIndex].Creator.Tag;
                // IsANote uses the bounded-value shape with MaximumValue and MinimumValue, like
                // RecordId, and is copied without interpretation.
                ReturnValue[DateIndex].IsANote.Value = mxopcoDateTime[DateIndex].IsANote.Value;
                ReturnValue[DateIndex].IsANote.MaximumValue = mxopcoDateTime[DateIndex].IsANote.MaximumValue;
                ReturnValue[DateIndex].IsANote.MinimumValue = mxopcoDateTime[DateIndex].IsANote.MinimumValue;
                ReturnValue[DateIndex].IsANote.Key = mxopcoDateTime[DateIndex].IsANote.Key;
                ReturnValue[DateIndex].IsANote.OptionListDefined = mxopcoDateTime[DateIndex].IsANote.OptionListDefined;
                ReturnValue[DateIndex].IsANote.OptionListExclusive = mxopcoDateTime[DateIndex].IsANote.OptionListExclusive;
                ReturnValue[DateIndex].IsANote.Mandatory = mxopcoDateTime[DateIndex].IsANote.Mandatory;
                ReturnValue[DateIndex].IsANote.OptionListId = mxopcoDateTime[DateIndex].IsANote.OptionListId;
                ReturnValue[DateIndex].IsANote.ResourceId = mxopcoDateTime[DateIndex].IsANote.ResourceId;
                ReturnValue[DateIndex].IsANote.Modifiable = mxopcoDateTime[DateIndex].IsANote.Modifiable;
                ReturnValue[DateIndex].IsANote.FieldLabel = mxopcoDateTime[DateIndex].IsANote.FieldLabel;
                ReturnValue[DateIndex].IsANote.FieldName = mxopcoDateTime[DateIndex].IsANote.FieldName;
                ReturnValue[DateIndex].IsANote.Tag = mxopcoDateTime[DateIndex].IsANote.Tag;
                // NoteText is copied as a text field; its Value is passed through whether or not
                // IsANote is set, since nothing here relates the two.
                ReturnValue[DateIndex].NoteText.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].NoteText.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].NoteText.MustBeUserKey = mxopcoDateTime[DateIndex].NoteText.MustBeUserKey;
                ReturnValue[DateIndex].NoteText.MaximumCharacters = mxopcoDateTime[DateIndex].NoteText.MaximumCharacters;
                ReturnValue[DateIndex].NoteText.MinimumCharacters = mxopcoDateTime[DateIndex].NoteText.MinimumCharacters;
                ReturnValue[DateIndex].NoteText.Value = mxopcoDateTime[DateIndex].NoteText.Value;
                ReturnValue[DateIndex].NoteText.Key = mxopcoDateTime[DateIndex].NoteText.Key;
                ReturnValue[DateIndex].NoteText.OptionListDefined = mxopcoDateTime[DateIndex].NoteText.OptionListDefined;
                ReturnValue[DateIndex].NoteText.OptionListExclusive = mxopcoDateTime[DateIndex].NoteText.OptionListExclusive;
                ReturnValue[DateIndex].NoteText.Mandatory = mxopcoDateTime[DateIndex].NoteText.Mandatory;
                ReturnValue[DateIndex].NoteText.OptionListId = mxopcoDateTime[DateIndex].NoteText.OptionListId;
                ReturnValue[DateIndex].NoteText.ResourceId = mxopcoDateTime[DateIndex].NoteText.ResourceId;
                ReturnValue[DateIndex].NoteText.Modifiable = mxopcoDateTime[DateIndex].NoteText.Modifiable;
                ReturnValue[DateIndex].NoteText.FieldLabel = mxopcoDateTime[DateIndex].NoteText.FieldLabel;
                ReturnValue[DateIndex].NoteText.FieldName = mxopcoDateTime[DateIndex].NoteText.FieldName;
                ReturnValue[DateIndex].NoteText.Tag = mxopcoDateTime[DateIndex].NoteText.Tag;
                // LongDescription is copied as a text field, independently of the shorter
                // Description above.
                ReturnValue[DateIndex].LongDescription.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].LongDescription.MustBeUserKey = mxopcoDateTime[DateIndex].LongDescription.MustBeUserKey;
                ReturnValue[DateIndex].LongDescription.MaximumCharacters = mxopcoDateTime[DateIndex].LongDescription.MaximumCharacters;
                ReturnValue[DateIndex].LongDescription.MinimumCharacters = mxopcoDateTime[DateIndex].LongDescription.MinimumCharacters;
                ReturnValue[DateIndex].LongDescription.Value = mxopcoDateTime[DateIndex].LongDescription.Value;
                ReturnValue[DateIndex].LongDescription.Key = mxopcoDateTime[DateIndex].LongDescription.Key;
                ReturnValue[DateIndex].LongDescription.OptionListDefined = mxopcoDateTime[DateIndex].LongDescription.OptionListDefined;
                ReturnValue[DateIndex].LongDescription.OptionListExclusive = mxopcoDateTime[DateIndex].LongDescription.OptionListExclusive;
                ReturnValue[DateIndex].LongDescription.Mandatory = mxopcoDateTime[DateIndex].LongDescription.Mandatory;
                ReturnValue[DateIndex].LongDescription.OptionListId = mxopcoDateTime[DateIndex].LongDescription.OptionListId;
                ReturnValue[DateIndex].LongDescription.ResourceId = mxopcoDateTime[DateIndex].LongDescription.ResourceId;
                ReturnValue[DateIndex].LongDescription.Modifiable = mxopcoDateTime[DateIndex].LongDescription.Modifiable;
                ReturnValue[DateIndex].LongDescription.FieldLabel = mxopcoDateTime[DateIndex].LongDescription.FieldLabel;
                ReturnValue[DateIndex].LongDescription.FieldName = mxopcoDateTime[DateIndex].LongDescription.FieldName;
                ReturnValue[DateIndex].LongDescription.Tag = mxopcoDateTime[DateIndex].LongDescription.Tag;
                // DocumentBytes follows the bounded-value shape, with its Value assigned directly
                // from the library item.
                ReturnValue[DateIndex].DocumentBytes.Value = mxopcoDateTime[DateIndex].DocumentBytes.Value;
                ReturnValue[DateIndex].DocumentBytes.MaximumValue = mxopcoDateTime[DateIndex].DocumentBytes.MaximumValue;
                ReturnValue[DateIndex].DocumentBytes.MinimumValue = mxopcoDateTime[DateIndex].DocumentBytes.MinimumValue;
                ReturnValue[DateIndex].DocumentBytes.Key = mxopcoDateTime[DateIndex].DocumentBytes.Key;
                ReturnValue[DateIndex].DocumentBytes.OptionListDefined = mxopcoDateTime[DateIndex].DocumentBytes.OptionListDefined;
                ReturnValue[DateIndex].DocumentBytes.OptionListExclusive = mxopcoDateTime[DateIndex].DocumentBytes.OptionListExclusive;
                ReturnValue[DateIndex].DocumentBytes.Mandatory = mxopcoDateTime[DateIndex].DocumentBytes.Mandatory;
                ReturnValue[DateIndex].DocumentBytes.OptionListId = mxopcoDateTime[DateIndex].DocumentBytes.OptionListId;
                ReturnValue[DateIndex].DocumentBytes.ResourceId = mxopcoDateTime[DateIndex].DocumentBytes.ResourceId;
                ReturnValue[DateIndex].DocumentBytes.Modifiable = mxopcoDateTime[DateIndex].DocumentBytes.Modifiable;
                ReturnValue[DateIndex].DocumentBytes.FieldLabel = mxopcoDateTime[DateIndex].DocumentBytes.FieldLabel;
                ReturnValue[DateIndex].DocumentBytes.FieldName = mxopcoDateTime[DateIndex].DocumentBytes.FieldName;
                ReturnValue[DateIndex].DocumentBytes.Tag = mxopcoDateTime[DateIndex].DocumentBytes.Tag;
                // Category is copied as a text field, including its option-list attributes.
                ReturnValue[DateIndex].Category.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].Category.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].Category.MustBeUserKey = mxopcoDateTime[DateIndex].Category.MustBeUserKey;
                ReturnValue[DateIndex].Category.MaximumCharacters = mxopcoDateTime[DateIndex].Category.MaximumCharacters;
                ReturnValue[DateIndex].Category.MinimumCharacters = mxopcoDateTime[DateIndex].Category.MinimumCharacters;
                ReturnValue[DateIndex].Category.Value = mxopcoDateTime[DateIndex].Category.Value;
                ReturnValue[DateIndex].Category.Key = mxopcoDateTime[DateIndex].Category.Key;
                ReturnValue[DateIndex].Category.OptionListDefined = mxopcoDateTime[DateIndex].Category.OptionListDefined;
                ReturnValue[DateIndex].Category.OptionListExclusive = mxopcoDateTime[DateIndex].Category.OptionListExclusive;
                ReturnValue[DateIndex].Category.Mandatory = mxopcoDateTime[DateIndex].Category.Mandatory;
                ReturnValue[DateIndex].Category.OptionListId = mxopcoDateTime[DateIndex].Category.OptionListId;
                ReturnValue[DateIndex].Category.ResourceId = mxopcoDateTime[DateIndex].Category.ResourceId;
                ReturnValue[DateIndex].Category.Modifiable = mxopcoDateTime[DateIndex].Category.Modifiable;
                ReturnValue[DateIndex].Category.FieldLabel = mxopcoDateTime[DateIndex].Category.FieldLabel;
                ReturnValue[DateIndex].Category.FieldName = mxopcoDateTime[DateIndex].Category.FieldName;
                ReturnValue[DateIndex].Category.Tag = mxopcoDateTime[DateIndex].Category.Tag;
                // Type uses the bounded-value shape with its own minimum and maximum.
                ReturnValue[DateIndex].Type.Value = mxopcoDateTime[DateIndex].Type.Value;
                ReturnValue[DateIndex].Type.MaximumValue = mxopcoDateTime[DateIndex].Type.MaximumValue;
                ReturnValue[DateIndex].Type.MinimumValue = mxopcoDateTime[DateIndex].Type.MinimumValue;
                ReturnValue[DateIndex].Type.Key = mxopcoDateTime[DateIndex].Type.Key;
                ReturnValue[DateIndex].Type.OptionListDefined = mxopcoDateTime[DateIndex].Type.OptionListDefined;
                ReturnValue[DateIndex].Type.OptionListExclusive = mxopcoDateTime[DateIndex].Type.OptionListExclusive;
                ReturnValue[DateIndex].Type.Mandatory = mxopcoDateTime[DateIndex].Type.Mandatory;
                ReturnValue[DateIndex].Type.OptionListId = mxopcoDateTime[DateIndex].Type.OptionListId;
                ReturnValue[DateIndex].Type.ResourceId = mxopcoDateTime[DateIndex].Type.ResourceId;
                ReturnValue[DateIndex].Type.Modifiable = mxopcoDateTime[DateIndex].Type.Modifiable;
                ReturnValue[DateIndex].Type.FieldLabel = mxopcoDateTime[DateIndex].Type.FieldLabel;
                ReturnValue[DateIndex].Type.FieldName = mxopcoDateTime[DateIndex].Type.FieldName;
                ReturnValue[DateIndex].Type.Tag = mxopcoDateTime[DateIndex].Type.Tag;
                // TypeName is copied separately from Type, and nothing here derives one from the
                // other; both come straight from the library item.
                ReturnValue[DateIndex].TypeName.MustBeUserOrGroupKey = mxopcoDateTime[DateIndex].TypeName.MustBeUserOrGroupKey;
                ReturnValue[DateIndex].TypeName.MustBeUserKey = mxopcoDateTime[DateIndex].TypeName.MustBeUserKey;
                ReturnValue[DateIndex].TypeName.MaximumCharacters = mxopcoDateTime[DateIndex].TypeName.MaximumCharacters;
                ReturnValue[DateIndex].TypeName.MinimumCharacters = mxopcoDateTime[DateIndex].TypeName.MinimumCharacters;
                ReturnValue[DateIndex].TypeName.Value = mxopcoDateTime[DateIndex].TypeName.Value;
                ReturnValue[DateIndex].TypeName.Key = mxopcoDateTime[DateIndex].TypeName.Key;
                ReturnValue[DateIndex].TypeName.OptionListDefined = mxopcoDateTime[DateIndex].TypeName.OptionListDefined;
                ReturnValue[DateIndex].TypeName.OptionListExclusive = mxopcoDateTime[DateIndex].TypeName.OptionListExclusive;
                ReturnValue[DateIndex].TypeName.Mandatory = mxopcoDateTime[DateIndex].TypeName.Mandatory;
                ReturnValue[DateIndex].TypeName.OptionListId = mxopcoDateTime[DateIndex].TypeName.OptionListId;
                ReturnValue[DateIndex].TypeName.ResourceId = mxopcoDateTime[DateIndex].TypeName.ResourceId;
                ReturnValue[DateIndex].TypeName.Modifiable = mxopcoDateTime[DateIndex].TypeName.Modifiable;
                ReturnValue[DateIndex].TypeName.FieldLabel = mxopcoDateTime[DateIndex].TypeName.FieldLabel;
                ReturnValue[DateIndex].TypeName.FieldName = mxopcoDateTime[DateIndex].TypeName.FieldName;
                ReturnValue[DateIndex].TypeName.Tag = mxopcoDateTime[DateIndex].TypeName.Tag;
                // OwnerAddressBook and Key belong to the Document itself, outside any field
                // object, and are copied last for each entry.
                ReturnValue[DateIndex].OwnerAddressBook = mxopcoDateTime[DateIndex].OwnerAddressBook;
                ReturnValue[DateIndex].Key = mxopcoDateTime[DateIndex].Key;
            }   // for              
        }
        catch (Valraria.Data.MxException exValraria)
        {
            // Clearing result is the only failure signal. ReturnValue is not reset here, so
            // callers must check the returned bool before using the array.
            result = false;
            // A new ErrorMessage carries the exception's ErrorDetail and ErrorMessage to the SOAP
            // caller. The exception object itself goes no further.
            errMsg = new ErrorMessage();
            errMsg.Detail = exValraria.ErrorDetail;
            errMsg.Message = exValraria.ErrorMessage;
        }
       // Both paths end here: true with errMsg null, or false with errMsg filled.
       return result;
    }

    /// <summary>
    /// Passes back the library's current fiscal month as an int through ReturnValue. No range check
    /// is made here, so the value is whatever GetCurrentFiscalMonth returns.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless the handler below runs.
        bool result = true;

        // Assigned up front to meet the out-parameter rule; it stays null on success.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM;
            ABM = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess mxACS;
            // The access object is created from the master and bound to the caller's login before
            // any read.
            mxACS = ABM.CreateTerritoryAccess(sLoginString);
            // Turned off before the call, in line with the other methods.
            mxACS.PopulateFieldLabels = false;
            // ReturnValue is assigned only if GetCurrentFiscalMonth returns normally. On
            // MxException the caller's ref int comes back unchanged.
            ReturnValue = mxACS.GetCurrentFiscalMonth();
        }
        catch (Valraria.Data.MxException exValraria)
        {
            // Failure is reported by the flag and errMsg alone; ReturnValue is left untouched.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exValraria.ErrorDetail;
            errMsg.Message = exValraria.ErrorMessage;
        }
       // Returns true with errMsg null, or false with the copied error text.
       return result;
    }

    /// <summary>
    /// Removes one user from one team. A true result means only that RemoveTeamMember did not throw
    /// an MxException, since the library call returns nothing here.
    /// </summary>
    [WebMethod]
    public bool TeamAccessRemoveTeamMember(string sLoginString, string teamKey, string userKey, out ErrorMessage errMsg)
    {
        // Success is assumed unless an MxException is caught.
        bool result = true;

        // Null on the success path, as the out parameter requires.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM;
            ABM = GetAddressBookMaster();
            Valraria.Data.TeamAccess mxACS;
            // The access object is created from the caller's login. The team and user keys go only
            // to the removal call.
            mxACS = ABM.CreateTeamAccess(sLoginString);
            mxACS.PopulateFieldLabels = false;
            // teamKey and userKey are passed through unchanged. Any check on them, including empty
            // or unknown keys, happens inside the library, and failures arrive as MxException.
            mxACS.RemoveTeamMember(teamKey, userKey);
        }
        catch (Valraria.Data.MxException exValraria)
        {
            // An MxException from either the factory or the removal ends up here. The caller
            // cannot tell from the flag which step failed, only from errMsg.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exValraria.ErrorDetail;
            errMsg.Message = exValraria.ErrorMessage;
        }
       // Returns the outcome flag with errMsg null on success.
       return result;
    }

    /// <summary>
    /// Reads the rights granted to a group and rebuilds each one as the matching service-side type,
    /// chosen by the item's exact runtime type.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    { 
        // Starts as success; only the MxException handler clears it.
        bool result = true;

        // Null unless an MxException is caught.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM;
            ABM = GetAddressBookMaster();
            Valraria.Data.GroupAccess mxACS;
            // The access object is bound to the login; groupKey is given only to GetGroupRights.
            mxACS = ABM.CreateGroupAccess(sLoginString);
            mxACS.PopulateFieldLabels = false;
            Valraria.Data.RightList mxRights;
            // The whole right list is read before any output is built, so a failure here leaves
            // ReturnValue as the caller sent it.
            mxRights = mxACS.GetGroupRights(groupKey);
            // Exactly Count entries, zero-length when the group has no rights. From here on
            // ReturnValue refers to the new array.
            ReturnValue = new Right[mxRights.Count];
            for (System.Int32 RightIndex=0; RightIndex < mxRights.Count; RightIndex++)
            {
                // A null item stays null at the same index rather than being skipped, so positions
                // keep lining up with mxRights.
                if (mxRights[RightIndex]==null)
                {
                ReturnValue[RightIndex]=null;
                }
                else if (mxRights[RightIndex].GetType()==typeof(Valraria.Data.SecurityPermissions))
                {
                // The GetType() == typeof tests compare exact types, so this branch takes only
                // SecurityPermissions itself, and their order never changes which branch runs.
                // Permissions carry the Delete, Modify, Insert and Read flags together with
                // RightCode, OwnerAddressBook and Key.
                ReturnValue[RightIndex] = new SecurityPermissions();
                (ReturnValue[RightIndex] as SecurityPermissions).Delete = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).Delete;
                (ReturnValue[RightIndex] as SecurityPermissions).Modify = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).Modify;
                (ReturnValue[RightIndex] as SecurityPermissions).Insert = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).Insert;
                (ReturnValue[RightIndex] as SecurityPermissions).Read = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).Read;
                (ReturnValue[RightIndex] as SecurityPermissions).RightCode = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).RightCode;
                (ReturnValue[RightIndex] as SecurityPermissions).OwnerAddressBook = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                (ReturnValue[RightIndex] as SecurityPermissions).Key = (mxRights[RightIndex] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (mxRights[RightIndex].GetType()==typeof(Valraria.Data.SecurityPrinting))
                {
                // Printing rights carry a single Access value plus RightCode, OwnerAddressBook and
                // Key. The as casts cannot give null here, because the exact type was just tested.
                ReturnValue[RightIndex] = new SecurityPrinting();
                (ReturnValue[RightIndex] as SecurityPrinting).Access = (mxRights[RightIndex] as Valraria.Data.SecurityPrinting).Access;
                (ReturnValue[RightIndex] as SecurityPrinting).RightCode = (mxRights[RightIndex] as Valraria.Data.SecurityPrinting).RightCode;
                (ReturnValue[RightIndex] as SecurityPrinting).OwnerAddressBook = (mxRights[RightIndex] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                (ReturnValue[RightIndex] as SecurityPrinting).Key = (mxRights[RightIndex] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (mxRights[RightIndex].GetType()==typeof(Valraria.Data.SecurityRole))
                {
                // Role rights have the same shape as printing rights: Access, RightCode,
                // OwnerAddressBook and Key.
                ReturnValue[RightIndex] = new SecurityRole();
                (ReturnValue[RightIndex] as SecurityRole).Access = (mxRights[RightIndex] as Valraria.Data.SecurityRole).Access;
                (ReturnValue[RightIndex] as SecurityRole).RightCode = (mxRights[RightIndex] as Valraria.Data.SecurityRole).RightCode;
                (ReturnValue[RightIndex] as SecurityRole).OwnerAddressBook = (mxRights[RightIndex] as Valraria.Data.SecurityRole).OwnerAddressBook;
                (ReturnValue[RightIndex] as SecurityRole).Key = (mxRights[RightIndex] as Valraria.Data.SecurityRole).Key;
                }
                else if (mxRights[RightIndex].GetType()==typeof(Valraria.Data.SecurityPrivilege))
                {
                // Privilege rights also copy Access, RightCode, OwnerAddressBook and Key into a
                // new SecurityPrivilege.
                ReturnValue[RightIndex] = new SecurityPrivilege();
                (ReturnValue[RightIndex] as SecurityPrivilege).Access = (mxRights[RightIndex] as Valraria.Data.SecurityPrivilege).Access;
                (ReturnValue[RightIndex] as SecurityPrivilege).RightCode = (mxRights[RightIndex] as Valraria.Data.SecurityPrivilege).RightCode;
                (ReturnValue[RightIndex] as SecurityPrivilege).OwnerAddressBook = (mxRights[RightIndex] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                (ReturnValue[RightIndex] as SecurityPrivilege).Key = (mxRights[RightIndex] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                // Any other type ends up here, including one derived from the four kinds above,
                // since the tests compare exact types. It becomes a plain Right holding only
                // OwnerAddressBook and Key, so no RightCode or access values are carried over.
                ReturnValue[RightIndex] = new Right();
                ReturnValue[RightIndex].OwnerAddressBook = mxRights[RightIndex].OwnerAddressBook;
                ReturnValue[RightIndex].Key = mxRights[RightIndex].Key;
                }
            }   // for              
        }
        catch (Valraria.Data.MxException exValraria)
        {
            // The flag and errMsg are the only failure signal. ReturnValue is not reset.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exValraria.ErrorDetail;
            errMsg.Message = exValraria.ErrorMessage;
        }
       // Returns true with errMsg null, or false with the copied error details.
       return result;   
    }

}
