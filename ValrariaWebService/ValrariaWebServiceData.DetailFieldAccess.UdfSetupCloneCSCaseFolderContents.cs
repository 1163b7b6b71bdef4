/*
 * Exposes two web methods that share one pattern: get the address book master, create an access
 * object for the login string, turn off field label population, then run one operation. Success
 * returns true with errMsg left null. An MxException returns false and copies its detail and
 * message into errMsg. Any other exception is not caught here and propagates to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Quota Access

    /// <summary>
    /// Returns the end date of the third quarter of the fiscal year
    /// </summary>
    /// <param name="sLoginString">Login String</param>
    /// <param name="fiscalYear">Fiscal Year</param>
    /// <param name="ReturnValue">Date</param>
    /// <param name="errMsg">If false, erMsg will hold error information</param>
    /// <returns>Success or Fail</returns>
    [WebMethod]
    public bool QuotaAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;

        // An out parameter must be assigned before any return, so null is set first and stands for
        // success.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            QuotaAccess quota = abm.CreateQuotaAccess(sLoginString);

            quota.PopulateFieldLabels = false;

            // ReturnValue is ref, so if an MxException is thrown before this assignment completes,
            // the caller keeps the value it passed in.
            ReturnValue = quota.GetQ3EndDate(fiscalYear);
        }
        catch (MxException mxEx)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return result;
    }

    #endregion

    #region Detail Field Access

    /// <summary>
    /// Works like QuotaAccessGetQ3EndDate but returns no data, and passes both folder keys through
    /// unchanged in their given order.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneCSCaseFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        bool result = true;

        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();

            DetailFieldAccess detailField = abm.CreateDetailFieldAccess(sLoginString);

            detailField.PopulateFieldLabels = false;

            detailField.UdfSetupCloneCSCaseFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException mxEx)
        {
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return result;
    }

    #endregion
}
