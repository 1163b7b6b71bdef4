/*
 * Exposes web methods that each get an AddressBookMaster from GetAddressBookMaster and use it for
 * one query or action. Most of them first build an access object from the caller's login string,
 * turn off its PopulateFieldLabels, then call a single method on it. Every method reports its
 * outcome as a bool plus an ErrorMessage out parameter, and catches only MxException; any other
 * exception leaves the method uncaught. On success errMsg is null; on an MxException the method
 * returns false and ReturnValue keeps whatever the caller passed in by ref.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region Current Project Methods



    /// <summary>
    /// Returns the next quarter start date as a string from a DocumentAccess built for the login.
    /// The bool result tells the caller whether ReturnValue was replaced.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starting at true with a null error means a call that throws nothing reports success
        // without any further assignment.
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            DocumentAccess documentAccessObject = abMaster.CreateDocumentAccess(sLoginString);
            // Set before the query, in the same create-configure-call order used by every
            // access-object method here.
            documentAccessObject.PopulateFieldLabels = false;

            ReturnValue = documentAccessObject.GetNextQuarterStartDate();
        }
        catch (MxException ex)
        {
            // Only reached for MxException, and its ErrorDetail and ErrorMessage are copied into
            // errMsg. ReturnValue is assigned only after the query returns, so it stays unchanged
            // here.
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Passes the credentials and context values straight to ExternalLoginAuth with no login string
    /// or access object. The incoming sLoggedInAbEntryKey is never read, because it is handed on as
    /// an out argument and the callee writes it.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterExternalLoginAuth(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            ReturnValue = abMaster.ExternalLoginAuth(sContext, sSubContext, sAlternateRequiredCategory, sUserId, sPassword, out sLoggedInAbEntryKey);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Same pattern as the other queries, but it returns an int fiscal year from a RightAccess
    /// object instead of a string.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            RightAccess rightAccessObject = abMaster.CreateRightAccess(sLoginString);
            rightAccessObject.PopulateFieldLabels = false;

            ReturnValue = rightAccessObject.GetCurrentFiscalYear();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Returns the last quarter start date as a string from an EntityRightsAccess built for the
    /// login.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            EntityRightsAccess entityRightsAccessObject = abMaster.CreateEntityRightsAccess(sLoginString);
            entityRightsAccessObject.PopulateFieldLabels = false;

            ReturnValue = entityRightsAccessObject.GetLastQuarterStartDate();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Unlike the access-object methods, it gives the login string directly to AddressBookMaster to
    /// look up the database name.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetConnectionSqlDatabaseName(string loginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            ReturnValue = abMaster.GetConnectionSqlDatabaseName(loginString);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Returns the logged-in database server name from a QuotaAccess object.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            QuotaAccess quotaAccessObject = abMaster.CreateQuotaAccess(sLoginString);
            quotaAccessObject.PopulateFieldLabels = false;

            ReturnValue = quotaAccessObject.GetLoggedInDbServer();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    /// <summary>
    /// Has no ReturnValue, so the bool alone tells whether the delete for currencyKey finished
    /// without an MxException.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessDelete(string sLoginString, string currencyKey, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CurrencyAccess currencyAccessObject = abMaster.CreateCurrencyAccess(sLoginString);
            currencyAccessObject.PopulateFieldLabels = false;

            currencyAccessObject.Delete(currencyKey);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }



    #endregion // Current Project Methods
}
