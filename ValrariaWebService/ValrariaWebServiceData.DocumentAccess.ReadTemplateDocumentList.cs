using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


/// <summary>
/// This is the Web Service API that external clients can call into.  This web service can (and does) call into
/// other Data Layer and Common Layer functions to provide the Web Services API.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{


    #region Web Service API Methods

   

    /// <summary>
    /// Retrieve a rows of template documents from a DocumentAccess object.
    /// </summary>
    /// <param name="sLoginString">Login string</param>
    /// <param name="templateType">Template Type, e.g. "E-Mail"</param>
    /// <param name="iMaxRecords">The maximum number of documents to retrieve from the database</param>
    /// <param name="ReturnValue">The returned rows of documents</param>
    /// <param name="errMsg">ErrorMessage object containing details of error if the query fails, 
    /// null if no error</param>
    /// <returns>True if successful, false otherwise</returns>
    [System.Web.Services.WebMethod]
    public bool DocumentAccessReadTemplateDocumentList(
         string sLoginString
        ,string templateType
        ,int iMaxRecords
        ,ref TemplateDocument[] ReturnValue
        ,out ErrorMessage errMsg)
    {
       // The method starts out as successful. bOK turns false only in the catch, so the result is
       // true exactly when no MxException was thrown.
       bool bOK = true;
       // An out parameter must be assigned on every path. Setting it to null here is what gives
       // callers a null errMsg on success.
       errMsg = null;
       try {
          // A fresh DocumentAccess is created from the login string on every call. No session
          // state is kept in this service between calls.
          AddressBookMaster abMaster = this.GetAddressBookMaster();
          DocumentAccess documentAccess = abMaster.CreateDocumentAccess(sLoginString);
          // Labels are turned off before the read, yet FieldLabel is still copied below, so each
          // returned FieldLabel holds whatever the reader leaves there when labels are not
          // populated. Set this before ReadTemplateDocumentList, because the read is what uses the
          // flag.
          documentAccess.PopulateFieldLabels = false;
          // templateType and iMaxRecords are passed through unchecked. Any limit or matching rule
          // for them is applied by ReadTemplateDocumentList, not here.
          TemplateDocumentList ReturnValueList = documentAccess.ReadTemplateDocumentList(templateType, iMaxRecords);
          // The array is sized to the list count, so an empty result gives a zero-length array,
          // not null. If an MxException is thrown after this line, the caller's ref array has
          // already been replaced and may be only partly filled. If it is thrown before, the
          // caller gets back its original array unchanged.
          ReturnValue = new TemplateDocument[ReturnValueList.Count];
          for (int lpCount1 = 0; lpCount1 < ReturnValueList.Count; lpCount1++){
             // Each item is rebuilt property by property instead of taking the source object as it
             // is. This means only the properties listed below reach the client. A property added
             // to the source type is not returned until a line is added here.
             ReturnValue[lpCount1] = new TemplateDocument();
             // RecordId is copied with the value-range properties, like IsANote and DocumentBytes,
             // and not with the character-limit properties used by the text-like fields.
             ReturnValue[lpCount1].RecordId.Value = ReturnValueList[lpCount1].RecordId.Value;
             ReturnValue[lpCount1].RecordId.MaximumValue = ReturnValueList[lpCount1].RecordId.MaximumValue;
             ReturnValue[lpCount1].RecordId.MinimumValue = ReturnValueList[lpCount1].RecordId.MinimumValue;
             ReturnValue[lpCount1].RecordId.Key = ReturnValueList[lpCount1].RecordId.Key;
             ReturnValue[lpCount1].RecordId.OptionListDefined = ReturnValueList[lpCount1].RecordId.OptionListDefined;
             ReturnValue[lpCount1].RecordId.OptionListExclusive = ReturnValueList[lpCount1].RecordId.OptionListExclusive;
             ReturnValue[lpCount1].RecordId.Mandatory = ReturnValueList[lpCount1].RecordId.Mandatory;
             ReturnValue[lpCount1].RecordId.OptionListId = ReturnValueList[lpCount1].RecordId.OptionListId;
             ReturnValue[lpCount1].RecordId.ResourceId = ReturnValueList[lpCount1].RecordId.ResourceId;
             ReturnValue[lpCount1].RecordId.Modifiable = ReturnValueList[lpCount1].RecordId.Modifiable;
             ReturnValue[lpCount1].RecordId.FieldLabel = ReturnValueList[lpCount1].RecordId.FieldLabel;
             ReturnValue[lpCount1].RecordId.FieldName = ReturnValueList[lpCount1].RecordId.FieldName;
             ReturnValue[lpCount1].RecordId.Tag = ReturnValueList[lpCount1].RecordId.Tag;
             ReturnValue[lpCount1].Owner.Modifiable = ReturnValueList[lpCount1].Owner.Modifiable;
             ReturnValue[lpCount1].Owner.MustBeUserOrGroupKey = ReturnValueList[lpCount1].Owner.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].Owner.MustBeUserKey = ReturnValueList[lpCount1].Owner.MustBeUserKey;
             ReturnValue[lpCount1].Owner.MaximumCharacters = ReturnValueList[lpCount1].Owner.MaximumCharacters;
             ReturnValue[lpCount1].Owner.MinimumCharacters = ReturnValueList[lpCount1].Owner.MinimumCharacters;
             ReturnValue[lpCount1].Owner.Value = ReturnValueList[lpCount1].Owner.Value;
             ReturnValue[lpCount1].Owner.Key = ReturnValueList[lpCount1].Owner.Key;
             ReturnValue[lpCount1].Owner.OptionListDefined = ReturnValueList[lpCount1].Owner.OptionListDefined;
             ReturnValue[lpCount1].Owner.OptionListExclusive = ReturnValueList[lpCount1].Owner.OptionListExclusive;
             ReturnValue[lpCount1].Owner.Mandatory = ReturnValueList[lpCount1].Owner.Mandatory;
             ReturnValue[lpCount1].Owner.OptionListId = ReturnValueList[lpCount1].Owner.OptionListId;
             ReturnValue[lpCount1].Owner.ResourceId = ReturnValueList[lpCount1].Owner.ResourceId;
             ReturnValue[lpCount1].Owner.FieldLabel = ReturnValueList[lpCount1].Owner.FieldLabel;
             ReturnValue[lpCount1].Owner.FieldName = ReturnValueList[lpCount1].Owner.FieldName;
             ReturnValue[lpCount1].Owner.Tag = ReturnValueList[lpCount1].Owner.Tag;
             ReturnValue[lpCount1].Description.Modifiable = ReturnValueList[lpCount1].Description.Modifiable;
             ReturnValue[lpCount1].Description.MustBeUserOrGroupKey = ReturnValueList[lpCount1].Description.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].Description.MustBeUserKey = ReturnValueList[lpCount1].Description.MustBeUserKey;
             ReturnValue[lpCount1].Description.MaximumCharacters = ReturnValueList[lpCount1].Description.MaximumCharacters;
             ReturnValue[lpCount1].Description.MinimumCharacters = ReturnValueList[lpCount1].Description.MinimumCharacters;
             ReturnValue[lpCount1].Description.Value = ReturnValueList[lpCount1].Description.Value;
             ReturnValue[lpCount1].Description.Key = ReturnValueList[lpCount1].Description.Key;
             ReturnValue[lpCount1].Description.OptionListDefined = ReturnValueList[lpCount1].Description.OptionListDefined;
             ReturnValue[lpCount1].Description.OptionListExclusive = ReturnValueList[lpCount1].Description.OptionListExclusive;
             ReturnValue[lpCount1].Description.Mandatory = ReturnValueList[lpCount1].Description.Mandatory;
             ReturnValue[lpCount1].Description.OptionListId = ReturnValueList[lpCount1].Description.OptionListId;
             ReturnValue[lpCount1].Description.ResourceId = ReturnValueList[lpCount1].Description.ResourceId;
             ReturnValue[lpCount1].Description.FieldLabel = ReturnValueList[lpCount1].Description.FieldLabel;
             ReturnValue[lpCount1].Description.FieldName = ReturnValueList[lpCount1].Description.FieldName;
             ReturnValue[lpCount1].Description.Tag = ReturnValueList[lpCount1].Description.Tag;
             // The properties copied for each field follow that field's type. Date-time fields
             // have NullPossible and the patterns, text-like fields have the character limits and
             // MustBe*Key flags, and numeric-like fields have MinimumValue and MaximumValue. A new
             // field must copy the set that matches its own type.
             ReturnValue[lpCount1].DateTime.NullPossible = ReturnValueList[lpCount1].DateTime.NullPossible;
             ReturnValue[lpCount1].DateTime.TimeValue = ReturnValueList[lpCount1].DateTime.TimeValue;
             ReturnValue[lpCount1].DateTime.DateValue = ReturnValueList[lpCount1].DateTime.DateValue;
             ReturnValue[lpCount1].DateTime.Value = ReturnValueList[lpCount1].DateTime.Value;
             // The three pattern properties come from static members of MxDateTime, not from the
             // source item. Every returned document therefore carries the same pattern strings,
             // whatever the stored item held.
             ReturnValue[lpCount1].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
             ReturnValue[lpCount1].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
             ReturnValue[lpCount1].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
             ReturnValue[lpCount1].DateTime.Key = ReturnValueList[lpCount1].DateTime.Key;
             ReturnValue[lpCount1].DateTime.OptionListDefined = ReturnValueList[lpCount1].DateTime.OptionListDefined;
             ReturnValue[lpCount1].DateTime.OptionListExclusive = ReturnValueList[lpCount1].DateTime.OptionListExclusive;
             ReturnValue[lpCount1].DateTime.Mandatory = ReturnValueList[lpCount1].DateTime.Mandatory;
             ReturnValue[lpCount1].DateTime.OptionListId = ReturnValueList[lpCount1].DateTime.OptionListId;
             ReturnValue[lpCount1].DateTime.ResourceId = ReturnValueList[lpCount1].DateTime.ResourceId;
             ReturnValue[lpCount1].DateTime.Modifiable = ReturnValueList[lpCount1].DateTime.Modifiable;
             ReturnValue[lpCount1].DateTime.FieldLabel = ReturnValueList[lpCount1].DateTime.FieldLabel;
             ReturnValue[lpCount1].DateTime.FieldName = ReturnValueList[lpCount1].DateTime.FieldName;
             ReturnValue[lpCount1].DateTime.Tag = ReturnValueList[lpCount1].DateTime.Tag;
             ReturnValue[lpCount1].Creator.Modifiable = ReturnValueList[lpCount1].Creator.Modifiable;
             ReturnValue[lpCount1].Creator.MustBeUserOrGroupKey = ReturnValueList[lpCount1].Creator.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].Creator.MustBeUserKey = ReturnValueList[lpCount1].Creator.MustBeUserKey;
             ReturnValue[lpCount1].Creator.MaximumCharacters = ReturnValueList[lpCount1].Creator.MaximumCharacters;
             ReturnValue[lpCount1].Creator.MinimumCharacters = ReturnValueList[lpCount1].Creator.MinimumCharacters;
             ReturnValue[lpCount1].Creator.Value = ReturnValueList[lpCount1].Creator.Value;
             ReturnValue[lpCount1].Creator.Key = ReturnValueList[lpCount1].Creator.Key;
             ReturnValue[lpCount1].Creator.OptionListDefined = ReturnValueList[lpCount1].Creator.OptionListDefined;
             ReturnValue[lpCount1].Creator.OptionListExclusive = ReturnValueList[lpCount1].Creator.OptionListExclusive;
             ReturnValue[lpCount1].Creator.Mandatory = ReturnValueList[lpCount1].Creator.Mandatory;
             ReturnValue[lpCount1].Creator.OptionListId = ReturnValueList[lpCount1].Creator.OptionListId;
             ReturnValue[lpCount1].Creator.ResourceId = ReturnValueList[lpCount1].Creator.ResourceId;
             ReturnValue[lpCount1].Creator.FieldLabel = ReturnValueList[lpCount1].Creator.FieldLabel;
             ReturnValue[lpCount1].Creator.FieldName = ReturnValueList[lpCount1].Creator.FieldName;
             ReturnValue[lpCount1].Creator.Tag = ReturnValueList[lpCount1].Creator.Tag;
             ReturnValue[lpCount1].IsANote.Value = ReturnValueList[lpCount1].IsANote.Value;
             ReturnValue[lpCount1].IsANote.MaximumValue = ReturnValueList[lpCount1].IsANote.MaximumValue;
             ReturnValue[lpCount1].IsANote.MinimumValue = ReturnValueList[lpCount1].IsANote.MinimumValue;
             ReturnValue[lpCount1].IsANote.Key = ReturnValueList[lpCount1].IsANote.Key;
             ReturnValue[lpCount1].IsANote.OptionListDefined = ReturnValueList[lpCount1].IsANote.OptionListDefined;
             ReturnValue[lpCount1].IsANote.OptionListExclusive = ReturnValueList[lpCount1].IsANote.OptionListExclusive;
             ReturnValue[lpCount1].IsANote.Mandatory = ReturnValueList[lpCount1].IsANote.Mandatory;
             ReturnValue[lpCount1].IsANote.OptionListId = ReturnValueList[lpCount1].IsANote.OptionListId;
             ReturnValue[lpCount1].IsANote.ResourceId = ReturnValueList[lpCount1].IsANote.ResourceId;
             ReturnValue[lpCount1].IsANote.Modifiable = ReturnValueList[lpCount1].IsANote.Modifiable;
             ReturnValue[lpCount1].IsANote.FieldLabel = ReturnValueList[lpCount1].IsANote.FieldLabel;
             ReturnValue[lpCount1].IsANote.FieldName = ReturnValueList[lpCount1].IsANote.FieldName;
             ReturnValue[lpCount1].IsANote.Tag = ReturnValueList[lpCount1].IsANote.Tag;
             ReturnValue[lpCount1].NoteText.Modifiable = ReturnValueList[lpCount1].NoteText.Modifiable;
             ReturnValue[lpCount1].NoteText.MustBeUserOrGroupKey = ReturnValueList[lpCount1].NoteText.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].NoteText.MustBeUserKey = ReturnValueList[lpCount1].NoteText.MustBeUserKey;
             ReturnValue[lpCount1].NoteText.MaximumCharacters = ReturnValueList[lpCount1].NoteText.MaximumCharacters;
             ReturnValue[lpCount1].NoteText.MinimumCharacters = ReturnValueList[lpCount1].NoteText.MinimumCharacters;
             ReturnValue[lpCount1].NoteText.Value = ReturnValueList[lpCount1].NoteText.Value;
             ReturnValue[lpCount1].NoteText.Key = ReturnValueList[lpCount1].NoteText.Key;
             ReturnValue[lpCount1].NoteText.OptionListDefined = ReturnValueList[lpCount1].NoteText.OptionListDefined;
             ReturnValue[lpCount1].NoteText.OptionListExclusive = ReturnValueList[lpCount1].NoteText.OptionListExclusive;
             ReturnValue[lpCount1].NoteText.Mandatory = ReturnValueList[lpCount1].NoteText.Mandatory;
             ReturnValue[lpCount1].NoteText.OptionListId = ReturnValueList[lpCount1].NoteText.OptionListId;
             ReturnValue[lpCount1].NoteText.ResourceId = ReturnValueList[lpCount1].NoteText.ResourceId;
             ReturnValue[lpCount1].NoteText.FieldLabel = ReturnValueList[lpCount1].NoteText.FieldLabel;
             ReturnValue[lpCount1].NoteText.FieldName = ReturnValueList[lpCount1].NoteText.FieldName;
             ReturnValue[lpCount1].NoteText.Tag = ReturnValueList[lpCount1].NoteText.Tag;
             ReturnValue[lpCount1].LongDescription.Modifiable = ReturnValueList[lpCount1].LongDescription.Modifiable;
             ReturnValue[lpCount1].LongDescription.MustBeUserOrGroupKey = ReturnValueList[lpCount1].LongDescription.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].LongDescription.MustBeUserKey = ReturnValueList[lpCount1].LongDescription.MustBeUserKey;
             ReturnValue[lpCount1].LongDescription.MaximumCharacters = ReturnValueList[lpCount1].LongDescription.MaximumCharacters;
             ReturnValue[lpCount1].LongDescription.MinimumCharacters = ReturnValueList[lpCount1].LongDescription.MinimumCharacters;
             ReturnValue[lpCount1].LongDescription.Value = ReturnValueList[lpCount1].LongDescription.Value;
             ReturnValue[lpCount1].LongDescription.Key = ReturnValueList[lpCount1].LongDescription.Key;
             ReturnValue[lpCount1].LongDescription.OptionListDefined = ReturnValueList[lpCount1].LongDescription.OptionListDefined;
             ReturnValue[lpCount1].LongDescription.OptionListExclusive = ReturnValueList[lpCount1].LongDescription.OptionListExclusive;
             ReturnValue[lpCount1].LongDescription.Mandatory = ReturnValueList[lpCount1].LongDescription.Mandatory;
             ReturnValue[lpCount1].LongDescription.OptionListId = ReturnValueList[lpCount1].LongDescription.OptionListId;
             ReturnValue[lpCount1].LongDescription.ResourceId = ReturnValueList[lpCount1].LongDescription.ResourceId;
             ReturnValue[lpCount1].LongDescription.FieldLabel = ReturnValueList[lpCount1].LongDescription.FieldLabel;
             ReturnValue[lpCount1].LongDescription.FieldName = ReturnValueList[lpCount1].LongDescription.FieldName;
             ReturnValue[lpCount1].LongDescription.Tag = ReturnValueList[lpCount1].LongDescription.Tag;
             // DocumentBytes is copied by assignment like every other Value, so whatever the
             // source Value holds is handed to the serializer as it is.
             ReturnValue[lpCount1].DocumentBytes.Value = ReturnValueList[lpCount1].DocumentBytes.Value;
             ReturnValue[lpCount1].DocumentBytes.MaximumValue = ReturnValueList[lpCount1].DocumentBytes.MaximumValue;
             ReturnValue[lpCount1].DocumentBytes.MinimumValue = ReturnValueList[lpCount1].DocumentBytes.MinimumValue;
             ReturnValue[lpCount1].DocumentBytes.Key = ReturnValueList[lpCount1].DocumentBytes.Key;
             ReturnValue[lpCount1].DocumentBytes.OptionListDefined = ReturnValueList[lpCount1].DocumentBytes.OptionListDefined;
             ReturnValue[lpCount1].DocumentBytes.OptionListExclusive = ReturnValueList[lpCount1].DocumentBytes.OptionListExclusive;
             ReturnValue[lpCount1].DocumentBytes.Mandatory = ReturnValueList[lpCount1].DocumentBytes.Mandatory;
             ReturnValue[lpCount1].DocumentBytes.OptionListId = ReturnValueList[lpCount1].DocumentBytes.OptionListId;
             ReturnValue[lpCount1].DocumentBytes.ResourceId = ReturnValueList[lpCount1].DocumentBytes.ResourceId;
             ReturnValue[lpCount1].DocumentBytes.Modifiable = ReturnValueList[lpCount1].DocumentBytes.Modifiable;
             ReturnValue[lpCount1].DocumentBytes.FieldLabel = ReturnValueList[lpCount1].DocumentBytes.FieldLabel;
             ReturnValue[lpCount1].DocumentBytes.FieldName = ReturnValueList[lpCount1].DocumentBytes.FieldName;
             ReturnValue[lpCount1].DocumentBytes.Tag = ReturnValueList[lpCount1].DocumentBytes.Tag;
             ReturnValue[lpCount1].Category.Modifiable = ReturnValueList[lpCount1].Category.Modifiable;
             ReturnValue[lpCount1].Category.MustBeUserOrGroupKey = ReturnValueList[lpCount1].Category.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].Category.MustBeUserKey = ReturnValueList[lpCount1].Category.MustBeUserKey;
             ReturnValue[lpCount1].Category.MaximumCharacters = ReturnValueList[lpCount1].Category.MaximumCharacters;
             ReturnValue[lpCount1].Category.MinimumCharacters = ReturnValueList[lpCount1].Category.MinimumCharacters;
             ReturnValue[lpCount1].Category.Value = ReturnValueList[lpCount1].Category.Value;
             ReturnValue[lpCount1].Category.Key = ReturnValueList[lpCount1].Category.Key;
             ReturnValue[lpCount1].Category.OptionListDefined = ReturnValueList[lpCount1].Category.OptionListDefined;
             ReturnValue[lpCount1].Category.OptionListExclusive = ReturnValueList[lpCount1].Category.OptionListExclusive;
             ReturnValue[lpCount1].Category.Mandatory = ReturnValueList[lpCount1].Category.Mandatory;
             ReturnValue[lpCount1].Category.OptionListId = ReturnValueList[lpCount1].Category.OptionListId;
             ReturnValue[lpCount1].Category.ResourceId = ReturnValueList[lpCount1].Category.ResourceId;
             ReturnValue[lpCount1].Category.FieldLabel = ReturnValueList[lpCount1].Category.FieldLabel;
             ReturnValue[lpCount1].Category.FieldName = ReturnValueList[lpCount1].Category.FieldName;
             ReturnValue[lpCount1].Category.Tag = ReturnValueList[lpCount1].Category.Tag;
             ReturnValue[lpCount1].TemplateType.Modifiable = ReturnValueList[lpCount1].TemplateType.Modifiable;
             ReturnValue[lpCount1].TemplateType.MustBeUserOrGroupKey = ReturnValueList[lpCount1].TemplateType.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].TemplateType.MustBeUserKey = ReturnValueList[lpCount1].TemplateType.MustBeUserKey;
             ReturnValue[lpCount1].TemplateType.MaximumCharacters = ReturnValueList[lpCount1].TemplateType.MaximumCharacters;
             ReturnValue[lpCount1].TemplateType.MinimumCharacters = ReturnValueList[lpCount1].TemplateType.MinimumCharacters;
             ReturnValue[lpCount1].TemplateType.Value = ReturnValueList[lpCount1].TemplateType.Value;
             ReturnValue[lpCount1].TemplateType.Key = ReturnValueList[lpCount1].TemplateType.Key;
             ReturnValue[lpCount1].TemplateType.OptionListDefined = ReturnValueList[lpCount1].TemplateType.OptionListDefined;
             ReturnValue[lpCount1].TemplateType.OptionListExclusive = ReturnValueList[lpCount1].TemplateType.OptionListExclusive;
             ReturnValue[lpCount1].TemplateType.Mandatory = ReturnValueList[lpCount1].TemplateType.Mandatory;
             ReturnValue[lpCount1].TemplateType.OptionListId = ReturnValueList[lpCount1].TemplateType.OptionListId;
             ReturnValue[lpCount1].TemplateType.ResourceId = ReturnValueList[lpCount1].TemplateType.ResourceId;
             ReturnValue[lpCount1].TemplateType.FieldLabel = ReturnValueList[lpCount1].TemplateType.FieldLabel;
             ReturnValue[lpCount1].TemplateType.FieldName = ReturnValueList[lpCount1].TemplateType.FieldName;
             ReturnValue[lpCount1].TemplateType.Tag = ReturnValueList[lpCount1].TemplateType.Tag;
             ReturnValue[lpCount1].TemplateText.Modifiable = ReturnValueList[lpCount1].TemplateText.Modifiable;
             ReturnValue[lpCount1].TemplateText.MustBeUserOrGroupKey = ReturnValueList[lpCount1].TemplateText.MustBeUserOrGroupKey;
             ReturnValue[lpCount1].TemplateText.MustBeUserKey = ReturnValueList[lpCount1].TemplateText.MustBeUserKey;
             ReturnValue[lpCount1].TemplateText.MaximumCharacters = ReturnValueList[lpCount1].TemplateText.MaximumCharacters;
             ReturnValue[lpCount1].TemplateText.MinimumCharacters = ReturnValueList[lpCount1].TemplateText.MinimumCharacters;
             ReturnValue[lpCount1].TemplateText.Value = ReturnValueList[lpCount1].TemplateText.Value;
             ReturnValue[lpCount1].TemplateText.Key = ReturnValueList[lpCount1].TemplateText.Key;
             ReturnValue[lpCount1].TemplateText.OptionListDefined = ReturnValueList[lpCount1].TemplateText.OptionListDefined;
             ReturnValue[lpCount1].TemplateText.OptionListExclusive = ReturnValueList[lpCount1].TemplateText.OptionListExclusive;
             ReturnValue[lpCount1].TemplateText.Mandatory = ReturnValueList[lpCount1].TemplateText.Mandatory;
             ReturnValue[lpCount1].TemplateText.OptionListId = ReturnValueList[lpCount1].TemplateText.OptionListId;
             ReturnValue[lpCount1].TemplateText.ResourceId = ReturnValueList[lpCount1].TemplateText.ResourceId;
             ReturnValue[lpCount1].TemplateText.FieldLabel = ReturnValueList[lpCount1].TemplateText.FieldLabel;
             ReturnValue[lpCount1].TemplateText.FieldName = ReturnValueList[lpCount1].TemplateText.FieldName;
             ReturnValue[lpCount1].TemplateText.Tag = ReturnValueList[lpCount1].TemplateText.Tag;
             // These three are plain properties of the document itself, not field objects, so they
             // have no settings to copy beyond the value.
             ReturnValue[lpCount1].Text = ReturnValueList[lpCount1].Text;
             ReturnValue[lpCount1].OwnerAddressBook = ReturnValueList[lpCount1].OwnerAddressBook;
             ReturnValue[lpCount1].Key = ReturnValueList[lpCount1].Key;
          }
       }
       catch (MxException abMxException)
       {		
          // On failure the method returns false, and errMsg holds the Detail and Message from the
          // data layer exception.
          bOK = false;
          errMsg = new ErrorMessage();
          errMsg.Detail = abMxException.ErrorDetail;
          errMsg.Message = abMxException.ErrorMessage;	
       }
       // The Boolean result is the only reliable success signal. ReturnValue may be stale or
       // partial when it is false.
       return bOK; 
    }

   
    /// <summary>
    /// Method to return the date that Q3 starts for a year specified
    /// </summary>
    /// <param name="sLoginString">Login string</param>
    /// <param name="fiscalYear">The year to investigate</param>
    /// <param name="ReturnValue">The returned date (Q3 start date)</param>
    /// <param name="errMsg">ErrorMessage object containing details of error if the query fails, 
    /// null if no error</param>
    /// <returns>True if successful, false otherwise</returns>
    [System.Web.Services.WebMethod]
    public bool CustomizationAccessGetQ3StartDate(
         string sLoginString
        ,int fiscalYear
        ,ref string ReturnValue
        ,out ErrorMessage errMsg)
    {
       // As above, the result is true unless an MxException is caught. If one is thrown before
       // this assignment, ReturnValue keeps the caller's incoming value.
       bool bOK = true;
       errMsg = null;
       try {
          // As in the template call, a new access object is created from the login string each
          // time, so authentication happens per request.
          AddressBookMaster abMaster = this.GetAddressBookMaster();
          CustomizationAccess customizationAccess = abMaster.CreateCustomizationAccess(sLoginString);
          // Labels are turned off to match the other calls. GetQ3StartDate only returns a string
          // here, so no label data reaches the client.
          customizationAccess.PopulateFieldLabels = false;
          // The date comes back as the string GetQ3StartDate produces and is not parsed or
          // reformatted here. Its format is whatever that method uses. fiscalYear is passed
          // through without a range check.
          ReturnValue = customizationAccess.GetQ3StartDate(fiscalYear);
       }
       catch (MxException abMxException)
       {		
          // On failure ReturnValue is not cleared, so callers should read it only when the method
          // returns true.
          bOK = false;
          errMsg = new ErrorMessage();
          errMsg.Detail = abMxException.ErrorDetail;
          errMsg.Message = abMxException.ErrorMessage;	
       }
       // The returned flag, not ReturnValue, tells the caller whether the date is valid.
       return bOK; 
    }

    #endregion
 
  
}
