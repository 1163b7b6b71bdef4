/*
 * Exposes three SOAP web methods on the partial web service class, and each one follows the same
 * pattern. It gets an access object from GetAddressBookMaster for the caller's login string, sets
 * PopulateFieldLabels to false, and runs one data-layer operation. A Valraria.Data.MxException is
 * turned into an ErrorMessage out parameter with a false return; otherwise the method returns true
 * and errMsg stays null. The insert method copies the client's item into a fresh data-layer item,
 * inserts it, and then copies the resulting values and field metadata back into the ref parameter.
 * Only MxException is caught, so any other exception leaves the method unhandled.
 */
using System.Web.Services;
using Valraria.Data;

#pragma warning disable 1591
#pragma warning disable 1573, 1572, 1591

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Inserts one UdfSetupTableItem under udfSetupKey, using item both as input and, through ref,
	/// as the result the caller receives.
	/// </summary>
	[System.Web.Services.WebMethod]
	public bool UdfAccessUdfSetupTableItemInsert(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
	{
		// Starts as success; only the catch block sets it to false, so a normal run returns true
		// with errMsg left null.
		bool retVal = true;
		errMsg = null;
		try
		{
			// The master and the access object are obtained inside the try block, so an
			// MxException raised while resolving the login is reported through errMsg just like an
			// insert failure.
			var addressBookMaster = GetAddressBookMaster();
			Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
			// Set before any operation on this access object, so it is already in effect when
			// UdfSetupTableItemInsert runs.
			udfAccess.PopulateFieldLabels = false;
			// Item for insert
			Valraria.Data.UdfSetupTableItem dataItem = new Valraria.Data.UdfSetupTableItem();
			// Values
			if(item.Key != null && item.Key.Length > 0)
			{
				dataItem.ResetKey(item.Key);
			}
			{
				// The Modifiable flag read here belongs to the freshly constructed dataItem, not
				// to the caller's item. The data layer's defaults therefore decide which fields
				// are taken from the request, and any Modifiable value the client sent is ignored.
				if (dataItem.Name.Modifiable)
				{
					{
						// A null incoming value is skipped so the new item keeps its own default,
						// but the Tag below is still copied whenever the field is modifiable.
						if (item.Name.Value != null)
                        {
							dataItem.Name.Value = item.Name.Value;
                        }
					}
					//Tag
					dataItem.Name.Tag = item.Name.Tag;
				}
				if (dataItem.AlternateSortValue.Modifiable)
				{
					{
						if (item.AlternateSortValue.Value != null)
                        {
							dataItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
                        }
					}
					//Tag
					dataItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
				}
				if (dataItem.CreationDate.Modifiable)
				{
					{
						// The date field has three separately nullable parts. Each non-null part
						// is copied, with Value assigned last so it is applied after the separate
						// time and date parts.
						if (item.CreationDate.TimeValue != null)
                        {
							dataItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
                        }
						if (item.CreationDate.DateValue != null)
                        {
							dataItem.CreationDate.DateValue = item.CreationDate.DateValue;
                        }
						if (item.CreationDate.Value != null)
                        {
							dataItem.CreationDate.Value = item.CreationDate.Value;
                        }
					}
					//Tag
					dataItem.CreationDate.Tag = item.CreationDate.Tag;
				}
				if (dataItem.Creator.Modifiable)
				{
					{
						if (item.Creator.Value != null)
                        {
							dataItem.Creator.Value = item.Creator.Value;
                        }
					}
					//Tag
					dataItem.Creator.Tag = item.Creator.Tag;
				}
				if (dataItem.RequestedBy.Modifiable)
				{
					{
						if (item.RequestedBy.Value != null)
                        {
							dataItem.RequestedBy.Value = item.RequestedBy.Value;
                        }
					}
					//Tag
					dataItem.RequestedBy.Tag = item.RequestedBy.Tag;
				}
				if (dataItem.IsSystemField.Modifiable)
				{
					// IsSystemField, IsInactive and Default are copied with no null check, unlike
					// the fields above, so the caller's value is always taken when the field is
					// modifiable.
					dataItem.IsSystemField.Value = item.IsSystemField.Value;
					//Tag
					dataItem.IsSystemField.Tag = item.IsSystemField.Tag;
				}
				if (dataItem.IsInactive.Modifiable)
				{
					dataItem.IsInactive.Value = item.IsInactive.Value;
					//Tag
					dataItem.IsInactive.Tag = item.IsInactive.Tag;
				}
				if (dataItem.Owner.Modifiable)
				{
					{
						if (item.Owner.Value != null)
                        {
							dataItem.Owner.Value = item.Owner.Value;
                        }
					}
					//Tag
					dataItem.Owner.Tag = item.Owner.Tag;
				}
				if (dataItem.ReadAccess.Modifiable)
				{
					{
						if (item.ReadAccess.Value != null)
                        {
							dataItem.ReadAccess.Value = item.ReadAccess.Value;
                        }
					}
					//Tag
					dataItem.ReadAccess.Tag = item.ReadAccess.Tag;
				}
				if (dataItem.Default.Modifiable)
				{
					dataItem.Default.Value = item.Default.Value;
					//Tag
					dataItem.Default.Tag = item.Default.Tag;
				}
				// OwnerAddressBook is not gated by any Modifiable flag; only a null value is
				// skipped.
				if (item.OwnerAddressBook != null)
				{
					dataItem.OwnerAddressBook = item.OwnerAddressBook;
				}
			}
			// dataItem is passed by ref, so the insert may update or replace it. Everything copied
			// back below is read from dataItem after this call, never from the request.
			udfAccess.UdfSetupTableItemInsert(udfSetupKey, ref dataItem);
			// The copy-back overwrites each field of the caller's item with the stored value plus
			// its metadata: modifiability, user or group key rules, character limits, option list
			// settings, mandatory flag, resource id, label, name and tag. This lets the response
			// describe the field rules as well as the data.
			item.Name.Modifiable = dataItem.Name.Modifiable;
			item.Name.MustBeUserOrGroupKey = dataItem.Name.MustBeUserOrGroupKey;
			item.Name.MustBeUserKey = dataItem.Name.MustBeUserKey;
			item.Name.MaximumCharacters = dataItem.Name.MaximumCharacters;
			item.Name.MinimumCharacters = dataItem.Name.MinimumCharacters;
			item.Name.Value = dataItem.Name.Value;
			item.Name.Key = dataItem.Name.Key;
			item.Name.OptionListDefined = dataItem.Name.OptionListDefined;
			item.Name.OptionListExclusive = dataItem.Name.OptionListExclusive;
			item.Name.Mandatory = dataItem.Name.Mandatory;
			item.Name.OptionListId = dataItem.Name.OptionListId;
			item.Name.ResourceId = dataItem.Name.ResourceId;
			item.Name.FieldLabel = dataItem.Name.FieldLabel;
			item.Name.FieldName = dataItem.Name.FieldName;
			item.Name.Tag = dataItem.Name.Tag;
			item.AlternateSortValue.Modifiable = dataItem.AlternateSortValue.Modifiable;
			item.AlternateSortValue.MustBeUserOrGroupKey = dataItem.AlternateSortValue.MustBeUserOrGroupKey;
			item.AlternateSortValue.MustBeUserKey = dataItem.AlternateSortValue.MustBeUserKey;
			item.AlternateSortValue.MaximumCharacters = dataItem.AlternateSortValue.MaximumCharacters;
			item.AlternateSortValue.MinimumCharacters = dataItem.AlternateSortValue.MinimumCharacters;
			item.AlternateSortValue.Value = dataItem.AlternateSortValue.Value;
			item.AlternateSortValue.Key = dataItem.AlternateSortValue.Key;
			item.AlternateSortValue.OptionListDefined = dataItem.AlternateSortValue.OptionListDefined;
			item.AlternateSortValue.OptionListExclusive = dataItem.AlternateSortValue.OptionListExclusive;
			item.AlternateSortValue.Mandatory = dataItem.AlternateSortValue.Mandatory;
			item.AlternateSortValue.OptionListId = dataItem.AlternateSortValue.OptionListId;
			item.AlternateSortValue.ResourceId = dataItem.AlternateSortValue.ResourceId;
			item.AlternateSortValue.FieldLabel = dataItem.AlternateSortValue.FieldLabel;
			item.AlternateSortValue.FieldName = dataItem.AlternateSortValue.FieldName;
			item.AlternateSortValue.Tag = dataItem.AlternateSortValue.Tag;
			item.CreationDate.Modifiable = dataItem.CreationDate.Modifiable;
			// NullPossible is copied only for the date field; the other fields have no such
			// property copied here.
			item.CreationDate.NullPossible = dataItem.CreationDate.NullPossible;
			item.CreationDate.TimeValue = dataItem.CreationDate.TimeValue;
			item.CreationDate.DateValue = dataItem.CreationDate.DateValue;
			item.CreationDate.Value = dataItem.CreationDate.Value;
			// The three patterns are read from static members of MxDateTime, not from dataItem, so
			// every returned date carries the same patterns regardless of the item.
			item.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			item.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			item.CreationDate.Key = dataItem.CreationDate.Key;
			item.CreationDate.OptionListDefined = dataItem.CreationDate.OptionListDefined;
			item.CreationDate.OptionListExclusive = dataItem.CreationDate.OptionListExclusive;
			item.CreationDate.Mandatory = dataItem.CreationDate.Mandatory;
			item.CreationDate.OptionListId = dataItem.CreationDate.OptionListId;
			item.CreationDate.ResourceId = dataItem.CreationDate.ResourceId;
			item.CreationDate.FieldLabel = dataItem.CreationDate.FieldLabel;
			item.CreationDate.FieldName = dataItem.CreationDate.FieldName;
			item.CreationDate.Tag = dataItem.CreationDate.Tag;
			item.Creator.Modifiable = dataItem.Creator.Modifiable;
			item.Creator.MustBeUserOrGroupKey = dataItem.Creator.MustBeUserOrGroupKey;
			item.Creator.MustBeUserKey = dataItem.Creator.MustBeUserKey;
			item.Creator.MaximumCharacters = dataItem.Creator.MaximumCharacters;
			item.Creator.MinimumCharacters = dataItem.Creator.MinimumCharacters;
			item.Creator.Value = dataItem.Creator.Value;
			item.Creator.Key = dataItem.Creator.Key;
			item.Creator.OptionListDefined = dataItem.Creator.OptionListDefined;
			item.Creator.OptionListExclusive = dataItem.Creator.OptionListExclusive;
			item.Creator.Mandatory = dataItem.Creator.Mandatory;
			item.Creator.OptionListId = dataItem.Creator.OptionListId;
			item.Creator.ResourceId = dataItem.Creator.ResourceId;
			item.Creator.FieldLabel = dataItem.Creator.FieldLabel;
			item.Creator.FieldName = dataItem.Creator.FieldName;
			item.Creator.Tag = dataItem.Creator.Tag;
			item.RequestedBy.Modifiable = dataItem.RequestedBy.Modifiable;
			item.RequestedBy.MustBeUserOrGroupKey = dataItem.RequestedBy.MustBeUserOrGroupKey;
			item.RequestedBy.MustBeUserKey = dataItem.RequestedBy.MustBeUserKey;
			item.RequestedBy.MaximumCharacters = dataItem.RequestedBy.MaximumCharacters;
			item.RequestedBy.MinimumCharacters = dataItem.RequestedBy.MinimumCharacters;
			item.RequestedBy.Value = dataItem.RequestedBy.Value;
			item.RequestedBy.Key = dataItem.RequestedBy.Key;
			item.RequestedBy.OptionListDefined = dataItem.RequestedBy.OptionListDefined;
			item.RequestedBy.OptionListExclusive = dataItem.RequestedBy.OptionListExclusive;
			item.RequestedBy.Mandatory = dataItem.RequestedBy.Mandatory;
			item.RequestedBy.OptionListId = dataItem.RequestedBy.OptionListId;
			item.RequestedBy.ResourceId = dataItem.RequestedBy.ResourceId;
			item.RequestedBy.FieldLabel = dataItem.RequestedBy.FieldLabel;
			item.RequestedBy.FieldName = dataItem.RequestedBy.FieldName;
			item.RequestedBy.Tag = dataItem.RequestedBy.Tag;
			// The boolean-valued fields carry no character limits or user-key rules, so only
			// value, key, option list, mandatory, resource, label, name and tag are copied.
			item.IsSystemField.Modifiable = dataItem.IsSystemField.Modifiable;
			item.IsSystemField.Value = dataItem.IsSystemField.Value;
			item.IsSystemField.Key = dataItem.IsSystemField.Key;
			item.IsSystemField.OptionListDefined = dataItem.IsSystemField.OptionListDefined;
			item.IsSystemField.OptionListExclusive = dataItem.IsSystemField.OptionListExclusive;
			item.IsSystemField.Mandatory = dataItem.IsSystemField.Mandatory;
			item.IsSystemField.OptionListId = dataItem.IsSystemField.OptionListId;
			item.IsSystemField.ResourceId = dataItem.IsSystemField.ResourceId;
			item.IsSystemField.FieldLabel = dataItem.IsSystemField.FieldLabel;
			item.IsSystemField.FieldName = dataItem.IsSystemField.FieldName;
			item.IsSystemField.Tag = dataItem.IsSystemField.Tag;
			item.IsInactive.Modifiable = dataItem.IsInactive.Modifiable;
			item.IsInactive.Value = dataItem.IsInactive.Value;
			item.IsInactive.Key = dataItem.IsInactive.Key;
			item.IsInactive.OptionListDefined = dataItem.IsInactive.OptionListDefined;
			item.IsInactive.OptionListExclusive = dataItem.IsInactive.OptionListExclusive;
			item.IsInactive.Mandatory = dataItem.IsInactive.Mandatory;
			item.IsInactive.OptionListId = dataItem.IsInactive.OptionListId;
			item.IsInactive.ResourceId = dataItem.IsInactive.ResourceId;
			item.IsInactive.FieldLabel = dataItem.IsInactive.FieldLabel;
			item.IsInactive.FieldName = dataItem.IsInactive.FieldName;
			item.IsInactive.Tag = dataItem.IsInactive.Tag;
			item.Owner.Modifiable = dataItem.Owner.Modifiable;
			item.Owner.MustBeUserOrGroupKey = dataItem.Owner.MustBeUserOrGroupKey;
			item.Owner.MustBeUserKey = dataItem.Owner.MustBeUserKey;
			item.Owner.MaximumCharacters = dataItem.Owner.MaximumCharacters;
			item.Owner.MinimumCharacters = dataItem.Owner.MinimumCharacters;
			item.Owner.Value = dataItem.Owner.Value;
			item.Owner.Key = dataItem.Owner.Key;
			item.Owner.OptionListDefined = dataItem.Owner.OptionListDefined;
			item.Owner.OptionListExclusive = dataItem.Owner.OptionListExclusive;
			item.Owner.Mandatory = dataItem.Owner.Mandatory;
			item.Owner.OptionListId = dataItem.Owner.OptionListId;
			item.Owner.ResourceId = dataItem.Owner.ResourceId;
			item.Owner.FieldLabel = dataItem.Owner.FieldLabel;
			item.Owner.FieldName = dataItem.Owner.FieldName;
			item.Owner.Tag = dataItem.Owner.Tag;
			item.ReadAccess.Modifiable = dataItem.ReadAccess.Modifiable;
			item.ReadAccess.MustBeUserOrGroupKey = dataItem.ReadAccess.MustBeUserOrGroupKey;
			item.ReadAccess.MustBeUserKey = dataItem.ReadAccess.MustBeUserKey;
			item.ReadAccess.MaximumCharacters = dataItem.ReadAccess.MaximumCharacters;
			item.ReadAccess.MinimumCharacters = dataItem.ReadAccess.MinimumCharacters;
			item.ReadAccess.Value = dataItem.ReadAccess.Value;
			item.ReadAccess.Key = dataItem.ReadAccess.Key;
			item.ReadAccess.OptionListDefined = dataItem.ReadAccess.OptionListDefined;
			item.ReadAccess.OptionListExclusive = dataItem.ReadAccess.OptionListExclusive;
			item.ReadAccess.Mandatory = dataItem.ReadAccess.Mandatory;
			item.ReadAccess.OptionListId = dataItem.ReadAccess.OptionListId;
			item.ReadAccess.ResourceId = dataItem.ReadAccess.ResourceId;
			item.ReadAccess.FieldLabel = dataItem.ReadAccess.FieldLabel;
			item.ReadAccess.FieldName = dataItem.ReadAccess.FieldName;
			item.ReadAccess.Tag = dataItem.ReadAccess.Tag;
			item.Default.Modifiable = dataItem.Default.Modifiable;
			item.Default.Value = dataItem.Default.Value;
			// Default carries MaximumValue and MinimumValue instead of character limits, and both
			// are copied back along with its value.
			item.Default.MaximumValue = dataItem.Default.MaximumValue;
			item.Default.MinimumValue = dataItem.Default.MinimumValue;
			item.Default.Key = dataItem.Default.Key;
			item.Default.OptionListDefined = dataItem.Default.OptionListDefined;
			item.Default.OptionListExclusive = dataItem.Default.OptionListExclusive;
			item.Default.Mandatory = dataItem.Default.Mandatory;
			item.Default.OptionListId = dataItem.Default.OptionListId;
			item.Default.ResourceId = dataItem.Default.ResourceId;
			item.Default.FieldLabel = dataItem.Default.FieldLabel;
			item.Default.FieldName = dataItem.Default.FieldName;
			item.Default.Tag = dataItem.Default.Tag;
			// The owner address book is copied back after the insert, so the caller sees the value
			// the item holds after the insert.
			item.OwnerAddressBook = dataItem.OwnerAddressBook;
			// The key is copied last. A caller that sent an empty key receives the key the item
			// holds after the insert, which the caller needs in order to refer to the new row.
			item.Key = dataItem.Key;
		}
		catch (Valraria.Data.MxException error)
		{
			// Only MxException reaches this point. The ref item may be partly overwritten if the
			// failure happened during copy-back, but a failure inside the insert leaves it as the
			// caller sent it.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = error.ErrorDetail;
			errMsg.Message = error.ErrorMessage;
		}
		// true unless the MxException handler ran.
		return retVal;
	}
	/// <summary>
	/// Passes sourceKey and targetKey straight to UpdateRelatedEntries on an address book entry
	/// access object. Success or failure is the only result the caller receives.
	/// </summary>
	[System.Web.Services.WebMethod]
	public bool AbEntryAccessUpdateRelatedEntries(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			Valraria.Data.AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels = false;
			// The method adds no checks of its own on the keys, so empty or null keys are handled
			// entirely by the access object, and any MxException it raises is reported through
			// errMsg.
			abEntryAccess.UpdateRelatedEntries(sourceKey, targetKey);
		}
		catch (Valraria.Data.MxException error)
		{
			// Same error mapping as the insert method: the exception's detail and message are
			// copied into a new ErrorMessage.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = error.ErrorDetail;
			errMsg.Message = error.ErrorMessage;
		}
		return retVal;
	}
	/// <summary>
	/// Returns the key of the user behind sLoginString through the ref parameter, with the usual
	/// success flag and ErrorMessage.
	/// </summary>
	[System.Web.Services.WebMethod]
	public bool ResourceAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			// A resource access object is created for the login string, and the key lookup below
			// runs on it.
			Valraria.Data.ResourceAccess resourceAccess = addressBookMaster.CreateResourceAccess(sLoginString);
			resourceAccess.PopulateFieldLabels = false;
			// Get key
			ReturnValue = resourceAccess.GetLoggedInUserKey();
		}
		catch (Valraria.Data.MxException error)
		{
			// ReturnValue is assigned only when GetLoggedInUserKey completes, so on an MxException
			// the caller gets back whatever value it passed in.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = error.ErrorDetail;
			errMsg.Message = error.ErrorMessage;
		}
		// true unless the MxException handler ran, in which case errMsg holds the detail and
		// message.
		return retVal;
	}
}
