public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute publishes this method as an operation of the ASMX web service. The
    /// bool return value and both out parameters are sent back to the caller in the response. A
    /// client therefore reads success or failure from the return value, gets the campaign from
    /// NewAutomatedCampaign, and finds the failure details in errMsg.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool CreateNewAutomatedCampaign(out AutomatedCampaign NewAutomatedCampaign, out ErrorMessage errMsg)
    {
        // The method starts out as a success. Only the MxException handler below sets this to
        // false, so any run that reaches the return statement without entering that handler
        // reports true to the caller.
        bool result = true;
        // C# requires every out parameter to be assigned on each path that returns. Setting this
        // to null first covers the case where the Valraria.Data.AutomatedCampaign constructor
        // itself throws an MxException: the caller then receives false and a null campaign rather
        // than an empty object.
        NewAutomatedCampaign = null;
        // This stays null on success and is replaced by an ErrorMessage only inside the catch
        // block. A non-null errMsg therefore goes together with a false return value.
        errMsg = null;
        // The try block covers the construction of both objects and every assignment below, so an
        // MxException thrown by any getter or setter reaches the same handler. Other exception
        // types are not caught here and leave the method unchanged. One example is a
        // NullReferenceException from a nested field object that was never created.
        try
        {
            // The source object comes from the parameterless constructor, and nothing is passed to
            // it. The values sent back therefore depend only on what that constructor sets up;
            // this method adds no input of its own. Every value read in the rest of the try block
            // comes from this single instance.
            Valraria.Data.AutomatedCampaign RtnObj = new Valraria.Data.AutomatedCampaign();
            // The new object is assigned to the out parameter before any field is filled. If an
            // MxException is thrown partway through, the caller gets false, a filled errMsg and
            // this partly filled object. For example, a failure while reading CreationDate leaves
            // TotalSent through CompletionDate set, and CreationDate onward as this constructor
            // left them.
            NewAutomatedCampaign = new AutomatedCampaign();
            // Each field is transferred one property at a time through a nested object. Both
            // NewAutomatedCampaign.TotalSent and RtnObj.TotalSent must already exist after their
            // constructors run. This block uses the numeric shape: Value, MaximumValue and
            // MinimumValue, followed by the ten properties that every field group shares, Key
            // through Tag, thirteen assignments in all.
            NewAutomatedCampaign.TotalSent.Value = RtnObj.TotalSent.Value;
            // The range limits are assigned after Value, and nothing in this method compares Value
            // with them. A Value outside MinimumValue..MaximumValue is passed on unchanged, so any
            // range checking depends on whoever reads these properties.
            NewAutomatedCampaign.TotalSent.MaximumValue = RtnObj.TotalSent.MaximumValue;
            NewAutomatedCampaign.TotalSent.MinimumValue = RtnObj.TotalSent.MinimumValue;
            // Key, the three option-list properties, Mandatory, ResourceId, Modifiable,
            // FieldLabel, FieldName and Tag recur in this order in every field group below.
            // Because the order is kept, a missing property shows up when one block is compared
            // line by line with its neighbour.
            NewAutomatedCampaign.TotalSent.Key = RtnObj.TotalSent.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are separate properties
            // assigned one after another. This method does not check that they agree with each
            // other; it forwards all three as the data object reports them.
            NewAutomatedCampaign.TotalSent.OptionListDefined = RtnObj.TotalSent.OptionListDefined;
            NewAutomatedCampaign.TotalSent.OptionListExclusive = RtnObj.TotalSent.OptionListExclusive;
            // Mandatory and Modifiable are forwarded as they are. The caller receives the required
            // and editable flags for TotalSent exactly as the data object reports them.
            NewAutomatedCampaign.TotalSent.Mandatory = RtnObj.TotalSent.Mandatory;
            NewAutomatedCampaign.TotalSent.OptionListId = RtnObj.TotalSent.OptionListId;
            NewAutomatedCampaign.TotalSent.ResourceId = RtnObj.TotalSent.ResourceId;
            NewAutomatedCampaign.TotalSent.Modifiable = RtnObj.TotalSent.Modifiable;
            NewAutomatedCampaign.TotalSent.FieldLabel = RtnObj.TotalSent.FieldLabel;
            NewAutomatedCampaign.TotalSent.FieldName = RtnObj.TotalSent.FieldName;
            NewAutomatedCampaign.TotalSent.Tag = RtnObj.TotalSent.Tag;
            // TotalSubscribers repeats the numeric shape used for TotalSent: the same thirteen
            // assignments in the same order, with only the field name changed.
            NewAutomatedCampaign.TotalSubscribers.Value = RtnObj.TotalSubscribers.Value;
            NewAutomatedCampaign.TotalSubscribers.MaximumValue = RtnObj.TotalSubscribers.MaximumValue;
            NewAutomatedCampaign.TotalSubscribers.MinimumValue = RtnObj.TotalSubscribers.MinimumValue;
            NewAutomatedCampaign.TotalSubscribers.Key = RtnObj.TotalSubscribers.Key;
            NewAutomatedCampaign.TotalSubscribers.OptionListDefined = RtnObj.TotalSubscribers.OptionListDefined;
            NewAutomatedCampaign.TotalSubscribers.OptionListExclusive = RtnObj.TotalSubscribers.OptionListExclusive;
            NewAutomatedCampaign.TotalSubscribers.Mandatory = RtnObj.TotalSubscribers.Mandatory;
            NewAutomatedCampaign.TotalSubscribers.OptionListId = RtnObj.TotalSubscribers.OptionListId;
            NewAutomatedCampaign.TotalSubscribers.ResourceId = RtnObj.TotalSubscribers.ResourceId;
            NewAutomatedCampaign.TotalSubscribers.Modifiable = RtnObj.TotalSubscribers.Modifiable;
            NewAutomatedCampaign.TotalSubscribers.FieldLabel = RtnObj.TotalSubscribers.FieldLabel;
            NewAutomatedCampaign.TotalSubscribers.FieldName = RtnObj.TotalSubscribers.FieldName;
            NewAutomatedCampaign.TotalSubscribers.Tag = RtnObj.TotalSubscribers.Tag;
            // TotalSubscribersOpenedEmails uses the numeric shape again. Its Value is forwarded on
            // its own and is not checked against TotalSubscribers, so this method neither computes
            // nor enforces any relation between the two counts.
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.Value = RtnObj.TotalSubscribersOpenedEmails.Value;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.MaximumValue = RtnObj.TotalSubscribersOpenedEmails.MaximumValue;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.MinimumValue = RtnObj.TotalSubscribersOpenedEmails.MinimumValue;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.Key = RtnObj.TotalSubscribersOpenedEmails.Key;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.OptionListDefined = RtnObj.TotalSubscribersOpenedEmails.OptionListDefined;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.OptionListExclusive = RtnObj.TotalSubscribersOpenedEmails.OptionListExclusive;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.Mandatory = RtnObj.TotalSubscribersOpenedEmails.Mandatory;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.OptionListId = RtnObj.TotalSubscribersOpenedEmails.OptionListId;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.ResourceId = RtnObj.TotalSubscribersOpenedEmails.ResourceId;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.Modifiable = RtnObj.TotalSubscribersOpenedEmails.Modifiable;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.FieldLabel = RtnObj.TotalSubscribersOpenedEmails.FieldLabel;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.FieldName = RtnObj.TotalSubscribersOpenedEmails.FieldName;
            NewAutomatedCampaign.TotalSubscribersOpenedEmails.Tag = RtnObj.TotalSubscribersOpenedEmails.Tag;
            // TotalSubscribersUnsubscribed follows the same thirteen-line numeric pattern. Like
            // the other counts, it is read from RtnObj and not derived from the figures above it.
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.Value = RtnObj.TotalSubscribersUnsubscribed.Value;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.MaximumValue = RtnObj.TotalSubscribersUnsubscribed.MaximumValue;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.MinimumValue = RtnObj.TotalSubscribersUnsubscribed.MinimumValue;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.Key = RtnObj.TotalSubscribersUnsubscribed.Key;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.OptionListDefined = RtnObj.TotalSubscribersUnsubscribed.OptionListDefined;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.OptionListExclusive = RtnObj.TotalSubscribersUnsubscribed.OptionListExclusive;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.Mandatory = RtnObj.TotalSubscribersUnsubscribed.Mandatory;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.OptionListId = RtnObj.TotalSubscribersUnsubscribed.OptionListId;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.ResourceId = RtnObj.TotalSubscribersUnsubscribed.ResourceId;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.Modifiable = RtnObj.TotalSubscribersUnsubscribed.Modifiable;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.FieldLabel = RtnObj.TotalSubscribersUnsubscribed.FieldLabel;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.FieldName = RtnObj.TotalSubscribersUnsubscribed.FieldName;
            NewAutomatedCampaign.TotalSubscribersUnsubscribed.Tag = RtnObj.TotalSubscribersUnsubscribed.Tag;
            // TotalSubscribersVisitedLandingPageUrl is the last of the five numeric count blocks
            // at the top of the method. A numeric field added to both classes needs its own block
            // of thirteen assignments like this one, because nothing here copies fields by
            // reflection or in a loop.
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.Value = RtnObj.TotalSubscribersVisitedLandingPageUrl.Value;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.MaximumValue = RtnObj.TotalSubscribersVisitedLandingPageUrl.MaximumValue;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.MinimumValue = RtnObj.TotalSubscribersVisitedLandingPageUrl.MinimumValue;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.Key = RtnObj.TotalSubscribersVisitedLandingPageUrl.Key;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.OptionListDefined = RtnObj.TotalSubscribersVisitedLandingPageUrl.OptionListDefined;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.OptionListExclusive = RtnObj.TotalSubscribersVisitedLandingPageUrl.OptionListExclusive;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.Mandatory = RtnObj.TotalSubscribersVisitedLandingPageUrl.Mandatory;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.OptionListId = RtnObj.TotalSubscribersVisitedLandingPageUrl.OptionListId;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.ResourceId = RtnObj.TotalSubscribersVisitedLandingPageUrl.ResourceId;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.Modifiable = RtnObj.TotalSubscribersVisitedLandingPageUrl.Modifiable;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.FieldLabel = RtnObj.TotalSubscribersVisitedLandingPageUrl.FieldLabel;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.FieldName = RtnObj.TotalSubscribersVisitedLandingPageUrl.FieldName;
            NewAutomatedCampaign.TotalSubscribersVisitedLandingPageUrl.Tag = RtnObj.TotalSubscribersVisitedLandingPageUrl.Tag;
            // Name starts the text shape. It assigns MustBeUserOrGroupKey and MustBeUserKey, then
            // MaximumCharacters and MinimumCharacters, then Value, then the ten shared properties,
            // fifteen assignments in all.
            NewAutomatedCampaign.Name.MustBeUserOrGroupKey = RtnObj.Name.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Name.MustBeUserKey = RtnObj.Name.MustBeUserKey;
            // The character limits are forwarded before Value, and Value is not measured against
            // them here. A Name whose length breaks these limits reaches the caller unchanged,
            // together with the limits it breaks.
            NewAutomatedCampaign.Name.MaximumCharacters = RtnObj.Name.MaximumCharacters;
            NewAutomatedCampaign.Name.MinimumCharacters = RtnObj.Name.MinimumCharacters;
            NewAutomatedCampaign.Name.Value = RtnObj.Name.Value;
            NewAutomatedCampaign.Name.Key = RtnObj.Name.Key;
            NewAutomatedCampaign.Name.OptionListDefined = RtnObj.Name.OptionListDefined;
            NewAutomatedCampaign.Name.OptionListExclusive = RtnObj.Name.OptionListExclusive;
            NewAutomatedCampaign.Name.Mandatory = RtnObj.Name.Mandatory;
            NewAutomatedCampaign.Name.OptionListId = RtnObj.Name.OptionListId;
            NewAutomatedCampaign.Name.ResourceId = RtnObj.Name.ResourceId;
            NewAutomatedCampaign.Name.Modifiable = RtnObj.Name.Modifiable;
            NewAutomatedCampaign.Name.FieldLabel = RtnObj.Name.FieldLabel;
            NewAutomatedCampaign.Name.FieldName = RtnObj.Name.FieldName;
            NewAutomatedCampaign.Name.Tag = RtnObj.Name.Tag;
            // Description uses the same fifteen-line text shape as Name, with its own key flags
            // and character limits read from RtnObj.Description.
            NewAutomatedCampaign.Description.MustBeUserOrGroupKey = RtnObj.Description.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Description.MustBeUserKey = RtnObj.Description.MustBeUserKey;
            NewAutomatedCampaign.Description.MaximumCharacters = RtnObj.Description.MaximumCharacters;
            NewAutomatedCampaign.Description.MinimumCharacters = RtnObj.Description.MinimumCharacters;
            NewAutomatedCampaign.Description.Value = RtnObj.Description.Value;
            NewAutomatedCampaign.Description.Key = RtnObj.Description.Key;
            NewAutomatedCampaign.Description.OptionListDefined = RtnObj.Description.OptionListDefined;
            NewAutomatedCampaign.Description.OptionListExclusive = RtnObj.Description.OptionListExclusive;
            NewAutomatedCampaign.Description.Mandatory = RtnObj.Description.Mandatory;
            NewAutomatedCampaign.Description.OptionListId = RtnObj.Description.OptionListId;
            NewAutomatedCampaign.Description.ResourceId = RtnObj.Description.ResourceId;
            NewAutomatedCampaign.Description.Modifiable = RtnObj.Description.Modifiable;
            NewAutomatedCampaign.Description.FieldLabel = RtnObj.Description.FieldLabel;
            NewAutomatedCampaign.Description.FieldName = RtnObj.Description.FieldName;
            NewAutomatedCampaign.Description.Tag = RtnObj.Description.Tag;
            // StartDate starts the date shape. It assigns NullPossible, TimeValue, DateValue and
            // Value, then the three pattern properties, then the ten shared properties, seventeen
            // assignments in all. NullPossible is forwarded as a flag, and this method does not
            // inspect Value to decide whether the date is empty.
            NewAutomatedCampaign.StartDate.NullPossible = RtnObj.StartDate.NullPossible;
            // These lines call the setters in exactly this order: TimeValue, then DateValue, then
            // Value. Moving Value above the other two changes which write reaches the target
            // object last.
            NewAutomatedCampaign.StartDate.TimeValue = RtnObj.StartDate.TimeValue;
            NewAutomatedCampaign.StartDate.DateValue = RtnObj.StartDate.DateValue;
            NewAutomatedCampaign.StartDate.Value = RtnObj.StartDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // the field itself. As a result every date field in the response carries the same
            // time, date and date-time patterns. The same holds for CompletionDate, CreationDate,
            // LastModifyDate, CalculatedRevenueDate and LastUpdateDate.
            NewAutomatedCampaign.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // After the three patterns, the ten properties shared by every field follow, in the
            // same order used for the numeric and text fields above.
            NewAutomatedCampaign.StartDate.Key = RtnObj.StartDate.Key;
            NewAutomatedCampaign.StartDate.OptionListDefined = RtnObj.StartDate.OptionListDefined;
            NewAutomatedCampaign.StartDate.OptionListExclusive = RtnObj.StartDate.OptionListExclusive;
            NewAutomatedCampaign.StartDate.Mandatory = RtnObj.StartDate.Mandatory;
            NewAutomatedCampaign.StartDate.OptionListId = RtnObj.StartDate.OptionListId;
            NewAutomatedCampaign.StartDate.ResourceId = RtnObj.StartDate.ResourceId;
            NewAutomatedCampaign.StartDate.Modifiable = RtnObj.StartDate.Modifiable;
            NewAutomatedCampaign.StartDate.FieldLabel = RtnObj.StartDate.FieldLabel;
            NewAutomatedCampaign.StartDate.FieldName = RtnObj.StartDate.FieldName;
            NewAutomatedCampaign.StartDate.Tag = RtnObj.StartDate.Tag;
            // CompletionDate follows the StartDate block line for line: seventeen assignments,
            // with its own NullPossible, TimeValue, DateValue and Value read from
            // RtnObj.CompletionDate.
            NewAutomatedCampaign.CompletionDate.NullPossible = RtnObj.CompletionDate.NullPossible;
            NewAutomatedCampaign.CompletionDate.TimeValue = RtnObj.CompletionDate.TimeValue;
            NewAutomatedCampaign.CompletionDate.DateValue = RtnObj.CompletionDate.DateValue;
            NewAutomatedCampaign.CompletionDate.Value = RtnObj.CompletionDate.Value;
            NewAutomatedCampaign.CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutomatedCampaign.CompletionDate.Key = RtnObj.CompletionDate.Key;
            NewAutomatedCampaign.CompletionDate.OptionListDefined = RtnObj.CompletionDate.OptionListDefined;
            NewAutomatedCampaign.CompletionDate.OptionListExclusive = RtnObj.CompletionDate.OptionListExclusive;
            NewAutomatedCampaign.CompletionDate.Mandatory = RtnObj.CompletionDate.Mandatory;
            NewAutomatedCampaign.CompletionDate.OptionListId = RtnObj.CompletionDate.OptionListId;
            NewAutomatedCampaign.CompletionDate.ResourceId = RtnObj.CompletionDate.ResourceId;
            NewAutomatedCampaign.CompletionDate.Modifiable = RtnObj.CompletionDate.Modifiable;
            NewAutomatedCampaign.CompletionDate.FieldLabel = RtnObj.CompletionDate.FieldLabel;
            NewAutomatedCampaign.CompletionDate.FieldName = RtnObj.CompletionDate.FieldName;
            NewAutomatedCampaign.CompletionDate.Tag = RtnObj.CompletionDate.Tag;
            // CreationDate uses the same date shape. Its values come from the freshly constructed
            // RtnObj, so whatever creation time the data object's constructor puts here is what
            // the caller receives.
            NewAutomatedCampaign.CreationDate.NullPossible = RtnObj.CreationDate.NullPossible;
            NewAutomatedCampaign.CreationDate.TimeValue = RtnObj.CreationDate.TimeValue;
            NewAutomatedCampaign.CreationDate.DateValue = RtnObj.CreationDate.DateValue;
            NewAutomatedCampaign.CreationDate.Value = RtnObj.CreationDate.Value;
            NewAutomatedCampaign.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutomatedCampaign.CreationDate.Key = RtnObj.CreationDate.Key;
            NewAutomatedCampaign.CreationDate.OptionListDefined = RtnObj.CreationDate.OptionListDefined;
            NewAutomatedCampaign.CreationDate.OptionListExclusive = RtnObj.CreationDate.OptionListExclusive;
            NewAutomatedCampaign.CreationDate.Mandatory = RtnObj.CreationDate.Mandatory;
            NewAutomatedCampaign.CreationDate.OptionListId = RtnObj.CreationDate.OptionListId;
            NewAutomatedCampaign.CreationDate.ResourceId = RtnObj.CreationDate.ResourceId;
            NewAutomatedCampaign.CreationDate.Modifiable = RtnObj.CreationDate.Modifiable;
            NewAutomatedCampaign.CreationDate.FieldLabel = RtnObj.CreationDate.FieldLabel;
            NewAutomatedCampaign.CreationDate.FieldName = RtnObj.CreationDate.FieldName;
            NewAutomatedCampaign.CreationDate.Tag = RtnObj.CreationDate.Tag;
            // LastModifyDate is another seventeen-line date block. It is handled independently of
            // CreationDate, and no ordering between the two dates is checked in this method.
            NewAutomatedCampaign.LastModifyDate.NullPossible = RtnObj.LastModifyDate.NullPossible;
            NewAutomatedCampaign.LastModifyDate.TimeValue = RtnObj.LastModifyDate.TimeValue;
            NewAutomatedCampaign.LastModifyDate.DateValue = RtnObj.LastModifyDate.DateValue;
            NewAutomatedCampaign.LastModifyDate.Value = RtnObj.LastModifyDate.Value;
            NewAutomatedCampaign.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutomatedCampaign.LastModifyDate.Key = RtnObj.LastModifyDate.Key;
            NewAutomatedCampaign.LastModifyDate.OptionListDefined = RtnObj.LastModifyDate.OptionListDefined;
            NewAutomatedCampaign.LastModifyDate.OptionListExclusive = RtnObj.LastModifyDate.OptionListExclusive;
            NewAutomatedCampaign.LastModifyDate.Mandatory = RtnObj.LastModifyDate.Mandatory;
            NewAutomatedCampaign.LastModifyDate.OptionListId = RtnObj.LastModifyDate.OptionListId;
            NewAutomatedCampaign.LastModifyDate.ResourceId = RtnObj.LastModifyDate.ResourceId;
            NewAutomatedCampaign.LastModifyDate.Modifiable = RtnObj.LastModifyDate.Modifiable;
            NewAutomatedCampaign.LastModifyDate.FieldLabel = RtnObj.LastModifyDate.FieldLabel;
            NewAutomatedCampaign.LastModifyDate.FieldName = RtnObj.LastModifyDate.FieldName;
            NewAutomatedCampaign.LastModifyDate.Tag = RtnObj.LastModifyDate.Tag;
            // Creator uses the text shape. MustBeUserOrGroupKey and MustBeUserKey are forwarded as
            // flags only; this method does not check that Value satisfies either of them.
            NewAutomatedCampaign.Creator.MustBeUserOrGroupKey = RtnObj.Creator.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Creator.MustBeUserKey = RtnObj.Creator.MustBeUserKey;
            NewAutomatedCampaign.Creator.MaximumCharacters = RtnObj.Creator.MaximumCharacters;
            NewAutomatedCampaign.Creator.MinimumCharacters = RtnObj.Creator.MinimumCharacters;
            NewAutomatedCampaign.Creator.Value = RtnObj.Creator.Value;
            NewAutomatedCampaign.Creator.Key = RtnObj.Creator.Key;
            NewAutomatedCampaign.Creator.OptionListDefined = RtnObj.Creator.OptionListDefined;
            NewAutomatedCampaign.Creator.OptionListExclusive = RtnObj.Creator.OptionListExclusive;
            NewAutomatedCampaign.Creator.Mandatory = RtnObj.Creator.Mandatory;
            NewAutomatedCampaign.Creator.OptionListId = RtnObj.Creator.OptionListId;
            NewAutomatedCampaign.Creator.ResourceId = RtnObj.Creator.ResourceId;
            NewAutomatedCampaign.Creator.Modifiable = RtnObj.Creator.Modifiable;
            NewAutomatedCampaign.Creator.FieldLabel = RtnObj.Creator.FieldLabel;
            NewAutomatedCampaign.Creator.FieldName = RtnObj.Creator.FieldName;
            NewAutomatedCampaign.Creator.Tag = RtnObj.Creator.Tag;
            // Owner is a text block identical in layout to Creator. The two are assigned
            // separately, so nothing here makes Owner default to Creator or the other way round.
            NewAutomatedCampaign.Owner.MustBeUserOrGroupKey = RtnObj.Owner.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Owner.MustBeUserKey = RtnObj.Owner.MustBeUserKey;
            NewAutomatedCampaign.Owner.MaximumCharacters = RtnObj.Owner.MaximumCharacters;
            NewAutomatedCampaign.Owner.MinimumCharacters = RtnObj.Owner.MinimumCharacters;
            NewAutomatedCampaign.Owner.Value = RtnObj.Owner.Value;
            NewAutomatedCampaign.Owner.Key = RtnObj.Owner.Key;
            NewAutomatedCampaign.Owner.OptionListDefined = RtnObj.Owner.OptionListDefined;
            NewAutomatedCampaign.Owner.OptionListExclusive = RtnObj.Owner.OptionListExclusive;
            NewAutomatedCampaign.Owner.Mandatory = RtnObj.Owner.Mandatory;
            NewAutomatedCampaign.Owner.OptionListId = RtnObj.Owner.OptionListId;
            NewAutomatedCampaign.Owner.ResourceId = RtnObj.Owner.ResourceId;
            NewAutomatedCampaign.Owner.Modifiable = RtnObj.Owner.Modifiable;
            NewAutomatedCampaign.Owner.FieldLabel = RtnObj.Owner.FieldLabel;
            NewAutomatedCampaign.Owner.FieldName = RtnObj.Owner.FieldName;
            NewAutomatedCampaign.Owner.Tag = RtnObj.Owner.Tag;
            // Budget starts the decimal shape: DecimalPlaces, MaximumValue, MinimumValue and
            // Value, followed by the ten shared properties, fourteen assignments in all.
            NewAutomatedCampaign.Budget.DecimalPlaces = RtnObj.Budget.DecimalPlaces;
            // DecimalPlaces is forwarded as metadata only. Value is assigned as read, without
            // rounding to that many places or clamping to the limits.
            NewAutomatedCampaign.Budget.MaximumValue = RtnObj.Budget.MaximumValue;
            NewAutomatedCampaign.Budget.MinimumValue = RtnObj.Budget.MinimumValue;
            NewAutomatedCampaign.Budget.Value = RtnObj.Budget.Value;
            NewAutomatedCampaign.Budget.Key = RtnObj.Budget.Key;
            NewAutomatedCampaign.Budget.OptionListDefined = RtnObj.Budget.OptionListDefined;
            NewAutomatedCampaign.Budget.OptionListExclusive = RtnObj.Budget.OptionListExclusive;
            NewAutomatedCampaign.Budget.Mandatory = RtnObj.Budget.Mandatory;
            NewAutomatedCampaign.Budget.OptionListId = RtnObj.Budget.OptionListId;
            NewAutomatedCampaign.Budget.ResourceId = RtnObj.Budget.ResourceId;
            NewAutomatedCampaign.Budget.Modifiable = RtnObj.Budget.Modifiable;
            NewAutomatedCampaign.Budget.FieldLabel = RtnObj.Budget.FieldLabel;
            NewAutomatedCampaign.Budget.FieldName = RtnObj.Budget.FieldName;
            NewAutomatedCampaign.Budget.Tag = RtnObj.Budget.Tag;
            // ForecastRevenue uses the same fourteen-line decimal shape as Budget. It is read from
            // RtnObj and not computed from Budget or any other field here.
            NewAutomatedCampaign.ForecastRevenue.DecimalPlaces = RtnObj.ForecastRevenue.DecimalPlaces;
            NewAutomatedCampaign.ForecastRevenue.MaximumValue = RtnObj.ForecastRevenue.MaximumValue;
            NewAutomatedCampaign.ForecastRevenue.MinimumValue = RtnObj.ForecastRevenue.MinimumValue;
            NewAutomatedCampaign.ForecastRevenue.Value = RtnObj.ForecastRevenue.Value;
            NewAutomatedCampaign.ForecastRevenue.Key = RtnObj.ForecastRevenue.Key;
            NewAutomatedCampaign.ForecastRevenue.OptionListDefined = RtnObj.ForecastRevenue.OptionListDefined;
            NewAutomatedCampaign.ForecastRevenue.OptionListExclusive = RtnObj.ForecastRevenue.OptionListExclusive;
            NewAutomatedCampaign.ForecastRevenue.Mandatory = RtnObj.ForecastRevenue.Mandatory;
            NewAutomatedCampaign.ForecastRevenue.OptionListId = RtnObj.ForecastRevenue.OptionListId;
            NewAutomatedCampaign.ForecastRevenue.ResourceId = RtnObj.ForecastRevenue.ResourceId;
            NewAutomatedCampaign.ForecastRevenue.Modifiable = RtnObj.ForecastRevenue.Modifiable;
            NewAutomatedCampaign.ForecastRevenue.FieldLabel = RtnObj.ForecastRevenue.FieldLabel;
            NewAutomatedCampaign.ForecastRevenue.FieldName = RtnObj.ForecastRevenue.FieldName;
            NewAutomatedCampaign.ForecastRevenue.Tag = RtnObj.ForecastRevenue.Tag;
            // TemplateDuration is handled with the text shape, including character limits, not
            // with the numeric or date shape. A change of its type on either side would mean
            // rewriting this block to match the new property set.
            NewAutomatedCampaign.TemplateDuration.MustBeUserOrGroupKey = RtnObj.TemplateDuration.MustBeUserOrGroupKey;
            NewAutomatedCampaign.TemplateDuration.MustBeUserKey = RtnObj.TemplateDuration.MustBeUserKey;
            NewAutomatedCampaign.TemplateDuration.MaximumCharacters = RtnObj.TemplateDuration.MaximumCharacters;
            NewAutomatedCampaign.TemplateDuration.MinimumCharacters = RtnObj.TemplateDuration.MinimumCharacters;
            NewAutomatedCampaign.TemplateDuration.Value = RtnObj.TemplateDuration.Value;
            NewAutomatedCampaign.TemplateDuration.Key = RtnObj.TemplateDuration.Key;
            NewAutomatedCampaign.TemplateDuration.OptionListDefined = RtnObj.TemplateDuration.OptionListDefined;
            NewAutomatedCampaign.TemplateDuration.OptionListExclusive = RtnObj.TemplateDuration.OptionListExclusive;
            NewAutomatedCampaign.TemplateDuration.Mandatory = RtnObj.TemplateDuration.Mandatory;
            NewAutomatedCampaign.TemplateDuration.OptionListId = RtnObj.TemplateDuration.OptionListId;
            NewAutomatedCampaign.TemplateDuration.ResourceId = RtnObj.TemplateDuration.ResourceId;
            NewAutomatedCampaign.TemplateDuration.Modifiable = RtnObj.TemplateDuration.Modifiable;
            NewAutomatedCampaign.TemplateDuration.FieldLabel = RtnObj.TemplateDuration.FieldLabel;
            NewAutomatedCampaign.TemplateDuration.FieldName = RtnObj.TemplateDuration.FieldName;
            NewAutomatedCampaign.TemplateDuration.Tag = RtnObj.TemplateDuration.Tag;
            // TemplateName is a fifteen-line text block. It is assigned independently of the
            // Template field further down, so nothing here keeps the two consistent.
            NewAutomatedCampaign.TemplateName.MustBeUserOrGroupKey = RtnObj.TemplateName.MustBeUserOrGroupKey;
            NewAutomatedCampaign.TemplateName.MustBeUserKey = RtnObj.TemplateName.MustBeUserKey;
            NewAutomatedCampaign.TemplateName.MaximumCharacters = RtnObj.TemplateName.MaximumCharacters;
            NewAutomatedCampaign.TemplateName.MinimumCharacters = RtnObj.TemplateName.MinimumCharacters;
            NewAutomatedCampaign.TemplateName.Value = RtnObj.TemplateName.Value;
            NewAutomatedCampaign.TemplateName.Key = RtnObj.TemplateName.Key;
            NewAutomatedCampaign.TemplateName.OptionListDefined = RtnObj.TemplateName.OptionListDefined;
            NewAutomatedCampaign.TemplateName.OptionListExclusive = RtnObj.TemplateName.OptionListExclusive;
            NewAutomatedCampaign.TemplateName.Mandatory = RtnObj.TemplateName.Mandatory;
            NewAutomatedCampaign.TemplateName.OptionListId = RtnObj.TemplateName.OptionListId;
            NewAutomatedCampaign.TemplateName.ResourceId = RtnObj.TemplateName.ResourceId;
            NewAutomatedCampaign.TemplateName.Modifiable = RtnObj.TemplateName.Modifiable;
            NewAutomatedCampaign.TemplateName.FieldLabel = RtnObj.TemplateName.FieldLabel;
            NewAutomatedCampaign.TemplateName.FieldName = RtnObj.TemplateName.FieldName;
            NewAutomatedCampaign.TemplateName.Tag = RtnObj.TemplateName.Tag;
            // Reason follows the text shape. Its flags, limits and value are forwarded exactly as
            // RtnObj.Reason holds them.
            NewAutomatedCampaign.Reason.MustBeUserOrGroupKey = RtnObj.Reason.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Reason.MustBeUserKey = RtnObj.Reason.MustBeUserKey;
            NewAutomatedCampaign.Reason.MaximumCharacters = RtnObj.Reason.MaximumCharacters;
            NewAutomatedCampaign.Reason.MinimumCharacters = RtnObj.Reason.MinimumCharacters;
            NewAutomatedCampaign.Reason.Value = RtnObj.Reason.Value;
            NewAutomatedCampaign.Reason.Key = RtnObj.Reason.Key;
            NewAutomatedCampaign.Reason.OptionListDefined = RtnObj.Reason.OptionListDefined;
            NewAutomatedCampaign.Reason.OptionListExclusive = RtnObj.Reason.OptionListExclusive;
            NewAutomatedCampaign.Reason.Mandatory = RtnObj.Reason.Mandatory;
            NewAutomatedCampaign.Reason.OptionListId = RtnObj.Reason.OptionListId;
            NewAutomatedCampaign.Reason.ResourceId = RtnObj.Reason.ResourceId;
            NewAutomatedCampaign.Reason.Modifiable = RtnObj.Reason.Modifiable;
            NewAutomatedCampaign.Reason.FieldLabel = RtnObj.Reason.FieldLabel;
            NewAutomatedCampaign.Reason.FieldName = RtnObj.Reason.FieldName;
            NewAutomatedCampaign.Reason.Tag = RtnObj.Reason.Tag;
            // CompletionComment is another text block. It is assigned without reference to
            // CompletionDate, so a comment with no completion date, or the reverse, passes through
            // as it is.
            NewAutomatedCampaign.CompletionComment.MustBeUserOrGroupKey = RtnObj.CompletionComment.MustBeUserOrGroupKey;
            NewAutomatedCampaign.CompletionComment.MustBeUserKey = RtnObj.CompletionComment.MustBeUserKey;
            NewAutomatedCampaign.CompletionComment.MaximumCharacters = RtnObj.CompletionComment.MaximumCharacters;
            NewAutomatedCampaign.CompletionComment.MinimumCharacters = RtnObj.CompletionComment.MinimumCharacters;
            NewAutomatedCampaign.CompletionComment.Value = RtnObj.CompletionComment.Value;
            NewAutomatedCampaign.CompletionComment.Key = RtnObj.CompletionComment.Key;
            NewAutomatedCampaign.CompletionComment.OptionListDefined = RtnObj.CompletionComment.OptionListDefined;
            NewAutomatedCampaign.CompletionComment.OptionListExclusive = RtnObj.CompletionComment.OptionListExclusive;
            NewAutomatedCampaign.CompletionComment.Mandatory = RtnObj.CompletionComment.Mandatory;
            NewAutomatedCampaign.CompletionComment.OptionListId = RtnObj.CompletionComment.OptionListId;
            NewAutomatedCampaign.CompletionComment.ResourceId = RtnObj.CompletionComment.ResourceId;
            NewAutomatedCampaign.CompletionComment.Modifiable = RtnObj.CompletionComment.Modifiable;
            NewAutomatedCampaign.CompletionComment.FieldLabel = RtnObj.CompletionComment.FieldLabel;
            NewAutomatedCampaign.CompletionComment.FieldName = RtnObj.CompletionComment.FieldName;
            NewAutomatedCampaign.CompletionComment.Tag = RtnObj.CompletionComment.Tag;
            // ActualRevenue returns to the decimal shape used for Budget and ForecastRevenue:
            // DecimalPlaces, the two limits and Value come first, then the shared properties.
            NewAutomatedCampaign.ActualRevenue.DecimalPlaces = RtnObj.ActualRevenue.DecimalPlaces;
            NewAutomatedCampaign.ActualRevenue.MaximumValue = RtnObj.ActualRevenue.MaximumValue;
            NewAutomatedCampaign.ActualRevenue.MinimumValue = RtnObj.ActualRevenue.MinimumValue;
            NewAutomatedCampaign.ActualRevenue.Value = RtnObj.ActualRevenue.Value;
            NewAutomatedCampaign.ActualRevenue.Key = RtnObj.ActualRevenue.Key;
            NewAutomatedCampaign.ActualRevenue.OptionListDefined = RtnObj.ActualRevenue.OptionListDefined;
            NewAutomatedCampaign.ActualRevenue.OptionListExclusive = RtnObj.ActualRevenue.OptionListExclusive;
            NewAutomatedCampaign.ActualRevenue.Mandatory = RtnObj.ActualRevenue.Mandatory;
            NewAutomatedCampaign.ActualRevenue.OptionListId = RtnObj.ActualRevenue.OptionListId;
            NewAutomatedCampaign.ActualRevenue.ResourceId = RtnObj.ActualRevenue.ResourceId;
            NewAutomatedCampaign.ActualRevenue.Modifiable = RtnObj.ActualRevenue.Modifiable;
            NewAutomatedCampaign.ActualRevenue.FieldLabel = RtnObj.ActualRevenue.FieldLabel;
            NewAutomatedCampaign.ActualRevenue.FieldName = RtnObj.ActualRevenue.FieldName;
            NewAutomatedCampaign.ActualRevenue.Tag = RtnObj.ActualRevenue.Tag;
            // CalculatedRevenueDate is the fifth date block and repeats the StartDate layout of
            // seventeen assignments. No revenue calculation takes place in this method; the date
            // is read as the data object holds it.
            NewAutomatedCampaign.CalculatedRevenueDate.NullPossible = RtnObj.CalculatedRevenueDate.NullPossible;
            NewAutomatedCampaign.CalculatedRevenueDate.TimeValue = RtnObj.CalculatedRevenueDate.TimeValue;
            NewAutomatedCampaign.CalculatedRevenueDate.DateValue = RtnObj.CalculatedRevenueDate.DateValue;
            NewAutomatedCampaign.CalculatedRevenueDate.Value = RtnObj.CalculatedRevenueDate.Value;
            NewAutomatedCampaign.CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutomatedCampaign.CalculatedRevenueDate.Key = RtnObj.CalculatedRevenueDate.Key;
            NewAutomatedCampaign.CalculatedRevenueDate.OptionListDefined = RtnObj.CalculatedRevenueDate.OptionListDefined;
            NewAutomatedCampaign.CalculatedRevenueDate.OptionListExclusive = RtnObj.CalculatedRevenueDate.OptionListExclusive;
            NewAutomatedCampaign.CalculatedRevenueDate.Mandatory = RtnObj.CalculatedRevenueDate.Mandatory;
            NewAutomatedCampaign.CalculatedRevenueDate.OptionListId = RtnObj.CalculatedRevenueDate.OptionListId;
            NewAutomatedCampaign.CalculatedRevenueDate.ResourceId = RtnObj.CalculatedRevenueDate.ResourceId;
            NewAutomatedCampaign.CalculatedRevenueDate.Modifiable = RtnObj.CalculatedRevenueDate.Modifiable;
            NewAutomatedCampaign.CalculatedRevenueDate.FieldLabel = RtnObj.CalculatedRevenueDate.FieldLabel;
            NewAutomatedCampaign.CalculatedRevenueDate.FieldName = RtnObj.CalculatedRevenueDate.FieldName;
            NewAutomatedCampaign.CalculatedRevenueDate.Tag = RtnObj.CalculatedRevenueDate.Tag;
            // CalculatedWonRevenue uses the decimal shape. Despite the name, nothing is calculated
            // here: Value is read directly from RtnObj.CalculatedWonRevenue.
            NewAutomatedCampaign.CalculatedWonRevenue.DecimalPlaces = RtnObj.CalculatedWonRevenue.DecimalPlaces;
            NewAutomatedCampaign.CalculatedWonRevenue.MaximumValue = RtnObj.CalculatedWonRevenue.MaximumValue;
            NewAutomatedCampaign.CalculatedWonRevenue.MinimumValue = RtnObj.CalculatedWonRevenue.MinimumValue;
            NewAutomatedCampaign.CalculatedWonRevenue.Value = RtnObj.CalculatedWonRevenue.Value;
            NewAutomatedCampaign.CalculatedWonRevenue.Key = RtnObj.CalculatedWonRevenue.Key;
            NewAutomatedCampaign.CalculatedWonRevenue.OptionListDefined = RtnObj.CalculatedWonRevenue.OptionListDefined;
            NewAutomatedCampaign.CalculatedWonRevenue.OptionListExclusive = RtnObj.CalculatedWonRevenue.OptionListExclusive;
            NewAutomatedCampaign.CalculatedWonRevenue.Mandatory = RtnObj.CalculatedWonRevenue.Mandatory;
            NewAutomatedCampaign.CalculatedWonRevenue.OptionListId = RtnObj.CalculatedWonRevenue.OptionListId;
            NewAutomatedCampaign.CalculatedWonRevenue.ResourceId = RtnObj.CalculatedWonRevenue.ResourceId;
            NewAutomatedCampaign.CalculatedWonRevenue.Modifiable = RtnObj.CalculatedWonRevenue.Modifiable;
            NewAutomatedCampaign.CalculatedWonRevenue.FieldLabel = RtnObj.CalculatedWonRevenue.FieldLabel;
            NewAutomatedCampaign.CalculatedWonRevenue.FieldName = RtnObj.CalculatedWonRevenue.FieldName;
            NewAutomatedCampaign.CalculatedWonRevenue.Tag = RtnObj.CalculatedWonRevenue.Tag;
            // CalculatedInProgressRevenue is the last decimal block. Like CalculatedWonRevenue, it
            // is forwarded and not derived, so its Value is not related to ActualRevenue or the
            // other revenue fields in this method.
            NewAutomatedCampaign.CalculatedInProgressRevenue.DecimalPlaces = RtnObj.CalculatedInProgressRevenue.DecimalPlaces;
            NewAutomatedCampaign.CalculatedInProgressRevenue.MaximumValue = RtnObj.CalculatedInProgressRevenue.MaximumValue;
            NewAutomatedCampaign.CalculatedInProgressRevenue.MinimumValue = RtnObj.CalculatedInProgressRevenue.MinimumValue;
            NewAutomatedCampaign.CalculatedInProgressRevenue.Value = RtnObj.CalculatedInProgressRevenue.Value;
            NewAutomatedCampaign.CalculatedInProgressRevenue.Key = RtnObj.CalculatedInProgressRevenue.Key;
            NewAutomatedCampaign.CalculatedInProgressRevenue.OptionListDefined = RtnObj.CalculatedInProgressRevenue.OptionListDefined;
            NewAutomatedCampaign.CalculatedInProgressRevenue.OptionListExclusive = RtnObj.CalculatedInProgressRevenue.OptionListExclusive;
            NewAutomatedCampaign.CalculatedInProgressRevenue.Mandatory = RtnObj.CalculatedInProgressRevenue.Mandatory;
            NewAutomatedCampaign.CalculatedInProgressRevenue.OptionListId = RtnObj.CalculatedInProgressRevenue.OptionListId;
            NewAutomatedCampaign.CalculatedInProgressRevenue.ResourceId = RtnObj.CalculatedInProgressRevenue.ResourceId;
            NewAutomatedCampaign.CalculatedInProgressRevenue.Modifiable = RtnObj.CalculatedInProgressRevenue.Modifiable;
            NewAutomatedCampaign.CalculatedInProgressRevenue.FieldLabel = RtnObj.CalculatedInProgressRevenue.FieldLabel;
            NewAutomatedCampaign.CalculatedInProgressRevenue.FieldName = RtnObj.CalculatedInProgressRevenue.FieldName;
            NewAutomatedCampaign.CalculatedInProgressRevenue.Tag = RtnObj.CalculatedInProgressRevenue.Tag;
            // ModifiedBy uses the text shape. Its MustBeUserKey and MustBeUserOrGroupKey flags are
            // forwarded alongside Value without being applied to it.
            NewAutomatedCampaign.ModifiedBy.MustBeUserOrGroupKey = RtnObj.ModifiedBy.MustBeUserOrGroupKey;
            NewAutomatedCampaign.ModifiedBy.MustBeUserKey = RtnObj.ModifiedBy.MustBeUserKey;
            NewAutomatedCampaign.ModifiedBy.MaximumCharacters = RtnObj.ModifiedBy.MaximumCharacters;
            NewAutomatedCampaign.ModifiedBy.MinimumCharacters = RtnObj.ModifiedBy.MinimumCharacters;
            NewAutomatedCampaign.ModifiedBy.Value = RtnObj.ModifiedBy.Value;
            NewAutomatedCampaign.ModifiedBy.Key = RtnObj.ModifiedBy.Key;
            NewAutomatedCampaign.ModifiedBy.OptionListDefined = RtnObj.ModifiedBy.OptionListDefined;
            NewAutomatedCampaign.ModifiedBy.OptionListExclusive = RtnObj.ModifiedBy.OptionListExclusive;
            NewAutomatedCampaign.ModifiedBy.Mandatory = RtnObj.ModifiedBy.Mandatory;
            NewAutomatedCampaign.ModifiedBy.OptionListId = RtnObj.ModifiedBy.OptionListId;
            NewAutomatedCampaign.ModifiedBy.ResourceId = RtnObj.ModifiedBy.ResourceId;
            NewAutomatedCampaign.ModifiedBy.Modifiable = RtnObj.ModifiedBy.Modifiable;
            NewAutomatedCampaign.ModifiedBy.FieldLabel = RtnObj.ModifiedBy.FieldLabel;
            NewAutomatedCampaign.ModifiedBy.FieldName = RtnObj.ModifiedBy.FieldName;
            NewAutomatedCampaign.ModifiedBy.Tag = RtnObj.ModifiedBy.Tag;
            // LastUpdateDate is the sixth and last date block. It repeats the StartDate layout and
            // is set independently of LastModifyDate.
            NewAutomatedCampaign.LastUpdateDate.NullPossible = RtnObj.LastUpdateDate.NullPossible;
            NewAutomatedCampaign.LastUpdateDate.TimeValue = RtnObj.LastUpdateDate.TimeValue;
            NewAutomatedCampaign.LastUpdateDate.DateValue = RtnObj.LastUpdateDate.DateValue;
            NewAutomatedCampaign.LastUpdateDate.Value = RtnObj.LastUpdateDate.Value;
            NewAutomatedCampaign.LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewAutomatedCampaign.LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewAutomatedCampaign.LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewAutomatedCampaign.LastUpdateDate.Key = RtnObj.LastUpdateDate.Key;
            NewAutomatedCampaign.LastUpdateDate.OptionListDefined = RtnObj.LastUpdateDate.OptionListDefined;
            NewAutomatedCampaign.LastUpdateDate.OptionListExclusive = RtnObj.LastUpdateDate.OptionListExclusive;
            NewAutomatedCampaign.LastUpdateDate.Mandatory = RtnObj.LastUpdateDate.Mandatory;
            NewAutomatedCampaign.LastUpdateDate.OptionListId = RtnObj.LastUpdateDate.OptionListId;
            NewAutomatedCampaign.LastUpdateDate.ResourceId = RtnObj.LastUpdateDate.ResourceId;
            NewAutomatedCampaign.LastUpdateDate.Modifiable = RtnObj.LastUpdateDate.Modifiable;
            NewAutomatedCampaign.LastUpdateDate.FieldLabel = RtnObj.LastUpdateDate.FieldLabel;
            NewAutomatedCampaign.LastUpdateDate.FieldName = RtnObj.LastUpdateDate.FieldName;
            NewAutomatedCampaign.LastUpdateDate.Tag = RtnObj.LastUpdateDate.Tag;
            // StatusName is handled as a text field. The separate Status property further down is
            // assigned directly, and the two are never compared or derived from one another here.
            NewAutomatedCampaign.StatusName.MustBeUserOrGroupKey = RtnObj.StatusName.MustBeUserOrGroupKey;
            NewAutomatedCampaign.StatusName.MustBeUserKey = RtnObj.StatusName.MustBeUserKey;
            NewAutomatedCampaign.StatusName.MaximumCharacters = RtnObj.StatusName.MaximumCharacters;
            NewAutomatedCampaign.StatusName.MinimumCharacters = RtnObj.StatusName.MinimumCharacters;
            NewAutomatedCampaign.StatusName.Value = RtnObj.StatusName.Value;
            NewAutomatedCampaign.StatusName.Key = RtnObj.StatusName.Key;
            NewAutomatedCampaign.StatusName.OptionListDefined = RtnObj.StatusName.OptionListDefined;
            NewAutomatedCampaign.StatusName.OptionListExclusive = RtnObj.StatusName.OptionListExclusive;
            NewAutomatedCampaign.StatusName.Mandatory = RtnObj.StatusName.Mandatory;
            NewAutomatedCampaign.StatusName.OptionListId = RtnObj.StatusName.OptionListId;
            NewAutomatedCampaign.StatusName.ResourceId = RtnObj.StatusName.ResourceId;
            NewAutomatedCampaign.StatusName.Modifiable = RtnObj.StatusName.Modifiable;
            NewAutomatedCampaign.StatusName.FieldLabel = RtnObj.StatusName.FieldLabel;
            NewAutomatedCampaign.StatusName.FieldName = RtnObj.StatusName.FieldName;
            NewAutomatedCampaign.StatusName.Tag = RtnObj.StatusName.Tag;
            // CampaignId uses the text shape, including character limits, so the identifier is
            // forwarded as a text value with the same flags and limits as Name.
            NewAutomatedCampaign.CampaignId.MustBeUserOrGroupKey = RtnObj.CampaignId.MustBeUserOrGroupKey;
            NewAutomatedCampaign.CampaignId.MustBeUserKey = RtnObj.CampaignId.MustBeUserKey;
            NewAutomatedCampaign.CampaignId.MaximumCharacters = RtnObj.CampaignId.MaximumCharacters;
            NewAutomatedCampaign.CampaignId.MinimumCharacters = RtnObj.CampaignId.MinimumCharacters;
            NewAutomatedCampaign.CampaignId.Value = RtnObj.CampaignId.Value;
            NewAutomatedCampaign.CampaignId.Key = RtnObj.CampaignId.Key;
            NewAutomatedCampaign.CampaignId.OptionListDefined = RtnObj.CampaignId.OptionListDefined;
            NewAutomatedCampaign.CampaignId.OptionListExclusive = RtnObj.CampaignId.OptionListExclusive;
            NewAutomatedCampaign.CampaignId.Mandatory = RtnObj.CampaignId.Mandatory;
            NewAutomatedCampaign.CampaignId.OptionListId = RtnObj.CampaignId.OptionListId;
            NewAutomatedCampaign.CampaignId.ResourceId = RtnObj.CampaignId.ResourceId;
            NewAutomatedCampaign.CampaignId.Modifiable = RtnObj.CampaignId.Modifiable;
            NewAutomatedCampaign.CampaignId.FieldLabel = RtnObj.CampaignId.FieldLabel;
            NewAutomatedCampaign.CampaignId.FieldName = RtnObj.CampaignId.FieldName;
            NewAutomatedCampaign.CampaignId.Tag = RtnObj.CampaignId.Tag;
            // Team is a fifteen-line text block. Its key flags are forwarded with the rest, and
            // its Value is not checked against them in this method.
            NewAutomatedCampaign.Team.MustBeUserOrGroupKey = RtnObj.Team.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Team.MustBeUserKey = RtnObj.Team.MustBeUserKey;
            NewAutomatedCampaign.Team.MaximumCharacters = RtnObj.Team.MaximumCharacters;
            NewAutomatedCampaign.Team.MinimumCharacters = RtnObj.Team.MinimumCharacters;
            NewAutomatedCampaign.Team.Value = RtnObj.Team.Value;
            NewAutomatedCampaign.Team.Key = RtnObj.Team.Key;
            NewAutomatedCampaign.Team.OptionListDefined = RtnObj.Team.OptionListDefined;
            NewAutomatedCampaign.Team.OptionListExclusive = RtnObj.Team.OptionListExclusive;
            NewAutomatedCampaign.Team.Mandatory = RtnObj.Team.Mandatory;
            NewAutomatedCampaign.Team.OptionListId = RtnObj.Team.OptionListId;
            NewAutomatedCampaign.Team.ResourceId = RtnObj.Team.ResourceId;
            NewAutomatedCampaign.Team.Modifiable = RtnObj.Team.Modifiable;
            NewAutomatedCampaign.Team.FieldLabel = RtnObj.Team.FieldLabel;
            NewAutomatedCampaign.Team.FieldName = RtnObj.Team.FieldName;
            NewAutomatedCampaign.Team.Tag = RtnObj.Team.Tag;
            // Template is another text block, kept separate from TemplateName and TemplateDuration
            // above. Each of the three is read from its own property on RtnObj.
            NewAutomatedCampaign.Template.MustBeUserOrGroupKey = RtnObj.Template.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Template.MustBeUserKey = RtnObj.Template.MustBeUserKey;
            NewAutomatedCampaign.Template.MaximumCharacters = RtnObj.Template.MaximumCharacters;
            NewAutomatedCampaign.Template.MinimumCharacters = RtnObj.Template.MinimumCharacters;
            NewAutomatedCampaign.Template.Value = RtnObj.Template.Value;
            NewAutomatedCampaign.Template.Key = RtnObj.Template.Key;
            NewAutomatedCampaign.Template.OptionListDefined = RtnObj.Template.OptionListDefined;
            NewAutomatedCampaign.Template.OptionListExclusive = RtnObj.Template.OptionListExclusive;
            NewAutomatedCampaign.Template.Mandatory = RtnObj.Template.Mandatory;
            NewAutomatedCampaign.Template.OptionListId = RtnObj.Template.OptionListId;
            NewAutomatedCampaign.Template.ResourceId = RtnObj.Template.ResourceId;
            NewAutomatedCampaign.Template.Modifiable = RtnObj.Template.Modifiable;
            NewAutomatedCampaign.Template.FieldLabel = RtnObj.Template.FieldLabel;
            NewAutomatedCampaign.Template.FieldName = RtnObj.Template.FieldName;
            NewAutomatedCampaign.Template.Tag = RtnObj.Template.Tag;
            // TypeName uses the text shape, while the Type block that follows uses the numeric
            // shape with Value, MaximumValue and MinimumValue. The two are assigned separately and
            // never reconciled here.
            NewAutomatedCampaign.TypeName.MustBeUserOrGroupKey = RtnObj.TypeName.MustBeUserOrGroupKey;
            NewAutomatedCampaign.TypeName.MustBeUserKey = RtnObj.TypeName.MustBeUserKey;
            NewAutomatedCampaign.TypeName.MaximumCharacters = RtnObj.TypeName.MaximumCharacters;
            NewAutomatedCampaign.TypeName.MinimumCharacters = RtnObj.TypeName.MinimumCharacters;
            NewAutomatedCampaign.TypeName.Value = RtnObj.TypeName.Value;
            NewAutomatedCampaign.TypeName.Key = RtnObj.TypeName.Key;
            NewAutomatedCampaign.TypeName.OptionListDefined = RtnObj.TypeName.OptionListDefined;
            NewAutomatedCampaign.TypeName.OptionListExclusive = RtnObj.TypeName.OptionListExclusive;
            NewAutomatedCampaign.TypeName.Mandatory = RtnObj.TypeName.Mandatory;
            NewAutomatedCampaign.TypeName.OptionListId = RtnObj.TypeName.OptionListId;
            NewAutomatedCampaign.TypeName.ResourceId = RtnObj.TypeName.ResourceId;
            NewAutomatedCampaign.TypeName.Modifiable = RtnObj.TypeName.Modifiable;
            NewAutomatedCampaign.TypeName.FieldLabel = RtnObj.TypeName.FieldLabel;
            NewAutomatedCampaign.TypeName.FieldName = RtnObj.TypeName.FieldName;
            NewAutomatedCampaign.TypeName.Tag = RtnObj.TypeName.Tag;
            // Type is the only numeric-shaped block after the five count fields at the top. It
            // uses the same thirteen assignments in the same order as TotalSent.
            NewAutomatedCampaign.Type.Value = RtnObj.Type.Value;
            NewAutomatedCampaign.Type.MaximumValue = RtnObj.Type.MaximumValue;
            NewAutomatedCampaign.Type.MinimumValue = RtnObj.Type.MinimumValue;
            NewAutomatedCampaign.Type.Key = RtnObj.Type.Key;
            NewAutomatedCampaign.Type.OptionListDefined = RtnObj.Type.OptionListDefined;
            NewAutomatedCampaign.Type.OptionListExclusive = RtnObj.Type.OptionListExclusive;
            NewAutomatedCampaign.Type.Mandatory = RtnObj.Type.Mandatory;
            NewAutomatedCampaign.Type.OptionListId = RtnObj.Type.OptionListId;
            NewAutomatedCampaign.Type.ResourceId = RtnObj.Type.ResourceId;
            NewAutomatedCampaign.Type.Modifiable = RtnObj.Type.Modifiable;
            NewAutomatedCampaign.Type.FieldLabel = RtnObj.Type.FieldLabel;
            NewAutomatedCampaign.Type.FieldName = RtnObj.Type.FieldName;
            NewAutomatedCampaign.Type.Tag = RtnObj.Type.Tag;
            // TestStatus, IsProductsServicesMandatory, IsCategoriesMandatory and Status are
            // assigned as whole values, not through nested field objects, so each takes one line.
            // For a reference type, the target then points to what RtnObj returns rather than to a
            // new copy built here.
            NewAutomatedCampaign.TestStatus = RtnObj.TestStatus;
            NewAutomatedCampaign.IsProductsServicesMandatory = RtnObj.IsProductsServicesMandatory;
            NewAutomatedCampaign.IsCategoriesMandatory = RtnObj.IsCategoriesMandatory;
            // Status is set after Type and TypeName but before TeamLeader. No field block in this
            // method reads it, so its position does not affect any other assignment here.
            NewAutomatedCampaign.Status = RtnObj.Status;
            // TeamLeader uses the text shape. It is assigned without reference to Team, so a
            // leader with no team, or the reverse, passes through unchanged.
            NewAutomatedCampaign.TeamLeader.MustBeUserOrGroupKey = RtnObj.TeamLeader.MustBeUserOrGroupKey;
            NewAutomatedCampaign.TeamLeader.MustBeUserKey = RtnObj.TeamLeader.MustBeUserKey;
            NewAutomatedCampaign.TeamLeader.MaximumCharacters = RtnObj.TeamLeader.MaximumCharacters;
            NewAutomatedCampaign.TeamLeader.MinimumCharacters = RtnObj.TeamLeader.MinimumCharacters;
            NewAutomatedCampaign.TeamLeader.Value = RtnObj.TeamLeader.Value;
            NewAutomatedCampaign.TeamLeader.Key = RtnObj.TeamLeader.Key;
            NewAutomatedCampaign.TeamLeader.OptionListDefined = RtnObj.TeamLeader.OptionListDefined;
            NewAutomatedCampaign.TeamLeader.OptionListExclusive = RtnObj.TeamLeader.OptionListExclusive;
            NewAutomatedCampaign.TeamLeader.Mandatory = RtnObj.TeamLeader.Mandatory;
            NewAutomatedCampaign.TeamLeader.OptionListId = RtnObj.TeamLeader.OptionListId;
            NewAutomatedCampaign.TeamLeader.ResourceId = RtnObj.TeamLeader.ResourceId;
            NewAutomatedCampaign.TeamLeader.Modifiable = RtnObj.TeamLeader.Modifiable;
            NewAutomatedCampaign.TeamLeader.FieldLabel = RtnObj.TeamLeader.FieldLabel;
            NewAutomatedCampaign.TeamLeader.FieldName = RtnObj.TeamLeader.FieldName;
            NewAutomatedCampaign.TeamLeader.Tag = RtnObj.TeamLeader.Tag;
            // Objective is the last text block, fifteen assignments in the same order as Name.
            NewAutomatedCampaign.Objective.MustBeUserOrGroupKey = RtnObj.Objective.MustBeUserOrGroupKey;
            NewAutomatedCampaign.Objective.MustBeUserKey = RtnObj.Objective.MustBeUserKey;
            NewAutomatedCampaign.Objective.MaximumCharacters = RtnObj.Objective.MaximumCharacters;
            NewAutomatedCampaign.Objective.MinimumCharacters = RtnObj.Objective.MinimumCharacters;
            NewAutomatedCampaign.Objective.Value = RtnObj.Objective.Value;
            NewAutomatedCampaign.Objective.Key = RtnObj.Objective.Key;
            NewAutomatedCampaign.Objective.OptionListDefined = RtnObj.Objective.OptionListDefined;
            NewAutomatedCampaign.Objective.OptionListExclusive = RtnObj.Objective.OptionListExclusive;
            NewAutomatedCampaign.Objective.Mandatory = RtnObj.Objective.Mandatory;
            NewAutomatedCampaign.Objective.OptionListId = RtnObj.Objective.OptionListId;
            NewAutomatedCampaign.Objective.ResourceId = RtnObj.Objective.ResourceId;
            NewAutomatedCampaign.Objective.Modifiable = RtnObj.Objective.Modifiable;
            NewAutomatedCampaign.Objective.FieldLabel = RtnObj.Objective.FieldLabel;
            NewAutomatedCampaign.Objective.FieldName = RtnObj.Objective.FieldName;
            NewAutomatedCampaign.Objective.Tag = RtnObj.Objective.Tag;
            // OwnerAddressBook is assigned as a whole value in one line, like TestStatus and
            // Status, without being broken into nested properties.
            NewAutomatedCampaign.OwnerAddressBook = RtnObj.OwnerAddressBook;
            // The record-level Key is assigned last, after all the per-field Key properties. It
            // belongs to the campaign itself, not to any single field.
            NewAutomatedCampaign.Key = RtnObj.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // The failure is reported through the return value and not rethrown, so the caller
            // sees false and no SOAP fault for MxException. NewAutomatedCampaign keeps whatever
            // was assigned before the throw, which may be null or a partly filled object.
            result = false;
            // A new ErrorMessage is created only on this path, so errMsg is non-null exactly when
            // an MxException has been caught.
            errMsg = new ErrorMessage();
            // The message and the detail are taken from the two separate properties of the
            // exception and kept separate for the caller. The exception object and its stack trace
            // themselves are not passed on.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This returns true when the try block finishes, and false after an MxException. Any other
        // exception type never reaches this line, because it leaves the method from inside the try
        // block.
        return result;
    }
}
