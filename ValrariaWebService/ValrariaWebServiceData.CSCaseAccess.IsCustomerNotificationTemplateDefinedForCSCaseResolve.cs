/*
 * Exposes four web methods that each forward one call to the Valraria data layer and report the
 * outcome the same way: a bool that is true on success, plus an ErrorMessage out parameter. Two
 * methods get an AddressBookMaster, build an access object from the login string, switch off
 * field-label population and then make the call. The other two call static methods and need no
 * login. Only MxException is caught and copied into errMsg; any other exception propagates to the
 * caller.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Collections.Specialized;

/// <summary>
/// Valraria.WebService.Data abstracts functionalities in the Valraria namespace
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseResolve(
		string sLoginString,
		ref bool ReturnValue,
		out ErrorMessage errMsg)
	{
		// retVal stays true unless an MxException is caught; the answer itself travels in
		// ReturnValue, which keeps the caller's value on failure.
		bool retVal = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			CSCaseAccess csca = abm.CreateCSCaseAccess(sLoginString);
			// Set before the call so the access object skips populating field labels.
			csca.PopulateFieldLabels = false;
			ReturnValue = csca.IsCustomerNotificationTemplateDefinedForCSCaseResolve();

		}
		catch (MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return retVal;
	}

	[WebMethod]
	public bool AddressBookMasterGetDBListAuth(
		string dbServer,
		ref StringCollection sysDBCol,
		ref StringCollection userDBCol,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			// Both collections are passed by reference and filled by the call.
			AddressBookMaster.GetDBListAuth(dbServer, ref sysDBCol, ref userDBCol);

		}
		catch (MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return retVal;
	}

	[WebMethod]
	public bool DetailFieldAccessUdfSetupMoveDown(
		string sLoginString,
		string udfSetupKey,
		out ErrorMessage errMsg)
	{
		bool retVal = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
			dfa.PopulateFieldLabels = false;
			dfa.UdfSetupMoveDown(udfSetupKey);
		}
		catch (MxException e)
		{
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return retVal;
	}

	[WebMethod]
	public bool OptionAccessUserOrGroupKeyToId(string sGroupKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool retValue = true;
		errMsg = null;
		try
		{
			// This lookup is static and uses no login string; on MxException ReturnValue keeps
			// whatever the caller passed in.
			ReturnValue = OptionAccess.UserOrGroupKeyToId(sGroupKey);
		}
		catch (MxException me)
		{
			retValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = me.ErrorDetail;
			errMsg.Message = me.ErrorMessage;
		}
		return retValue;
	}

}
