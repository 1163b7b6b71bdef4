/*
 * Exposes a SOAP web method that returns the third-quarter start date for a given fiscal year. It
 * builds a resource access from the caller's login string and reports failure through a false
 * return and a filled error message instead of a thrown exception.
 */
#region Using Directives


using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;



using Valraria.Data;

#endregion Using Directives

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Resource Access methods

    [WebMethod()]
    public bool ResourceAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            ResourceAccess resourceAccess = abMaster.CreateResourceAccess(sLoginString);
            ((MxAccess)resourceAccess).PopulateFieldLabels = false;

            ReturnValue = ((MxAbAccess)resourceAccess).GetQ3StartDate(fiscalYear);
        }
        catch (MxException exMx)
        {
            // Only an MxException becomes a false result; other exceptions propagate, and
            // ReturnValue keeps whatever the caller passed in.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;
        }

        return result;
    }
    #endregion Resource Access methods

}
