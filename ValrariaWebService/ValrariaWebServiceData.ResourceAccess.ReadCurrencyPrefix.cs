/*
 * Exposes six SOAP web methods that share one pattern: build an access object for the caller's
 * login string from the address book master, turn off field label population, and make a single
 * read. The reads return a currency prefix, the current fiscal month, or a quarter start or end
 * date for a given fiscal year. Each method reports success through its bool result and passes the
 * value back in ReturnValue. An MxException is converted into an ErrorMessage that carries its
 * detail and message.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool ResourceAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // retVal starts true and only the MxException handler clears it, so any run that gets
        // through the read reports success.
        bool retVal = true;
        // An out parameter must be assigned on every path; null tells the caller no error
        // occurred, and only the catch block replaces it.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ResourceAccess resAccess = abm.CreateResourceAccess(sLoginString);
            resAccess.PopulateFieldLabels = false;
            // If an MxException is thrown before this assignment, ReturnValue keeps the value the
            // caller passed in, so callers should check the bool result before using it.
            ReturnValue = resAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            retVal = false;
            // Only MxException is converted here; any other exception type is not caught and
            // propagates out of the web method.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool GroupAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess grpAccess = abm.CreateGroupAccess(sLoginString);
            grpAccess.PopulateFieldLabels = false;
            // The fiscal month is returned as an int, so ReturnValue is a ref int here rather than
            // a string.
            ReturnValue = grpAccess.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool AppointmentAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AppointmentAccess appointmentAccess = abm.CreateAppointmentAccess(sLoginString);
            appointmentAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through without any range check, and the date comes back as a
            // string formatted by the access object.
            ReturnValue = appointmentAccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool CampaignAccountAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CampaignAccountAccess campaignAccountAccess = abm.CreateCampaignAccountAccess(sLoginString);
            campaignAccountAccess.PopulateFieldLabels = false;
            ReturnValue = campaignAccountAccess.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool CustomizationAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CustomizationAccess customizationAccess = abm.CreateCustomizationAccess(sLoginString);
            customizationAccess.PopulateFieldLabels = false;
            // Each quarter-date method builds a different access type, so changing one method does
            // not affect the others.
            ReturnValue = customizationAccess.GetQ2StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool AddressAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AddressAccess addressAccess = abm.CreateAddressAccess(sLoginString);
            addressAccess.PopulateFieldLabels = false;
            // Same login-scoped factory call as above, here creating an AddressAccess for the Q3
            // end date.
            ReturnValue = addressAccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }
}
