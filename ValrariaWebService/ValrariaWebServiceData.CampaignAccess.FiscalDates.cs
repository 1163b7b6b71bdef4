/*
 * Six web methods read fiscal calendar values for a login string: the current fiscal month, the
 * last and next quarter start dates, and the Q1 and Q4 end dates for a given fiscal year. Each one
 * gets the address book master, creates an access object of one kind bound to the login, switches
 * off field label population on it, and only then asks it for the value. Month numbers come back
 * as int and dates as strings through the ref parameter. Failures travel back through the bool
 * result and the errMsg out parameter.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Hosting;
using System.Web.Services;
using System.Web.UI.WebControls;

/// <summary>
/// Summary description for ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Each web method follows one contract: it returns true with ReturnValue set, or false with
    /// errMsg filled from the Valraria exception. Only MxException is caught, so any other
    /// exception reaches the ASMX runtime as a SOAP fault rather than a false result.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        // The result starts as true and only the catch block turns it false, so any run that
        // reaches the end without an MxException reports success.
        bool res = true;
        // An out parameter must be assigned on every path, so errMsg is set to null up front and
        // stays null on success.
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.CampaignAccess access = ABM.CreateCampaignAccess(sLoginString);
            // Field label population is switched off before the lookup is made, because only a
            // single month number is returned here.
            access.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so if the lookup throws before this assignment
            // completes, the caller keeps the value it passed in.
            ReturnValue = access.GetCurrentFiscalMonth();
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            // The ErrorMessage object is created only on failure, which is why callers can test
            // errMsg for null.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

    [WebMethod]
    public bool TaskAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool res = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.TaskAccess access = ABM.CreateTaskAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetLastQuarterStartDate();
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

    [WebMethod]
    public bool EmailAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool res = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.EmailAccess access = ABM.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ1EndDate(fiscalYear);
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

    [WebMethod]
    public bool AddressAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool res = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.AddressAccess access = ABM.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

    [WebMethod]
    public bool DetailFieldAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool res = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess access = ABM.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ1EndDate(fiscalYear);
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

    [WebMethod]
    public bool CampaignAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool res = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster ABM = GetAddressBookMaster();
            Valraria.Data.CampaignAccess access = ABM.CreateCampaignAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetNextQuarterStartDate();
        } catch (Valraria.Data.MxException mxe) {
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return res;
    }

}
