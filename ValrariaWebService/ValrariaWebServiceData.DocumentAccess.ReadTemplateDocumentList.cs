/*
 * Exposes two web methods that both follow one pattern: get the AddressBookMaster from
 * GetAddressBookMaster, create an access object from the caller's login string, turn off
 * PopulateFieldLabels, make one data call, and pass the result back through a ref parameter. The
 * template-list method also copies each item of the returned TemplateDocumentList, member by
 * member, into a newly built TemplateDocument array. Both report the outcome through the bool
 * return and the out ErrorMessage: true with errMsg null on success, or false with errMsg filled
 * from a caught MxException. Exceptions of any other type are not caught here and leave the method
 * unchanged.
 */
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
       // Starts as true and becomes false only in the MxException handler, so any run that
       // finishes the try block returns true, even one that finds no templates.
       bool bOK = true;
       // An out parameter must be assigned on every path before the method returns, and null is
       // the success value. The catch block is the only place that replaces it.
       errMsg = null;
       try {
          // Each call to a web method gets its master object here and builds a new access object
          // from it. No access object is kept between calls.
          AddressBookMaster abMaster = this.GetAddressBookMaster();
          // The login string goes straight to CreateDocumentAccess without being checked here. If
          // that call rejects it by throwing MxException, control jumps to the catch block before
          // ReturnValue is touched, so the caller gets back its own ref value unchanged.
          DocumentAccess documentAccess = abMaster.CreateDocumentAccess(sLoginString);
          // This is set before ReadTemplateDocumentList so it applies to that read. The FieldLabel
          // members copied below carry whatever the read left in them.
          documentAccess.PopulateFieldLabels = false;
          // templateType and iMaxRecords are passed through as given, with no range or null check
          // in this method. Any limit or filtering is done by ReadTemplateDocumentList.
          TemplateDocumentList ReturnValueList = documentAccess.ReadTemplateDocumentList(templateType, iMaxRecords);
          // The array is sized from the list's Count, not from iMaxRecords. For example, a request
          // for 10 that yields 3 items gives an array of length 3. An empty list gives a
          // zero-length array and a true result rather than a null ReturnValue. This assignment
          // replaces whatever array the caller passed in.
          ReturnValue = new TemplateDocument[ReturnValueList.Count];
          // One pass per list item, reading Count on each test. Element index of the array always
          // matches element index of the list, so the output order is the order
          // ReadTemplateDocumentList returned.
          for (int index = 0; index < ReturnValueList.Count; index++){
             // The lines below write into RecordId, Owner and the other members without creating
             // them. They rely on this constructor having created each one. If one is null, a
             // NullReferenceException is thrown, and the MxException handler does not catch it.
             ReturnValue[index] = new TemplateDocument();
             // RecordId is copied through Value, MaximumValue and MinimumValue, plus the shared
             // descriptor members (Key, option-list flags, Mandatory, ids, Modifiable, FieldLabel,
             // FieldName, Tag). IsANote and DocumentBytes below use the same member set.
             ReturnValue[index].RecordId.Value = ReturnValueList[index].RecordId.Value;
             ReturnValue[index].RecordId.MaximumValue = ReturnValueList[index].RecordId.MaximumValue;
             ReturnValue[index].RecordId.MinimumValue = ReturnValueList[index].RecordId.MinimumValue;
             ReturnValue[index].RecordId.Key = ReturnValueList[index].RecordId.Key;
             ReturnValue[index].RecordId.OptionListDefined = ReturnValueList[index].RecordId.OptionListDefined;
             ReturnValue[index].RecordId.OptionListExclusive = ReturnValueList[index].RecordId.OptionListExclusive;
             ReturnValue[index].RecordId.Mandatory = ReturnValueList[index].RecordId.Mandatory;
             ReturnValue[index].RecordId.OptionListId = ReturnValueList[index].RecordId.OptionListId;
             ReturnValue[index].RecordId.ResourceId = ReturnValueList[index].RecordId.ResourceId;
             ReturnValue[index].RecordId.Modifiable = ReturnValueList[index].RecordId.Modifiable;
             ReturnValue[index].RecordId.FieldLabel = ReturnValueList[index].RecordId.FieldLabel;
             ReturnValue[index].RecordId.FieldName = ReturnValueList[index].RecordId.FieldName;
             ReturnValue[index].RecordId.Tag = ReturnValueList[index].RecordId.Tag;
             // Owner is copied through a different member set: Modifiable, MustBeUserOrGroupKey,
             // MustBeUserKey, MaximumCharacters, MinimumCharacters and Value, then the shared
             // descriptor members. Description, Creator, NoteText, LongDescription, Category,
             // TemplateType and TemplateText follow the same order.
             ReturnValue[index].Owner.Modifiable = ReturnValueList[index].Owner.Modifiable;
             ReturnValue[index].Owner.MustBeUserOrGroupKey = ReturnValueList[index].Owner.MustBeUserOrGroupKey;
             ReturnValue[index].Owner.MustBeUserKey = ReturnValueList[index].Owner.MustBeUserKey;
             ReturnValue[index].Owner.MaximumCharacters = ReturnValueList[index].Owner.MaximumCharacters;
             ReturnValue[index].Owner.MinimumCharacters = ReturnValueList[index].Owner.MinimumCharacters;
             ReturnValue[index].Owner.Value = ReturnValueList[index].Owner.Value;
             ReturnValue[index].Owner.Key = ReturnValueList[index].Owner.Key;
             ReturnValue[index].Owner.OptionListDefined = ReturnValueList[index].Owner.OptionListDefined;
             ReturnValue[index].Owner.OptionListExclusive = ReturnValueList[index].Owner.OptionListExclusive;
             ReturnValue[index].Owner.Mandatory = ReturnValueList[index].Owner.Mandatory;
             ReturnValue[index].Owner.OptionListId = ReturnValueList[index].Owner.OptionListId;
             ReturnValue[index].Owner.ResourceId = ReturnValueList[index].Owner.ResourceId;
             ReturnValue[index].Owner.FieldLabel = ReturnValueList[index].Owner.FieldLabel;
             ReturnValue[index].Owner.FieldName = ReturnValueList[index].Owner.FieldName;
             ReturnValue[index].Owner.Tag = ReturnValueList[index].Owner.Tag;
             // Description uses the same member set as Owner. Any member added to the source type
             // has to be added to this block too, because nothing here copies a field as a whole.
             ReturnValue[index].Description.Modifiable = ReturnValueList[index].Description.Modifiable;
             ReturnValue[index].Description.MustBeUserOrGroupKey = ReturnValueList[index].Description.MustBeUserOrGroupKey;
             ReturnValue[index].Description.MustBeUserKey = ReturnValueList[index].Description.MustBeUserKey;
             ReturnValue[index].Description.MaximumCharacters = ReturnValueList[index].Description.MaximumCharacters;
             ReturnValue[index].Description.MinimumCharacters = ReturnValueList[index].Description.MinimumCharacters;
             ReturnValue[index].Description.Value = ReturnValueList[index].Description.Value;
             ReturnValue[index].Description.Key = ReturnValueList[index].Description.Key;
             ReturnValue[index].Description.OptionListDefined = ReturnValueList[index].Description.OptionListDefined;
             ReturnValue[index].Description.OptionListExclusive = ReturnValueList[index].Description.OptionListExclusive;
             ReturnValue[index].Description.Mandatory = ReturnValueList[index].Description.Mandatory;
             ReturnValue[index].Description.OptionListId = ReturnValueList[index].Description.OptionListId;
             ReturnValue[index].Description.ResourceId = ReturnValueList[index].Description.ResourceId;
             ReturnValue[index].Description.FieldLabel = ReturnValueList[index].Description.FieldLabel;
             ReturnValue[index].Description.FieldName = ReturnValueList[index].Description.FieldName;
             ReturnValue[index].Description.Tag = ReturnValueList[index].Description.Tag;
             // DateTime carries NullPossible and separate TimeValue, DateValue and Value members.
             // Each one is copied on its own, so all three parts match the source item.
             ReturnValue[index].DateTime.NullPossible = ReturnValueList[index].DateTime.NullPossible;
             ReturnValue[index].DateTime.TimeValue = ReturnValueList[index].DateTime.TimeValue;
             ReturnValue[index].DateTime.DateValue = ReturnValueList[index].DateTime.DateValue;
             ReturnValue[index].DateTime.Value = ReturnValueList[index].DateTime.Value;
             // The three pattern members are not taken from the source item. They come from static
             // members of Valraria.Data.MxDateTime, so every element in the array gets the same
             // pattern values whatever the source held.
             ReturnValue[index].DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
             ReturnValue[index].DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
             ReturnValue[index].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
             ReturnValue[index].DateTime.Key = ReturnValueList[index].DateTime.Key;
             ReturnValue[index].DateTime.OptionListDefined = ReturnValueList[index].DateTime.OptionListDefined;
             ReturnValue[index].DateTime.OptionListExclusive = ReturnValueList[index].DateTime.OptionListExclusive;
             ReturnValue[index].DateTime.Mandatory = ReturnValueList[index].DateTime.Mandatory;
             ReturnValue[index].DateTime.OptionListId = ReturnValueList[index].DateTime.OptionListId;
             ReturnValue[index].DateTime.ResourceId = ReturnValueList[index].DateTime.ResourceId;
             ReturnValue[index].DateTime.Modifiable = ReturnValueList[index].DateTime.Modifiable;
             ReturnValue[index].DateTime.FieldLabel = ReturnValueList[index].DateTime.FieldLabel;
             ReturnValue[index].DateTime.FieldName = ReturnValueList[index].DateTime.FieldName;
             ReturnValue[index].DateTime.Tag = ReturnValueList[index].DateTime.Tag;
             // Creator is copied with the same member set as Owner.
             ReturnValue[index].Creator.Modifiable = ReturnValueList[index].Creator.Modifiable;
             ReturnValue[index].Creator.MustBeUserOrGroupKey = ReturnValueList[index].Creator.MustBeUserOrGroupKey;
             ReturnValue[index].Creator.MustBeUserKey = ReturnValueList[index].Creator.MustBeUserKey;
             ReturnValue[index].Creator.MaximumCharacters = ReturnValueList[index].Creator.MaximumCharacters;
             ReturnValue[index].Creator.MinimumCharacters = ReturnValueList[index].Creator.MinimumCharacters;
             ReturnValue[index].Creator.Value = ReturnValueList[index].Creator.Value;
             ReturnValue[index].Creator.Key = ReturnValueList[index].Creator.Key;
             ReturnValue[index].Creator.OptionListDefined = ReturnValueList[index].Creator.OptionListDefined;
             ReturnValue[index].Creator.OptionListExclusive = ReturnValueList[index].Creator.OptionListExclusive;
             ReturnValue[index].Creator.Mandatory = ReturnValueList[index].Creator.Mandatory;
             ReturnValue[index].Creator.OptionListId = ReturnValueList[index].Creator.OptionListId;
             ReturnValue[index].Creator.ResourceId = ReturnValueList[index].Creator.ResourceId;
             ReturnValue[index].Creator.FieldLabel = ReturnValueList[index].Creator.FieldLabel;
             ReturnValue[index].Creator.FieldName = ReturnValueList[index].Creator.FieldName;
             ReturnValue[index].Creator.Tag = ReturnValueList[index].Creator.Tag;
             // IsANote uses the same Value, MaximumValue and MinimumValue set as RecordId, not the
             // character-limit set.
             ReturnValue[index].IsANote.Value = ReturnValueList[index].IsANote.Value;
             ReturnValue[index].IsANote.MaximumValue = ReturnValueList[index].IsANote.MaximumValue;
             ReturnValue[index].IsANote.MinimumValue = ReturnValueList[index].IsANote.MinimumValue;
             ReturnValue[index].IsANote.Key = ReturnValueList[index].IsANote.Key;
             ReturnValue[index].IsANote.OptionListDefined = ReturnValueList[index].IsANote.OptionListDefined;
             ReturnValue[index].IsANote.OptionListExclusive = ReturnValueList[index].IsANote.OptionListExclusive;
             ReturnValue[index].IsANote.Mandatory = ReturnValueList[index].IsANote.Mandatory;
             ReturnValue[index].IsANote.OptionListId = ReturnValueList[index].IsANote.OptionListId;
             ReturnValue[index].IsANote.ResourceId = ReturnValueList[index].IsANote.ResourceId;
             ReturnValue[index].IsANote.Modifiable = ReturnValueList[index].IsANote.Modifiable;
             ReturnValue[index].IsANote.FieldLabel = ReturnValueList[index].IsANote.FieldLabel;
             ReturnValue[index].IsANote.FieldName = ReturnValueList[index].IsANote.FieldName;
             ReturnValue[index].IsANote.Tag = ReturnValueList[index].IsANote.Tag;
             // NoteText and the LongDescription block after it are copied with the same member set
             // as Owner.
             ReturnValue[index].NoteText.Modifiable = ReturnValueList[index].NoteText.Modifiable;
             ReturnValue[index].NoteText.MustBeUserOrGroupKey = ReturnValueList[index].NoteText.MustBeUserOrGroupKey;
             ReturnValue[index].NoteText.MustBeUserKey = ReturnValueList[index].NoteText.MustBeUserKey;
             ReturnValue[index].NoteText.MaximumCharacters = ReturnValueList[index].NoteText.MaximumCharacters;
             ReturnValue[index].NoteText.MinimumCharacters = ReturnValueList[index].NoteText.MinimumCharacters;
             ReturnValue[index].NoteText.Value = ReturnValueList[index].NoteText.Value;
             ReturnValue[index].NoteText.Key = ReturnValueList[index].NoteText.Key;
             ReturnValue[index].NoteText.OptionListDefined = ReturnValueList[index].NoteText.OptionListDefined;
             ReturnValue[index].NoteText.OptionListExclusive = ReturnValueList[index].NoteText.OptionListExclusive;
             ReturnValue[index].NoteText.Mandatory = ReturnValueList[index].NoteText.Mandatory;
             ReturnValue[index].NoteText.OptionListId = ReturnValueList[index].NoteText.OptionListId;
             ReturnValue[index].NoteText.ResourceId = ReturnValueList[index].NoteText.ResourceId;
             ReturnValue[index].NoteText.FieldLabel = ReturnValueList[index].NoteText.FieldLabel;
             ReturnValue[index].NoteText.FieldName = ReturnValueList[index].NoteText.FieldName;
             ReturnValue[index].NoteText.Tag = ReturnValueList[index].NoteText.Tag;
             ReturnValue[index].LongDescription.Modifiable = ReturnValueList[index].LongDescription.Modifiable;
             ReturnValue[index].LongDescription.MustBeUserOrGroupKey = ReturnValueList[index].LongDescription.MustBeUserOrGroupKey;
             ReturnValue[index].LongDescription.MustBeUserKey = ReturnValueList[index].LongDescription.MustBeUserKey;
             ReturnValue[index].LongDescription.MaximumCharacters = ReturnValueList[index].LongDescription.MaximumCharacters;
             ReturnValue[index].LongDescription.MinimumCharacters = ReturnValueList[index].LongDescription.MinimumCharacters;
             ReturnValue[index].LongDescription.Value = ReturnValueList[index].LongDescription.Value;
             ReturnValue[index].LongDescription.Key = ReturnValueList[index].LongDescription.Key;
             ReturnValue[index].LongDescription.OptionListDefined = ReturnValueList[index].LongDescription.OptionListDefined;
             ReturnValue[index].LongDescription.OptionListExclusive = ReturnValueList[index].LongDescription.OptionListExclusive;
             ReturnValue[index].LongDescription.Mandatory = ReturnValueList[index].LongDescription.Mandatory;
             ReturnValue[index].LongDescription.OptionListId = ReturnValueList[index].LongDescription.OptionListId;
             ReturnValue[index].LongDescription.ResourceId = ReturnValueList[index].LongDescription.ResourceId;
             ReturnValue[index].LongDescription.FieldLabel = ReturnValueList[index].LongDescription.FieldLabel;
             ReturnValue[index].LongDescription.FieldName = ReturnValueList[index].LongDescription.FieldName;
             ReturnValue[index].LongDescription.Tag = ReturnValueList[index].LongDescription.Tag;
             // DocumentBytes is copied with the same member set as RecordId. Value is assigned
             // directly, so the element receives whatever Value refers to on the source item.
             ReturnValue[index].DocumentBytes.Value = ReturnValueList[index].DocumentBytes.Value;
             ReturnValue[index].DocumentBytes.MaximumValue = ReturnValueList[index].DocumentBytes.MaximumValue;
             ReturnValue[index].DocumentBytes.MinimumValue = ReturnValueList[index].DocumentBytes.MinimumValue;
             ReturnValue[index].DocumentBytes.Key = ReturnValueList[index].DocumentBytes.Key;
             ReturnValue[index].DocumentBytes.OptionListDefined = ReturnValueList[index].DocumentBytes.OptionListDefined;
             ReturnValue[index].DocumentBytes.OptionListExclusive = ReturnValueList[index].DocumentBytes.OptionListExclusive;
             ReturnValue[index].DocumentBytes.Mandatory = ReturnValueList[index].DocumentBytes.Mandatory;
             ReturnValue[index].DocumentBytes.OptionListId = ReturnValueList[index].DocumentBytes.OptionListId;
             ReturnValue[index].DocumentBytes.ResourceId = ReturnValueList[index].DocumentBytes.ResourceId;
             ReturnValue[index].DocumentBytes.Modifiable = ReturnValueList[index].DocumentBytes.Modifiable;
             ReturnValue[index].DocumentBytes.FieldLabel = ReturnValueList[index].DocumentBytes.FieldLabel;
             ReturnValue[index].DocumentBytes.FieldName = ReturnValueList[index].DocumentBytes.FieldName;
             ReturnValue[index].DocumentBytes.Tag = ReturnValueList[index].DocumentBytes.Tag;
             // Category, TemplateType and TemplateText are the last three members copied with the
             // Owner member set.
             ReturnValue[index].Category.Modifiable = ReturnValueList[index].Category.Modifiable;
             ReturnValue[index].Category.MustBeUserOrGroupKey = ReturnValueList[index].Category.MustBeUserOrGroupKey;
             ReturnValue[index].Category.MustBeUserKey = ReturnValueList[index].Category.MustBeUserKey;
             ReturnValue[index].Category.MaximumCharacters = ReturnValueList[index].Category.MaximumCharacters;
             ReturnValue[index].Category.MinimumCharacters = ReturnValueList[index].Category.MinimumCharacters;
             ReturnValue[index].Category.Value = ReturnValueList[index].Category.Value;
             ReturnValue[index].Category.Key = ReturnValueList[index].Category.Key;
             ReturnValue[index].Category.OptionListDefined = ReturnValueList[index].Category.OptionListDefined;
             ReturnValue[index].Category.OptionListExclusive = ReturnValueList[index].Category.OptionListExclusive;
             ReturnValue[index].Category.Mandatory = ReturnValueList[index].Category.Mandatory;
             ReturnValue[index].Category.OptionListId = ReturnValueList[index].Category.OptionListId;
             ReturnValue[index].Category.ResourceId = ReturnValueList[index].Category.ResourceId;
             ReturnValue[index].Category.FieldLabel = ReturnValueList[index].Category.FieldLabel;
             ReturnValue[index].Category.FieldName = ReturnValueList[index].Category.FieldName;
             ReturnValue[index].Category.Tag = ReturnValueList[index].Category.Tag;
             // TemplateType is copied from each item, so the caller can compare it with the
             // templateType argument it sent.
             ReturnValue[index].TemplateType.Modifiable = ReturnValueList[index].TemplateType.Modifiable;
             ReturnValue[index].TemplateType.MustBeUserOrGroupKey = ReturnValueList[index].TemplateType.MustBeUserOrGroupKey;
             ReturnValue[index].TemplateType.MustBeUserKey = ReturnValueList[index].TemplateType.MustBeUserKey;
             ReturnValue[index].TemplateType.MaximumCharacters = ReturnValueList[index].TemplateType.MaximumCharacters;
             ReturnValue[index].TemplateType.MinimumCharacters = ReturnValueList[index].TemplateType.MinimumCharacters;
             ReturnValue[index].TemplateType.Value = ReturnValueList[index].TemplateType.Value;
             ReturnValue[index].TemplateType.Key = ReturnValueList[index].TemplateType.Key;
             ReturnValue[index].TemplateType.OptionListDefined = ReturnValueList[index].TemplateType.OptionListDefined;
             ReturnValue[index].TemplateType.OptionListExclusive = ReturnValueList[index].TemplateType.OptionListExclusive;
             ReturnValue[index].TemplateType.Mandatory = ReturnValueList[index].TemplateType.Mandatory;
             ReturnValue[index].TemplateType.OptionListId = ReturnValueList[index].TemplateType.OptionListId;
             ReturnValue[index].TemplateType.ResourceId = ReturnValueList[index].TemplateType.ResourceId;
             ReturnValue[index].TemplateType.FieldLabel = ReturnValueList[index].TemplateType.FieldLabel;
             ReturnValue[index].TemplateType.FieldName = ReturnValueList[index].TemplateType.FieldName;
             ReturnValue[index].TemplateType.Tag = ReturnValueList[index].TemplateType.Tag;
             ReturnValue[index].TemplateText.Modifiable = ReturnValueList[index].TemplateText.Modifiable;
             ReturnValue[index].TemplateText.MustBeUserOrGroupKey = ReturnValueList[index].TemplateText.MustBeUserOrGroupKey;
             ReturnValue[index].TemplateText.MustBeUserKey = ReturnValueList[index].TemplateText.MustBeUserKey;
             ReturnValue[index].TemplateText.MaximumCharacters = ReturnValueList[index].TemplateText.MaximumCharacters;
             ReturnValue[index].TemplateText.MinimumCharacters = ReturnValueList[index].TemplateText.MinimumCharacters;
             ReturnValue[index].TemplateText.Value = ReturnValueList[index].TemplateText.Value;
             ReturnValue[index].TemplateText.Key = ReturnValueList[index].TemplateText.Key;
             ReturnValue[index].TemplateText.OptionListDefined = ReturnValueList[index].TemplateText.OptionListDefined;
             ReturnValue[index].TemplateText.OptionListExclusive = ReturnValueList[index].TemplateText.OptionListExclusive;
             ReturnValue[index].TemplateText.Mandatory = ReturnValueList[index].TemplateText.Mandatory;
             ReturnValue[index].TemplateText.OptionListId = ReturnValueList[index].TemplateText.OptionListId;
             ReturnValue[index].TemplateText.ResourceId = ReturnValueList[index].TemplateText.ResourceId;
             ReturnValue[index].TemplateText.FieldLabel = ReturnValueList[index].TemplateText.FieldLabel;
             ReturnValue[index].TemplateText.FieldName = ReturnValueList[index].TemplateText.FieldName;
             ReturnValue[index].TemplateText.Tag = ReturnValueList[index].TemplateText.Tag;
             // Text, OwnerAddressBook and Key sit directly on the document rather than on a nested
             // member, so each is assigned in a single step.
             ReturnValue[index].Text = ReturnValueList[index].Text;
             ReturnValue[index].OwnerAddressBook = ReturnValueList[index].OwnerAddressBook;
             // Key is the last assignment for an element. If an exception stops the loop partway,
             // ReturnValue is already the new array, with the remaining elements still null.
             ReturnValue[index].Key = ReturnValueList[index].Key;
          }
       }
       catch (MxException abMxException)
       {		
          // Only MxException is turned into a false result. An exception thrown by the copy loop
          // leaves ReturnValue holding the partly filled array from the loop.
          bOK = false;
          // A new ErrorMessage is made only on failure, which keeps the rule that errMsg is
          // non-null exactly when the method returns false.
          errMsg = new ErrorMessage();
          // Detail and Message are copied from the exception's ErrorDetail and ErrorMessage. The
          // exception object itself is not passed back to the caller.
          errMsg.Detail = abMxException.ErrorDetail;
          errMsg.Message = abMxException.ErrorMessage;	
       }
       // There is one return point, so every caught failure and every success passes through here
       // with bOK and errMsg in step.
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
       // Follows the same success and failure contract as the template-list method: true with
       // errMsg null, or false with errMsg set from an MxException.
       bool bOK = true;
       // This assignment is needed because errMsg is an out parameter, and it leaves null as the
       // success value.
       errMsg = null;
       try {
          // This uses the same master-object call as the template-list method. The only difference
          // is the kind of access object created from it.
          AddressBookMaster abMaster = this.GetAddressBookMaster();
          // The login string is handed to CreateCustomizationAccess unchanged. An MxException from
          // here leaves ReturnValue as the caller sent it.
          CustomizationAccess customizationAccess = abMaster.CreateCustomizationAccess(sLoginString);
          // Field-label population is turned off before the call, the same as for document access.
          customizationAccess.PopulateFieldLabels = false;
          // fiscalYear is passed as given with no range check in this method. The returned string,
          // including its date format, is whatever GetQ3StartDate produces, and it replaces the
          // caller's ref value only if that call returns normally.
          ReturnValue = customizationAccess.GetQ3StartDate(fiscalYear);
       }
       catch (MxException abMxException)
       {		
          // Only MxException is caught. Any other exception type from the access object leaves the
          // method instead of producing a false result.
          bOK = false;
          errMsg = new ErrorMessage();
          errMsg.Detail = abMxException.ErrorDetail;
          errMsg.Message = abMxException.ErrorMessage;	
       }
       // Success or failure reaches the caller only through this bool and errMsg. ReturnValue by
       // itself does not show whether the call worked.
       return bOK; 
    }

    #endregion
 
  
}
