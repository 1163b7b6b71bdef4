/*
 * Exposes a web method that fetches the fourth-quarter end date for a fiscal year through a
 * login-specific company library object. It returns the date by ref and a success flag, and turns
 * library exceptions into an error message.
 */
using System;
using System.Web;
using System.Web.Services;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CompanyLibAccessGetQ4EndDate(string sLoginString, int fiscalYear, 
        ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be assigned before any return, so it stays null on success.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster ObjABMaster = this.GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess ObjCompanyLib = ObjABMaster.CreateCompanyLibAccess(sLoginString);
            ObjCompanyLib.PopulateFieldLabels = false;
            ReturnValue = ObjCompanyLib.GetQ4EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // Only MxException is caught here; any other exception reaches the caller. ReturnValue
            // keeps its incoming value if the lookup throws.
            success = false;
            ErrorMessage err = new ErrorMessage();
            err.Detail = ex.ErrorDetail;
            err.Message = ex.ErrorMessage;
            errMsg = err;

        }
        return success;
    }
}
