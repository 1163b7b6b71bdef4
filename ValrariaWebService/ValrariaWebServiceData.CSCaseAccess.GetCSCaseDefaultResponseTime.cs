/*
 * Serves the default case response time as a web call: a case-access object is built from the
 * caller's login string and returns the time, filling in its unit through sUnit. An MxException
 * becomes a false result plus an ErrorMessage.
 */
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CSCaseAccessGetCSCaseDefaultResponseTime(string sLoginString, ref string sUnit, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult;

        bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster MaxDataObject = GetAddressBookMaster();

            CSCaseAccess MxCSCaseAccess = MaxDataObject.CreateCSCaseAccess(sLoginString);
            // Field label population is turned off before the query, which returns only the time
            // and unit.
            MxCSCaseAccess.PopulateFieldLabels = false;
            ReturnValue = MxCSCaseAccess.GetCSCaseDefaultResponseTime(ref sUnit);
        }
        catch (MxException mxe)
        {
            // Only MxException is caught here; other exceptions leave the method. ReturnValue
            // keeps the caller's value.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return bResult;
    }
}
