public partial class ValrariaWebServiceData: System.Web.Services.WebService {
    /// <summary>
    /// Builds a blank mobile sync setting for a web client by creating a data-layer record with its
    /// defaults and copying each value into the wire type of the same name. The bool result tells
    /// the caller whether the out record can be used: true means every value was copied, false
    /// means a data-layer MxException was caught and its text is in errMsg. Only MxException is
    /// caught, so any other exception leaves the method and reaches the web service runtime instead
    /// of being turned into an ErrorMessage.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewMobileSyncSettingNativeRecord(out MobileSyncSettingNativeRecord NewMobileSyncSettingNativeRecord, out ErrorMessage errMsg) {
        // The result starts as success and is cleared only by the catch block, so reaching the
        // return without an MxException always reports true.
        bool res = true;
        // C# requires every out parameter to be assigned on every path, including the catch path,
        // so both outs get null before any work. If the data-layer constructor throws, the caller
        // gets false with a null record.
        NewMobileSyncSettingNativeRecord = null;
        errMsg = null;
        try {
            // The data-layer constructor is the only source of defaults here; this method sets
            // none of its own, so changing a default means changing the data-layer class.
            Valraria.Data.MobileSyncSettingNativeRecord MobileSyncSettingNativeRecord1 = new Valraria.Data.MobileSyncSettingNativeRecord();
            // The wire object is created only after the data-layer object exists. If an
            // MxException is thrown during the copies below, the out record has already been
            // assigned and is returned partly filled, so callers should check the bool result
            // before using it.
            NewMobileSyncSettingNativeRecord = new MobileSyncSettingNativeRecord();
            // Each assignment copies one value straight across with no conversion or check. A
            // field added to either type must be added here by hand, or the client receives that
            // type's own default for it.
            NewMobileSyncSettingNativeRecord.Record_Id = MobileSyncSettingNativeRecord1.Record_Id;
            NewMobileSyncSettingNativeRecord.Personal = MobileSyncSettingNativeRecord1.Personal;
            NewMobileSyncSettingNativeRecord.Enabled = MobileSyncSettingNativeRecord1.Enabled;
            NewMobileSyncSettingNativeRecord.RecurType = MobileSyncSettingNativeRecord1.RecurType;
            NewMobileSyncSettingNativeRecord.RecurDataInt = MobileSyncSettingNativeRecord1.RecurDataInt;
            NewMobileSyncSettingNativeRecord.RecurDataDate = MobileSyncSettingNativeRecord1.RecurDataDate;
            NewMobileSyncSettingNativeRecord.MaxUserId = MobileSyncSettingNativeRecord1.MaxUserId;
            NewMobileSyncSettingNativeRecord.ExtType = MobileSyncSettingNativeRecord1.ExtType;
            NewMobileSyncSettingNativeRecord.ExtDbUserId = MobileSyncSettingNativeRecord1.ExtDbUserId;
            NewMobileSyncSettingNativeRecord.ExtDbPassword = MobileSyncSettingNativeRecord1.ExtDbPassword;
            NewMobileSyncSettingNativeRecord.SyncTable = MobileSyncSettingNativeRecord1.SyncTable;
            NewMobileSyncSettingNativeRecord.SyncCriteria = MobileSyncSettingNativeRecord1.SyncCriteria;
            NewMobileSyncSettingNativeRecord.SyncCriteriaExt = MobileSyncSettingNativeRecord1.SyncCriteriaExt;
            NewMobileSyncSettingNativeRecord.MaxExtraInfo = MobileSyncSettingNativeRecord1.MaxExtraInfo;
            // The last copy; with no exception by this point, res is still true and errMsg is
            // still null.
            NewMobileSyncSettingNativeRecord.ExtExtraInfo = MobileSyncSettingNativeRecord1.ExtExtraInfo;
        
        } catch (Valraria.Data.MxException MxException1) {
            // Only the data layer's own exception type lands here. Its ErrorDetail and
            // ErrorMessage are moved into a serializable ErrorMessage, because the exception
            // object is not what the web method returns.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        // On success errMsg is null; on failure res is false and errMsg is set. No path returns
        // true with an error message.
        return res;
    }

