/*
 * Exposes two address-book operations as web methods that report failure through a bool result and
 * an ErrorMessage out parameter instead of a fault. Only MxException is caught and copied into
 * ErrorMessage; any other exception escapes to the web-service layer.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Web.Configuration;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool AddressBookMasterCreateAddressBookDBAuth(string addressBookName, string dbName, string dbServer, string dbCollation,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be set on every path, so null is assigned first and stays null to
        // mean success.
        errMsg = null; 

        try
        {
            // If this throws, ReturnValue keeps whatever the caller passed in, because it is a ref
            // parameter.
            ReturnValue = AddressBookMaster.CreateAddressBookDBAuth(addressBookName, dbName, dbServer, dbCollation);
        }
        catch (MxException error)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return success;
    }

    [WebMethod]
    public bool CampaignAccountAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster(); 
            // The access object is built from the caller's login string, and its flag is set
            // before GetMonthName is called.
            CampaignAccountAccess cAccess = ab.CreateCampaignAccountAccess(sLoginString);
            cAccess.PopulateFieldLabels = false;
            FiscalYearStartMonth x = month;
            ReturnValue = cAccess.GetMonthName(x);
            month = x;
        }
        catch (MxException error)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return success;
    }
}
