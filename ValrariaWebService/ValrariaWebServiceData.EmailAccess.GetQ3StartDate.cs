using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the value EmailAccess.GetQ3StartDate for the given login and fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="fiscalYear">Fiscal year.</param>
    /// <param name="ReturnValue">Q3 Start Date.</param>
    /// <param name="errMsg">Error message.</param>
    /// <returns>true if call was successful, false otherwise.</returns>
    [WebMethod]
    public bool EmailAccessGetQ3StartDate(string sLoginString,
                                     int fiscalYear,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught, so the caller must read errMsg only when the
        // method returns false.
        bool retVal = true;
        // Null on success; filled only in the catch block, with the data layer's message and
        // detail.
        errMsg = null;

        // Only MxException is turned into a false return; any other exception escapes the method
        // and reaches the caller as a SOAP fault.
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            EmailAccess accEmail = ab.CreateEmailAccess(sLoginString);
            // Field labels are not populated, since the call only reads a single date value.
            accEmail.PopulateFieldLabels = false;
                        
            // Left unchanged from what the caller sent if an MxException is thrown before this
            // assignment, because the parameter is passed by ref.
            ReturnValue = accEmail.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // Failure is reported through the return value and errMsg rather than by rethrowing,
            // so every client sees the same error shape.
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
    /// <summary>
    /// Returns the value GroupAccess.GetLastQuarterStartDate.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="ReturnValue">Last Quarter Start Date.</param>
    /// <param name="errMsg">Error message.</param>
    /// <returns>true if call was successful, false otherwise.</returns>
    [WebMethod]
    public bool GroupAccessGetLastQuarterStartDate(string sLoginString,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            GroupAccess accGroup = ab.CreateGroupAccess(sLoginString);
            accGroup.PopulateFieldLabels = false;
                        
            // This call takes no fiscal year, unlike the other date methods in this service.
            ReturnValue = accGroup.GetLastQuarterStartDate();
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
    /// <summary>
    /// Returns the value ArticleAccess.GetQ2EndDate for the given login and fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="fiscalYear">Fiscal year.</param>
    /// <param name="ReturnValue">Q2 End Date.</param>
    /// <param name="errMsg">Error message.</param>
    /// <returns>true if call was successful, false otherwise.</returns>
    [WebMethod]
    public bool ArticleAccessGetQ2EndDate(string sLoginString,
                                     int fiscalYear,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            ArticleAccess accArticle = ab.CreateArticleAccess(sLoginString);
            accArticle.PopulateFieldLabels = false;
                        
            // ReturnValue keeps the caller's value when the data layer fails first.
            ReturnValue = accArticle.GetQ2EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
    /// <summary>
    /// Returns the value OpportunityAccess.GetQ3EndDate for the given login and fiscal year.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="fiscalYear">Fiscal year.</param>
    /// <param name="ReturnValue">Q3 End Date.</param>
    /// <param name="errMsg">Error message.</param>
    /// <returns>true if call was successful, false otherwise.</returns>
    [WebMethod]
    public bool OpportunityAccessGetQ3EndDate(string sLoginString,
                                     int fiscalYear,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            OpportunityAccess accOpp = ab.CreateOpportunityAccess(sLoginString);
            accOpp.PopulateFieldLabels = false;
                        
            // ReturnValue keeps the caller's value when the data layer fails first.
            ReturnValue = accOpp.GetQ3EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
    /// <summary>
    /// Returns the value AddressAccess.GetMonthName for the given login and month.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="month">FiscalYearStartMonth.</param>
    /// <param name="ReturnValue">Month Name.</param>
    /// <param name="errMsg">Error message.</param>
    /// <returns>true if call was successful, false otherwise.</returns>
    [WebMethod]
    public bool AddressAccessGetMonthName(string sLoginString,
                                     ref FiscalYearStartMonth month,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            AddressAccess accAddress = ab.CreateAddressAccess(sLoginString);
            accAddress.PopulateFieldLabels = false;

            // Copied into a local of the library's type so the result can be passed to
            // GetMonthName and then written back to the ref parameter.
            Valraria.Data.FiscalYearStartMonth fiscalYearStartMonth;
            // Assigned straight across; this compiles only if the web-service FiscalYearStartMonth
            // converts to the Valraria.Data type.
            fiscalYearStartMonth = month;
                                    
            ReturnValue = accAddress.GetMonthName(fiscalYearStartMonth);
            // Written back after the call, so if GetMonthName throws, month keeps the value the
            // caller sent.
            month = fiscalYearStartMonth;
        }
        catch (MxException ex)
        {
            retVal = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
}
