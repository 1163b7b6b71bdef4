/*
 * Exposes two web methods that share one pattern: get an AddressBookMaster, create an access
 * object from the caller's login string, turn off field-label population, and pass the fiscal
 * result back through the ref parameter. The bool result reports success, and an MxException
 * becomes an ErrorMessage, while any other exception propagates.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    #region SearchCatalogAccess

    [WebMethod]
    public bool SearchCatalogAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) 
    {
        bool bReturn = true;
	    // The out parameter must be assigned on every path, so it stays null on success.
	    errMsg = null;
	    try 
        {
            AddressBookMaster pAB = GetAddressBookMaster();
            SearchCatalogAccess pObj = pAB.CreateSearchCatalogAccess(sLoginString);
            pObj.PopulateFieldLabels = false;
            ReturnValue = pObj.GetCurrentFiscalYear();
	    } 
        catch (MxException pe) 
        {
	        // ReturnValue keeps its incoming value here, because the assignment above never ran.
	        bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = pe.ErrorDetail;
            errMsg.Message = pe.ErrorMessage;
	    }

	    return bReturn;
    }

    #endregion

    #region OptionAccess

    [WebMethod]
    public bool OptionAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) 
    {
        bool bReturn = true;
	    errMsg = null;
	    try 
        {
            AddressBookMaster pAB = GetAddressBookMaster();
            OptionAccess pObj = pAB.CreateOptionAccess(sLoginString);
            pObj.PopulateFieldLabels = false;
            // Only reached if no MxException occurred, so a failed call leaves the caller's string
            // unchanged.
            ReturnValue = pObj.GetQ1StartDate(fiscalYear);
	    } 
        catch (MxException pe) 
        {
	        bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = pe.ErrorDetail;
            errMsg.Message = pe.ErrorMessage;
	    }

	    return bReturn;
    }
	#endregion
}
