/*
 * Exposes data-layer operations as SOAP web methods, each a thin wrapper with the same shape: get
 * the address book master, create a typed access object from the caller's login string, switch off
 * field label population, make one data call, and copy the result into the service's own types
 * through the ref ReturnValue parameter. On success a method returns true and errMsg stays null.
 * An MxException becomes a false return plus an ErrorMessage carrying the exception's detail and
 * message. Any other exception is not caught here and leaves the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Summary description for ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region ActionPlanAccess
    /// <summary>
    /// Fills ReturnValue with the string from the action plan access object; because ReturnValue is
    /// ref, an MxException thrown by the data call leaves it holding whatever value the caller
    /// sent.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
            // Starts as success; only the MxException handler turns it to false.
            bool methodRet = true;
            // errMsg is an out parameter and must be assigned on every path, so it is set to null
            // first and replaced only when an error is caught.
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                // A new access object is created on every call from the supplied login string;
                // nothing is kept between requests in this method.
                Valraria.Data.ActionPlanAccess currentAccess = abm.CreateActionPlanAccess(sLoginString);

                // Set before the data call so that the call runs with field label population
                // turned off.
                currentAccess.PopulateFieldLabels = false;

                ReturnValue = currentAccess.GetLastQuarterEndDate();
                
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                // Only the exception's ErrorDetail and ErrorMessage reach the client; its type and
                // stack trace are not passed on.
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            // A false result means this call did not set ReturnValue and errMsg holds the reason.
            return methodRet;
        
    }

    #endregion
    
    
    #region NewsItemAccess
    /// <summary>
    /// Same wrapper as the action plan version, but the quarter end date comes from a news item
    /// access object.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.NewsItemAccess currentAccess = abm.CreateNewsItemAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                ReturnValue = currentAccess.GetLastQuarterEndDate();
                
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    #endregion
    
    #region TaskAccess
    /// <summary>
    /// Converts the data layer's FiscalYearStartMonth into the service's enum of the same name.
    /// </summary>
    [WebMethod]
    public bool TaskAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.TaskAccess currentAccess = abm.CreateTaskAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                Valraria.Data.FiscalYearStartMonth tempRetValue = currentAccess.ReadFiscalYearStartMonth();
                ReturnValue = FiscalYearStartMonth.January;
                
                // An enum-to-enum cast maps by underlying integer value, not by member name, so
                // both enums must give each month the same number; if the data layer's January
                // were 1 and the service's were 0, every month would come out one off.
                ReturnValue = (FiscalYearStartMonth)tempRetValue;
            
            
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    /// <summary>
    /// Task variant of the quarter end date lookup, differing only in which access object is
    /// created.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.TaskAccess currentAccess = abm.CreateTaskAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                ReturnValue = currentAccess.GetLastQuarterEndDate();
                
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    #endregion
    
    #region NewsItemAccess
    /// <summary>
    /// Passes the currency key, amount and effective date through unchanged; the date stays a
    /// string and is not parsed or checked in this wrapper.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.NewsItemAccess currentAccess = abm.CreateNewsItemAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                // The double result is copied as-is, with no rounding applied here.
                ReturnValue = currentAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
                
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    #endregion
    #region GroupAccess
    /// <summary>
    /// Adds a user to a group and returns the resulting member as a new service-side GroupMember
    /// built from the data layer's one.
    /// </summary>
    [WebMethod]
    public bool GroupAccessAddGroupMember(string sLoginString, string groupKey, string userKey, ref GroupMember ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.GroupAccess currentAccess = abm.CreateGroupAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                // The group and user keys are not checked here; null or empty keys reach the data
                // layer as given.
                Valraria.Data.GroupMember tempRetValue = currentAccess.AddGroupMember(groupKey, userKey);
                // Only GroupId, UserName, User and Group are copied; User and Group are assigned
                // directly, with none of the per-type rebuilding used in the rights method below.
                ReturnValue = new GroupMember();
                ReturnValue.GroupId = tempRetValue.GroupId;
                ReturnValue.UserName = tempRetValue.UserName;
                ReturnValue.User = tempRetValue.User;
                ReturnValue.Group = tempRetValue.Group;
                
                
            }
            catch (Valraria.Data.MxException ex)
            {
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    #endregion
    #region RightAccess
    /// <summary>
    /// Returns every right for ownerKey as an array of service-side Right objects, rebuilding each
    /// entry as the matching derived service type so that subtype fields reach the client.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetSecurityPrivilegeListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
            bool methodRet = true;
            errMsg = null;

            try
            {
                Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
                Valraria.Data.RightAccess currentAccess = abm.CreateRightAccess(sLoginString);

                currentAccess.PopulateFieldLabels = false;

                Valraria.Data.RightList tempRetValue = currentAccess.GetSecurityPrivilegeListByOwner(ownerKey);
                // The array is sized from the list's Count, read through CollectionBase; an empty
                // list yields a zero-length array, not null.
                ReturnValue = new Right[((System.Collections.CollectionBase)tempRetValue).Count];
                
                // Slot i of the result is always filled from element i of the list, so the order
                // of the list is kept.
                for (int collIndex = 0; collIndex < ((System.Collections.CollectionBase)tempRetValue).Count; collIndex++)
                {
                    // A null entry stays null in the same slot rather than being skipped, so later
                    // positions do not shift.
                    if (tempRetValue[collIndex] == null)
                    {
                        ReturnValue[collIndex] = null;
                    }
                    else if (((object)tempRetValue[collIndex]).GetType() == typeof(Valraria.Data.SecurityPermissions))
                    {
                        // GetType equality is an exact match, so a class derived from
                        // SecurityPermissions would not take this branch; because every test is
                        // exact, their order does not change which branch runs.
                        // SecurityPermissions is the one kind with four separate flags, Delete,
                        // Modify, Insert and Read.
                        ReturnValue[collIndex] = new SecurityPermissions();
                        (ReturnValue[collIndex] as SecurityPermissions).Delete = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).Delete;
                        (ReturnValue[collIndex] as SecurityPermissions).Modify = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).Modify;
                        (ReturnValue[collIndex] as SecurityPermissions).Insert = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).Insert;
                        (ReturnValue[collIndex] as SecurityPermissions).Read = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).Read;
                        (ReturnValue[collIndex] as SecurityPermissions).RightCode = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).RightCode;
                        (ReturnValue[collIndex] as SecurityPermissions).OwnerAddressBook = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                        (ReturnValue[collIndex] as SecurityPermissions).Key = (tempRetValue[collIndex] as Valraria.Data.SecurityPermissions).Key;
                        
                    }
                    else if (((object)tempRetValue[collIndex]).GetType() == typeof(Valraria.Data.SecurityPrinting))
                    {
                        // Printing, role and privilege entries each copy the same four fields:
                        // Access, RightCode, OwnerAddressBook and Key.
                        ReturnValue[collIndex] = new SecurityPrinting();
                        (ReturnValue[collIndex] as SecurityPrinting).Access = (tempRetValue[collIndex] as Valraria.Data.SecurityPrinting).Access;
                        (ReturnValue[collIndex] as SecurityPrinting).RightCode = (tempRetValue[collIndex] as Valraria.Data.SecurityPrinting).RightCode;
                        (ReturnValue[collIndex] as SecurityPrinting).OwnerAddressBook = (tempRetValue[collIndex] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                        (ReturnValue[collIndex] as SecurityPrinting).Key = (tempRetValue[collIndex] as Valraria.Data.SecurityPrinting).Key;
                        
                    }
                    else if (((object)tempRetValue[collIndex]).GetType() == typeof(Valraria.Data.SecurityRole))
                    {
                        ReturnValue[collIndex] = new SecurityRole();
                        (ReturnValue[collIndex] as SecurityRole).Access = (tempRetValue[collIndex] as Valraria.Data.SecurityRole).Access;
                        (ReturnValue[collIndex] as SecurityRole).RightCode = (tempRetValue[collIndex] as Valraria.Data.SecurityRole).RightCode;
                        (ReturnValue[collIndex] as SecurityRole).OwnerAddressBook = (tempRetValue[collIndex] as Valraria.Data.SecurityRole).OwnerAddressBook;
                        (ReturnValue[collIndex] as SecurityRole).Key = (tempRetValue[collIndex] as Valraria.Data.SecurityRole).Key;
                        
                    }
                    else if (((object)tempRetValue[collIndex]).GetType() == typeof(Valraria.Data.SecurityPrivilege))
                    {
                        ReturnValue[collIndex] = new SecurityPrivilege();
                        (ReturnValue[collIndex] as SecurityPrivilege).Access = (tempRetValue[collIndex] as Valraria.Data.SecurityPrivilege).Access;
                        (ReturnValue[collIndex] as SecurityPrivilege).RightCode = (tempRetValue[collIndex] as Valraria.Data.SecurityPrivilege).RightCode;
                        (ReturnValue[collIndex] as SecurityPrivilege).OwnerAddressBook = (tempRetValue[collIndex] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                        (ReturnValue[collIndex] as SecurityPrivilege).Key = (tempRetValue[collIndex] as Valraria.Data.SecurityPrivilege).Key;
                        
                    }
                    else
                    {
                        // Any entry whose type is not one of the four listed ends up here and
                        // keeps only OwnerAddressBook and Key; if it is not a Valraria.Data.Right
                        // at all, the "as" cast gives null and this line throws a
                        // NullReferenceException, which the MxException handler does not catch.
                        ReturnValue[collIndex] = new Right();
                        ReturnValue[collIndex].OwnerAddressBook = (tempRetValue[collIndex] as Valraria.Data.Right).OwnerAddressBook;
                        ReturnValue[collIndex].Key = (tempRetValue[collIndex] as Valraria.Data.Right).Key;
                        
                    }
                }
                
                
            }
            catch (Valraria.Data.MxException ex)
            {
                // If an MxException arises after the array was created, ReturnValue already refers
                // to that partly filled array when false is returned.
                methodRet = false;

                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

            return methodRet;
        
    }

    #endregion
}