    /// <summary>
    /// Returns a blank currency, built on the same pattern as the other CreateNew methods here:
    /// default data-layer Currency, field-by-field copy into the wire Currency, MxException turned
    /// into false plus an ErrorMessage. Most values here sit inside field objects with their own
    /// validation settings, not as plain properties. The copies reach into sub-objects of the wire
    /// Currency, so its constructor must already have created each of them; a null sub-object would
    /// throw NullReferenceException, which the catch does not handle.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewCurrency(out Currency NewCurrency, out ErrorMessage errMsg) {
        bool res = true;
        NewCurrency = null;
        errMsg = null;
        try {
            // Everything copied below, apart from the three date patterns, is read from this
            // instance, so each value is whatever the data-layer constructor set.
            Valraria.Data.Currency Currency1 = new Valraria.Data.Currency();
            NewCurrency = new Currency();
            // Each text field is copied as a block of fifteen values: user and group key rules,
            // length limits, value and key, option list settings, mandatory and modifiable flags,
            // resource id, label, name and tag. The wire side must keep the same fifteen, or a
            // client sees a field with missing limits or labels.
            NewCurrency.ShortName.MustBeUserOrGroupKey = Currency1.ShortName.MustBeUserOrGroupKey;
            NewCurrency.ShortName.MustBeUserKey = Currency1.ShortName.MustBeUserKey;
            NewCurrency.ShortName.MaximumCharacters = Currency1.ShortName.MaximumCharacters;
            NewCurrency.ShortName.MinimumCharacters = Currency1.ShortName.MinimumCharacters;
            NewCurrency.ShortName.Value = Currency1.ShortName.Value;
            NewCurrency.ShortName.Key = Currency1.ShortName.Key;
            NewCurrency.ShortName.OptionListDefined = Currency1.ShortName.OptionListDefined;
            NewCurrency.ShortName.OptionListExclusive = Currency1.ShortName.OptionListExclusive;
            NewCurrency.ShortName.Mandatory = Currency1.ShortName.Mandatory;
            NewCurrency.ShortName.OptionListId = Currency1.ShortName.OptionListId;
            NewCurrency.ShortName.ResourceId = Currency1.ShortName.ResourceId;
            NewCurrency.ShortName.Modifiable = Currency1.ShortName.Modifiable;
            NewCurrency.ShortName.FieldLabel = Currency1.ShortName.FieldLabel;
            NewCurrency.ShortName.FieldName = Currency1.ShortName.FieldName;
            NewCurrency.ShortName.Tag = Currency1.ShortName.Tag;
            // Same fifteen-value block as ShortName. The six text fields of Currency (ShortName,
            // Name, Prefix, Creator, ModifiedBy, Requestor) all follow this layout in the same
            // order.
            NewCurrency.Name.MustBeUserOrGroupKey = Currency1.Name.MustBeUserOrGroupKey;
            NewCurrency.Name.MustBeUserKey = Currency1.Name.MustBeUserKey;
            NewCurrency.Name.MaximumCharacters = Currency1.Name.MaximumCharacters;
            NewCurrency.Name.MinimumCharacters = Currency1.Name.MinimumCharacters;
            NewCurrency.Name.Value = Currency1.Name.Value;
            NewCurrency.Name.Key = Currency1.Name.Key;
            NewCurrency.Name.OptionListDefined = Currency1.Name.OptionListDefined;
            NewCurrency.Name.OptionListExclusive = Currency1.Name.OptionListExclusive;
            NewCurrency.Name.Mandatory = Currency1.Name.Mandatory;
            NewCurrency.Name.OptionListId = Currency1.Name.OptionListId;
            NewCurrency.Name.ResourceId = Currency1.Name.ResourceId;
            NewCurrency.Name.Modifiable = Currency1.Name.Modifiable;
            NewCurrency.Name.FieldLabel = Currency1.Name.FieldLabel;
            NewCurrency.Name.FieldName = Currency1.Name.FieldName;
            NewCurrency.Name.Tag = Currency1.Name.Tag;
            NewCurrency.Prefix.MustBeUserOrGroupKey = Currency1.Prefix.MustBeUserOrGroupKey;
            NewCurrency.Prefix.MustBeUserKey = Currency1.Prefix.MustBeUserKey;
            NewCurrency.Prefix.MaximumCharacters = Currency1.Prefix.MaximumCharacters;
            NewCurrency.Prefix.MinimumCharacters = Currency1.Prefix.MinimumCharacters;
            NewCurrency.Prefix.Value = Currency1.Prefix.Value;
            NewCurrency.Prefix.Key = Currency1.Prefix.Key;
            NewCurrency.Prefix.OptionListDefined = Currency1.Prefix.OptionListDefined;
            NewCurrency.Prefix.OptionListExclusive = Currency1.Prefix.OptionListExclusive;
            NewCurrency.Prefix.Mandatory = Currency1.Prefix.Mandatory;
            NewCurrency.Prefix.OptionListId = Currency1.Prefix.OptionListId;
            NewCurrency.Prefix.ResourceId = Currency1.Prefix.ResourceId;
            NewCurrency.Prefix.Modifiable = Currency1.Prefix.Modifiable;
            NewCurrency.Prefix.FieldLabel = Currency1.Prefix.FieldLabel;
            NewCurrency.Prefix.FieldName = Currency1.Prefix.FieldName;
            NewCurrency.Prefix.Tag = Currency1.Prefix.Tag;
            // Date fields use a seventeen-value block. NullPossible, separate time and date values
            // and the combined Value replace the length limits of the text block; the rest of the
            // shared metadata follows.
            NewCurrency.CreationDate.NullPossible = Currency1.CreationDate.NullPossible;
            NewCurrency.CreationDate.TimeValue = Currency1.CreationDate.TimeValue;
            NewCurrency.CreationDate.DateValue = Currency1.CreationDate.DateValue;
            NewCurrency.CreationDate.Value = Currency1.CreationDate.Value;
            // The three format patterns are read from static members of Valraria.Data.MxDateTime,
            // not from this currency's date field. So CreationDate, LastModifyDate and
            // CurrentRateEffectiveDate all send the same patterns, whatever the instance holds.
            NewCurrency.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCurrency.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CreationDate.Key = Currency1.CreationDate.Key;
            NewCurrency.CreationDate.OptionListDefined = Currency1.CreationDate.OptionListDefined;
            NewCurrency.CreationDate.OptionListExclusive = Currency1.CreationDate.OptionListExclusive;
            NewCurrency.CreationDate.Mandatory = Currency1.CreationDate.Mandatory;
            NewCurrency.CreationDate.OptionListId = Currency1.CreationDate.OptionListId;
            NewCurrency.CreationDate.ResourceId = Currency1.CreationDate.ResourceId;
            NewCurrency.CreationDate.Modifiable = Currency1.CreationDate.Modifiable;
            NewCurrency.CreationDate.FieldLabel = Currency1.CreationDate.FieldLabel;
            NewCurrency.CreationDate.FieldName = Currency1.CreationDate.FieldName;
            NewCurrency.CreationDate.Tag = Currency1.CreationDate.Tag;
            // Same seventeen-value date block as CreationDate, again with the shared static
            // patterns.
            NewCurrency.LastModifyDate.NullPossible = Currency1.LastModifyDate.NullPossible;
            NewCurrency.LastModifyDate.TimeValue = Currency1.LastModifyDate.TimeValue;
            NewCurrency.LastModifyDate.DateValue = Currency1.LastModifyDate.DateValue;
            NewCurrency.LastModifyDate.Value = Currency1.LastModifyDate.Value;
            NewCurrency.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCurrency.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.LastModifyDate.Key = Currency1.LastModifyDate.Key;
            NewCurrency.LastModifyDate.OptionListDefined = Currency1.LastModifyDate.OptionListDefined;
            NewCurrency.LastModifyDate.OptionListExclusive = Currency1.LastModifyDate.OptionListExclusive;
            NewCurrency.LastModifyDate.Mandatory = Currency1.LastModifyDate.Mandatory;
            NewCurrency.LastModifyDate.OptionListId = Currency1.LastModifyDate.OptionListId;
            NewCurrency.LastModifyDate.ResourceId = Currency1.LastModifyDate.ResourceId;
            NewCurrency.LastModifyDate.Modifiable = Currency1.LastModifyDate.Modifiable;
            NewCurrency.LastModifyDate.FieldLabel = Currency1.LastModifyDate.FieldLabel;
            NewCurrency.LastModifyDate.FieldName = Currency1.LastModifyDate.FieldName;
            NewCurrency.LastModifyDate.Tag = Currency1.LastModifyDate.Tag;
            // Creator and ModifiedBy are text fields, so they use the fifteen-value block, user
            // key rules included.
            NewCurrency.Creator.MustBeUserOrGroupKey = Currency1.Creator.MustBeUserOrGroupKey;
            NewCurrency.Creator.MustBeUserKey = Currency1.Creator.MustBeUserKey;
            NewCurrency.Creator.MaximumCharacters = Currency1.Creator.MaximumCharacters;
            NewCurrency.Creator.MinimumCharacters = Currency1.Creator.MinimumCharacters;
            NewCurrency.Creator.Value = Currency1.Creator.Value;
            NewCurrency.Creator.Key = Currency1.Creator.Key;
            NewCurrency.Creator.OptionListDefined = Currency1.Creator.OptionListDefined;
            NewCurrency.Creator.OptionListExclusive = Currency1.Creator.OptionListExclusive;
            NewCurrency.Creator.Mandatory = Currency1.Creator.Mandatory;
            NewCurrency.Creator.OptionListId = Currency1.Creator.OptionListId;
            NewCurrency.Creator.ResourceId = Currency1.Creator.ResourceId;
            NewCurrency.Creator.Modifiable = Currency1.Creator.Modifiable;
            NewCurrency.Creator.FieldLabel = Currency1.Creator.FieldLabel;
            NewCurrency.Creator.FieldName = Currency1.Creator.FieldName;
            NewCurrency.Creator.Tag = Currency1.Creator.Tag;
            NewCurrency.ModifiedBy.MustBeUserOrGroupKey = Currency1.ModifiedBy.MustBeUserOrGroupKey;
            NewCurrency.ModifiedBy.MustBeUserKey = Currency1.ModifiedBy.MustBeUserKey;
            NewCurrency.ModifiedBy.MaximumCharacters = Currency1.ModifiedBy.MaximumCharacters;
            NewCurrency.ModifiedBy.MinimumCharacters = Currency1.ModifiedBy.MinimumCharacters;
            NewCurrency.ModifiedBy.Value = Currency1.ModifiedBy.Value;
            NewCurrency.ModifiedBy.Key = Currency1.ModifiedBy.Key;
            NewCurrency.ModifiedBy.OptionListDefined = Currency1.ModifiedBy.OptionListDefined;
            NewCurrency.ModifiedBy.OptionListExclusive = Currency1.ModifiedBy.OptionListExclusive;
            NewCurrency.ModifiedBy.Mandatory = Currency1.ModifiedBy.Mandatory;
            NewCurrency.ModifiedBy.OptionListId = Currency1.ModifiedBy.OptionListId;
            NewCurrency.ModifiedBy.ResourceId = Currency1.ModifiedBy.ResourceId;
            NewCurrency.ModifiedBy.Modifiable = Currency1.ModifiedBy.Modifiable;
            NewCurrency.ModifiedBy.FieldLabel = Currency1.ModifiedBy.FieldLabel;
            NewCurrency.ModifiedBy.FieldName = Currency1.ModifiedBy.FieldName;
            NewCurrency.ModifiedBy.Tag = Currency1.ModifiedBy.Tag;
            // The rate is the one numeric field: decimal places, minimum and maximum and the value
            // replace the text limits, giving fourteen values with the shared metadata.
            NewCurrency.CurrentRate.DecimalPlaces = Currency1.CurrentRate.DecimalPlaces;
            NewCurrency.CurrentRate.MaximumValue = Currency1.CurrentRate.MaximumValue;
            NewCurrency.CurrentRate.MinimumValue = Currency1.CurrentRate.MinimumValue;
            NewCurrency.CurrentRate.Value = Currency1.CurrentRate.Value;
            NewCurrency.CurrentRate.Key = Currency1.CurrentRate.Key;
            NewCurrency.CurrentRate.OptionListDefined = Currency1.CurrentRate.OptionListDefined;
            NewCurrency.CurrentRate.OptionListExclusive = Currency1.CurrentRate.OptionListExclusive;
            NewCurrency.CurrentRate.Mandatory = Currency1.CurrentRate.Mandatory;
            NewCurrency.CurrentRate.OptionListId = Currency1.CurrentRate.OptionListId;
            NewCurrency.CurrentRate.ResourceId = Currency1.CurrentRate.ResourceId;
            NewCurrency.CurrentRate.Modifiable = Currency1.CurrentRate.Modifiable;
            NewCurrency.CurrentRate.FieldLabel = Currency1.CurrentRate.FieldLabel;
            NewCurrency.CurrentRate.FieldName = Currency1.CurrentRate.FieldName;
            NewCurrency.CurrentRate.Tag = Currency1.CurrentRate.Tag;
            // Third and last date field, copied with the same static patterns as the other two.
            NewCurrency.CurrentRateEffectiveDate.NullPossible = Currency1.CurrentRateEffectiveDate.NullPossible;
            NewCurrency.CurrentRateEffectiveDate.TimeValue = Currency1.CurrentRateEffectiveDate.TimeValue;
            NewCurrency.CurrentRateEffectiveDate.DateValue = Currency1.CurrentRateEffectiveDate.DateValue;
            NewCurrency.CurrentRateEffectiveDate.Value = Currency1.CurrentRateEffectiveDate.Value;
            NewCurrency.CurrentRateEffectiveDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewCurrency.CurrentRateEffectiveDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewCurrency.CurrentRateEffectiveDate.Key = Currency1.CurrentRateEffectiveDate.Key;
            NewCurrency.CurrentRateEffectiveDate.OptionListDefined = Currency1.CurrentRateEffectiveDate.OptionListDefined;
            NewCurrency.CurrentRateEffectiveDate.OptionListExclusive = Currency1.CurrentRateEffectiveDate.OptionListExclusive;
            NewCurrency.CurrentRateEffectiveDate.Mandatory = Currency1.CurrentRateEffectiveDate.Mandatory;
            NewCurrency.CurrentRateEffectiveDate.OptionListId = Currency1.CurrentRateEffectiveDate.OptionListId;
            NewCurrency.CurrentRateEffectiveDate.ResourceId = Currency1.CurrentRateEffectiveDate.ResourceId;
            NewCurrency.CurrentRateEffectiveDate.Modifiable = Currency1.CurrentRateEffectiveDate.Modifiable;
            NewCurrency.CurrentRateEffectiveDate.FieldLabel = Currency1.CurrentRateEffectiveDate.FieldLabel;
            NewCurrency.CurrentRateEffectiveDate.FieldName = Currency1.CurrentRateEffectiveDate.FieldName;
            NewCurrency.CurrentRateEffectiveDate.Tag = Currency1.CurrentRateEffectiveDate.Tag;
            // Last text field block of the currency, same layout as ShortName.
            NewCurrency.Requestor.MustBeUserOrGroupKey = Currency1.Requestor.MustBeUserOrGroupKey;
            NewCurrency.Requestor.MustBeUserKey = Currency1.Requestor.MustBeUserKey;
            NewCurrency.Requestor.MaximumCharacters = Currency1.Requestor.MaximumCharacters;
            NewCurrency.Requestor.MinimumCharacters = Currency1.Requestor.MinimumCharacters;
            NewCurrency.Requestor.Value = Currency1.Requestor.Value;
            NewCurrency.Requestor.Key = Currency1.Requestor.Key;
            NewCurrency.Requestor.OptionListDefined = Currency1.Requestor.OptionListDefined;
            NewCurrency.Requestor.OptionListExclusive = Currency1.Requestor.OptionListExclusive;
            NewCurrency.Requestor.Mandatory = Currency1.Requestor.Mandatory;
            NewCurrency.Requestor.OptionListId = Currency1.Requestor.OptionListId;
            NewCurrency.Requestor.ResourceId = Currency1.Requestor.ResourceId;
            NewCurrency.Requestor.Modifiable = Currency1.Requestor.Modifiable;
            NewCurrency.Requestor.FieldLabel = Currency1.Requestor.FieldLabel;
            NewCurrency.Requestor.FieldName = Currency1.Requestor.FieldName;
            NewCurrency.Requestor.Tag = Currency1.Requestor.Tag;
            // These three are plain values copied without a field wrapper. Key comes last, after
            // every field block has been copied.
            NewCurrency.IsCorporateCurrency = Currency1.IsCorporateCurrency;
            NewCurrency.OwnerAddressBook = Currency1.OwnerAddressBook;
            NewCurrency.Key = Currency1.Key;
        
        } catch (Valraria.Data.MxException MxException1) {
            // Same MxException mapping as the other methods. The record is not reset here, so
            // after a failure part way through the copies it may hold only some of the defaults.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        // Success is reported only when the copies reached Key without an MxException.
        return res;
    }

