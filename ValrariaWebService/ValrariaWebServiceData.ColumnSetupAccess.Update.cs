using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// The ValrariaWebService's intent is to wrap the ValrariaData dll. This allows
/// for maintenance of certain network security policies while at the same time
/// not compromising the security processing done by the underlying database layer.
/// So, any data that is sent to this via a login, needs to be the exact same format
/// that you always would have had to send to initialize an AddressBookMaster
/// (e.g. the user name or whatnot if configured that way). However, please note that
/// since each individual method can have a specific AddressBookMaster that is
/// created within it, one can send in values different than one used to log in.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Will attempt to update the data in the underlying venture of ColumnSetupAccess
	/// using CreateColumnSetupAccess. If the update fails, the errMsg parameter will be
	/// filled in and the return value will be false. See ColumnSetupAccess.Update for
	/// more details.
	/// </summary>
	/// <param name="sLoginString">An encoded Login String</param>
	/// <param name="pColumnSetup">An object created from a call that would instantiate a ColumnSetup. See GetColumnSetup, CreateColumnSetup methods.</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool ColumnSetupAccessUpdate(string sLoginString, ref ColumnSetup pColumnSetup, out ErrorMessage errMsg)
	{
		bool Success = true;
		// errMsg stays null on success, so clients should check the return flag first rather than
		// testing errMsg.
		errMsg = null;

		try
		{
			AddressBookMaster Boss = this.GetAddressBookMaster();
				
			// Every call builds its own access object from the login string it is given, so one
			// client session can act under different logins from one call to the next.
			ColumnSetupAccess Source = Boss.CreateColumnSetupAccess(sLoginString);
			// Field labels are not filled in for any of these calls; FieldLabel values copied back
			// come from whatever the library holds without populating them.
			Source.PopulateFieldLabels = false;
			Valraria.Data.ColumnSetup TargetColumnSetup = new Valraria.Data.ColumnSetup();
// A new ColumnSetup starts with its own key; the caller's key is applied only when it is non-null
// and non-empty, so a missing key leaves the target with whatever key a fresh ColumnSetup gets.
if((pColumnSetup.Key != null) && (pColumnSetup.Key.Length > 0)) TargetColumnSetup.ResetKey(pColumnSetup.Key);
// Each field is copied in only when the library marks it Modifiable, so fields it will not let
// change keep their fresh defaults and whatever the caller sent for them is dropped without any
// error.
if(TargetColumnSetup.Name.Modifiable)
{
// A null Value from the client leaves the target's default in place rather than clearing it, but
// Tag is always copied, even when it is null.
if(pColumnSetup.Name.Value != null) TargetColumnSetup.Name.Value = pColumnSetup.Name.Value;
TargetColumnSetup.Name.Tag = pColumnSetup.Name.Tag;
}
if(TargetColumnSetup.ObjectType.Modifiable)
{
			// ObjectType and ColumnSetupId have no null check, so their Value is copied as sent
			// whenever the field is modifiable.
			TargetColumnSetup.ObjectType.Value = pColumnSetup.ObjectType.Value;
TargetColumnSetup.ObjectType.Tag = pColumnSetup.ObjectType.Tag;
}
if(TargetColumnSetup.LastModifyDate.Modifiable)
{
// The three date parts are each set only when non-null, in this order, with Value last, so a full
// Value sent by the client is what the target ends up with.
if(pColumnSetup.LastModifyDate.TimeValue != null) TargetColumnSetup.LastModifyDate.TimeValue = pColumnSetup.LastModifyDate.TimeValue;
if(pColumnSetup.LastModifyDate.DateValue != null) TargetColumnSetup.LastModifyDate.DateValue = pColumnSetup.LastModifyDate.DateValue;
if(pColumnSetup.LastModifyDate.Value != null) TargetColumnSetup.LastModifyDate.Value = pColumnSetup.LastModifyDate.Value;
TargetColumnSetup.LastModifyDate.Tag = pColumnSetup.LastModifyDate.Tag;
}
if(TargetColumnSetup.Owner.Modifiable)
{
if(pColumnSetup.Owner.Value != null) TargetColumnSetup.Owner.Value = pColumnSetup.Owner.Value;
TargetColumnSetup.Owner.Tag = pColumnSetup.Owner.Tag;
}
if(TargetColumnSetup.ReadAccess.Modifiable)
{
if(pColumnSetup.ReadAccess.Value != null) TargetColumnSetup.ReadAccess.Value = pColumnSetup.ReadAccess.Value;
TargetColumnSetup.ReadAccess.Tag = pColumnSetup.ReadAccess.Tag;
}
if(TargetColumnSetup.ColumnSetupId.Modifiable)
{
			TargetColumnSetup.ColumnSetupId.Value = pColumnSetup.ColumnSetupId.Value;
TargetColumnSetup.ColumnSetupId.Tag = pColumnSetup.ColumnSetupId.Tag;
}
// OwnerAddressBook is replaced only when the client supplies one; a null keeps the target's own
// setting.
if(pColumnSetup.OwnerAddressBook != null) TargetColumnSetup.OwnerAddressBook = pColumnSetup.OwnerAddressBook;
			Source.Update(TargetColumnSetup);
			// Copy everything back from the object that went through Update, not the caller's
			// input, so the client sees any values, keys or constraints the library set or changed
			// during the update.
			pColumnSetup.Name.Modifiable = TargetColumnSetup.Name.Modifiable;
pColumnSetup.Name.MustBeUserOrGroupKey = TargetColumnSetup.Name.MustBeUserOrGroupKey;
pColumnSetup.Name.MustBeUserKey = TargetColumnSetup.Name.MustBeUserKey;
pColumnSetup.Name.MaximumCharacters = TargetColumnSetup.Name.MaximumCharacters;
pColumnSetup.Name.MinimumCharacters = TargetColumnSetup.Name.MinimumCharacters;
pColumnSetup.Name.Value = TargetColumnSetup.Name.Value;
pColumnSetup.Name.Key = TargetColumnSetup.Name.Key;
pColumnSetup.Name.OptionListDefined = TargetColumnSetup.Name.OptionListDefined;
pColumnSetup.Name.OptionListExclusive = TargetColumnSetup.Name.OptionListExclusive;
pColumnSetup.Name.Mandatory = TargetColumnSetup.Name.Mandatory;
pColumnSetup.Name.OptionListId = TargetColumnSetup.Name.OptionListId;
pColumnSetup.Name.ResourceId = TargetColumnSetup.Name.ResourceId;
pColumnSetup.Name.FieldLabel = TargetColumnSetup.Name.FieldLabel;
pColumnSetup.Name.FieldName = TargetColumnSetup.Name.FieldName;
pColumnSetup.Name.Tag = TargetColumnSetup.Name.Tag;
pColumnSetup.ObjectType.Modifiable = TargetColumnSetup.ObjectType.Modifiable;
pColumnSetup.ObjectType.Value = TargetColumnSetup.ObjectType.Value;
pColumnSetup.ObjectType.MaximumValue = TargetColumnSetup.ObjectType.MaximumValue;
pColumnSetup.ObjectType.MinimumValue = TargetColumnSetup.ObjectType.MinimumValue;
pColumnSetup.ObjectType.Key = TargetColumnSetup.ObjectType.Key;
pColumnSetup.ObjectType.OptionListDefined = TargetColumnSetup.ObjectType.OptionListDefined;
pColumnSetup.ObjectType.OptionListExclusive = TargetColumnSetup.ObjectType.OptionListExclusive;
pColumnSetup.ObjectType.Mandatory = TargetColumnSetup.ObjectType.Mandatory;
pColumnSetup.ObjectType.OptionListId = TargetColumnSetup.ObjectType.OptionListId;
pColumnSetup.ObjectType.ResourceId = TargetColumnSetup.ObjectType.ResourceId;
pColumnSetup.ObjectType.FieldLabel = TargetColumnSetup.ObjectType.FieldLabel;
pColumnSetup.ObjectType.FieldName = TargetColumnSetup.ObjectType.FieldName;
pColumnSetup.ObjectType.Tag = TargetColumnSetup.ObjectType.Tag;
pColumnSetup.LastModifyDate.Modifiable = TargetColumnSetup.LastModifyDate.Modifiable;
pColumnSetup.LastModifyDate.NullPossible = TargetColumnSetup.LastModifyDate.NullPossible;
pColumnSetup.LastModifyDate.TimeValue = TargetColumnSetup.LastModifyDate.TimeValue;
pColumnSetup.LastModifyDate.DateValue = TargetColumnSetup.LastModifyDate.DateValue;
pColumnSetup.LastModifyDate.Value = TargetColumnSetup.LastModifyDate.Value;
// The date patterns come from the static MxDateTime members rather than from the updated object,
// so the client gets the library's current patterns no matter what it sent in.
pColumnSetup.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
pColumnSetup.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
pColumnSetup.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
pColumnSetup.LastModifyDate.Key = TargetColumnSetup.LastModifyDate.Key;
pColumnSetup.LastModifyDate.OptionListDefined = TargetColumnSetup.LastModifyDate.OptionListDefined;
pColumnSetup.LastModifyDate.OptionListExclusive = TargetColumnSetup.LastModifyDate.OptionListExclusive;
pColumnSetup.LastModifyDate.Mandatory = TargetColumnSetup.LastModifyDate.Mandatory;
pColumnSetup.LastModifyDate.OptionListId = TargetColumnSetup.LastModifyDate.OptionListId;
pColumnSetup.LastModifyDate.ResourceId = TargetColumnSetup.LastModifyDate.ResourceId;
pColumnSetup.LastModifyDate.FieldLabel = TargetColumnSetup.LastModifyDate.FieldLabel;
pColumnSetup.LastModifyDate.FieldName = TargetColumnSetup.LastModifyDate.FieldName;
pColumnSetup.LastModifyDate.Tag = TargetColumnSetup.LastModifyDate.Tag;
pColumnSetup.Owner.Modifiable = TargetColumnSetup.Owner.Modifiable;
pColumnSetup.Owner.MustBeUserOrGroupKey = TargetColumnSetup.Owner.MustBeUserOrGroupKey;
pColumnSetup.Owner.MustBeUserKey = TargetColumnSetup.Owner.MustBeUserKey;
pColumnSetup.Owner.MaximumCharacters = TargetColumnSetup.Owner.MaximumCharacters;
pColumnSetup.Owner.MinimumCharacters = TargetColumnSetup.Owner.MinimumCharacters;
pColumnSetup.Owner.Value = TargetColumnSetup.Owner.Value;
pColumnSetup.Owner.Key = TargetColumnSetup.Owner.Key;
pColumnSetup.Owner.OptionListDefined = TargetColumnSetup.Owner.OptionListDefined;
pColumnSetup.Owner.OptionListExclusive = TargetColumnSetup.Owner.OptionListExclusive;
pColumnSetup.Owner.Mandatory = TargetColumnSetup.Owner.Mandatory;
pColumnSetup.Owner.OptionListId = TargetColumnSetup.Owner.OptionListId;
pColumnSetup.Owner.ResourceId = TargetColumnSetup.Owner.ResourceId;
pColumnSetup.Owner.FieldLabel = TargetColumnSetup.Owner.FieldLabel;
pColumnSetup.Owner.FieldName = TargetColumnSetup.Owner.FieldName;
pColumnSetup.Owner.Tag = TargetColumnSetup.Owner.Tag;
pColumnSetup.ReadAccess.Modifiable = TargetColumnSetup.ReadAccess.Modifiable;
pColumnSetup.ReadAccess.MustBeUserOrGroupKey = TargetColumnSetup.ReadAccess.MustBeUserOrGroupKey;
pColumnSetup.ReadAccess.MustBeUserKey = TargetColumnSetup.ReadAccess.MustBeUserKey;
pColumnSetup.ReadAccess.MaximumCharacters = TargetColumnSetup.ReadAccess.MaximumCharacters;
pColumnSetup.ReadAccess.MinimumCharacters = TargetColumnSetup.ReadAccess.MinimumCharacters;
pColumnSetup.ReadAccess.Value = TargetColumnSetup.ReadAccess.Value;
pColumnSetup.ReadAccess.Key = TargetColumnSetup.ReadAccess.Key;
pColumnSetup.ReadAccess.OptionListDefined = TargetColumnSetup.ReadAccess.OptionListDefined;
pColumnSetup.ReadAccess.OptionListExclusive = TargetColumnSetup.ReadAccess.OptionListExclusive;
pColumnSetup.ReadAccess.Mandatory = TargetColumnSetup.ReadAccess.Mandatory;
pColumnSetup.ReadAccess.OptionListId = TargetColumnSetup.ReadAccess.OptionListId;
pColumnSetup.ReadAccess.ResourceId = TargetColumnSetup.ReadAccess.ResourceId;
pColumnSetup.ReadAccess.FieldLabel = TargetColumnSetup.ReadAccess.FieldLabel;
pColumnSetup.ReadAccess.FieldName = TargetColumnSetup.ReadAccess.FieldName;
pColumnSetup.ReadAccess.Tag = TargetColumnSetup.ReadAccess.Tag;
pColumnSetup.ColumnSetupId.Modifiable = TargetColumnSetup.ColumnSetupId.Modifiable;
pColumnSetup.ColumnSetupId.Value = TargetColumnSetup.ColumnSetupId.Value;
pColumnSetup.ColumnSetupId.MaximumValue = TargetColumnSetup.ColumnSetupId.MaximumValue;
pColumnSetup.ColumnSetupId.MinimumValue = TargetColumnSetup.ColumnSetupId.MinimumValue;
pColumnSetup.ColumnSetupId.Key = TargetColumnSetup.ColumnSetupId.Key;
pColumnSetup.ColumnSetupId.OptionListDefined = TargetColumnSetup.ColumnSetupId.OptionListDefined;
pColumnSetup.ColumnSetupId.OptionListExclusive = TargetColumnSetup.ColumnSetupId.OptionListExclusive;
pColumnSetup.ColumnSetupId.Mandatory = TargetColumnSetup.ColumnSetupId.Mandatory;
pColumnSetup.ColumnSetupId.OptionListId = TargetColumnSetup.ColumnSetupId.OptionListId;
pColumnSetup.ColumnSetupId.ResourceId = TargetColumnSetup.ColumnSetupId.ResourceId;
pColumnSetup.ColumnSetupId.FieldLabel = TargetColumnSetup.ColumnSetupId.FieldLabel;
pColumnSetup.ColumnSetupId.FieldName = TargetColumnSetup.ColumnSetupId.FieldName;
pColumnSetup.ColumnSetupId.Tag = TargetColumnSetup.ColumnSetupId.Tag;
pColumnSetup.DisplayValue = TargetColumnSetup.DisplayValue;
// QuotasViewColumnSetupKey is read from the static ColumnSetup member, not from the updated
// instance.
pColumnSetup.QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
pColumnSetup.OwnerAddressBook = TargetColumnSetup.OwnerAddressBook;
			// Key is copied last, so the caller gets the key the record holds after Update.
			pColumnSetup.Key = TargetColumnSetup.Key;
		}
		catch(Valraria.Data.MxException Except)
		{
			// Only MxException is caught and turned into a false return with errMsg filled in; any
			// other exception leaves the method and comes back to the client as a SOAP fault. ref
			// values already written before the failure stay as they are.
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to update the data in the underlying venture of UdfAccess
	/// using CreateUdfAccess. If the update fails, the errMsg parameter will be
	/// filled in and the return value will be false. See UdfAccess.UdfSetupCloneUserFolderContents for
	/// more details.
	/// </summary>
	/// <param name="sLoginString">An encoded Login String</param>
	/// <param name="udfSetupFolderKey">Folder to clone into.</param>
	/// <param name="udfSetupFolderToCloneKey">Folder to clone from.</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool UdfAccessUdfSetupCloneUserFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			AddressBookMaster Boss = this.GetAddressBookMaster();
				
			UdfAccess Source = Boss.CreateUdfAccess(sLoginString);
			Source.PopulateFieldLabels = false;
			// The first key is the folder cloned into and the second is the folder cloned from;
			// swapping them reverses the direction of the copy.
			Source.UdfSetupCloneUserFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to update the data in the underlying venture of ColumnSetupAccess
	/// using CreateColumnSetupAccess. If the update fails, the errMsg parameter will be
	/// filled in and the return value will be false. See ColumnSetupAccess.GetQ4StartDate for
	/// more details.
	/// </summary>
	/// <param name="sLoginString">An encoded Login String</param>
	/// <param name="fiscalYear">int</param>
	/// <param name="ReturnValue">string</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool ColumnSetupAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			AddressBookMaster Boss = this.GetAddressBookMaster();
				
			ColumnSetupAccess Source = Boss.CreateColumnSetupAccess(sLoginString);
			Source.PopulateFieldLabels = false;
			// ReturnValue is assigned only when the call succeeds; on failure the client keeps the
			// value it passed in.
			ReturnValue = Source.GetQ4StartDate(fiscalYear);
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to remove the underlying venture of AddressBookMaster
	/// using RemoveAddressBook (static method). If the static method fails, the errMsg parameter will be
	/// filled in and the return value will be false.
	/// </summary>
	/// <param name="dbName">string</param>
	/// <param name="user">string</param>
	/// <param name="password">string</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool AddressBookMasterRemoveAddressBook(string dbName, string user, string password, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			// This static call works from the database name, user and password alone and needs
			// neither a login string nor the AddressBookMaster from GetAddressBookMaster.
			AddressBookMaster.RemoveAddressBook(dbName,user,password);
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to read the data from the underlying venture of MxSearchString
	/// using Valraria.Data.MxSearchString.AllMyTerritoriesCode (static property). If the static property read fails, the errMsg parameter will be
	/// filled in and the return value will be false.
	/// </summary>
	/// <param name="ReturnValue">string</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool MxSearchStringGetAllMyTerritoriesCode(ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			// This only reads a static property and takes no login, so the same code comes back
			// for every caller.
			ReturnValue = Valraria.Data.MxSearchString.AllMyTerritoriesCode;
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to update the data in the underlying venture of AbEntryAccess
	/// using CreateAbEntryAccess. If the update fails, the errMsg parameter will be
	/// filled in and the return value will be false. See AbEntryAccess.CopyOpportunities for
	/// more details.
	/// </summary>
	/// <param name="sLoginString">An encoded Login String</param>
	/// <param name="sourceKey">string</param>
	/// <param name="targetKey">string</param>
	/// <param name="deleteSource">bool</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool AbEntryAccessCopyOpportunities(string sLoginString, string sourceKey, string targetKey, bool deleteSource, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			AddressBookMaster Boss = this.GetAddressBookMaster();
				
			AbEntryAccess Source = Boss.CreateAbEntryAccess(sLoginString);
			Source.PopulateFieldLabels = false;
			// When deleteSource is true the call asks the library to remove the opportunities from
			// the source entry as well as copy them, so source and target keys must not be
			// swapped.
			Source.CopyOpportunities(sourceKey, targetKey, deleteSource);
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}

	/// <summary>
	/// Will attempt to update the data in the underlying venture of CSCaseAccess
	/// using CreateCSCaseAccess. If the update fails, the errMsg parameter will be
	/// filled in and the return value will be false. See CSCaseAccess.ReadStatusOptionListForResolve for
	/// more details.
	/// </summary>
	/// <param name="sLoginString">An encoded Login String</param>
	/// <param name="ReturnValue">Option[]()</param>
	/// <param name="errMsg">Error Object Reference that is instantiated by this method and attached to a pointer that you pass</param>
	/// <returns>True if successful, False if failure.</returns>
	[WebMethod]
	public bool CSCaseAccessReadStatusOptionListForResolve(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		bool Success = true;
		errMsg = null;

		try
		{
			AddressBookMaster Boss = this.GetAddressBookMaster();
				
			CSCaseAccess Source = Boss.CreateCSCaseAccess(sLoginString);
			Source.PopulateFieldLabels = false;
			OptionList statusOptions = Source.ReadStatusOptionListForResolve();
			// The array is sized from Count before the copy, so an empty option list gives back an
			// empty array, not null.
			ReturnValue = new Option[statusOptions.Count];
			for(int i = 0; i < statusOptions.Count; i ++)
			{
				// Each library Option is copied field by field into a new service Option, so the
				// array sent back to the client holds only the fields listed here.
				ReturnValue[i] = new Option();
				ReturnValue[i].Tag = statusOptions[i].Tag;
				ReturnValue[i].Default = statusOptions[i].Default;
				ReturnValue[i].Inactive = statusOptions[i].Inactive;
				ReturnValue[i].AlternateSortValue = statusOptions[i].AlternateSortValue;
				ReturnValue[i].FieldValue = statusOptions[i].FieldValue;
				ReturnValue[i].DisplayValue = statusOptions[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = statusOptions[i].InternalOptionListId;
				ReturnValue[i].OptionListId = statusOptions[i].OptionListId;
				ReturnValue[i].OwnerAddressBook = statusOptions[i].OwnerAddressBook;
				ReturnValue[i].Key = statusOptions[i].Key;
			}
		}
		catch(Valraria.Data.MxException Except)
		{
			Success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = Except.ErrorDetail;
			errMsg.Message = Except.ErrorMessage;
		}

		return Success;
	}
}
