/*
 * Exposes several backend operations as SOAP web methods, all built on one pattern: get the
 * address-book master, create an access object from the caller's login string, turn off
 * PopulateFieldLabels, make one backend call and return its result through the ref parameter. The
 * bool return reports success. A caught MxException becomes an ErrorMessage carrying its Detail
 * and Message, while any other exception type is not caught and leaves the method. The team-member
 * and group methods copy each backend record into a new object field by field, and the scalar
 * methods pass the value straight through.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Copies the members of otherTeamKey into teamKey through the backend and returns the list
    /// that call yields. That list is the call's result, which need not be the whole team.
    /// </summary>
    [WebMethod]
    public bool TeamAccessAddMembersFromTeam(
        string sLoginString
        , string teamKey
        , string otherTeamKey
        , ref TeamMember[] ReturnValue
        , out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the catch, so the method returns true unless an
        // MxException occurs.
        bool bRetVal = true;
        // An out parameter must be assigned on every path; null here means no error when the
        // method returns true.
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // The access object is created per call from the login string, so no session state is
            // held in this service between requests.
            TeamAccess oAccess = oMaster.CreateTeamAccess(sLoginString);
            // Set before the backend call so that the call runs with this setting.
            oAccess.PopulateFieldLabels = false;

            TeamMemberList retData = oAccess.AddMembersFromTeam(
                teamKey
                , otherTeamKey
                );

            // The array is sized and assigned before any element is filled. If an MxException
            // occurs during the loop, the caller gets false together with this array, and its
            // later entries are still null. An empty result list gives an empty array and true.
            ReturnValue = new TeamMember[retData.Count];

            for (int i = 0; i < retData.Count; i++)
            {
                // Each entry is a new object. Only the seven properties below are carried over, so
                // a property added to the backend record is not returned until it is copied here
                // too.
                ReturnValue[i] = new TeamMember();
                
                ReturnValue[i].MemberRight = retData[i].MemberRight;
                ReturnValue[i].MemberRole = retData[i].MemberRole;
                ReturnValue[i].UserName = retData[i].UserName;
                ReturnValue[i].User = retData[i].User;
                ReturnValue[i].Team = retData[i].Team;
                ReturnValue[i].OwnerAddressBook = retData[i].OwnerAddressBook;
                ReturnValue[i].Key = retData[i].Key;
            }

        }
        catch (MxException ex)
        {
            // The ref ReturnValue is not reset here, so on failure it holds whatever it held when
            // the exception was thrown.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Returns the backend's start date for the third quarter of fiscalYear as a string. Its format
    /// is whatever GetQ3StartDate produces.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetQ3StartDate(
        string sLoginString
        , int fiscalYear
        , ref string ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CampaignAccountAccess oAccess = oMaster.CreateCampaignAccountAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            // The fiscal year is passed through unchanged, so any range check is left to
            // GetQ3StartDate.
            ReturnValue = oAccess.GetQ3StartDate(fiscalYear
                );

        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    /// <summary>
    /// Takes no input beyond the login, so the result depends on the backend and the logged-in
    /// context, not on the caller.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetCurrentFiscalYear(
        string sLoginString
        , ref int ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            DetailFieldAccess oAccess = oMaster.CreateDetailFieldAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            ReturnValue = oAccess.GetCurrentFiscalYear(
                );

        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    /// <summary>
    /// Looks up one member by team key and user key and returns a single copied object rather than
    /// an array.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetTeamMember(
        string sLoginString
        , string teamKey
        , string userKey
        , ref TeamMember ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            TeamAccess oAccess = oMaster.CreateTeamAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            // The backend type is fully qualified here, while ReturnValue uses the unqualified
            // TeamMember, so the two sides of the copy below may be different types.
            Valraria.Data.TeamMember retData = oAccess.GetTeamMember(
                teamKey
                , userKey
                );

                // The copy reads retData without a null check, so a null result would throw a
                // NullReferenceException, which the MxException catch does not handle.
                ReturnValue = new TeamMember();
                ReturnValue.MemberRight = retData.MemberRight;
                ReturnValue.MemberRole = retData.MemberRole;
                ReturnValue.UserName = retData.UserName;
                ReturnValue.User = retData.User;
                ReturnValue.Team = retData.Team;
                ReturnValue.OwnerAddressBook = retData.OwnerAddressBook;
                ReturnValue.Key = retData.Key;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }

    /// <summary>
    /// Returns the groups of the logged-in user, each with three field objects (InternalGroupId,
    /// Name, Id) copied property by property.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetGroupListForLoggedInUser(
        string sLoginString
        , ref Group[] ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            AbEntryAccess oAccess = oMaster.CreateAbEntryAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            // sLoginString is passed a second time here, as an argument to the query, in addition
            // to its earlier use in creating the access object.
            Valraria.Data.GroupList retData = oAccess.GetGroupListForLoggedInUser(sLoginString
                );

            // With zero groups the loop body never runs, and the caller receives an empty array
            // with true.
            ReturnValue = new Group[retData.Count];

            for (int i = 0; i < retData.Count; i++)
            {
                ReturnValue[i] = new Group();
                
        // These assignments write into ReturnValue[i].InternalGroupId directly, so they depend on
        // the Group constructor having created that object. The same holds for Name and Id below.
        ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = retData[i].InternalGroupId.MustBeUserOrGroupKey;
        ReturnValue[i].InternalGroupId.MustBeUserKey = retData[i].InternalGroupId.MustBeUserKey;
        ReturnValue[i].InternalGroupId.MaximumCharacters = retData[i].InternalGroupId.MaximumCharacters;
        ReturnValue[i].InternalGroupId.MinimumCharacters = retData[i].InternalGroupId.MinimumCharacters;
        ReturnValue[i].InternalGroupId.Value = retData[i].InternalGroupId.Value;
        ReturnValue[i].InternalGroupId.Key = retData[i].InternalGroupId.Key;
        ReturnValue[i].InternalGroupId.OptionListDefined = retData[i].InternalGroupId.OptionListDefined;
        ReturnValue[i].InternalGroupId.OptionListExclusive = retData[i].InternalGroupId.OptionListExclusive;
        ReturnValue[i].InternalGroupId.Mandatory = retData[i].InternalGroupId.Mandatory;
        ReturnValue[i].InternalGroupId.OptionListId = retData[i].InternalGroupId.OptionListId;
        ReturnValue[i].InternalGroupId.ResourceId = retData[i].InternalGroupId.ResourceId;
        ReturnValue[i].InternalGroupId.Modifiable = retData[i].InternalGroupId.Modifiable;
        ReturnValue[i].InternalGroupId.FieldLabel = retData[i].InternalGroupId.FieldLabel;
        ReturnValue[i].InternalGroupId.FieldName = retData[i].InternalGroupId.FieldName;
        ReturnValue[i].InternalGroupId.Tag = retData[i].InternalGroupId.Tag;
        // The Name field is copied with the same fifteen properties as InternalGroupId, in the
        // same order, so all three field blocks must change together when a property is added.
        ReturnValue[i].Name.MustBeUserOrGroupKey = retData[i].Name.MustBeUserOrGroupKey;
        ReturnValue[i].Name.MustBeUserKey = retData[i].Name.MustBeUserKey;
        ReturnValue[i].Name.MaximumCharacters = retData[i].Name.MaximumCharacters;
        ReturnValue[i].Name.MinimumCharacters = retData[i].Name.MinimumCharacters;
        ReturnValue[i].Name.Value = retData[i].Name.Value;
        ReturnValue[i].Name.Key = retData[i].Name.Key;
        ReturnValue[i].Name.OptionListDefined = retData[i].Name.OptionListDefined;
        ReturnValue[i].Name.OptionListExclusive = retData[i].Name.OptionListExclusive;
        ReturnValue[i].Name.Mandatory = retData[i].Name.Mandatory;
        ReturnValue[i].Name.OptionListId = retData[i].Name.OptionListId;
        ReturnValue[i].Name.ResourceId = retData[i].Name.ResourceId;
        ReturnValue[i].Name.Modifiable = retData[i].Name.Modifiable;
        ReturnValue[i].Name.FieldLabel = retData[i].Name.FieldLabel;
        ReturnValue[i].Name.FieldName = retData[i].Name.FieldName;
        ReturnValue[i].Name.Tag = retData[i].Name.Tag;
        // Id gets the same fifteen-property copy as the two fields above.
        ReturnValue[i].Id.MustBeUserOrGroupKey = retData[i].Id.MustBeUserOrGroupKey;
        ReturnValue[i].Id.MustBeUserKey = retData[i].Id.MustBeUserKey;
        ReturnValue[i].Id.MaximumCharacters = retData[i].Id.MaximumCharacters;
        ReturnValue[i].Id.MinimumCharacters = retData[i].Id.MinimumCharacters;
        ReturnValue[i].Id.Value = retData[i].Id.Value;
        ReturnValue[i].Id.Key = retData[i].Id.Key;
        ReturnValue[i].Id.OptionListDefined = retData[i].Id.OptionListDefined;
        ReturnValue[i].Id.OptionListExclusive = retData[i].Id.OptionListExclusive;
        ReturnValue[i].Id.Mandatory = retData[i].Id.Mandatory;
        ReturnValue[i].Id.OptionListId = retData[i].Id.OptionListId;
        ReturnValue[i].Id.ResourceId = retData[i].Id.ResourceId;
        ReturnValue[i].Id.Modifiable = retData[i].Id.Modifiable;
        ReturnValue[i].Id.FieldLabel = retData[i].Id.FieldLabel;
        ReturnValue[i].Id.FieldName = retData[i].Id.FieldName;
        ReturnValue[i].Id.Tag = retData[i].Id.Tag;
                // The group's own properties are copied after its three field objects.
                ReturnValue[i].OwnerAddressBook = retData[i].OwnerAddressBook;
                ReturnValue[i].Key = retData[i].Key;
            }

        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    /// <summary>
    /// Returns the default status for CS cases as an int. Its meaning is defined by the backend,
    /// not here.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetCSCaseDefaultStatus(
        string sLoginString
        , ref int ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            CSCaseAccess oAccess = oMaster.CreateCSCaseAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            ReturnValue = oAccess.GetCSCaseDefaultStatus(
                );

        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
    /// <summary>
    /// Returns the end date of the current quarter as a string, computed by the backend with no
    /// input from the caller.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetThisQuarterEndDate(
        string sLoginString
        , ref string ReturnValue
        , out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            TaskAccess oAccess = oMaster.CreateTaskAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;

            // On success this string replaces whatever the caller passed in through ref.
            ReturnValue = oAccess.GetThisQuarterEndDate(
                );

        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRetVal;
    }
}
