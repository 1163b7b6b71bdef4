/*
 * Exposes data-layer operations as web methods that all follow one convention: a bool result
 * reports success, the data comes back through a ref parameter, and failure details come back
 * through an out ErrorMessage. Three of the methods start from the AddressBookMaster returned by
 * GetAddressBookMaster, and the fourth reads a static value from MxSearchString. The two that take
 * a login string use it to create an access object and turn off PopulateFieldLabels before
 * querying. Only MxException is caught and turned into an ErrorMessage, and any other exception
 * leaves the method unhandled. The role-list method copies data-layer rights into the service's
 * own same-named types, choosing each copy by exact runtime type.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns the first-quarter start date for fiscalYear as a string, through an access object
    /// bound to the caller's login string.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        // Stays true unless the catch block runs, so a true result always comes with a null
        // errMsg.
        bool returnResult = true;
        // An out parameter must be assigned on every path, so it is cleared before the try, and
        // null here means success.
        errMsg = null;
        try {
            AddressBookMaster OwningAddressBook = GetAddressBookMaster();
            MECISyncScheduleAccess MxAccess = OwningAddressBook.CreateMECISyncScheduleAccess(sLoginString);
            MxAccess.PopulateFieldLabels = false;
            // If an earlier step throws, this assignment is skipped and the caller's ref value
            // comes back unchanged.
            ReturnValue = MxAccess.GetQ1StartDate(fiscalYear);
        } catch (MxException mxex) {
            // Failure is reported as false plus the exception's ErrorDetail and ErrorMessage, and
            // the other methods repeat this pattern.
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return returnResult;
    }

    /// <summary>
    /// Unlike the access-object methods, this takes no login string and passes the address book
    /// key, user id and password straight to the address book master.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterLoginValrariaAuthSetup(string sAddressBookKey, string sUserId, string sPassword, ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnResult = true;
        errMsg = null;
        try {
            AddressBookMaster OwningAddressBook = GetAddressBookMaster();
            ReturnValue = OwningAddressBook.LoginValrariaAuthSetup(sAddressBookKey, sUserId, sPassword);
        } catch (MxException mxex) {
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return returnResult;
    }

    /// <summary>
    /// Fetches the security roles for ownerKey and converts each one into a service-side Right so
    /// it can be returned from the web method.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetSecurityRoleListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg) {
        bool returnResult = true;
        errMsg = null;
        try {
            AddressBookMaster OwningAddressBook = GetAddressBookMaster();
            RightAccess MxAccess = OwningAddressBook.CreateRightAccess(sLoginString);
            MxAccess.PopulateFieldLabels = false;
            RightList valueCollection = MxAccess.GetSecurityRoleListByOwner(ownerKey);
            // The array has exactly one slot per list entry, so indexes line up with the source
            // list.
            ReturnValue = new Right[valueCollection.Count];
            for (int i = 0; i < valueCollection.Count; i++) {
                // A null source entry stays null rather than being skipped, which keeps positions
                // aligned.
                if (valueCollection[i] == null) {
                    ReturnValue[i] = null;
                } else if (valueCollection[i].GetType() == typeof(Valraria.Data.SecurityPermissions)) {
                    // The match uses exact GetType equality, so a subclass of one of these four
                    // types does not match any branch and falls through to the final one.
                    ReturnValue[i] = new SecurityPermissions();
                    ((SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)valueCollection[i]).Delete;
                    ((SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)valueCollection[i]).Modify;
                    ((SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)valueCollection[i]).Insert;
                    ((SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)valueCollection[i]).Read;
                    ((SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)valueCollection[i]).RightCode;
                    ((SecurityPermissions)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)valueCollection[i]).OwnerAddressBook;
                    ((SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)valueCollection[i]).Key;
                } else if (valueCollection[i].GetType() == typeof(Valraria.Data.SecurityPrinting)) {
                    // Printing, role and privilege rights each copy Access plus the three shared
                    // fields; only permissions carry separate Delete, Modify, Insert and Read
                    // flags.
                    ReturnValue[i] = new SecurityPrinting();
                    ((SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)valueCollection[i]).Access;
                    ((SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)valueCollection[i]).RightCode;
                    ((SecurityPrinting)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)valueCollection[i]).OwnerAddressBook;
                    ((SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)valueCollection[i]).Key;
                } else if (valueCollection[i].GetType() == typeof(Valraria.Data.SecurityRole)) {
                    ReturnValue[i] = new SecurityRole();
                    ((SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)valueCollection[i]).Access;
                    ((SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)valueCollection[i]).RightCode;
                    ((SecurityRole)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityRole)valueCollection[i]).OwnerAddressBook;
                    ((SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)valueCollection[i]).Key;
                } else if (valueCollection[i].GetType() == typeof(Valraria.Data.SecurityPrivilege)) {
                    ReturnValue[i] = new SecurityPrivilege();
                    ((SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)valueCollection[i]).Access;
                    ((SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)valueCollection[i]).RightCode;
                    ((SecurityPrivilege)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)valueCollection[i]).OwnerAddressBook;
                    ((SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)valueCollection[i]).Key;
                } else {
                    // Any other type becomes a plain Right holding only OwnerAddressBook and Key.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].OwnerAddressBook = ((Valraria.Data.Right)valueCollection[i]).OwnerAddressBook;
                    ReturnValue[i].Key = ((Valraria.Data.Right)valueCollection[i]).Key;
                }
            }
        } catch (MxException mxex) {
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return returnResult;
    }

    /// <summary>
    /// Returns MxSearchString.DateLastCalendarYearCode, which needs no login or address book.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateLastCalendarYearCode(ref string ReturnValue, out ErrorMessage errMsg) {
        bool returnResult = true;
        errMsg = null;
        try {
            ReturnValue = MxSearchString.DateLastCalendarYearCode;
        } catch (MxException mxex) {
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return returnResult;
    }
}
