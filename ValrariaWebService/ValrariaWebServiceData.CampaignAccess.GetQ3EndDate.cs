/*
 * Returns, through ReturnValue, the third-quarter end date for a fiscal year from the object that
 * CreateCampaignAccess builds from the login string, signalling an MxException through a false
 * result and errMsg.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool CampaignAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        var result = true;
        errMsg = null;
        try {
            var abm = GetAddressBookMaster();
            var lcbXfer = abm.CreateCampaignAccess(sLoginString);
            lcbXfer.PopulateFieldLabels = false;
            ReturnValue = lcbXfer.GetQ3EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex) {
            // ReturnValue keeps the caller's value on this path, and any other exception leaves
            // the method uncaught.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }
}
