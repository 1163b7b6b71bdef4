/*
 * Web method returning a fiscal year's third-quarter end date as a string, turning MxException
 * failures into a false result with an error message.
 */
using System.Web;
using System.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Xml.Schema;
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CurrencyAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Other exception types are not caught and propagate.
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster dbMaster = this.GetAddressBookMaster();
            CurrencyAccess access = dbMaster.CreateCurrencyAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Assigned only on success; on failure the caller's ref value is left unchanged.
            ReturnValue = access.GetQ3EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
}
