/*
 * Exposes a web method that has a TerritoryAccess object, created for the given login, run
 * MoveDown on one territory key, and reports failure as false plus an ErrorMessage.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Data layer of Valraria Web Service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region TERRITORY ACCESS WEB METHODS

    [WebMethod]
    public bool TerritoryAccessMoveDown(string sLoginString, string sTerritoryKey,
        out ErrorMessage errMsg)
    {
        // Success is assumed up front and cleared only by the catch, so errMsg stays null whenever
        // true is returned.
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();

            TerritoryAccess prov = ab.CreateTerritoryAccess(sLoginString);
            prov.PopulateFieldLabels = false;
            prov.MoveDown(sTerritoryKey);
        }
        catch (MxException ex)
        {
            // Only MxException is turned into an ErrorMessage; any other exception propagates out
            // of the method.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bSuccess;
    }

    #endregion // TERRITORY ACCESS WEB METHODS
}
