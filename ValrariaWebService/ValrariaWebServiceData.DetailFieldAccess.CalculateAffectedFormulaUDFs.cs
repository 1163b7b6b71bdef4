/*
 * Exposes six SOAP web methods that each wrap one operation of an access object from the Valraria
 * data layer. Every method gets the AddressBookMaster, asks it for an access object built from the
 * caller's login string, turns off PopulateFieldLabels, and makes one call or property assignment.
 * Results go back through ref parameters, and the bool return says whether the call succeeded. An
 * MxException is turned into an ErrorMessage in the out parameter, and the method returns false.
 */
using System.Web;
using System.Web.Services;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool CampaignAccountAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // ret starts true, and only the catch block sets it to false, so a true result always
        // comes with a null errMsg.
        bool ret = true;
        errMsg = null;

        try
        {
            // A new access object is made from the login string on each request, so no state is
            // kept between calls.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccountAccess campaignaccountaccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
            campaignaccountaccess.PopulateFieldLabels = false;
            // ReturnValue is written only if GetLoggedInDbServer returns normally; after an
            // MxException the caller's own value is left in place.
            ReturnValue = campaignaccountaccess.GetLoggedInDbServer();
        }
        catch (MxException e)
        {
            // Only MxException is caught, and any other exception leaves the method. Its
            // ErrorDetail and ErrorMessage are copied into a new ErrorMessage.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool DetailFieldAccessCalculateAffectedFormulaUDFs(string sLoginString, string parentKey, ArrayList typeIdsChanged, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess detailfieldaccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailfieldaccess.PopulateFieldLabels = false;
            // CalculateAffectedFormulaUDFs returns nothing, so the bool and errMsg are the
            // caller's only result.
            detailfieldaccess.CalculateAffectedFormulaUDFs(parentKey, typeIdsChanged);
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool CampaignAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccess campaignaccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignaccess.PopulateFieldLabels = false;
            // The integer year returned here can be passed as fiscalYear to
            // ConfigSettingAccessGetQ3EndDate.
            ReturnValue = campaignaccess.GetCurrentFiscalYear();
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool ConfigSettingAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess configsettingaccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            configsettingaccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchecked, and the end date comes back as a string, not
            // a DateTime.
            ReturnValue = configsettingaccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool AppointmentAccessSetLoggingTimeZoneOffset(string sLoginString, double value, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AppointmentAccess appointmentaccess = addressBookMaster.CreateAppointmentAccess(sLoginString);
            appointmentaccess.PopulateFieldLabels = false;
            // The double, for example 5.5, is stored on the access object created for this call
            // without any range check.
            appointmentaccess.LoggingTimeZoneOffset = value;
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    [WebMethod]
    public bool GroupAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            GroupAccess groupaccess = addressBookMaster.CreateGroupAccess(sLoginString);
            groupaccess.PopulateFieldLabels = false;
            // The month is copied to a local and passed by value, so the assignment back to month
            // returns the same value the caller sent, along with the name.
            Valraria.Data.FiscalYearStartMonth params_month = month;
            ReturnValue = groupaccess.GetMonthName(params_month);
            month = params_month;
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // On failure ReturnValue still holds the caller's original string.
        return ret;
    }
}
