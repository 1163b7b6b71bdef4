/*
 * Exposes five SOAP web methods that share one error-reporting pattern: a true return with a null
 * errMsg on success, or false with errMsg filled in. Four of them get the AddressBookMaster,
 * create an access object for the caller's login string, set its PopulateFieldLabels to false and
 * make a single call on it. The last reads a static value and takes no login string. Only
 * MxException is converted into the false result. Any other exception leaves the method uncaught.
 */
using System.Collections;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// The whole key list goes to one TurnOffAlarm call, so the bool reports success or failure for
    /// the list as a whole, not per key.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessTurnOffAlarm(
            string             sLoginString,
            ArrayList          appointmentKeyList,
            out ErrorMessage   errMsg)
    {
        bool bReturn = true;
        // An out parameter must be assigned on every path, and this null is what the caller sees
        // on success.
        errMsg = null;

        try {
            AddressBookMaster abMstr = this.GetAddressBookMaster();
            AppointmentAccess appointmentAccess = abMstr.CreateAppointmentAccess( sLoginString);
            appointmentAccess.PopulateFieldLabels = false;

            appointmentAccess.TurnOffAlarm( appointmentKeyList);
        }
        catch( MxException x) {
            // The caught exception's detail and message are copied into a new ErrorMessage, which
            // is the only failure information the caller receives.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return bReturn;
    }


    [WebMethod]
    public bool ActionPlanAccessGetThisQuarterEndDate(
            string         sLoginString,
            ref string     ReturnValue,
            out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try {
            AddressBookMaster abMstr = this.GetAddressBookMaster();
            ActionPlanAccess actionPlanAccess = abMstr.CreateActionPlanAccess( sLoginString);
            actionPlanAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only after the call returns, so if it throws, the caller's
            // ref value comes back as it was passed in.
            ReturnValue = actionPlanAccess.GetThisQuarterEndDate();
        }
        catch( MxException x) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return bReturn;
    }


    [WebMethod]
    public bool DetailFieldAccessGetUdfSetupTableItemDescription(
            string         sLoginString,
            string         udfSetupTableItemKey,
            ref string     ReturnValue,
            out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try {
            AddressBookMaster abMstr = this.GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = abMstr.CreateDetailFieldAccess( sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;

            ReturnValue = detailFieldAccess.GetUdfSetupTableItemDescription( udfSetupTableItemKey);
        }
        catch( MxException x) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return bReturn;
    }


    [WebMethod]
    public bool TeamAccessGetQ1StartDate(
            string         sLoginString,
            int            fiscalYear,
            ref string     ReturnValue,
            out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try {
            AddressBookMaster abMstr = this.GetAddressBookMaster();
            TeamAccess teamAccess = abMstr.CreateTeamAccess( sLoginString);
            teamAccess.PopulateFieldLabels = false;

            // fiscalYear is passed through unchanged, with no range check here.
            ReturnValue = teamAccess.GetQ1StartDate( fiscalYear);
        }
        catch( MxException x) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return bReturn;
    }


    /// <summary>
    /// No AddressBookMaster or login string is involved; the value comes straight from a static
    /// member of MxSearchString.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateYear2DateCode(
            ref string     ReturnValue,
            out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try {
            ReturnValue = MxSearchString.DateYear2DateCode;
        }
        catch( MxException x) {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }

        return bReturn;
    }
}
