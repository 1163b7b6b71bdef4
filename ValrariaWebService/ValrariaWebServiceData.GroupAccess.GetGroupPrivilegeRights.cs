/*
 * Exposes library operations as web methods that share one pattern: fetch the AddressBookMaster,
 * usually create an access object from the caller's login string, switch off field-label
 * population, make one call and return true. Only MxException is caught; it becomes an
 * ErrorMessage with a false return, and any other exception leaves the method. Results reach the
 * caller through ref parameters, not the return value. The group-rights method also copies the
 * library's Right objects into the service's own Right types, picking the target type from each
 * item's exact runtime type.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Security;
using System.Security.Permissions;

public partial class ValrariaWebServiceData : WebService
{
    #region Group Access

    /// <summary>
    /// Copies the rights list item by item so that index i of the result always matches index i of
    /// the list. For example, a list of [SecurityPermissions, null, SecurityRole] becomes a
    /// three-element array holding a service-side SecurityPermissions, a null and a service-side
    /// SecurityRole.
    /// </summary>
    [WebMethod]
    public Boolean GroupAccessGetGroupPrivilegeRights(String sLoginString, String groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            GroupAccess ga = abMaster.CreateGroupAccess(sLoginString);

            ga.PopulateFieldLabels = false;

            RightList ml = ga.GetGroupPrivilegeRights(groupKey);

            // The array is sized from the list count, so an empty list gives an empty array rather
            // than null. If the library call throws before this line, ReturnValue keeps whatever
            // the caller passed in.
            ReturnValue = new Right[ml.Count];

            for (int i = 0; i < ml.Count; ++i)
            {
                // Casting to object forces a reference comparison with null, which skips any ==
                // operator that the Right types may overload.
                if ((object)ml[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (ml[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The unqualified name resolves to the service's own global-namespace
                    // SecurityPermissions, which takes precedence over the Valraria.Data type
                    // imported by the using directive; the following lines copy each field across
                    // by hand.
                    ReturnValue[i] = new SecurityPermissions();

                    (ReturnValue[i] as SecurityPermissions).Delete = (ml[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (ml[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (ml[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (ml[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (ml[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).OwnerAddressBook = (ml[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                    (ReturnValue[i] as SecurityPermissions).Key = (ml[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (ml[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // The exact-type tests mean a subclass of SecurityPrinting would not take this
                    // branch; it would fall through to the plain Right copy further down.
                    ReturnValue[i] = new SecurityPrinting();

                    (ReturnValue[i] as SecurityPrinting).Access = (ml[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (ml[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).OwnerAddressBook = (ml[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                    (ReturnValue[i] as SecurityPrinting).Key = (ml[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (ml[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Copies the same four fields as the printing branch: Access, RightCode,
                    // OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityRole();

                    (ReturnValue[i] as SecurityRole).Access = (ml[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (ml[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).OwnerAddressBook = (ml[i] as Valraria.Data.SecurityRole).OwnerAddressBook;
                    (ReturnValue[i] as SecurityRole).Key = (ml[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (ml[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();

                    (ReturnValue[i] as SecurityPrivilege).Access = (ml[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (ml[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).OwnerAddressBook = (ml[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                    (ReturnValue[i] as SecurityPrivilege).Key = (ml[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Catch-all for any other runtime type, subclasses of the four types above
                    // included, so only the OwnerAddressBook and Key fields survive the copy.
                    ReturnValue[i] = new Right();

                    ReturnValue[i].OwnerAddressBook = ml[i].OwnerAddressBook;
                    ReturnValue[i].Key = ml[i].Key;
                }
            }
        }
        catch (MxException ex)
        {
            // Failure sets only the flag and the message; ReturnValue may still hold a partly
            // filled array.
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion Group Access

    #region Address Book Access

    /// <summary>
    /// Unlike the other methods, this one takes no login string and creates no access object; it
    /// calls the master directly. ReturnValue is assigned only if LoginAuthSetup returns without
    /// throwing.
    /// </summary>
    [WebMethod]
    public Boolean AddressBookMasterLoginAuthSetup(String sAddressBookKey, String sUserId, String sPassword, Boolean bAdminAuthentication, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            ReturnValue = abMaster.LoginAuthSetup(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
        }
        catch (MxException ex)
        {
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion Address Book Access

    #region Ab Entry Access

    [WebMethod]
    public Boolean AbEntryAccessUpdateAppointments(String sLoginString, String sourceParentKey, String targetKey, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLoginString);

            // The flag is set on the new access object before the operation runs, so the call
            // below sees it.
            abEntryAccess.PopulateFieldLabels = false;

            abEntryAccess.UpdateAppointments(sourceParentKey, targetKey);
        }
        catch (MxException ex)
        {
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion Ab Entry Access

    #region Action Plan Access

    /// <summary>
    /// The end date comes back as a string exactly as GetQ3EndDate formats it; this method does not
    /// parse or check it.
    /// </summary>
    [WebMethod]
    public Boolean ActionPlanAccessGetQ3EndDate(String sLoginString, Int32 fiscalYear, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            ActionPlanAccess apAccess = abMaster.CreateActionPlanAccess(sLoginString);

            apAccess.PopulateFieldLabels = false;

            ReturnValue = apAccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion Action Plan Access

    #region Document Access

    [WebMethod]
    public Boolean DocumentAccessSaveFiscalYearStartMonth(String sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            DocumentAccess da = abMaster.CreateDocumentAccess(sLoginString);

            da.PopulateFieldLabels = false;

            // A library-side local is needed because SaveFiscalYearStartMonth takes the
            // Valraria.Data type rather than the service type.
            Valraria.Data.FiscalYearStartMonth refFiscalYearStartMonth;

            // The service-side FiscalYearStartMonth and Valraria.Data.FiscalYearStartMonth
            // convert into each other on assignment. Both directions are needed here.
            refFiscalYearStartMonth = startMonth;

            da.SaveFiscalYearStartMonth(refFiscalYearStartMonth);

            // Converting back lets changes the save made to the library object reach the caller
            // through the ref parameter. If the save throws, this line is skipped and startMonth
            // keeps the caller's original value.
            startMonth = refFiscalYearStartMonth;
        }
        catch (MxException ex)
        {
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion Document Access

    #region CSCase Access

    [WebMethod]
    public Boolean CSCaseAccessSetSolutionNote(String sLoginString, String sCSCaseKey, String sSolutionNote, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(sLoginString);

            caseAccess.PopulateFieldLabels = false;

            // No value is returned on success; the caller learns the outcome only from the Boolean
            // and errMsg.
            caseAccess.SetSolutionNote(sCSCaseKey, sSolutionNote);
        }
        catch (MxException ex)
        {
            ret = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    #endregion CSCase Access
}
