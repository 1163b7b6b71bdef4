/*
 * Exposes five web methods that each wrap one read on a data access object and report failure
 * through a flag and an error record. Every method runs the same steps: get the AddressBookMaster,
 * create an access object from the caller's login string, set PopulateFieldLabels to false, call
 * one getter and copy its result into the ref parameter. Only MxException is caught, and it
 * becomes a false return with its message and detail copied into errMsg. Any other exception
 * leaves the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This web service provides functions that read and/or write to the database.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Passes fiscalYear straight to GetQ4StartDate, and the date comes back as a string rather
    /// than a DateTime.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool isSuccess = true;
        // errMsg is an out parameter, so it must be assigned on every path. A null value means
        // success unless the catch replaces it.
        errMsg = null;


        try
        {
            AddressBookMaster addr = GetAddressBookMaster();
            FavoriteListAccess obj = addr.CreateFavoriteListAccess(sLoginString);

            obj.PopulateFieldLabels = false;

            // ReturnValue is a ref parameter, so if anything in the try throws, the caller keeps
            // whatever value it passed in.
            ReturnValue = obj.GetQ4StartDate(fiscalYear);

        }
        catch (MxException mxException)
        {
            // Failure is reported by value, so callers must check for a false return rather than
            // wait for an exception.
            isSuccess = false;
            errMsg = new ErrorMessage
            {
                Detail = mxException.ErrorDetail,
                Message = mxException.ErrorMessage
            };
        }

        return isSuccess;

    }

    /// <summary>
    /// The method takes no period argument, and the getter is called with nothing but the access
    /// object built from the login string.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool isSuccess = true;
        errMsg = null;


        try
        {
            AddressBookMaster addr = GetAddressBookMaster();
            QuotaAccess obj = addr.CreateQuotaAccess(sLoginString);

            obj.PopulateFieldLabels = false;

            ReturnValue = obj.GetLastQuarterEndDate();

        }
        catch (MxException mxException)
        {
            isSuccess = false;
            errMsg = new ErrorMessage
            {
                Detail = mxException.ErrorDetail,
                Message = mxException.ErrorMessage
            };
        }

        return isSuccess;

    }

    /// <summary>
    /// sUserKey goes to the getter separately from the login string that built the access object.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayShowTasksAndAppointments(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {

        bool isSuccess = true;
        errMsg = null;


        try
        {
            AddressBookMaster addr = GetAddressBookMaster();
            ConfigSettingAccess obj = addr.CreateConfigSettingAccess(sLoginString);

            obj.PopulateFieldLabels = false;

            ReturnValue = obj.GetMyWorkDayShowTasksAndAppointments(sUserKey);

        }
        catch (MxException mxException)
        {
            isSuccess = false;
            errMsg = new ErrorMessage
            {
                Detail = mxException.ErrorDetail,
                Message = mxException.ErrorMessage
            };
        }

        return isSuccess;

    }

    /// <summary>
    /// Follows the same steps as FavoriteListAccessGetQ4StartDate but reads through an
    /// ActionPlanAccess object.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool isSuccess = true;
        errMsg = null;


        try
        {
            AddressBookMaster addr = GetAddressBookMaster();
            ActionPlanAccess obj = addr.CreateActionPlanAccess(sLoginString);

            obj.PopulateFieldLabels = false;

            ReturnValue = obj.GetQ4StartDate(fiscalYear);

        }
        catch (MxException mxException)
        {
            isSuccess = false;
            errMsg = new ErrorMessage
            {
                Detail = mxException.ErrorDetail,
                Message = mxException.ErrorMessage
            };
        }

        return isSuccess;

    }

    [WebMethod]
    public bool SearchCatalogAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool isSuccess = true;
        errMsg = null;


        try
        {
            AddressBookMaster addr = GetAddressBookMaster();
            SearchCatalogAccess obj = addr.CreateSearchCatalogAccess(sLoginString);

            obj.PopulateFieldLabels = false;

            ReturnValue = obj.GetLastQuarterStartDate();

        }
        catch (MxException mxException)
        {
            isSuccess = false;
            errMsg = new ErrorMessage
            {
                Detail = mxException.ErrorDetail,
                Message = mxException.ErrorMessage
            };
        }

        return isSuccess;

    }
}
