/*
 * Each web method wraps one call into the Valraria.Data layer. It returns true on success, or
 * returns false and fills an ErrorMessage when an MxException is thrown. The query methods get a
 * shared AddressBookMaster, build an access object from the caller's login string, turn
 * PopulateFieldLabels off and return one fiscal-year date string. The CreateNew methods build a
 * data-layer object and copy its values into the returned object.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool ResourceAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starting at true with errMsg null means a call that throws nothing reports success and
        // no error. Only MxException is caught, so any other exception propagates to the caller.
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
            // A new access object is built on every call from the login string; none is cached
            // between requests.
            ResourceAccess oResourceAccess = oAddressBookMaster.CreateResourceAccess(sLoginString);
            oResourceAccess.PopulateFieldLabels = false;
            // ReturnValue is passed by ref and assigned only here. If an MxException is thrown
            // first, the caller's original value is left unchanged.
            ReturnValue = oResourceAccess.GetQ2StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // Only the exception's ErrorDetail and ErrorMessage reach the caller, not its type or
            // stack.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    [WebMethod]
    public bool MECISyncScheduleAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
            MECISyncScheduleAccess oMECISyncScheduleAccess = oAddressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
            oMECISyncScheduleAccess.PopulateFieldLabels = false;
            // Same flow as the Q2 method, but with the MECISyncScheduleAccess object and its Q4
            // start date.
            ReturnValue = oMECISyncScheduleAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    [WebMethod]
    public bool TeamAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = this.GetAddressBookMaster();
            TeamAccess oTeamAccess = oAddressBookMaster.CreateTeamAccess(sLoginString);
            oTeamAccess.PopulateFieldLabels = false;
            // Same flow again, returning the team access object's Q1 end date.
            ReturnValue = oTeamAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    public ValrariaWebServiceData()
    {
    }
    private AddressBookMaster GetAddressBookMaster()
    {
        // Application state is shared by every request to the application. The first call creates
        // the instance, and later calls get that same object back.
        if (this.Application["AddressBookMaster"] == null)
        {
            this.Application["AddressBookMaster"] = new AddressBookMaster();
        }
        return (AddressBookMaster)this.Application["AddressBookMaster"];
    }
    [WebMethod]
    public bool CreateNewRight(out Right NewRight, out ErrorMessage errMsg)
    {
        bool success = true;
        NewRight = null;
        errMsg = null;

        try
        {
            // The freshly constructed data object supplies the initial values. Only
            // OwnerAddressBook and Key are copied into the returned Right.
            Valraria.Data.Right oRight = new Valraria.Data.Right();
            // If constructing the data object throws MxException, NewRight stays null.
            NewRight = new Right();
            NewRight.OwnerAddressBook = oRight.OwnerAddressBook;
            NewRight.Key = oRight.Key;
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    [WebMethod]
    public bool CreateNewAppMember(out AppMember NewAppMember, out ErrorMessage errMsg)
    {
        bool success = true;
        NewAppMember = null;
        errMsg = null;

        try
        {
            // Seven properties are copied, from Id through Key. Any property left out here keeps
            // the returned type's own default.
            Valraria.Data.AppMember oAppMember = new Valraria.Data.AppMember();
            NewAppMember = new AppMember();
            NewAppMember.Id = oAppMember.Id;
            NewAppMember.ColorRef = oAppMember.ColorRef;
            NewAppMember.LegendCheck = oAppMember.LegendCheck;
            NewAppMember.DisplayRsvp = oAppMember.DisplayRsvp;
            NewAppMember.DisplayName = oAppMember.DisplayName;
            NewAppMember.OwnerAddressBook = oAppMember.OwnerAddressBook;
            NewAppMember.Key = oAppMember.Key;
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
}
