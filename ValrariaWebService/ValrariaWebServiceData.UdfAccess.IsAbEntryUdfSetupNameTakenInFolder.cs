/*
 * Exposes four web methods that forward calls to the address book layer and report failure through
 * a status flag instead of a thrown fault. Each method starts with a true status and a null error,
 * then runs its call. If an MxException is raised, it returns false with an ErrorMessage carrying
 * the exception's detail and message; other exception types are not caught. Results come back
 * through the ref ReturnValue parameter, which keeps the caller's value when the call fails before
 * assigning it.
 */
using System.Web;
using System.Web.Services;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool UdfAccessIsAbEntryUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            UdfAccess UdfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            // Set on the access object created for this request, as in the other per-login
            // methods, before its query runs.
            UdfAccess.PopulateFieldLabels = false;
            // The answer lands in ReturnValue, while the method's own return only says whether the
            // check completed without an MxException.
            ReturnValue = UdfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException mxE)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool AddressBookMasterEmployAddressBookDBAuth(string addressBookName, string dbName, string dbServer, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            // Unlike the other methods, no login string or per-login access object is involved;
            // the three names go straight to EmployAddressBookDBAuth.
            ReturnValue = AddressBookMaster.EmployAddressBookDBAuth(addressBookName, dbName, dbServer);
        }
        catch (MxException mxE)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool OptionAccessGetSortedUsersFiltered(string sLoginString, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            OptionAccess OptionAccess = AddressBookMaster.CreateOptionAccess(sLoginString);
            OptionAccess.PopulateFieldLabels = false;
            // The sorted, filtered users pass through Users so they can be returned in the
            // ArrayList form the ref parameter takes.
            ReturnValue = Users(OptionAccess.GetSortedUsersFiltered());
        }
        catch (MxException mxE)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool UdfAccessUdfSetupCloneAbEntryFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            UdfAccess UdfAccess = AddressBookMaster.CreateUdfAccess(sLoginString);
            UdfAccess.PopulateFieldLabels = false;
            // There is no ReturnValue here, so the boolean status is the only sign the clone
            // finished without an MxException.
            UdfAccess.UdfSetupCloneAbEntryFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException mxE)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        return retVal;
    }
}
