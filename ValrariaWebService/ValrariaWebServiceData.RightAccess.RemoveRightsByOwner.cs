/*
 * Exposes nine data-layer operations as web methods on the partial ValrariaWebServiceData class.
 * Each follows the same path: it gets the address-book master through GetAddressBookMaster, in
 * most cases creates an access object for the caller's login string and switches off
 * PopulateFieldLabels, makes one call, and hands any result back through a ref parameter. The bool
 * return is a success flag. Only MxException is turned into an ErrorMessage out parameter, so any
 * other exception leaves the method. Engine results are copied member by member into the service's
 * own types. RightAccessCreateRightsByOwner also converts the client's rights into engine rights
 * before its call.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.WebService.Data;
using CustomizationAction = Valraria.Data.CustomizationAction;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Passes ownerKey to RightAccess.RemoveRightsByOwner and has no value to return. Success shows
    /// only as a true result with a null errMsg.
    /// </summary>
    [WebMethod]
    public bool RightAccessRemoveRightsByOwner(string sLoginString, string ownerKey, out ErrorMessage errMsg)
    {
        // Only the catch block changes this, so the caller sees false exactly when an MxException
        // was caught.
        bool result = true;
        // An out parameter must be assigned on every path. Null here is what the caller gets back
        // whenever the result is true.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            // A new access object is created for sLoginString on every request, so the removal
            // runs under that login.
            Valraria.Data.RightAccess mxAc = mxAddressBookMaster.CreateRightAccess(sLoginString);
            // This is set on the same object before the call so that the call runs with field
            // labels off. Moving it after the call would have no effect on that call.
            mxAc.PopulateFieldLabels = false;
            mxAc.RemoveRightsByOwner(ownerKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            // An MxException from getting the master, creating the access object or the call
            // itself all ends up here. A false result therefore does not say which of those steps
            // failed.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Returns through the ref array whatever RetrieveUnsuccessfulAbEntryKeys gives for the two
    /// keys. On an MxException the assignment never runs, so the array the client sent comes back
    /// unchanged.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessRetrieveUnsuccessfulAbEntryKeys(string sLoginString, string autoCampaignKey, string actKey, ref string[] ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.CampaignAccess mxAc = mxAddressBookMaster.CreateCampaignAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            ReturnValue = mxAc.RetrieveUnsuccessfulAbEntryKeys(autoCampaignKey, actKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Calls RemoveMembersInGroup with both group keys and converts the returned GroupMemberList
    /// into a GroupMember array for the client, keeping list order.
    /// </summary>
    [WebMethod]
    public bool GroupAccessRemoveMembersInGroup(string sLoginString, string groupKey, string otherGroupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.GroupAccess mxAc = mxAddressBookMaster.CreateGroupAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            Valraria.Data.GroupMemberList retList = mxAc.RemoveMembersInGroup(groupKey, otherGroupKey);
            // Sized exactly from retList.Count, so an empty list yields a zero-length array rather
            // than null. For example, 3 members give indexes 0 to 2.
            ReturnValue = new GroupMember[retList.Count];
            for (int i = 0; i < retList.Count; i++)
            {
                // A new GroupMember is created for each entry and filled from four members. Any
                // member not copied here keeps whatever its constructor gave it.
                ReturnValue[i] = new GroupMember();
                ReturnValue[i].GroupId = retList[i].GroupId;
                ReturnValue[i].UserName = retList[i].UserName;
                ReturnValue[i].User = retList[i].User;
                ReturnValue[i].Group = retList[i].Group;

            }
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Passes sKey to AbEntryAccess.Delete. Like the rights removal above, it reports only through
    /// the bool result and errMsg.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.AbEntryAccess mxAc = mxAddressBookMaster.CreateAbEntryAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            mxAc.Delete(sKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Returns the string from TerritoryAccess.GetLastQuarterStartDate unchanged. This method does
    /// no date parsing or formatting of its own.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess mxAc = mxAddressBookMaster.CreateTerritoryAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            ReturnValue = mxAc.GetLastQuarterStartDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Converts the client's rights into an engine RightList and passes it with ownerKey to
    /// CreateRightsByOwner. It then rewrites rightList from the engine list, so the client receives
    /// the items as they stand after the call.
    /// </summary>
    [WebMethod]
    public bool RightAccessCreateRightsByOwner(string sLoginString, string ownerKey, ref Right[] rightList, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.RightAccess mxAc = mxAddressBookMaster.CreateRightAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            // Built new for each request and filled in the same order as rightList. The index
            // returned by Add is what the loop uses to reach the item it just added.
            Valraria.Data.RightList mxRightList = new Valraria.Data.RightList();
            // A null rightList throws NullReferenceException here, and the MxException handler
            // does not catch it.
            foreach (Right rl in rightList)
            {
                int index = 0;
                index = mxRightList.Add(NewEngineRight(rl));
                // A null or empty client Key leaves the engine right's key as it is. Only a
                // non-empty key is applied through ResetKey.
                if (rl.Key != null && rl.Key.Length > 0)
                    mxRightList[index].ResetKey(rl.Key);
                // OwnerAddressBook is overwritten only when the client sent a non-null value.
                if (rl.OwnerAddressBook != null)
                    mxRightList[index].OwnerAddressBook = rl.OwnerAddressBook;
            }
            // The loop below reads the engine list after this call, so whatever keys and values
            // its items hold at that point are what the client receives.
            mxAc.CreateRightsByOwner(ownerKey, mxRightList);
            if (mxRightList != null)
            {
                // rightList is written in place at the same indexes, so its length stays as the
                // client sent it. The loop is bounded by the engine list's count, not by
                // rightList.Length.
                for (int i = 0; i < mxRightList.Count; i++)
                {
                    if (mxRightList[i] != null)
                    {
                        // GetType() is compared for equality, so only these exact engine types
                        // match. Any other type, including a subclass of one of them, falls
                        // through to the plain Right branch.
                        if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                        {
                            // The client object at this index is replaced by a new
                            // SecurityPermissions. It carries the four permission flags,
                            // RightCode, OwnerAddressBook and Key from the engine item.
                            rightList[i] = new SecurityPermissions();
                            (rightList[i] as SecurityPermissions).Delete = (mxRightList[i] as Valraria.Data.SecurityPermissions).Delete;
                            (rightList[i] as SecurityPermissions).Modify = (mxRightList[i] as Valraria.Data.SecurityPermissions).Modify;
                            (rightList[i] as SecurityPermissions).Insert = (mxRightList[i] as Valraria.Data.SecurityPermissions).Insert;
                            (rightList[i] as SecurityPermissions).Read = (mxRightList[i] as Valraria.Data.SecurityPermissions).Read;
                            (rightList[i] as SecurityPermissions).RightCode = (mxRightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                            (rightList[i] as SecurityPermissions).OwnerAddressBook = (mxRightList[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                            (rightList[i] as SecurityPermissions).Key = (mxRightList[i] as Valraria.Data.SecurityPermissions).Key;
                        }
                        else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                        {
                            // Printing, role and privilege rights each carry a single Access value
                            // plus RightCode, OwnerAddressBook and Key.
                            rightList[i] = new SecurityPrinting();
                            (rightList[i] as SecurityPrinting).Access = (mxRightList[i] as Valraria.Data.SecurityPrinting).Access;
                            (rightList[i] as SecurityPrinting).RightCode = (mxRightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                            (rightList[i] as SecurityPrinting).OwnerAddressBook = (mxRightList[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                            (rightList[i] as SecurityPrinting).Key = (mxRightList[i] as Valraria.Data.SecurityPrinting).Key;
                        }
                        else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                        {
                            rightList[i] = new SecurityRole();
                            (rightList[i] as SecurityRole).Access = (mxRightList[i] as Valraria.Data.SecurityRole).Access;
                            (rightList[i] as SecurityRole).RightCode = (mxRightList[i] as Valraria.Data.SecurityRole).RightCode;
                            (rightList[i] as SecurityRole).OwnerAddressBook = (mxRightList[i] as Valraria.Data.SecurityRole).OwnerAddressBook;
                            (rightList[i] as SecurityRole).Key = (mxRightList[i] as Valraria.Data.SecurityRole).Key;
                        }
                        else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                        {
                            rightList[i] = new SecurityPrivilege();
                            (rightList[i] as SecurityPrivilege).Access = (mxRightList[i] as Valraria.Data.SecurityPrivilege).Access;
                            (rightList[i] as SecurityPrivilege).RightCode = (mxRightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                            (rightList[i] as SecurityPrivilege).OwnerAddressBook = (mxRightList[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                            (rightList[i] as SecurityPrivilege).Key = (mxRightList[i] as Valraria.Data.SecurityPrivilege).Key;
                        }
                        else
                        {
                            // This is the fallback for any other engine type. The client receives
                            // a base Right carrying only OwnerAddressBook and Key.
                            rightList[i] = new Right();
                            rightList[i].OwnerAddressBook = (mxRightList[i]).OwnerAddressBook;
                            rightList[i].Key = (mxRightList[i]).Key;
                        }

                    }
                    else
                        rightList[i] = null;
                }
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Imports from filePath through the master itself rather than an access object. No
    /// PopulateFieldLabels setting is made, and the login string goes straight to ImportToDb.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterImportToDb(ref int customizationId, string filePath, ref CustomizationAction action, string loginString, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            // CustomizationAction is an alias for Valraria.Data.CustomizationAction, so no
            // conversion is needed between the client value and the one passed to ImportToDb.
            Valraria.Data.CustomizationAction mxAction = action;
            // customizationId is passed straight through by ref. Any value ImportToDb stores in it
            // reaches the client, even when an MxException follows the store.
            mxAddressBookMaster.ImportToDb(ref customizationId, filePath, mxAction, loginString);
            action = mxAction;
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// On success ReturnValue holds the answer from IsEmailAddressDefinedForLoggedInUser. On
    /// failure it keeps the value the client sent, so a false ReturnValue means nothing until the
    /// bool result has been checked.
    /// </summary>
    [WebMethod]
    public bool EmailAccessIsEmailAddressDefinedForLoggedInUser(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.EmailAccess mxAc = mxAddressBookMaster.CreateEmailAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            ReturnValue = mxAc.IsEmailAddressDefinedForLoggedInUser();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Follows the same pattern as TerritoryAccessGetLastQuarterStartDate, but through a
    /// ResourceAccess and GetThisQuarterEndDate. The string is passed on unchanged.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.ResourceAccess mxAc = mxAddressBookMaster.CreateResourceAccess(sLoginString);
            mxAc.PopulateFieldLabels = false;
            ReturnValue = mxAc.GetThisQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return result;
    }
}
