/*
 * Exposes a web method that fetches the fourth-quarter start date for a fiscal year as a string,
 * reporting an MxException through a false return and a filled ErrorMessage rather than a fault.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Data Access Web Service for Valraria
/// </summary>
public partial class ValrariaWebServiceData : WebService {

    #region CustomizationAccess Methods

    [WebMethod]
    public bool CustomizationAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster mx = GetAddressBookMaster();
            CustomizationAccess dataObj = mx.CreateCustomizationAccess(sLoginString);
            dataObj.PopulateFieldLabels = false;
            // ReturnValue is only assigned on success, so after an MxException it still holds
            // whatever the caller passed in.
            ReturnValue = dataObj.GetQ4StartDate(fiscalYear);

        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return success;
    }
    #endregion
}
