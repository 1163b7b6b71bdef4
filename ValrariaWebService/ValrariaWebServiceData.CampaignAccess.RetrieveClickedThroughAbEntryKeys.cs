/*
 * Exposes two web methods that each build a login-scoped accessor from the address book master,
 * make one query and hand its result back through the ref parameter. Both turn off field label
 * population before querying. An MxException is turned into an ErrorMessage out value and a false
 * return; on success errMsg stays null and true is returned.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool CampaignAccessRetrieveClickedThroughAbEntryKeys(string sLoginString, string autoCampaignKey, string actKey, string[] landingUrls, ref string[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        // An out parameter must be assigned on every path, so null here marks "no error" unless
        // the catch replaces it.
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            CampaignAccess maxObject = ab.CreateCampaignAccess(sLoginString);
            maxObject.PopulateFieldLabels = false;
            ReturnValue = maxObject.RetrieveClickedThroughAbEntryKeys(autoCampaignKey, actKey, landingUrls);
        } catch (MxException e) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return success;
    }

    [WebMethod]
    public bool UdfAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster ab = GetAddressBookMaster();
            UdfAccess maxObject = ab.CreateUdfAccess(sLoginString);
            maxObject.PopulateFieldLabels = false;
            // If an exception occurs before this assignment, ReturnValue keeps the value the
            // caller passed in.
            ReturnValue = maxObject.GetCurrentFiscalYear();
        } catch (MxException e) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return success;
    }

}
