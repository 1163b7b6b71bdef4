/*
 * Returns the next quarter end date for the caller named by a login string, as a web method that
 * reports success as a Boolean and the date through the ref parameter. It gets the address book
 * master, creates a resource access object for the login, and turns any MxException into an
 * ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Gets the next quarter end date.
    /// </summary>
    /// <param name="sLoginString">The login string.</param>
    /// <param name="ReturnValue">The return value.</param>
    /// <param name="errMsg">The error MSG.</param>
    /// <returns></returns>
    [WebMethod]
    public Boolean ResourceAccessGetNextQuarterEndDate(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bRetVal = true;
        // The out parameter must be assigned on every path, so null here marks a call without
        // error.
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            ResourceAccess resAccess = abMaster.CreateResourceAccess(sLoginString);
            resAccess.PopulateFieldLabels = false;

            ReturnValue = resAccess.GetNextQuarterEndDate();
        }
        catch (MxException mxe)
        {
            // On MxException, ReturnValue keeps its incoming value. Other exception types are not
            // caught and propagate.
            bRetVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }

        return bRetVal;
    }
}
