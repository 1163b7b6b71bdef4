/*
 * Exposes fiscal-quarter dates and a corporate currency conversion as web methods that all follow
 * one pattern: get the address book master, create an access object bound to the caller's login
 * string, turn off field labels, and make a single call. The result comes back through a ref
 * parameter, and the bool return plus the out error message report failure. Only MxException
 * becomes an error message; other exceptions leave the method.
 */
using System;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data.SqlClient;

using Valraria.Data;

using System.Web.Services.Description;

/// <summary>
/// Web Service class which implements the data layer API.
/// </summary>
 public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	[WebMethod]
		public bool CampaignAccountAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
		{
		// Starts as success; only the MxException handler clears it.
		bool bRet = true;
		// The out parameter must be set on every path, so it is nulled before the try; a true
		// return always comes with a null errMsg.
		errMsg = null;
		try
		{
			AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			CampaignAccountAccess accessCampaignAccount = oAddressBookMaster.CreateCampaignAccountAccess( sLoginString );
			// Only one computed value is needed, so field labels are not populated.
			accessCampaignAccount.PopulateFieldLabels = false;
			// ReturnValue is set only if the call returns normally; after an MxException the
			// caller's original string is left as it was.
			ReturnValue = accessCampaignAccount.GetQ4StartDate(fiscalYear);
			}
		catch (MxException ex)
			{
			bRet = false;
			// The exception's detail and message go into a new ErrorMessage, so the client gets
			// them as data instead of a SOAP fault.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
			}
		return bRet;
		}
	[WebMethod]
		public bool AddressAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
		{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			AddressAccess accessAddress = oAddressBookMaster.CreateAddressAccess( sLoginString );
			accessAddress.PopulateFieldLabels = false;
			ReturnValue = accessAddress.GetQ2StartDate(fiscalYear);
			}
		catch (MxException ex)
			{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
			}
		return bRet;
		}
	[WebMethod]
		public bool EntityRightsAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
		{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			EntityRightsAccess accessEntityRights = oAddressBookMaster.CreateEntityRightsAccess( sLoginString );
			accessEntityRights.PopulateFieldLabels = false;
			ReturnValue = accessEntityRights.GetQ1StartDate(fiscalYear);
			}
		catch (MxException ex)
			{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
			}
		return bRet;
		}
	[WebMethod]
		public bool RightAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, String sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
		{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			RightAccess accessRight = oAddressBookMaster.CreateRightAccess( sLoginString );
			accessRight.PopulateFieldLabels = false;
			// The converted amount reaches ReturnValue only on success.
			ReturnValue = accessRight.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
			}
		catch (MxException ex)
			{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
			}
		return bRet;
		}
	[WebMethod]
		public bool DetailFieldAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)

		{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
			DetailFieldAccess accessDetailField = oAddressBookMaster.CreateDetailFieldAccess( sLoginString );
			accessDetailField.PopulateFieldLabels = false;
			ReturnValue = accessDetailField.GetQ2EndDate(fiscalYear);
			}
		catch (MxException ex)
			{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
			}
		// False means errMsg holds the MxException text and ReturnValue was not written.
		return bRet;
		}
}
