/*
 * Exposes a set of data-layer calls as SOAP web methods, and each one forwards a single request
 * and reports failure the same way. Most methods ask GetAddressBookMaster for the address book
 * master, create an access object bound to the caller's login string, turn off field-label
 * population and make one call whose result goes back through a ref parameter. Two methods call
 * static members instead and need no login string. The bool return says only whether an
 * MxException was raised, and in that case errMsg carries its message and detail. Any other
 * exception type leaves the method uncaught.
 */
using System.Web;
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData: System.Web.Services.WebService 
{
	/// <summary>
	/// Calls the static EmployAddressBookDB with the address book name, database name, server, user
	/// and password exactly as received. No login string or access object is involved, and nothing
	/// here checks the arguments for null or empty.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterEmployAddressBookDB(string addressBookName, string dbName, string dbServer, string dbUser, string password,
		ref string ReturnValue, out ErrorMessage errMsg)
	{
		// ret is cleared only by the handler below, so true means the call ran to completion
		// without an MxException.
		bool ret = true;
		// An out parameter must be assigned on every path, and leaving it null here is what marks
		// a successful call.
		errMsg = null;
		try
		{
			ReturnValue = AddressBookMaster.EmployAddressBookDB(addressBookName, dbName, dbServer, dbUser, password);
		}
		catch(MxException e)
		{
			// ReturnValue is written only after the call succeeds, so on this path it still holds
			// whatever the caller sent in.
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool ActionPlanAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			// Each access-based method below follows this order: fetch the address book master,
			// create an access object for sLoginString, switch off field labels, then make one
			// call. The access object is created anew for every request.
			AddressBookMaster abm = GetAddressBookMaster();
			ActionPlanAccess ac = abm.CreateActionPlanAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetThisQuarterStartDate();
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool QuotaAccessSetDescription(string sLoginString, string quotaKey, 
		string description, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			QuotaAccess ac = abm.CreateQuotaAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			// This call returns nothing, so success shows only in the bool. quotaKey and
			// description reach the data layer unchecked.
			ac.SetDescription(quotaKey,description);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool CSCaseAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			CSCaseAccess ac = abm.CreateCSCaseAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetThisQuarterStartDate();
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool QuotaAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			QuotaAccess ac = abm.CreateQuotaAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			// fiscalYear is passed through as given, and this method puts no limit on its range.
			ReturnValue = ac.GetQ2EndDate(fiscalYear);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool FavoriteListAccessGetNumberOfVisibleCSCases(string sLoginString, 
		string sFavoriteListKey, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			FavoriteListAccess ac = abm.CreateFavoriteListAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			// The count travels back through an int ref parameter, which keeps the caller's value
			// if an MxException is raised.
			ReturnValue = ac.GetNumberOfVisibleCSCases(sFavoriteListKey);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool NoteAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			NoteAccess ac = abm.CreateNoteAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetLastQuarterEndDate();
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool MxSearchStringIsPredefinedUserConstant(string value, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			// MxSearchString is called statically, so like EmployAddressBookDB this method needs
			// no login string.
			ReturnValue = MxSearchString.IsPredefinedUserConstant(value);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool UserAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, 
		double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			UserAccess ac = abm.CreateUserAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			// The amount is a double and the effective date stays a string. Neither is parsed or
			// checked before the call.
			ReturnValue = ac.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount, sEffectiveDateTime);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool ColoringRuleAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			ColoringRuleAccess ac = abm.CreateColoringRuleAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetCurrentFiscalMonth();
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool OptionAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			OptionAccess ac = abm.CreateOptionAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetQ3EndDate(fiscalYear);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool NewsItemAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			NewsItemAccess ac = abm.CreateNewsItemAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			ReturnValue = ac.GetQ3EndDate(fiscalYear);
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

	[WebMethod]
	public bool RightAccessGetRightPrinting(string sLoginString, string ownerKey, 
		ref RightCodePrintings rightCode, ref SecurityPrinting ReturnValue, out ErrorMessage errMsg)
	{
		bool ret = true;
		errMsg = null;
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();
			RightAccess ac = abm.CreateRightAccess(sLoginString);
			ac.PopulateFieldLabels = false;
			// The caller's rightCode is handed to GetRightPrinting through this local and then
			// assigned back to the ref parameter, so the response carries it.
			Valraria.Data.RightCodePrintings rightCodeRef = rightCode;
			Valraria.Data.SecurityPrinting tmp = ac.GetRightPrinting(ownerKey, rightCodeRef);
			rightCode = rightCodeRef;
			// The library SecurityPrinting is not returned as is. A new web-side SecurityPrinting
			// is built, and only Access, RightCode, OwnerAddressBook and Key are copied into it.
			ReturnValue = new SecurityPrinting();
			ReturnValue.Access = tmp.Access;
			ReturnValue.RightCode = tmp.RightCode;
			ReturnValue.OwnerAddressBook = tmp.OwnerAddressBook;
			ReturnValue.Key = tmp.Key;
		}
		catch(MxException e)
		{
			ret = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return ret;
	}

}
