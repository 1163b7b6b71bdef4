/*
 * Exposes single operations of the address-book data layer as web methods that report failure
 * through a flag instead of throwing. Four of the five methods follow one path: get the
 * AddressBookMaster, create an access object bound to the caller's login string, set
 * PopulateFieldLabels to false, then make one call whose result goes into the ref parameter. The
 * sales-team method skips the login and reads a static value from MxSearchString. Only MxException
 * is caught and turned into an ErrorMessage; any other exception leaves the method.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Unique Members

    #region CampaignAccountAccess
    [WebMethod]
    public bool CampaignAccountAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The flag starts true and only the catch block clears it, so clients must check it before
        // trusting ReturnValue or errMsg.
        bool bSuccessFlag = true;
        // An out parameter must be assigned on every path, and null here tells the client there
        // was no error.
        errMsg = null;
        try
        {
            AddressBookMaster maxab = GetAddressBookMaster();
            CampaignAccountAccess accessCampaignAccount = maxab.CreateCampaignAccountAccess(sLoginString);
			accessCampaignAccount.PopulateFieldLabels = false;
			ReturnValue = accessCampaignAccount.ReadCorporateCurrencyKey();
        }
        catch (MxException exMx)
        {
            // If the read threw, the assignment to ReturnValue never ran, so the caller's ref
            // value comes back unchanged.
            bSuccessFlag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }			
        return bSuccessFlag;
    }
    #endregion 
	
	#region AbEntryAccess
    [WebMethod]
    public bool AbEntryAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccessFlag = true;
        errMsg = null;
        try
        {
            AddressBookMaster maxab = GetAddressBookMaster();
            AbEntryAccess accessAbEntry = maxab.CreateAbEntryAccess(sLoginString);
			accessAbEntry.PopulateFieldLabels = false;
			// fiscalYear is passed on without checks, so any range rule is left to AbEntryAccess.
			ReturnValue = accessAbEntry.GetQ3StartDate(fiscalYear);
        }
        catch (MxException exMx)
        {
            bSuccessFlag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }			
        return bSuccessFlag;
    }
    #endregion 
	
	#region ResourceAccess
    [WebMethod]
    public bool ResourceAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccessFlag = true;
        errMsg = null;
        try
        {
            AddressBookMaster maxab = GetAddressBookMaster();
            ResourceAccess accessResource = maxab.CreateResourceAccess(sLoginString);
			accessResource.PopulateFieldLabels = false;
			ReturnValue = accessResource.GetThisQuarterStartDate();
        }
        catch (MxException exMx)
        {
            bSuccessFlag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }			
        return bSuccessFlag;
    }
    #endregion 
	
	#region MxSearchString
    [WebMethod]
    public bool MxSearchStringGetAllMySalesTeamCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccessFlag = true;
        errMsg = null;
        try
        {
			// No login string or access object is involved, so the catch only matters if reading
			// this static member throws an MxException.
			ReturnValue = MxSearchString.AllMySalesTeamCode;
        }
        catch (MxException exMx)
        {
            bSuccessFlag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }			
        return bSuccessFlag;
    }
    #endregion 
	
	#region AppointmentAccess
    [WebMethod]
    public bool AppointmentAccessSetSortedUserList(string sLoginString, object pSortedUserList, out ErrorMessage errMsg)
    {
        bool bSuccessFlag = true;
        errMsg = null;
        try
        {
            AddressBookMaster maxab = GetAddressBookMaster();
            AppointmentAccess accessAppointment = maxab.CreateAppointmentAccess(sLoginString);
			accessAppointment.PopulateFieldLabels = false;
			// pSortedUserList is typed object and passed on as is. With no result to return, true
			// means only that SetSortedUserList raised no MxException.
			accessAppointment.SetSortedUserList(pSortedUserList);
        }
        catch (MxException exMx)
        {
            bSuccessFlag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }			
        return bSuccessFlag;
    }
    #endregion 
    #endregion

}
