/*
 * Looks up an appointment's description for a login string and passes it back through the ref
 * parameter, returning true on success or false with an ErrorMessage built from a caught
 * MxException.
 */
using System.Web.Configuration;
using System.Security.Principal;
using System.Web.Security;
using Valraria.Data;
using Valraria.Data.Reports;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region appointments

    [WebMethod()]
    public bool AppointmentAccessGetDescription(string sLoginString, string appointmentKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // An out parameter must be assigned on every path; null means no error occurred.
        errMsg = null;

        try
        {
            AddressBookMaster oAB = GetAddressBookMaster();

            AppointmentAccess oAccess = oAB.CreateAppointmentAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            ReturnValue = oAccess.GetDescription(appointmentKey);
        }
        catch (MxException ex)
        {
            // ReturnValue keeps the caller's value here, since the exception occurs before or
            // during the assignment. Exceptions other than MxException are not caught and
            // propagate to the caller.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }
    #endregion
}
