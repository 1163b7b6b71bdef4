/*
 * Exposes several access-object calls as web methods that share one pattern. Each method gets an
 * AddressBookMaster, builds a per-login access object from sLoginString, sets PopulateFieldLabels
 * to false, makes a single call and hands the result back through the ref parameter. An
 * MxException is turned into an ErrorMessage and a false return. Any other exception type is not
 * caught and leaves the method.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {


    /// <summary>
    /// Returns the friendly name that UserAccess gives for userKey. The key is passed through
    /// unchanged.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUsersFriendlyNameByKey(string sLoginString, string userKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler sets it to false.
        bool success = true;
        // An out parameter must be assigned on every path, so the success path reports null here.
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();
            // The access object is created anew on each request from the login string, so no state
            // is kept between calls.
            UserAccess axUserAccess = ABMaster.CreateUserAccess(sLoginString);
            axUserAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so if the call throws, the caller keeps whatever
            // value it sent in.
            ReturnValue = axUserAccess.GetUsersFriendlyNameByKey(userKey);
        } 
        catch(MxException originalException)
        {
            success = false;
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are copied, so any other data on the exception is
            // dropped.
            errMsg.Detail = originalException.ErrorDetail;
            errMsg.Message = originalException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reports, as a bool, whether the case assigned-to value can be modified for this login.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetCSCaseAssignedToModifiable(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            //create required object
            CSCaseAccess axCSCaseAccess = ABMaster.CreateCSCaseAccess(sLoginString);
            axCSCaseAccess.PopulateFieldLabels = false;
            ReturnValue = axCSCaseAccess.GetCSCaseAssignedToModifiable();
        }
        catch (MxException originalException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = originalException.ErrorDetail;
            errMsg.Message = originalException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the database server string that UserAccess reports for the logged-in session.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            //create required object
            UserAccess axUserAccess = ABMaster.CreateUserAccess(sLoginString);
            axUserAccess.PopulateFieldLabels = false;
            ReturnValue = axUserAccess.GetLoggedInDbServer();
        }
        catch (MxException originalException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = originalException.ErrorDetail;
            errMsg.Message = originalException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Passes fiscalYear through unchanged and returns the Q1 start date in the string form
    /// ArticleAccess produces.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            //create required object
            ArticleAccess axArticleAccess = ABMaster.CreateArticleAccess(sLoginString);
            axArticleAccess.PopulateFieldLabels = false;
            ReturnValue = axArticleAccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException originalException)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = originalException.ErrorDetail;
            errMsg.Message = originalException.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Copies the assign-status option list into plain Option objects so they can be returned from
    /// the web method.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadStatusOptionListForAssign(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            //create required object
            CSCaseAccess axCSCaseAccess = ABMaster.CreateCSCaseAccess(sLoginString);
            axCSCaseAccess.PopulateFieldLabels = false;
            OptionList axOptionList = axCSCaseAccess.ReadStatusOptionListForAssign();
            // The array is sized to the list's Count, so an empty list gives a zero-length array
            // rather than null. ReturnValue is replaced here, before any element is filled in, so
            // an MxException raised during the copy leaves the caller with this partly filled
            // array.
            ReturnValue = new Option[axOptionList.Count];
            {
                // Each source option becomes a new Option with its ten properties copied one by
                // one. For example, a Count of 3 fills indexes 0 to 2.
                for (int i = 0; i < axOptionList.Count; i++)
                {
                    ReturnValue[i] = new Option();
                    ReturnValue[i].Tag = axOptionList[i].Tag;
                    ReturnValue[i].Default = axOptionList[i].Default;
                    ReturnValue[i].Inactive = axOptionList[i].Inactive;
                    ReturnValue[i].AlternateSortValue = axOptionList[i].AlternateSortValue;
                    ReturnValue[i].FieldValue = axOptionList[i].FieldValue;
                    ReturnValue[i].DisplayValue = axOptionList[i].DisplayValue;
                    ReturnValue[i].InternalOptionListId = axOptionList[i].InternalOptionListId;
                    ReturnValue[i].OptionListId = axOptionList[i].OptionListId;
                    ReturnValue[i].OwnerAddressBook = axOptionList[i].OwnerAddressBook;
                    ReturnValue[i].Key = axOptionList[i].Key;
                }
            }
        }
        catch (MxException originalException)
        {
            // Ends with the same error mapping as the other methods, so callers check the bool
            // first and read errMsg only when it is false.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = originalException.ErrorDetail;
            errMsg.Message = originalException.ErrorMessage;
        }
        return success;
    }
}
