/*
 * Returns the fourth-quarter end date of a fiscal year from a currency-access object made for the
 * caller's login, signalling failure with a false result and an error message.
 */
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Net.Mail;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region CurrencyAccess Methods

    [WebMethod]
    public bool CurrencyAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CurrencyAccess access = abm.CreateCurrencyAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4EndDate(fiscalYear);
        }
        catch (MxException mxe)
        {
            // Only an MxException becomes a false result, and ReturnValue then keeps whatever the
            // caller passed in; any other exception propagates.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return result;
    }

    #endregion
}
