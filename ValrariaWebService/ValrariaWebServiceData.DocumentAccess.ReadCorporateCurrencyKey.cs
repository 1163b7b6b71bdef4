/*
 * Reads the corporate currency key for a login string through a document-access object and hands
 * it back in the ref parameter. The bool result reports success, and an MxException becomes an
 * ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // AddressBookMaster methods
    #region DocumentAccessReadCorporateCurrencyKey
    [WebMethod]
    public bool DocumentAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // The out parameter must be assigned on every path, so it stays null on success.
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            DocumentAccess oDocAccess = oAddressBookMaster.CreateDocumentAccess(sLoginString);
            // Field label population is turned off before the read.
            oDocAccess.PopulateFieldLabels = false;
            ReturnValue = oDocAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException e)
        {
            // ReturnValue keeps its incoming value here.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bSuccess;
    }
    #endregion
}
