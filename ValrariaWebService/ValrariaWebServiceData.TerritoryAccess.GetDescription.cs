/*
 * Exposes Valraria.Data operations as SOAP web methods on the partial ValrariaWebServiceData
 * class, each a thin wrapper around one access object. Every method gets the AddressBookMaster
 * from GetAddressBookMaster, creates the matching access object from the caller's login string,
 * turns off field-label population, then makes one call. Results come back through ref parameters
 * and the bool return. An MxException becomes an ErrorMessage and a false return, while any other
 * exception leaves the method. RightAccessUpdate also converts between the service's Right types
 * and their Valraria.Data versions, in both directions.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the territory description in ReturnValue. If the lookup throws, ReturnValue keeps
    /// whatever the caller sent, because the assignment never runs.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetDescription(string sLoginString, string territoryKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only by the MxException handler, so an MxException-free
        // run reports success.
        bool bSucceeded = true;
        // An out parameter must be assigned on every path, and callers can treat a null errMsg as
        // success.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            TerritoryAccess territoryaccess = abm.CreateTerritoryAccess(sLoginString);
            // Label population is switched off in every method here, since only the call's result
            // crosses the service boundary.
            territoryaccess.PopulateFieldLabels = false;
            ReturnValue = territoryaccess.GetDescription(territoryKey);
        }
        catch (MxException ex)
        {
            // Only MxException is translated. Any other exception type is not caught here and
            // leaves the method without setting the bool result.
            bSucceeded = false;
            errMsg = new ErrorMessage();
            // Copies the exception's detail and message into the serializable ErrorMessage that
            // the SOAP client receives.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
    /// <summary>
    /// Converts the service's Right into the matching Valraria.Data type, updates it for ownerKey,
    /// then writes the stored values back into right.
    /// </summary>
    [WebMethod]
    public bool RightAccessUpdate(string sLoginString, string ownerKey, ref Right right, out ErrorMessage errMsg)
    {
        // Each branch below builds a Valraria.Data object whose type matches right exactly, which
        // the copy-back after Update relies on.
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            RightAccess rightaccess = abm.CreateRightAccess(sLoginString);
            rightaccess.PopulateFieldLabels = false;
            Valraria.Data.Right mxRight;
            // The exact GetType comparison means a subclass of SecurityPermissions does not match
            // here and falls to the generic Right branch. right must be non-null, since GetType on
            // null throws a NullReferenceException that the MxException handler does not catch.
            if (right.GetType() == typeof(SecurityPermissions))
            {
                mxRight = new Valraria.Data.SecurityPermissions();
                // A key is applied through ResetKey only when it is non-null and non-empty; for
                // example, Key "" leaves mxRight with its default key.
                if (((SecurityPermissions)right).Key != null && ((SecurityPermissions)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPermissions)mxRight).ResetKey(((SecurityPermissions)right).Key);
                ((Valraria.Data.SecurityPermissions)mxRight).Delete = ((SecurityPermissions)right).Delete;
                ((Valraria.Data.SecurityPermissions)mxRight).Modify = ((SecurityPermissions)right).Modify;
                ((Valraria.Data.SecurityPermissions)mxRight).Insert = ((SecurityPermissions)right).Insert;
                ((Valraria.Data.SecurityPermissions)mxRight).Read = ((SecurityPermissions)right).Read;
                ((Valraria.Data.SecurityPermissions)mxRight).RightCode = ((SecurityPermissions)right).RightCode;
                // A null OwnerAddressBook is skipped, so mxRight keeps its own default value
                // instead of being set to null.
                if (((SecurityPermissions)right).OwnerAddressBook != null)
                    ((Valraria.Data.SecurityPermissions)mxRight).OwnerAddressBook = ((SecurityPermissions)right).OwnerAddressBook;
            }
            else if (right.GetType() == typeof(SecurityPrinting))
            {
                // Printing, role and privilege rights carry a single Access value instead of the
                // four separate permission flags.
                mxRight = new Valraria.Data.SecurityPrinting();
                if (((SecurityPrinting)right).Key != null && ((SecurityPrinting)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPrinting)mxRight).ResetKey(((SecurityPrinting)right).Key);
                ((Valraria.Data.SecurityPrinting)mxRight).Access = ((SecurityPrinting)right).Access;
                ((Valraria.Data.SecurityPrinting)mxRight).RightCode = ((SecurityPrinting)right).RightCode;
                if (((SecurityPrinting)right).OwnerAddressBook != null)
                    ((Valraria.Data.SecurityPrinting)mxRight).OwnerAddressBook = ((SecurityPrinting)right).OwnerAddressBook;
            }
            else if (right.GetType() == typeof(SecurityRole))
            {
                mxRight = new Valraria.Data.SecurityRole();
                if (((SecurityRole)right).Key != null && ((SecurityRole)right).Key.Length > 0)
                    ((Valraria.Data.SecurityRole)mxRight).ResetKey(((SecurityRole)right).Key);
                ((Valraria.Data.SecurityRole)mxRight).Access = ((SecurityRole)right).Access;
                ((Valraria.Data.SecurityRole)mxRight).RightCode = ((SecurityRole)right).RightCode;
                if (((SecurityRole)right).OwnerAddressBook != null)
                    ((Valraria.Data.SecurityRole)mxRight).OwnerAddressBook = ((SecurityRole)right).OwnerAddressBook;
            }
            else if (right.GetType() == typeof(SecurityPrivilege))
            {
                mxRight = new Valraria.Data.SecurityPrivilege();
                if (((SecurityPrivilege)right).Key != null && ((SecurityPrivilege)right).Key.Length > 0)
                    ((Valraria.Data.SecurityPrivilege)mxRight).ResetKey(((SecurityPrivilege)right).Key);
                ((Valraria.Data.SecurityPrivilege)mxRight).Access = ((SecurityPrivilege)right).Access;
                ((Valraria.Data.SecurityPrivilege)mxRight).RightCode = ((SecurityPrivilege)right).RightCode;
                if (((SecurityPrivilege)right).OwnerAddressBook != null)
                    ((Valraria.Data.SecurityPrivilege)mxRight).OwnerAddressBook = ((SecurityPrivilege)right).OwnerAddressBook;
            }
            else
            {
                // The fallback copies only the key and owner, because the base Right has no access
                // fields.
                mxRight = new Valraria.Data.Right();
                if (right.Key != null && right.Key.Length > 0)
                    mxRight.ResetKey(right.Key);
                if (right.OwnerAddressBook != null)
                    mxRight.OwnerAddressBook = right.OwnerAddressBook;
            }
            // Nothing in right has been changed before this call, so if Update throws, the
            // caller's object is left as it was sent.
            rightaccess.Update(ownerKey, mxRight);
            // mxRight was created to match right's exact type, so the cast of right in each branch
            // below is valid, for example a SecurityRole in gives a Valraria.Data.SecurityRole
            // here. Every field, including Key and OwnerAddressBook, is copied back
            // unconditionally, so the caller sees exactly what Update left on mxRight.
            if (mxRight.GetType() == typeof(Valraria.Data.SecurityPermissions))
            {
                ((SecurityPermissions)right).Delete = ((Valraria.Data.SecurityPermissions)mxRight).Delete;
                ((SecurityPermissions)right).Modify = ((Valraria.Data.SecurityPermissions)mxRight).Modify;
                ((SecurityPermissions)right).Insert = ((Valraria.Data.SecurityPermissions)mxRight).Insert;
                ((SecurityPermissions)right).Read = ((Valraria.Data.SecurityPermissions)mxRight).Read;
                ((SecurityPermissions)right).RightCode = ((Valraria.Data.SecurityPermissions)mxRight).RightCode;
                ((SecurityPermissions)right).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)mxRight).OwnerAddressBook;
                ((SecurityPermissions)right).Key = ((Valraria.Data.SecurityPermissions)mxRight).Key;
            }
            else if (mxRight.GetType() == typeof(Valraria.Data.SecurityPrinting))
            {
                ((SecurityPrinting)right).Access = ((Valraria.Data.SecurityPrinting)mxRight).Access;
                ((SecurityPrinting)right).RightCode = ((Valraria.Data.SecurityPrinting)mxRight).RightCode;
                ((SecurityPrinting)right).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)mxRight).OwnerAddressBook;
                ((SecurityPrinting)right).Key = ((Valraria.Data.SecurityPrinting)mxRight).Key;
            }
            else if (mxRight.GetType() == typeof(Valraria.Data.SecurityRole))
            {
                ((SecurityRole)right).Access = ((Valraria.Data.SecurityRole)mxRight).Access;
                ((SecurityRole)right).RightCode = ((Valraria.Data.SecurityRole)mxRight).RightCode;
                ((SecurityRole)right).OwnerAddressBook = ((Valraria.Data.SecurityRole)mxRight).OwnerAddressBook;
                ((SecurityRole)right).Key = ((Valraria.Data.SecurityRole)mxRight).Key;
            }
            else if (mxRight.GetType() == typeof(Valraria.Data.SecurityPrivilege))
            {
                ((SecurityPrivilege)right).Access = ((Valraria.Data.SecurityPrivilege)mxRight).Access;
                ((SecurityPrivilege)right).RightCode = ((Valraria.Data.SecurityPrivilege)mxRight).RightCode;
                ((SecurityPrivilege)right).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)mxRight).OwnerAddressBook;
                ((SecurityPrivilege)right).Key = ((Valraria.Data.SecurityPrivilege)mxRight).Key;
            }
            else
            {
                // Base rights return only owner and key, mirroring the two fields sent in.
                right.OwnerAddressBook = mxRight.OwnerAddressBook;
                right.Key = mxRight.Key;
            }
        }
        catch (MxException ex)
        {
            // Same MxException-to-ErrorMessage translation as the other methods. right may still
            // hold its caller-supplied values, since the copy-back was skipped.
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
    /// <summary>
    /// Takes no input besides the login string and returns the next quarter-end date as a string in
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ConfigSettingAccess configsettingaccess = abm.CreateConfigSettingAccess(sLoginString);
            configsettingaccess.PopulateFieldLabels = false;
            // The date is passed through as the string that ConfigSettingAccess returns, with no
            // parsing or formatting here.
            ReturnValue = configsettingaccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
    /// <summary>
    /// This is a setter only: success is reported purely through the bool and errMsg, with no value
    /// returned.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessSetLoggingTimeZoneDisplay(string sLoginString, string value, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AppointmentAccess appointmentaccess = abm.CreateAppointmentAccess(sLoginString);
            appointmentaccess.PopulateFieldLabels = false;
            // The property is set on an access object created for this call alone, so it is not
            // kept on any object once the method returns.
            appointmentaccess.LoggingTimeZoneDisplay = value;
        }
        catch (MxException ex)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
    /// <summary>
    /// fiscalYear is forwarded unchanged, and the Q3 start date comes back as a string in
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess groupaccess = abm.CreateGroupAccess(sLoginString);
            groupaccess.PopulateFieldLabels = false;
            ReturnValue = groupaccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
    /// <summary>
    /// Moves the item identified by currentItemKey under the folder identified by parentFolderKey,
    /// and reports only success or failure.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessMove(string sLoginString, string currentItemKey, string parentFolderKey, out ErrorMessage errMsg)
    {
        bool bSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CompanyLibAccess companylibaccess = abm.CreateCompanyLibAccess(sLoginString);
            companylibaccess.PopulateFieldLabels = false;
            // Both keys are forwarded as given, without checks for null or empty values here, so
            // CompanyLibAccess decides how bad keys are handled.
            companylibaccess.Move(currentItemKey, parentFolderKey);
        }
        catch (MxException ex)
        {
            bSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSucceeded;
    }
}
