/*
 * Exposes three web methods that each wrap one address-book operation and report the outcome as a
 * bool plus an out error message. Each method gets an access object, turns off field-label
 * population, calls a single operation and copies its result into the ref parameter. The first two
 * get their access object from GetAddressBookMaster using the login string, while the third
 * constructs MxAbAccess directly. Only MxException is caught, turning into false with errMsg
 * filled; any other exception propagates to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region Group Access Methods

    [WebMethod]
    public bool GroupAccessGetGroupMemberList(String sLoginString, String groupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true on success and becomes false only in the MxException handler, so callers
        // should read errMsg only when the method returns false.
        bool hasError = true;
        errMsg = null;

        try
        {
            AddressBookMaster addrbookmaster = this.GetAddressBookMaster();
            GroupAccess MxObj = addrbookmaster.CreateGroupAccess(sLoginString);
            MxObj.PopulateFieldLabels = false;
            GroupMemberList grpMemberList = MxObj.GetGroupMemberList(groupKey);
            // The array is sized from the list count, so an empty member list yields a zero-length
            // array rather than null.
            ReturnValue = new GroupMember[grpMemberList.Count];

            for (int i = 0; i < grpMemberList.Count; i++)
            {
                // Each entry is a new GroupMember whose four fields are copied from the matching
                // list item.
                ReturnValue[i] = new GroupMember();
                ReturnValue[i].GroupId = grpMemberList[i].GroupId;
                ReturnValue[i].UserName = grpMemberList[i].UserName;
                ReturnValue[i].User = grpMemberList[i].User;
                ReturnValue[i].Group = grpMemberList[i].Group;
            }
        }
        catch (MxException ex)
        {
            // ReturnValue is not reset here, so on failure it keeps whatever value it had when the
            // exception was thrown.
            hasError = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return hasError;
    }

    #endregion

    #region Detail Field Access Methods

    [WebMethod]
    public bool DetailFieldAccessReadMaxExchangeDistributionFieldName(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool hasError = true;
        errMsg = null;

        try
        {
            AddressBookMaster addrbookmaster = this.GetAddressBookMaster();
            DetailFieldAccess MxObj = addrbookmaster.CreateDetailFieldAccess(sLoginString);
            MxObj.PopulateFieldLabels = false;
            ReturnValue = MxObj.ReadMaxExchangeDistributionFieldName();
        }
        catch (MxException ex)
        {
            hasError = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return hasError;
    }
    #endregion


    #region MxAbAccess

    [WebMethod]
    public bool MxAbAccessGetLoggedInUserKey(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool hasError = true;
        errMsg = null;

        try
        {
            MxAbAccess MxAbAccessObj = null;
            // No login string is involved here, unlike the other two methods.
            MxAbAccessObj = new MxAbAccess();
            MxAbAccessObj.PopulateFieldLabels = false;
            ReturnValue = MxAbAccessObj.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            hasError = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return hasError;

    }
    #endregion MxAbAccess
}
