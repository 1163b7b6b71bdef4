/*
 * Exposes six web methods that each open an access object over the data source for a caller's
 * login string, run one operation, and hand the result back through a ref parameter while
 * reporting success as a bool. Each method follows the same path: GetAddressBookMaster supplies
 * the master, a Create...Access call binds it to sLoginString, PopulateFieldLabels is switched
 * off, and then the operation runs. List results are copied element by element into newly
 * allocated arrays of GroupMember or Document, while single values are assigned directly. Only
 * MxException is caught; it turns the bool false and fills errMsg with its detail and message, and
 * errMsg stays null on success.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using Valraria.Data;

using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData provides the capability to communicate with a 
/// Valraria Enterprise Edition data source.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

	/// <summary>
	/// GroupAccessAddMembersFromTeam adds the members of a team to a specified 
	/// group.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="groupKey">
	/// Key to the group record to which to add all members of the team.
	/// </param>
	/// <param name="teamKey">
	/// Key to the team record from which to add all members to a specified 
	/// group.
	/// </param>
	/// <param name="ReturnValue">
	/// Created GroupMember objects.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool GroupAccessAddMembersFromTeam(string sLoginString, string groupKey, string teamKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as true and only the MxException handler lowers it, so a call that
        // finishes the copy loop reports success even when the team yields no members.
        bool bResult = true;
        // errMsg is an out parameter and must be assigned on every path; setting it to null here
        // means a successful call always hands back a null error object.
        errMsg = null;
        
        // Only MxException is caught below; any other exception thrown inside this block escapes
        // the web method rather than being folded into errMsg.
        try
        {
            
			// The master is fetched on each call and used only to create the access object bound
			// to the caller's login string.
			AddressBookMaster abMaster = GetAddressBookMaster();

            // The login string is passed straight to CreateGroupAccess; a rejection surfaces as
            // whatever that call throws, and only an MxException becomes a false result.
            GroupAccess oGroupAccess = abMaster.CreateGroupAccess(sLoginString);
            // Field labels are switched off before the operation runs; the GroupMember copy below
            // reads no label property, so nothing here depends on them.
            oGroupAccess.PopulateFieldLabels = false;
			// The access object adds the team's members to the group; this method only translates
			// the list it gets back.
			GroupMemberList  groupMemberList = oGroupAccess.AddMembersFromTeam(groupKey,teamKey);
			// The array is sized from the list's Count, so a list of 3 members gives indexes 0 to
			// 2 and an empty list gives a zero-length array with a true result. ReturnValue is
			// replaced before the loop, so an MxException raised part way leaves the caller with
			// false and a partly filled array; the bool decides whether ReturnValue can be read.
			ReturnValue = new GroupMember[groupMemberList.Count];
			for (int i = 0; i < groupMemberList.Count; i++)
			{
				 // Each slot is a new GroupMember, and only the four properties below are carried
				 // over, so any other data on the list items does not reach the caller.
				 ReturnValue[i] = new GroupMember();
				 ReturnValue[i].GroupId = groupMemberList[i].GroupId;
				 ReturnValue[i].UserName = groupMemberList[i].UserName;
				 ReturnValue[i].User = groupMemberList[i].User;
				 ReturnValue[i].Group = groupMemberList[i].Group;
			} 
			
        }
        catch (MxException exErr)
        {
            // A failed call yields false, with errMsg taking the exception's ErrorMessage as
            // Message and ErrorDetail as Detail; ReturnValue is left as it stood when the
            // exception was raised.
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

	/// <summary>
	/// DocumentAccessReadList seeks one or more documents into a specified 
	/// Valraria instance and places the results into a DocumentList object.
	/// The number of records that will be sought is set by iMaxRecords.  
	/// sSearchString determines which records will be returned.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="sSearchString">
	/// Search string that determines which records are returned.
	/// </param>
	/// <param name="iMaxRecords">
	/// Maximum number of records to seek.
	/// </param>
	/// <param name="ReturnValue">
	/// Created Document objects.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool DocumentAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as GroupAccessAddMembersFromTeam: true unless an MxException is caught,
        // with errMsg null on success.
        bool bResult = true;
        errMsg = null;
        
        try
        {
            
			AddressBookMaster abMaster = GetAddressBookMaster();

            DocumentAccess oDocumentAccess = abMaster.CreateDocumentAccess(sLoginString);
            oDocumentAccess.PopulateFieldLabels = false;
			// The search string and record cap go to ReadList unchanged; this method neither
			// checks iMaxRecords nor filters the results, so the number of documents returned is
			// whatever ReadList produced.
			DocumentList  documentList = oDocumentAccess.ReadList(sSearchString, iMaxRecords);
			// One output slot per listed document: for a list of 5 documents the loop below fills
			// indexes 0 through 4, and an empty result gives a zero-length array. As in the group
			// method, ReturnValue is replaced here, before any copying.
			ReturnValue = new Document[documentList.Count];
			for (int i = 0; i < documentList.Count; i++)
			{
				 // The nested field objects such as RecordId and Owner are written into straight
				 // after construction, so the copy relies on the Document constructor creating
				 // them; a null one would throw an exception that the MxException handler does not
				 // catch.
				 ReturnValue[i] = new Document();
				 // Each field is copied property by property. The shared part is Key,
				 // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
				 // Modifiable, FieldLabel, FieldName and Tag, and each kind of field adds its own
				 // limits; RecordId uses the numeric shape of Value with MaximumValue and
				 // MinimumValue.
				 ReturnValue[i].RecordId.Value = documentList[i].RecordId.Value;
				 ReturnValue[i].RecordId.MaximumValue = documentList[i].RecordId.MaximumValue;
				 ReturnValue[i].RecordId.MinimumValue = documentList[i].RecordId.MinimumValue;
				 ReturnValue[i].RecordId.Key = documentList[i].RecordId.Key;
				 ReturnValue[i].RecordId.OptionListDefined = documentList[i].RecordId.OptionListDefined;
				 ReturnValue[i].RecordId.OptionListExclusive = documentList[i].RecordId.OptionListExclusive;
				 ReturnValue[i].RecordId.Mandatory = documentList[i].RecordId.Mandatory;
				 ReturnValue[i].RecordId.OptionListId = documentList[i].RecordId.OptionListId;
				 ReturnValue[i].RecordId.ResourceId = documentList[i].RecordId.ResourceId;
				 ReturnValue[i].RecordId.Modifiable = documentList[i].RecordId.Modifiable;
				 ReturnValue[i].RecordId.FieldLabel = documentList[i].RecordId.FieldLabel;
				 ReturnValue[i].RecordId.FieldName = documentList[i].RecordId.FieldName;
 				 ReturnValue[i].RecordId.Tag = documentList[i].RecordId.Tag;
				 // Owner uses the text shape: MustBeUserOrGroupKey, MustBeUserKey and the
				 // MaximumCharacters and MinimumCharacters bounds come before Value and the shared
				 // properties. Description, Creator, NoteText, LongDescription, Category and
				 // TypeName follow the same order.
				 ReturnValue[i].Owner.MustBeUserOrGroupKey = documentList[i].Owner.MustBeUserOrGroupKey;
				 ReturnValue[i].Owner.MustBeUserKey = documentList[i].Owner.MustBeUserKey;
				 ReturnValue[i].Owner.MaximumCharacters = documentList[i].Owner.MaximumCharacters;
				 ReturnValue[i].Owner.MinimumCharacters = documentList[i].Owner.MinimumCharacters;
				 ReturnValue[i].Owner.Value = documentList[i].Owner.Value;
				 ReturnValue[i].Owner.Key = documentList[i].Owner.Key;
				 ReturnValue[i].Owner.OptionListDefined = documentList[i].Owner.OptionListDefined;
				 ReturnValue[i].Owner.OptionListExclusive = documentList[i].Owner.OptionListExclusive;
				 ReturnValue[i].Owner.Mandatory = documentList[i].Owner.Mandatory;
				 ReturnValue[i].Owner.OptionListId = documentList[i].Owner.OptionListId;
				 ReturnValue[i].Owner.ResourceId = documentList[i].Owner.ResourceId;
				 ReturnValue[i].Owner.Modifiable = documentList[i].Owner.Modifiable;
				 ReturnValue[i].Owner.FieldLabel = documentList[i].Owner.FieldLabel;
				 ReturnValue[i].Owner.FieldName = documentList[i].Owner.FieldName;
 				 ReturnValue[i].Owner.Tag = documentList[i].Owner.Tag;
				 ReturnValue[i].Description.MustBeUserOrGroupKey = documentList[i].Description.MustBeUserOrGroupKey;
				 ReturnValue[i].Description.MustBeUserKey = documentList[i].Description.MustBeUserKey;
				 ReturnValue[i].Description.MaximumCharacters = documentList[i].Description.MaximumCharacters;
				 ReturnValue[i].Description.MinimumCharacters = documentList[i].Description.MinimumCharacters;
				 ReturnValue[i].Description.Value = documentList[i].Description.Value;
				 ReturnValue[i].Description.Key = documentList[i].Description.Key;
				 ReturnValue[i].Description.OptionListDefined = documentList[i].Description.OptionListDefined;
				 ReturnValue[i].Description.OptionListExclusive = documentList[i].Description.OptionListExclusive;
				 ReturnValue[i].Description.Mandatory = documentList[i].Description.Mandatory;
				 ReturnValue[i].Description.OptionListId = documentList[i].Description.OptionListId;
				 ReturnValue[i].Description.ResourceId = documentList[i].Description.ResourceId;
				 ReturnValue[i].Description.Modifiable = documentList[i].Description.Modifiable;
				 ReturnValue[i].Description.FieldLabel = documentList[i].Description.FieldLabel;
				 ReturnValue[i].Description.FieldName = documentList[i].Description.FieldName;
 				 ReturnValue[i].Description.Tag = documentList[i].Description.Tag;
				 // DateTime is the one field with a date-time shape: NullPossible and the separate
				 // TimeValue, DateValue and Value are taken from the listed document.
				 ReturnValue[i].DateTime.NullPossible = documentList[i].DateTime.NullPossible;
				 ReturnValue[i].DateTime.TimeValue = documentList[i].DateTime.TimeValue;
				 ReturnValue[i].DateTime.DateValue = documentList[i].DateTime.DateValue;
				 ReturnValue[i].DateTime.Value = documentList[i].DateTime.Value;
				 // The three patterns are read from static MxDateTime members rather than from the
				 // listed document, so every returned document carries the same pattern strings,
				 // whatever its source field held.
				 ReturnValue[i].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				 ReturnValue[i].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				 ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				 ReturnValue[i].DateTime.Key = documentList[i].DateTime.Key;
				 ReturnValue[i].DateTime.OptionListDefined = documentList[i].DateTime.OptionListDefined;
				 ReturnValue[i].DateTime.OptionListExclusive = documentList[i].DateTime.OptionListExclusive;
				 ReturnValue[i].DateTime.Mandatory = documentList[i].DateTime.Mandatory;
				 ReturnValue[i].DateTime.OptionListId = documentList[i].DateTime.OptionListId;
				 ReturnValue[i].DateTime.ResourceId = documentList[i].DateTime.ResourceId;
				 ReturnValue[i].DateTime.Modifiable = documentList[i].DateTime.Modifiable;
				 ReturnValue[i].DateTime.FieldLabel = documentList[i].DateTime.FieldLabel;
				 ReturnValue[i].DateTime.FieldName = documentList[i].DateTime.FieldName;
 				 ReturnValue[i].DateTime.Tag = documentList[i].DateTime.Tag;
				 // Creator is copied with the same text shape as Owner, each property taken from
				 // the matching property of the listed document.
				 ReturnValue[i].Creator.MustBeUserOrGroupKey = documentList[i].Creator.MustBeUserOrGroupKey;
				 ReturnValue[i].Creator.MustBeUserKey = documentList[i].Creator.MustBeUserKey;
				 ReturnValue[i].Creator.MaximumCharacters = documentList[i].Creator.MaximumCharacters;
				 ReturnValue[i].Creator.MinimumCharacters = documentList[i].Creator.MinimumCharacters;
				 ReturnValue[i].Creator.Value = documentList[i].Creator.Value;
				 ReturnValue[i].Creator.Key = documentList[i].Creator.Key;
				 ReturnValue[i].Creator.OptionListDefined = documentList[i].Creator.OptionListDefined;
				 ReturnValue[i].Creator.OptionListExclusive = documentList[i].Creator.OptionListExclusive;
				 ReturnValue[i].Creator.Mandatory = documentList[i].Creator.Mandatory;
				 ReturnValue[i].Creator.OptionListId = documentList[i].Creator.OptionListId;
				 ReturnValue[i].Creator.ResourceId = documentList[i].Creator.ResourceId;
				 ReturnValue[i].Creator.Modifiable = documentList[i].Creator.Modifiable;
				 ReturnValue[i].Creator.FieldLabel = documentList[i].Creator.FieldLabel;
				 ReturnValue[i].Creator.FieldName = documentList[i].Creator.FieldName;
 				 ReturnValue[i].Creator.Tag = documentList[i].Creator.Tag;
				 // IsANote is copied with the numeric shape, Value with MaximumValue and
				 // MinimumValue, the same as RecordId, DocumentBytes and Type.
				 ReturnValue[i].IsANote.Value = documentList[i].IsANote.Value;
				 ReturnValue[i].IsANote.MaximumValue = documentList[i].IsANote.MaximumValue;
				 ReturnValue[i].IsANote.MinimumValue = documentList[i].IsANote.MinimumValue;
				 ReturnValue[i].IsANote.Key = documentList[i].IsANote.Key;
				 ReturnValue[i].IsANote.OptionListDefined = documentList[i].IsANote.OptionListDefined;
				 ReturnValue[i].IsANote.OptionListExclusive = documentList[i].IsANote.OptionListExclusive;
				 ReturnValue[i].IsANote.Mandatory = documentList[i].IsANote.Mandatory;
				 ReturnValue[i].IsANote.OptionListId = documentList[i].IsANote.OptionListId;
				 ReturnValue[i].IsANote.ResourceId = documentList[i].IsANote.ResourceId;
				 ReturnValue[i].IsANote.Modifiable = documentList[i].IsANote.Modifiable;
				 ReturnValue[i].IsANote.FieldLabel = documentList[i].IsANote.FieldLabel;
				 ReturnValue[i].IsANote.FieldName = documentList[i].IsANote.FieldName;
 				 ReturnValue[i].IsANote.Tag = documentList[i].IsANote.Tag;
				 // NoteText and LongDescription, which follows it, are both text-shaped and are
				 // transferred independently of IsANote; nothing here ties the note text to the
				 // IsANote value.
				 ReturnValue[i].NoteText.MustBeUserOrGroupKey = documentList[i].NoteText.MustBeUserOrGroupKey;
				 ReturnValue[i].NoteText.MustBeUserKey = documentList[i].NoteText.MustBeUserKey;
				 ReturnValue[i].NoteText.MaximumCharacters = documentList[i].NoteText.MaximumCharacters;
				 ReturnValue[i].NoteText.MinimumCharacters = documentList[i].NoteText.MinimumCharacters;
				 ReturnValue[i].NoteText.Value = documentList[i].NoteText.Value;
				 ReturnValue[i].NoteText.Key = documentList[i].NoteText.Key;
				 ReturnValue[i].NoteText.OptionListDefined = documentList[i].NoteText.OptionListDefined;
				 ReturnValue[i].NoteText.OptionListExclusive = documentList[i].NoteText.OptionListExclusive;
				 ReturnValue[i].NoteText.Mandatory = documentList[i].NoteText.Mandatory;
				 ReturnValue[i].NoteText.OptionListId = documentList[i].NoteText.OptionListId;
				 ReturnValue[i].NoteText.ResourceId = documentList[i].NoteText.ResourceId;
				 ReturnValue[i].NoteText.Modifiable = documentList[i].NoteText.Modifiable;
				 ReturnValue[i].NoteText.FieldLabel = documentList[i].NoteText.FieldLabel;
				 ReturnValue[i].NoteText.FieldName = documentList[i].NoteText.FieldName;
 				 ReturnValue[i].NoteText.Tag = documentList[i].NoteText.Tag;
				 ReturnValue[i].LongDescription.MustBeUserOrGroupKey = documentList[i].LongDescription.MustBeUserOrGroupKey;
				 ReturnValue[i].LongDescription.MustBeUserKey = documentList[i].LongDescription.MustBeUserKey;
				 ReturnValue[i].LongDescription.MaximumCharacters = documentList[i].LongDescription.MaximumCharacters;
				 ReturnValue[i].LongDescription.MinimumCharacters = documentList[i].LongDescription.MinimumCharacters;
				 ReturnValue[i].LongDescription.Value = documentList[i].LongDescription.Value;
				 ReturnValue[i].LongDescription.Key = documentList[i].LongDescription.Key;
				 ReturnValue[i].LongDescription.OptionListDefined = documentList[i].LongDescription.OptionListDefined;
				 ReturnValue[i].LongDescription.OptionListExclusive = documentList[i].LongDescription.OptionListExclusive;
				 ReturnValue[i].LongDescription.Mandatory = documentList[i].LongDescription.Mandatory;
				 ReturnValue[i].LongDescription.OptionListId = documentList[i].LongDescription.OptionListId;
				 ReturnValue[i].LongDescription.ResourceId = documentList[i].LongDescription.ResourceId;
				 ReturnValue[i].LongDescription.Modifiable = documentList[i].LongDescription.Modifiable;
				 ReturnValue[i].LongDescription.FieldLabel = documentList[i].LongDescription.FieldLabel;
				 ReturnValue[i].LongDescription.FieldName = documentList[i].LongDescription.FieldName;
 				 ReturnValue[i].LongDescription.Tag = documentList[i].LongDescription.Tag;
				 // DocumentBytes is also handled with the numeric shape, Value with MaximumValue
				 // and MinimumValue, rather than as a text field.
				 ReturnValue[i].DocumentBytes.Value = documentList[i].DocumentBytes.Value;
				 ReturnValue[i].DocumentBytes.MaximumValue = documentList[i].DocumentBytes.MaximumValue;
				 ReturnValue[i].DocumentBytes.MinimumValue = documentList[i].DocumentBytes.MinimumValue;
				 ReturnValue[i].DocumentBytes.Key = documentList[i].DocumentBytes.Key;
				 ReturnValue[i].DocumentBytes.OptionListDefined = documentList[i].DocumentBytes.OptionListDefined;
				 ReturnValue[i].DocumentBytes.OptionListExclusive = documentList[i].DocumentBytes.OptionListExclusive;
				 ReturnValue[i].DocumentBytes.Mandatory = documentList[i].DocumentBytes.Mandatory;
				 ReturnValue[i].DocumentBytes.OptionListId = documentList[i].DocumentBytes.OptionListId;
				 ReturnValue[i].DocumentBytes.ResourceId = documentList[i].DocumentBytes.ResourceId;
				 ReturnValue[i].DocumentBytes.Modifiable = documentList[i].DocumentBytes.Modifiable;
				 ReturnValue[i].DocumentBytes.FieldLabel = documentList[i].DocumentBytes.FieldLabel;
				 ReturnValue[i].DocumentBytes.FieldName = documentList[i].DocumentBytes.FieldName;
 				 ReturnValue[i].DocumentBytes.Tag = documentList[i].DocumentBytes.Tag;
				 // Category returns to the text shape, with the character bounds and the user or
				 // group key flags copied before Value.
				 ReturnValue[i].Category.MustBeUserOrGroupKey = documentList[i].Category.MustBeUserOrGroupKey;
				 ReturnValue[i].Category.MustBeUserKey = documentList[i].Category.MustBeUserKey;
				 ReturnValue[i].Category.MaximumCharacters = documentList[i].Category.MaximumCharacters;
				 ReturnValue[i].Category.MinimumCharacters = documentList[i].Category.MinimumCharacters;
				 ReturnValue[i].Category.Value = documentList[i].Category.Value;
				 ReturnValue[i].Category.Key = documentList[i].Category.Key;
				 ReturnValue[i].Category.OptionListDefined = documentList[i].Category.OptionListDefined;
				 ReturnValue[i].Category.OptionListExclusive = documentList[i].Category.OptionListExclusive;
				 ReturnValue[i].Category.Mandatory = documentList[i].Category.Mandatory;
				 ReturnValue[i].Category.OptionListId = documentList[i].Category.OptionListId;
				 ReturnValue[i].Category.ResourceId = documentList[i].Category.ResourceId;
				 ReturnValue[i].Category.Modifiable = documentList[i].Category.Modifiable;
				 ReturnValue[i].Category.FieldLabel = documentList[i].Category.FieldLabel;
				 ReturnValue[i].Category.FieldName = documentList[i].Category.FieldName;
 				 ReturnValue[i].Category.Tag = documentList[i].Category.Tag;
				 // Type is numeric while TypeName, copied next, is text; the two are transferred
				 // separately and nothing here checks that they agree.
				 ReturnValue[i].Type.Value = documentList[i].Type.Value;
				 ReturnValue[i].Type.MaximumValue = documentList[i].Type.MaximumValue;
				 ReturnValue[i].Type.MinimumValue = documentList[i].Type.MinimumValue;
				 ReturnValue[i].Type.Key = documentList[i].Type.Key;
				 ReturnValue[i].Type.OptionListDefined = documentList[i].Type.OptionListDefined;
				 ReturnValue[i].Type.OptionListExclusive = documentList[i].Type.OptionListExclusive;
				 ReturnValue[i].Type.Mandatory = documentList[i].Type.Mandatory;
				 ReturnValue[i].Type.OptionListId = documentList[i].Type.OptionListId;
				 ReturnValue[i].Type.ResourceId = documentList[i].Type.ResourceId;
				 ReturnValue[i].Type.Modifiable = documentList[i].Type.Modifiable;
				 ReturnValue[i].Type.FieldLabel = documentList[i].Type.FieldLabel;
				 ReturnValue[i].Type.FieldName = documentList[i].Type.FieldName;
 				 ReturnValue[i].Type.Tag = documentList[i].Type.Tag;
				 ReturnValue[i].TypeName.MustBeUserOrGroupKey = documentList[i].TypeName.MustBeUserOrGroupKey;
				 ReturnValue[i].TypeName.MustBeUserKey = documentList[i].TypeName.MustBeUserKey;
				 ReturnValue[i].TypeName.MaximumCharacters = documentList[i].TypeName.MaximumCharacters;
				 ReturnValue[i].TypeName.MinimumCharacters = documentList[i].TypeName.MinimumCharacters;
				 ReturnValue[i].TypeName.Value = documentList[i].TypeName.Value;
				 ReturnValue[i].TypeName.Key = documentList[i].TypeName.Key;
				 ReturnValue[i].TypeName.OptionListDefined = documentList[i].TypeName.OptionListDefined;
				 ReturnValue[i].TypeName.OptionListExclusive = documentList[i].TypeName.OptionListExclusive;
				 ReturnValue[i].TypeName.Mandatory = documentList[i].TypeName.Mandatory;
				 ReturnValue[i].TypeName.OptionListId = documentList[i].TypeName.OptionListId;
				 ReturnValue[i].TypeName.ResourceId = documentList[i].TypeName.ResourceId;
				 ReturnValue[i].TypeName.Modifiable = documentList[i].TypeName.Modifiable;
				 ReturnValue[i].TypeName.FieldLabel = documentList[i].TypeName.FieldLabel;
				 ReturnValue[i].TypeName.FieldName = documentList[i].TypeName.FieldName;
 				 ReturnValue[i].TypeName.Tag = documentList[i].TypeName.Tag;
				 // OwnerAddressBook and Key are plain values on the document itself rather than
				 // field objects, so each takes a single assignment.
				 ReturnValue[i].OwnerAddressBook = documentList[i].OwnerAddressBook;
                 ReturnValue[i].Key = documentList[i].Key;
            } 
			
        }
        catch (MxException exErr)
        {
            // Error handling mirrors the group method: false, and a new ErrorMessage with Detail
            // and Message taken from the exception. ReturnValue may already be the partly filled
            // array sized from ReadList's count.
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

	/// <summary>
	/// SearchCatalogAccessGetQ1EndDate returns the end date of the first 
	/// quarter for a specified fiscal year.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="fiscalYear">
	/// Fiscal year.
	/// </param>
	/// <param name="ReturnValue">
	/// Quarter end date.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool SearchCatalogAccessGetQ1EndDate(string sLoginString,  int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the other methods: true and a null errMsg unless an MxException is
        // caught.
        bool bResult = true;
        errMsg = null;
        
        try
        {
            
			AddressBookMaster abMaster = GetAddressBookMaster();

            // A search catalog access object is created for the login string; the only input to
            // the quarter lookup below is fiscalYear.
            SearchCatalogAccess oSearchCatalogAccess = abMaster.CreateSearchCatalogAccess(sLoginString);
            oSearchCatalogAccess.PopulateFieldLabels = false;
			// The end date comes back as a string and is passed on unparsed, so its format is
			// whatever GetQ1EndDate produces, and fiscalYear is not range-checked here.
			// ReturnValue is assigned only if the call returns, so after an MxException the
			// caller's incoming string is unchanged.
			ReturnValue = oSearchCatalogAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException exErr)
        {
            // With false returned, the ref string still holds the caller's own value and must not
            // be read as a quarter end date.
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

	/// <summary>
	/// AddressAccessGetCurrentFiscalYear returns the current fiscal year for a 
	/// specified Valraria instance.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="ReturnValue">
	/// Current fiscal year for a specified Valraria instance.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool AddressAccessGetCurrentFiscalYear(string sLoginString,  ref int ReturnValue, out ErrorMessage errMsg)
    {
        // The login string is the only input; the result is true with a null errMsg unless an
        // MxException is caught.
        bool bResult = true;
        errMsg = null;
        
        try
        {
            
			AddressBookMaster abMaster = GetAddressBookMaster();

            AddressAccess oAddressAccess = abMaster.CreateAddressAccess(sLoginString);
            oAddressAccess.PopulateFieldLabels = false;
			// The year arrives as an int straight from GetCurrentFiscalYear and can be passed as
			// the fiscalYear argument of the quarter end date methods in this class. After an
			// MxException the assignment never happens and the caller's incoming int is unchanged.
			ReturnValue = oAddressAccess.GetCurrentFiscalYear();
        }
        catch (MxException exErr)
        {
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

	/// <summary>
	/// OptionAccessReadCorporateCurrencyKey returns the corporate currency key.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="ReturnValue">
	/// Corporate currency key.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool OptionAccessReadCorporateCurrencyKey(string sLoginString,  ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same start as the other methods: true, with errMsg null until an MxException is caught.
        bool bResult = true;
        errMsg = null;
        
        try
        {
            
			AddressBookMaster abMaster = GetAddressBookMaster();

            OptionAccess oOptionAccess = abMaster.CreateOptionAccess(sLoginString);
            oOptionAccess.PopulateFieldLabels = false;
			// The key is a string handed back as ReadCorporateCurrencyKey returned it; a failure
			// before the assignment completes leaves the caller's ref string as it was.
			ReturnValue = oOptionAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException exErr)
        {
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

	/// <summary>
	/// NoteAccessGetQ4EndDate returns the end date of the fourth quarter for a 
	/// specified fiscal year.
	/// </summary>
	/// <param name="sLoginString">
	/// Security login string to an instance of the data source.
	/// </param>
	/// <param name="fiscalYear">
	/// Fiscal year.
	/// </param>
	/// <param name="ReturnValue">
	/// Quarter end date.
	/// </param>
	/// <param name="errMsg">
	/// Error message.
	/// </param>
    [WebMethod]
    public bool NoteAccessGetQ4EndDate(string sLoginString,  int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the other methods: true and null until an MxException is caught.
        bool bResult = true;
        errMsg = null;
        
        try
        {
            
			AddressBookMaster abMaster = GetAddressBookMaster();

            // A note access object is created for the login string; the fourth quarter lookup
            // below takes only fiscalYear.
            NoteAccess oNoteAccess = abMaster.CreateNoteAccess(sLoginString);
            oNoteAccess.PopulateFieldLabels = false;
			// Like the first quarter method, the date is a string handed back unparsed, and
			// fiscalYear is passed through without a range check.
			ReturnValue = oNoteAccess.GetQ4EndDate(fiscalYear);
        }
        catch (MxException exErr)
        {
            // On failure the caller's incoming string is unchanged and errMsg carries the
            // exception's detail and message.
            bResult = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exErr.ErrorDetail;
            errMsg.Message = exErr.ErrorMessage;
        }
        
        return bResult;
        
    }

} // ValrariaWebServiceData
