/*
 * Exposes three web methods that each return one string through a ref parameter. Each one gets the
 * address book master, builds an access object from the caller's login string, turns off field
 * label population and calls a single getter. The bool result reports success. An MxException
 * becomes an ErrorMessage in errMsg and a false return, while any other exception is not caught
 * here.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.UI;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
   public bool AppointmentAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    { 
        // Success is assumed, and only the MxException handler clears it, so errMsg stays null
        // whenever this returns true.
        bool _retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            AppointmentAccess acc = ab.CreateAppointmentAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // If the call throws, this assignment never runs and ReturnValue keeps whatever the
            // caller passed in.
            ReturnValue = acc.GetQ2EndDate(fiscalYear);
        }
        catch(MxException e)
        {
            _retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return _retVal;
    }

	[WebMethod]
    public bool TaskAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    { 
        bool _retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            TaskAccess acc = ab.CreateTaskAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            // Unlike the fiscal-year lookup above, this getter takes no period argument.
            ReturnValue = acc.GetNextQuarterStartDate();
        }
        catch(MxException e)
        {
            _retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return _retVal;
    }

    [WebMethod]
    public bool ConfigSettingAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    { 
        bool _retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ConfigSettingAccess acc = ab.CreateConfigSettingAccess(sLoginString);
            acc.PopulateFieldLabels = false;
            ReturnValue = acc.GetLoggedInDbServer();
        }
        catch(MxException e)
        {
            _retVal = false;
            // Only the exception's detail and message reach the caller; no stack trace or inner
            // exception is passed back.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return _retVal;
    }
}
