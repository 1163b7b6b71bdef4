/*
 * Exposes three SOAP web methods on a partial web service class, and all three follow the same
 * pattern. Each one gets the AddressBookMaster and creates an access object from the caller's
 * login string. It then turns off field label population and runs a single query, writing the
 * result into the ref parameter. An MxException is turned into an ErrorMessage out parameter and a
 * false return value. The rights method also copies each Valraria.Data right into the unqualified
 * Right type that the web method returns.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the Q3 end date for the given fiscal year as a string. ReturnValue is written only
    /// when GetQ3EndDate completes, so on an MxException the caller's value is left as it was.
    /// Exceptions of any other type are not caught here and pass out of the method.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only by the catch block, so a normal return always
        // reports success with errMsg still null.
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            EmailAccess emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;
            ReturnValue = emailAccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            // The error text comes only from the exception's ErrorDetail and ErrorMessage, and
            // nothing is logged here.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        
        return requestSucceeded;
    }
    /// <summary>
    /// Returns the printing rights for the owner key as an array of Right. Each entry's fields are
    /// copied by hand into a new object that matches its concrete type.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetSecurityPrintingListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            RightAccess rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;
            RightList returnList = rightAccess.GetSecurityPrintingListByOwner(ownerKey);
            // The array has the same length as the list, so index n lines up with list entry n. An
            // empty list gives a zero-length array.
            ReturnValue = new Right[returnList.Count];
            for (int n = 0; n < returnList.Count; n++)
            {
                // A null entry stays null at the same index rather than being removed, which keeps
                // positions aligned.
                if (returnList[n] == null) { ReturnValue[n] = null; }
                else if (returnList[n].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // SecurityPermissions is the only type with separate Delete, Modify, Insert
                    // and Read flags. The other three types carry a single Access value instead.
                    ReturnValue[n] = new SecurityPermissions();
                    ((SecurityPermissions)ReturnValue[n]).Delete = ((Valraria.Data.SecurityPermissions)returnList[n]).Delete;
                    ((SecurityPermissions)ReturnValue[n]).Modify = ((Valraria.Data.SecurityPermissions)returnList[n]).Modify;
                    ((SecurityPermissions)ReturnValue[n]).Insert = ((Valraria.Data.SecurityPermissions)returnList[n]).Insert;
                    ((SecurityPermissions)ReturnValue[n]).Read = ((Valraria.Data.SecurityPermissions)returnList[n]).Read;
                    ((SecurityPermissions)ReturnValue[n]).RightCode = ((Valraria.Data.SecurityPermissions)returnList[n]).RightCode;
                    ((SecurityPermissions)ReturnValue[n]).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)returnList[n]).OwnerAddressBook;
                    ((SecurityPermissions)ReturnValue[n]).Key = ((Valraria.Data.SecurityPermissions)returnList[n]).Key;
                }
                else if (returnList[n].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    ReturnValue[n] = new SecurityPrinting();
                    ((SecurityPrinting)ReturnValue[n]).Access = ((Valraria.Data.SecurityPrinting)returnList[n]).Access;
                    ((SecurityPrinting)ReturnValue[n]).RightCode = ((Valraria.Data.SecurityPrinting)returnList[n]).RightCode;
                    ((SecurityPrinting)ReturnValue[n]).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)returnList[n]).OwnerAddressBook;
                    ((SecurityPrinting)ReturnValue[n]).Key = ((Valraria.Data.SecurityPrinting)returnList[n]).Key;
                }
                else if (returnList[n].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[n] = new SecurityRole();
                    ((SecurityRole)ReturnValue[n]).Access = ((Valraria.Data.SecurityRole)returnList[n]).Access;
                    ((SecurityRole)ReturnValue[n]).RightCode = ((Valraria.Data.SecurityRole)returnList[n]).RightCode;
                    ((SecurityRole)ReturnValue[n]).OwnerAddressBook = ((Valraria.Data.SecurityRole)returnList[n]).OwnerAddressBook;
                    ((SecurityRole)ReturnValue[n]).Key = ((Valraria.Data.SecurityRole)returnList[n]).Key;
                }
                else if (returnList[n].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[n] = new SecurityPrivilege();
                    ((SecurityPrivilege)ReturnValue[n]).Access = ((Valraria.Data.SecurityPrivilege)returnList[n]).Access;
                    ((SecurityPrivilege)ReturnValue[n]).RightCode = ((Valraria.Data.SecurityPrivilege)returnList[n]).RightCode;
                    ((SecurityPrivilege)ReturnValue[n]).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)returnList[n]).OwnerAddressBook;
                    ((SecurityPrivilege)ReturnValue[n]).Key = ((Valraria.Data.SecurityPrivilege)returnList[n]).Key;
                }
                else
                {
                    // Any other runtime type becomes a plain Right with only OwnerAddressBook and
                    // Key copied, so its other fields are dropped.
                    ReturnValue[n] = new Right();
                    ReturnValue[n].OwnerAddressBook = returnList[n].OwnerAddressBook;
                    ReturnValue[n].Key = returnList[n].Key;
                }
            }
        }
        catch (MxException mxException)
        {
            // If the exception is raised after the array is assigned, ReturnValue may already hold
            // a partly filled array.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        
        return requestSucceeded;
    }
    /// <summary>
    /// Returns the Q2 start date for the fiscal year through ConfigSettingAccess. It reports errors
    /// the same way as the other two methods.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess configSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;
            // The result is a string as GetQ2StartDate returns it, and no date parsing or
            // formatting is done here.
            ReturnValue = configSettingAccess.GetQ2StartDate(fiscalYear);
        }
        catch (MxException mxException)
        {
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        
        return requestSucceeded;
    }
}
