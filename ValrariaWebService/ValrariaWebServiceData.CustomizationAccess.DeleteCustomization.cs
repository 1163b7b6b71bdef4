/*
 * Exposes six SOAP web methods, each wrapping one call on a Valraria.Data access object and
 * reporting success as a bool. Every method follows the same path: get the AddressBookMaster, ask
 * it for an access object bound to the caller's login string, set PopulateFieldLabels to false,
 * then make the single call. An MxException becomes an ErrorMessage in the out parameter and a
 * false return. Any other exception is not caught and leaves the method. Results come back through
 * a ref string, so on failure the caller's original string is left unchanged.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region WebMethods

	[WebMethod]
	public bool ActionPlanAccessGetQ2EndDate( string sLoginString
											, int	fiscalYear
											, ref String ReturnValue
											, out ErrorMessage errMsg )
	{
		// Starts as true and only the MxException handler clears it, so reaching the return
		// without a catch means success.
		bool blnOk = true;
		// The out parameter must be assigned on every path, and null tells the caller there was no
		// error.
		errMsg = null;

		try
		{
			AddressBookMaster	abMaster							= GetAddressBookMaster ();
			// A new access object is made on each request from the login string and goes out of
			// scope when the method returns.
			ActionPlanAccess	actionPlanAccess					= abMaster.CreateActionPlanAccess( sLoginString );
			actionPlanAccess.PopulateFieldLabels					= false;
			// ReturnValue is assigned only after GetQ2EndDate returns, so if that call throws, the
			// caller keeps the value it sent.
			ReturnValue												= actionPlanAccess.GetQ2EndDate( fiscalYear );
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			// Both the detail and the message are copied from the exception, so the client gets
			// them as plain fields rather than as a SOAP fault.
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	[WebMethod]
	public bool ConfigSettingAccessGetLoggedInUserKey( string sLoginString
													 , ref String ReturnValue
													 , out ErrorMessage errMsg )
	{
		bool blnOk = true;
		errMsg = null;

		try
		{
			AddressBookMaster	abMaster							= GetAddressBookMaster ();
			ConfigSettingAccess	configSettingAccess					= abMaster.CreateConfigSettingAccess( sLoginString );
			configSettingAccess.PopulateFieldLabels					= false;
			// The call takes no arguments, so what it returns depends only on the access object
			// built from sLoginString.
			ReturnValue												= configSettingAccess.GetLoggedInUserKey();
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	[WebMethod]
	public bool AddressAccessGetThisQuarterEndDate( string sLoginString
												  , ref String
												  ReturnValue, out ErrorMessage errMsg )
	{
		bool blnOk = true;
		errMsg = null;

		try
		{
			AddressBookMaster	addressBookMaster					= GetAddressBookMaster ();
			AddressAccess		addressAccess						= addressBookMaster.CreateAddressAccess( sLoginString );
			addressAccess.PopulateFieldLabels						= false;
			ReturnValue												= addressAccess.GetThisQuarterEndDate();
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	[WebMethod]
	public bool CustomizationAccessDeleteCustomization( string sLoginString
													  , string customizationKey
													  , out ErrorMessage errMsg )
	{
		bool blnOk = true;
		errMsg = null;

		try
		{
			AddressBookMaster	addressBookMaster					= GetAddressBookMaster ();
			CustomizationAccess customizationAccess					= addressBookMaster.CreateCustomizationAccess( sLoginString );
			customizationAccess.PopulateFieldLabels					= false;
			// There is no ReturnValue here, so the bool result alone tells the caller whether the
			// delete raised an MxException.
			customizationAccess.DeleteCustomization					( customizationKey );
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	[WebMethod]
	public bool GroupAccessGetQ4EndDate( string sLoginString
									   , int fiscalYear, 
									   ref String ReturnValue
									   , out ErrorMessage errMsg )
	{
		bool blnOk = true;
		errMsg = null;

		try
		{
			AddressBookMaster	addressBookMaster					= GetAddressBookMaster ();
			GroupAccess			groupAccess							= addressBookMaster.CreateGroupAccess( sLoginString );
			groupAccess.PopulateFieldLabels							= false;
			// fiscalYear is passed through unchanged, and no range check is done at this layer.
			ReturnValue												= groupAccess.GetQ4EndDate ( fiscalYear );
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	[WebMethod]
	public bool ConfigSettingAccessGetQ1StartDate( string sLoginString
												 , int fiscalYear
												 , ref String ReturnValue
												 , out ErrorMessage errMsg
												 )
	{
		bool blnOk = true;
		errMsg = null;

		try
		{
			AddressBookMaster	abMaster							= GetAddressBookMaster ();
			ConfigSettingAccess	configSettingAccess					= abMaster.CreateConfigSettingAccess( sLoginString );
			configSettingAccess.PopulateFieldLabels					= false;
			// This method does the same as the others but goes through ConfigSettingAccess, so a
			// Q1 start date and a quarter end date may come from different access classes.
			ReturnValue												= configSettingAccess.GetQ1StartDate(fiscalYear);
		}
		catch ( MxException ex )
		{
			blnOk					= false;
			errMsg					= new ErrorMessage ();
			errMsg.Detail			= ex.ErrorDetail;
			errMsg.Message			= ex.ErrorMessage;
		}

		return blnOk;
	}

	#endregion
}
