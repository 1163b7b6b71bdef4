/*
 * Each web method wraps one fiscal-calendar call: reading the current fiscal year, a year's Q2 end
 * date or the next quarter's start date, or saving the fiscal-year start month. Each returns true
 * on success. An MxException is caught and its detail and message copied into errMsg, with false
 * returned; other exceptions are not caught here. The MxAbAccess calls build their object
 * directly, while the other two get theirs from GetAddressBookMaster using the caller's login
 * string.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool MxAbAccessGetCurrentFiscalYear(ref int ReturnValue,out ErrorMessage errMsg)
    {
        bool blnRet = true;
        // The out parameter must be set on every path; null means no error and is replaced only in
        // the catch block.
        errMsg=null;
        
        try
        {
            MxAbAccess mxAccess =null;
            mxAccess = new MxAbAccess();
            mxAccess.PopulateFieldLabels = false;
            // ReturnValue is ref, so if GetCurrentFiscalYear throws an MxException the caller's
            // incoming value is left unchanged.
            ReturnValue = mxAccess.GetCurrentFiscalYear();
        }            
        catch (MxException mxex)
        {
            blnRet =false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mxex.ErrorDetail;
            errMsg.Message=mxex.ErrorMessage; 
        }
        return blnRet;
    }
    
    [WebMethod]
    public bool MxAbAccessGetQ2EndDate(int fiscalYear,ref string ReturnValue,out ErrorMessage errMsg)
    {
        bool blnRet = true;
        errMsg=null;
        
        try
        {
            MxAbAccess mxAccess =null;
            mxAccess = new MxAbAccess();
            mxAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchecked, and the end date comes back as a string
            // rather than a DateTime.
            ReturnValue = mxAccess.GetQ2EndDate(fiscalYear);
        }            
        catch (MxException mxex)
        {
            blnRet =false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mxex.ErrorDetail;
            errMsg.Message=mxex.ErrorMessage; 
        }
        return blnRet;
    }
    
    [WebMethod]
    public bool RightAccessSaveFiscalYearStartMonth(string sLoginString,ref FiscalYearStartMonth startMonth,out ErrorMessage errMsg)
    {
        bool blnRet = true;
        errMsg=null;
        
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // The access object is tied to the caller's login string through the shared address
            // book master.
            RightAccess ra =  abm.CreateRightAccess(sLoginString);
            ra.PopulateFieldLabels = false;   
            FiscalYearStartMonth m = startMonth; 
            ra.SaveFiscalYearStartMonth(m);
            // If the save throws an MxException, this write-back is skipped, so startMonth keeps
            // the value the caller sent.
            startMonth = m;
        }            
        catch (MxException mxex)
        {
            blnRet =false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mxex.ErrorDetail;
            errMsg.Message=mxex.ErrorMessage; 
        }
        return blnRet;
    }
    
    [WebMethod]
    public bool CompanyLibAccessGetNextQuarterStartDate(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
    {
        bool blnRet = true;
        errMsg=null;
        
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CompanyLibAccess cla =  abm.CreateCompanyLibAccess(sLoginString);
            cla.PopulateFieldLabels = false;
            ReturnValue = cla.GetNextQuarterStartDate();
        }            
        catch (MxException mxex)
        {
            blnRet =false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mxex.ErrorDetail;
            errMsg.Message=mxex.ErrorMessage; 
        }
        return blnRet;
    }
}
