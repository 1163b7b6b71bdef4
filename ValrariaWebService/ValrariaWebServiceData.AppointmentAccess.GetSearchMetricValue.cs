/*
 * Exposes five SOAP web methods that each forward one read to a data-access object and report the
 * outcome as a flag plus an error record. Every method creates a per-login access object from the
 * login string and turns off field-label population. It then calls one getter and copies its
 * string into ReturnValue. Only MxException is turned into a false result with errMsg; any other
 * exception escapes the method.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns true with errMsg null when the getter completes. If an MxException is thrown before
	/// the assignment, ReturnValue keeps whatever the caller passed in.
	/// </summary>
	[WebMethod]
	public bool CurrencyAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		
		bool success = true;
		// The out parameter must be assigned on every path, so it starts null and is replaced only
		// in the catch block.
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();
			CurrencyAccess access = master.CreateCurrencyAccess(sLoginString);
			// Set before the getter call, so the getter runs with label population off.
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLoggedInDbServer();
		}
		catch (MxException mxe)
		{
			// The exception's detail and message are copied into a new ErrorMessage, so the client
			// receives them as data alongside a false result.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool CustomizationAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		
		bool success = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();
			CustomizationAccess access = master.CreateCustomizationAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetQ3EndDate(fiscalYear);
		}
		catch (MxException mxe)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool AppointmentAccessGetSearchMetricValue(string sLoginString, string metricID, string activities, string completionStatus, string user, string subjectActivities, string productsServices, string categories, string priority, string location, string resources, string dateRange, string primaryField, string groupBy, string sortBy, int sortOrder, ref string ReturnValue, out ErrorMessage errMsg)
	{
		
		bool success = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();
			AppointmentAccess access = master.CreateAppointmentAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// All fifteen filter and sort arguments pass through unchanged and in the same order;
			// sortOrder is the only integer among them.
			ReturnValue = access.GetSearchMetricValue( metricID, activities, completionStatus, user, subjectActivities, productsServices, categories, priority, location, resources, dateRange, primaryField, groupBy, sortBy, sortOrder);
		}
		catch (MxException mxe)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool DetailFieldAccessGetLogNoteForAbEntry(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		
		bool success = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();
			DetailFieldAccess access = master.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLogNoteForAbEntry();
		}
		catch (MxException mxe)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool MECISyncScheduleAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		
		bool success = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();
			MECISyncScheduleAccess access = master.CreateMECISyncScheduleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetQ3StartDate(fiscalYear);
		}
		catch (MxException mxe)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return success;
	}
}
