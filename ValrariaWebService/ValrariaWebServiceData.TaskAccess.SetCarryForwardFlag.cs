/*
 * Exposes two web methods that each build a TaskAccess from the caller's login string, switch off
 * field-label population and run one task operation; an MxException becomes a false result plus an
 * ErrorMessage, while other exception types propagate uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool TaskAccessSetCarryForwardFlag(String sLoginString, bool carryForward, out ErrorMessage errMsg) {
        bool bOk = true;
        // The out parameter must be assigned on every path, so it starts null and stays null on
        // success.
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            TaskAccess taskAccess = ab.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;
            taskAccess.SetCarryForwardFlag(carryForward);
        }
        catch (MxException ex) {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bOk;
    }

    [WebMethod]
    public bool TaskAccessGetQ1EndDate(String sLoginString, Int32 fiscalYear, ref String ReturnValue, out ErrorMessage errMsg) {
        bool bOk = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            TaskAccess taskAccess = ab.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if GetQ1EndDate returns normally; on MxException the
            // caller's passed-in value is left unchanged.
            ReturnValue = taskAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex) {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bOk;
    }

}
