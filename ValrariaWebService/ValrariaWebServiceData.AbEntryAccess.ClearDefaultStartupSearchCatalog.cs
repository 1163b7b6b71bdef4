/*
 * Each web method here follows one pattern: it gets an access object for the caller's login
 * string, sets PopulateFieldLabels to false, makes one call, and reports the outcome as a bool
 * plus an ErrorMessage. Four of the five methods get their access object from
 * GetAddressBookMaster, while the group list method constructs MxAccess directly. Results go back
 * through ref parameters. Only Valraria.Data.MxException is caught and turned into an ErrorMessage
 * with a false return, so any other exception type leaves the method uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Defines the web services provided by DataCS.cs.
/// </summary>

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Sets the object culture of the case access object.
    /// </summary>
    /// <param name="sCultureString">The desired locale identifier.</param>
    [WebMethod]
    public bool CSCaseAccessSetObjectCulture(String sLoginString, String sCultureString, out ErrorMessage errMsg)
    {
        // bStatus starts true and errMsg starts null, so a call that finishes without an
        // MxException reports success with no error object; errMsg is set before the try because
        // an out parameter must be assigned on every path.
        bool bStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmObject = this.GetAddressBookMaster();
            CSCaseAccess csaTheCSCaseAccess = abmObject.CreateCSCaseAccess(sLoginString);
            csaTheCSCaseAccess.PopulateFieldLabels = false;
            // The returned bool reflects only whether an MxException was raised, since nothing
            // else from this call is passed back to the client.
            csaTheCSCaseAccess.SetObjectCulture(sCultureString);
        }
        catch (Valraria.Data.MxException mxe)
        {
            // The two MxException properties are copied into a new ErrorMessage, which is the only
            // error information the client receives.
            bStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bStatus;
    }

    [WebMethod]
    public bool MxAccessGetGroupListForLoggedInUser(
        String sLoginString,
        ref Group[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bStatus = true;
        errMsg = null;

        try
        {
            MxAccess aoTheAbObject = null;

            // Unlike the other methods, this one creates the access object with new instead of
            // going through AddressBookMaster, and it passes the login string to the query call
            // rather than to a factory.
            aoTheAbObject = new MxAccess();
            aoTheAbObject.PopulateFieldLabels = false;

            GroupList glst = aoTheAbObject.GetGroupListForLoggedInUser(sLoginString);

            // The array replaces whatever the caller sent by ref and is sized to the list; an
            // empty list gives an empty array, not null, while an MxException from the query
            // leaves the caller's original value in place.
            ReturnValue = new Group[glst.Count];

            for (int i = 0; i < glst.Count; i++)
            {
                // The assignments below write into the InternalGroupId, Name and Id members of
                // this new Group, which this method does not create itself.
                ReturnValue[i] = new Group();

                // Fifteen properties are copied for each of InternalGroupId, Name and Id, so the
                // client receives settings such as MaximumCharacters, OptionListId and Mandatory,
                // not just Value and Key; a property added to these field types must also be added
                // to each of the three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = glst[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = glst[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = glst[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = glst[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = glst[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = glst[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = glst[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = glst[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = glst[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = glst[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = glst[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = glst[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = glst[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = glst[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = glst[i].InternalGroupId.Tag;

                ReturnValue[i].Name.MustBeUserOrGroupKey = glst[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = glst[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = glst[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = glst[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = glst[i].Name.Value;
                ReturnValue[i].Name.Key = glst[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = glst[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = glst[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = glst[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = glst[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = glst[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = glst[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = glst[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = glst[i].Name.FieldName;
                ReturnValue[i].Name.Tag = glst[i].Name.Tag;

                ReturnValue[i].Id.MustBeUserOrGroupKey = glst[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = glst[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = glst[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = glst[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = glst[i].Id.Value;
                ReturnValue[i].Id.Key = glst[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = glst[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = glst[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = glst[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = glst[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = glst[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = glst[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = glst[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = glst[i].Id.FieldName;
                ReturnValue[i].Id.Tag = glst[i].Id.Tag;

                // OwnerAddressBook and Key belong to the Group itself rather than to one of its
                // fields, so each is copied once per element.
                ReturnValue[i].OwnerAddressBook = glst[i].OwnerAddressBook;
                ReturnValue[i].Key = glst[i].Key;
            }
        }
        catch (Valraria.Data.MxException mxe)
        {
            bStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bStatus;
    }

    [WebMethod]
    public bool QuotaAccessGetCurrentFiscalYear(String sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmObject = this.GetAddressBookMaster();
            QuotaAccess qaTheAbObject = abmObject.CreateQuotaAccess(sLoginString);
            qaTheAbObject.PopulateFieldLabels = false;
            // ReturnValue is assigned only when GetCurrentFiscalYear returns normally; after an
            // MxException the caller gets back the int it passed in.
            ReturnValue = qaTheAbObject.GetCurrentFiscalYear();
        }
        catch (Valraria.Data.MxException mxe)
        {
            bStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bStatus;
    }

    [WebMethod]
    public bool AbEntryAccessClearDefaultStartupSearchCatalog(
        string sLoginString, out ErrorMessage errMsg)

    {
        // Only the status and the error are returned, because clearing the catalog produces no
        // data for the client.
        bool bStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmObject = this.GetAddressBookMaster();
            AbEntryAccess aeaObj = abmObject.CreateAbEntryAccess(sLoginString);
            aeaObj.PopulateFieldLabels = false;
            aeaObj.ClearDefaultStartupSearchCatalog();
        }
        catch (Valraria.Data.MxException mxe)
        {
            bStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bStatus;

    }

    [WebMethod]
    public bool OpportunityAccessGetQ1EndDate(String sLoginString, int fiscalYear,
            ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster abmObject = this.GetAddressBookMaster();
            OpportunityAccess oaTheAbObject =
                abmObject.CreateOpportunityAccess(sLoginString);
            oaTheAbObject.PopulateFieldLabels = false;
            // fiscalYear is passed through with no range check here, and the end date comes back
            // as whatever string GetQ1EndDate produces, so its format is decided by that method.
            ReturnValue = oaTheAbObject.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException mxe)
        {
            bStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return bStatus;
    }
}
