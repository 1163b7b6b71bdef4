/*
 * Returns, through a SOAP web method, the groups tied to a login string by asking the address book
 * master for a customization access object and copying each group it yields into a new Group
 * array. Every group is copied field by field: the InternalGroupId, Name and Id parts each receive
 * the same fifteen properties, then OwnerAddressBook and Key are assigned. The boolean result
 * reports success, and a failure surfaces as an ErrorMessage in the out parameter.
 */
using System.Xml.Serialization;
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// This method will retrieve a list of group objects associated with the 
	/// user token passed to this method.
	/// </summary>
	/// <returns>boolean. True if the call was successful.</returns>
	[System.Web.Services.WebMethod()]
	public bool CustomizationAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		// Stays true unless an MxException is caught, so any run that reaches the end of the try
		// block reports success.
		bool bRetVal = true;
		// An out parameter must be assigned on every path, and a successful call leaves it null so
		// callers can rely on errMsg only when false is returned.
		errMsg = null;
		try 
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			// The same login string is used both to create the access object and to query it on
			// the next lines.
			CustomizationAccess custAccess = abMaster.CreateCustomizationAccess(sLoginString);
			// Set before the query so the flag is already in place when the group list is fetched.
			custAccess.PopulateFieldLabels = false;
			GroupList tempReturnValue = custAccess.GetGroupListForLoggedInUser(sLoginString);
			// The array is sized from the list count, so an empty list yields a zero-length array
			// rather than null; three groups yield indexes 0 to 2, each filled below.
			ReturnValue = new Group[tempReturnValue.Count];
			for (int i = 0; i < tempReturnValue.Count; i++)
			{
				// The copy below writes into the sub-objects of this fresh Group rather than
				// replacing them.
				ReturnValue[i] = new Group();
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = tempReturnValue[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = tempReturnValue[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = tempReturnValue[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = tempReturnValue[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = tempReturnValue[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = tempReturnValue[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = tempReturnValue[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = tempReturnValue[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = tempReturnValue[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = tempReturnValue[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = tempReturnValue[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = tempReturnValue[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = tempReturnValue[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = tempReturnValue[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = tempReturnValue[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = tempReturnValue[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = tempReturnValue[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = tempReturnValue[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = tempReturnValue[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = tempReturnValue[i].Name.Value;
				ReturnValue[i].Name.Key = tempReturnValue[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = tempReturnValue[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = tempReturnValue[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = tempReturnValue[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = tempReturnValue[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = tempReturnValue[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = tempReturnValue[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = tempReturnValue[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = tempReturnValue[i].Name.FieldName;
				ReturnValue[i].Name.Tag = tempReturnValue[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = tempReturnValue[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = tempReturnValue[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = tempReturnValue[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = tempReturnValue[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = tempReturnValue[i].Id.Value;
				ReturnValue[i].Id.Key = tempReturnValue[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = tempReturnValue[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = tempReturnValue[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = tempReturnValue[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = tempReturnValue[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = tempReturnValue[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = tempReturnValue[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = tempReturnValue[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = tempReturnValue[i].Id.FieldName;
				ReturnValue[i].Id.Tag = tempReturnValue[i].Id.Tag;
				// OwnerAddressBook and Key are assigned whole instead of property by property.
				ReturnValue[i].OwnerAddressBook = tempReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = tempReturnValue[i].Key;
			}
		} 
		catch (MxException ex) 
		{
			// Only MxException is turned into a false result; if it occurs after the array was
			// allocated, ReturnValue holds the groups copied so far.
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;

		}   
		// Exceptions of any other type are not caught here and leave the method without reaching
		// this return.
		return bRetVal;
	}
}
