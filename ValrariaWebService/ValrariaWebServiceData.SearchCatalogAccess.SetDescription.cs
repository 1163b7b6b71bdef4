/*
 * Exposes single operations of the Valraria data layer as SOAP web methods, each returning a
 * success flag. Every method except the database listing gets the master object, asks it for an
 * access object tied to the caller's login string, turns off field-label population, makes one
 * call and copies any result into a ref parameter. Only MxException is caught: its detail and
 * message go into the out ErrorMessage and the method returns false. Any other exception leaves
 * the method uncaught. The class keeps no fields here; each call works only with its own locals.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

/// <summary>
/// Valraria Web Service Data
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// ReturnValue is ref rather than out, so when the access call throws, the assignment is
    /// skipped and the caller gets back the string it sent in, alongside a false result.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetLastQuarterStartDate(
             string sLoginString,
             ref string ReturnValue,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        // The compiler requires an out parameter to be assigned on every path, and setting it here
        // means a successful call always reports a null errMsg.
        errMsg = null;//initialize to null even for success
    
        try
        {
            AddressBookMaster MasterObj = GetAddressBookMaster();
            FavoriteListAccess ObjAccess = MasterObj.CreateFavoriteListAccess(sLoginString);
    
            //Optional parameters - initialize, but can be modified
            ObjAccess.PopulateFieldLabels = false;   
    
    
            //set output parameters
            ReturnValue=ObjAccess.GetLastQuarterStartDate();
    
        }//try
        catch(MxException e)
        {
            // Only MxException reaches here; the false flag and errMsg are the client's only
            // failure signal, since ReturnValue is left as sent.
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService FavoriteListAccess GetLastQuarterStartDate method

    /// <summary>
    /// There is no result value, so success is reported only through the bool and errMsg.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessSetDescription(
             string sLoginString,
             string sSearchCatalogKey,
             string sDescription,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        errMsg = null;//initialize to null even for success
    
        try
        {
            AddressBookMaster MasterObj = GetAddressBookMaster();
            SearchCatalogAccess ObjAccess = MasterObj.CreateSearchCatalogAccess(sLoginString);
    
            //Optional parameters - initialize, but can be modified
            ObjAccess.PopulateFieldLabels = false;   
    
            //for methods without return value
            ObjAccess.SetDescription(sSearchCatalogKey,sDescription);
    
        }//try
        catch(MxException e)
        {
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService SearchCatalogAccess SetDescription method

    /// <summary>
    /// Same pattern with an int result; on failure ReturnValue keeps the caller's value, for
    /// example 0 if the client sent 0.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetCurrentFiscalYear(
             string sLoginString,
             ref int ReturnValue,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        errMsg = null;//initialize to null even for success
    
        try
        {
            AddressBookMaster MasterObj = GetAddressBookMaster();
            MECISyncScheduleAccess ObjAccess = MasterObj.CreateMECISyncScheduleAccess(sLoginString);
    
            //Optional parameters - initialize, but can be modified
            ObjAccess.PopulateFieldLabels = false;   
    
    
            //set output parameters
            ReturnValue=ObjAccess.GetCurrentFiscalYear();
    
        }//try
        catch(MxException e)
        {
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService MECISyncScheduleAccess GetCurrentFiscalYear method

    /// <summary>
    /// Unlike the others, it takes server credentials directly and calls a static method, so no
    /// login string or access object is involved.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetDBList(
             string dbServer,
             string dbUser,
             string dbPwd,
             ref System.Collections.Specialized.StringCollection sysDBCol,
             ref System.Collections.Specialized.StringCollection userDBCol,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        errMsg = null;//initialize to null even for success
    
        try
        {
            // Both collections are ref, so whatever GetDBList leaves in them is returned to the
            // client, including on a false return.
            AddressBookMaster.GetDBList(dbServer,dbUser,dbPwd,ref sysDBCol,ref userDBCol);
    
        }//try
        catch(MxException e)
        {
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService AddressBookMaster GetDBList method

    /// <summary>
    /// fiscalYear is forwarded unchanged; no range check happens here, so any validation of it is
    /// left to the access object.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetQ1StartDate(
             string sLoginString,
             int fiscalYear,
             ref string ReturnValue,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        errMsg = null;//initialize to null even for success
    
        try
        {
            AddressBookMaster MasterObj = GetAddressBookMaster();
            ActionPlanAccess ObjAccess = MasterObj.CreateActionPlanAccess(sLoginString);
    
            //Optional parameters - initialize, but can be modified
            ObjAccess.PopulateFieldLabels = false;   
    
    
            //set output parameters
            ReturnValue=ObjAccess.GetQ1StartDate(fiscalYear);
    
        }//try
        catch(MxException e)
        {
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService ActionPlanAccess GetQ1StartDate method

    /// <summary>
    /// Follows the same pattern; the returned string comes from the GroupAccess object created for
    /// this login.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetLoggedInDbServer(
             string sLoginString,
             ref string ReturnValue,
             out
             ErrorMessage errMsg)
    {
        bool bRtv = true;
        errMsg = null;//initialize to null even for success
    
        try
        {
            AddressBookMaster MasterObj = GetAddressBookMaster();
            GroupAccess ObjAccess = MasterObj.CreateGroupAccess(sLoginString);
    
            //Optional parameters - initialize, but can be modified
            ObjAccess.PopulateFieldLabels = false;   
    
    
            //set output parameters
            ReturnValue=ObjAccess.GetLoggedInDbServer();
    
        }//try
        catch(MxException e)
        {
            bRtv = false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }//catch
    
        return bRtv;
    
    }//end method ValrariaWebService GroupAccess GetLoggedInDbServer method
}
