using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;
using System.Collections;

/// <summary>
/// See description on ValrariaWebService.cs
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService

{
    /// <summary>
    /// Removes the definition of a field list 
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="sKeyFieldListKey">Key id of field list to delete.</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool DetailFieldAccessDeleteKeyFieldList(
      String sLoginString,
      String sKeyFieldListKey,
      out ErrorMessage errMsg)
    {
        // A false return always comes with errMsg set; true always comes with errMsg null, so
        // callers may test either.
        bool ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
            // Field labels are switched off because only the delete runs on this access object and
            // no labels are read.
            dfa.PopulateFieldLabels = false;
            dfa.DeleteKeyFieldList(sKeyFieldListKey);
        }
        catch (MxException e)
        {
            // Only MxException is turned into an error message; any other exception escapes and
            // reaches the caller as a SOAP fault instead.
            ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ReturnValue;
    }
    /// <summary>
    /// Saves the keys specified in the listOfKeys argument as the default address book view at startup
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="listOfKeys">Address entry keys</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool AbEntryAccessSaveDefaultStartupViewListFromThisSession(
      String sLoginString,
      ArrayList listOfKeys,
      out ErrorMessage errMsg)
    {
        bool ReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess ab2a = abm.CreateAbEntryAccess(sLoginString);
            // Labels are not needed to save the view, so loading them is skipped.
            ab2a.PopulateFieldLabels = false;
            // The list is passed through as sent; an empty or null list is handled, or rejected
            // with an MxException, by AbEntryAccess rather than here.
            ab2a.SaveDefaultStartupViewListFromThisSession(listOfKeys);
        }
        catch (MxException e)
        {
            ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ReturnValue;
    }
    /// <summary>
    /// Returns the start date of Q1 in the specified fiscal year as defined in the current Address Book.
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="fiscalYear">A fiscal year eg. 2008</param>
    /// <param name="ReturnValue">Start date of Q1.</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool CampaignAccountAccessGetQ1StartDate(
      String sLoginString,
      int fiscalYear,
      ref String ReturnValue,
      out ErrorMessage errMsg)
    {
        // ReturnValue is passed by ref, so on failure the caller gets back whatever value it sent
        // in, unchanged.
        bool bOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CampaignAccountAccess ab2a = abm.CreateCampaignAccountAccess(sLoginString);
            ab2a.PopulateFieldLabels = false;
            // The fiscal year is passed unchecked; the address book's own fiscal settings decide
            // the date, and the date comes back as a string.
            ReturnValue = ab2a.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bOk;
    }
    /// <summary>
    /// Removes the specified group (or all groups if blank) of members from the specified team
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="teamKey">Team key</param>
    /// <param name="groupKey">Group key (may be blank)</param>
    /// <param name="ReturnValue">Cobntaining summary team member group information</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool TeamAccessRemoveMembersInGroup(
      String sLoginString,
      String teamKey,
      String groupKey,
      ref TeamMember[] ReturnValue,
      out ErrorMessage errMsg)
    {
        bool bOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            TeamAccess ta = abm.CreateTeamAccess(sLoginString);
            ta.PopulateFieldLabels = false;

            // perform the operation
            TeamMemberList list = ta.RemoveMembersInGroup(teamKey, groupKey);

            // process return
            ReturnValue = new TeamMember[list.Count];
            // Each library member is copied field by field into the web service's own TeamMember
            // type so that it can be serialized over SOAP. A field added to TeamMember must also
            // be copied here, or it goes out empty.
            for (Int32 i = 0; i < list.Count; i++)
            {
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = list[i].MemberRight;
                ReturnValue[i].MemberRole = list[i].MemberRole;
                ReturnValue[i].UserName = list[i].UserName;
                ReturnValue[i].User = list[i].User;
                ReturnValue[i].Team = list[i].Team;
                ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch (MxException e)
        {
            // If the removal succeeded but copying then threw an MxException, members may already
            // be gone while the caller sees false and its original array.
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bOk;
    }
    /// <summary>
    /// Returns a search string for opportunities that identifies the join of device ID and device sync ID in the 
    /// opportunity's sync details for a particular device.
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="deviceId">Device ID</param>
    /// <param name="deviceRecordIds">Array of device sync IDs</param>
    /// <param name="ReturnValue">The search string.</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool OpportunityAccessGetSearchStringForMeciSyncIds(
      String sLoginString,
      String deviceId,
      ArrayList deviceRecordIds,
      ref String ReturnValue,
      out ErrorMessage errMsg)
    {
        bool bOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            OpportunityAccess opa = abm.CreateOpportunityAccess(sLoginString);
            opa.PopulateFieldLabels = false;
            // deviceRecordIds is forwarded as sent; only the library's search string is returned,
            // and no records are read here.
            ReturnValue = opa.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
        }
        catch (MxException e)
        {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bOk;
    }
    /// <summary>
    /// Returns an arraylist of record keys that match a given search string.
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="sSearchString">see Search String Guidelines in DataAccessTechReference.pdf</param>
    /// <param name="iMaxRecords">maximum number of records to read 0 = no limit</param>
    /// <param name="ReturnValue">an arraylist of record keys</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool AbEntryAccessReadKeyList(
      String sLoginString,
      String sSearchString,
      Int32 iMaxRecords,
      ref ArrayList ReturnValue,
      out ErrorMessage errMsg)
    {
        bool bOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            AbEntryAccess ab2a = abm.CreateAbEntryAccess(sLoginString);
            ab2a.PopulateFieldLabels = false;
            // iMaxRecords of 0 means no limit, so a broad search string can return every matching
            // key in the address book.
            ReturnValue = ab2a.ReadKeyList(sSearchString, iMaxRecords);
        }
        catch (MxException e)
        {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bOk;
    }
    /// <summary>
    /// Returns the current Fiscal Year number for the Address Book.
    /// </summary>  
    /// <param name="sLoginString">Login details with user, address book, and password.</param>
    /// <param name="ReturnValue">Current fiscal Year number..</param>
    /// <param name="errMsg">Error message (in ErrorMessage class)</param>
    [WebMethod]
    public bool ArticleAccessGetCurrentFiscalYear(
      String sLoginString,
      ref Int32 ReturnValue,
      out ErrorMessage errMsg)
    {
        bool bOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ArticleAccess ab2a = abm.CreateArticleAccess(sLoginString);
            ab2a.PopulateFieldLabels = false;
            // The fiscal year comes back as a number, e.g. 2008, which can be passed to
            // CampaignAccountAccessGetQ1StartDate.
            ReturnValue = ab2a.GetCurrentFiscalYear();
        }
        catch (MxException e)
        {
            bOk = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bOk;
    }

}
