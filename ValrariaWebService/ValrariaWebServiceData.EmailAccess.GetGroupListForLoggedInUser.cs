/*
 * Exposes two SOAP web methods that each create a per-login access object from the shared address
 * book master, call one read on it, and return the result through a ref parameter. Both use the
 * same contract: the bool result is true on success. When the data layer throws MxException, the
 * result becomes false and errMsg carries that exception's message and detail. Other exception
 * types are not caught and leave the web method. The group method also copies each data-layer
 * group into a new Group object, property by property.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using ActualWebService = Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool EmailAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler clears it, so a failed call returns
        // false with errMsg set and a successful one returns true with errMsg null.
        bool bRetVal = true;
        errMsg = null;
        try
        {
			ActualWebService.AddressBookMaster bookMaster = GetAddressBookMaster();
			ActualWebService.EmailAccess acc = bookMaster.CreateEmailAccess(sLoginString);
			// Set before the read so that it applies to the GetGroupListForLoggedInUser call that
			// follows.
			acc.PopulateFieldLabels = false;
			ActualWebService.GroupList groupList = acc.GetGroupListForLoggedInUser(sLoginString);
			// The array is sized from the list count, so an empty list yields a zero-length array,
			// not null. If the read above throws, this assignment never runs and the caller keeps
			// its original ReturnValue.
			ReturnValue = new Group[groupList.Count];
			for (int i = 0; i < groupList.Count; i++)
			{
				// Each element is built fresh. Its InternalGroupId, Name and Id each receive the
				// same fifteen properties from the source group, and then OwnerAddressBook and Key
				// are copied.
				ReturnValue[i] = new Group();
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = groupList[i].Name.Value;
				ReturnValue[i].Name.Key = groupList[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
				ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = groupList[i].Id.Value;
				ReturnValue[i].Id.Key = groupList[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
				ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
				ReturnValue[i].OwnerAddressBook = groupList[i].OwnerAddressBook;
				ReturnValue[i].Key = groupList[i].Key;
			}
		}
		catch (ActualWebService.MxException ex)
		{
			// If the exception comes partway through the loop, ReturnValue already holds the new
			// array, and any elements not yet reached keep their default values.
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;    
	}
	

    [WebMethod]
    public bool NoteAccessReadFiscalYearStartMonth(string sLoginString, ref ActualWebService.FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
			ActualWebService.AddressBookMaster bookMaster = GetAddressBookMaster();
			// Same setup sequence as the group method, but the access object is created for notes.
			ActualWebService.NoteAccess acc = bookMaster.CreateNoteAccess(sLoginString);
			acc.PopulateFieldLabels = false;
			// If this read throws MxException, neither assignment below runs, so the caller keeps
			// its incoming ReturnValue. On success, the caller receives the month read here.
			ActualWebService.FiscalYearStartMonth fiscalYearStartMonth = acc.ReadFiscalYearStartMonth();
			ReturnValue = ActualWebService.FiscalYearStartMonth.January;
			ReturnValue = fiscalYearStartMonth;
		}
		catch (ActualWebService.MxException ex)
		{
			// Same error mapping as the group method: a false result plus an ErrorMessage filled
			// from the exception's ErrorMessage and ErrorDetail.
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRetVal;    
	}
	
}
