/*
 * Exposes several data-layer operations as SOAP web methods on a partial web service class. Every
 * method follows one pattern: get the AddressBookMaster, create the access object that matches the
 * caller's login string, turn off field label population, make a single call, and pass any result
 * back through a ref parameter. Only MxException is caught. It becomes an ErrorMessage out
 * parameter and a false return, and any other exception propagates. The bool return only says
 * whether the call finished without an MxException.
 */
using System.Web;
using System.Web.Services;
using Valraria.WS.Data;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region TeamAccess

	[WebMethod()]
	public bool TeamAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// bReturn starts true and errMsg null, so the caller sees success with no error unless the
		// catch block runs. errMsg is an out parameter, so it must be assigned on every path.
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			TeamAccess access = abMaster.CreateTeamAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// If the call throws, ReturnValue keeps the value the caller passed in, so callers
			// should check the bool return before reading it.
			ReturnValue = access.GetLastQuarterEndDate();
		}
		catch (MxException e)
		{
			// The exception's ErrorDetail and ErrorMessage are copied into a new ErrorMessage,
			// which is the only failure information the client receives.
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // TeamAccess

	#region CSCaseAccess

	[WebMethod()]
	public bool CSCaseAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			CSCaseAccess access = abMaster.CreateCSCaseAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The conversion happens inside the access object. This method only passes the key,
			// amount and date string through and returns the resulting double.
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // CSCaseAccess

	#region DetailFieldAccess

	[WebMethod()]
	public bool DetailFieldAccessUdfSetupMoveUp(string sLoginString, string udfSetupKey, out ErrorMessage errMsg)
	{
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			DetailFieldAccess access = abMaster.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// This operation returns nothing, so success is signalled only by the method's bool
			// return.
			access.UdfSetupMoveUp(udfSetupKey);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // DetailFieldAccess

	#region GroupAccess

	[WebMethod()]
	public bool GroupAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			GroupAccess access = abMaster.CreateGroupAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetCurrentFiscalYear();
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // GroupAccess

	#region AbEntryAccess

	[WebMethod()]
	public bool AbEntryAccessCreateIndividualRecordFromContact(string sLoginString, string cntId, int cntNumber, ref string indId, bool usingAddr, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			AbEntryAccess access = abMaster.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// ReturnValue carries the operation's own bool result, which is separate from the
			// method's return. indId is passed by ref, so any value the access object assigns to
			// it reaches the caller.
			ReturnValue = access.CreateIndividualRecordFromContact(cntId, cntNumber, ref indId, usingAddr);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // AbEntryAccess

	#region CampaignAccess

	[WebMethod()]
	public bool CampaignAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();
			CampaignAccess access = abMaster.CreateCampaignAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The value is read into a local of the data-layer enum type before it is handed back
			// through ReturnValue.
			Valraria.Data.FiscalYearStartMonth fma = access.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue = fma;
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}
	#endregion // CampaignAccess
}
