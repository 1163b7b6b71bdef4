/*
 * Exposes two web methods that take a login string, get an access object from the address book
 * master, fetch a list, and copy each item field by field into a new array returned through the
 * ref parameter. Each method returns true on success with errMsg null. If an MxException is
 * thrown, the method returns false and fills errMsg from that exception. Other exception types are
 * not caught and pass out to the caller.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using Valraria.Data;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool TeamAccessGetTeamMemberList(string sLoginString, string teamKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        // returnResult is set to false only in the MxException handler, so a call that finds no
        // items still returns true, with an empty array.
        bool returnResult = true;
        // errMsg is an out parameter and must be assigned on every path; null here means no error.
        errMsg = null;
        try
        {
            AddressBookMaster myAddressBookMaster;
            TeamAccess myTeamAccess;
            TeamMemberList myReturnValue;

            myAddressBookMaster = GetAddressBookMaster();
            myTeamAccess = myAddressBookMaster.CreateTeamAccess(sLoginString);
            // The flag is set before GetTeamMemberList is called so that it applies to that fetch.
            myTeamAccess.PopulateFieldLabels = false;
            myReturnValue = myTeamAccess.GetTeamMemberList(teamKey);

            // The caller's array is replaced only at this point. If an MxException is thrown
            // earlier, ReturnValue keeps whatever the caller passed in. A list with Count 0 gives
            // an empty array, not null.
            ReturnValue = new TeamMember[myReturnValue.Count];
            for (int i = 0; i < myReturnValue.Count; i++)
            {
                // Each element is a new TeamMember whose properties are assigned one at a time
                // from the matching list item, so the returned array holds none of the list's own
                // element objects.
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = myReturnValue[i].MemberRight;
                ReturnValue[i].MemberRole = myReturnValue[i].MemberRole;
                ReturnValue[i].UserName = myReturnValue[i].UserName;
                ReturnValue[i].User = myReturnValue[i].User;
                ReturnValue[i].Team = myReturnValue[i].Team;
                ReturnValue[i].OwnerAddressBook = myReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = myReturnValue[i].Key;
            }
        }
        catch (MxException mxe)
        {
            // Only MxException is turned into a false result; its ErrorDetail and ErrorMessage are
            // copied into the returned ErrorMessage.
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnResult;
    }

    [WebMethod]
    public bool ResourceAccessGetRecourseList(string sLoginString, ref Resource[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster myAddressBookMaster;
            ResourceAccess myResourceAccess;
            ResourceList myReturnValue;

            myAddressBookMaster = GetAddressBookMaster();
            myResourceAccess = myAddressBookMaster.CreateResourceAccess(sLoginString);
            myResourceAccess.PopulateFieldLabels = false;
            myReturnValue = myResourceAccess.GetRecourseList();

            // As in the team method, a zero Count yields an empty array. The caller's ref array is
            // left as passed in only if the exception comes before this line.
            ReturnValue = new Resource[myReturnValue.Count];
            for (int i = 0; i < myReturnValue.Count; i++)
            {
                ReturnValue[i] = new Resource();
                // The Name settings, such as limits, option list data, field label and tag, are
                // copied property by property into the new Resource's own Name.
                ReturnValue[i].Name.MustBeUserOrGroupKey = myReturnValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = myReturnValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = myReturnValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = myReturnValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = myReturnValue[i].Name.Value;
                ReturnValue[i].Name.Key = myReturnValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = myReturnValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = myReturnValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = myReturnValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = myReturnValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = myReturnValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = myReturnValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = myReturnValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = myReturnValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = myReturnValue[i].Name.Tag;
                ReturnValue[i].Type = myReturnValue[i].Type;
                ReturnValue[i].OwnerAddressBook = myReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = myReturnValue[i].Key;
            }

        }
        catch (MxException mxe)
        {
            // Same error mapping as the team method: false result, with detail and message taken
            // from the exception.
            returnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnResult;
    }

}
