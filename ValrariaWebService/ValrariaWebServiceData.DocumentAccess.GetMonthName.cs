/*
 * Web service method that opens a document-access session for the given login and returns the
 * month's name through ReturnValue. It reports success as a bool, and MxException failures come
 * back as an ErrorMessage instead of being thrown.
 */
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool DocumentAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bResult = true;
        errMsg = null;
        try {
            AddressBookMaster m_pDB = GetAddressBookMaster();
            DocumentAccess m_pAccess = m_pDB.CreateDocumentAccess(sLoginString);
            m_pAccess.PopulateFieldLabels = false;

            FiscalYearStartMonth tmpmonth = month;
            ReturnValue = m_pAccess.GetMonthName(tmpmonth);
            month = tmpmonth;
        } catch (MxException mxe) {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bResult;
    }
}
