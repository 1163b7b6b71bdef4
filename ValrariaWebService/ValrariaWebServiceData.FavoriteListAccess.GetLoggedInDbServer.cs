/*
 * Exposes three web methods that each read one string value for a login: each gets the address
 * book master, creates an access object from the login string, reads the value into ReturnValue
 * and returns true. An MxException becomes an ErrorMessage and a false result; other exceptions
 * are not caught.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

	[WebMethod]
	public bool FavoriteListAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		// errMsg is an out parameter, so it must be set on every path; null means success.
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			FavoriteListAccess fla = abm.CreateFavoriteListAccess(sLoginString);
			// Field labels are switched off because only the returned value is used.
			fla.PopulateFieldLabels = false;
			ReturnValue = fla.GetLoggedInDbServer();
		}
		catch (MxException e)
		{
			// ReturnValue keeps whatever the caller passed in, since it is assigned only after a
			// successful read.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool CurrencyAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			CurrencyAccess ca = abm.CreateCurrencyAccess(sLoginString);
			ca.PopulateFieldLabels = false;
			ReturnValue = ca.ReadCorporateCurrencyKey();
		}
		catch (MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool ArticleAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			ArticleAccess aa = abm.CreateArticleAccess(sLoginString);
			aa.PopulateFieldLabels = false;
			ReturnValue = aa.GetLastQuarterEndDate();
		}
		catch (MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}

}
