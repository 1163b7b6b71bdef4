/*
 * Exposes a set of SOAP web methods that each forward one request to an access object from the
 * Valraria.Data layer and hand the result back through ref and out parameters. Every method
 * follows the same path. It gets the address book master, creates an access object bound to the
 * caller's login string, turns off field-label population, makes a single call, and reports
 * success through its bool return value. An MxException is turned into an ErrorMessage and a false
 * return. ConfigSettingAccessUpdate also copies a client record into a fresh data object field by
 * field before updating it, then copies the stored values and field metadata back into the
 * caller's record.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// As an ASMX web method, its ref and out parameters are written into the SOAP response. The
    /// caller therefore gets ReturnValue and errMsg back alongside the bool. A false return means
    /// errMsg is filled in, while a true return means errMsg is null.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetLastQuarterEndDate
    (
        string  sLoginString
        ,ref string ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // OKToContinue starts true and is cleared only in the catch block, so true means only that
        // no MxException reached this method.
        bool                            OKToContinue    = true;
        // An out parameter must be assigned on every path before return. Setting it to null here
        // also makes a null errMsg the success signal for the caller.
        errMsg = null;

        try
        {
            // A new access object is created per request from the address book master and bound to
            // sLoginString. This method keeps nothing between calls.
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess customizationAccess = ab.CreateCustomizationAccess(sLoginString);
            // Field-label population is switched off before the data call, and every method in
            // this class does the same.
            customizationAccess.PopulateFieldLabels = false;
            // If GetLastQuarterEndDate throws, this assignment never runs, so ReturnValue travels
            // back exactly as the caller sent it in.
            ReturnValue = customizationAccess.GetLastQuarterEndDate();
        }
        catch(Valraria.Data.MxException e)
        {
            // Only MxException is handled here. Any other exception type leaves the method and is
            // reported by the ASMX runtime as a SOAP fault rather than through errMsg.
            OKToContinue = false;
            // A fresh ErrorMessage is built here so that errMsg stays null on every successful
            // path.
            errMsg = new ErrorMessage();
            // The exception's detail and message are copied as they are, with no extra text added
            // by this layer.
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The caller should read ReturnValue only when this is true, because on failure it holds
        // the caller's own input.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// Same request pattern as above, but it goes through an AbEntryAccess object and returns an
    /// int. On an MxException, ReturnValue keeps the integer the caller passed in.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetCurrentFiscalYear
    (
        string  sLoginString
        ,ref int ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // Cleared only by the catch block below.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            // The access object is bound to the login string, so the fiscal year is looked up in
            // that login's context.
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.AbEntryAccess abEntryAccess = ab.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // The int comes straight from GetCurrentFiscalYear with no range check or conversion
            // here.
            ReturnValue = abEntryAccess.GetCurrentFiscalYear();
        }
        catch(Valraria.Data.MxException e)
        {
            // Failure path: false return plus a filled ErrorMessage.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True means the data call finished without an MxException.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// Same pattern, going through a TerritoryAccess object. The date comes back as the string the
    /// data layer produces, with no parsing or formatting in this method.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetNextQuarterEndDate
    (
        string  sLoginString
        ,ref string ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // Starts true and changes only if an MxException is caught.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // A TerritoryAccess object is created for this login alone and dropped when the method
            // returns.
            Valraria.Data.TerritoryAccess territoryAccess = ab.CreateTerritoryAccess(sLoginString);
            territoryAccess.PopulateFieldLabels = false;
            // If the call throws, ReturnValue keeps whatever string the caller supplied.
            ReturnValue = territoryAccess.GetNextQuarterEndDate();
        }
        catch(Valraria.Data.MxException e)
        {
            // Reports the data-layer failure to the caller instead of throwing across the SOAP
            // boundary.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The result is available to the caller only through the ref parameter.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// Unlike the other getters, this one takes an input value, fiscalYear, which it passes to the
    /// data layer unchanged.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetQ3StartDate
    (
        string  sLoginString
        ,int fiscalYear
        ,ref string ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // Set to false only in the catch block.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // A TeamAccess object is created for this login.
            Valraria.Data.TeamAccess teamAccess = ab.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;
            // fiscalYear is not range-checked here. Any int the caller sends reaches
            // GetQ3StartDate, and a rejected value shows up only as an MxException.
            ReturnValue = teamAccess.GetQ3StartDate(fiscalYear);
        }
        catch(Valraria.Data.MxException e)
        {
            // On failure, ReturnValue keeps the caller's input string.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns whether the call completed, not anything about the date itself.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// ReturnValue carries the setting itself, while the method's own bool says only whether the
    /// call succeeded. A true return with ReturnValue false is a normal result.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetShowTreeViewSetting
    (
        string  sLoginString
        ,ref bool ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // Starts true and only the catch clears it.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // A DetailFieldAccess object is created for this login.
            Valraria.Data.DetailFieldAccess detailFieldAccess = ab.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            // The setting is copied straight into the ref parameter.
            ReturnValue = detailFieldAccess.GetShowTreeViewSetting();
        }
        catch(Valraria.Data.MxException e)
        {
            // On an MxException, ReturnValue keeps the caller's original bool, so it must not be
            // read as the setting.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The caller checks this before reading ReturnValue.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// There are two levels of result here. The method's bool reports whether an MxException
    /// occurred, and ReturnValue carries the data layer's own bool answer. newEntryId and
    /// newCntNumber are ref values that the data call can both read and overwrite.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessCreateCompanyContactRecordFromIndividual
    (
        string  sLoginString
        ,string indId
        ,ref string newEntryId
        ,ref int newCntNumber
        ,ref bool ReturnValue
        ,out ErrorMessage errMsg
    )
    {
        // Cleared only if an MxException is caught.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // An AbEntryAccess object is created for this login.
            Valraria.Data.AbEntryAccess abEntryAccess = ab.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // Both ref outputs are passed straight through to
            // CreateCompanyContactRecordFromIndividual. Whatever that call leaves in them,
            // including any change made before it throws, is what goes back in the SOAP response.
            // indId is not checked for null or empty here.
            ReturnValue = abEntryAccess.CreateCompanyContactRecordFromIndividual(indId, ref newEntryId, ref newCntNumber);
        }
        catch(Valraria.Data.MxException e)
        {
            // On failure the caller should ignore newEntryId, newCntNumber and ReturnValue,
            // because they were not set by a completed call.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // True only when the creation call returned without an MxException.
        return OKToContinue;
    }
    
    
    /// <summary>
    /// pConfigSetting is the web-facing record type. Its values go into a new
    /// Valraria.Data.ConfigSetting, that object is updated, and the stored values and field
    /// metadata are then written back into pConfigSetting, which returns to the caller by ref.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessUpdate
    (
        string  sLoginString
        ,ref ConfigSetting pConfigSetting
        ,out ErrorMessage errMsg
    )
    {
        // Starts true and only the catch block clears it.
        bool                            OKToContinue    = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // The update goes through an access object bound to this login.
            Valraria.Data.ConfigSettingAccess configSettingAccess = ab.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;
            // The data-layer record is built fresh, so any field the client leaves out or cannot
            // modify keeps this object's default value.
            Valraria.Data.ConfigSetting configSetting = new Valraria.Data.ConfigSetting();
            // The key is reset only when the client sends a non-null, non-empty key. A null or
            // empty key leaves the new object's default key in place.
            if ((pConfigSetting.Key != null) && (pConfigSetting.Key.Length > 0))
                configSetting.ResetKey(pConfigSetting.Key);
            // Modifiable is read from the server-side object, not from the client's copy. A client
            // cannot make a field writable by setting its own Modifiable flag.
            if (configSetting.RecordId.Modifiable)
            {
                // RecordId, Flag and IntegerValue copy Value with no null test. The string fields
                // below skip a null Value so the default stays.
                configSetting.RecordId.Value = pConfigSetting.RecordId.Value;
                // The Tag is copied whenever the field is modifiable.
                configSetting.RecordId.Tag = pConfigSetting.RecordId.Tag;
            }
            if (configSetting.ApplicationCode.Modifiable)
            {
                // A null string Value from the client leaves the server default in place rather
                // than clearing it.
                if (pConfigSetting.ApplicationCode.Value != null)
                    configSetting.ApplicationCode.Value = pConfigSetting.ApplicationCode.Value;
                // Tag is copied even when Value was skipped for being null.
                configSetting.ApplicationCode.Tag = pConfigSetting.ApplicationCode.Tag;
            }
            if (configSetting.TaskCode.Modifiable)
            {
                // Same null-skip rule as ApplicationCode.
                if (pConfigSetting.TaskCode.Value != null)
                    configSetting.TaskCode.Value = pConfigSetting.TaskCode.Value;
                configSetting.TaskCode.Tag = pConfigSetting.TaskCode.Tag;
            }
            if (configSetting.KeyCode.Modifiable)
            {
                // Same null-skip rule.
                if (pConfigSetting.KeyCode.Value != null)
                    configSetting.KeyCode.Value = pConfigSetting.KeyCode.Value;
                configSetting.KeyCode.Tag = pConfigSetting.KeyCode.Tag;
            }
            if (configSetting.SubKeyCode.Modifiable)
            {
                // Same null-skip rule.
                if (pConfigSetting.SubKeyCode.Value != null)
                    configSetting.SubKeyCode.Value = pConfigSetting.SubKeyCode.Value;
                configSetting.SubKeyCode.Tag = pConfigSetting.SubKeyCode.Tag;
            }
            if (configSetting.KeyName.Modifiable)
            {
                // Same null-skip rule.
                if (pConfigSetting.KeyName.Value != null)
                    configSetting.KeyName.Value = pConfigSetting.KeyName.Value;
                configSetting.KeyName.Tag = pConfigSetting.KeyName.Tag;
            }
            if (configSetting.KeyDescription.Modifiable)
            {
                // Same null-skip rule.
                if (pConfigSetting.KeyDescription.Value != null)
                    configSetting.KeyDescription.Value = pConfigSetting.KeyDescription.Value;
                configSetting.KeyDescription.Tag = pConfigSetting.KeyDescription.Tag;
            }
            if (configSetting.Flag.Modifiable)
            {
                // Copied with no null test.
                configSetting.Flag.Value = pConfigSetting.Flag.Value;
                configSetting.Flag.Tag = pConfigSetting.Flag.Tag;
            }
            if (configSetting.CreationDate.Modifiable)
            {
                // The time part, date part and whole value are each copied only when non-null, in
                // that order, so a client may send any subset of them.
                if (pConfigSetting.CreationDate.TimeValue != null)
                    configSetting.CreationDate.TimeValue = pConfigSetting.CreationDate.TimeValue;
                if (pConfigSetting.CreationDate.DateValue != null)
                    configSetting.CreationDate.DateValue = pConfigSetting.CreationDate.DateValue;
                if (pConfigSetting.CreationDate.Value != null)
                    configSetting.CreationDate.Value = pConfigSetting.CreationDate.Value;
                // Tag is copied regardless of which date parts were supplied.
                configSetting.CreationDate.Tag = pConfigSetting.CreationDate.Tag;
            }
            if (configSetting.LastModifyDate.Modifiable)
            {
                // Same rule as CreationDate: each non-null part is applied in the order time,
                // date, then whole value.
                if (pConfigSetting.LastModifyDate.TimeValue != null)
                    configSetting.LastModifyDate.TimeValue = pConfigSetting.LastModifyDate.TimeValue;
                if (pConfigSetting.LastModifyDate.DateValue != null)
                    configSetting.LastModifyDate.DateValue = pConfigSetting.LastModifyDate.DateValue;
                if (pConfigSetting.LastModifyDate.Value != null)
                    configSetting.LastModifyDate.Value = pConfigSetting.LastModifyDate.Value;
                configSetting.LastModifyDate.Tag = pConfigSetting.LastModifyDate.Tag;
            }
            if (configSetting.IntegerValue.Modifiable)
            {
                // Copied with no null test.
                configSetting.IntegerValue.Value = pConfigSetting.IntegerValue.Value;
                configSetting.IntegerValue.Tag = pConfigSetting.IntegerValue.Tag;
            }
            if (configSetting.StringValue.Modifiable)
            {
                // Same null-skip rule as the other string fields.
                if (pConfigSetting.StringValue.Value != null)
                    configSetting.StringValue.Value = pConfigSetting.StringValue.Value;
                configSetting.StringValue.Tag = pConfigSetting.StringValue.Tag;
            }
            // A null OwnerAddressBook from the client leaves the new object's own value in place.
            if (pConfigSetting.OwnerAddressBook != null)
                configSetting.OwnerAddressBook = pConfigSetting.OwnerAddressBook;
            // If Update throws an MxException, none of the copy-back below runs, and
            // pConfigSetting returns exactly as the caller sent it.
            configSettingAccess.Update(configSetting);
            // From here on every field is overwritten from the updated object, so the caller sees
            // the stored values along with each field's limits, option-list settings, mandatory
            // flag, label, name and tag.
            pConfigSetting.RecordId.Modifiable = configSetting.RecordId.Modifiable;
            pConfigSetting.RecordId.Value = configSetting.RecordId.Value;
            // Numeric fields carry value bounds, while the string fields below carry
            // character-count limits instead.
            pConfigSetting.RecordId.MaximumValue = configSetting.RecordId.MaximumValue;
            pConfigSetting.RecordId.MinimumValue = configSetting.RecordId.MinimumValue;
            pConfigSetting.RecordId.Key = configSetting.RecordId.Key;
            pConfigSetting.RecordId.OptionListDefined = configSetting.RecordId.OptionListDefined;
            pConfigSetting.RecordId.OptionListExclusive = configSetting.RecordId.OptionListExclusive;
            pConfigSetting.RecordId.Mandatory = configSetting.RecordId.Mandatory;
            pConfigSetting.RecordId.OptionListId = configSetting.RecordId.OptionListId;
            pConfigSetting.RecordId.ResourceId = configSetting.RecordId.ResourceId;
            pConfigSetting.RecordId.FieldLabel = configSetting.RecordId.FieldLabel;
            pConfigSetting.RecordId.FieldName = configSetting.RecordId.FieldName;
            pConfigSetting.RecordId.Tag = configSetting.RecordId.Tag;
            // String fields also report the two MustBeUser flags and their minimum and maximum
            // character counts.
            pConfigSetting.ApplicationCode.MustBeUserOrGroupKey = configSetting.ApplicationCode.MustBeUserOrGroupKey;
            pConfigSetting.ApplicationCode.MustBeUserKey = configSetting.ApplicationCode.MustBeUserKey;
            pConfigSetting.ApplicationCode.MaximumCharacters = configSetting.ApplicationCode.MaximumCharacters;
            pConfigSetting.ApplicationCode.MinimumCharacters = configSetting.ApplicationCode.MinimumCharacters;
            // Value is copied back even if it was null on the way in, so the caller receives the
            // server's value.
            pConfigSetting.ApplicationCode.Value = configSetting.ApplicationCode.Value;
            pConfigSetting.ApplicationCode.Key = configSetting.ApplicationCode.Key;
            pConfigSetting.ApplicationCode.OptionListDefined = configSetting.ApplicationCode.OptionListDefined;
            pConfigSetting.ApplicationCode.OptionListExclusive = configSetting.ApplicationCode.OptionListExclusive;
            pConfigSetting.ApplicationCode.Mandatory = configSetting.ApplicationCode.Mandatory;
            pConfigSetting.ApplicationCode.OptionListId = configSetting.ApplicationCode.OptionListId;
            pConfigSetting.ApplicationCode.ResourceId = configSetting.ApplicationCode.ResourceId;
            pConfigSetting.ApplicationCode.Modifiable = configSetting.ApplicationCode.Modifiable;
            pConfigSetting.ApplicationCode.FieldLabel = configSetting.ApplicationCode.FieldLabel;
            pConfigSetting.ApplicationCode.FieldName = configSetting.ApplicationCode.FieldName;
            pConfigSetting.ApplicationCode.Tag = configSetting.ApplicationCode.Tag;
            // Same set of string-field properties as ApplicationCode.
            pConfigSetting.TaskCode.MustBeUserOrGroupKey = configSetting.TaskCode.MustBeUserOrGroupKey;
            pConfigSetting.TaskCode.MustBeUserKey = configSetting.TaskCode.MustBeUserKey;
            pConfigSetting.TaskCode.MaximumCharacters = configSetting.TaskCode.MaximumCharacters;
            pConfigSetting.TaskCode.MinimumCharacters = configSetting.TaskCode.MinimumCharacters;
            pConfigSetting.TaskCode.Value = configSetting.TaskCode.Value;
            pConfigSetting.TaskCode.Key = configSetting.TaskCode.Key;
            pConfigSetting.TaskCode.OptionListDefined = configSetting.TaskCode.OptionListDefined;
            pConfigSetting.TaskCode.OptionListExclusive = configSetting.TaskCode.OptionListExclusive;
            pConfigSetting.TaskCode.Mandatory = configSetting.TaskCode.Mandatory;
            pConfigSetting.TaskCode.OptionListId = configSetting.TaskCode.OptionListId;
            pConfigSetting.TaskCode.ResourceId = configSetting.TaskCode.ResourceId;
            pConfigSetting.TaskCode.Modifiable = configSetting.TaskCode.Modifiable;
            pConfigSetting.TaskCode.FieldLabel = configSetting.TaskCode.FieldLabel;
            pConfigSetting.TaskCode.FieldName = configSetting.TaskCode.FieldName;
            pConfigSetting.TaskCode.Tag = configSetting.TaskCode.Tag;
            // Same set of string-field properties.
            pConfigSetting.KeyCode.MustBeUserOrGroupKey = configSetting.KeyCode.MustBeUserOrGroupKey;
            pConfigSetting.KeyCode.MustBeUserKey = configSetting.KeyCode.MustBeUserKey;
            pConfigSetting.KeyCode.MaximumCharacters = configSetting.KeyCode.MaximumCharacters;
            pConfigSetting.KeyCode.MinimumCharacters = configSetting.KeyCode.MinimumCharacters;
            pConfigSetting.KeyCode.Value = configSetting.KeyCode.Value;
            pConfigSetting.KeyCode.Key = configSetting.KeyCode.Key;
            pConfigSetting.KeyCode.OptionListDefined = configSetting.KeyCode.OptionListDefined;
            pConfigSetting.KeyCode.OptionListExclusive = configSetting.KeyCode.OptionListExclusive;
            pConfigSetting.KeyCode.Mandatory = configSetting.KeyCode.Mandatory;
            pConfigSetting.KeyCode.OptionListId = configSetting.KeyCode.OptionListId;
            pConfigSetting.KeyCode.ResourceId = configSetting.KeyCode.ResourceId;
            pConfigSetting.KeyCode.Modifiable = configSetting.KeyCode.Modifiable;
            pConfigSetting.KeyCode.FieldLabel = configSetting.KeyCode.FieldLabel;
            pConfigSetting.KeyCode.FieldName = configSetting.KeyCode.FieldName;
            pConfigSetting.KeyCode.Tag = configSetting.KeyCode.Tag;
            // Same set of string-field properties.
            pConfigSetting.SubKeyCode.MustBeUserOrGroupKey = configSetting.SubKeyCode.MustBeUserOrGroupKey;
            pConfigSetting.SubKeyCode.MustBeUserKey = configSetting.SubKeyCode.MustBeUserKey;
            pConfigSetting.SubKeyCode.MaximumCharacters = configSetting.SubKeyCode.MaximumCharacters;
            pConfigSetting.SubKeyCode.MinimumCharacters = configSetting.SubKeyCode.MinimumCharacters;
            pConfigSetting.SubKeyCode.Value = configSetting.SubKeyCode.Value;
            pConfigSetting.SubKeyCode.Key = configSetting.SubKeyCode.Key;
            pConfigSetting.SubKeyCode.OptionListDefined = configSetting.SubKeyCode.OptionListDefined;
            pConfigSetting.SubKeyCode.OptionListExclusive = configSetting.SubKeyCode.OptionListExclusive;
            pConfigSetting.SubKeyCode.Mandatory = configSetting.SubKeyCode.Mandatory;
            pConfigSetting.SubKeyCode.OptionListId = configSetting.SubKeyCode.OptionListId;
            pConfigSetting.SubKeyCode.ResourceId = configSetting.SubKeyCode.ResourceId;
            pConfigSetting.SubKeyCode.Modifiable = configSetting.SubKeyCode.Modifiable;
            pConfigSetting.SubKeyCode.FieldLabel = configSetting.SubKeyCode.FieldLabel;
            pConfigSetting.SubKeyCode.FieldName = configSetting.SubKeyCode.FieldName;
            pConfigSetting.SubKeyCode.Tag = configSetting.SubKeyCode.Tag;
            // Same set of string-field properties.
            pConfigSetting.KeyName.MustBeUserOrGroupKey = configSetting.KeyName.MustBeUserOrGroupKey;
            pConfigSetting.KeyName.MustBeUserKey = configSetting.KeyName.MustBeUserKey;
            pConfigSetting.KeyName.MaximumCharacters = configSetting.KeyName.MaximumCharacters;
            pConfigSetting.KeyName.MinimumCharacters = configSetting.KeyName.MinimumCharacters;
            pConfigSetting.KeyName.Value = configSetting.KeyName.Value;
            pConfigSetting.KeyName.Key = configSetting.KeyName.Key;
            pConfigSetting.KeyName.OptionListDefined = configSetting.KeyName.OptionListDefined;
            pConfigSetting.KeyName.OptionListExclusive = configSetting.KeyName.OptionListExclusive;
            pConfigSetting.KeyName.Mandatory = configSetting.KeyName.Mandatory;
            pConfigSetting.KeyName.OptionListId = configSetting.KeyName.OptionListId;
            pConfigSetting.KeyName.ResourceId = configSetting.KeyName.ResourceId;
            pConfigSetting.KeyName.Modifiable = configSetting.KeyName.Modifiable;
            pConfigSetting.KeyName.FieldLabel = configSetting.KeyName.FieldLabel;
            pConfigSetting.KeyName.FieldName = configSetting.KeyName.FieldName;
            pConfigSetting.KeyName.Tag = configSetting.KeyName.Tag;
            // Same set of string-field properties.
            pConfigSetting.KeyDescription.MustBeUserOrGroupKey = configSetting.KeyDescription.MustBeUserOrGroupKey;
            pConfigSetting.KeyDescription.MustBeUserKey = configSetting.KeyDescription.MustBeUserKey;
            pConfigSetting.KeyDescription.MaximumCharacters = configSetting.KeyDescription.MaximumCharacters;
            pConfigSetting.KeyDescription.MinimumCharacters = configSetting.KeyDescription.MinimumCharacters;
            pConfigSetting.KeyDescription.Value = configSetting.KeyDescription.Value;
            pConfigSetting.KeyDescription.Key = configSetting.KeyDescription.Key;
            pConfigSetting.KeyDescription.OptionListDefined = configSetting.KeyDescription.OptionListDefined;
            pConfigSetting.KeyDescription.OptionListExclusive = configSetting.KeyDescription.OptionListExclusive;
            pConfigSetting.KeyDescription.Mandatory = configSetting.KeyDescription.Mandatory;
            pConfigSetting.KeyDescription.OptionListId = configSetting.KeyDescription.OptionListId;
            pConfigSetting.KeyDescription.ResourceId = configSetting.KeyDescription.ResourceId;
            pConfigSetting.KeyDescription.Modifiable = configSetting.KeyDescription.Modifiable;
            pConfigSetting.KeyDescription.FieldLabel = configSetting.KeyDescription.FieldLabel;
            pConfigSetting.KeyDescription.FieldName = configSetting.KeyDescription.FieldName;
            pConfigSetting.KeyDescription.Tag = configSetting.KeyDescription.Tag;
            // Flag is treated like RecordId, with a value range rather than character limits.
            pConfigSetting.Flag.Modifiable = configSetting.Flag.Modifiable;
            pConfigSetting.Flag.Value = configSetting.Flag.Value;
            pConfigSetting.Flag.MaximumValue = configSetting.Flag.MaximumValue;
            pConfigSetting.Flag.MinimumValue = configSetting.Flag.MinimumValue;
            pConfigSetting.Flag.Key = configSetting.Flag.Key;
            pConfigSetting.Flag.OptionListDefined = configSetting.Flag.OptionListDefined;
            pConfigSetting.Flag.OptionListExclusive = configSetting.Flag.OptionListExclusive;
            pConfigSetting.Flag.Mandatory = configSetting.Flag.Mandatory;
            pConfigSetting.Flag.OptionListId = configSetting.Flag.OptionListId;
            pConfigSetting.Flag.ResourceId = configSetting.Flag.ResourceId;
            pConfigSetting.Flag.FieldLabel = configSetting.Flag.FieldLabel;
            pConfigSetting.Flag.FieldName = configSetting.Flag.FieldName;
            pConfigSetting.Flag.Tag = configSetting.Flag.Tag;
            // Date fields also report NullPossible, which the other field kinds here do not.
            pConfigSetting.CreationDate.Modifiable = configSetting.CreationDate.Modifiable;
            pConfigSetting.CreationDate.NullPossible = configSetting.CreationDate.NullPossible;
            pConfigSetting.CreationDate.TimeValue = configSetting.CreationDate.TimeValue;
            pConfigSetting.CreationDate.DateValue = configSetting.CreationDate.DateValue;
            pConfigSetting.CreationDate.Value = configSetting.CreationDate.Value;
            // The three pattern strings come from static MxDateTime members rather than from the
            // record, so both date fields get the same patterns.
            pConfigSetting.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pConfigSetting.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.CreationDate.Key = configSetting.CreationDate.Key;
            pConfigSetting.CreationDate.OptionListDefined = configSetting.CreationDate.OptionListDefined;
            pConfigSetting.CreationDate.OptionListExclusive = configSetting.CreationDate.OptionListExclusive;
            pConfigSetting.CreationDate.Mandatory = configSetting.CreationDate.Mandatory;
            pConfigSetting.CreationDate.OptionListId = configSetting.CreationDate.OptionListId;
            pConfigSetting.CreationDate.ResourceId = configSetting.CreationDate.ResourceId;
            pConfigSetting.CreationDate.FieldLabel = configSetting.CreationDate.FieldLabel;
            pConfigSetting.CreationDate.FieldName = configSetting.CreationDate.FieldName;
            pConfigSetting.CreationDate.Tag = configSetting.CreationDate.Tag;
            // Same copy-back as CreationDate, including the shared static patterns.
            pConfigSetting.LastModifyDate.Modifiable = configSetting.LastModifyDate.Modifiable;
            pConfigSetting.LastModifyDate.NullPossible = configSetting.LastModifyDate.NullPossible;
            pConfigSetting.LastModifyDate.TimeValue = configSetting.LastModifyDate.TimeValue;
            pConfigSetting.LastModifyDate.DateValue = configSetting.LastModifyDate.DateValue;
            pConfigSetting.LastModifyDate.Value = configSetting.LastModifyDate.Value;
            pConfigSetting.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pConfigSetting.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.LastModifyDate.Key = configSetting.LastModifyDate.Key;
            pConfigSetting.LastModifyDate.OptionListDefined = configSetting.LastModifyDate.OptionListDefined;
            pConfigSetting.LastModifyDate.OptionListExclusive = configSetting.LastModifyDate.OptionListExclusive;
            pConfigSetting.LastModifyDate.Mandatory = configSetting.LastModifyDate.Mandatory;
            pConfigSetting.LastModifyDate.OptionListId = configSetting.LastModifyDate.OptionListId;
            pConfigSetting.LastModifyDate.ResourceId = configSetting.LastModifyDate.ResourceId;
            pConfigSetting.LastModifyDate.FieldLabel = configSetting.LastModifyDate.FieldLabel;
            pConfigSetting.LastModifyDate.FieldName = configSetting.LastModifyDate.FieldName;
            pConfigSetting.LastModifyDate.Tag = configSetting.LastModifyDate.Tag;
            // IntegerValue is treated like RecordId and Flag, with a value range.
            pConfigSetting.IntegerValue.Modifiable = configSetting.IntegerValue.Modifiable;
            pConfigSetting.IntegerValue.Value = configSetting.IntegerValue.Value;
            pConfigSetting.IntegerValue.MaximumValue = configSetting.IntegerValue.MaximumValue;
            pConfigSetting.IntegerValue.MinimumValue = configSetting.IntegerValue.MinimumValue;
            pConfigSetting.IntegerValue.Key = configSetting.IntegerValue.Key;
            pConfigSetting.IntegerValue.OptionListDefined = configSetting.IntegerValue.OptionListDefined;
            pConfigSetting.IntegerValue.OptionListExclusive = configSetting.IntegerValue.OptionListExclusive;
            pConfigSetting.IntegerValue.Mandatory = configSetting.IntegerValue.Mandatory;
            pConfigSetting.IntegerValue.OptionListId = configSetting.IntegerValue.OptionListId;
            pConfigSetting.IntegerValue.ResourceId = configSetting.IntegerValue.ResourceId;
            pConfigSetting.IntegerValue.FieldLabel = configSetting.IntegerValue.FieldLabel;
            pConfigSetting.IntegerValue.FieldName = configSetting.IntegerValue.FieldName;
            pConfigSetting.IntegerValue.Tag = configSetting.IntegerValue.Tag;
            // Same set of string-field properties as the other text fields.
            pConfigSetting.StringValue.MustBeUserOrGroupKey = configSetting.StringValue.MustBeUserOrGroupKey;
            pConfigSetting.StringValue.MustBeUserKey = configSetting.StringValue.MustBeUserKey;
            pConfigSetting.StringValue.MaximumCharacters = configSetting.StringValue.MaximumCharacters;
            pConfigSetting.StringValue.MinimumCharacters = configSetting.StringValue.MinimumCharacters;
            pConfigSetting.StringValue.Value = configSetting.StringValue.Value;
            pConfigSetting.StringValue.Key = configSetting.StringValue.Key;
            pConfigSetting.StringValue.OptionListDefined = configSetting.StringValue.OptionListDefined;
            pConfigSetting.StringValue.OptionListExclusive = configSetting.StringValue.OptionListExclusive;
            pConfigSetting.StringValue.Mandatory = configSetting.StringValue.Mandatory;
            pConfigSetting.StringValue.OptionListId = configSetting.StringValue.OptionListId;
            pConfigSetting.StringValue.ResourceId = configSetting.StringValue.ResourceId;
            pConfigSetting.StringValue.Modifiable = configSetting.StringValue.Modifiable;
            pConfigSetting.StringValue.FieldLabel = configSetting.StringValue.FieldLabel;
            pConfigSetting.StringValue.FieldName = configSetting.StringValue.FieldName;
            pConfigSetting.StringValue.Tag = configSetting.StringValue.Tag;
            // OwnerAddressBook is copied back even when the client sent null, so the caller sees
            // the server's value.
            pConfigSetting.OwnerAddressBook = configSetting.OwnerAddressBook;
            // The key is copied last, so the caller receives the record's key after ResetKey and
            // Update.
            pConfigSetting.Key = configSetting.Key;
        }
        catch(Valraria.Data.MxException e)
        {
            // On any MxException, whether raised while building the record or during Update, the
            // method returns false with the error details.
            OKToContinue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail  = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // A true result means Update ran and pConfigSetting now mirrors the updated record.
        return OKToContinue;
    }
}
