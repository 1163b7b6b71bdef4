/*
 * Exposes Valraria.Data campaign, territory and column-setup operations as SOAP web methods, each
 * following one pattern. A method fetches the address book master, asks it for an access object
 * bound to the caller's login string, turns PopulateFieldLabels off, makes one library call, and
 * copies any result into the service's own serializable types. Every method returns true on
 * success with errMsg null; an MxException is caught and turned into false plus an ErrorMessage.
 * Other exception types are not caught and pass out of the method to the web service framework.
 */
using System.Web;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region Methods 
	
	/// <summary>
	/// Loads one campaign activity message body by key and copies it field by field into
	/// ReturnValue: four text-style fields, two value-style fields, then the item's ItemType,
	/// OwnerAddressBook and Key.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessGetCampaignActivityMessageBody(
		string sLoginString,
		string msgBodyKey,
		ref MessageBodyItem ReturnValue,
		out ErrorMessage errMsg
	)
	{
		// Starts as success; only the MxException handler below sets it to false.
		bool retCode = true;
		// Out parameters must be assigned on every path, so null is set first and stands for "no
		// error" when the method returns true.
		errMsg = null;
		try
		{
			AddressBookMaster  abRef;
			CampaignAccess  dsRef;
			Valraria.Data.MessageBodyItem  objRef;
			abRef = GetAddressBookMaster();
			// The access object is created from the caller's login string on every request;
			// nothing is cached between calls.
			dsRef = abRef.CreateCampaignAccess(sLoginString);
			dsRef.PopulateFieldLabels = false;
			// If this throws an MxException, ReturnValue is never reassigned and keeps the value
			// the caller passed in through the ref parameter.
			objRef = dsRef.GetCampaignActivityMessageBody( msgBodyKey );
			// The assignments below write straight into ReturnValue.Name, Extension, Description,
			// Owner, Status and Size, so they depend on this new object already holding non-null
			// instances of each; a null one would raise a NullReferenceException, which the
			// MxException handler does not catch.
			ReturnValue = new MessageBodyItem();
			// Each field is copied one property at a time into the service's own MessageBodyItem
			// so the SOAP response carries a serializable type rather than the Valraria.Data
			// object; a property added to the library type is not returned until it is copied here
			// too.
			ReturnValue.Name.MustBeUserOrGroupKey = objRef.Name.MustBeUserOrGroupKey;
			ReturnValue.Name.MustBeUserKey = objRef.Name.MustBeUserKey;
			ReturnValue.Name.MaximumCharacters = objRef.Name.MaximumCharacters;
			ReturnValue.Name.MinimumCharacters = objRef.Name.MinimumCharacters;
			ReturnValue.Name.Value = objRef.Name.Value;
			ReturnValue.Name.Key = objRef.Name.Key;
			ReturnValue.Name.OptionListDefined = objRef.Name.OptionListDefined;
			ReturnValue.Name.OptionListExclusive = objRef.Name.OptionListExclusive;
			ReturnValue.Name.Mandatory = objRef.Name.Mandatory;
			ReturnValue.Name.OptionListId = objRef.Name.OptionListId;
			ReturnValue.Name.ResourceId = objRef.Name.ResourceId;
			ReturnValue.Name.Modifiable = objRef.Name.Modifiable;
			ReturnValue.Name.FieldLabel = objRef.Name.FieldLabel;
			ReturnValue.Name.FieldName = objRef.Name.FieldName;
			ReturnValue.Name.Tag = objRef.Name.Tag;
			ReturnValue.Extension.MustBeUserOrGroupKey = objRef.Extension.MustBeUserOrGroupKey;
			ReturnValue.Extension.MustBeUserKey = objRef.Extension.MustBeUserKey;
			ReturnValue.Extension.MaximumCharacters = objRef.Extension.MaximumCharacters;
			ReturnValue.Extension.MinimumCharacters = objRef.Extension.MinimumCharacters;
			ReturnValue.Extension.Value = objRef.Extension.Value;
			ReturnValue.Extension.Key = objRef.Extension.Key;
			ReturnValue.Extension.OptionListDefined = objRef.Extension.OptionListDefined;
			ReturnValue.Extension.OptionListExclusive = objRef.Extension.OptionListExclusive;
			ReturnValue.Extension.Mandatory = objRef.Extension.Mandatory;
			ReturnValue.Extension.OptionListId = objRef.Extension.OptionListId;
			ReturnValue.Extension.ResourceId = objRef.Extension.ResourceId;
			ReturnValue.Extension.Modifiable = objRef.Extension.Modifiable;
			ReturnValue.Extension.FieldLabel = objRef.Extension.FieldLabel;
			ReturnValue.Extension.FieldName = objRef.Extension.FieldName;
			ReturnValue.Extension.Tag = objRef.Extension.Tag;
			ReturnValue.Description.MustBeUserOrGroupKey = objRef.Description.MustBeUserOrGroupKey;
			ReturnValue.Description.MustBeUserKey = objRef.Description.MustBeUserKey;
			ReturnValue.Description.MaximumCharacters = objRef.Description.MaximumCharacters;
			ReturnValue.Description.MinimumCharacters = objRef.Description.MinimumCharacters;
			ReturnValue.Description.Value = objRef.Description.Value;
			ReturnValue.Description.Key = objRef.Description.Key;
			ReturnValue.Description.OptionListDefined = objRef.Description.OptionListDefined;
			ReturnValue.Description.OptionListExclusive = objRef.Description.OptionListExclusive;
			ReturnValue.Description.Mandatory = objRef.Description.Mandatory;
			ReturnValue.Description.OptionListId = objRef.Description.OptionListId;
			ReturnValue.Description.ResourceId = objRef.Description.ResourceId;
			ReturnValue.Description.Modifiable = objRef.Description.Modifiable;
			ReturnValue.Description.FieldLabel = objRef.Description.FieldLabel;
			ReturnValue.Description.FieldName = objRef.Description.FieldName;
			ReturnValue.Description.Tag = objRef.Description.Tag;
			ReturnValue.Owner.MustBeUserOrGroupKey = objRef.Owner.MustBeUserOrGroupKey;
			ReturnValue.Owner.MustBeUserKey = objRef.Owner.MustBeUserKey;
			ReturnValue.Owner.MaximumCharacters = objRef.Owner.MaximumCharacters;
			ReturnValue.Owner.MinimumCharacters = objRef.Owner.MinimumCharacters;
			ReturnValue.Owner.Value = objRef.Owner.Value;
			ReturnValue.Owner.Key = objRef.Owner.Key;
			ReturnValue.Owner.OptionListDefined = objRef.Owner.OptionListDefined;
			ReturnValue.Owner.OptionListExclusive = objRef.Owner.OptionListExclusive;
			ReturnValue.Owner.Mandatory = objRef.Owner.Mandatory;
			ReturnValue.Owner.OptionListId = objRef.Owner.OptionListId;
			ReturnValue.Owner.ResourceId = objRef.Owner.ResourceId;
			ReturnValue.Owner.Modifiable = objRef.Owner.Modifiable;
			ReturnValue.Owner.FieldLabel = objRef.Owner.FieldLabel;
			ReturnValue.Owner.FieldName = objRef.Owner.FieldName;
			ReturnValue.Owner.Tag = objRef.Owner.Tag;
			// Status and Size copy MinimumValue and MaximumValue instead of the character limits
			// and the MustBeUserKey and MustBeUserOrGroupKey flags that the four text fields
			// carry.
			ReturnValue.Status.Value = objRef.Status.Value;
			ReturnValue.Status.MaximumValue = objRef.Status.MaximumValue;
			ReturnValue.Status.MinimumValue = objRef.Status.MinimumValue;
			ReturnValue.Status.Key = objRef.Status.Key;
			ReturnValue.Status.OptionListDefined = objRef.Status.OptionListDefined;
			ReturnValue.Status.OptionListExclusive = objRef.Status.OptionListExclusive;
			ReturnValue.Status.Mandatory = objRef.Status.Mandatory;
			ReturnValue.Status.OptionListId = objRef.Status.OptionListId;
			ReturnValue.Status.ResourceId = objRef.Status.ResourceId;
			ReturnValue.Status.Modifiable = objRef.Status.Modifiable;
			ReturnValue.Status.FieldLabel = objRef.Status.FieldLabel;
			ReturnValue.Status.FieldName = objRef.Status.FieldName;
			ReturnValue.Status.Tag = objRef.Status.Tag;
			ReturnValue.Size.Value = objRef.Size.Value;
			ReturnValue.Size.MaximumValue = objRef.Size.MaximumValue;
			ReturnValue.Size.MinimumValue = objRef.Size.MinimumValue;
			ReturnValue.Size.Key = objRef.Size.Key;
			ReturnValue.Size.OptionListDefined = objRef.Size.OptionListDefined;
			ReturnValue.Size.OptionListExclusive = objRef.Size.OptionListExclusive;
			ReturnValue.Size.Mandatory = objRef.Size.Mandatory;
			ReturnValue.Size.OptionListId = objRef.Size.OptionListId;
			ReturnValue.Size.ResourceId = objRef.Size.ResourceId;
			ReturnValue.Size.Modifiable = objRef.Size.Modifiable;
			ReturnValue.Size.FieldLabel = objRef.Size.FieldLabel;
			ReturnValue.Size.FieldName = objRef.Size.FieldName;
			ReturnValue.Size.Tag = objRef.Size.Tag;
			// The top-level identity properties are copied last and are not nested field objects.
			ReturnValue.ItemType = objRef.ItemType;
			ReturnValue.OwnerAddressBook = objRef.OwnerAddressBook;
			ReturnValue.Key = objRef.Key;
		}
		catch(MxException ex)
		{
			// Only MxException lands here, and its ErrorDetail and ErrorMessage are passed back to
			// the client unchanged.
			retCode = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// The boolean is the success flag; callers read errMsg only when it is false.
		return retCode;
	}
			
	/// <summary>
	/// Saves key field settings for the given key field list key; no data comes back, so the only
	/// outputs are the success flag and errMsg.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessSaveKeyFieldSettings(
		string sLoginString,
		string sKeyFieldListKey,
		out ErrorMessage errMsg
	)
	{
		bool retCode = true;
		errMsg = null;
		try
		{
			AddressBookMaster  abRef;
			CampaignAccess  dsRef;
			abRef = GetAddressBookMaster();
			dsRef = abRef.CreateCampaignAccess(sLoginString);
			dsRef.PopulateFieldLabels = false;
			// The key is passed through without any check here, so an empty or null key reaches
			// the library as it is.
			dsRef.SaveKeyFieldSettings( sKeyFieldListKey );
		}
		catch(MxException ex)
		{
			retCode = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return retCode;
	}
			
	/// <summary>
	/// Returns the fourth-quarter end date for a fiscal year as a string, using a territory access
	/// object instead of a campaign one.
	/// </summary>
	[WebMethod]
	public bool TerritoryAccessGetQ4EndDate(
		string sLoginString,
		int fiscalYear,
		ref string ReturnValue,
		out ErrorMessage errMsg
	)
	{
		bool retCode = true;
		errMsg = null;
		try
		{
			AddressBookMaster  abRef;
			TerritoryAccess  dsRef;
			abRef = GetAddressBookMaster();
			dsRef = abRef.CreateTerritoryAccess(sLoginString);
			dsRef.PopulateFieldLabels = false;
			// fiscalYear is passed through as given, with no range check in this method; the
			// string comes back exactly as the library formats it.
			ReturnValue = dsRef.GetQ4EndDate( fiscalYear );
		}
		catch(MxException ex)
		{
			retCode = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return retCode;
	}
			
	/// <summary>
	/// Reads the task UDF column setup merge fields as an option list and returns them as an array
	/// of Option.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessReadTaskUdfColumnSetupMergeFields(
		string sLoginString,
		ref Option[] ReturnValue,
		out ErrorMessage errMsg
	)
	{
		bool retCode = true;
		errMsg = null;
		try
		{
			AddressBookMaster  abRef;
			ColumnSetupAccess  dsRef;
			OptionList  olRef;
			abRef = GetAddressBookMaster();
			dsRef = abRef.CreateColumnSetupAccess(sLoginString);
			dsRef.PopulateFieldLabels = false;
			olRef = dsRef.ReadTaskUdfColumnSetupMergeFields();
			// The array is sized from Count, so an empty option list gives a zero-length array
			// rather than null.
			ReturnValue = new Option[olRef.Count];
			// Index-based copy: with Count 3, slots 0, 1 and 2 are filled from olRef[0] to
			// olRef[2], keeping the library's order.
			for( int idx0 = 0; idx0 < olRef.Count; ++idx0 )
			{
				// Each slot needs a fresh Option because a new array holds only nulls, and all ten
				// properties are copied one by one into it.
				ReturnValue[idx0] = new Option();
				ReturnValue[idx0].Tag = olRef[idx0].Tag;
				ReturnValue[idx0].Default = olRef[idx0].Default;
				ReturnValue[idx0].Inactive = olRef[idx0].Inactive;
				ReturnValue[idx0].AlternateSortValue = olRef[idx0].AlternateSortValue;
				ReturnValue[idx0].FieldValue = olRef[idx0].FieldValue;
				ReturnValue[idx0].DisplayValue = olRef[idx0].DisplayValue;
				ReturnValue[idx0].InternalOptionListId = olRef[idx0].InternalOptionListId;
				ReturnValue[idx0].OptionListId = olRef[idx0].OptionListId;
				ReturnValue[idx0].OwnerAddressBook = olRef[idx0].OwnerAddressBook;
				ReturnValue[idx0].Key = olRef[idx0].Key;
			}
		}
		catch(MxException ex)
		{
			// If the read fails, ReturnValue keeps the value the caller sent; if a later step
			// throws, an array may already have been assigned.
			retCode = false;
			errMsg = new ErrorMessage(); 
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return retCode;
	}
		
	#endregion
}
