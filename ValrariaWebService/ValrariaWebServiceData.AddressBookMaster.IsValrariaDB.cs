using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;


/**
 * @file ValrariaWebServiceData.cs
 * Implementation file for the Valraria Web Service's ValrariaWebServiceData.cs module.
 */


/**
 * @class ValrariaWebServiceData
 * @brief ASP.NET WebService for data access via the Valraria Web Service.
 */
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>Get the Q2 start date for the specified fiscal year.</summary>
    /// <param name="sLoginString">A login string.</param>
    /// <param name="fiscalYear">Specified fiscal year.</param>
    /// <param name="ReturnValue">The Q2 start date associated with the specified fiscal year.</param>
    /// <returns><include file='../_GenericErrorReturn.XML' path='Extent/Return/Data/*' /></returns>
    [WebMethod]
    public bool EntityRightsAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster pData = GetAddressBookMaster();
            Valraria.Data.EntityRightsAccess pAccess = pData.CreateEntityRightsAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            ReturnValue = pAccess.GetQ2StartDate(fiscalYear);            
        } catch (Valraria.Data.MxException ex) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }

    /// <summary>Read the corporate currency key used for display purposes.</summary>
    /// <param name="sLoginString">A login string.</param>
    /// <param name="ReturnValue">Corporate currency key.</param>
    /// <returns><include file='../_GenericErrorReturn.XML' path='Extent/Return/Data/*' /></returns>
    [WebMethod]
    public bool DetailFieldAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster pData = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess pAccess = pData.CreateDetailFieldAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            ReturnValue = pAccess.ReadCorporateCurrencyKey();            
        } catch (Valraria.Data.MxException ex) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }

    #region AddressBookMaster
    /// <summary>
    /// Checks to see if the given database connection strings refer to a valid Valraria database.
    /// </summary>
    /// <param name="dbServer">The database server name.</param>
    /// <param name="dbName">The name of the Valraria database.</param>
    /// <param name="dbUser">The database user account name.</param>
    /// <param name="dbPwd">The database password.</param>
    /// <param name="ReturnValue">Returns true if the given connection strings refer to a valid Valraria database.</param>
    /// <returns><include file='../_GenericErrorReturn.XML' path='Extent/Return/Data/*' /></returns>
    [WebMethod]
    public bool AddressBookMasterIsValrariaDB(string dbServer, string dbName, string dbUser, string dbPwd, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            ReturnValue = Valraria.Data.AddressBookMaster.IsValrariaDB(dbServer, dbName, dbUser, dbPwd);
        } catch (Valraria.Data.MxException ex) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }
    #endregion

    #region OpportunityAccess
    /// <summary>
    /// Deletes the Partner link with the specified keys.
    /// </summary>
    /// <param name="sLoginString">A login string.</param>
    /// <param name="pParentKey">Parent opportunity key.</param>
    /// <param name="sPartnerKey">Partner key.</param>
    /// <returns><include file='../_GenericErrorReturn.XML' path='Extent/Return/Data/*' /></returns>
    [WebMethod]
    public bool OpportunityAccessDeletePartnerLink(string sLoginString, string pParentKey, string sPartnerKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster pData = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess pAccess = pData.CreateOpportunityAccess(sLoginString);
            pAccess.PopulateFieldLabels = false;
            pAccess.DeletePartnerLink(pParentKey, sPartnerKey);
        } catch (Valraria.Data.MxException ex) {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }
    #endregion
}