    /// <summary>
    /// Returns a blank sales team using the shared pattern: default data-layer SalesTeam, copy into
    /// the wire SalesTeam, and MxException mapped to false plus errMsg. It carries only one wrapped
    /// field, so most of its values are copied as plain properties.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewSalesTeam(out SalesTeam NewSalesTeam, out ErrorMessage errMsg) {
        bool res = true;
        NewSalesTeam = null;
        errMsg = null;
        try {
            // A data-layer constructor failure with MxException leaves NewSalesTeam null, because
            // the wire object is created only after this line.
            Valraria.Data.SalesTeam SalesTeam1 = new Valraria.Data.SalesTeam();
            NewSalesTeam = new SalesTeam();
            // Name is the only wrapped field, copied as the same fifteen-value text block as
            // Currency, so the wire SalesTeam constructor must create Name before these
            // assignments run.
            NewSalesTeam.Name.MustBeUserOrGroupKey = SalesTeam1.Name.MustBeUserOrGroupKey;
            NewSalesTeam.Name.MustBeUserKey = SalesTeam1.Name.MustBeUserKey;
            NewSalesTeam.Name.MaximumCharacters = SalesTeam1.Name.MaximumCharacters;
            NewSalesTeam.Name.MinimumCharacters = SalesTeam1.Name.MinimumCharacters;
            NewSalesTeam.Name.Value = SalesTeam1.Name.Value;
            NewSalesTeam.Name.Key = SalesTeam1.Name.Key;
            NewSalesTeam.Name.OptionListDefined = SalesTeam1.Name.OptionListDefined;
            NewSalesTeam.Name.OptionListExclusive = SalesTeam1.Name.OptionListExclusive;
            NewSalesTeam.Name.Mandatory = SalesTeam1.Name.Mandatory;
            NewSalesTeam.Name.OptionListId = SalesTeam1.Name.OptionListId;
            NewSalesTeam.Name.ResourceId = SalesTeam1.Name.ResourceId;
            NewSalesTeam.Name.Modifiable = SalesTeam1.Name.Modifiable;
            NewSalesTeam.Name.FieldLabel = SalesTeam1.Name.FieldLabel;
            NewSalesTeam.Name.FieldName = SalesTeam1.Name.FieldName;
            NewSalesTeam.Name.Tag = SalesTeam1.Name.Tag;
            // Type, TeamId, owner address book and Key are plain values, copied one to one in the
            // same form the data layer holds them.
            NewSalesTeam.Type = SalesTeam1.Type;
            NewSalesTeam.TeamId = SalesTeam1.TeamId;
            NewSalesTeam.OwnerAddressBook = SalesTeam1.OwnerAddressBook;
            NewSalesTeam.Key = SalesTeam1.Key;
        
        } catch (Valraria.Data.MxException MxException1) {
            // An exception raised after the wire object was created leaves a partly filled team in
            // the out parameter together with a false result.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        return res;
    }

