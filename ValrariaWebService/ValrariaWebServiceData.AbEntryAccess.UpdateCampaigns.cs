/*
 * Exposes three SOAP web methods that each get the address book master, create an access object
 * for one data area from the login string, turn off field-label population and make one call. Each
 * returns true on success. When the data layer throws MxException, it returns false and copies the
 * exception's detail and message into errMsg. Results go back through ref parameters, and other
 * exception types are not caught.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool AbEntryAccessUpdateCampaigns 
	( 
		string sLoginString,
		string sourceKey,
		string targetKey,
		out ErrorMessage errMsg 
	)
	{
		bool retVal = true;
		// errMsg stays null unless an MxException is caught.
		errMsg = null;
		try
		{
			// If GetAddressBookMaster returns another type, the InvalidCastException escapes the
			// catch below.
			Valraria.Data.AddressBookMaster aBookMaster = ( Valraria.Data.AddressBookMaster ) GetAddressBookMaster ();
			Valraria.Data.AbEntryAccess aAbEntryAccess = aBookMaster.CreateAbEntryAccess ( sLoginString );
			aAbEntryAccess.PopulateFieldLabels = false;
			aAbEntryAccess.UpdateCampaigns ( sourceKey, targetKey );
		}
		catch ( Valraria.Data.MxException e )
		{
			retVal = false;
			errMsg = new ErrorMessage ();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseCreate 
	( 
		string sLoginString, 
		ref bool ReturnValue, 
		out ErrorMessage errMsg 
	)
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster aBookMaster = ( Valraria.Data.AddressBookMaster ) GetAddressBookMaster ();
			Valraria.Data.CSCaseAccess aCSCaseAccess = aBookMaster.CreateCSCaseAccess ( sLoginString );
			aCSCaseAccess.PopulateFieldLabels = false;
			// If this call throws, ReturnValue keeps the caller's value, so callers must check the
			// bool result first.
			ReturnValue = aCSCaseAccess.IsUserNotificationTemplateDefinedForCSCaseCreate ();
		}
		catch ( Valraria.Data.MxException e )
		{
			retVal = false;
			errMsg = new ErrorMessage ();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}

	[WebMethod]
	public bool DetailFieldAccessGetQ3EndDate ( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster aBookMaster = ( Valraria.Data.AddressBookMaster ) GetAddressBookMaster ();
			Valraria.Data.DetailFieldAccess aDetailFieldAccess = aBookMaster.CreateDetailFieldAccess ( sLoginString );
			aDetailFieldAccess.PopulateFieldLabels = false;
			// fiscalYear is passed on unchecked.
			ReturnValue = aDetailFieldAccess.GetQ3EndDate ( fiscalYear );
		}
		catch ( Valraria.Data.MxException e )
		{
			retVal = false;
			errMsg = new ErrorMessage ();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return retVal;
	}
}
