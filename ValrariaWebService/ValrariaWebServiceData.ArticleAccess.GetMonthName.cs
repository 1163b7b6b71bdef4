/*
 * Exposes five SOAP web methods, each wrapping a single call on an access object from the Valraria
 * data layer. Every method takes the same path: get the address book master, create the access
 * object for the caller's login string, turn off field-label population, make the call and copy
 * its result into the ref ReturnValue. Success is reported through the bool return value, not
 * through exceptions. An MxException is caught and turned into an ErrorMessage in errMsg, while
 * any other exception type propagates to the caller. Because ReturnValue is assigned only after
 * the call returns, a failed call leaves it holding whatever the client sent.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool ArticleAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {
        // b starts true and is cleared only in the catch, so true means the wrapped call returned
        // normally.
        bool b = true;
        // errMsg is an out parameter, so it must be assigned on every path, and null here marks
        // success.
        errMsg = null;
        try {
            AddressBookMaster c = this.GetAddressBookMaster();
            ArticleAccess articleAccess = c.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;
            // The month goes through a local copy and is written back afterwards, so the ref
            // parameter returns to the client holding whatever name holds after the call.
            FiscalYearStartMonth name = month;
            ReturnValue = articleAccess.GetMonthName(name);
            month = name;
        } catch (MxException e) {
            b = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception so the client gets them in the
            // response instead of a fault.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return b;
    }

    [WebMethod]
    public bool UdfAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b = true;
        errMsg = null;
        try {
            AddressBookMaster c = this.GetAddressBookMaster();
            UdfAccess udfAccess = c.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;
            // sCurrencyKey is passed on unchecked, so ReadCurrencyPrefix decides how a null or
            // unknown key is handled.
            ReturnValue = udfAccess.ReadCurrencyPrefix(sCurrencyKey);
        } catch (MxException e) {
            b = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return b;
    }

    [WebMethod]
    public bool DetailFieldAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b = true;
        errMsg = null;
        try {
            AddressBookMaster c = this.GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = c.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            // Apart from the login string this call takes no input, so the result depends only on
            // the access object.
            ReturnValue = detailFieldAccess.GetNextQuarterStartDate();
        } catch (MxException e) {
            b = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return b;
    }

    [WebMethod]
    public bool CampaignAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b = true;
        errMsg = null;
        try {
            AddressBookMaster c = this.GetAddressBookMaster();
            CampaignAccess campaignAccess = c.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            ReturnValue = campaignAccess.ReadCurrencyPrefix(sCurrencyKey);
        } catch (MxException e) {
            b = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return b;
    }

    [WebMethod]
    public bool UserAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool b = true;
        errMsg = null;
        try {
            AddressBookMaster c = this.GetAddressBookMaster();
            UserAccess userAccess = c.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            // ReturnValue is an int here, and it keeps the client's value if an MxException is
            // thrown.
            ReturnValue = userAccess.GetCurrentFiscalYear();
        } catch (MxException e) {
            b = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return b;
    }
}