    /// <summary>
    /// Returns a blank team member using the shared pattern. Every value is a plain property, so
    /// unlike Currency or SalesTeam no sub-object has to exist on the wire side first.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewTeamMember(out TeamMember NewTeamMember, out ErrorMessage errMsg) {
        bool res = true;
        NewTeamMember = null;
        errMsg = null;
        try {
            Valraria.Data.TeamMember TeamMember1 = new Valraria.Data.TeamMember();
            NewTeamMember = new TeamMember();
            // Rights, role, user name, user, team, owner address book and key are copied as they
            // stand. Whatever the data-layer constructor leaves in User and Team is handed over
            // unchanged; nothing here resolves or checks them.
            NewTeamMember.MemberRight = TeamMember1.MemberRight;
            NewTeamMember.MemberRole = TeamMember1.MemberRole;
            NewTeamMember.UserName = TeamMember1.UserName;
            NewTeamMember.User = TeamMember1.User;
            NewTeamMember.Team = TeamMember1.Team;
            NewTeamMember.OwnerAddressBook = TeamMember1.OwnerAddressBook;
            NewTeamMember.Key = TeamMember1.Key;
        
        } catch (Valraria.Data.MxException MxException1) {
            // Same mapping of MxException detail and message into a serializable ErrorMessage as
            // in the other methods.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        return res;
    }

