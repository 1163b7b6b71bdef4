/*
 * Exposes several data-access operations as SOAP web methods that all follow one pattern. Each
 * gets an AddressBookMaster, creates an access object for the caller's login string, turns
 * PopulateFieldLabels off and makes a single call. The result goes back to the client through a
 * ref parameter, while the bool return value reports only whether the call succeeded. Only
 * MxException is caught: the method returns false with an ErrorMessage holding the exception's
 * detail and message, and any other exception escapes the web method.
 * GlobalAccessCheckValrariaEnabled is the one method that needs no login string.
 * UdfAccessReadKeyFieldDefinitionList also copies its result, member by member, into a freshly
 * built KeyFieldDefinitionList before returning it.
 */
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region __Generated__ValrariaDotNetComponents_Data_ColoringRuleAccess_Methods__

    /// <summary>
    /// Converts an amount in the given currency as of the given effective date. The date travels as
    /// a string and is passed on unparsed, so its format rules belong to ColoringRuleAccess.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessCalculateCorporateCurrencyEquivalent(
            string sLoginString,
            string sCurrencyKey,
            double dAmount,
            string sEffectiveDateTime,
            ref double ReturnValue,
        out ErrorMessage errMsg)
    {
        // Success is assumed up front and cleared only in the catch, so any path that finishes the
        // try reports true.
        bool bReturn = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means a
        // successful call sends no error object back.
        errMsg = null;

        // Every call inside the try, including getting the address book and creating the access
        // object, can end in the catch below. A failure before the final call therefore also
        // returns false.
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // A new access object is built for each request from the login string, so nothing from
            // one request is kept on this instance for the next.
            ColoringRuleAccess ca = abm.CreateColoringRuleAccess(sLoginString);
            // The flag is set before the operation runs, as in every login-based method here, so
            // the call always runs with label population off.
            ca.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns. If the call throws, the caller
            // gets back the ReturnValue it sent in, unchanged.
            ReturnValue = ca.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException e)
        {
            // From here the client must rely on errMsg, because ReturnValue is not reset on
            // failure.
            bReturn = false;
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are copied; the exception's type and stack stay on
            // the server.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // A true result with ReturnValue set, or false with errMsg set, are the only two outcomes
        // of a caught failure. Other exceptions never reach this line.
        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_ColoringRuleAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_MECISyncScheduleAccess_Methods__

    /// <summary>
    /// Takes no input beyond the login string; the quarter end date is produced by
    /// MECISyncScheduleAccess and returned as a string whose format is set there.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetThisQuarterEndDate(
            string sLoginString,
            ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // Only the login string selects the context in which "this quarter" is resolved; the
            // method passes no date of its own.
            MECISyncScheduleAccess mssa = abm.CreateMECISyncScheduleAccess(sLoginString);
            mssa.PopulateFieldLabels = false;
            ReturnValue = mssa.GetThisQuarterEndDate();
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_MECISyncScheduleAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_DetailFieldAccess_Methods__

    /// <summary>
    /// The boolean answer travels in ReturnValue, separate from the success flag. A client that
    /// sees ReturnValue false must check the method's own result first, since a failed call also
    /// leaves ReturnValue as it was sent.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsUserUdfSetupNameTakenInFolder(
            string sLoginString,
            string folderKey,
            string name,
            string ignoreKey,
            ref bool ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DetailFieldAccess dfa = abm.CreateDetailFieldAccess(sLoginString);
            dfa.PopulateFieldLabels = false;
            // folderKey, name and ignoreKey are passed through unchanged and in the same order; no
            // trimming, null check or case handling happens at this layer.
            ReturnValue = dfa.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_DetailFieldAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_GlobalAccess_Methods__

    /// <summary>
    /// Unlike the other methods, this one takes no login string and builds GlobalAccess directly,
    /// with no address book. A true result means only that CheckValrariaEnabled did not throw
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool GlobalAccessCheckValrariaEnabled(
        out ErrorMessage errMsg)
    {
        // Same success-flag and errMsg handling as the login-based methods, even though no address
        // book or login string is involved.
        bool bReturn = true;
        errMsg = null;

        try
        {
            GlobalAccess ga;
            ga = new GlobalAccess();
            // Any return value of CheckValrariaEnabled is discarded; only whether it throws
            // MxException decides the result.
            ga.CheckValrariaEnabled();
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_GlobalAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_UdfAccess_Methods__

    /// <summary>
    /// Reads a key field definition list by its key and an integer entry type, both passed through
    /// unchecked. It then rebuilds the result as a new KeyFieldDefinitionList so the response holds
    /// only the members copied below.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadKeyFieldDefinitionList(
            string sLoginString,
            string sKeyFieldListKey,
            int iEntryType,
            ref KeyFieldDefinitionList ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            UdfAccess ua = abm.CreateUdfAccess(sLoginString);
            ua.PopulateFieldLabels = false;
            // The explicit Valraria.Data qualification marks this as the library's object. It is
            // read from the access object and not returned directly.
            Valraria.Data.KeyFieldDefinitionList _tempReturn = ua.ReadKeyFieldDefinitionList(sKeyFieldListKey, iEntryType);
            // Relies on the parameterless constructor to create the Owner, Name, Creator,
            // RequestedBy, CreationDate, LastModifiedDate and LastModifiedBy sub-objects. If any
            // were null, the assignments below would throw NullReferenceException, which the catch
            // does not handle. A null _tempReturn fails the same way.
            ReturnValue = new KeyFieldDefinitionList();

            // Owner, Name, Creator, RequestedBy and LastModifiedBy each get the same fifteen
            // members, from MustBeUserOrGroupKey through Tag. Any member not listed keeps its
            // constructor default, so a member added to the library type reaches the client only
            // once a line is added for it here.
            ReturnValue.Owner.MustBeUserOrGroupKey = _tempReturn.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = _tempReturn.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = _tempReturn.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = _tempReturn.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = _tempReturn.Owner.Value;
            ReturnValue.Owner.Key = _tempReturn.Owner.Key;
            ReturnValue.Owner.OptionListDefined = _tempReturn.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = _tempReturn.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = _tempReturn.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = _tempReturn.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = _tempReturn.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = _tempReturn.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = _tempReturn.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = _tempReturn.Owner.FieldName;
            ReturnValue.Owner.Tag = _tempReturn.Owner.Tag;
            // Same fifteen members as Owner, in the same order, applied to the Name field.
            ReturnValue.Name.MustBeUserOrGroupKey = _tempReturn.Name.MustBeUserOrGroupKey;
            ReturnValue.Name.MustBeUserKey = _tempReturn.Name.MustBeUserKey;
            ReturnValue.Name.MaximumCharacters = _tempReturn.Name.MaximumCharacters;
            ReturnValue.Name.MinimumCharacters = _tempReturn.Name.MinimumCharacters;
            ReturnValue.Name.Value = _tempReturn.Name.Value;
            ReturnValue.Name.Key = _tempReturn.Name.Key;
            ReturnValue.Name.OptionListDefined = _tempReturn.Name.OptionListDefined;
            ReturnValue.Name.OptionListExclusive = _tempReturn.Name.OptionListExclusive;
            ReturnValue.Name.Mandatory = _tempReturn.Name.Mandatory;
            ReturnValue.Name.OptionListId = _tempReturn.Name.OptionListId;
            ReturnValue.Name.ResourceId = _tempReturn.Name.ResourceId;
            ReturnValue.Name.Modifiable = _tempReturn.Name.Modifiable;
            ReturnValue.Name.FieldLabel = _tempReturn.Name.FieldLabel;
            ReturnValue.Name.FieldName = _tempReturn.Name.FieldName;
            ReturnValue.Name.Tag = _tempReturn.Name.Tag;
            // Same fifteen members again for Creator; the copies are shallow assignments, so
            // reference-typed members are shared with _tempReturn, not cloned.
            ReturnValue.Creator.MustBeUserOrGroupKey = _tempReturn.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = _tempReturn.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = _tempReturn.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = _tempReturn.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = _tempReturn.Creator.Value;
            ReturnValue.Creator.Key = _tempReturn.Creator.Key;
            ReturnValue.Creator.OptionListDefined = _tempReturn.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = _tempReturn.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = _tempReturn.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = _tempReturn.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = _tempReturn.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = _tempReturn.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = _tempReturn.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = _tempReturn.Creator.FieldName;
            ReturnValue.Creator.Tag = _tempReturn.Creator.Tag;
            // Same fifteen members for RequestedBy.
            ReturnValue.RequestedBy.MustBeUserOrGroupKey = _tempReturn.RequestedBy.MustBeUserOrGroupKey;
            ReturnValue.RequestedBy.MustBeUserKey = _tempReturn.RequestedBy.MustBeUserKey;
            ReturnValue.RequestedBy.MaximumCharacters = _tempReturn.RequestedBy.MaximumCharacters;
            ReturnValue.RequestedBy.MinimumCharacters = _tempReturn.RequestedBy.MinimumCharacters;
            ReturnValue.RequestedBy.Value = _tempReturn.RequestedBy.Value;
            ReturnValue.RequestedBy.Key = _tempReturn.RequestedBy.Key;
            ReturnValue.RequestedBy.OptionListDefined = _tempReturn.RequestedBy.OptionListDefined;
            ReturnValue.RequestedBy.OptionListExclusive = _tempReturn.RequestedBy.OptionListExclusive;
            ReturnValue.RequestedBy.Mandatory = _tempReturn.RequestedBy.Mandatory;
            ReturnValue.RequestedBy.OptionListId = _tempReturn.RequestedBy.OptionListId;
            ReturnValue.RequestedBy.ResourceId = _tempReturn.RequestedBy.ResourceId;
            ReturnValue.RequestedBy.Modifiable = _tempReturn.RequestedBy.Modifiable;
            ReturnValue.RequestedBy.FieldLabel = _tempReturn.RequestedBy.FieldLabel;
            ReturnValue.RequestedBy.FieldName = _tempReturn.RequestedBy.FieldName;
            ReturnValue.RequestedBy.Tag = _tempReturn.RequestedBy.Tag;
            // Date fields copy seventeen members: NullPossible, TimeValue, DateValue and Value
            // from the source, three patterns from MxDateTime, then the same Key-through-Tag group
            // as the other fields.
            ReturnValue.CreationDate.NullPossible = _tempReturn.CreationDate.NullPossible;
            ReturnValue.CreationDate.TimeValue = _tempReturn.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = _tempReturn.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = _tempReturn.CreationDate.Value;
            // The three date patterns are read from static members of Valraria.Data.MxDateTime,
            // not from the returned object, so every date field sent back carries the same
            // patterns whatever the source field held.
            ReturnValue.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key onward, the date field takes the same shared members as the user-style
            // fields, in the same order.
            ReturnValue.CreationDate.Key = _tempReturn.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = _tempReturn.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = _tempReturn.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = _tempReturn.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = _tempReturn.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = _tempReturn.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = _tempReturn.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = _tempReturn.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = _tempReturn.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = _tempReturn.CreationDate.Tag;
            // LastModifiedDate follows CreationDate's seventeen-member pattern exactly, including
            // the static patterns.
            ReturnValue.LastModifiedDate.NullPossible = _tempReturn.LastModifiedDate.NullPossible;
            ReturnValue.LastModifiedDate.TimeValue = _tempReturn.LastModifiedDate.TimeValue;
            ReturnValue.LastModifiedDate.DateValue = _tempReturn.LastModifiedDate.DateValue;
            ReturnValue.LastModifiedDate.Value = _tempReturn.LastModifiedDate.Value;
            ReturnValue.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifiedDate.Key = _tempReturn.LastModifiedDate.Key;
            ReturnValue.LastModifiedDate.OptionListDefined = _tempReturn.LastModifiedDate.OptionListDefined;
            ReturnValue.LastModifiedDate.OptionListExclusive = _tempReturn.LastModifiedDate.OptionListExclusive;
            ReturnValue.LastModifiedDate.Mandatory = _tempReturn.LastModifiedDate.Mandatory;
            ReturnValue.LastModifiedDate.OptionListId = _tempReturn.LastModifiedDate.OptionListId;
            ReturnValue.LastModifiedDate.ResourceId = _tempReturn.LastModifiedDate.ResourceId;
            ReturnValue.LastModifiedDate.Modifiable = _tempReturn.LastModifiedDate.Modifiable;
            ReturnValue.LastModifiedDate.FieldLabel = _tempReturn.LastModifiedDate.FieldLabel;
            ReturnValue.LastModifiedDate.FieldName = _tempReturn.LastModifiedDate.FieldName;
            ReturnValue.LastModifiedDate.Tag = _tempReturn.LastModifiedDate.Tag;
            // LastModifiedBy returns to the fifteen-member pattern used for Owner.
            ReturnValue.LastModifiedBy.MustBeUserOrGroupKey = _tempReturn.LastModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.LastModifiedBy.MustBeUserKey = _tempReturn.LastModifiedBy.MustBeUserKey;
            ReturnValue.LastModifiedBy.MaximumCharacters = _tempReturn.LastModifiedBy.MaximumCharacters;
            ReturnValue.LastModifiedBy.MinimumCharacters = _tempReturn.LastModifiedBy.MinimumCharacters;
            ReturnValue.LastModifiedBy.Value = _tempReturn.LastModifiedBy.Value;
            ReturnValue.LastModifiedBy.Key = _tempReturn.LastModifiedBy.Key;
            ReturnValue.LastModifiedBy.OptionListDefined = _tempReturn.LastModifiedBy.OptionListDefined;
            ReturnValue.LastModifiedBy.OptionListExclusive = _tempReturn.LastModifiedBy.OptionListExclusive;
            ReturnValue.LastModifiedBy.Mandatory = _tempReturn.LastModifiedBy.Mandatory;
            ReturnValue.LastModifiedBy.OptionListId = _tempReturn.LastModifiedBy.OptionListId;
            ReturnValue.LastModifiedBy.ResourceId = _tempReturn.LastModifiedBy.ResourceId;
            ReturnValue.LastModifiedBy.Modifiable = _tempReturn.LastModifiedBy.Modifiable;
            ReturnValue.LastModifiedBy.FieldLabel = _tempReturn.LastModifiedBy.FieldLabel;
            ReturnValue.LastModifiedBy.FieldName = _tempReturn.LastModifiedBy.FieldName;
            ReturnValue.LastModifiedBy.Tag = _tempReturn.LastModifiedBy.Tag;

            // The three list-level members are copied last, after all seven field objects are
            // filled.
            ReturnValue.DisplayName = _tempReturn.DisplayName;
            ReturnValue.OwnerAddressBook = _tempReturn.OwnerAddressBook;
            ReturnValue.Key = _tempReturn.Key;
        }
        catch (MxException e)
        {
            // If ReadKeyFieldDefinitionList throws, ReturnValue keeps the caller's value, because
            // the new object is created only after the read returns.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_UdfAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_TaskAccess_Methods__

    /// <summary>
    /// Reads LoggingTimeZoneOffset as a property, not a method call, and returns it as a double.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetLoggingTimeZoneOffset(
            string sLoginString,
            ref double ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            TaskAccess ta = abm.CreateTaskAccess(sLoginString);
            ta.PopulateFieldLabels = false;
            // Any MxException raised while creating ta or reading this property ends in the catch,
            // just like a failing method call.
            ReturnValue = ta.LoggingTimeZoneOffset;
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_TaskAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_CampaignAccountAccess_Methods__

    /// <summary>
    /// fiscalYear is forwarded as given with no range check here. The Q1 end date comes back as a
    /// string formatted by CampaignAccountAccess.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetQ1EndDate(
            string sLoginString,
            int fiscalYear,
            ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CampaignAccountAccess caa = abm.CreateCampaignAccountAccess(sLoginString);
            caa.PopulateFieldLabels = false;
            // A year outside what GetQ1EndDate accepts is reported to the client as false plus
            // errMsg only if that call signals it with MxException.
            ReturnValue = caa.GetQ1EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_CampaignAccountAccess_Methods__

    #region __Generated__ValrariaDotNetComponents_Data_RightAccess_Methods__

    /// <summary>
    /// Returns the currency prefix for one currency key, as a string.
    /// </summary>
    [WebMethod]
    public bool RightAccessReadCurrencyPrefix(
            string sLoginString,
            string sCurrencyKey,
            ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            RightAccess ra = abm.CreateRightAccess(sLoginString);
            ra.PopulateFieldLabels = false;
            // sCurrencyKey goes through unchanged, so empty or unknown keys are handled, or
            // rejected, entirely by ReadCurrencyPrefix.
            ReturnValue = ra.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException e)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturn;
    }

    #endregion __Generated__ValrariaDotNetComponents_Data_RightAccess_Methods__

}
