/*
 * Exposes data-layer operations as SOAP web methods that all follow one pattern: obtain an access
 * object bound to the caller's login string, call one data-layer operation, and copy its result
 * into a ref parameter. Every method returns true on success. When the data layer throws an
 * MxException, the method returns false and fills the out error message from it instead. Any other
 * exception is not caught and leaves the method. The two list methods copy each data-layer record
 * member by member into new web-facing objects. The scalar methods pass a single string or perform
 * an action.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Copies every subscribed activity status for the given campaign key and campaign activity key
    /// into ReturnValue. It returns false with errMsg set only when the data layer raises an
    /// MxException. The copy is flat and member-wise, so adding a field to the status type means
    /// adding its lines here by hand, or clients will see its default.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadSubscribedCampaignActivityStatusList(string sLoginString, string campKey, string campActKey, ref AutoCampaignSubscribedActivityStatus[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts optimistic and is cleared only in the catch, so reaching the end of the try
        // without an MxException is what success means.
        bool isSuceess = true;
        // An out parameter must be assigned on every path before returning. Nulling it here means
        // a successful call always hands the client a null error.
        errMsg = null;
        try
        {
            // Each call gets the master through the shared helper, and the access object below is
            // created from it, scoped to sLoginString. Nothing is cached between requests here.
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.CampaignAccess oAccess = oAddBookM.CreateCampaignAccess(sLoginString);
            // Set before the read so the flag is already in effect for
            // ReadSubscribedCampaignActivityStatusList.
            oAccess.PopulateFieldLabels = false;
            // If this read throws an MxException, control jumps to the catch before ReturnValue is
            // reassigned, so the caller's array reference stays as it was passed in.
            Valraria.Data.AutoCampaignSubscribedActivityStatusList objOutput = oAccess.ReadSubscribedCampaignActivityStatusList(campKey, campActKey);
            // Sized exactly from Count, so an empty result gives a zero-length array, not null.
            // For example, Count 3 gives indices 0 to 2.
            ReturnValue = new AutoCampaignSubscribedActivityStatus[objOutput.Count];
            for (int i = 0; i < objOutput.Count; i++)
            {
                // A fresh target per element. The following lines write into the sub-objects of
                // this new instance, not into the source's, so ReturnValue never aliases the
                // data-layer statistic objects themselves.
                ReturnValue[i] = new AutoCampaignSubscribedActivityStatus();
                // Each statistic is copied as thirteen members: Value, its Maximum and Minimum
                // bounds, and ten field-metadata members from Key through Tag. Seven statistics
                // times thirteen gives 91 assignments per element before the eight direct ones at
                // the end.
                ReturnValue[i].NumberOfOpenedEmail.Value = objOutput[i].NumberOfOpenedEmail.Value;
                ReturnValue[i].NumberOfOpenedEmail.MaximumValue = objOutput[i].NumberOfOpenedEmail.MaximumValue;
                ReturnValue[i].NumberOfOpenedEmail.MinimumValue = objOutput[i].NumberOfOpenedEmail.MinimumValue;
                    ReturnValue[i].NumberOfOpenedEmail.Key = objOutput[i].NumberOfOpenedEmail.Key;
                    ReturnValue[i].NumberOfOpenedEmail.OptionListDefined = objOutput[i].NumberOfOpenedEmail.OptionListDefined;
                    ReturnValue[i].NumberOfOpenedEmail.OptionListExclusive = objOutput[i].NumberOfOpenedEmail.OptionListExclusive;
                    ReturnValue[i].NumberOfOpenedEmail.Mandatory = objOutput[i].NumberOfOpenedEmail.Mandatory;
                    ReturnValue[i].NumberOfOpenedEmail.OptionListId = objOutput[i].NumberOfOpenedEmail.OptionListId;
                    ReturnValue[i].NumberOfOpenedEmail.ResourceId = objOutput[i].NumberOfOpenedEmail.ResourceId;
                    ReturnValue[i].NumberOfOpenedEmail.Modifiable = objOutput[i].NumberOfOpenedEmail.Modifiable;
                    ReturnValue[i].NumberOfOpenedEmail.FieldLabel = objOutput[i].NumberOfOpenedEmail.FieldLabel;
                    ReturnValue[i].NumberOfOpenedEmail.FieldName = objOutput[i].NumberOfOpenedEmail.FieldName;
                    ReturnValue[i].NumberOfOpenedEmail.Tag = objOutput[i].NumberOfOpenedEmail.Tag;
                // Same thirteen-member copy as the opened-email block, applied to the clicked-link
                // statistic. The bounds are copied alongside Value, so a client that validates
                // against them sees the data layer's limits.
                ReturnValue[i].NumberOfClickedLink.Value = objOutput[i].NumberOfClickedLink.Value;
                ReturnValue[i].NumberOfClickedLink.MaximumValue = objOutput[i].NumberOfClickedLink.MaximumValue;
                ReturnValue[i].NumberOfClickedLink.MinimumValue = objOutput[i].NumberOfClickedLink.MinimumValue;
                    ReturnValue[i].NumberOfClickedLink.Key = objOutput[i].NumberOfClickedLink.Key;
                    ReturnValue[i].NumberOfClickedLink.OptionListDefined = objOutput[i].NumberOfClickedLink.OptionListDefined;
                    ReturnValue[i].NumberOfClickedLink.OptionListExclusive = objOutput[i].NumberOfClickedLink.OptionListExclusive;
                    ReturnValue[i].NumberOfClickedLink.Mandatory = objOutput[i].NumberOfClickedLink.Mandatory;
                    ReturnValue[i].NumberOfClickedLink.OptionListId = objOutput[i].NumberOfClickedLink.OptionListId;
                    ReturnValue[i].NumberOfClickedLink.ResourceId = objOutput[i].NumberOfClickedLink.ResourceId;
                    ReturnValue[i].NumberOfClickedLink.Modifiable = objOutput[i].NumberOfClickedLink.Modifiable;
                    ReturnValue[i].NumberOfClickedLink.FieldLabel = objOutput[i].NumberOfClickedLink.FieldLabel;
                    ReturnValue[i].NumberOfClickedLink.FieldName = objOutput[i].NumberOfClickedLink.FieldName;
                    ReturnValue[i].NumberOfClickedLink.Tag = objOutput[i].NumberOfClickedLink.Tag;
                // The numbered clicked-link statistics (1 through 4) are independent members, each
                // copied in its own block. A mismatch in the suffix between the target and source
                // sides would silently cross two counts.
                ReturnValue[i].NumberOfClickedLink1.Value = objOutput[i].NumberOfClickedLink1.Value;
                ReturnValue[i].NumberOfClickedLink1.MaximumValue = objOutput[i].NumberOfClickedLink1.MaximumValue;
                ReturnValue[i].NumberOfClickedLink1.MinimumValue = objOutput[i].NumberOfClickedLink1.MinimumValue;
                    ReturnValue[i].NumberOfClickedLink1.Key = objOutput[i].NumberOfClickedLink1.Key;
                    ReturnValue[i].NumberOfClickedLink1.OptionListDefined = objOutput[i].NumberOfClickedLink1.OptionListDefined;
                    ReturnValue[i].NumberOfClickedLink1.OptionListExclusive = objOutput[i].NumberOfClickedLink1.OptionListExclusive;
                    ReturnValue[i].NumberOfClickedLink1.Mandatory = objOutput[i].NumberOfClickedLink1.Mandatory;
                    ReturnValue[i].NumberOfClickedLink1.OptionListId = objOutput[i].NumberOfClickedLink1.OptionListId;
                    ReturnValue[i].NumberOfClickedLink1.ResourceId = objOutput[i].NumberOfClickedLink1.ResourceId;
                    ReturnValue[i].NumberOfClickedLink1.Modifiable = objOutput[i].NumberOfClickedLink1.Modifiable;
                    ReturnValue[i].NumberOfClickedLink1.FieldLabel = objOutput[i].NumberOfClickedLink1.FieldLabel;
                    ReturnValue[i].NumberOfClickedLink1.FieldName = objOutput[i].NumberOfClickedLink1.FieldName;
                    ReturnValue[i].NumberOfClickedLink1.Tag = objOutput[i].NumberOfClickedLink1.Tag;
                ReturnValue[i].NumberOfClickedLink2.Value = objOutput[i].NumberOfClickedLink2.Value;
                ReturnValue[i].NumberOfClickedLink2.MaximumValue = objOutput[i].NumberOfClickedLink2.MaximumValue;
                ReturnValue[i].NumberOfClickedLink2.MinimumValue = objOutput[i].NumberOfClickedLink2.MinimumValue;
                    ReturnValue[i].NumberOfClickedLink2.Key = objOutput[i].NumberOfClickedLink2.Key;
                    ReturnValue[i].NumberOfClickedLink2.OptionListDefined = objOutput[i].NumberOfClickedLink2.OptionListDefined;
                    ReturnValue[i].NumberOfClickedLink2.OptionListExclusive = objOutput[i].NumberOfClickedLink2.OptionListExclusive;
                    ReturnValue[i].NumberOfClickedLink2.Mandatory = objOutput[i].NumberOfClickedLink2.Mandatory;
                    ReturnValue[i].NumberOfClickedLink2.OptionListId = objOutput[i].NumberOfClickedLink2.OptionListId;
                    ReturnValue[i].NumberOfClickedLink2.ResourceId = objOutput[i].NumberOfClickedLink2.ResourceId;
                    ReturnValue[i].NumberOfClickedLink2.Modifiable = objOutput[i].NumberOfClickedLink2.Modifiable;
                    ReturnValue[i].NumberOfClickedLink2.FieldLabel = objOutput[i].NumberOfClickedLink2.FieldLabel;
                    ReturnValue[i].NumberOfClickedLink2.FieldName = objOutput[i].NumberOfClickedLink2.FieldName;
                    ReturnValue[i].NumberOfClickedLink2.Tag = objOutput[i].NumberOfClickedLink2.Tag;
                ReturnValue[i].NumberOfClickedLink3.Value = objOutput[i].NumberOfClickedLink3.Value;
                ReturnValue[i].NumberOfClickedLink3.MaximumValue = objOutput[i].NumberOfClickedLink3.MaximumValue;
                ReturnValue[i].NumberOfClickedLink3.MinimumValue = objOutput[i].NumberOfClickedLink3.MinimumValue;
                    ReturnValue[i].NumberOfClickedLink3.Key = objOutput[i].NumberOfClickedLink3.Key;
                    ReturnValue[i].NumberOfClickedLink3.OptionListDefined = objOutput[i].NumberOfClickedLink3.OptionListDefined;
                    ReturnValue[i].NumberOfClickedLink3.OptionListExclusive = objOutput[i].NumberOfClickedLink3.OptionListExclusive;
                    ReturnValue[i].NumberOfClickedLink3.Mandatory = objOutput[i].NumberOfClickedLink3.Mandatory;
                    ReturnValue[i].NumberOfClickedLink3.OptionListId = objOutput[i].NumberOfClickedLink3.OptionListId;
                    ReturnValue[i].NumberOfClickedLink3.ResourceId = objOutput[i].NumberOfClickedLink3.ResourceId;
                    ReturnValue[i].NumberOfClickedLink3.Modifiable = objOutput[i].NumberOfClickedLink3.Modifiable;
                    ReturnValue[i].NumberOfClickedLink3.FieldLabel = objOutput[i].NumberOfClickedLink3.FieldLabel;
                    ReturnValue[i].NumberOfClickedLink3.FieldName = objOutput[i].NumberOfClickedLink3.FieldName;
                    ReturnValue[i].NumberOfClickedLink3.Tag = objOutput[i].NumberOfClickedLink3.Tag;
                ReturnValue[i].NumberOfClickedLink4.Value = objOutput[i].NumberOfClickedLink4.Value;
                ReturnValue[i].NumberOfClickedLink4.MaximumValue = objOutput[i].NumberOfClickedLink4.MaximumValue;
                ReturnValue[i].NumberOfClickedLink4.MinimumValue = objOutput[i].NumberOfClickedLink4.MinimumValue;
                    ReturnValue[i].NumberOfClickedLink4.Key = objOutput[i].NumberOfClickedLink4.Key;
                    ReturnValue[i].NumberOfClickedLink4.OptionListDefined = objOutput[i].NumberOfClickedLink4.OptionListDefined;
                    ReturnValue[i].NumberOfClickedLink4.OptionListExclusive = objOutput[i].NumberOfClickedLink4.OptionListExclusive;
                    ReturnValue[i].NumberOfClickedLink4.Mandatory = objOutput[i].NumberOfClickedLink4.Mandatory;
                    ReturnValue[i].NumberOfClickedLink4.OptionListId = objOutput[i].NumberOfClickedLink4.OptionListId;
                    ReturnValue[i].NumberOfClickedLink4.ResourceId = objOutput[i].NumberOfClickedLink4.ResourceId;
                    ReturnValue[i].NumberOfClickedLink4.Modifiable = objOutput[i].NumberOfClickedLink4.Modifiable;
                    ReturnValue[i].NumberOfClickedLink4.FieldLabel = objOutput[i].NumberOfClickedLink4.FieldLabel;
                    ReturnValue[i].NumberOfClickedLink4.FieldName = objOutput[i].NumberOfClickedLink4.FieldName;
                    ReturnValue[i].NumberOfClickedLink4.Tag = objOutput[i].NumberOfClickedLink4.Tag;
                // Last of the seven statistic blocks; the unsubscribe count follows the same
                // member list and order as the others.
                ReturnValue[i].NumberOfUnsubscribedClicked.Value = objOutput[i].NumberOfUnsubscribedClicked.Value;
                ReturnValue[i].NumberOfUnsubscribedClicked.MaximumValue = objOutput[i].NumberOfUnsubscribedClicked.MaximumValue;
                ReturnValue[i].NumberOfUnsubscribedClicked.MinimumValue = objOutput[i].NumberOfUnsubscribedClicked.MinimumValue;
                    ReturnValue[i].NumberOfUnsubscribedClicked.Key = objOutput[i].NumberOfUnsubscribedClicked.Key;
                    ReturnValue[i].NumberOfUnsubscribedClicked.OptionListDefined = objOutput[i].NumberOfUnsubscribedClicked.OptionListDefined;
                    ReturnValue[i].NumberOfUnsubscribedClicked.OptionListExclusive = objOutput[i].NumberOfUnsubscribedClicked.OptionListExclusive;
                    ReturnValue[i].NumberOfUnsubscribedClicked.Mandatory = objOutput[i].NumberOfUnsubscribedClicked.Mandatory;
                    ReturnValue[i].NumberOfUnsubscribedClicked.OptionListId = objOutput[i].NumberOfUnsubscribedClicked.OptionListId;
                    ReturnValue[i].NumberOfUnsubscribedClicked.ResourceId = objOutput[i].NumberOfUnsubscribedClicked.ResourceId;
                    ReturnValue[i].NumberOfUnsubscribedClicked.Modifiable = objOutput[i].NumberOfUnsubscribedClicked.Modifiable;
                    ReturnValue[i].NumberOfUnsubscribedClicked.FieldLabel = objOutput[i].NumberOfUnsubscribedClicked.FieldLabel;
                    ReturnValue[i].NumberOfUnsubscribedClicked.FieldName = objOutput[i].NumberOfUnsubscribedClicked.FieldName;
                    ReturnValue[i].NumberOfUnsubscribedClicked.Tag = objOutput[i].NumberOfUnsubscribedClicked.Tag;
                // These eight members are assigned directly rather than member by member. The
                // target holds whatever the source property returns, with no nested copying done
                // here.
                ReturnValue[i].CampaignActivity = objOutput[i].CampaignActivity;
                ReturnValue[i].CampaignTemplate = objOutput[i].CampaignTemplate;
                ReturnValue[i].Campaign = objOutput[i].Campaign;
                ReturnValue[i].Subscriber = objOutput[i].Subscriber;
                ReturnValue[i].ActivityType = objOutput[i].ActivityType;
                ReturnValue[i].ActivityStatus = objOutput[i].ActivityStatus;
                ReturnValue[i].OwnerAddressBook = objOutput[i].OwnerAddressBook;
                // Key is copied last. Together with OwnerAddressBook it lets the client refer back
                // to the same record in later calls.
                ReturnValue[i].Key = objOutput[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only reached for MxException. The ErrorDetail and ErrorMessage texts are carried to
            // the client, and the boolean tells it to read errMsg rather than ReturnValue.
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless the catch ran. A false return does not reset ReturnValue, which keeps
        // whatever it held at the point of failure.
        return isSuceess;
    }
    /// <summary>
    /// Returns the data layer's Q2 start date for fiscalYear as a string through ReturnValue.
    /// fiscalYear is passed unchanged, so any range checking is left to TaskAccess.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.TaskAccess oAccess = oAddBookM.CreateTaskAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // Assigned only after GetQ2StartDate returns, so an MxException from it leaves the
            // caller's string untouched.
            ReturnValue = oAccess.GetQ2StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Lists the groups visible to the logged-in user, copying each group's three text fields with
    /// their constraints and metadata into new Group objects.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            // Unlike the other methods, this one builds the access object directly instead of
            // going through the address book master. The login string is therefore handed to the
            // read call below, not to a factory.
            Valraria.Data.MxAbAccess oAccess = new Valraria.Data.MxAbAccess();
            // Set before GetGroupListForLoggedInUser so the flag applies to that read.
            oAccess.PopulateFieldLabels = false;
            Valraria.Data.GroupList objOutput = oAccess.GetGroupListForLoggedInUser(sLoginString);
            // Zero groups yields an empty array. Three groups yields three fresh Group objects,
            // each filled with 15 members per field times three fields, plus two direct members:
            // 47 assignments.
            ReturnValue = new Group[objOutput.Count];
            for (int i = 0; i < objOutput.Count; i++)
            {
                ReturnValue[i] = new Group();
                // Text fields carry four constraint members ahead of Value: the two user or group
                // key requirements and the character limits. After Value come the same ten
                // metadata members used for the statistic fields.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = objOutput[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = objOutput[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = objOutput[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = objOutput[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = objOutput[i].InternalGroupId.Value;
                    ReturnValue[i].InternalGroupId.Key = objOutput[i].InternalGroupId.Key;
                    ReturnValue[i].InternalGroupId.OptionListDefined = objOutput[i].InternalGroupId.OptionListDefined;
                    ReturnValue[i].InternalGroupId.OptionListExclusive = objOutput[i].InternalGroupId.OptionListExclusive;
                    ReturnValue[i].InternalGroupId.Mandatory = objOutput[i].InternalGroupId.Mandatory;
                    ReturnValue[i].InternalGroupId.OptionListId = objOutput[i].InternalGroupId.OptionListId;
                    ReturnValue[i].InternalGroupId.ResourceId = objOutput[i].InternalGroupId.ResourceId;
                    ReturnValue[i].InternalGroupId.Modifiable = objOutput[i].InternalGroupId.Modifiable;
                    ReturnValue[i].InternalGroupId.FieldLabel = objOutput[i].InternalGroupId.FieldLabel;
                    ReturnValue[i].InternalGroupId.FieldName = objOutput[i].InternalGroupId.FieldName;
                    ReturnValue[i].InternalGroupId.Tag = objOutput[i].InternalGroupId.Tag;
                // Name follows the InternalGroupId block member for member. Keeping the two in the
                // same order makes a skipped member easy to spot.
                ReturnValue[i].Name.MustBeUserOrGroupKey = objOutput[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = objOutput[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = objOutput[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = objOutput[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = objOutput[i].Name.Value;
                    ReturnValue[i].Name.Key = objOutput[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = objOutput[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = objOutput[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = objOutput[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = objOutput[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = objOutput[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = objOutput[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = objOutput[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = objOutput[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = objOutput[i].Name.Tag;
                // Id is a separate field from InternalGroupId and Key, and each of the three is
                // copied independently.
                ReturnValue[i].Id.MustBeUserOrGroupKey = objOutput[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = objOutput[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = objOutput[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = objOutput[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = objOutput[i].Id.Value;
                    ReturnValue[i].Id.Key = objOutput[i].Id.Key;
                    ReturnValue[i].Id.OptionListDefined = objOutput[i].Id.OptionListDefined;
                    ReturnValue[i].Id.OptionListExclusive = objOutput[i].Id.OptionListExclusive;
                    ReturnValue[i].Id.Mandatory = objOutput[i].Id.Mandatory;
                    ReturnValue[i].Id.OptionListId = objOutput[i].Id.OptionListId;
                    ReturnValue[i].Id.ResourceId = objOutput[i].Id.ResourceId;
                    ReturnValue[i].Id.Modifiable = objOutput[i].Id.Modifiable;
                    ReturnValue[i].Id.FieldLabel = objOutput[i].Id.FieldLabel;
                    ReturnValue[i].Id.FieldName = objOutput[i].Id.FieldName;
                    ReturnValue[i].Id.Tag = objOutput[i].Id.Tag;
                // OwnerAddressBook and Key are assigned whole, as with the campaign status
                // records.
                ReturnValue[i].OwnerAddressBook = objOutput[i].OwnerAddressBook;
                ReturnValue[i].Key = objOutput[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Passes the template and both path arguments straight to DownloadEmailTemplateGraphics and
    /// returns its string result. The paths are not checked or combined here.
    /// </summary>
    [WebMethod]
    public bool EmailAccessDownloadEmailTemplateGraphics(string sLoginString, string emailTemplate, string applicationPath, string applicationTempFolderPath, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.EmailAccess oAccess = oAddBookM.CreateEmailAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The argument order must match the data-layer signature: template, application path,
            // temp folder path. Swapping the two path strings would still compile.
            ReturnValue = oAccess.DownloadEmailTemplateGraphics(emailTemplate, applicationPath, applicationTempFolderPath);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Marks every appointment in appointmentKeyList complete. The only output is the boolean and
    /// errMsg; there is no ReturnValue.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessMarkComplete(string sLoginString, ArrayList appointmentKeyList, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.AppointmentAccess oAccess = oAddBookM.CreateAppointmentAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The ArrayList is forwarded as received. Its element types, and what an empty or null
            // list does, are decided by MarkComplete.
            oAccess.MarkComplete(appointmentKeyList);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Returns the key of the user the login string resolves to, as seen through the appointment
    /// access object.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.AppointmentAccess oAccess = oAddBookM.CreateAppointmentAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The key comes from the access object created for sLoginString, so two calls with
            // different login strings can return different keys.
            ReturnValue = oAccess.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Returns the next quarter end date as a string computed by UserAccess for the logged-in user.
    /// This method does no date arithmetic itself.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.UserAccess oAccess = oAddBookM.CreateUserAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // Assigned only on success, so after an MxException the caller's string is unchanged.
            ReturnValue = oAccess.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Returns the default startup favorite list as a single string from AbEntryAccess. Any format
    /// inside that string is defined by the data layer.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadDefaultStartupFavoriteList(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess oAccess = oAddBookM.CreateAbEntryAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // An MxException here leaves ReturnValue as passed in, and the method returns false.
            ReturnValue = oAccess.ReadDefaultStartupFavoriteList();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Returns the current quarter's start date as a string, obtained through the
    /// user-defined-field access object rather than the user or task access used by the other date
    /// methods.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess oAccess = oAddBookM.CreateUdfAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The value is passed through unchanged; no parsing or formatting happens before it
            // reaches the client.
            ReturnValue = oAccess.GetThisQuarterStartDate();
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
    /// <summary>
    /// Returns the Q1 end date for fiscalYear via ActionPlanAccess. It mirrors the Q2 start date
    /// method above, except for the access type and the operation called.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuceess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddBookM = this.GetAddressBookMaster();
            Valraria.Data.ActionPlanAccess oAccess = oAddBookM.CreateActionPlanAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // Assigned after GetQ1EndDate returns, so a failure leaves ReturnValue as passed in
            // and makes the method return false with errMsg filled.
            ReturnValue = oAccess.GetQ1EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuceess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuceess;
    }
}