    /// <summary>
    /// Returns a blank marketing team. Its body matches CreateNewSalesTeam value for value, with
    /// Name as the only wrapped field followed by the same plain values. Keeping the two in step
    /// avoids clients seeing different shapes for the two team kinds.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewMarketingTeam(out MarketingTeam NewMarketingTeam, out ErrorMessage errMsg) {
        bool res = true;
        NewMarketingTeam = null;
        errMsg = null;
        try {
            // If this constructor throws MxException, NewMarketingTeam stays null and the result
            // is false.
            Valraria.Data.MarketingTeam MarketingTeam1 = new Valraria.Data.MarketingTeam();
            NewMarketingTeam = new MarketingTeam();
            // Fifteen-value text block, in the same order as Name on SalesTeam and Currency.
            NewMarketingTeam.Name.MustBeUserOrGroupKey = MarketingTeam1.Name.MustBeUserOrGroupKey;
            NewMarketingTeam.Name.MustBeUserKey = MarketingTeam1.Name.MustBeUserKey;
            NewMarketingTeam.Name.MaximumCharacters = MarketingTeam1.Name.MaximumCharacters;
            NewMarketingTeam.Name.MinimumCharacters = MarketingTeam1.Name.MinimumCharacters;
            NewMarketingTeam.Name.Value = MarketingTeam1.Name.Value;
            NewMarketingTeam.Name.Key = MarketingTeam1.Name.Key;
            NewMarketingTeam.Name.OptionListDefined = MarketingTeam1.Name.OptionListDefined;
            NewMarketingTeam.Name.OptionListExclusive = MarketingTeam1.Name.OptionListExclusive;
            NewMarketingTeam.Name.Mandatory = MarketingTeam1.Name.Mandatory;
            NewMarketingTeam.Name.OptionListId = MarketingTeam1.Name.OptionListId;
            NewMarketingTeam.Name.ResourceId = MarketingTeam1.Name.ResourceId;
            NewMarketingTeam.Name.Modifiable = MarketingTeam1.Name.Modifiable;
            NewMarketingTeam.Name.FieldLabel = MarketingTeam1.Name.FieldLabel;
            NewMarketingTeam.Name.FieldName = MarketingTeam1.Name.FieldName;
            NewMarketingTeam.Name.Tag = MarketingTeam1.Name.Tag;
            // Type and TeamId are copied from the instance, so any difference between a sales team
            // and a marketing team comes from the data-layer constructors, not from this method.
            NewMarketingTeam.Type = MarketingTeam1.Type;
            NewMarketingTeam.TeamId = MarketingTeam1.TeamId;
            NewMarketingTeam.OwnerAddressBook = MarketingTeam1.OwnerAddressBook;
            NewMarketingTeam.Key = MarketingTeam1.Key;
        
        } catch (Valraria.Data.MxException MxException1) {
            // Failure path identical to the other CreateNew methods.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        return res;
    }

