/*
 * Exposes data-layer queries and an appointment insert as SOAP web methods. Each method gets the
 * address book master, creates an access object for the caller's login string, turns off
 * field-label population, and calls one operation. The result goes back through the ref parameter,
 * and the bool return reports success. An MxException becomes a false return plus a filled
 * ErrorMessage. Any other exception type is not caught and leaves the method.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Collections;
using Valraria.Data;

/// <summary>
/// data web service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the last quarter end date as a string. If the call throws, ReturnValue keeps
    /// whatever value the caller passed in, because the assignment only happens after
    /// GetLastQuarterEndDate completes.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and only the catch block sets it false, so errMsg is non-null exactly when
        // the method returns false.
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess oppAccess = ABM.CreateOpportunityAccess(sLoginString);
            oppAccess.PopulateFieldLabels = false;
            ReturnValue = oppAccess.GetLastQuarterEndDate();
        }
        catch (Valraria.Data.MxException e)
        {
            // Only the ErrorDetail and ErrorMessage of the data-layer exception reach the client;
            // other exception fields are dropped.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Same pattern as the opportunity method, but it reads the current fiscal month as an int from
    /// a resource access object.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.ResourceAccess oppAccess = ABM.CreateResourceAccess(sLoginString);
            oppAccess.PopulateFieldLabels = false;
            ReturnValue = oppAccess.GetCurrentFiscalMonth();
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

    /// <summary>
    /// Reads the current fiscal month through a search catalog access object instead of a resource
    /// access object.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess oppAccess = ABM.CreateSearchCatalogAccess(sLoginString);
            oppAccess.PopulateFieldLabels = false;
            ReturnValue = oppAccess.GetCurrentFiscalMonth();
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

    //appointment access
    [WebMethod]
    public bool AppointmentAccessQuickInsert(string sLoginString, string dateTime, int durationMinutes, string subject, ArrayList userKeyList, ArrayList abEntryKeyList, string locationKeyOrString, ArrayList resourceKeyList, ArrayList productKeyList, ArrayList categoryKeyList, string description, bool isPrivate, bool isCompleted, string priority, int icon, int alarmLeadMinutes, int notificationLeadMinutes, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess appAccess = ABM.CreateAppointmentAccess(sLoginString);
            appAccess.PopulateFieldLabels = false;
            // Every argument is passed through unchanged and in the same order, so the service
            // does no checking of dateTime, the key lists or the lead minutes itself.
            ReturnValue = appAccess.QuickInsert(dateTime, durationMinutes, subject, userKeyList, abEntryKeyList, locationKeyOrString, resourceKeyList, productKeyList, categoryKeyList, description, isPrivate, isCompleted, priority, icon, alarmLeadMinutes, notificationLeadMinutes);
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
