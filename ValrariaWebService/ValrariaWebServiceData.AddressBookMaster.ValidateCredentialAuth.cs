/*
 * Four web methods run data-layer operations and report failure through a boolean result and an
 * ErrorMessage rather than by throwing. Each one starts with success true and errMsg null, makes
 * one call, and on MxException copies the exception's detail and message into a new ErrorMessage
 * and returns false. Results reach the caller through ref parameters. Three methods build an
 * access object from the login string via GetAddressBookMaster and clear PopulateFieldLabels
 * before calling it.
 */
using Valraria.Data;
using System;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool AddressBookMasterValidateCredentialAuth(string dbName, string dbServer, ref bool isAdmin, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be set on every path, so null is assigned first and stays null on
        // success.
        errMsg = null;
        try
        {
            // isAdmin goes by ref so the data layer can set it; if this throws, ReturnValue keeps
            // the caller's value.
            ReturnValue = AddressBookMaster.ValidateCredentialAuth(dbName, dbServer, ref isAdmin);
        }
        catch (Valraria.Data.MxException exception)
        {
            // Only MxException is caught; any other exception leaves the web method unhandled.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool EmailAccessSetEmailSignatureOptions(string sLoginString, bool enableAutoSignature, bool enableForForwardReply, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.EmailAccess emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;

            // The method returns nothing, so success alone tells the caller whether the options
            // were applied.
            emailAccess.SetEmailSignatureOptions(enableAutoSignature, enableForForwardReply);
        }
        catch (Valraria.Data.MxException exception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool ArticleAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.ArticleAccess articleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;

            // If GetQ4EndDate throws, ReturnValue is not assigned and keeps whatever the caller
            // passed in.
            ReturnValue = articleAccess.GetQ4EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException exception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }
    [WebMethod]
    public bool NewsItemAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.NewsItemAccess newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            newsItemAccess.PopulateFieldLabels = false;

            ReturnValue = newsItemAccess.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException exception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        // A true result means no MxException occurred, and errMsg is then null.
        return success;
    }
}
