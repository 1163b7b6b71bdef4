/*
 * Exposes several data-layer operations as web methods, all using the same envelope: the method
 * returns true on success, or false when an MxException is caught, in which case errMsg carries
 * that exception's ErrorDetail and ErrorMessage. Most methods call GetAddressBookMaster, create an
 * access object for the caller's sLoginString, set its PopulateFieldLabels to false, make one
 * call, and hand the result back through a ref parameter. The two MxSearchString methods use
 * static members and need no login. Callers must check the returned bool before trusting ref
 * values, and any exception other than MxException escapes the method.
 */
using System.Web.Services;
using System;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    ///<summary>NoteAccess.IsFullTextSearchingSupported</summary>
    [WebMethod]
    public bool NoteAccessIsFullTextSearchingSupported(System.String sLoginString, ref System.Boolean ReturnValue,out ErrorMessage errMsg){

        // Starts as true; only the catch block sets it to false, so reaching the end of the try
        // means success.
        bool bSuccess = true;
        // errMsg is an out parameter and must be assigned on every path; null here means no error
        // occurred.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // A new NoteAccess is created for each request from the login string, so nothing is
            // shared between calls at this level.
            NoteAccess noteaccess = abm.CreateNoteAccess( sLoginString);
            // The flag is set on the newly created object before the read.
            noteaccess.PopulateFieldLabels = false;
            // If this call throws MxException, ReturnValue is never assigned and keeps whatever
            // value the caller passed in.
            ReturnValue = noteaccess.IsFullTextSearchingSupported();

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>GroupAccess.GetQ4StartDate</summary>
    [WebMethod]
    public bool GroupAccessGetQ4StartDate(System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess groupaccess = abm.CreateGroupAccess( sLoginString);
            groupaccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchanged, and the start date comes back as a string
            // rather than a DateTime.
            ReturnValue = groupaccess.GetQ4StartDate(fiscalYear);

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>CSCaseAccess.ReadProductAndCategory</summary>
    [WebMethod]
    public bool CSCaseAccessReadProductAndCategory(System.String sLoginString, System.String sCSCaseKey, ref System.String sProduct, ref System.String sCategory,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CSCaseAccess cscaseaccess = abm.CreateCSCaseAccess( sLoginString);
            cscaseaccess.PopulateFieldLabels = false;
            // sProduct and sCategory go by ref straight into the data call, so on an MxException
            // they hold whatever that call had written before it threw.
            cscaseaccess.ReadProductAndCategory(sCSCaseKey, ref sProduct, ref sCategory);

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>NoteAccess.ReadNoteCount</summary>
    [WebMethod]
    public bool NoteAccessReadNoteCount(System.String sLoginString, System.String parentKey, ref System.Int32 ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            NoteAccess noteaccess = abm.CreateNoteAccess( sLoginString);
            noteaccess.PopulateFieldLabels = false;
            // parentKey is forwarded without checks; any validation of an empty or unknown key
            // happens inside ReadNoteCount.
            ReturnValue = noteaccess.ReadNoteCount(parentKey);

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>Valraria.Data.MxSearchString.MakeKEY</summary>
    [WebMethod]
    public bool MxSearchStringMakeKEY(System.String sKey, ref System.String ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            // A static call with no login or AddressBookMaster; only an MxException it raises is
            // turned into errMsg.
            ReturnValue = MxSearchString.MakeKEY(sKey);

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>ArticleAccess.GetGroupListForLoggedInUser</summary>
    [WebMethod]
    public bool ArticleAccessGetGroupListForLoggedInUser(System.String sLoginString,ref Group[] ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ArticleAccess articleaccess = abm.CreateArticleAccess( sLoginString);
            articleaccess.PopulateFieldLabels = false;
            // sLoginString is used twice: once to create the access object and again as the
            // argument that selects the user.
            GroupList grouplist = articleaccess.GetGroupListForLoggedInUser(sLoginString);

            // The array is sized from grouplist.Count, so an empty list yields an empty array, not
            // null.
            ReturnValue = new Group[grouplist.Count];
            for (int i = 0; i < grouplist.Count; i++) {
                // Each entry gets a new Group, and the lines below write into its existing
                // InternalGroupId, Name and Id members instead of replacing them.
                ReturnValue[i] = new Group();
            // The same fifteen properties are copied for each of InternalGroupId, Name and Id, so
            // a property added to that field type needs a line in all three blocks.
            ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = grouplist[i].InternalGroupId.MustBeUserOrGroupKey;
            ReturnValue[i].InternalGroupId.MustBeUserKey = grouplist[i].InternalGroupId.MustBeUserKey;
            ReturnValue[i].InternalGroupId.MaximumCharacters = grouplist[i].InternalGroupId.MaximumCharacters;
            ReturnValue[i].InternalGroupId.MinimumCharacters = grouplist[i].InternalGroupId.MinimumCharacters;
            ReturnValue[i].InternalGroupId.Value = grouplist[i].InternalGroupId.Value;
            ReturnValue[i].InternalGroupId.Key = grouplist[i].InternalGroupId.Key;
            ReturnValue[i].InternalGroupId.OptionListDefined = grouplist[i].InternalGroupId.OptionListDefined;
            ReturnValue[i].InternalGroupId.OptionListExclusive = grouplist[i].InternalGroupId.OptionListExclusive;
            ReturnValue[i].InternalGroupId.Mandatory = grouplist[i].InternalGroupId.Mandatory;
            ReturnValue[i].InternalGroupId.OptionListId = grouplist[i].InternalGroupId.OptionListId;
            ReturnValue[i].InternalGroupId.ResourceId = grouplist[i].InternalGroupId.ResourceId;
            ReturnValue[i].InternalGroupId.Modifiable = grouplist[i].InternalGroupId.Modifiable;
            ReturnValue[i].InternalGroupId.FieldLabel = grouplist[i].InternalGroupId.FieldLabel;
            ReturnValue[i].InternalGroupId.FieldName = grouplist[i].InternalGroupId.FieldName;
            ReturnValue[i].InternalGroupId.Tag = grouplist[i].InternalGroupId.Tag;
            ReturnValue[i].Name.MustBeUserOrGroupKey = grouplist[i].Name.MustBeUserOrGroupKey;
            ReturnValue[i].Name.MustBeUserKey = grouplist[i].Name.MustBeUserKey;
            ReturnValue[i].Name.MaximumCharacters = grouplist[i].Name.MaximumCharacters;
            ReturnValue[i].Name.MinimumCharacters = grouplist[i].Name.MinimumCharacters;
            ReturnValue[i].Name.Value = grouplist[i].Name.Value;
            ReturnValue[i].Name.Key = grouplist[i].Name.Key;
            ReturnValue[i].Name.OptionListDefined = grouplist[i].Name.OptionListDefined;
            ReturnValue[i].Name.OptionListExclusive = grouplist[i].Name.OptionListExclusive;
            ReturnValue[i].Name.Mandatory = grouplist[i].Name.Mandatory;
            ReturnValue[i].Name.OptionListId = grouplist[i].Name.OptionListId;
            ReturnValue[i].Name.ResourceId = grouplist[i].Name.ResourceId;
            ReturnValue[i].Name.Modifiable = grouplist[i].Name.Modifiable;
            ReturnValue[i].Name.FieldLabel = grouplist[i].Name.FieldLabel;
            ReturnValue[i].Name.FieldName = grouplist[i].Name.FieldName;
            ReturnValue[i].Name.Tag = grouplist[i].Name.Tag;
            ReturnValue[i].Id.MustBeUserOrGroupKey = grouplist[i].Id.MustBeUserOrGroupKey;
            ReturnValue[i].Id.MustBeUserKey = grouplist[i].Id.MustBeUserKey;
            ReturnValue[i].Id.MaximumCharacters = grouplist[i].Id.MaximumCharacters;
            ReturnValue[i].Id.MinimumCharacters = grouplist[i].Id.MinimumCharacters;
            ReturnValue[i].Id.Value = grouplist[i].Id.Value;
            ReturnValue[i].Id.Key = grouplist[i].Id.Key;
            ReturnValue[i].Id.OptionListDefined = grouplist[i].Id.OptionListDefined;
            ReturnValue[i].Id.OptionListExclusive = grouplist[i].Id.OptionListExclusive;
            ReturnValue[i].Id.Mandatory = grouplist[i].Id.Mandatory;
            ReturnValue[i].Id.OptionListId = grouplist[i].Id.OptionListId;
            ReturnValue[i].Id.ResourceId = grouplist[i].Id.ResourceId;
            ReturnValue[i].Id.Modifiable = grouplist[i].Id.Modifiable;
            ReturnValue[i].Id.FieldLabel = grouplist[i].Id.FieldLabel;
            ReturnValue[i].Id.FieldName = grouplist[i].Id.FieldName;
            ReturnValue[i].Id.Tag = grouplist[i].Id.Tag;
            // These two are copied by plain assignment rather than property by property.
            ReturnValue[i].OwnerAddressBook = grouplist[i].OwnerAddressBook;
            ReturnValue[i].Key = grouplist[i].Key;
            }

        }
        catch (MxException ex)
        {
            // If an MxException occurs inside the loop, ReturnValue has already been replaced with
            // a partly filled array, and the caller sees it alongside false.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>Valraria.Data.MxSearchString.NoValueAssignedCode</summary>
    [WebMethod]
    public bool MxSearchStringGetNoValueAssignedCode(ref System.String ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            // Reads a static property, so the try and catch only matter if reading it raises an
            // MxException.
            ReturnValue = MxSearchString.NoValueAssignedCode;

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    ///<summary>AbEntryAccess.GetNextQuarterStartDate</summary>
    [WebMethod]
    public bool AbEntryAccessGetNextQuarterStartDate(System.String sLoginString, ref System.String ReturnValue,out ErrorMessage errMsg){

        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess abentryaccess = abm.CreateAbEntryAccess( sLoginString);
            abentryaccess.PopulateFieldLabels = false;
            // Takes no argument, so the result depends only on the access object created for this
            // login.
            ReturnValue = abentryaccess.GetNextQuarterStartDate();

        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }
}
