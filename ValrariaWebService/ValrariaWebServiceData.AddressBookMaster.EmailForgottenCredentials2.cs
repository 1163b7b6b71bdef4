/*
 * Exposes the forgotten-credentials e-mail as a web method that passes its ten strings unchanged
 * and in order to the AddressBookMaster from GetAddressBookMaster. The bool result reports
 * success, and an MxException becomes an ErrorMessage. Other exceptions escape to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Data.OleDb;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    #region Switcher

    #region AddressBookMaster

    [WebMethod()]
    public bool AddressBookMasterEmailForgottenCredentials2(
               string sContext, string sSubContext, string sAlternateRequiredCategory
               , string sAddressBookKey, string sLastName, string sLoginId, string sEmailAddress
               , string sEmailFrom, string sEmailSubject, string sEmailBody
               , out ErrorMessage errMsg)
    {

        bool bReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster dao = this.GetAddressBookMaster();
            // Nothing comes back from this call, so a true result means only that no MxException
            // was thrown.
            dao.EmailForgottenCredentials2(sContext, sSubContext, sAlternateRequiredCategory
               , sAddressBookKey, sLastName, sLoginId, sEmailAddress
               , sEmailFrom, sEmailSubject, sEmailBody);
        }
        catch (MxException ex)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturn;
    }

    #endregion

    #endregion
}
