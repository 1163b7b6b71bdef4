/*
 * Exposes back-end data operations as SOAP web methods. Each method reports success through its
 * bool result and reports failure through the out ErrorMessage, which it fills from a caught
 * MxException. Each method obtains an access object, sets PopulateFieldLabels to false on it, and
 * calls one back-end operation. It then copies the result field by field into this service's own
 * types. The MxAbAccess read constructs its access object directly. The other three take a login
 * string and get their access object from the AddressBookMaster returned by GetAddressBookMaster.
 * The message-body update copies client values into a fresh back-end item, saves it, and writes
 * the saved state back into the caller's ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region Public Methods

	//MxAbAccess.ReadFiscalYearStartMonth: Fiscal year start month read from the back-end database
	[WebMethod]
	public bool MxAbAccessReadFiscalYearStartMonth(ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		// The result starts as true and only the MxException handler sets it to false, so a caller
		// must check it before trusting ReturnValue.
		bool bRetValue = true;
		// C# requires an out parameter to be assigned on every path; null here means no error
		// occurred.
		errMsg = null;
		try
		{
			MxAbAccess MxAbAccessObj = null;
			
			// No login string is involved here, unlike the other methods, which create their
			// access objects through the address book master.
			MxAbAccessObj = new MxAbAccess();
			
			MxAbAccessObj.PopulateFieldLabels = false;
			
			Valraria.Data.FiscalYearStartMonth _ReturnValue = MxAbAccessObj.ReadFiscalYearStartMonth();
			
			ReturnValue = FiscalYearStartMonth.January;
			
			// Cast between two enums by underlying value, so this service's FiscalYearStartMonth
			// must keep the same numeric values as Valraria.Data.FiscalYearStartMonth, or months
			// will map wrongly.
			ReturnValue = (FiscalYearStartMonth)_ReturnValue;
			
		}
		catch (MxException ex)
		{
			// Only MxException is caught; any other exception leaves the web method and reaches
			// the client as a SOAP fault. Because ReturnValue is ref, a failed read leaves it
			// holding whatever the caller sent.
			bRetValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// On success errMsg is still null and ReturnValue holds the converted month.
		return bRetValue;
	}
	//CampaignAccess.UpdateMessageBody: Records in-memory modifications, if valid, to the back-end database.
	[WebMethod]
	public bool CampaignAccessUpdateMessageBody(string sLoginString, ref MessageBodyItem messageBodyItem, out ErrorMessage errMsg)
	{
		// Same success and error pattern as the fiscal-year read, but every field of the ref item
		// may be rewritten on success.
		bool bRetValue = true;
		errMsg = null;
		try
		{
			// A new master and CampaignAccess are created on every call from the caller's login
			// string, and this method keeps neither.
			AddressBookMaster abMaster = GetAddressBookMaster();
			CampaignAccess CampaignAccessObj = abMaster.CreateCampaignAccess(sLoginString);
			
			CampaignAccessObj.PopulateFieldLabels = false;
			
			// The update is built on a brand-new back-end item rather than on a stored record, so
			// a field that is not copied in below keeps the new item's default.
			Valraria.Data.MessageBodyItem _messageBodyItem = new Valraria.Data.MessageBodyItem();
			
			// The key is applied only when it is non-null and has at least one character. A null
			// key and an empty string are therefore treated alike, and the fresh item keeps its
			// own key.
			if (messageBodyItem.Key != null)
			{
				if (messageBodyItem.Key.Length > 0)
				{
					_messageBodyItem.ResetKey(messageBodyItem.Key);
				}
			}
			
			// The Modifiable check reads the flag on the server-side item, not the client's, so
			// sending Modifiable true cannot unlock a field. A null Value leaves the default in
			// place, while Tag is copied even when it is null.
			if (_messageBodyItem.Name.Modifiable)
			{
				if (messageBodyItem.Name.Value != null)
				{
					_messageBodyItem.Name.Value = messageBodyItem.Name.Value;
				}
				_messageBodyItem.Name.Tag = messageBodyItem.Name.Tag;
			}
			if (_messageBodyItem.Extension.Modifiable)
			{
				if (messageBodyItem.Extension.Value != null)
				{
					_messageBodyItem.Extension.Value = messageBodyItem.Extension.Value;
				}
				_messageBodyItem.Extension.Tag = messageBodyItem.Extension.Tag;
			}
			if (_messageBodyItem.Description.Modifiable)
			{
				if (messageBodyItem.Description.Value != null)
				{
					_messageBodyItem.Description.Value = messageBodyItem.Description.Value;
				}
				_messageBodyItem.Description.Tag = messageBodyItem.Description.Tag;
			}
			if (_messageBodyItem.Owner.Modifiable)
			{
				if (messageBodyItem.Owner.Value != null)
				{
					_messageBodyItem.Owner.Value = messageBodyItem.Owner.Value;
				}
				_messageBodyItem.Owner.Tag = messageBodyItem.Owner.Tag;
			}
			// Status and Size follow the same Modifiable rule, but their Value is copied without a
			// null check, unlike the four fields above.
			if (_messageBodyItem.Status.Modifiable)
			{
				_messageBodyItem.Status.Value = messageBodyItem.Status.Value;
				_messageBodyItem.Status.Tag = messageBodyItem.Status.Tag;
			}
			if (_messageBodyItem.Size.Modifiable)
			{
				_messageBodyItem.Size.Value = messageBodyItem.Size.Value;
				_messageBodyItem.Size.Tag = messageBodyItem.Size.Tag;
			}
			
			// OwnerAddressBook is set only when the client supplies one; otherwise the fresh
			// item's value is kept.
			if (messageBodyItem.OwnerAddressBook != null)
			{
				_messageBodyItem.OwnerAddressBook = messageBodyItem.OwnerAddressBook;
			}
			
			// If this throws an MxException, none of the copy-back below runs, so the caller's
			// messageBodyItem comes back exactly as it was sent.
			CampaignAccessObj.UpdateMessageBody(_messageBodyItem);
			
			// From here on, the saved item's state is written over the caller's object, including
			// metadata such as Modifiable, character limits, option-list settings and field names.
			// For example, if the client sent Name "X" but Name was not modifiable, the caller
			// receives the saved item's Name, not "X".
			messageBodyItem.Name.Modifiable = _messageBodyItem.Name.Modifiable;
			messageBodyItem.Name.MustBeUserOrGroupKey = _messageBodyItem.Name.MustBeUserOrGroupKey;
			messageBodyItem.Name.MustBeUserKey = _messageBodyItem.Name.MustBeUserKey;
			messageBodyItem.Name.MaximumCharacters = _messageBodyItem.Name.MaximumCharacters;
			messageBodyItem.Name.MinimumCharacters = _messageBodyItem.Name.MinimumCharacters;
			
			// Value is overwritten without a null check, so a value that is null after the update
			// replaces whatever the client sent.
			messageBodyItem.Name.Value = _messageBodyItem.Name.Value;
			
			messageBodyItem.Name.Key = _messageBodyItem.Name.Key;
			messageBodyItem.Name.OptionListDefined = _messageBodyItem.Name.OptionListDefined;
			messageBodyItem.Name.OptionListExclusive = _messageBodyItem.Name.OptionListExclusive;
			messageBodyItem.Name.Mandatory = _messageBodyItem.Name.Mandatory;
			messageBodyItem.Name.OptionListId = _messageBodyItem.Name.OptionListId;
			messageBodyItem.Name.ResourceId = _messageBodyItem.Name.ResourceId;
			messageBodyItem.Name.FieldLabel = _messageBodyItem.Name.FieldLabel;
			messageBodyItem.Name.FieldName = _messageBodyItem.Name.FieldName;
			messageBodyItem.Name.Tag = _messageBodyItem.Name.Tag;
			messageBodyItem.Extension.Modifiable = _messageBodyItem.Extension.Modifiable;
			messageBodyItem.Extension.MustBeUserOrGroupKey = _messageBodyItem.Extension.MustBeUserOrGroupKey;
			messageBodyItem.Extension.MustBeUserKey = _messageBodyItem.Extension.MustBeUserKey;
			messageBodyItem.Extension.MaximumCharacters = _messageBodyItem.Extension.MaximumCharacters;
			messageBodyItem.Extension.MinimumCharacters = _messageBodyItem.Extension.MinimumCharacters;
			
			messageBodyItem.Extension.Value = _messageBodyItem.Extension.Value;
			
			messageBodyItem.Extension.Key = _messageBodyItem.Extension.Key;
			messageBodyItem.Extension.OptionListDefined = _messageBodyItem.Extension.OptionListDefined;
			messageBodyItem.Extension.OptionListExclusive = _messageBodyItem.Extension.OptionListExclusive;
			messageBodyItem.Extension.Mandatory = _messageBodyItem.Extension.Mandatory;
			messageBodyItem.Extension.OptionListId = _messageBodyItem.Extension.OptionListId;
			messageBodyItem.Extension.ResourceId = _messageBodyItem.Extension.ResourceId;
			messageBodyItem.Extension.FieldLabel = _messageBodyItem.Extension.FieldLabel;
			messageBodyItem.Extension.FieldName = _messageBodyItem.Extension.FieldName;
			messageBodyItem.Extension.Tag = _messageBodyItem.Extension.Tag;
			messageBodyItem.Description.Modifiable = _messageBodyItem.Description.Modifiable;
			messageBodyItem.Description.MustBeUserOrGroupKey = _messageBodyItem.Description.MustBeUserOrGroupKey;
			messageBodyItem.Description.MustBeUserKey = _messageBodyItem.Description.MustBeUserKey;
			messageBodyItem.Description.MaximumCharacters = _messageBodyItem.Description.MaximumCharacters;
			messageBodyItem.Description.MinimumCharacters = _messageBodyItem.Description.MinimumCharacters;
			
			messageBodyItem.Description.Value = _messageBodyItem.Description.Value;
			
			messageBodyItem.Description.Key = _messageBodyItem.Description.Key;
			messageBodyItem.Description.OptionListDefined = _messageBodyItem.Description.OptionListDefined;
			messageBodyItem.Description.OptionListExclusive = _messageBodyItem.Description.OptionListExclusive;
			messageBodyItem.Description.Mandatory = _messageBodyItem.Description.Mandatory;
			messageBodyItem.Description.OptionListId = _messageBodyItem.Description.OptionListId;
			messageBodyItem.Description.ResourceId = _messageBodyItem.Description.ResourceId;
			messageBodyItem.Description.FieldLabel = _messageBodyItem.Description.FieldLabel;
			messageBodyItem.Description.FieldName = _messageBodyItem.Description.FieldName;
			messageBodyItem.Description.Tag = _messageBodyItem.Description.Tag;
			messageBodyItem.Owner.Modifiable = _messageBodyItem.Owner.Modifiable;
			messageBodyItem.Owner.MustBeUserOrGroupKey = _messageBodyItem.Owner.MustBeUserOrGroupKey;
			messageBodyItem.Owner.MustBeUserKey = _messageBodyItem.Owner.MustBeUserKey;
			messageBodyItem.Owner.MaximumCharacters = _messageBodyItem.Owner.MaximumCharacters;
			messageBodyItem.Owner.MinimumCharacters = _messageBodyItem.Owner.MinimumCharacters;
			
			messageBodyItem.Owner.Value = _messageBodyItem.Owner.Value;
			
			messageBodyItem.Owner.Key = _messageBodyItem.Owner.Key;
			messageBodyItem.Owner.OptionListDefined = _messageBodyItem.Owner.OptionListDefined;
			messageBodyItem.Owner.OptionListExclusive = _messageBodyItem.Owner.OptionListExclusive;
			messageBodyItem.Owner.Mandatory = _messageBodyItem.Owner.Mandatory;
			messageBodyItem.Owner.OptionListId = _messageBodyItem.Owner.OptionListId;
			messageBodyItem.Owner.ResourceId = _messageBodyItem.Owner.ResourceId;
			messageBodyItem.Owner.FieldLabel = _messageBodyItem.Owner.FieldLabel;
			messageBodyItem.Owner.FieldName = _messageBodyItem.Owner.FieldName;
			messageBodyItem.Owner.Tag = _messageBodyItem.Owner.Tag;
			
			// Status and Size carry MaximumValue and MinimumValue in place of the character limits
			// and user-key flags that the text fields have.
			messageBodyItem.Status.Value = _messageBodyItem.Status.Value;
			
			messageBodyItem.Status.MaximumValue = _messageBodyItem.Status.MaximumValue;
			messageBodyItem.Status.MinimumValue = _messageBodyItem.Status.MinimumValue;
			messageBodyItem.Status.Key = _messageBodyItem.Status.Key;
			messageBodyItem.Status.OptionListDefined = _messageBodyItem.Status.OptionListDefined;
			messageBodyItem.Status.OptionListExclusive = _messageBodyItem.Status.OptionListExclusive;
			messageBodyItem.Status.Mandatory = _messageBodyItem.Status.Mandatory;
			messageBodyItem.Status.OptionListId = _messageBodyItem.Status.OptionListId;
			messageBodyItem.Status.ResourceId = _messageBodyItem.Status.ResourceId;
			messageBodyItem.Status.Modifiable = _messageBodyItem.Status.Modifiable;
			messageBodyItem.Status.FieldLabel = _messageBodyItem.Status.FieldLabel;
			messageBodyItem.Status.FieldName = _messageBodyItem.Status.FieldName;
			messageBodyItem.Status.Tag = _messageBodyItem.Status.Tag;
			
			messageBodyItem.Size.Value = _messageBodyItem.Size.Value;
			
			messageBodyItem.Size.MaximumValue = _messageBodyItem.Size.MaximumValue;
			messageBodyItem.Size.MinimumValue = _messageBodyItem.Size.MinimumValue;
			messageBodyItem.Size.Key = _messageBodyItem.Size.Key;
			messageBodyItem.Size.OptionListDefined = _messageBodyItem.Size.OptionListDefined;
			messageBodyItem.Size.OptionListExclusive = _messageBodyItem.Size.OptionListExclusive;
			messageBodyItem.Size.Mandatory = _messageBodyItem.Size.Mandatory;
			messageBodyItem.Size.OptionListId = _messageBodyItem.Size.OptionListId;
			messageBodyItem.Size.ResourceId = _messageBodyItem.Size.ResourceId;
			messageBodyItem.Size.Modifiable = _messageBodyItem.Size.Modifiable;
			messageBodyItem.Size.FieldLabel = _messageBodyItem.Size.FieldLabel;
			messageBodyItem.Size.FieldName = _messageBodyItem.Size.FieldName;
			messageBodyItem.Size.Tag = _messageBodyItem.Size.Tag;
			
			// ItemType is only returned and is never read from the client's item.
			messageBodyItem.ItemType = _messageBodyItem.ItemType;
			
			messageBodyItem.OwnerAddressBook = _messageBodyItem.OwnerAddressBook;
			// The key is returned last and reflects the item after UpdateMessageBody. When the
			// client sent a null or empty key, this is the only place the caller learns the item's
			// key.
			messageBodyItem.Key = _messageBodyItem.Key;
			
		}
		catch (MxException ex)
		{
			// On failure errMsg carries the exception's detail and message, and the ref item is
			// left untouched.
			bRetValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		return bRetValue;
	}
	//AddressAccess.ReadFiscalYearStartMonth: Fiscal year start month read from the back-end database
	[WebMethod]
	public bool AddressAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		// Same bool-and-errMsg pattern as the MxAbAccess read, but the access object is tied to
		// the caller's login string.
		bool bRetValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			AddressAccess AddressAccessObj = abMaster.CreateAddressAccess(sLoginString);
			
			// As in each method here, field labels are switched off on the access object before
			// its one back-end call.
			AddressAccessObj.PopulateFieldLabels = false;
			
			Valraria.Data.FiscalYearStartMonth _ReturnValue = AddressAccessObj.ReadFiscalYearStartMonth();
			
			ReturnValue = FiscalYearStartMonth.January;
			
			// The same matching-enum-value rule applies here as in
			// MxAbAccessReadFiscalYearStartMonth.
			ReturnValue = (FiscalYearStartMonth)_ReturnValue;
			
		}
		catch (MxException ex)
		{
			// ReturnValue keeps the caller's value when the read fails, because the assignments
			// above are never reached.
			bRetValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// On success errMsg is still null and ReturnValue holds the converted month.
		return bRetValue;
	}
	//SearchCatalogAccess.GetGroupListForLoggedInUser
	[WebMethod]
	public bool SearchCatalogAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		bool bRetValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			// The login string is used twice: once to create the access object and again as the
			// argument to the group-list query.
			SearchCatalogAccess SearchCatalogAccessObj = abMaster.CreateSearchCatalogAccess(sLoginString);
			
			SearchCatalogAccessObj.PopulateFieldLabels = false;
			
			Valraria.Data.GroupList _ReturnValue = SearchCatalogAccessObj.GetGroupListForLoggedInUser(sLoginString);
			
			// The caller's array is replaced outright rather than filled, so its incoming contents
			// are ignored. A Count of 0 yields an empty array, not null.
			ReturnValue = new Group[_ReturnValue.Count];
			// The back-end list is read by index from 0 to Count - 1, so groups are returned in
			// the order the list holds them.
			for (int idx=0; idx<_ReturnValue.Count; ++idx)
			{
				// Each Group is a new wire object filled field by field, so no Valraria.Data
				// object is exposed through the service.
				ReturnValue[idx] = new Group();
				// InternalGroupId, Name and Id each receive the same set of properties (limits,
				// flags, option-list settings, labels, Value, Key and Tag), copied one by one from
				// the back-end field.
				ReturnValue[idx].InternalGroupId.MustBeUserOrGroupKey = _ReturnValue[idx].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[idx].InternalGroupId.MustBeUserKey = _ReturnValue[idx].InternalGroupId.MustBeUserKey;
				ReturnValue[idx].InternalGroupId.MaximumCharacters = _ReturnValue[idx].InternalGroupId.MaximumCharacters;
				ReturnValue[idx].InternalGroupId.MinimumCharacters = _ReturnValue[idx].InternalGroupId.MinimumCharacters;
				
				ReturnValue[idx].InternalGroupId.Value = _ReturnValue[idx].InternalGroupId.Value;
				
				ReturnValue[idx].InternalGroupId.Key = _ReturnValue[idx].InternalGroupId.Key;
				ReturnValue[idx].InternalGroupId.OptionListDefined = _ReturnValue[idx].InternalGroupId.OptionListDefined;
				ReturnValue[idx].InternalGroupId.OptionListExclusive = _ReturnValue[idx].InternalGroupId.OptionListExclusive;
				ReturnValue[idx].InternalGroupId.Mandatory = _ReturnValue[idx].InternalGroupId.Mandatory;
				ReturnValue[idx].InternalGroupId.OptionListId = _ReturnValue[idx].InternalGroupId.OptionListId;
				ReturnValue[idx].InternalGroupId.ResourceId = _ReturnValue[idx].InternalGroupId.ResourceId;
				ReturnValue[idx].InternalGroupId.Modifiable = _ReturnValue[idx].InternalGroupId.Modifiable;
				ReturnValue[idx].InternalGroupId.FieldLabel = _ReturnValue[idx].InternalGroupId.FieldLabel;
				ReturnValue[idx].InternalGroupId.FieldName = _ReturnValue[idx].InternalGroupId.FieldName;
				ReturnValue[idx].InternalGroupId.Tag = _ReturnValue[idx].InternalGroupId.Tag;
				// Name is copied with the same property set as InternalGroupId, one property per
				// line.
				ReturnValue[idx].Name.MustBeUserOrGroupKey = _ReturnValue[idx].Name.MustBeUserOrGroupKey;
				ReturnValue[idx].Name.MustBeUserKey = _ReturnValue[idx].Name.MustBeUserKey;
				ReturnValue[idx].Name.MaximumCharacters = _ReturnValue[idx].Name.MaximumCharacters;
				ReturnValue[idx].Name.MinimumCharacters = _ReturnValue[idx].Name.MinimumCharacters;
				
				ReturnValue[idx].Name.Value = _ReturnValue[idx].Name.Value;
				
				ReturnValue[idx].Name.Key = _ReturnValue[idx].Name.Key;
				ReturnValue[idx].Name.OptionListDefined = _ReturnValue[idx].Name.OptionListDefined;
				ReturnValue[idx].Name.OptionListExclusive = _ReturnValue[idx].Name.OptionListExclusive;
				ReturnValue[idx].Name.Mandatory = _ReturnValue[idx].Name.Mandatory;
				ReturnValue[idx].Name.OptionListId = _ReturnValue[idx].Name.OptionListId;
				ReturnValue[idx].Name.ResourceId = _ReturnValue[idx].Name.ResourceId;
				ReturnValue[idx].Name.Modifiable = _ReturnValue[idx].Name.Modifiable;
				ReturnValue[idx].Name.FieldLabel = _ReturnValue[idx].Name.FieldLabel;
				ReturnValue[idx].Name.FieldName = _ReturnValue[idx].Name.FieldName;
				ReturnValue[idx].Name.Tag = _ReturnValue[idx].Name.Tag;
				// Id repeats that property set; the group-level properties follow after it.
				ReturnValue[idx].Id.MustBeUserOrGroupKey = _ReturnValue[idx].Id.MustBeUserOrGroupKey;
				ReturnValue[idx].Id.MustBeUserKey = _ReturnValue[idx].Id.MustBeUserKey;
				ReturnValue[idx].Id.MaximumCharacters = _ReturnValue[idx].Id.MaximumCharacters;
				ReturnValue[idx].Id.MinimumCharacters = _ReturnValue[idx].Id.MinimumCharacters;
				
				ReturnValue[idx].Id.Value = _ReturnValue[idx].Id.Value;
				
				ReturnValue[idx].Id.Key = _ReturnValue[idx].Id.Key;
				ReturnValue[idx].Id.OptionListDefined = _ReturnValue[idx].Id.OptionListDefined;
				ReturnValue[idx].Id.OptionListExclusive = _ReturnValue[idx].Id.OptionListExclusive;
				ReturnValue[idx].Id.Mandatory = _ReturnValue[idx].Id.Mandatory;
				ReturnValue[idx].Id.OptionListId = _ReturnValue[idx].Id.OptionListId;
				ReturnValue[idx].Id.ResourceId = _ReturnValue[idx].Id.ResourceId;
				ReturnValue[idx].Id.Modifiable = _ReturnValue[idx].Id.Modifiable;
				ReturnValue[idx].Id.FieldLabel = _ReturnValue[idx].Id.FieldLabel;
				ReturnValue[idx].Id.FieldName = _ReturnValue[idx].Id.FieldName;
				ReturnValue[idx].Id.Tag = _ReturnValue[idx].Id.Tag;
				
				// After the three fields, the group's own OwnerAddressBook and Key are copied,
				// completing one wire Group before the loop moves to the next index.
				ReturnValue[idx].OwnerAddressBook = _ReturnValue[idx].OwnerAddressBook;
				ReturnValue[idx].Key = _ReturnValue[idx].Key;
				
			}
			
		}
		catch (MxException ex)
		{
			// If the query throws, the handler runs before the array is allocated, so the caller's
			// original array is returned unchanged along with the error.
			bRetValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		
		// The bool tells the caller whether ReturnValue holds a fresh group list or the array it
		// sent in.
		return bRetValue;
	}
	#endregion
}
