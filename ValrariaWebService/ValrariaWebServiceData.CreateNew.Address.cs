/*
 * Exposes a web method that builds a fresh Valraria.Data.Address in memory and hands its defaults
 * back to a web-service caller as a separate Address object. The method copies every field's
 * metadata (value, key, length limits, option-list settings, labels, flags) attribute by
 * attribute. Only MxException is caught; it is turned into an ErrorMessage and a false result,
 * while any other exception type escapes to the web-service runtime.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Valraria.WebService.Data is an XML WebService API interface intended to allow a consumer
/// to access data objects in the Valraria Enterprise Edition and Hosted environments.
/// </summary>
/// <remarks>
/// This file contains methods to implement an interface to allow a consumer
/// to access Valraria data objects via an XML WebService given an authenticated
/// session which has at least BasicAccess rights. The implementation will be limited
/// to those objects which are required to be accessed in order to build a Valraria
/// Professional Edition add-on version.
/// </remarks>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region CreateNewAddress

	/// <summary>
	/// Returns true with NewAddress filled, or false with errMsg filled. Nothing is saved or sent
	/// to a store here, so the result only carries the defaults of a newly constructed data object
	/// for the caller to fill in and submit elsewhere.
	/// </summary>
	[WebMethod]
	public bool CreateNewAddress(out Address NewAddress, out ErrorMessage errMsg)
	{
		//
		// Create a new address entity given the parameters required.
		//
		bool bResult = true;
		// C# requires both out parameters to be assigned on every path, including the catch path,
		// where NewAddress is never set otherwise.
		NewAddress = null;
		// errMsg stays null on success, so callers can test it for null as well as the returned
		// bool.
		errMsg = null;

		// If an MxException is raised after NewAddress is created, NewAddress keeps a partly
		// copied object. The bool, not a null NewAddress, is what signals failure.
		try
		{
			// The constructor's defaults are the only source of data for the output, and the
			// source object is not kept after the method returns.
			Valraria.Data.Address mxAddress = new Valraria.Data.Address();

			//
			// Populate the output with the data about the new Valraria object.
			// Using this new object as the starting point makes sense since we are basically starting from
			// a restored session asking the API to create a new address object.
			//
			NewAddress =									new Address();
			// The output type is copied member by member from the data type. Writing through
			// NewAddress.Description requires the Address constructor to have already created each
			// field object. Each field gets the same 15 attributes in the same order.
			NewAddress.Description.MustBeUserOrGroupKey =	mxAddress.Description.MustBeUserOrGroupKey;
			NewAddress.Description.MustBeUserKey =			mxAddress.Description.MustBeUserKey;
			NewAddress.Description.MaximumCharacters =		mxAddress.Description.MaximumCharacters;
			NewAddress.Description.MinimumCharacters =		mxAddress.Description.MinimumCharacters;
			NewAddress.Description.Value =					mxAddress.Description.Value;
			NewAddress.Description.Key =					mxAddress.Description.Key;
			NewAddress.Description.OptionListDefined =		mxAddress.Description.OptionListDefined;
			NewAddress.Description.OptionListExclusive =	mxAddress.Description.OptionListExclusive;
			NewAddress.Description.Mandatory =				mxAddress.Description.Mandatory;
			NewAddress.Description.OptionListId =			mxAddress.Description.OptionListId;
			NewAddress.Description.ResourceId =				mxAddress.Description.ResourceId;
			NewAddress.Description.Modifiable =				mxAddress.Description.Modifiable;
			NewAddress.Description.FieldLabel =				mxAddress.Description.FieldLabel;
			NewAddress.Description.FieldName =				mxAddress.Description.FieldName;
			NewAddress.Description.Tag =					mxAddress.Description.Tag;
			// The seven fields (Description, AddressLine1, AddressLine2, City, StateProvince,
			// ZipCode, Country) at 15 attributes each, plus OwnerAddressBook and Key, come to 107
			// assignments. A field or attribute added to either type must be added here by hand.
			NewAddress.AddressLine1.MustBeUserOrGroupKey =	mxAddress.AddressLine1.MustBeUserOrGroupKey;
			NewAddress.AddressLine1.MustBeUserKey =			mxAddress.AddressLine1.MustBeUserKey;
			NewAddress.AddressLine1.MaximumCharacters =		mxAddress.AddressLine1.MaximumCharacters;
			NewAddress.AddressLine1.MinimumCharacters =		mxAddress.AddressLine1.MinimumCharacters;
			NewAddress.AddressLine1.Value =					mxAddress.AddressLine1.Value;
			NewAddress.AddressLine1.Key =					mxAddress.AddressLine1.Key;
			NewAddress.AddressLine1.OptionListDefined =		mxAddress.AddressLine1.OptionListDefined;
			NewAddress.AddressLine1.OptionListExclusive =	mxAddress.AddressLine1.OptionListExclusive;
			NewAddress.AddressLine1.Mandatory =				mxAddress.AddressLine1.Mandatory;
			NewAddress.AddressLine1.OptionListId =			mxAddress.AddressLine1.OptionListId;
			NewAddress.AddressLine1.ResourceId =			mxAddress.AddressLine1.ResourceId;
			NewAddress.AddressLine1.Modifiable =			mxAddress.AddressLine1.Modifiable;
			NewAddress.AddressLine1.FieldLabel =			mxAddress.AddressLine1.FieldLabel;
			NewAddress.AddressLine1.FieldName =				mxAddress.AddressLine1.FieldName;
			NewAddress.AddressLine1.Tag =					mxAddress.AddressLine1.Tag;
			// AddressLine2 copies the same attributes as AddressLine1, so its limits and
			// option-list settings come from its own data field rather than being shared.
			NewAddress.AddressLine2.MustBeUserOrGroupKey =	mxAddress.AddressLine2.MustBeUserOrGroupKey;
			NewAddress.AddressLine2.MustBeUserKey =			mxAddress.AddressLine2.MustBeUserKey;
			NewAddress.AddressLine2.MaximumCharacters =		mxAddress.AddressLine2.MaximumCharacters;
			NewAddress.AddressLine2.MinimumCharacters =		mxAddress.AddressLine2.MinimumCharacters;
			NewAddress.AddressLine2.Value =					mxAddress.AddressLine2.Value;
			NewAddress.AddressLine2.Key =					mxAddress.AddressLine2.Key;
			NewAddress.AddressLine2.OptionListDefined =		mxAddress.AddressLine2.OptionListDefined;
			NewAddress.AddressLine2.OptionListExclusive =	mxAddress.AddressLine2.OptionListExclusive;
			NewAddress.AddressLine2.Mandatory =				mxAddress.AddressLine2.Mandatory;
			NewAddress.AddressLine2.OptionListId =			mxAddress.AddressLine2.OptionListId;
			NewAddress.AddressLine2.ResourceId =			mxAddress.AddressLine2.ResourceId;
			NewAddress.AddressLine2.Modifiable =			mxAddress.AddressLine2.Modifiable;
			NewAddress.AddressLine2.FieldLabel =			mxAddress.AddressLine2.FieldLabel;
			NewAddress.AddressLine2.FieldName =				mxAddress.AddressLine2.FieldName;
			NewAddress.AddressLine2.Tag =					mxAddress.AddressLine2.Tag;
			// City carries its own OptionListId and OptionListExclusive, copied as-is, so any
			// option list defined on the data object reaches the caller unchanged.
			NewAddress.City.MustBeUserOrGroupKey =			mxAddress.City.MustBeUserOrGroupKey;
			NewAddress.City.MustBeUserKey =					mxAddress.City.MustBeUserKey;
			NewAddress.City.MaximumCharacters =				mxAddress.City.MaximumCharacters;
			NewAddress.City.MinimumCharacters =				mxAddress.City.MinimumCharacters;
			NewAddress.City.Value =							mxAddress.City.Value;
			NewAddress.City.Key =							mxAddress.City.Key;
			NewAddress.City.OptionListDefined =				mxAddress.City.OptionListDefined;
			NewAddress.City.OptionListExclusive =			mxAddress.City.OptionListExclusive;
			NewAddress.City.Mandatory =						mxAddress.City.Mandatory;
			NewAddress.City.OptionListId =					mxAddress.City.OptionListId;
			NewAddress.City.ResourceId =					mxAddress.City.ResourceId;
			NewAddress.City.Modifiable =					mxAddress.City.Modifiable;
			NewAddress.City.FieldLabel =					mxAddress.City.FieldLabel;
			NewAddress.City.FieldName =						mxAddress.City.FieldName;
			NewAddress.City.Tag =							mxAddress.City.Tag;
			// StateProvince follows the same 15-attribute pattern; MinimumCharacters and
			// MaximumCharacters are copied unchecked, so the output holds whatever range the data
			// object reports.
			NewAddress.StateProvince.MustBeUserOrGroupKey =	mxAddress.StateProvince.MustBeUserOrGroupKey;
			NewAddress.StateProvince.MustBeUserKey =		mxAddress.StateProvince.MustBeUserKey;
			NewAddress.StateProvince.MaximumCharacters =	mxAddress.StateProvince.MaximumCharacters;
			NewAddress.StateProvince.MinimumCharacters =	mxAddress.StateProvince.MinimumCharacters;
			NewAddress.StateProvince.Value =				mxAddress.StateProvince.Value;
			NewAddress.StateProvince.Key =					mxAddress.StateProvince.Key;
			NewAddress.StateProvince.OptionListDefined =	mxAddress.StateProvince.OptionListDefined;
			NewAddress.StateProvince.OptionListExclusive =	mxAddress.StateProvince.OptionListExclusive;
			NewAddress.StateProvince.Mandatory =			mxAddress.StateProvince.Mandatory;
			NewAddress.StateProvince.OptionListId =			mxAddress.StateProvince.OptionListId;
			NewAddress.StateProvince.ResourceId =			mxAddress.StateProvince.ResourceId;
			NewAddress.StateProvince.Modifiable =			mxAddress.StateProvince.Modifiable;
			NewAddress.StateProvince.FieldLabel =			mxAddress.StateProvince.FieldLabel;
			NewAddress.StateProvince.FieldName =			mxAddress.StateProvince.FieldName;
			NewAddress.StateProvince.Tag =					mxAddress.StateProvince.Tag;
			// ZipCode's Mandatory and Modifiable flags pass straight through, letting the caller
			// know which entries it must supply and which it may change.
			NewAddress.ZipCode.MustBeUserOrGroupKey =		mxAddress.ZipCode.MustBeUserOrGroupKey;
			NewAddress.ZipCode.MustBeUserKey =				mxAddress.ZipCode.MustBeUserKey;
			NewAddress.ZipCode.MaximumCharacters =			mxAddress.ZipCode.MaximumCharacters;
			NewAddress.ZipCode.MinimumCharacters =			mxAddress.ZipCode.MinimumCharacters;
			NewAddress.ZipCode.Value =						mxAddress.ZipCode.Value;
			NewAddress.ZipCode.Key =						mxAddress.ZipCode.Key;
			NewAddress.ZipCode.OptionListDefined =			mxAddress.ZipCode.OptionListDefined;
			NewAddress.ZipCode.OptionListExclusive =		mxAddress.ZipCode.OptionListExclusive;
			NewAddress.ZipCode.Mandatory =					mxAddress.ZipCode.Mandatory;
			NewAddress.ZipCode.OptionListId =				mxAddress.ZipCode.OptionListId;
			NewAddress.ZipCode.ResourceId =					mxAddress.ZipCode.ResourceId;
			NewAddress.ZipCode.Modifiable =					mxAddress.ZipCode.Modifiable;
			NewAddress.ZipCode.FieldLabel =					mxAddress.ZipCode.FieldLabel;
			NewAddress.ZipCode.FieldName =					mxAddress.ZipCode.FieldName;
			NewAddress.ZipCode.Tag =						mxAddress.ZipCode.Tag;
			// Country is the last per-field block; the two assignments after it copy whole-address
			// values rather than field attributes.
			NewAddress.Country.MustBeUserOrGroupKey =		mxAddress.Country.MustBeUserOrGroupKey;
			NewAddress.Country.MustBeUserKey =				mxAddress.Country.MustBeUserKey;
			NewAddress.Country.MaximumCharacters =			mxAddress.Country.MaximumCharacters;
			NewAddress.Country.MinimumCharacters =			mxAddress.Country.MinimumCharacters;
			NewAddress.Country.Value =						mxAddress.Country.Value;
			NewAddress.Country.Key =						mxAddress.Country.Key;
			NewAddress.Country.OptionListDefined =			mxAddress.Country.OptionListDefined;
			NewAddress.Country.OptionListExclusive =		mxAddress.Country.OptionListExclusive;
			NewAddress.Country.Mandatory =					mxAddress.Country.Mandatory;
			NewAddress.Country.OptionListId =				mxAddress.Country.OptionListId;
			NewAddress.Country.ResourceId =					mxAddress.Country.ResourceId;
			NewAddress.Country.Modifiable =					mxAddress.Country.Modifiable;
			NewAddress.Country.FieldLabel =					mxAddress.Country.FieldLabel;
			NewAddress.Country.FieldName =					mxAddress.Country.FieldName;
			NewAddress.Country.Tag =						mxAddress.Country.Tag;
			// OwnerAddressBook is assigned as a single value, not copied attribute by attribute
			// like the fields above.
			NewAddress.OwnerAddressBook =					mxAddress.OwnerAddressBook;
			// The key of the new, unsaved data object is passed through unchanged.
			NewAddress.Key =								mxAddress.Key;
		}
		catch (MxException ex)
		{
			// Only MxException is mapped to an error result; other exceptions leave the method
			// without a return value.
			bResult = false;
			// A new ErrorMessage is made only here, so a non-null errMsg always pairs with a false
			// result.
			errMsg = new ErrorMessage();
			// ErrorDetail and ErrorMessage are copied separately so the caller receives both parts
			// of the exception's report.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		// True unless the catch block ran.
		return bResult;
	}

	#endregion
}
