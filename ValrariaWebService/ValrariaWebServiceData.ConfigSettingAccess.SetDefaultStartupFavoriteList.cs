/*
 * Wraps single calls into the Valraria data layer as SOAP web methods, each reporting success
 * through its bool return and failure through an out ErrorMessage. Most methods fetch the
 * AddressBookMaster, create an access object from the caller's login string, switch off field
 * labels, then make one call and copy its result into a ref parameter. Only
 * Valraria.Data.MxException is converted into an ErrorMessage, and any other exception escapes to
 * the web service framework. The address book initializer and the search-string value need no
 * login, so they skip the access object step.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Schema;
using System.Xml.XPath;
using Valraria.Data;


/// <summary>
/// Exposes the WS.
/// Use this file as a starting point to create WS wrappers around the Valraria Data Access Layer classes.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    #region ConfigSettingAccess
    /// <summary>
    /// Returns true once the default startup favorite list has been stored; the three keys are
    /// passed to the data layer unchanged, so any checks on them happen there.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessSetDefaultStartupFavoriteList(String sLoginString, String userKey, String moduleName, String favListKey, out ErrorMessage errMsg)
    {
        // Starts as success, so only the catch block can turn the result into a failure.
        bool bResult = true;
        // An out parameter must be assigned on every path, and null here tells the client that no
        // error occurred.
        errMsg = null;
        try
        {
            AddressBookMaster localAddressBookMaster = this.GetAddressBookMaster();
            ConfigSettingAccess localConfigSettingAccess;
            // A new access object is created from sLoginString on every request, and nothing in
            // this method keeps it after the method returns.
            localConfigSettingAccess = localAddressBookMaster.CreateConfigSettingAccess(sLoginString);

            //Turn off field label retrieving to save cycles.
            //Field labels are Dynamic Field Label support for custom field labels defined in Admin.
            localConfigSettingAccess.PopulateFieldLabels = false;

            // This call returns nothing, so success shows only as bResult staying true.
            localConfigSettingAccess.SetDefaultStartupFavoriteList(userKey, moduleName, favListKey);
        }
        catch (Valraria.Data.MxException localMxException)
        {
            // Data-layer failures are reported in the response instead of as a SOAP fault, so
            // clients must check the bool and errMsg rather than rely on an exception.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion ConfigSettingAccess

    #region DocumentAccess
    /// <summary>
    /// ReturnValue is a ref parameter, so the client's value travels in and comes back. If the call
    /// throws before the assignment, the client gets false, its own string unchanged and a filled
    /// errMsg.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetQ2StartDate(String sLoginString, int fiscalYear, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster localAddressBookMaster = this.GetAddressBookMaster();
            DocumentAccess localDocumentAccess;
            localDocumentAccess = localAddressBookMaster.CreateDocumentAccess(sLoginString);

            //Turn off field label retrieving to save cycles.
            //Field labels are Dynamic Field Label support for custom field labels defined in Admin.
            localDocumentAccess.PopulateFieldLabels = false;

            // The date arrives as a string in whatever format the data layer produces, not as a
            // DateTime.
            ReturnValue = localDocumentAccess.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion DocumentAccess

    #region AddressBookMaster
    /// <summary>
    /// This method takes no login string and calls a static method, so it never fetches the
    /// AddressBookMaster instance. All seven arguments, including the reset user and password, are
    /// passed straight through.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterInitializeAddressBook(String dsnName, String addrBookName, String dbName, String dbServer, String resetUser, String resetPwd, bool isPartialReset, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster.InitializeAddressBook(dsnName, addrBookName, dbName, dbServer, resetUser, resetPwd, isPartialReset);
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion AddressBookMaster

    #region MxSearchString
    /// <summary>
    /// Reads a static member with no login; the catch only matters if reading it raises
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateMonth2DateCode(ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            // The value is copied as is; its contents are defined by MxSearchString.
            ReturnValue = MxSearchString.DateMonth2DateCode;
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion MxSearchString

    #region SearchCatalogAccess
    /// <summary>
    /// iRealObjectTypeOverride is passed on unchanged, and the data layer decides how it affects
    /// the search string returned.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessReadSearchStringForObjectType(String sLoginString, String sSearchCatalogKey, int iRealObjectTypeOverride, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster localAddressBookMaster = this.GetAddressBookMaster();
            SearchCatalogAccess localSearchCatalogAccess;
            localSearchCatalogAccess = localAddressBookMaster.CreateSearchCatalogAccess(sLoginString);

            //Turn off field label retrieving to save cycles.
            //Field labels are Dynamic Field Label support for custom field labels defined in Admin.
            localSearchCatalogAccess.PopulateFieldLabels = false;

            ReturnValue = localSearchCatalogAccess.ReadSearchStringForObjectType(sSearchCatalogKey, iRealObjectTypeOverride);
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion SearchCatalogAccess

    #region ConfigSettingAccess
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayCaption(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster localAddressBookMaster = this.GetAddressBookMaster();
            ConfigSettingAccess localConfigSettingAccess;
            localConfigSettingAccess = localAddressBookMaster.CreateConfigSettingAccess(sLoginString);

            //Turn off field label retrieving to save cycles.
            //Field labels are Dynamic Field Label support for custom field labels defined in Admin.
            localConfigSettingAccess.PopulateFieldLabels = false;

            // The caption is returned as a plain string, with no formatting added here.
            ReturnValue = localConfigSettingAccess.GetMyWorkDayCaption();
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion ConfigSettingAccess

    #region UserAccess
    /// <summary>
    /// Two results are kept apart: the method's return says whether the check ran, and ReturnValue
    /// holds the answer. A true return with ReturnValue false means the user is simply not a
    /// max-sync user. A false return leaves ReturnValue exactly as the client sent it.
    /// </summary>
    [WebMethod]
    public bool UserAccessIsMaxSyncUser(String sLoginString, String userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster localAddressBookMaster = this.GetAddressBookMaster();
            UserAccess localUserAccess;
            localUserAccess = localAddressBookMaster.CreateUserAccess(sLoginString);

            //Turn off field label retrieving to save cycles.
            //Field labels are Dynamic Field Label support for custom field labels defined in Admin.
            localUserAccess.PopulateFieldLabels = false;

            // userKey names the user being checked, which can differ from the user identified by
            // sLoginString.
            ReturnValue = localUserAccess.IsMaxSyncUser(userKey);
        }
        catch (Valraria.Data.MxException localMxException)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = localMxException.ErrorDetail;
            errMsg.Message = localMxException.ErrorMessage;
        }
        return bResult;
    }
    #endregion UserAccess
}
