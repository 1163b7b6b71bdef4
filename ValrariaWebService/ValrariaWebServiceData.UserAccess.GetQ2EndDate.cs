/*
 * Web method that asks a user-access object, created from the caller's login string, for the end
 * date of the second quarter of a fiscal year, and reports MxException failures through a false
 * result and errMsg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {

    [WebMethod]
    public bool UserAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            UserAccess uAccess = abMaster.CreateUserAccess(sLoginString);
            uAccess.PopulateFieldLabels = false;

            // If an exception is thrown before this assignment, ReturnValue keeps the value the
            // caller passed in.
            ReturnValue = uAccess.GetQ2EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

}
