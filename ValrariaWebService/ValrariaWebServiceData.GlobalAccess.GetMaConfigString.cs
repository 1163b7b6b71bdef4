/*
 * Exposes library calls as web methods that each report success as a bool. Every method except
 * GlobalAccessGetMaConfigString gets the address book master, creates one access object from the
 * login string, turns off field label population and makes a single library call.
 * GlobalAccessGetMaConfigString creates a config setting access from the login string only as a
 * gate, then reads through a new GlobalAccess. In every method an MxException becomes a false
 * return with errMsg filled in. Any other exception type leaves the method uncaught.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// / Web service that enables remote access to methods implemented by the Valraria.Data.dll DBInterface API Library
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool ConfigSettingAccessGetNextQuarterStartDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        // ret_val starts true and errMsg starts null, because an out parameter must be assigned on
        // every path; only the catch block changes either one.
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            ConfigSettingAccess mx = suite.CreateConfigSettingAccess(sLoginString);
            // The flag is set before the call so that it applies to that call. Every method here
            // follows the same order: create, set the flag, then call.
            mx.PopulateFieldLabels = false;
            // ReturnValue is ref, so if the call throws before this assignment, the caller gets
            // back the string it sent in.
            ReturnValue = mx.GetNextQuarterStartDate();
        } catch (MxException ex) {
            ret_val = false;
            // A new ErrorMessage is built on each failure and holds only the two texts copied from
            // the exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool AppointmentAccessGetQ3EndDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            AppointmentAccess mx = suite.CreateAppointmentAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // fiscalYear is passed on without range checks, and the date string comes back as the
            // library formats it.
            ReturnValue = mx.GetQ3EndDate(fiscalYear);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool CampaignAccountAccessSetObjectCulture(
        string sLoginString,
        string sCultureString,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            CampaignAccountAccess mx = suite.CreateCampaignAccountAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // The access object is local and is not kept after the method returns.
            mx.SetObjectCulture(sCultureString);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool GlobalAccessGetMaConfigString(
        string sLoginString,
        string sFile,
        string sSection,
        string sKey,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            // Only a caller with a live login string reads the master configuration: the access fails otherwise.
            GetAddressBookMaster().CreateConfigSettingAccess(sLoginString);
            // GlobalAccess is created without a login string, so the only login-dependent step is
            // the discarded access object above. If that call throws an MxException, this line
            // never runs.
            GlobalAccess mx = null;
            mx = new GlobalAccess();
            // sFile, sSection and sKey go to the library unchecked. If the read throws an
            // MxException, ReturnValue keeps the caller's value.
            ReturnValue = mx.GetMaConfigString(
                sFile,
                sSection,
                sKey);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool MECISyncScheduleAccessSaveFiscalYearStartMonth(
        string sLoginString,
        ref FiscalYearStartMonth startMonth,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            MECISyncScheduleAccess mx = suite.CreateMECISyncScheduleAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // The local is never reassigned, so startMonth is written back with the same value or
            // reference it arrived with.
            FiscalYearStartMonth fiscalYearStartMonth = startMonth;
            mx.SaveFiscalYearStartMonth(fiscalYearStartMonth);
            startMonth = fiscalYearStartMonth;
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool UserAccessGetQ1StartDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            UserAccess mx = suite.CreateUserAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // The result is passed through as a string and is not parsed here.
            ReturnValue = mx.GetQ1StartDate(fiscalYear);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool NoteAccessDelete(
        string sLoginString,
        string sKey,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            NoteAccess mx = suite.CreateNoteAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // Deletion of sKey is reported as failed only if the library throws an MxException.
            // Otherwise the method returns true whatever the library did with that key.
            mx.Delete(sKey);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool GroupAccessGetLoggedInUserKey(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            GroupAccess mx = suite.CreateGroupAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // The key comes from the access object built from sLoginString, so it reflects that
            // login and not any state kept by the service.
            ReturnValue = mx.GetLoggedInUserKey();
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool TerritoryAccessAlignAbEntryList(
        string sLoginString,
        string sSearchString,
        bool bOverwriteSetByManager,
        bool bResetOnly,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            TerritoryAccess mx = suite.CreateTerritoryAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // The two bools are positional and of the same type, so swapping them still compiles
            // but changes the behaviour.
            mx.AlignAbEntryList(sSearchString, bOverwriteSetByManager, bResetOnly);
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }

    [WebMethod]
    public bool TaskAccessGetThisQuarterStartDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg) {
        bool ret_val = true;
        errMsg = null;
        try {
            AddressBookMaster suite = GetAddressBookMaster();
            TaskAccess mx = suite.CreateTaskAccess(sLoginString);
            mx.PopulateFieldLabels = false;
            // Like the other date getters, this passes the library's string through unchanged, and
            // on an MxException ReturnValue keeps the caller's value.
            ReturnValue = mx.GetThisQuarterStartDate();
        } catch (MxException ex) {
            ret_val = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            // Only ErrorDetail and ErrorMessage reach the caller. Nothing else from the exception
            // is passed on.
            errMsg.Message = ex.ErrorMessage;
        }
        return ret_val;
    }
}
