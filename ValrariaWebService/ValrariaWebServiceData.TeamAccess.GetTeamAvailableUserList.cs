/*
 * Exposes five web methods on the partial service class, each following the same sequence. Each
 * one gets the address book master, creates an access object scoped to the caller's login string,
 * switches off field-label population, and runs one query. On success it returns true and writes
 * the result to the ref parameter. If an MxException is thrown, it returns false and passes the
 * exception's message and detail back through errMsg; any other exception type propagates. The
 * team method also copies the returned resource list into a new Resource array.
 */
using System;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using System.Web.Security;
using Valraria.Data;
using System.Collections;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region TeamAccess
    
    [WebMethod]
    public Boolean TeamAccessGetTeamAvailableUserList(string sLoginString, string teamKey, ref Resource[] ReturnValue, out ErrorMessage errMsg)
    {
        bool executeOk = true;
        // errMsg is an out parameter, so it must be set on every path; null is what callers see on
        // success.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            TeamAccess acc = abMaster.CreateTeamAccess(sLoginString);       
            acc.PopulateFieldLabels = false;
            ResourceList tmpReturnValue = acc.GetTeamAvailableUserList(teamKey);
            // The array is sized to the list's Count, so an empty list yields a zero-length array
            // rather than null. If an MxException is raised after this assignment, the caller gets
            // a partly filled array along with a false result.
            ReturnValue = new Resource[tmpReturnValue.Count];
            for (int i = 0; i < tmpReturnValue.Count;++i)
            {
                // Each element is constructed first; the lines below then write into the Name
                // object it already holds, one sub-field at a time, instead of assigning a new
                // Name.
                ReturnValue[i] = new Resource();
 
                ReturnValue[i].Name.MustBeUserOrGroupKey = tmpReturnValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = tmpReturnValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = tmpReturnValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = tmpReturnValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = tmpReturnValue[i].Name.Value;
                ReturnValue[i].Name.Key = tmpReturnValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = tmpReturnValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = tmpReturnValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = tmpReturnValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = tmpReturnValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = tmpReturnValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = tmpReturnValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = tmpReturnValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = tmpReturnValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = tmpReturnValue[i].Name.Tag;
 
                // The top-level fields are copied after Name, so element i of the result mirrors
                // element i of the source; for example, a three-item list gives a three-element
                // array in the same order.
                ReturnValue[i].Type = tmpReturnValue[i].Type;
                ReturnValue[i].OwnerAddressBook = tmpReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = tmpReturnValue[i].Key;
            }
        }
        catch (MxException mxe)
        {
            // Any value already written to ReturnValue before the exception stays in place;
            // callers must check the boolean result before using it.
            executeOk = false;            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return executeOk ;
    }
    #endregion TeamAccess


        [WebMethod]
    public Boolean CSCaseAccessGetSearchStringForMeciSyncIds(string sLoginString, string deviceId, ArrayList deviceRecordIds, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool executeOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            CSCaseAccess acc = abMaster.CreateCSCaseAccess(sLoginString);       
            acc.PopulateFieldLabels = false;
            // The device id and record-id list are passed through unchanged, and the access object
            // builds the returned search string.
            ReturnValue = acc.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
        }
        catch (MxException mxe)
        {
            executeOk = false;            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return executeOk ;
    }

    [WebMethod]
    public Boolean AbEntryAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool executeOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            AbEntryAccess acc = abMaster.CreateAbEntryAccess(sLoginString);       
            acc.PopulateFieldLabels = false;
            // The quarter-end date query is called through the MxAccess type rather than through
            // AbEntryAccess itself.
            ReturnValue = ((MxAccess)acc).GetThisQuarterEndDate();
        }
        catch (MxException mxe)
        {
            executeOk = false;            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return executeOk ;
    }

    [WebMethod]
    public Boolean OptionAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool executeOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            OptionAccess acc = abMaster.CreateOptionAccess(sLoginString);       
            acc.PopulateFieldLabels = false;
            // This works like the previous method, but an OptionAccess object provides the
            // MxAccess call for the current quarter's start date.
            ReturnValue = ((MxAccess)acc).GetThisQuarterStartDate();
        }
        catch (MxException mxe)
        {
            executeOk = false;            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return executeOk ;
    }

    [WebMethod]
    public Boolean AppointmentAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool executeOk = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();
            AppointmentAccess acc = abMaster.CreateAppointmentAccess(sLoginString);       
            acc.PopulateFieldLabels = false;
            // This one uses an AppointmentAccess object; the next quarter's start date comes back
            // as a string, and any MxException leaves ReturnValue as the caller passed it.
            ReturnValue = ((MxAccess)acc).GetNextQuarterStartDate();
        }
        catch (MxException mxe)
        {
            executeOk = false;            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return executeOk ;
    }

        
}
