/*
 * Web methods that let remote callers run address-book operations, each reporting success as a
 * bool with errors in an out ErrorMessage. Each method gets an AddressBookMaster from
 * GetAddressBookMaster. The three methods that take a login string then create an access object
 * for that login, set its PopulateFieldLabels to false, and make a single call on it. An
 * MxException thrown anywhere in that sequence becomes a false result with its detail and message
 * copied into errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Forces Unicode mode on the address book.
    /// </summary>
    /// <param name="errMsg">Error message in case of errors</param>
    /// <returns>true if there are no errors, false if there are errors</returns>
    [WebMethod]
    public bool AddressBookMasterForceUnicodeMode(out ErrorMessage errMsg)
    {
        AddressBookMaster addressBookMaster;
        bool rtnVal = true;
        
        // An out parameter must be assigned on every path, so it is set to null first; a
        // successful call returns true with errMsg still null.
        errMsg = null;
        try
        {
            addressBookMaster = GetAddressBookMaster();
            addressBookMaster.ForceUnicodeMode();
        }
        catch (MxException mxError)
        {
            // Only MxException is caught; any other exception type leaves the method without a
            // result or an ErrorMessage.
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        // rtnVal starts true, and only the catch block sets it to false.
        return rtnVal;
    }

    [WebMethod]
    public bool OpportunityAccessEvaluateCurrentUserInSalesTeam(string sLoginString, string sSalesTeamKey, string sOpportunitySalesTeamLeaderKey, ref string sProperties, out ErrorMessage errMsg)
    {
        AddressBookMaster addressBookMaster;
        bool rtnVal = true;

        errMsg = null;
        try
        {
            addressBookMaster = GetAddressBookMaster();            
            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            // Field label population is turned off before the evaluation call, in the same way as
            // on the other access objects in this class.
            opportunityAccess.PopulateFieldLabels = false;
            // sProperties is passed by ref, so any value the evaluation assigns to it is returned
            // in the caller's own string.
            opportunityAccess.EvaluateCurrentUserInSalesTeam(sSalesTeamKey, sOpportunitySalesTeamLeaderKey, ref sProperties);            
        }
        catch (MxException mxError)
        {
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        return rtnVal;
    }

    /// <summary>
    /// Gets the first day of the last finished quarter
    /// </summary>
    /// <param name="sLoginString">email address or personal-info-key</param>
    /// <param name="ReturnValue">string value whith the result</param>
    /// <param name="errMsg">error Detail</param>
    /// <returns>returns true if there were not errors or false when there were</returns>
    [WebMethod]
    public bool MECISyncScheduleAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        AddressBookMaster addressBookMaster;
        bool rtnVal = true;

        errMsg = null;
        try
        {
            addressBookMaster = GetAddressBookMaster();            
            MECISyncScheduleAccess mECISyncSchedule = addressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            mECISyncSchedule.PopulateFieldLabels = false;
            // ReturnValue is assigned only after GetLastQuarterStartDate returns, so on an
            // MxException the caller gets back the string it passed in, unchanged.
            ReturnValue = mECISyncSchedule.GetLastQuarterStartDate();
        }
        catch (MxException mxError)
        {
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        return rtnVal;
    }

    /// <summary>
    /// Updates the document's note field.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessUpdateDocumentNote(string sLoginString, string libDocKey, string note, out ErrorMessage errMsg)
    {
        AddressBookMaster addressBookMaster;
        bool rtnVal = true;
        errMsg = null;
        try
        {
            addressBookMaster = GetAddressBookMaster();
            CompanyLibAccess compLibAccess = addressBookMaster.CreateCompanyLibAccess(sLoginString);
            compLibAccess.PopulateFieldLabels = false;
            // libDocKey and note are passed on as received; this method does no checks of its own
            // on them.
            compLibAccess.UpdateDocumentNote(libDocKey, note);
        }
        catch (MxException mxError)
        {
            rtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        return rtnVal;
    }

}
