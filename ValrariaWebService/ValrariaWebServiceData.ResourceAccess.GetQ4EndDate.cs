/*
 * Returns the fourth-quarter end date for a fiscal year through a web method, creating resource
 * access from the login string and signalling failure by a false result with an error message.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool ResourceAccessGetQ4EndDate(
        string sLoginString, int fiscalYear, ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool rc = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ResourceAccess access = addressBookMaster.CreateResourceAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // Only MxException is caught here; ReturnValue keeps the caller's value because the
            // assignment never ran.
            rc = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return rc;
    }
}
