/*
 * Returns, through a ref parameter, the logging time zone display of the appointment access
 * created for a login string, turning an MxException into a false result plus an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


using System.Xml.Serialization;




public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Appointments

    [WebMethod]
    public bool AppointmentAccessGetLoggingTimeZoneDisplay(string sLoginString,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool _retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addbook = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess apptAccess = addbook.CreateAppointmentAccess(sLoginString);
            apptAccess.PopulateFieldLabels = false;
            ReturnValue = apptAccess.LoggingTimeZoneDisplay;
        }
        catch (MxException ex)
        {
            // Only MxException is caught; on it ReturnValue keeps whatever it held, and other
            // exceptions reach the caller.
            _retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return _retVal;
    }
    #endregion
}
