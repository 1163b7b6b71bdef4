/*
 * These web methods expose data-layer operations to remote callers. Most follow one shape: take
 * the shared address book master, build an access object tied to the caller's login string, switch
 * off field label population, run a single operation, and pass any result back through a ref
 * parameter. Each method returns true when it succeeds. It catches only MxException, which it
 * turns into a false return plus an ErrorMessage carrying the exception's detail and message, so
 * other exception types leave the method uncaught. The case status save differs: it copies the
 * client's item into a new data-layer item field by field, saves it, then copies every field back
 * into the caller's object.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// Gets the next quarter start date as a string from an EntityRightsAccess built for this
	/// login. ReturnValue is assigned only after the call returns, so on an MxException the
	/// caller's ref value is left unchanged.
	/// </summary>
	[WebMethod]
	public bool EntityRightsAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Status starts true and changes only inside the catch, so any path that reaches the
		// return without an MxException reports success.
		bool status = true;
		// An out parameter must be assigned on every path. Null here is how callers tell success
		// from failure alongside the bool.
		errMsg = null;
		try
		{
			// The master is fetched again on each call, and a new access object is built from the
			// login string. Nothing from one request is kept in this method for the next.
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.EntityRightsAccess mbEntityRightsAccess = mbinstance.CreateEntityRightsAccess(sLoginString);
			// Every method that builds an access object disables label population before doing any
			// work. A new method added to this class should take the same step to behave the same
			// way.
			mbEntityRightsAccess.PopulateFieldLabels = false;
			ReturnValue = mbEntityRightsAccess.GetNextQuarterStartDate();
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			// Detail and Message are copied straight from the exception's ErrorDetail and
			// ErrorMessage, with no added text.
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Same shape as the other date getters, but runs against a CampaignAccess and returns its last
	/// quarter start date as a string.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.CampaignAccess mbCampaignAccess = mbinstance.CreateCampaignAccess(sLoginString);
			mbCampaignAccess.PopulateFieldLabels = false;
			ReturnValue = mbCampaignAccess.GetLastQuarterStartDate();
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Deletes the favorite list entry identified by sKey. Nothing is returned besides the bool, so
	/// true means only that Delete finished without an MxException. sKey is passed through with no
	/// local check for null or empty.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.FavoriteListAccess mbFavoriteListAccess = mbinstance.CreateFavoriteListAccess(sLoginString);
			mbFavoriteListAccess.PopulateFieldLabels = false;
			mbFavoriteListAccess.Delete(sKey);
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Saves a case status item along with three availability flags, then writes the saved state
	/// back into CaseStatus. Because CaseStatus is passed by ref, the caller receives the key,
	/// values and field metadata as they stand after the save.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessSaveStatusAvbailability(string sLoginString, ref UdfSetupTableItem CaseStatus, bool ForAssign, bool ForEscalate, bool ForResolve, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.CSCaseAccess mbCSCaseAccess = mbinstance.CreateCSCaseAccess(sLoginString);
			mbCSCaseAccess.PopulateFieldLabels = false;			
			// The save works on a fresh data-layer item, not on the caller's object. Only the
			// parts chosen by the rules below are copied into it.
			Valraria.Data.UdfSetupTableItem objUdfSetupTableItem = new Valraria.Data.UdfSetupTableItem();
			// A null or zero-length key leaves the new item with the key it was constructed with.
			// Any non-empty key is applied through ResetKey before the other fields are copied.
			if (CaseStatus.Key != null && CaseStatus.Key.Length > 0)
			{
				objUdfSetupTableItem.ResetKey(CaseStatus.Key);
			}
			// The Modifiable test reads the fresh item's own flag, not the caller's. Setting
			// Modifiable on the incoming object therefore cannot make a read-only field writable.
			if (objUdfSetupTableItem.Name.Modifiable == true)
			{
				// A null incoming Value leaves the fresh item's default in place. The Tag is
				// copied whenever the field is modifiable, even when the Tag is null.
				if (CaseStatus.Name.Value != null)
				{
					objUdfSetupTableItem.Name.Value = CaseStatus.Name.Value;
				}
				objUdfSetupTableItem.Name.Tag = CaseStatus.Name.Tag;
			}
			if (objUdfSetupTableItem.AlternateSortValue.Modifiable == true)
			{
				if (CaseStatus.AlternateSortValue.Value != null)
				{
					objUdfSetupTableItem.AlternateSortValue.Value = CaseStatus.AlternateSortValue.Value;
				}
				objUdfSetupTableItem.AlternateSortValue.Tag = CaseStatus.AlternateSortValue.Tag;
			}
			// The date field has three parts, each copied only when non-null, in this order: time,
			// date, then the combined Value.
			if (objUdfSetupTableItem.CreationDate.Modifiable == true)
			{
				if (CaseStatus.CreationDate.TimeValue != null)
				{
					objUdfSetupTableItem.CreationDate.TimeValue = CaseStatus.CreationDate.TimeValue;
				}
				if (CaseStatus.CreationDate.DateValue != null)
				{
					objUdfSetupTableItem.CreationDate.DateValue = CaseStatus.CreationDate.DateValue;
				}
				if (CaseStatus.CreationDate.Value != null)
				{
					objUdfSetupTableItem.CreationDate.Value = CaseStatus.CreationDate.Value;
				}
				objUdfSetupTableItem.CreationDate.Tag = CaseStatus.CreationDate.Tag;
			}
			if (objUdfSetupTableItem.Creator.Modifiable == true)
			{
				if (CaseStatus.Creator.Value != null)
				{
					objUdfSetupTableItem.Creator.Value = CaseStatus.Creator.Value;
				}
				objUdfSetupTableItem.Creator.Tag = CaseStatus.Creator.Tag;
			}
			if (objUdfSetupTableItem.RequestedBy.Modifiable == true)
			{
				if (CaseStatus.RequestedBy.Value != null)
				{
					objUdfSetupTableItem.RequestedBy.Value = CaseStatus.RequestedBy.Value;
				}
				objUdfSetupTableItem.RequestedBy.Tag = CaseStatus.RequestedBy.Tag;
			}
			// The boolean-style fields IsSystemField, IsInactive and Default are copied without a
			// null test. Each is still guarded by its own Modifiable flag.
			if (objUdfSetupTableItem.IsSystemField.Modifiable == true)
			{
				objUdfSetupTableItem.IsSystemField.Value = CaseStatus.IsSystemField.Value;
				objUdfSetupTableItem.IsSystemField.Tag = CaseStatus.IsSystemField.Tag;
			}
			if (objUdfSetupTableItem.IsInactive.Modifiable == true)
			{
				objUdfSetupTableItem.IsInactive.Value = CaseStatus.IsInactive.Value;
				objUdfSetupTableItem.IsInactive.Tag = CaseStatus.IsInactive.Tag;
			}
			if (objUdfSetupTableItem.Owner.Modifiable == true)
			{
				if (CaseStatus.Owner.Value != null)
				{
					objUdfSetupTableItem.Owner.Value = CaseStatus.Owner.Value;
				}
				objUdfSetupTableItem.Owner.Tag = CaseStatus.Owner.Tag;
			}
			if (objUdfSetupTableItem.ReadAccess.Modifiable == true)
			{
				if (CaseStatus.ReadAccess.Value != null)
				{
					objUdfSetupTableItem.ReadAccess.Value = CaseStatus.ReadAccess.Value;
				}
				objUdfSetupTableItem.ReadAccess.Tag = CaseStatus.ReadAccess.Tag;
			}
			if (objUdfSetupTableItem.Default.Modifiable == true)
			{
				objUdfSetupTableItem.Default.Value = CaseStatus.Default.Value;
				objUdfSetupTableItem.Default.Tag = CaseStatus.Default.Tag;
			}
			// OwnerAddressBook has no Modifiable guard. It is only skipped when the caller sends
			// null.
			if (CaseStatus.OwnerAddressBook != null)
			{
				objUdfSetupTableItem.OwnerAddressBook = CaseStatus.OwnerAddressBook;
			}
			// If this save throws an MxException, control goes straight to the catch. None of the
			// copy-back below runs, and CaseStatus keeps the values the caller sent.
			mbCSCaseAccess.SaveStatusAvbailability(objUdfSetupTableItem, ForAssign, ForEscalate, ForResolve);
			
			// The copy-back covers constraints as well as values: the key-type rules, character
			// limits, mandatory and option-list settings, the Modifiable flag, and the labels.
			// After the call, the client copy reflects the rules the data layer applied.
			CaseStatus.Name.MustBeUserOrGroupKey = objUdfSetupTableItem.Name.MustBeUserOrGroupKey;
			CaseStatus.Name.MustBeUserKey = objUdfSetupTableItem.Name.MustBeUserKey;
			CaseStatus.Name.MaximumCharacters = objUdfSetupTableItem.Name.MaximumCharacters;
			CaseStatus.Name.MinimumCharacters = objUdfSetupTableItem.Name.MinimumCharacters;
			CaseStatus.Name.Value = objUdfSetupTableItem.Name.Value;
			CaseStatus.Name.Key = objUdfSetupTableItem.Name.Key;
			CaseStatus.Name.OptionListDefined = objUdfSetupTableItem.Name.OptionListDefined;
			CaseStatus.Name.OptionListExclusive = objUdfSetupTableItem.Name.OptionListExclusive;
			CaseStatus.Name.Mandatory = objUdfSetupTableItem.Name.Mandatory;
			CaseStatus.Name.OptionListId = objUdfSetupTableItem.Name.OptionListId;
			CaseStatus.Name.ResourceId = objUdfSetupTableItem.Name.ResourceId;
			CaseStatus.Name.Modifiable = objUdfSetupTableItem.Name.Modifiable;
			CaseStatus.Name.FieldLabel = objUdfSetupTableItem.Name.FieldLabel;
			CaseStatus.Name.FieldName = objUdfSetupTableItem.Name.FieldName;
			CaseStatus.Name.Tag = objUdfSetupTableItem.Name.Tag;
			
			CaseStatus.AlternateSortValue.MustBeUserOrGroupKey = objUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey;
			CaseStatus.AlternateSortValue.MustBeUserKey = objUdfSetupTableItem.AlternateSortValue.MustBeUserKey;
			CaseStatus.AlternateSortValue.MaximumCharacters = objUdfSetupTableItem.AlternateSortValue.MaximumCharacters;
			CaseStatus.AlternateSortValue.MinimumCharacters = objUdfSetupTableItem.AlternateSortValue.MinimumCharacters;
			CaseStatus.AlternateSortValue.Value = objUdfSetupTableItem.AlternateSortValue.Value;
			CaseStatus.AlternateSortValue.Key = objUdfSetupTableItem.AlternateSortValue.Key;
			CaseStatus.AlternateSortValue.OptionListDefined = objUdfSetupTableItem.AlternateSortValue.OptionListDefined;
			CaseStatus.AlternateSortValue.OptionListExclusive = objUdfSetupTableItem.AlternateSortValue.OptionListExclusive;
			CaseStatus.AlternateSortValue.Mandatory = objUdfSetupTableItem.AlternateSortValue.Mandatory;
			CaseStatus.AlternateSortValue.OptionListId = objUdfSetupTableItem.AlternateSortValue.OptionListId;
			CaseStatus.AlternateSortValue.ResourceId = objUdfSetupTableItem.AlternateSortValue.ResourceId;
			CaseStatus.AlternateSortValue.Modifiable = objUdfSetupTableItem.AlternateSortValue.Modifiable;
			CaseStatus.AlternateSortValue.FieldLabel = objUdfSetupTableItem.AlternateSortValue.FieldLabel;
			CaseStatus.AlternateSortValue.FieldName = objUdfSetupTableItem.AlternateSortValue.FieldName;
			CaseStatus.AlternateSortValue.Tag = objUdfSetupTableItem.AlternateSortValue.Tag;
			
			// The date field copies NullPossible and has no character limits. Its three display
			// patterns are taken from the static MxDateTime settings, not from the saved item.
			CaseStatus.CreationDate.Modifiable = objUdfSetupTableItem.CreationDate.Modifiable;
			CaseStatus.CreationDate.NullPossible = objUdfSetupTableItem.CreationDate.NullPossible;
			CaseStatus.CreationDate.TimeValue = objUdfSetupTableItem.CreationDate.TimeValue;
			CaseStatus.CreationDate.DateValue = objUdfSetupTableItem.CreationDate.DateValue;
			CaseStatus.CreationDate.Value = objUdfSetupTableItem.CreationDate.Value;
			// The pattern strings are the same for every item, because they come from the static
			// MxDateTime members rather than from this record.
			CaseStatus.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			CaseStatus.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			CaseStatus.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern ;
			CaseStatus.CreationDate.Key = objUdfSetupTableItem.CreationDate.Key;
			CaseStatus.CreationDate.OptionListDefined = objUdfSetupTableItem.CreationDate.OptionListDefined;
			CaseStatus.CreationDate.OptionListExclusive = objUdfSetupTableItem.CreationDate.OptionListExclusive;
			CaseStatus.CreationDate.Mandatory = objUdfSetupTableItem.CreationDate.Mandatory;
			CaseStatus.CreationDate.OptionListId = objUdfSetupTableItem.CreationDate.OptionListId;
			CaseStatus.CreationDate.ResourceId = objUdfSetupTableItem.CreationDate.ResourceId;
			CaseStatus.CreationDate.FieldLabel = objUdfSetupTableItem.CreationDate.FieldLabel;
			CaseStatus.CreationDate.FieldName = objUdfSetupTableItem.CreationDate.FieldName;
			CaseStatus.CreationDate.Tag = objUdfSetupTableItem.CreationDate.Tag;
			
			CaseStatus.Creator.MustBeUserOrGroupKey = objUdfSetupTableItem.Creator.MustBeUserOrGroupKey;
			CaseStatus.Creator.MustBeUserKey = objUdfSetupTableItem.Creator.MustBeUserKey;
			CaseStatus.Creator.MaximumCharacters = objUdfSetupTableItem.Creator.MaximumCharacters;
			CaseStatus.Creator.MinimumCharacters = objUdfSetupTableItem.Creator.MinimumCharacters;
			CaseStatus.Creator.Value = objUdfSetupTableItem.Creator.Value;
			CaseStatus.Creator.Key = objUdfSetupTableItem.Creator.Key;
			CaseStatus.Creator.OptionListDefined = objUdfSetupTableItem.Creator.OptionListDefined;
			CaseStatus.Creator.OptionListExclusive = objUdfSetupTableItem.Creator.OptionListExclusive;
			CaseStatus.Creator.Mandatory = objUdfSetupTableItem.Creator.Mandatory;
			CaseStatus.Creator.OptionListId = objUdfSetupTableItem.Creator.OptionListId;
			CaseStatus.Creator.ResourceId = objUdfSetupTableItem.Creator.ResourceId;
			CaseStatus.Creator.Modifiable = objUdfSetupTableItem.Creator.Modifiable;
			CaseStatus.Creator.FieldLabel = objUdfSetupTableItem.Creator.FieldLabel;
			CaseStatus.Creator.FieldName = objUdfSetupTableItem.Creator.FieldName;
			CaseStatus.Creator.Tag = objUdfSetupTableItem.Creator.Tag;
			
			CaseStatus.RequestedBy.MustBeUserOrGroupKey = objUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey;
			CaseStatus.RequestedBy.MustBeUserKey = objUdfSetupTableItem.RequestedBy.MustBeUserKey;
			CaseStatus.RequestedBy.MaximumCharacters = objUdfSetupTableItem.RequestedBy.MaximumCharacters;
			CaseStatus.RequestedBy.MinimumCharacters = objUdfSetupTableItem.RequestedBy.MinimumCharacters;
			CaseStatus.RequestedBy.Value = objUdfSetupTableItem.RequestedBy.Value;
			CaseStatus.RequestedBy.Key = objUdfSetupTableItem.RequestedBy.Key;
			CaseStatus.RequestedBy.OptionListDefined = objUdfSetupTableItem.RequestedBy.OptionListDefined;
			CaseStatus.RequestedBy.OptionListExclusive = objUdfSetupTableItem.RequestedBy.OptionListExclusive;
			CaseStatus.RequestedBy.Mandatory = objUdfSetupTableItem.RequestedBy.Mandatory;
			CaseStatus.RequestedBy.OptionListId = objUdfSetupTableItem.RequestedBy.OptionListId;
			CaseStatus.RequestedBy.ResourceId = objUdfSetupTableItem.RequestedBy.ResourceId;
			CaseStatus.RequestedBy.Modifiable = objUdfSetupTableItem.RequestedBy.Modifiable;
			CaseStatus.RequestedBy.FieldLabel = objUdfSetupTableItem.RequestedBy.FieldLabel;
			CaseStatus.RequestedBy.FieldName = objUdfSetupTableItem.RequestedBy.FieldName;
			CaseStatus.RequestedBy.Tag = objUdfSetupTableItem.RequestedBy.Tag;
			
			// IsSystemField and IsInactive carry no character limits or key-type rules. Their
			// copy-back is limited to the value, Modifiable, and the option list and label
			// metadata.
			CaseStatus.IsSystemField.Modifiable = objUdfSetupTableItem.IsSystemField.Modifiable;
			CaseStatus.IsSystemField.Value = objUdfSetupTableItem.IsSystemField.Value;
			CaseStatus.IsSystemField.Key = objUdfSetupTableItem.IsSystemField.Key;
			CaseStatus.IsSystemField.OptionListDefined = objUdfSetupTableItem.IsSystemField.OptionListDefined;
			CaseStatus.IsSystemField.OptionListExclusive = objUdfSetupTableItem.IsSystemField.OptionListExclusive;
			CaseStatus.IsSystemField.Mandatory = objUdfSetupTableItem.IsSystemField.Mandatory;
			CaseStatus.IsSystemField.OptionListId = objUdfSetupTableItem.IsSystemField.OptionListId;
			CaseStatus.IsSystemField.ResourceId = objUdfSetupTableItem.IsSystemField.ResourceId;
			CaseStatus.IsSystemField.FieldLabel = objUdfSetupTableItem.IsSystemField.FieldLabel;
			CaseStatus.IsSystemField.FieldName = objUdfSetupTableItem.IsSystemField.FieldName;
			CaseStatus.IsSystemField.Tag = objUdfSetupTableItem.IsSystemField.Tag;
			
			CaseStatus.IsInactive.Modifiable = objUdfSetupTableItem.IsInactive.Modifiable;
			CaseStatus.IsInactive.Value = objUdfSetupTableItem.IsInactive.Value;
			CaseStatus.IsInactive.Key = objUdfSetupTableItem.IsInactive.Key;
			CaseStatus.IsInactive.OptionListDefined = objUdfSetupTableItem.IsInactive.OptionListDefined;
			CaseStatus.IsInactive.OptionListExclusive = objUdfSetupTableItem.IsInactive.OptionListExclusive;
			CaseStatus.IsInactive.Mandatory = objUdfSetupTableItem.IsInactive.Mandatory;
			CaseStatus.IsInactive.OptionListId = objUdfSetupTableItem.IsInactive.OptionListId;
			CaseStatus.IsInactive.ResourceId = objUdfSetupTableItem.IsInactive.ResourceId;
			CaseStatus.IsInactive.FieldLabel = objUdfSetupTableItem.IsInactive.FieldLabel;
			CaseStatus.IsInactive.FieldName = objUdfSetupTableItem.IsInactive.FieldName;
			CaseStatus.IsInactive.Tag = objUdfSetupTableItem.IsInactive.Tag;
			
			CaseStatus.Owner.MustBeUserOrGroupKey = objUdfSetupTableItem.Owner.MustBeUserOrGroupKey;
			CaseStatus.Owner.MustBeUserKey = objUdfSetupTableItem.Owner.MustBeUserKey;
			CaseStatus.Owner.MaximumCharacters = objUdfSetupTableItem.Owner.MaximumCharacters;
			CaseStatus.Owner.MinimumCharacters = objUdfSetupTableItem.Owner.MinimumCharacters;
			CaseStatus.Owner.Value = objUdfSetupTableItem.Owner.Value;
			CaseStatus.Owner.Key = objUdfSetupTableItem.Owner.Key;
			CaseStatus.Owner.OptionListDefined = objUdfSetupTableItem.Owner.OptionListDefined;
			CaseStatus.Owner.OptionListExclusive = objUdfSetupTableItem.Owner.OptionListExclusive;
			CaseStatus.Owner.Mandatory = objUdfSetupTableItem.Owner.Mandatory;
			CaseStatus.Owner.OptionListId = objUdfSetupTableItem.Owner.OptionListId;
			CaseStatus.Owner.ResourceId = objUdfSetupTableItem.Owner.ResourceId;
			CaseStatus.Owner.Modifiable = objUdfSetupTableItem.Owner.Modifiable;
			CaseStatus.Owner.FieldLabel = objUdfSetupTableItem.Owner.FieldLabel;
			CaseStatus.Owner.FieldName = objUdfSetupTableItem.Owner.FieldName;
			CaseStatus.Owner.Tag = objUdfSetupTableItem.Owner.Tag;

			CaseStatus.ReadAccess.MustBeUserOrGroupKey = objUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey;
			CaseStatus.ReadAccess.MustBeUserKey = objUdfSetupTableItem.ReadAccess.MustBeUserKey;
			CaseStatus.ReadAccess.MaximumCharacters = objUdfSetupTableItem.ReadAccess.MaximumCharacters;
			CaseStatus.ReadAccess.MinimumCharacters = objUdfSetupTableItem.ReadAccess.MinimumCharacters;
			CaseStatus.ReadAccess.Value = objUdfSetupTableItem.ReadAccess.Value;
			CaseStatus.ReadAccess.Key = objUdfSetupTableItem.ReadAccess.Key;
			CaseStatus.ReadAccess.OptionListDefined = objUdfSetupTableItem.ReadAccess.OptionListDefined;
			CaseStatus.ReadAccess.OptionListExclusive = objUdfSetupTableItem.ReadAccess.OptionListExclusive;
			CaseStatus.ReadAccess.Mandatory = objUdfSetupTableItem.ReadAccess.Mandatory;
			CaseStatus.ReadAccess.OptionListId = objUdfSetupTableItem.ReadAccess.OptionListId;
			CaseStatus.ReadAccess.ResourceId = objUdfSetupTableItem.ReadAccess.ResourceId;
			CaseStatus.ReadAccess.Modifiable = objUdfSetupTableItem.ReadAccess.Modifiable;
			CaseStatus.ReadAccess.FieldLabel = objUdfSetupTableItem.ReadAccess.FieldLabel;
			CaseStatus.ReadAccess.FieldName = objUdfSetupTableItem.ReadAccess.FieldName;
			CaseStatus.ReadAccess.Tag = objUdfSetupTableItem.ReadAccess.Tag;
			
			// Default carries MaximumValue and MinimumValue in place of the character limits that
			// the text fields use.
			CaseStatus.Default.Modifiable = objUdfSetupTableItem.Default.Modifiable;
			CaseStatus.Default.Value = objUdfSetupTableItem.Default.Value;
			CaseStatus.Default.MaximumValue = objUdfSetupTableItem.Default.MaximumValue;
			CaseStatus.Default.MinimumValue = objUdfSetupTableItem.Default.MinimumValue;
			CaseStatus.Default.Key = objUdfSetupTableItem.Default.Key;
			CaseStatus.Default.OptionListDefined = objUdfSetupTableItem.Default.OptionListDefined;
			CaseStatus.Default.OptionListExclusive = objUdfSetupTableItem.Default.OptionListExclusive;
			CaseStatus.Default.Mandatory = objUdfSetupTableItem.Default.Mandatory;
			CaseStatus.Default.OptionListId = objUdfSetupTableItem.Default.OptionListId;
			CaseStatus.Default.ResourceId = objUdfSetupTableItem.Default.ResourceId;
			CaseStatus.Default.FieldLabel = objUdfSetupTableItem.Default.FieldLabel;
			CaseStatus.Default.FieldName = objUdfSetupTableItem.Default.FieldName;
			CaseStatus.Default.Tag = objUdfSetupTableItem.Default.Tag;

			// OwnerAddressBook is copied back with no null test, so the caller gets whatever the
			// saved item holds, including null.
			CaseStatus.OwnerAddressBook = objUdfSetupTableItem.OwnerAddressBook;
			// The key goes back last. A caller that sent an empty key receives the key held by the
			// saved item, which is how it can refer to the record later.
			CaseStatus.Key = objUdfSetupTableItem.Key;
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}				
		return status;
	}

	/// <summary>
	/// Returns the first-quarter end date for the given fiscal year, as a string, from an
	/// EntityRightsAccess. fiscalYear is passed through without any range check here.
	/// </summary>
	[WebMethod]
	public bool EntityRightsAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.EntityRightsAccess mbEntityRightsAccess = mbinstance.CreateEntityRightsAccess(sLoginString);
			mbEntityRightsAccess.PopulateFieldLabels = false;
			ReturnValue = mbEntityRightsAccess.GetQ1EndDate(fiscalYear);
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Reads the case column setup merge fields as an OptionList and converts it into an array of
	/// web Option objects for the caller.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessReadCSCaseUdfColumnSetupMergeFields(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess mbColumnSetupAccess = mbinstance.CreateColumnSetupAccess(sLoginString);
			mbColumnSetupAccess.PopulateFieldLabels = false;
			Valraria.Data.OptionList pReturnValue = mbColumnSetupAccess.ReadCSCaseUdfColumnSetupMergeFields();
			// The array is sized to the list's Count and replaces whatever array the caller sent.
			// A Count of 0 gives an empty array, not null.
			ReturnValue = new Option[pReturnValue.Count];
			// Each element is built new and gets ten members copied from the matching list entry.
			// For a Count of 3, indexes 0, 1 and 2 are filled, so no slot is left null.
			for (int i_pReturnValue = 0; i_pReturnValue < pReturnValue.Count; ++i_pReturnValue)
			{
				ReturnValue[i_pReturnValue] = new Option();
				ReturnValue[i_pReturnValue].Tag = pReturnValue[i_pReturnValue].Tag;
				ReturnValue[i_pReturnValue].Default = pReturnValue[i_pReturnValue].Default;
				ReturnValue[i_pReturnValue].Inactive = pReturnValue[i_pReturnValue].Inactive;
				ReturnValue[i_pReturnValue].AlternateSortValue = pReturnValue[i_pReturnValue].AlternateSortValue;
				ReturnValue[i_pReturnValue].FieldValue = pReturnValue[i_pReturnValue].FieldValue;
				ReturnValue[i_pReturnValue].DisplayValue = pReturnValue[i_pReturnValue].DisplayValue;
				ReturnValue[i_pReturnValue].InternalOptionListId = pReturnValue[i_pReturnValue].InternalOptionListId;
				ReturnValue[i_pReturnValue].OptionListId = pReturnValue[i_pReturnValue].OptionListId;
				ReturnValue[i_pReturnValue].OwnerAddressBook = pReturnValue[i_pReturnValue].OwnerAddressBook;
				ReturnValue[i_pReturnValue].Key = pReturnValue[i_pReturnValue].Key;
			}

		}
		catch(MxException eMxException)
		{
			// On failure, ReturnValue keeps whatever the caller passed in if the exception came
			// before the allocation. If it came during the loop, ReturnValue holds a partly filled
			// new array.
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}				
		return status;
	}

	/// <summary>
	/// Gets this quarter's end date as a string from a RightAccess built for the login.
	/// </summary>
	[WebMethod]
	public bool RightAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.RightAccess mbRightAccess = mbinstance.CreateRightAccess(sLoginString);
			mbRightAccess.PopulateFieldLabels = false;
			ReturnValue = mbRightAccess.GetThisQuarterEndDate();
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Same fiscal-year query as the EntityRightsAccess version, but runs against an OptionAccess
	/// object.
	/// </summary>
	[WebMethod]
	public bool OptionAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.OptionAccess mbOptionAccess = mbinstance.CreateOptionAccess(sLoginString);
			mbOptionAccess.PopulateFieldLabels = false;
			ReturnValue = mbOptionAccess.GetQ1EndDate(fiscalYear);
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Gets the next quarter end date as a string from a DetailFieldAccess built for the login.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess mbDetailFieldAccess = mbinstance.CreateDetailFieldAccess(sLoginString);
			mbDetailFieldAccess.PopulateFieldLabels = false;
			ReturnValue = mbDetailFieldAccess.GetNextQuarterEndDate();
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Builds a search string from a field name and a low and high search value. It calls the
	/// static MakeNRANGE directly, so it takes no login string and creates no access object. It
	/// still reports an MxException the same way as the other methods.
	/// </summary>
	[WebMethod]
	public bool MxSearchStringMakeNRANGE(string sFieldName, string sLowSearch, string sHighSearch, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			ReturnValue = MxSearchString.MakeNRANGE(sFieldName, sLowSearch, sHighSearch);
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Returns the current fiscal month as an int, not a string. On an MxException the caller's ref
	/// int is left unchanged.
	/// </summary>
	[WebMethod]
	public bool MECISyncScheduleAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.MECISyncScheduleAccess mbMECISyncScheduleAccess = mbinstance.CreateMECISyncScheduleAccess(sLoginString);
			mbMECISyncScheduleAccess.PopulateFieldLabels = false;
			ReturnValue = mbMECISyncScheduleAccess.GetCurrentFiscalMonth();
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

	/// <summary>
	/// Saves an automated campaign email attachment, identified by its key, to the given file path.
	/// Both strings are passed through with no local checks, and success is reported only through
	/// the bool and errMsg.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessSaveAsEmailActivityAttachment(string sLoginString, string autoCampEmailAttachmentKey, string saveAsFilePath, out ErrorMessage errMsg)
	{
		bool status = true;
		errMsg = null;
		try
		{
			AddressBookMaster mbinstance = this.GetAddressBookMaster();
			Valraria.Data.CampaignAccess mbCampaignAccess = mbinstance.CreateCampaignAccess(sLoginString);
			mbCampaignAccess.PopulateFieldLabels = false;
			// Nothing comes back from this call. If it returns without an MxException, the method
			// reports true.
			mbCampaignAccess.SaveAsEmailActivityAttachment(autoCampEmailAttachmentKey, saveAsFilePath);
			
		}
		catch(MxException eMxException)
		{
			status = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = eMxException.ErrorDetail;
			errMsg.Message = eMxException.ErrorMessage;
		}
				
		return status;
	}

}
