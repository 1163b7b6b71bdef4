/*
 * Returns the last quarter end date for the campaign access built from the caller's login string
 * through the ref parameter, or reports failure as false plus an error message.
 */
using System.Net.Mail;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    #region Campaign Access

    [WebMethod]
    public bool CampaignAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;

            ReturnValue = campaignAccess.GetLastQuarterEndDate();
        }
        catch (MxException e)
        {
            // Only MxException becomes a false result; ReturnValue then keeps its incoming value,
            // and other exceptions propagate.
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return returnStatus;
    }
    #endregion
}
