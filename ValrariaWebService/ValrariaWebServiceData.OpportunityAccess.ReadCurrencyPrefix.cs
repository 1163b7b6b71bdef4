/*
 * Looks up the currency prefix for a currency key through an opportunity access created from the
 * login string, and writes it to the ref parameter; an MxException becomes an ErrorMessage and a
 * false result.
 */
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using Valraria.Data;

/// <summary>
/// The methods simply wrap the access calls from Valraria.Data.dll
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    #region Web service methods
    [WebMethod]
    public bool OpportunityAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        // As an out parameter, errMsg must be set on every path, so it starts null and is filled
        // only on failure.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            OpportunityAccess oppAcc = abMaster.CreateOpportunityAccess(sLoginString);
            oppAcc.PopulateFieldLabels = false;

            ReturnValue = oppAcc.ReadCurrencyPrefix(sCurrencyKey);

        }
        catch (MxException ex)
        {
            // ReturnValue keeps its incoming value here.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }
    #endregion
}
