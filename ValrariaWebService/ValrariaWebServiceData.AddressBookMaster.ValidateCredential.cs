/*
 * Exposes a set of data-layer operations as SOAP web methods on a partial web service class. Most
 * methods get an AddressBookMaster from GetAddressBookMaster, create an access object bound to the
 * caller's login string, set PopulateFieldLabels to false, make one call, and hand the result back
 * through a ref parameter. List results are copied member by member into the service's own types,
 * and enum results are cast across. Only Valraria.Data.MxException is caught; it becomes an
 * ErrorMessage and a false return. Any other exception leaves the method uncaught.
 */
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

		/// <summary>
		/// Returns the current fiscal month for the session named by sLoginString through
		/// ReturnValue. The bool result only says whether the call finished without an MxException;
		/// on failure ReturnValue is not assigned, so the client gets back whatever it sent in.
		/// </summary>
		[WebMethod]
		public bool FavoriteListAccessGetCurrentFiscalMonth(
				string sLoginString,
				ref int ReturnValue,
				out ErrorMessage errMsg) {
			// success is cleared only in the catch, so a true return always pairs with a null
			// errMsg and a false return with a filled one.
			bool success = true;
			// errMsg is an out parameter, so C# requires it to be assigned on every path before
			// return; null is the success value.
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				// A new access object is created from the login string on every request, so
				// nothing is carried between web calls through this method.
				Valraria.Data.FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
				// Set before the call so the setting is already in effect while
				// GetCurrentFiscalMonth runs; every access-object method in this class does the
				// same.
				favoriteListAccess.PopulateFieldLabels = false;
				// make call
				ReturnValue = favoriteListAccess.GetCurrentFiscalMonth();
			} catch (Valraria.Data.MxException exception) {
				// Only MxException reaches this block; its ErrorDetail and ErrorMessage are copied
				// into a fresh ErrorMessage for the SOAP client.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			// Reached on both paths, so the client always gets a bool plus the ref and out values.
			return (success);
		}

		/// <summary>
		/// Checks a login against a named database and server using a static call, so no login
		/// string or access object is involved.
		/// </summary>
		[WebMethod]
		public bool AddressBookMasterValidateCredential(
				string dbName,
				string dbServer,
				string loginName,
				string password,
				ref bool isAdmin,
				ref bool ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				// ReturnValue carries the validation outcome, which is separate from the method's
				// bool: rejected credentials give success true with ReturnValue false, and only an
				// MxException gives success false. isAdmin is filled by the static call's out
				// argument.
				ReturnValue = Valraria.Data.AddressBookMaster.ValidateCredential(dbName,dbServer,loginName,password,out isAdmin);
			} catch (Valraria.Data.MxException exception) {
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Reads column setups that match sSearchString, capped by iMaxRecords; both values go to
		/// ReadList unchanged.
		/// </summary>
		[WebMethod]
		public bool ColumnSetupAccessReadList(
				string sLoginString,
				string sSearchString,
				int iMaxRecords,
				ref ColumnSetup[] ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.ColumnSetupAccess columnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
				columnSetupAccess.PopulateFieldLabels = false;
				// make call
				Valraria.Data.ColumnSetupList columnSetupList = columnSetupAccess.ReadList(sSearchString,iMaxRecords);
				// The array is sized from Count, so an empty list yields a zero-length array
				// rather than null.
				ReturnValue = new ColumnSetup[columnSetupList.Count];
				for (int i=0; i<columnSetupList.Count; i++) {
					// Each element starts as a new service-side ColumnSetup; the writes below go
					// straight into its Name, ObjectType and other members instead of assigning
					// new ones.
					ReturnValue[i] = new ColumnSetup();
					// Name carries text-field metadata: user/group key rules, character limits,
					// option-list flags and id, mandatory and modifiable flags, label, field name
					// and tag, copied along with the value.
					ReturnValue[i].Name.MustBeUserOrGroupKey = columnSetupList[i].Name.MustBeUserOrGroupKey;
					ReturnValue[i].Name.MustBeUserKey = columnSetupList[i].Name.MustBeUserKey;
					ReturnValue[i].Name.MaximumCharacters = columnSetupList[i].Name.MaximumCharacters;
					ReturnValue[i].Name.MinimumCharacters = columnSetupList[i].Name.MinimumCharacters;
					ReturnValue[i].Name.Value = columnSetupList[i].Name.Value;
					ReturnValue[i].Name.Key = columnSetupList[i].Name.Key;
					ReturnValue[i].Name.OptionListDefined = columnSetupList[i].Name.OptionListDefined;
					ReturnValue[i].Name.OptionListExclusive = columnSetupList[i].Name.OptionListExclusive;
					ReturnValue[i].Name.Mandatory = columnSetupList[i].Name.Mandatory;
					ReturnValue[i].Name.OptionListId = columnSetupList[i].Name.OptionListId;
					ReturnValue[i].Name.ResourceId = columnSetupList[i].Name.ResourceId;
					ReturnValue[i].Name.Modifiable = columnSetupList[i].Name.Modifiable;
					ReturnValue[i].Name.FieldLabel = columnSetupList[i].Name.FieldLabel;
					ReturnValue[i].Name.FieldName = columnSetupList[i].Name.FieldName;
					ReturnValue[i].Name.Tag = columnSetupList[i].Name.Tag;
					// ObjectType has the same metadata except that it uses MaximumValue and
					// MinimumValue in place of character limits and key rules.
					ReturnValue[i].ObjectType.Value = columnSetupList[i].ObjectType.Value;
					ReturnValue[i].ObjectType.MaximumValue = columnSetupList[i].ObjectType.MaximumValue;
					ReturnValue[i].ObjectType.MinimumValue = columnSetupList[i].ObjectType.MinimumValue;
					ReturnValue[i].ObjectType.Key = columnSetupList[i].ObjectType.Key;
					ReturnValue[i].ObjectType.OptionListDefined = columnSetupList[i].ObjectType.OptionListDefined;
					ReturnValue[i].ObjectType.OptionListExclusive = columnSetupList[i].ObjectType.OptionListExclusive;
					ReturnValue[i].ObjectType.Mandatory = columnSetupList[i].ObjectType.Mandatory;
					ReturnValue[i].ObjectType.OptionListId = columnSetupList[i].ObjectType.OptionListId;
					ReturnValue[i].ObjectType.ResourceId = columnSetupList[i].ObjectType.ResourceId;
					ReturnValue[i].ObjectType.Modifiable = columnSetupList[i].ObjectType.Modifiable;
					ReturnValue[i].ObjectType.FieldLabel = columnSetupList[i].ObjectType.FieldLabel;
					ReturnValue[i].ObjectType.FieldName = columnSetupList[i].ObjectType.FieldName;
					ReturnValue[i].ObjectType.Tag = columnSetupList[i].ObjectType.Tag;
					// The date is copied as its null flag, separate time and date parts and the
					// combined value, so the client gets every form the item holds.
					ReturnValue[i].LastModifyDate.NullPossible = columnSetupList[i].LastModifyDate.NullPossible;
					ReturnValue[i].LastModifyDate.TimeValue = columnSetupList[i].LastModifyDate.TimeValue;
					ReturnValue[i].LastModifyDate.DateValue = columnSetupList[i].LastModifyDate.DateValue;
					ReturnValue[i].LastModifyDate.Value = columnSetupList[i].LastModifyDate.Value;
					// The three patterns come from static MxDateTime members rather than from the
					// list item, so every element gets identical pattern strings.
					ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
					ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
					ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
					ReturnValue[i].LastModifyDate.Key = columnSetupList[i].LastModifyDate.Key;
					ReturnValue[i].LastModifyDate.OptionListDefined = columnSetupList[i].LastModifyDate.OptionListDefined;
					ReturnValue[i].LastModifyDate.OptionListExclusive = columnSetupList[i].LastModifyDate.OptionListExclusive;
					ReturnValue[i].LastModifyDate.Mandatory = columnSetupList[i].LastModifyDate.Mandatory;
					ReturnValue[i].LastModifyDate.OptionListId = columnSetupList[i].LastModifyDate.OptionListId;
					ReturnValue[i].LastModifyDate.ResourceId = columnSetupList[i].LastModifyDate.ResourceId;
					ReturnValue[i].LastModifyDate.Modifiable = columnSetupList[i].LastModifyDate.Modifiable;
					ReturnValue[i].LastModifyDate.FieldLabel = columnSetupList[i].LastModifyDate.FieldLabel;
					ReturnValue[i].LastModifyDate.FieldName = columnSetupList[i].LastModifyDate.FieldName;
					ReturnValue[i].LastModifyDate.Tag = columnSetupList[i].LastModifyDate.Tag;
					// Owner is copied with the same member set as Name.
					ReturnValue[i].Owner.MustBeUserOrGroupKey = columnSetupList[i].Owner.MustBeUserOrGroupKey;
					ReturnValue[i].Owner.MustBeUserKey = columnSetupList[i].Owner.MustBeUserKey;
					ReturnValue[i].Owner.MaximumCharacters = columnSetupList[i].Owner.MaximumCharacters;
					ReturnValue[i].Owner.MinimumCharacters = columnSetupList[i].Owner.MinimumCharacters;
					ReturnValue[i].Owner.Value = columnSetupList[i].Owner.Value;
					ReturnValue[i].Owner.Key = columnSetupList[i].Owner.Key;
					ReturnValue[i].Owner.OptionListDefined = columnSetupList[i].Owner.OptionListDefined;
					ReturnValue[i].Owner.OptionListExclusive = columnSetupList[i].Owner.OptionListExclusive;
					ReturnValue[i].Owner.Mandatory = columnSetupList[i].Owner.Mandatory;
					ReturnValue[i].Owner.OptionListId = columnSetupList[i].Owner.OptionListId;
					ReturnValue[i].Owner.ResourceId = columnSetupList[i].Owner.ResourceId;
					ReturnValue[i].Owner.Modifiable = columnSetupList[i].Owner.Modifiable;
					ReturnValue[i].Owner.FieldLabel = columnSetupList[i].Owner.FieldLabel;
					ReturnValue[i].Owner.FieldName = columnSetupList[i].Owner.FieldName;
					ReturnValue[i].Owner.Tag = columnSetupList[i].Owner.Tag;
					// ReadAccess also uses the Name member set.
					ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = columnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
					ReturnValue[i].ReadAccess.MustBeUserKey = columnSetupList[i].ReadAccess.MustBeUserKey;
					ReturnValue[i].ReadAccess.MaximumCharacters = columnSetupList[i].ReadAccess.MaximumCharacters;
					ReturnValue[i].ReadAccess.MinimumCharacters = columnSetupList[i].ReadAccess.MinimumCharacters;
					ReturnValue[i].ReadAccess.Value = columnSetupList[i].ReadAccess.Value;
					ReturnValue[i].ReadAccess.Key = columnSetupList[i].ReadAccess.Key;
					ReturnValue[i].ReadAccess.OptionListDefined = columnSetupList[i].ReadAccess.OptionListDefined;
					ReturnValue[i].ReadAccess.OptionListExclusive = columnSetupList[i].ReadAccess.OptionListExclusive;
					ReturnValue[i].ReadAccess.Mandatory = columnSetupList[i].ReadAccess.Mandatory;
					ReturnValue[i].ReadAccess.OptionListId = columnSetupList[i].ReadAccess.OptionListId;
					ReturnValue[i].ReadAccess.ResourceId = columnSetupList[i].ReadAccess.ResourceId;
					ReturnValue[i].ReadAccess.Modifiable = columnSetupList[i].ReadAccess.Modifiable;
					ReturnValue[i].ReadAccess.FieldLabel = columnSetupList[i].ReadAccess.FieldLabel;
					ReturnValue[i].ReadAccess.FieldName = columnSetupList[i].ReadAccess.FieldName;
					ReturnValue[i].ReadAccess.Tag = columnSetupList[i].ReadAccess.Tag;
					// ColumnSetupId is copied with the same value-range member set as ObjectType.
					ReturnValue[i].ColumnSetupId.Value = columnSetupList[i].ColumnSetupId.Value;
					ReturnValue[i].ColumnSetupId.MaximumValue = columnSetupList[i].ColumnSetupId.MaximumValue;
					ReturnValue[i].ColumnSetupId.MinimumValue = columnSetupList[i].ColumnSetupId.MinimumValue;
					ReturnValue[i].ColumnSetupId.Key = columnSetupList[i].ColumnSetupId.Key;
					ReturnValue[i].ColumnSetupId.OptionListDefined = columnSetupList[i].ColumnSetupId.OptionListDefined;
					ReturnValue[i].ColumnSetupId.OptionListExclusive = columnSetupList[i].ColumnSetupId.OptionListExclusive;
					ReturnValue[i].ColumnSetupId.Mandatory = columnSetupList[i].ColumnSetupId.Mandatory;
					ReturnValue[i].ColumnSetupId.OptionListId = columnSetupList[i].ColumnSetupId.OptionListId;
					ReturnValue[i].ColumnSetupId.ResourceId = columnSetupList[i].ColumnSetupId.ResourceId;
					ReturnValue[i].ColumnSetupId.Modifiable = columnSetupList[i].ColumnSetupId.Modifiable;
					ReturnValue[i].ColumnSetupId.FieldLabel = columnSetupList[i].ColumnSetupId.FieldLabel;
					ReturnValue[i].ColumnSetupId.FieldName = columnSetupList[i].ColumnSetupId.FieldName;
					ReturnValue[i].ColumnSetupId.Tag = columnSetupList[i].ColumnSetupId.Tag;
					// These last members are plain values copied straight across, with no nested
					// metadata.
					ReturnValue[i].DisplayValue = columnSetupList[i].DisplayValue;
					// Taken from a static on Valraria.Data.ColumnSetup, so the same key is
					// repeated on every element.
					ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
					ReturnValue[i].OwnerAddressBook = columnSetupList[i].OwnerAddressBook;
					ReturnValue[i].Key = columnSetupList[i].Key;
				}
			} catch (Valraria.Data.MxException exception) {
				// Because an MxException thrown partway through the loop still lands here,
				// ReturnValue may already hold a partly filled array when success is false.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Takes no login string and creates no access object; it just reads the static
		/// NoValueAssignedValue, inside the same error wrapper as the other methods.
		/// </summary>
		[WebMethod]
		public bool MxSearchStringGetNoValueAssignedValue(
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				// The value is passed through as it is, so clients can use the same marker the
				// data layer uses.
				ReturnValue = Valraria.Data.MxSearchString.NoValueAssignedValue;
			} catch (Valraria.Data.MxException exception) {
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Returns the location list for the login's session; unlike ReadList, this call has no
		/// search or record-limit arguments.
		/// </summary>
		[WebMethod]
		public bool ResourceAccessGetLocationList(
				string sLoginString,
				ref Resource[] ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.ResourceAccess resourceAccess = addressBookMaster.CreateResourceAccess(sLoginString);
				resourceAccess.PopulateFieldLabels = false;
				// make call
				Valraria.Data.ResourceList resourceList = resourceAccess.GetLocationList();
				// Sized from Count, so an empty list gives a zero-length array.
				ReturnValue = new Resource[resourceList.Count];
				for (int i=0; i<resourceList.Count; i++) {
					ReturnValue[i] = new Resource();
					// Name gets the same full metadata copy as in the column setup mapping.
					ReturnValue[i].Name.MustBeUserOrGroupKey = resourceList[i].Name.MustBeUserOrGroupKey;
					ReturnValue[i].Name.MustBeUserKey = resourceList[i].Name.MustBeUserKey;
					ReturnValue[i].Name.MaximumCharacters = resourceList[i].Name.MaximumCharacters;
					ReturnValue[i].Name.MinimumCharacters = resourceList[i].Name.MinimumCharacters;
					ReturnValue[i].Name.Value = resourceList[i].Name.Value;
					ReturnValue[i].Name.Key = resourceList[i].Name.Key;
					ReturnValue[i].Name.OptionListDefined = resourceList[i].Name.OptionListDefined;
					ReturnValue[i].Name.OptionListExclusive = resourceList[i].Name.OptionListExclusive;
					ReturnValue[i].Name.Mandatory = resourceList[i].Name.Mandatory;
					ReturnValue[i].Name.OptionListId = resourceList[i].Name.OptionListId;
					ReturnValue[i].Name.ResourceId = resourceList[i].Name.ResourceId;
					ReturnValue[i].Name.Modifiable = resourceList[i].Name.Modifiable;
					ReturnValue[i].Name.FieldLabel = resourceList[i].Name.FieldLabel;
					ReturnValue[i].Name.FieldName = resourceList[i].Name.FieldName;
					ReturnValue[i].Name.Tag = resourceList[i].Name.Tag;
					// Type, OwnerAddressBook and Key are assigned directly with no conversion.
					ReturnValue[i].Type = resourceList[i].Type;
					ReturnValue[i].OwnerAddressBook = resourceList[i].OwnerAddressBook;
					ReturnValue[i].Key = resourceList[i].Key;
				}
			} catch (Valraria.Data.MxException exception) {
				// As in ReadList, an exception during the loop can leave a partly built array in
				// ReturnValue while success is false.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Returns the key of the user the login string belongs to, as a string.
		/// </summary>
		[WebMethod]
		public bool DocumentAccessGetLoggedInUserKey(
				string sLoginString,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
				documentAccess.PopulateFieldLabels = false;
				// make call
				ReturnValue = documentAccess.GetLoggedInUserKey();
			} catch (Valraria.Data.MxException exception) {
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// fiscalYear goes to GetQ4EndDate unchanged, and the end date comes back as a string in
		/// whatever format the data layer produces.
		/// </summary>
		[WebMethod]
		public bool UdfAccessGetQ4EndDate(
				string sLoginString,
				int fiscalYear,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
				udfAccess.PopulateFieldLabels = false;
				// make call
				ReturnValue = udfAccess.GetQ4EndDate(fiscalYear);
			} catch (Valraria.Data.MxException exception) {
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Reads the configured fiscal-year start month and converts it to the service's own
		/// FiscalYearStartMonth enum.
		/// </summary>
		[WebMethod]
		public bool CampaignAccountAccessReadFiscalYearStartMonth(
				string sLoginString,
				ref FiscalYearStartMonth ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.CampaignAccountAccess campaignAccountAccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
				campaignAccountAccess.PopulateFieldLabels = false;
				// make call
				Valraria.Data.FiscalYearStartMonth ReturnValue_local = campaignAccountAccess.ReadFiscalYearStartMonth();
				ReturnValue = FiscalYearStartMonth.January;
				// An explicit cast between two enum types maps by underlying integer value, not by
				// member name. If the data-layer value is 3, the client gets the service enum
				// member whose value is 3, so both enums must keep the same numbering.
				ReturnValue = (FiscalYearStartMonth) ReturnValue_local;
			} catch (Valraria.Data.MxException exception) {
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}

		/// <summary>
		/// Returns the next quarter end date for the login's session as a string.
		/// </summary>
		[WebMethod]
		public bool EmailAccessGetNextQuarterEndDate(
				string sLoginString,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool success = true;
			errMsg = null;
			try {
				Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
				Valraria.Data.EmailAccess emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
				emailAccess.PopulateFieldLabels = false;
				// make call
				ReturnValue = emailAccess.GetNextQuarterEndDate();
			} catch (Valraria.Data.MxException exception) {
				// This catch matches the other methods: on failure ReturnValue keeps whatever the
				// client sent.
				success = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = exception.ErrorDetail;
				errMsg.Message = exception.ErrorMessage;
			}
			return (success);
		}
}
