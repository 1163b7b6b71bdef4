/*
 * Exposes single data-layer calls as web methods, each reporting success through a bool return and
 * failure details through an out ErrorMessage. Most methods follow one path: get the address book
 * master, create the access object for the caller's login string, switch off field-label
 * population, make one call, and pass any result back through a ref ReturnValue. Only MxException
 * is turned into a false result with message and detail; any other exception type leaves the
 * method. AddressBookMasterCreateAddressBookDB differs from the rest: it calls a static method
 * directly and takes no login string.
 */
using Valraria.Data;
using System.Web;
using System.Web.Services;

public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// SaveOppLastSearchHistory gives nothing back, so the bool is the whole result: true means the
	/// call returned without an MxException, and false means errMsg carries the reason.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessSaveOppLastSearchHistory(string sLoginString, string SearchCatalogKey, out ErrorMessage errMsg)
	{
		// Starts true, and only the catch sets it false, so any path that reaches the return
		// without an MxException reports success.
		bool success = true;
		// An out parameter must be assigned before any return. The caller receives null on
		// success, and the catch replaces it with a filled-in message.
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			// A new access object is built on every request from the login string sent with it, so
			// each call runs under only the login the caller supplies.
			Valraria.Data.SearchCatalogAccess dataObj = oABM.CreateSearchCatalogAccess(sLoginString);
			// Field labels are switched off before the call. None of the values these methods
			// return is field metadata.
			dataObj.PopulateFieldLabels = false;
			
			// SearchCatalogKey is passed on as sent. This method makes no null or empty check on
			// it.
			dataObj.SaveOppLastSearchHistory(SearchCatalogKey);
		}
		catch (Valraria.Data.MxException e)
		{
			// Only MxException reaches here. Its ErrorDetail and ErrorMessage are copied into a
			// new ErrorMessage, and any other exception type passes out of the method uncaught.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		// The catch never touches any ref ReturnValue in these methods. After a false result, the
		// caller should read errMsg and not the returned value.
		return success;
	}
	[WebMethod]
	public bool SearchCatalogAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.SearchCatalogAccess dataObj = oABM.CreateSearchCatalogAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// ReturnValue is ref. If GetLoggedInDbServer throws an MxException, no assignment
			// happens and the caller gets back the value it sent.
			ReturnValue = dataObj.GetLoggedInDbServer();
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool AddressBookMasterCreateAddressBookDB(string addressBookName, string dbName, string dbServer, string dbCollation, string dbUser, string password, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			// This is a static call, so no address book master instance, login string or access
			// object is involved. The six arguments reach CreateAddressBookDB unchanged, and its
			// string result becomes ReturnValue.
			ReturnValue = Valraria.Data.AddressBookMaster.CreateAddressBookDB(addressBookName, dbName, dbServer, dbCollation, dbUser, password);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool AbEntryAccessUpdateOpportunities(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.AbEntryAccess dataObj = oABM.CreateAbEntryAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// Both keys pass through without checks, in source-then-target order. Only completion
			// without an MxException is reported back.
			dataObj.UpdateOpportunities(sourceKey, targetKey);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool NewsItemAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.NewsItemAccess dataObj = oABM.CreateNewsItemAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// The value is read into a local before ReturnValue is touched. If the read throws an
			// MxException, ReturnValue keeps what the caller sent.
			Valraria.Data.FiscalYearStartMonth xlatorRV = dataObj.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue =  xlatorRV;
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool NoteAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.NoteAccess dataObj = oABM.CreateNoteAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// The same ReadCurrencyPrefix call is also made through FavoriteListAccess and
			// AppointmentAccess below. The three web methods differ only in which access object
			// the login creates, and sCurrencyKey is forwarded unchanged in each.
			ReturnValue = dataObj.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool FavoriteListAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.FavoriteListAccess dataObj = oABM.CreateFavoriteListAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			ReturnValue = dataObj.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool AppointmentAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.AppointmentAccess dataObj = oABM.CreateAppointmentAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			ReturnValue = dataObj.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool MECISyncScheduleAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.MECISyncScheduleAccess dataObj = oABM.CreateMECISyncScheduleAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// fiscalYear is passed as an int with no range check. The end date comes back as the
			// string GetQ3EndDate produces.
			ReturnValue = dataObj.GetQ3EndDate(fiscalYear);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool DocumentAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.DocumentAccess dataObj = oABM.CreateDocumentAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// Takes no date argument, so the result depends only on the access object built for
			// the login.
			ReturnValue = dataObj.GetLastQuarterEndDate();
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool CurrencyAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.CurrencyAccess dataObj = oABM.CreateCurrencyAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// The key is read from the access object created for sLoginString. The result
			// therefore follows from whichever login string the caller sends.
			ReturnValue = dataObj.GetLoggedInUserKey();
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool CampaignAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.CampaignAccess dataObj = oABM.CreateCampaignAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			ReturnValue = dataObj.ReadCorporateCurrencyKey();
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool MECISyncScheduleAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.MECISyncScheduleAccess dataObj = oABM.CreateMECISyncScheduleAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// Same shape as the Q3 method. fiscalYear passes through unchanged, and only the
			// called method differs.
			ReturnValue = dataObj.GetQ4EndDate(fiscalYear);
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod]
	public bool ColoringRuleAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;

		try
		{
			Valraria.Data.AddressBookMaster oABM = GetAddressBookMaster();	
			Valraria.Data.ColoringRuleAccess dataObj = oABM.CreateColoringRuleAccess(sLoginString);
			dataObj.PopulateFieldLabels = false;
			
			// Same flow as the NewsItemAccess variant, but the read goes through a
			// ColoringRuleAccess created for the same login. On an MxException, ReturnValue again
			// keeps the caller's value.
			Valraria.Data.FiscalYearStartMonth xlatorRV = dataObj.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue =  xlatorRV;
		}
		catch (Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
}
