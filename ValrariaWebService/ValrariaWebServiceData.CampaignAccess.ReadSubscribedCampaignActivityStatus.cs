/*
 * Publishes five SOAP web methods on the partial ValrariaWebServiceData service, all built the
 * same way: fetch the address book master, ask it for an access object tied to the caller's login
 * string, switch off field-label population, make one call, and hand the result back through the
 * ref parameter. The bool return value reports success, and ErrorMessage stays null unless an
 * MxException is caught, in which case its ErrorDetail and ErrorMessage are put into errMsg and
 * the method returns false. Other exception types are not caught, so they go to the web service
 * runtime. The group-list and campaign-status methods also rebuild their results member by member
 * into new objects of the parameter types, carrying each field's value along with its metadata.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the groups visible to the logged-in user as an array whose elements are rebuilt from
    /// the data layer's GroupList, one new Group per list entry. ReturnValue is ref, so the
    /// caller's array is replaced only after the lookup succeeds.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue,
                                                            out ErrorMessage errMsg)
    {
        // Starts as success. The only place it turns false is the MxException handler, so a normal
        // run of the try block returns true.
        bool result = true;
        // An out parameter must be assigned on every path. Null here means "no error" to a caller
        // that receives true.
        errMsg = null;
        try
        {
            // Each web method fetches the master itself, and every access object below is created
            // from it. No access object is kept between calls.
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The access object is bound to the login string passed in. The same string is passed
            // again to the group query below, so both the object and the query use the same login.
            TerritoryAccess objValraria = abMaster.CreateTerritoryAccess(sLoginString);
            // Turned off before the query so the access object does not fill field labels. The
            // FieldLabel members copied below hold whatever the data layer returns with that
            // setting.
            objValraria.PopulateFieldLabels = false;
            // If this call throws an MxException, ReturnValue has not been touched yet, so the
            // caller's original array is left as it was.
            GroupList Return_Value = objValraria.GetGroupListForLoggedInUser(sLoginString);
            // Sized exactly to the list count. An empty list gives a zero-length array, not null,
            // so a client can loop over it without a null check. For example, a user in three
            // groups gets indexes 0 to 2.
            ReturnValue = new Group[Return_Value.Count];
            for (int i = 0; i < Return_Value.Count; i++)
            {
                // The assignments below write into the InternalGroupId, Name and Id members of
                // this new object, so they rely on its constructor to create those members. A null
                // member would throw NullReferenceException, which the MxException handler does
                // not catch.
                ReturnValue[i] = new Group();
                // Along with the Value, each field's validation metadata is carried over: key
                // restrictions, character bounds, option-list flags and ids, mandatory and
                // modifiable flags, and label, name and tag. A client can then check input with
                // the same rules the data layer uses.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = Return_Value[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = Return_Value[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = Return_Value[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = Return_Value[i].InternalGroupId.MinimumCharacters;

                // Value and Key are copied as a separate group after the constraint members.
                // InternalGroupId follows the same thirteen-member pattern as Name and Id below.
                ReturnValue[i].InternalGroupId.Value = Return_Value[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = Return_Value[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = Return_Value[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = Return_Value[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = Return_Value[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = Return_Value[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = Return_Value[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = Return_Value[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = Return_Value[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = Return_Value[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = Return_Value[i].InternalGroupId.Tag;




                // Same thirteen assignments as for InternalGroupId, this time for the Name field.
                // A group named "Sales" whose Name has MaximumCharacters 50 arrives at the client
                // with both the text and the limit of 50.
                ReturnValue[i].Name.MustBeUserOrGroupKey = Return_Value[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = Return_Value[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = Return_Value[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = Return_Value[i].Name.MinimumCharacters;

                ReturnValue[i].Name.Value = Return_Value[i].Name.Value;
                ReturnValue[i].Name.Key = Return_Value[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = Return_Value[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = Return_Value[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = Return_Value[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = Return_Value[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = Return_Value[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = Return_Value[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = Return_Value[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = Return_Value[i].Name.FieldName;
                ReturnValue[i].Name.Tag = Return_Value[i].Name.Tag;

                // Third and last field descriptor per group, copied with the same member list as
                // the first two.
                ReturnValue[i].Id.MustBeUserOrGroupKey = Return_Value[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = Return_Value[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = Return_Value[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = Return_Value[i].Id.MinimumCharacters;

                ReturnValue[i].Id.Value = Return_Value[i].Id.Value;
                ReturnValue[i].Id.Key = Return_Value[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = Return_Value[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = Return_Value[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = Return_Value[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = Return_Value[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = Return_Value[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = Return_Value[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = Return_Value[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = Return_Value[i].Id.FieldName;
                ReturnValue[i].Id.Tag = Return_Value[i].Id.Tag;




                // The owning address book and the record key are assigned as whole values rather
                // than member by member. These two lines end the per-element copy.
                ReturnValue[i].OwnerAddressBook = Return_Value[i].OwnerAddressBook;
                ReturnValue[i].Key = Return_Value[i].Key;
               

            }
        }
        catch (MxException exMx)
        {
            // If the exception came from inside the loop, ReturnValue already holds a new array
            // with some elements filled. Callers should check the bool before using ReturnValue.
            result = false;
            // Only the Detail and Message of the MxException reach the client. Other exception
            // data, such as the stack trace, is not put into errMsg.
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        // True after a full copy, false after a handled MxException.
        return result;
    }
    /// <summary>
    /// Looks up the Q1 end date for the given fiscal year through a GroupAccess object. The year is
    /// passed on unchanged and the result comes back as a string.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue,
                                         out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Created from the same login string as in the other methods. The access object is new
            // for each request and is dropped when the method returns.
            GroupAccess objValraria = abMaster.CreateGroupAccess(sLoginString);
            objValraria.PopulateFieldLabels = false;
            // Assigned only if GetQ1EndDate returns normally, so on failure the caller's ref
            // string keeps its earlier value.
            ReturnValue = objValraria.GetQ1EndDate(fiscalYear);
        }
        catch (MxException exMx)
        {
            // Same error contract as every method here: false plus an ErrorMessage. ReturnValue is
            // not reset.
            result = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        return result;
    }
    /// <summary>
    /// Returns the current fiscal year as an int through a TeamAccess object. No input beyond the
    /// login string is needed.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue,
                                                out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The type of access object differs from method to method, but all are created the
            // same way from the master and the login string.
            TeamAccess objValraria = abMaster.CreateTeamAccess(sLoginString);
            objValraria.PopulateFieldLabels = false;
            // The year value passed to GroupAccessGetQ1EndDate can come from here. The two web
            // methods do not share any state on the server, though.
            ReturnValue = objValraria.GetCurrentFiscalYear();
        }
        catch (MxException exMx)
        {
            // On failure the ref int keeps the value the caller sent in, so a caller that skips
            // the bool check would read its own input back.
            result = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        return result;
    }
    /// <summary>
    /// Returns the key of the user behind the login string, obtained through a CSCaseAccess object.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue,
                                                out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CSCaseAccess objValraria = abMaster.CreateCSCaseAccess(sLoginString);
            objValraria.PopulateFieldLabels = false;
            // The key comes straight from the access object with no conversion. A null result
            // would be returned to the caller with a result of true.
            ReturnValue = objValraria.GetLoggedInUserKey();
        }
        catch (MxException exMx)
        {
            result = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        return result;
    }
    /// <summary>
    /// Reads one subscribed campaign activity status record by key and rebuilds it into the
    /// parameter's type. The seven counters are copied in full with their metadata, and the six
    /// reference fields are assigned directly.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadSubscribedCampaignActivityStatus(string sLoginString, string subscribedActStatusKey,
                                                                    ref AutoCampaignSubscribedActivityStatus ReturnValue,
                                                                    out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Built from the login string. The record key is a separate argument and is used only
            // in the read below.
            CampaignAccess objValraria = abMaster.CreateCampaignAccess(sLoginString);
            objValraria.PopulateFieldLabels = false;
            // Declared with the fully qualified data-layer type. The unqualified name used for
            // ReturnValue is resolved by normal C# lookup from this global-namespace class, so it
            // can name a different type from this one.
            Valraria.Data.AutoCampaignSubscribedActivityStatus Return_Value = objValraria.ReadSubscribedCampaignActivityStatus(subscribedActStatusKey);
            // A new object is created on every successful read. The counter members assigned below
            // must already exist on it, or a NullReferenceException escapes the MxException
            // handler.
            ReturnValue = new AutoCampaignSubscribedActivityStatus();
            // The counters have numeric bounds, MaximumValue and MinimumValue, where the group
            // fields had MaximumCharacters and MinimumCharacters. They have no user-or-group-key
            // flags. Each counter gets the same thirteen assignments.
            ReturnValue.NumberOfOpenedEmail.Value = Return_Value.NumberOfOpenedEmail.Value;
            ReturnValue.NumberOfOpenedEmail.MaximumValue = Return_Value.NumberOfOpenedEmail.MaximumValue;
            ReturnValue.NumberOfOpenedEmail.MinimumValue = Return_Value.NumberOfOpenedEmail.MinimumValue;
            ReturnValue.NumberOfOpenedEmail.Key = Return_Value.NumberOfOpenedEmail.Key;
            ReturnValue.NumberOfOpenedEmail.OptionListDefined = Return_Value.NumberOfOpenedEmail.OptionListDefined;
            ReturnValue.NumberOfOpenedEmail.OptionListExclusive = Return_Value.NumberOfOpenedEmail.OptionListExclusive;
            ReturnValue.NumberOfOpenedEmail.Mandatory = Return_Value.NumberOfOpenedEmail.Mandatory;
            ReturnValue.NumberOfOpenedEmail.OptionListId = Return_Value.NumberOfOpenedEmail.OptionListId;
            ReturnValue.NumberOfOpenedEmail.ResourceId = Return_Value.NumberOfOpenedEmail.ResourceId;
            ReturnValue.NumberOfOpenedEmail.Modifiable = Return_Value.NumberOfOpenedEmail.Modifiable;
            ReturnValue.NumberOfOpenedEmail.FieldLabel = Return_Value.NumberOfOpenedEmail.FieldLabel;
            ReturnValue.NumberOfOpenedEmail.FieldName = Return_Value.NumberOfOpenedEmail.FieldName;
            ReturnValue.NumberOfOpenedEmail.Tag = Return_Value.NumberOfOpenedEmail.Tag;
            // Clicked-link counters run NumberOfClickedLink, then NumberOfClickedLink1 through
            // NumberOfClickedLink4, six counters with identical copy blocks. A counter added on
            // the data-layer type needs its own block here, or it reaches the client with its
            // default state.
            ReturnValue.NumberOfClickedLink.Value = Return_Value.NumberOfClickedLink.Value;
            ReturnValue.NumberOfClickedLink.MaximumValue = Return_Value.NumberOfClickedLink.MaximumValue;
            ReturnValue.NumberOfClickedLink.MinimumValue = Return_Value.NumberOfClickedLink.MinimumValue;
            ReturnValue.NumberOfClickedLink.Key = Return_Value.NumberOfClickedLink.Key;
            ReturnValue.NumberOfClickedLink.OptionListDefined = Return_Value.NumberOfClickedLink.OptionListDefined;
            ReturnValue.NumberOfClickedLink.OptionListExclusive = Return_Value.NumberOfClickedLink.OptionListExclusive;
            ReturnValue.NumberOfClickedLink.Mandatory = Return_Value.NumberOfClickedLink.Mandatory;
            ReturnValue.NumberOfClickedLink.OptionListId = Return_Value.NumberOfClickedLink.OptionListId;
            ReturnValue.NumberOfClickedLink.ResourceId = Return_Value.NumberOfClickedLink.ResourceId;
            ReturnValue.NumberOfClickedLink.Modifiable = Return_Value.NumberOfClickedLink.Modifiable;
            ReturnValue.NumberOfClickedLink.FieldLabel = Return_Value.NumberOfClickedLink.FieldLabel;
            ReturnValue.NumberOfClickedLink.FieldName = Return_Value.NumberOfClickedLink.FieldName;
            ReturnValue.NumberOfClickedLink.Tag = Return_Value.NumberOfClickedLink.Tag;
            // Second of the six clicked-link counters. The member order is the same as in the
            // block above it.
            ReturnValue.NumberOfClickedLink1.Value = Return_Value.NumberOfClickedLink1.Value;
            ReturnValue.NumberOfClickedLink1.MaximumValue = Return_Value.NumberOfClickedLink1.MaximumValue;
            ReturnValue.NumberOfClickedLink1.MinimumValue = Return_Value.NumberOfClickedLink1.MinimumValue;
            ReturnValue.NumberOfClickedLink1.Key = Return_Value.NumberOfClickedLink1.Key;
            ReturnValue.NumberOfClickedLink1.OptionListDefined = Return_Value.NumberOfClickedLink1.OptionListDefined;
            ReturnValue.NumberOfClickedLink1.OptionListExclusive = Return_Value.NumberOfClickedLink1.OptionListExclusive;
            ReturnValue.NumberOfClickedLink1.Mandatory = Return_Value.NumberOfClickedLink1.Mandatory;
            ReturnValue.NumberOfClickedLink1.OptionListId = Return_Value.NumberOfClickedLink1.OptionListId;
            ReturnValue.NumberOfClickedLink1.ResourceId = Return_Value.NumberOfClickedLink1.ResourceId;
            ReturnValue.NumberOfClickedLink1.Modifiable = Return_Value.NumberOfClickedLink1.Modifiable;
            ReturnValue.NumberOfClickedLink1.FieldLabel = Return_Value.NumberOfClickedLink1.FieldLabel;
            ReturnValue.NumberOfClickedLink1.FieldName = Return_Value.NumberOfClickedLink1.FieldName;
            ReturnValue.NumberOfClickedLink1.Tag = Return_Value.NumberOfClickedLink1.Tag;
            ReturnValue.NumberOfClickedLink2.Value = Return_Value.NumberOfClickedLink2.Value;
            ReturnValue.NumberOfClickedLink2.MaximumValue = Return_Value.NumberOfClickedLink2.MaximumValue;
            ReturnValue.NumberOfClickedLink2.MinimumValue = Return_Value.NumberOfClickedLink2.MinimumValue;
            ReturnValue.NumberOfClickedLink2.Key = Return_Value.NumberOfClickedLink2.Key;
            ReturnValue.NumberOfClickedLink2.OptionListDefined = Return_Value.NumberOfClickedLink2.OptionListDefined;
            ReturnValue.NumberOfClickedLink2.OptionListExclusive = Return_Value.NumberOfClickedLink2.OptionListExclusive;
            ReturnValue.NumberOfClickedLink2.Mandatory = Return_Value.NumberOfClickedLink2.Mandatory;
            ReturnValue.NumberOfClickedLink2.OptionListId = Return_Value.NumberOfClickedLink2.OptionListId;
            ReturnValue.NumberOfClickedLink2.ResourceId = Return_Value.NumberOfClickedLink2.ResourceId;
            ReturnValue.NumberOfClickedLink2.Modifiable = Return_Value.NumberOfClickedLink2.Modifiable;
            ReturnValue.NumberOfClickedLink2.FieldLabel = Return_Value.NumberOfClickedLink2.FieldLabel;
            ReturnValue.NumberOfClickedLink2.FieldName = Return_Value.NumberOfClickedLink2.FieldName;
            ReturnValue.NumberOfClickedLink2.Tag = Return_Value.NumberOfClickedLink2.Tag;
            ReturnValue.NumberOfClickedLink3.Value = Return_Value.NumberOfClickedLink3.Value;
            ReturnValue.NumberOfClickedLink3.MaximumValue = Return_Value.NumberOfClickedLink3.MaximumValue;
            ReturnValue.NumberOfClickedLink3.MinimumValue = Return_Value.NumberOfClickedLink3.MinimumValue;
            ReturnValue.NumberOfClickedLink3.Key = Return_Value.NumberOfClickedLink3.Key;
            ReturnValue.NumberOfClickedLink3.OptionListDefined = Return_Value.NumberOfClickedLink3.OptionListDefined;
            ReturnValue.NumberOfClickedLink3.OptionListExclusive = Return_Value.NumberOfClickedLink3.OptionListExclusive;
            ReturnValue.NumberOfClickedLink3.Mandatory = Return_Value.NumberOfClickedLink3.Mandatory;
            ReturnValue.NumberOfClickedLink3.OptionListId = Return_Value.NumberOfClickedLink3.OptionListId;
            ReturnValue.NumberOfClickedLink3.ResourceId = Return_Value.NumberOfClickedLink3.ResourceId;
            ReturnValue.NumberOfClickedLink3.Modifiable = Return_Value.NumberOfClickedLink3.Modifiable;
            ReturnValue.NumberOfClickedLink3.FieldLabel = Return_Value.NumberOfClickedLink3.FieldLabel;
            ReturnValue.NumberOfClickedLink3.FieldName = Return_Value.NumberOfClickedLink3.FieldName;
            ReturnValue.NumberOfClickedLink3.Tag = Return_Value.NumberOfClickedLink3.Tag;
            ReturnValue.NumberOfClickedLink4.Value = Return_Value.NumberOfClickedLink4.Value;
            ReturnValue.NumberOfClickedLink4.MaximumValue = Return_Value.NumberOfClickedLink4.MaximumValue;
            ReturnValue.NumberOfClickedLink4.MinimumValue = Return_Value.NumberOfClickedLink4.MinimumValue;
            ReturnValue.NumberOfClickedLink4.Key = Return_Value.NumberOfClickedLink4.Key;
            ReturnValue.NumberOfClickedLink4.OptionListDefined = Return_Value.NumberOfClickedLink4.OptionListDefined;
            ReturnValue.NumberOfClickedLink4.OptionListExclusive = Return_Value.NumberOfClickedLink4.OptionListExclusive;
            ReturnValue.NumberOfClickedLink4.Mandatory = Return_Value.NumberOfClickedLink4.Mandatory;
            ReturnValue.NumberOfClickedLink4.OptionListId = Return_Value.NumberOfClickedLink4.OptionListId;
            ReturnValue.NumberOfClickedLink4.ResourceId = Return_Value.NumberOfClickedLink4.ResourceId;
            ReturnValue.NumberOfClickedLink4.Modifiable = Return_Value.NumberOfClickedLink4.Modifiable;
            ReturnValue.NumberOfClickedLink4.FieldLabel = Return_Value.NumberOfClickedLink4.FieldLabel;
            ReturnValue.NumberOfClickedLink4.FieldName = Return_Value.NumberOfClickedLink4.FieldName;
            ReturnValue.NumberOfClickedLink4.Tag = Return_Value.NumberOfClickedLink4.Tag;
            // Last counter block. After it come the plain-assigned reference fields.
            ReturnValue.NumberOfUnsubscribedClicked.Value = Return_Value.NumberOfUnsubscribedClicked.Value;
            ReturnValue.NumberOfUnsubscribedClicked.MaximumValue = Return_Value.NumberOfUnsubscribedClicked.MaximumValue;
            ReturnValue.NumberOfUnsubscribedClicked.MinimumValue = Return_Value.NumberOfUnsubscribedClicked.MinimumValue;
            ReturnValue.NumberOfUnsubscribedClicked.Key = Return_Value.NumberOfUnsubscribedClicked.Key;
            ReturnValue.NumberOfUnsubscribedClicked.OptionListDefined = Return_Value.NumberOfUnsubscribedClicked.OptionListDefined;
            ReturnValue.NumberOfUnsubscribedClicked.OptionListExclusive = Return_Value.NumberOfUnsubscribedClicked.OptionListExclusive;
            ReturnValue.NumberOfUnsubscribedClicked.Mandatory = Return_Value.NumberOfUnsubscribedClicked.Mandatory;
            ReturnValue.NumberOfUnsubscribedClicked.OptionListId = Return_Value.NumberOfUnsubscribedClicked.OptionListId;
            ReturnValue.NumberOfUnsubscribedClicked.ResourceId = Return_Value.NumberOfUnsubscribedClicked.ResourceId;
            ReturnValue.NumberOfUnsubscribedClicked.Modifiable = Return_Value.NumberOfUnsubscribedClicked.Modifiable;
            ReturnValue.NumberOfUnsubscribedClicked.FieldLabel = Return_Value.NumberOfUnsubscribedClicked.FieldLabel;
            ReturnValue.NumberOfUnsubscribedClicked.FieldName = Return_Value.NumberOfUnsubscribedClicked.FieldName;
            ReturnValue.NumberOfUnsubscribedClicked.Tag = Return_Value.NumberOfUnsubscribedClicked.Tag;
            // These six are assigned whole, not member by member, so the service type's member
            // types must match the data-layer ones for this to compile.
            ReturnValue.CampaignActivity = Return_Value.CampaignActivity;
            ReturnValue.CampaignTemplate = Return_Value.CampaignTemplate;
            ReturnValue.Campaign = Return_Value.Campaign;
            ReturnValue.Subscriber = Return_Value.Subscriber;
            ReturnValue.ActivityType = Return_Value.ActivityType;
            ReturnValue.ActivityStatus = Return_Value.ActivityStatus;

            // Owner address book and record key close the copy, as in the group method.
            ReturnValue.OwnerAddressBook = Return_Value.OwnerAddressBook;
            ReturnValue.Key = Return_Value.Key;
        }
        catch (MxException exMx)
        {
            // An MxException raised partway through the copy leaves ReturnValue pointing at the
            // new, partly filled object, so callers must check the bool first.
            result = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        return result;
    }
    /// <summary>
    /// Returns the start date of the next quarter as a string through a RightAccess object. Unlike
    /// the Q1 lookup, it takes no fiscal year argument.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue,
                                                    out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            RightAccess objValraria = abMaster.CreateRightAccess(sLoginString);
            objValraria.PopulateFieldLabels = false;
            // Assigned only on success. An MxException leaves the caller's ref string unchanged
            // and fills errMsg instead.
            ReturnValue = objValraria.GetNextQuarterStartDate();
        }
        catch (MxException exMx)
        {
            result = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = exMx.ErrorDetail;
            errMsg.Message = exMx.ErrorMessage;

        }
        return result;
    }
    
}