    /// <summary>
    /// Returns a blank customization using the shared pattern. The copies come from two sources: a
    /// group of XML tag names read from static members of Valraria.Data.Customization, then
    /// instance values from a new data-layer object. MxException is mapped to false plus errMsg as
    /// elsewhere.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool CreateNewCustomization(out Customization NewCustomization, out ErrorMessage errMsg) {
        bool res = true;
        NewCustomization = null;
        errMsg = null;
        try {
            // Only the instance values further down depend on this object; the tag names are
            // class-level and would be the same whether or not it existed.
            Valraria.Data.Customization Customization1 = new Valraria.Data.Customization();
            NewCustomization = new Customization();
            // The XML tag names are copied from static members of the data-layer class, so every
            // blank customization sent out carries the same set of tag names. Clients can read
            // them from the wire object without hard-coding them.
            NewCustomization.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            NewCustomization.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            NewCustomization.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            NewCustomization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            NewCustomization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            NewCustomization.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            NewCustomization.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            NewCustomization.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            NewCustomization.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            NewCustomization.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            NewCustomization.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            NewCustomization.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            NewCustomization.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            NewCustomization.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            NewCustomization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            NewCustomization.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            NewCustomization.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            // The search and replacement option tags are copied in the same way as the other tags
            // and are the last two of the static group.
            NewCustomization.XmlTag_Customization_Entity_Search_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
            NewCustomization.XmlTag_Customization_Entity_Replacement_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;
            // From here the values come from the new instance: last modify date, modifier,
            // description, id, owner address book and key, all copied without any conversion.
            NewCustomization.LastModifyDate = Customization1.LastModifyDate;
            NewCustomization.ModifiedBy = Customization1.ModifiedBy;
            NewCustomization.Description = Customization1.Description;
            NewCustomization.CustomizationId = Customization1.CustomizationId;
            NewCustomization.OwnerAddressBook = Customization1.OwnerAddressBook;
            NewCustomization.Key = Customization1.Key;
        
        } catch (Valraria.Data.MxException MxException1) {
            // Same MxException handling; an exception after the tag copies leaves a record holding
            // the tag names but not the instance values.
            res = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxException1.ErrorDetail;
            errMsg.Message = MxException1.ErrorMessage;
        }
        // Same contract as the other methods: true with a filled record, or false with errMsg set.
        return res;
    }
}
