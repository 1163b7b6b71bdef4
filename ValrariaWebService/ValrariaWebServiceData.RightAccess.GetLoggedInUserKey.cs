/*
 * Exposes four web service calls that share one pattern: fetch the AddressBookMaster, create an
 * access object for the caller's login string, turn off field-label population, then make one call
 * on that object. On success the method returns true and errMsg stays null. If an MxException is
 * thrown, it returns false and copies the exception's detail and message into a new ErrorMessage.
 * Any other exception type is not caught here.
 */
using System.Web.Services.Description;
using Valraria.Data;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool RightAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster MxAb = GetAddressBookMaster();

            RightAccess MxAccess = MxAb.CreateRightAccess(sLoginString);
            // Each method sets this flag on its new access object before making its single call.
            MxAccess.PopulateFieldLabels = false;
            {
                ReturnValue = MxAccess.GetLoggedInUserKey();
            }
        }
        catch (MxException Ex)
        {
            blnReturn = false;
            errMsg = new ErrorMessage();
            {
                errMsg.Detail = Ex.ErrorDetail;
                errMsg.Message = Ex.ErrorMessage;
            }
        }

        return blnReturn;
    }
    
    [WebMethod]
    public bool UserAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster MxAb = GetAddressBookMaster();

            UserAccess MxAccess = MxAb.CreateUserAccess(sLoginString);
            MxAccess.PopulateFieldLabels = false;
            {
                ReturnValue = MxAccess.GetLastQuarterStartDate();
            }
        }
        catch (MxException Ex)
        {
            blnReturn = false;
            errMsg = new ErrorMessage();
            {
                errMsg.Detail = Ex.ErrorDetail;
                errMsg.Message = Ex.ErrorMessage;
            }
        }

        return blnReturn;
    }
    
    [WebMethod]
    public bool ColoringRuleAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool blnReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster MxAb = GetAddressBookMaster();

            ColoringRuleAccess MxAccess = MxAb.CreateColoringRuleAccess(sLoginString);
            MxAccess.PopulateFieldLabels = false;
            {
                // This call returns nothing, so the bool result is the only sign that the culture
                // was set.
                MxAccess.SetObjectCulture(sCultureString);
            }
        }
        catch (MxException Ex)
        {
            blnReturn = false;
            errMsg = new ErrorMessage();
            {
                errMsg.Detail = Ex.ErrorDetail;
                errMsg.Message = Ex.ErrorMessage;
            }
        }

        return blnReturn;
    }
    
    [WebMethod]
    public bool TaskAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster MxAb = GetAddressBookMaster();

            TaskAccess MxAccess = MxAb.CreateTaskAccess(sLoginString);
            MxAccess.PopulateFieldLabels = false;
            {
                // fiscalYear is passed on as received; no range check is made in this method.
                ReturnValue = MxAccess.GetQ4EndDate(fiscalYear);
            }
        }
        catch (MxException Ex)
        {
            blnReturn = false;
            errMsg = new ErrorMessage();
            {
                errMsg.Detail = Ex.ErrorDetail;
                errMsg.Message = Ex.ErrorMessage;
            }
        }

        return blnReturn;
    }
}
