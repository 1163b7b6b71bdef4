/*
 * Exposes a handful of data-layer operations as SOAP web methods, and every method follows the
 * same path: get the AddressBookMaster, create the access object for the caller's login string,
 * turn off field labels, run one operation and map any MxException to a false return plus an
 * ErrorMessage. The results come back to the client through ref parameters.
 * NewsItemAccessSendEmailAlerts does more work than the others. It copies the client's NewsItem
 * into a fresh data-layer NewsItem, sends the alerts, then copies every field and its metadata
 * back into the ref parameter. No state is kept between calls; each request builds its own access
 * object.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Data objects for the Valraria Web Services 
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Methods
    #region Customization Access
    /// <summary>
    /// Returns true and sets ReturnValue to the date string the data layer gives. If an MxException
    /// is thrown, it returns false, fills errMsg and leaves ReturnValue as the caller sent it,
    /// because the assignment is the last step in the try block.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetThisQuarterStartDate( 
        string                sLoginString,
        ref string            ReturnValue,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // An out parameter must be assigned on every path, so errMsg starts as null and a
        // successful call hands back null.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();
            
            // Create access
            CustomizationAccess access = abMaster.CreateCustomizationAccess(sLoginString);
            
            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Perform operation
            ReturnValue = access.GetThisQuarterStartDate();
        }
        catch (MxException ex)
        {
            // Only MxException is caught here. Any other exception type leaves the method without
            // a bool result.
            functionResult = false;
            // A new ErrorMessage is built only on failure, so a non-null errMsg is itself a sign
            // of failure.
            errMsg = new ErrorMessage();
            // Detail and Message are copied straight from the exception, so the client sees the
            // data layer's own wording.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #region Option Access
    /// <summary>
    /// Passes fiscalYear unchanged to OptionAccess.GetQ3StartDate; this method does no range check
    /// on it. On success ReturnValue receives the returned string. On MxException the method
    /// returns false and ReturnValue keeps the caller's value.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetQ3StartDate( 
        string                sLoginString,
        int                   fiscalYear,
        ref string            ReturnValue,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // Set before the try block so that the out rule is met on the success path as well.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();
            
            // Create access
            OptionAccess access = abMaster.CreateOptionAccess(sLoginString);
            
            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Perform operation
            ReturnValue = access.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            // This maps a data-layer failure to the false return in the same way as the other
            // methods.
            functionResult = false;
            // errMsg stays null unless this catch block runs.
            errMsg = new ErrorMessage();
            // The Detail text comes from ex.ErrorDetail.
            errMsg.Detail = ex.ErrorDetail;
            // The Message text comes from ex.ErrorMessage.
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #region Task Access
    /// <summary>
    /// The result is an int fiscal month taken from TaskAccess, written into ReturnValue only when
    /// the call completes without an MxException.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetCurrentFiscalMonth( 
        string                sLoginString,
        ref int               ReturnValue,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // Initialised up front because the catch block assigns it only on failure.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();
            
            // Create access
            TaskAccess access = abMaster.CreateTaskAccess(sLoginString);
            
            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Perform operation
            ReturnValue = access.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            // The false return and a non-null errMsg are the only signals of failure, since
            // ReturnValue is not reset.
            functionResult = false;
            // Built fresh on each failure, so nothing is shared between requests.
            errMsg = new ErrorMessage();
            // Detail is copied from the exception.
            errMsg.Detail = ex.ErrorDetail;
            // Message is copied from the exception.
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #region Appointment Access
    /// <summary>
    /// This has the same shape as TaskAccessGetCurrentFiscalMonth, but the month comes from
    /// AppointmentAccess. The two go through separate access objects created from the same login
    /// string.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetCurrentFiscalMonth( 
        string                sLoginString,
        ref int               ReturnValue,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // Assigned before any work so the out parameter is set even when the try block finishes
        // normally.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();
            
            // Create access
            AppointmentAccess access = abMaster.CreateAppointmentAccess(sLoginString);
            
            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Perform operation
            ReturnValue = access.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            // Reached only for MxException; the int ReturnValue is left untouched.
            functionResult = false;
            // The error object is created only here.
            errMsg = new ErrorMessage();
            // Detail is copied from the exception.
            errMsg.Detail = ex.ErrorDetail;
            // Message is copied from the exception.
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #region NewsItem Access
    /// <summary>
    /// The order of steps matters. The client's NewsItem is copied into a new data-layer NewsItem,
    /// SendEmailAlerts runs on that copy, and only then is the copy's state written back into
    /// pNewsItem. If SendEmailAlerts throws an MxException, the copy-back is skipped and pNewsItem
    /// reaches the caller exactly as sent. The six string and int arguments are forwarded
    /// unchanged.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessSendEmailAlerts(
        string                sLoginString,
        ref NewsItem          pNewsItem,
        string                sFrom,
        string                sSubjectPrefix,
        string                sBodyPrefix,
        string                sBodySuffix,
        string                sCategory,
        int                   iInterestsTypeId,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // Null here means success; the catch block below is the only place that replaces it.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Create access
            NewsItemAccess access = abMaster.CreateNewsItemAccess(sLoginString);

            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Create data object
            Valraria.Data.NewsItem DataNewsItem = new Valraria.Data.NewsItem();

            // Copy from input news item
            if (pNewsItem.Key != null && pNewsItem.Key.Length > 0)
            {
                // Only a non-null, non-empty key is applied. Otherwise the fresh data object keeps
                // whatever key it was constructed with.
                DataNewsItem.ResetKey(pNewsItem.Key);
            }
            // Each field is copied in only when the freshly built data object reports it as
            // Modifiable. A field the data layer marks read-only keeps its own value, whatever the
            // client sent.
            if (DataNewsItem.Headline.Modifiable == true)
            {
                // A null client value is skipped, so the data object's default stays in place.
                if (pNewsItem.Headline.Value != null)
                {
                    // The client's value is used only when it is non-null.
                    DataNewsItem.Headline.Value = pNewsItem.Headline.Value;
                }
                // Tag is copied even when Value was null, so a client can set a tag without a
                // value.
                DataNewsItem.Headline.Tag = pNewsItem.Headline.Tag;
            }
            // UserContext follows the same Modifiable gate and null-skip rule as Headline.
            if (DataNewsItem.UserContext.Modifiable == true)
            {
                // A null value leaves the default untouched.
                if (pNewsItem.UserContext.Value != null)
                {
                    // The client's value is copied only when it is non-null.
                    DataNewsItem.UserContext.Value = pNewsItem.UserContext.Value;
                }
                // Tag is copied whenever the field is modifiable.
                DataNewsItem.UserContext.Tag = pNewsItem.UserContext.Tag;
            }
            // LinkType and Importance copy Value with no null check, unlike the string fields
            // above and below.
            if (DataNewsItem.LinkType.Modifiable == true)
            {
                // Assigned directly from the client's LinkType.
                DataNewsItem.LinkType.Value = pNewsItem.LinkType.Value;
                // Tag is copied alongside Value.
                DataNewsItem.LinkType.Tag = pNewsItem.LinkType.Tag;
            }
            // This uses the same unchecked copy as LinkType.
            if (DataNewsItem.Importance.Modifiable == true)
            {
                // Assigned directly from the client's Importance.
                DataNewsItem.Importance.Value = pNewsItem.Importance.Value;
                // Tag is copied alongside Value.
                DataNewsItem.Importance.Tag = pNewsItem.Importance.Tag;
            }
            // ReleaseDate has three separately settable parts. Each is applied only when non-null,
            // in the order time, date, whole value.
            if (DataNewsItem.ReleaseDate.Modifiable == true)
            {
                // The time part is skipped when null.
                if (pNewsItem.ReleaseDate.TimeValue != null)
                {
                    // The client's time part is copied.
                    DataNewsItem.ReleaseDate.TimeValue = pNewsItem.ReleaseDate.TimeValue;
                }
                // The date part is skipped when null.
                if (pNewsItem.ReleaseDate.DateValue != null)
                {
                    // The client's date part is copied.
                    DataNewsItem.ReleaseDate.DateValue = pNewsItem.ReleaseDate.DateValue;
                }
                // The combined value is checked last.
                if (pNewsItem.ReleaseDate.Value != null)
                {
                    // This is applied after TimeValue and DateValue.
                    DataNewsItem.ReleaseDate.Value = pNewsItem.ReleaseDate.Value;
                }
                // Tag is copied whenever ReleaseDate is modifiable.
                DataNewsItem.ReleaseDate.Tag = pNewsItem.ReleaseDate.Tag;
            }
            // KeyWords uses the same gate and null rule as the other string fields.
            if (DataNewsItem.KeyWords.Modifiable == true)
            {
                // A null value keeps the default.
                if (pNewsItem.KeyWords.Value != null)
                {
                    // The client's value is copied only when non-null.
                    DataNewsItem.KeyWords.Value = pNewsItem.KeyWords.Value;
                }
                // Tag is copied whenever the field is modifiable.
                DataNewsItem.KeyWords.Tag = pNewsItem.KeyWords.Tag;
            }
            // Abstract follows the same rule.
            if (DataNewsItem.Abstract.Modifiable == true)
            {
                // A null value keeps the default.
                if (pNewsItem.Abstract.Value != null)
                {
                    // The client's value is copied only when non-null.
                    DataNewsItem.Abstract.Value = pNewsItem.Abstract.Value;
                }
                // Tag is copied whenever the field is modifiable.
                DataNewsItem.Abstract.Tag = pNewsItem.Abstract.Tag;
            }
            // StoryText follows the same rule.
            if (DataNewsItem.StoryText.Modifiable == true)
            {
                // A null value keeps the default.
                if (pNewsItem.StoryText.Value != null)
                {
                    // The client's value is copied only when non-null.
                    DataNewsItem.StoryText.Value = pNewsItem.StoryText.Value;
                }
                // Tag is copied whenever the field is modifiable.
                DataNewsItem.StoryText.Tag = pNewsItem.StoryText.Tag;
            }
            // If AB not specified then use Request Server User's AB
            if (pNewsItem.OwnerAddressBook != null)
            {
                // Unlike the fields above, this is not gated on Modifiable. A null owner leaves
                // the data object's own setting in place.
                DataNewsItem.OwnerAddressBook = pNewsItem.OwnerAddressBook;
            }

            // Perform operation
            access.SendEmailAlerts(
                DataNewsItem,
                sFrom,
                sSubjectPrefix,
                sBodyPrefix,
                sBodySuffix,
                sCategory,
                iInterestsTypeId);

            // Copy new MxData NewsItem to NewsItem
            pNewsItem.Headline.MustBeUserOrGroupKey = DataNewsItem.Headline.MustBeUserOrGroupKey;
            // From here every property is overwritten from the data object, including ones the
            // client never set. After a successful call the client therefore gets the server's
            // full field metadata.
            pNewsItem.Headline.MustBeUserKey = DataNewsItem.Headline.MustBeUserKey;
            pNewsItem.Headline.MaximumCharacters = DataNewsItem.Headline.MaximumCharacters;
            pNewsItem.Headline.MinimumCharacters = DataNewsItem.Headline.MinimumCharacters;
            // For a field that was not modifiable, this replaces the client's value with the data
            // layer's value.
            pNewsItem.Headline.Value = DataNewsItem.Headline.Value;
            pNewsItem.Headline.Key = DataNewsItem.Headline.Key;
            pNewsItem.Headline.OptionListDefined = DataNewsItem.Headline.OptionListDefined;
            pNewsItem.Headline.OptionListExclusive = DataNewsItem.Headline.OptionListExclusive;
            pNewsItem.Headline.Mandatory = DataNewsItem.Headline.Mandatory;
            pNewsItem.Headline.OptionListId = DataNewsItem.Headline.OptionListId;
            pNewsItem.Headline.ResourceId = DataNewsItem.Headline.ResourceId;
            // Modifiable is echoed back so the client can tell which fields the next call will
            // accept.
            pNewsItem.Headline.Modifiable = DataNewsItem.Headline.Modifiable;
            pNewsItem.Headline.FieldLabel = DataNewsItem.Headline.FieldLabel;
            pNewsItem.Headline.FieldName = DataNewsItem.Headline.FieldName;
            pNewsItem.Headline.Tag = DataNewsItem.Headline.Tag;
            // The UserContext block copies the same set of string metadata as Headline.
            pNewsItem.UserContext.MustBeUserOrGroupKey = DataNewsItem.UserContext.MustBeUserOrGroupKey;
            pNewsItem.UserContext.MustBeUserKey = DataNewsItem.UserContext.MustBeUserKey;
            pNewsItem.UserContext.MaximumCharacters = DataNewsItem.UserContext.MaximumCharacters;
            pNewsItem.UserContext.MinimumCharacters = DataNewsItem.UserContext.MinimumCharacters;
            // This returns the value the data object holds after the send.
            pNewsItem.UserContext.Value = DataNewsItem.UserContext.Value;
            pNewsItem.UserContext.Key = DataNewsItem.UserContext.Key;
            pNewsItem.UserContext.OptionListDefined = DataNewsItem.UserContext.OptionListDefined;
            pNewsItem.UserContext.OptionListExclusive = DataNewsItem.UserContext.OptionListExclusive;
            pNewsItem.UserContext.Mandatory = DataNewsItem.UserContext.Mandatory;
            pNewsItem.UserContext.OptionListId = DataNewsItem.UserContext.OptionListId;
            pNewsItem.UserContext.ResourceId = DataNewsItem.UserContext.ResourceId;
            pNewsItem.UserContext.Modifiable = DataNewsItem.UserContext.Modifiable;
            pNewsItem.UserContext.FieldLabel = DataNewsItem.UserContext.FieldLabel;
            pNewsItem.UserContext.FieldName = DataNewsItem.UserContext.FieldName;
            pNewsItem.UserContext.Tag = DataNewsItem.UserContext.Tag;
            // The LinkType and Importance blocks carry MinimumValue and MaximumValue instead of
            // character limits and user-key flags.
            pNewsItem.LinkType.Value = DataNewsItem.LinkType.Value;
            pNewsItem.LinkType.MaximumValue = DataNewsItem.LinkType.MaximumValue;
            pNewsItem.LinkType.MinimumValue = DataNewsItem.LinkType.MinimumValue;
            pNewsItem.LinkType.Key = DataNewsItem.LinkType.Key;
            pNewsItem.LinkType.OptionListDefined = DataNewsItem.LinkType.OptionListDefined;
            pNewsItem.LinkType.OptionListExclusive = DataNewsItem.LinkType.OptionListExclusive;
            pNewsItem.LinkType.Mandatory = DataNewsItem.LinkType.Mandatory;
            pNewsItem.LinkType.OptionListId = DataNewsItem.LinkType.OptionListId;
            pNewsItem.LinkType.ResourceId = DataNewsItem.LinkType.ResourceId;
            pNewsItem.LinkType.Modifiable = DataNewsItem.LinkType.Modifiable;
            pNewsItem.LinkType.FieldLabel = DataNewsItem.LinkType.FieldLabel;
            pNewsItem.LinkType.FieldName = DataNewsItem.LinkType.FieldName;
            pNewsItem.LinkType.Tag = DataNewsItem.LinkType.Tag;
            // Importance is returned as the data object holds it after the call.
            pNewsItem.Importance.Value = DataNewsItem.Importance.Value;
            pNewsItem.Importance.MaximumValue = DataNewsItem.Importance.MaximumValue;
            pNewsItem.Importance.MinimumValue = DataNewsItem.Importance.MinimumValue;
            pNewsItem.Importance.Key = DataNewsItem.Importance.Key;
            pNewsItem.Importance.OptionListDefined = DataNewsItem.Importance.OptionListDefined;
            pNewsItem.Importance.OptionListExclusive = DataNewsItem.Importance.OptionListExclusive;
            pNewsItem.Importance.Mandatory = DataNewsItem.Importance.Mandatory;
            pNewsItem.Importance.OptionListId = DataNewsItem.Importance.OptionListId;
            pNewsItem.Importance.ResourceId = DataNewsItem.Importance.ResourceId;
            pNewsItem.Importance.Modifiable = DataNewsItem.Importance.Modifiable;
            pNewsItem.Importance.FieldLabel = DataNewsItem.Importance.FieldLabel;
            pNewsItem.Importance.FieldName = DataNewsItem.Importance.FieldName;
            pNewsItem.Importance.Tag = DataNewsItem.Importance.Tag;
            // NullPossible is copied only on the return trip; the client cannot set it.
            pNewsItem.ReleaseDate.NullPossible = DataNewsItem.ReleaseDate.NullPossible;
            pNewsItem.ReleaseDate.TimeValue = DataNewsItem.ReleaseDate.TimeValue;
            pNewsItem.ReleaseDate.DateValue = DataNewsItem.ReleaseDate.DateValue;
            // The time, date and combined values are all returned, even when the client supplied
            // only some of them.
            pNewsItem.ReleaseDate.Value = DataNewsItem.ReleaseDate.Value;
            // The three patterns come from static MxDateTime members, not from DataNewsItem, so
            // every returned item carries the same patterns.
            pNewsItem.ReleaseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pNewsItem.ReleaseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pNewsItem.ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pNewsItem.ReleaseDate.Key = DataNewsItem.ReleaseDate.Key;
            pNewsItem.ReleaseDate.OptionListDefined = DataNewsItem.ReleaseDate.OptionListDefined;
            pNewsItem.ReleaseDate.OptionListExclusive = DataNewsItem.ReleaseDate.OptionListExclusive;
            pNewsItem.ReleaseDate.Mandatory = DataNewsItem.ReleaseDate.Mandatory;
            pNewsItem.ReleaseDate.OptionListId = DataNewsItem.ReleaseDate.OptionListId;
            pNewsItem.ReleaseDate.ResourceId = DataNewsItem.ReleaseDate.ResourceId;
            pNewsItem.ReleaseDate.Modifiable = DataNewsItem.ReleaseDate.Modifiable;
            pNewsItem.ReleaseDate.FieldLabel = DataNewsItem.ReleaseDate.FieldLabel;
            pNewsItem.ReleaseDate.FieldName = DataNewsItem.ReleaseDate.FieldName;
            pNewsItem.ReleaseDate.Tag = DataNewsItem.ReleaseDate.Tag;
            // KeyWords metadata is returned in full, in the same way as Headline.
            pNewsItem.KeyWords.MustBeUserOrGroupKey = DataNewsItem.KeyWords.MustBeUserOrGroupKey;
            pNewsItem.KeyWords.MustBeUserKey = DataNewsItem.KeyWords.MustBeUserKey;
            pNewsItem.KeyWords.MaximumCharacters = DataNewsItem.KeyWords.MaximumCharacters;
            pNewsItem.KeyWords.MinimumCharacters = DataNewsItem.KeyWords.MinimumCharacters;
            pNewsItem.KeyWords.Value = DataNewsItem.KeyWords.Value;
            pNewsItem.KeyWords.Key = DataNewsItem.KeyWords.Key;
            pNewsItem.KeyWords.OptionListDefined = DataNewsItem.KeyWords.OptionListDefined;
            pNewsItem.KeyWords.OptionListExclusive = DataNewsItem.KeyWords.OptionListExclusive;
            pNewsItem.KeyWords.Mandatory = DataNewsItem.KeyWords.Mandatory;
            pNewsItem.KeyWords.OptionListId = DataNewsItem.KeyWords.OptionListId;
            pNewsItem.KeyWords.ResourceId = DataNewsItem.KeyWords.ResourceId;
            pNewsItem.KeyWords.Modifiable = DataNewsItem.KeyWords.Modifiable;
            pNewsItem.KeyWords.FieldLabel = DataNewsItem.KeyWords.FieldLabel;
            pNewsItem.KeyWords.FieldName = DataNewsItem.KeyWords.FieldName;
            pNewsItem.KeyWords.Tag = DataNewsItem.KeyWords.Tag;
            // Abstract metadata is returned in full.
            pNewsItem.Abstract.MustBeUserOrGroupKey = DataNewsItem.Abstract.MustBeUserOrGroupKey;
            pNewsItem.Abstract.MustBeUserKey = DataNewsItem.Abstract.MustBeUserKey;
            pNewsItem.Abstract.MaximumCharacters = DataNewsItem.Abstract.MaximumCharacters;
            pNewsItem.Abstract.MinimumCharacters = DataNewsItem.Abstract.MinimumCharacters;
            pNewsItem.Abstract.Value = DataNewsItem.Abstract.Value;
            pNewsItem.Abstract.Key = DataNewsItem.Abstract.Key;
            pNewsItem.Abstract.OptionListDefined = DataNewsItem.Abstract.OptionListDefined;
            pNewsItem.Abstract.OptionListExclusive = DataNewsItem.Abstract.OptionListExclusive;
            pNewsItem.Abstract.Mandatory = DataNewsItem.Abstract.Mandatory;
            pNewsItem.Abstract.OptionListId = DataNewsItem.Abstract.OptionListId;
            pNewsItem.Abstract.ResourceId = DataNewsItem.Abstract.ResourceId;
            pNewsItem.Abstract.Modifiable = DataNewsItem.Abstract.Modifiable;
            pNewsItem.Abstract.FieldLabel = DataNewsItem.Abstract.FieldLabel;
            pNewsItem.Abstract.FieldName = DataNewsItem.Abstract.FieldName;
            pNewsItem.Abstract.Tag = DataNewsItem.Abstract.Tag;
            // StoryText metadata is returned in full.
            pNewsItem.StoryText.MustBeUserOrGroupKey = DataNewsItem.StoryText.MustBeUserOrGroupKey;
            pNewsItem.StoryText.MustBeUserKey = DataNewsItem.StoryText.MustBeUserKey;
            pNewsItem.StoryText.MaximumCharacters = DataNewsItem.StoryText.MaximumCharacters;
            pNewsItem.StoryText.MinimumCharacters = DataNewsItem.StoryText.MinimumCharacters;
            pNewsItem.StoryText.Value = DataNewsItem.StoryText.Value;
            pNewsItem.StoryText.Key = DataNewsItem.StoryText.Key;
            pNewsItem.StoryText.OptionListDefined = DataNewsItem.StoryText.OptionListDefined;
            pNewsItem.StoryText.OptionListExclusive = DataNewsItem.StoryText.OptionListExclusive;
            pNewsItem.StoryText.Mandatory = DataNewsItem.StoryText.Mandatory;
            pNewsItem.StoryText.OptionListId = DataNewsItem.StoryText.OptionListId;
            pNewsItem.StoryText.ResourceId = DataNewsItem.StoryText.ResourceId;
            pNewsItem.StoryText.Modifiable = DataNewsItem.StoryText.Modifiable;
            pNewsItem.StoryText.FieldLabel = DataNewsItem.StoryText.FieldLabel;
            pNewsItem.StoryText.FieldName = DataNewsItem.StoryText.FieldName;
            pNewsItem.StoryText.Tag = DataNewsItem.StoryText.Tag;
            // This returns the owner the data object ended up with, which may differ from the one
            // the client sent.
            pNewsItem.OwnerAddressBook = DataNewsItem.OwnerAddressBook;
            // The key is copied last, reflecting whatever key the data object holds after the
            // send.
            pNewsItem.Key = DataNewsItem.Key;
        }
        catch (MxException ex)
        {
            functionResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #region ColoringRule Access
    /// <summary>
    /// This returns no data. A true result means only that SetDescription finished without an
    /// MxException. The key and description are forwarded unchecked.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessSetDescription(
        string                sLoginString,
        string                ColoringRuleKey,
        string                description,
        out ErrorMessage      errMsg)
    {
        // Initialize all out variables
        bool functionResult = true;
        // Null on success, as in the other methods.
        errMsg = null;

        // Create MxData instance
        try
        {
            // Get AddressBookMaster
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Create access
            ColoringRuleAccess access = abMaster.CreateColoringRuleAccess(sLoginString);

            // Remove field labels from fields
            access.PopulateFieldLabels = false;

            // Perform operation
            access.SetDescription(ColoringRuleKey, description);
        }
        catch (MxException ex)
        {
            // Only an MxException from the master, the access creation or SetDescription leads
            // here.
            functionResult = false;
            // The error object is built on failure only.
            errMsg = new ErrorMessage();
            // Detail is copied from the exception.
            errMsg.Detail = ex.ErrorDetail;
            // Message is copied from the exception.
            errMsg.Message = ex.ErrorMessage;
        }

        // Return result
        return functionResult;
    }
    #endregion
    #endregion
}
