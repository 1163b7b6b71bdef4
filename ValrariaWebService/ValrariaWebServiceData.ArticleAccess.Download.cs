/*
 * Exposes two web methods that share one pattern: each gets an address-book master, creates a
 * data-access object for the caller's login string, turns off field-label population and passes
 * the result back through the ref parameter. Success is the bool return value; a caught
 * MxException sets it false and fills an ErrorMessage, leaving ReturnValue as the caller passed
 * it.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region .. ArticleAccess ..

    [WebMethod]
    public bool ArticleAccessDownload(string sLoginString, string sKey, string sPath, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // The out parameter must be set on every path, so null here means success.
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            ArticleAccess ac;
            ac = abm.CreateArticleAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            ReturnValue = ac.Download(sKey, sPath);
        }
        catch (MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // Exceptions other than MxException are not caught and propagate to the caller.
        return retVal;
    }
    #endregion


    #region .. CampaignAccountAccess ..

    [WebMethod]
    public bool CampaignAccountAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            CampaignAccountAccess dataAccess;
            dataAccess = abm.CreateCampaignAccountAccess(sLoginString);
            dataAccess.PopulateFieldLabels = false;

            // Nothing is assigned if the call throws, so ReturnValue keeps the caller's value.
            ReturnValue = dataAccess.GetThisQuarterStartDate();
        }
        catch (MxException mxEx)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }


        return retVal;
    }
    #endregion

}
