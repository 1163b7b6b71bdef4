/*
 * Exposes three web service operations, each following the same steps: get the address book
 * master, create an access object for the given login string, set PopulateFieldLabels to false,
 * then call one operation on it. Each returns true on success with errMsg left null. Only
 * MxException is caught; it yields false and an ErrorMessage copied from the exception's detail
 * and message, while other exceptions propagate to the caller.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData
/// Provide the web service data.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool UserAccessGetThisQuarterStartDate(string sLoginString,
							         ref string ReturnValue,
							         out ErrorMessage errMsg)
	{
		bool bResult = true;
		errMsg = null;
		try
		{
			AddressBookMaster ABMaster = GetAddressBookMaster();
			UserAccess access = ABMaster.CreateUserAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// If this call throws MxException, ReturnValue keeps whatever the caller passed in,
			// because this is its only assignment.
			ReturnValue = access.GetThisQuarterStartDate( );
		}
		catch (MxException ex)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bResult;
	}
	[WebMethod]
	public bool SearchCatalogAccessDelete(string sLoginString,
							         string sKey,
							         out ErrorMessage errMsg)
	{
		bool bResult = true;
		errMsg = null;
		try
		{
			AddressBookMaster ABMaster = GetAddressBookMaster();
			SearchCatalogAccess access = ABMaster.CreateSearchCatalogAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// The method reports true whenever Delete returns without throwing MxException.
			access.Delete( sKey);
		}
		catch (MxException ex)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bResult;
	}
	[WebMethod]
	public bool CompanyLibAccessReadCurrencyPrefix(string sLoginString,
							         string sCurrencyKey,
							         ref string ReturnValue,
							         out ErrorMessage errMsg)
	{
		bool bResult = true;
		errMsg = null;
		try
		{
			AddressBookMaster ABMaster = GetAddressBookMaster();
			CompanyLibAccess access = ABMaster.CreateCompanyLibAccess( sLoginString);
			access.PopulateFieldLabels = false;
			// The prefix read for sCurrencyKey comes back through ReturnValue.
			ReturnValue = access.ReadCurrencyPrefix( sCurrencyKey);
		}
		catch (MxException ex)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bResult;
	}
}
