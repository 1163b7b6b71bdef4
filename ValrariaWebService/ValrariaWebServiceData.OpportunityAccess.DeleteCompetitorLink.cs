/*
 * Web-service entry points that each serve one request in the same way: get the address-book
 * master, create an access object for the caller's login string, switch off field labels, make one
 * call on it, and report the outcome. Each method returns a bool for success and passes results
 * back through ref or out parameters. An MxException becomes a false return with an ErrorMessage
 * built from it. Any other exception type is not caught and leaves the method.
 * CurrencyAccessInsert also copies a caller's Currency into a library Currency, inserts it, and
 * then copies every field back so the caller receives the stored state.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;

using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Removes one competitor link from an opportunity. Returns true with errMsg null on success,
    /// or false with errMsg filled from the MxException.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessDeleteCompetitorLink(string sLoginString, string pParentKey, string sCompetitorKey, out ErrorMessage errMsg) {
        // errMsg is an out parameter, so it must be assigned on every path that returns; setting
        // it to null first covers the success path, and the catch block replaces it.
        errMsg = null;
        // ok starts true and only the catch block sets it false, so the return value alone tells
        // the caller whether errMsg holds anything.
        bool ok = true;

        try {
            // A new access object is created from the master on every request and held only in a
            // local, so nothing from one call carries over to the next through this method.
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The login string goes to the factory without any check here; if the factory rejects
            // it by throwing MxException, the caller gets the same false-plus-errMsg result as for
            // a failed delete.
            OpportunityAccess opportunityAccess = abMaster.CreateOpportunityAccess(sLoginString);
            // Field labels are not needed by a web service call, so each access object is told not
            // to populate them.
            opportunityAccess.PopulateFieldLabels = false;

            // Both keys are forwarded exactly as received, with no null or empty test here, so a
            // missing key is left for DeleteCompetitorLink to handle.
            opportunityAccess.DeleteCompetitorLink(pParentKey, sCompetitorKey);
        }
        catch (MxException ex) {
            // Only ErrorDetail and ErrorMessage are copied from the exception; its type, stack and
            // inner exceptions are not sent to the caller.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // This single return serves both paths, because the catch block falls through to it
        // instead of returning early.
        return ok;
    }
    /// <summary>
    /// Reads one boolean setting. ReturnValue is by ref, so on failure it keeps the value the
    /// caller sent.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetPartnerNotificationOnBool(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        // The same pattern as the delete: errMsg is cleared first and ok starts true, so a
        // successful read always returns true with no message.
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The labels flag is set before the read so it is in effect for the only call this
            // access object serves.
            ConfigSettingAccess configSettingAccess = abMaster.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;

            // Only a normal return assigns ReturnValue. A caller must therefore test the bool
            // before trusting the value, because a false result leaves whatever value it sent, not
            // a default.
            ReturnValue = configSettingAccess.GetPartnerNotificationOnBool();
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the setting was read and ReturnValue holds it; false means ReturnValue was
        // never touched.
        return ok;
    }
    /// <summary>
    /// Deletes a library folder; recursive is passed straight through, so what happens to the
    /// folder's contents is decided by DeleteFolder.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessDeleteFolder(string sLoginString, string libFolderKey, bool recursive, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Folder work goes through a CompanyLibAccess, and the two CompanyLib methods here
            // each build their own.
            CompanyLibAccess companyLibAccess = abMaster.CreateCompanyLibAccess(sLoginString);
            companyLibAccess.PopulateFieldLabels = false;

            // If DeleteFolder refuses, for example because a folder still has contents and
            // recursive is false, only an MxException is turned into a false return; any other
            // exception type propagates.
            companyLibAccess.DeleteFolder(libFolderKey, recursive);
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Because nothing runs after DeleteFolder in the try block, true here means DeleteFolder
        // returned normally.
        return ok;
    }
    /// <summary>
    /// Returns the key of the user behind sLoginString through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The access object is tied to sLoginString, so the key returned depends on that login
            // string and not on anything stored in this service between calls.
            CompanyLibAccess companyLibAccess = abMaster.CreateCompanyLibAccess(sLoginString);
            companyLibAccess.PopulateFieldLabels = false;

            // Only a normal return assigns ReturnValue. The method does not test the key it gets
            // back, so whatever GetLoggedInUserKey returns is passed to the caller as is.
            ReturnValue = companyLibAccess.GetLoggedInUserKey();
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Returns the end date of the third quarter of fiscalYear as a string; the format is whatever
    /// GetQ3EndDate produces.
    /// </summary>
    [WebMethod]
    public bool TaskAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Quarter dates for this method come from a TaskAccess; the campaign quarter method
            // below asks a CampaignAccess instead.
            TaskAccess taskAccess = abMaster.CreateTaskAccess(sLoginString);
            taskAccess.PopulateFieldLabels = false;

            // fiscalYear is passed on with no range check here, so whether a year such as 0 or a
            // negative value is rejected depends only on GetQ3EndDate.
            ReturnValue = taskAccess.GetQ3EndDate(fiscalYear);
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Reports through ReturnValue whether full-text searching is supported.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessIsFullTextSearchingSupported(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The capability is asked of an ArticleAccess created for this login, so the answer
            // applies to that access object.
            ArticleAccess articleAccess = abMaster.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;

            // A false ReturnValue together with a true return means the call succeeded and
            // searching is not supported. A false return means the question went unanswered and
            // ReturnValue keeps the caller's value.
            ReturnValue = articleAccess.IsFullTextSearchingSupported();
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Returns the start date of the second quarter of fiscalYear as a string.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // CampaignAccess serves this and the next method, each with its own instance.
            CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;

            // As with the Q3 method, fiscalYear is not validated here, and the date string is
            // returned as GetQ2StartDate produces it.
            ReturnValue = campaignAccess.GetQ2StartDate(fiscalYear);
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Returns the database server name for the logged-in session through ReturnValue.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CampaignAccess campaignAccess = abMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;

            // The server name is read through the access object created for sLoginString and
            // passed back without change.
            ReturnValue = campaignAccess.GetLoggedInDbServer();
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Converts dAmount in the currency sCurrencyKey to the corporate currency, using the rate in
    /// effect at sEffectiveDateTime. The date is passed on as a string without parsing here.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // Currency conversion is reached through a SearchCatalogAccess created for the
            // caller's login.
            SearchCatalogAccess searchCatalogAccess = abMaster.CreateSearchCatalogAccess(sLoginString);
            searchCatalogAccess.PopulateFieldLabels = false;

            // The result replaces ReturnValue only on success. For example, a caller that sends
            // ReturnValue as 0 and gets false back still holds 0, which looks like a real zero
            // result unless the bool is checked.
            ReturnValue = searchCatalogAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex) {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ok;
    }
    /// <summary>
    /// Inserts a new currency. pCurrency is by ref: on success it is refreshed with the saved
    /// values, metadata and new key; on failure it is left as the caller sent it.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessInsert(string sLoginString, ref Currency pCurrency, double rate, DateTime effectiveDate, out ErrorMessage errMsg) {
        // errMsg and ok start the same way as in the other methods. In this method the copy into a
        // library object and the copy back both happen inside the same try block.
        errMsg = null;
        bool ok = true;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CurrencyAccess currencyAccess = abMaster.CreateCurrencyAccess(sLoginString);
            // pCurrency and each of its field objects are dereferenced without a null test, so a
            // null among them raises NullReferenceException, which this catch does not handle.
            currencyAccess.PopulateFieldLabels = false;

            // The caller's Currency is a separate wire type; its values are copied field by field
            // into a fresh library Currency before the insert.
            Valraria.Data.Currency obj = new Valraria.Data.Currency();

            // Fields the new library object reports as not modifiable are skipped entirely, so
            // caller input for them, including the Tag, is dropped without an error.
            if (obj.ShortName.Modifiable) {
                // A null or empty incoming value leaves the new object's default in place; a
                // caller cannot set a field to empty through this method.
                if (pCurrency.ShortName.Value != null && pCurrency.ShortName.Value != "") {
                    // Only null and "" are treated as empty, so a value of spaces counts as
                    // supplied. For example, a ShortName of " " replaces the default, while ""
                    // keeps it.
                    obj.ShortName.Value = pCurrency.ShortName.Value;
                }
                // The Tag is copied even when the Value was skipped, and a null Tag from the
                // caller replaces whatever Tag the new object had.
                obj.ShortName.Tag = pCurrency.ShortName.Tag;
            }
            // Name follows the same rules as ShortName: it is skipped when not modifiable, an
            // empty value is ignored, and the Tag is always copied.
            if (obj.Name.Modifiable) {
                if (pCurrency.Name.Value != null && pCurrency.Name.Value != "") {
                    obj.Name.Value = pCurrency.Name.Value;
                }
                obj.Name.Tag = pCurrency.Name.Tag;
            }
            // Prefix uses the same guarded copy as the other text fields.
            if (obj.Prefix.Modifiable) {
                if (pCurrency.Prefix.Value != null && pCurrency.Prefix.Value != "") {
                    obj.Prefix.Value = pCurrency.Prefix.Value;
                }
                obj.Prefix.Tag = pCurrency.Prefix.Tag;
            }
            if (obj.CreationDate.Modifiable) {
                // TimeValue, DateValue and Value are each applied only when non-empty, in this
                // order, so a non-empty Value is assigned last of the three.
                if (pCurrency.CreationDate.TimeValue != null && pCurrency.CreationDate.TimeValue != "") {
                    obj.CreationDate.TimeValue = pCurrency.CreationDate.TimeValue;
                }
                if (pCurrency.CreationDate.DateValue != null && pCurrency.CreationDate.DateValue != "") {
                    // Each part is tested by itself, so a caller that sends only DateValue, with
                    // TimeValue and Value empty, causes only the DateValue assignment.
                    obj.CreationDate.DateValue = pCurrency.CreationDate.DateValue;
                }
                if (pCurrency.CreationDate.Value != null && pCurrency.CreationDate.Value != "") {
                    obj.CreationDate.Value = pCurrency.CreationDate.Value;
                }
                // The date Tag is copied whether or not any of the three parts was supplied.
                obj.CreationDate.Tag = pCurrency.CreationDate.Tag;
            }
            // LastModifyDate gets the same three separate part checks as CreationDate.
            if (obj.LastModifyDate.Modifiable) {
                if (pCurrency.LastModifyDate.TimeValue != null && pCurrency.LastModifyDate.TimeValue != "") {
                    obj.LastModifyDate.TimeValue = pCurrency.LastModifyDate.TimeValue;
                }
                if (pCurrency.LastModifyDate.DateValue != null && pCurrency.LastModifyDate.DateValue != "") {
                    obj.LastModifyDate.DateValue = pCurrency.LastModifyDate.DateValue;
                }
                if (pCurrency.LastModifyDate.Value != null && pCurrency.LastModifyDate.Value != "") {
                    obj.LastModifyDate.Value = pCurrency.LastModifyDate.Value;
                }
                obj.LastModifyDate.Tag = pCurrency.LastModifyDate.Tag;
            }
            if (obj.Creator.Modifiable) {
                // Creator is taken from the caller's object when modifiable. This method never
                // fills it in from the login string.
                if (pCurrency.Creator.Value != null && pCurrency.Creator.Value != "") {
                    obj.Creator.Value = pCurrency.Creator.Value;
                }
                obj.Creator.Tag = pCurrency.Creator.Tag;
            }
            if (obj.ModifiedBy.Modifiable) {
                // ModifiedBy is copied under the same rules as Creator.
                if (pCurrency.ModifiedBy.Value != null && pCurrency.ModifiedBy.Value != "") {
                    obj.ModifiedBy.Value = pCurrency.ModifiedBy.Value;
                }
                obj.ModifiedBy.Tag = pCurrency.ModifiedBy.Tag;
            }
            if (obj.CurrentRate.Modifiable) {
                // Unlike the text and date fields, the rate is copied even when it is zero,
                // because a double has no empty state to test.
                obj.CurrentRate.Value = pCurrency.CurrentRate.Value;
                // The rate's Tag is copied alongside the value, so both always come from the
                // caller when the field is modifiable.
                obj.CurrentRate.Tag = pCurrency.CurrentRate.Tag;
            }

            if (obj.CurrentRateEffectiveDate.Modifiable) {
                // The effective-date field uses the same three separate part checks as the other
                // date fields, and its Tag is copied unconditionally.
                if (pCurrency.CurrentRateEffectiveDate.TimeValue != null && pCurrency.CurrentRateEffectiveDate.TimeValue != "") {
                    obj.CurrentRateEffectiveDate.TimeValue = pCurrency.CurrentRateEffectiveDate.TimeValue;
                }
                if (pCurrency.CurrentRateEffectiveDate.DateValue != null && pCurrency.CurrentRateEffectiveDate.DateValue != "") {
                    obj.CurrentRateEffectiveDate.DateValue = pCurrency.CurrentRateEffectiveDate.DateValue;
                }
                if (pCurrency.CurrentRateEffectiveDate.Value != null && pCurrency.CurrentRateEffectiveDate.Value != "") {
                    obj.CurrentRateEffectiveDate.Value = pCurrency.CurrentRateEffectiveDate.Value;
                }
                obj.CurrentRateEffectiveDate.Tag = pCurrency.CurrentRateEffectiveDate.Tag;
            }

            if (obj.Requestor.Modifiable) {
                // Requestor follows the text-field rule: a non-empty value replaces the default,
                // and the Tag is always copied.
                if (pCurrency.Requestor.Value != null && pCurrency.Requestor.Value != "") {
                    obj.Requestor.Value = pCurrency.Requestor.Value;
                }
                obj.Requestor.Tag = pCurrency.Requestor.Tag;
            }

            // OwnerAddressBook is not guarded by a Modifiable flag; it is copied whenever the
            // caller supplies a non-empty value.
            if (pCurrency.OwnerAddressBook != null && pCurrency.OwnerAddressBook != "") {
                // An empty owner from the caller leaves the new object's owner unchanged, and the
                // copy-back below then reports that value.
                obj.OwnerAddressBook = pCurrency.OwnerAddressBook;
            }

            // The separate rate and effectiveDate arguments go to the insert alongside the object;
            // they are passed independently of CurrentRate and CurrentRateEffectiveDate on obj.
            currencyAccess.Insert(obj, rate, effectiveDate);

            // After the insert, every field of the caller's object is overwritten from obj, so the
            // caller gets back the stored values and field metadata, not what it sent.
            pCurrency.ShortName.MustBeUserOrGroupKey = obj.ShortName.MustBeUserOrGroupKey;
            // Besides the value, each text field returns its rules, such as user-key constraints,
            // character limits, mandatory flag and option-list settings, so a caller can read the
            // library's constraints from the returned object.
            pCurrency.ShortName.MustBeUserKey = obj.ShortName.MustBeUserKey;
            pCurrency.ShortName.MaximumCharacters = obj.ShortName.MaximumCharacters;
            pCurrency.ShortName.MinimumCharacters = obj.ShortName.MinimumCharacters;
            // The returned Value is obj's. Where the caller's value was empty and skipped, the
            // caller gets back obj's value instead of the empty string it sent.
            pCurrency.ShortName.Value = obj.ShortName.Value;
            pCurrency.ShortName.Key = obj.ShortName.Key;
            pCurrency.ShortName.OptionListDefined = obj.ShortName.OptionListDefined;
            pCurrency.ShortName.OptionListExclusive = obj.ShortName.OptionListExclusive;
            pCurrency.ShortName.Mandatory = obj.ShortName.Mandatory;
            pCurrency.ShortName.OptionListId = obj.ShortName.OptionListId;
            pCurrency.ShortName.ResourceId = obj.ShortName.ResourceId;
            // Modifiable is copied back, so the caller can see which fields were not modifiable
            // and were therefore skipped on input.
            pCurrency.ShortName.Modifiable = obj.ShortName.Modifiable;
            // FieldLabel is read from obj as it stands after the insert. The labels flag was set
            // on the access object, not on obj.
            pCurrency.ShortName.FieldLabel = obj.ShortName.FieldLabel;
            pCurrency.ShortName.FieldName = obj.ShortName.FieldName;
            pCurrency.ShortName.Tag = obj.ShortName.Tag;

            // Name returns the same fifteen properties as ShortName, in the same order.
            pCurrency.Name.MustBeUserOrGroupKey = obj.Name.MustBeUserOrGroupKey;
            pCurrency.Name.MustBeUserKey = obj.Name.MustBeUserKey;
            pCurrency.Name.MaximumCharacters = obj.Name.MaximumCharacters;
            pCurrency.Name.MinimumCharacters = obj.Name.MinimumCharacters;
            pCurrency.Name.Value = obj.Name.Value;
            pCurrency.Name.Key = obj.Name.Key;
            pCurrency.Name.OptionListDefined = obj.Name.OptionListDefined;
            pCurrency.Name.OptionListExclusive = obj.Name.OptionListExclusive;
            pCurrency.Name.Mandatory = obj.Name.Mandatory;
            pCurrency.Name.OptionListId = obj.Name.OptionListId;
            pCurrency.Name.ResourceId = obj.Name.ResourceId;
            pCurrency.Name.Modifiable = obj.Name.Modifiable;
            pCurrency.Name.FieldLabel = obj.Name.FieldLabel;
            pCurrency.Name.FieldName = obj.Name.FieldName;
            pCurrency.Name.Tag = obj.Name.Tag;

            // Prefix returns the same property set as the other text fields.
            pCurrency.Prefix.MustBeUserOrGroupKey = obj.Prefix.MustBeUserOrGroupKey;
            pCurrency.Prefix.MustBeUserKey = obj.Prefix.MustBeUserKey;
            pCurrency.Prefix.MaximumCharacters = obj.Prefix.MaximumCharacters;
            pCurrency.Prefix.MinimumCharacters = obj.Prefix.MinimumCharacters;
            pCurrency.Prefix.Value = obj.Prefix.Value;
            pCurrency.Prefix.Key = obj.Prefix.Key;
            pCurrency.Prefix.OptionListDefined = obj.Prefix.OptionListDefined;
            pCurrency.Prefix.OptionListExclusive = obj.Prefix.OptionListExclusive;
            pCurrency.Prefix.Mandatory = obj.Prefix.Mandatory;
            pCurrency.Prefix.OptionListId = obj.Prefix.OptionListId;
            pCurrency.Prefix.ResourceId = obj.Prefix.ResourceId;
            pCurrency.Prefix.Modifiable = obj.Prefix.Modifiable;
            pCurrency.Prefix.FieldLabel = obj.Prefix.FieldLabel;
            pCurrency.Prefix.FieldName = obj.Prefix.FieldName;
            pCurrency.Prefix.Tag = obj.Prefix.Tag;

            // Date fields carry NullPossible and three date-pattern strings instead of the
            // user-key and character-limit properties of text fields.
            pCurrency.CreationDate.Modifiable = obj.CreationDate.Modifiable;
            pCurrency.CreationDate.NullPossible = obj.CreationDate.NullPossible;
            // Time, date and combined value are all copied back, so the caller sees the three
            // parts as obj holds them after the insert.
            pCurrency.CreationDate.TimeValue = obj.CreationDate.TimeValue;
            pCurrency.CreationDate.DateValue = obj.CreationDate.DateValue;
            pCurrency.CreationDate.Value = obj.CreationDate.Value;
            // The date patterns come from MxDateTime rather than from obj, so every date field
            // reports the same patterns.
            pCurrency.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCurrency.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The rest of the date-field metadata mirrors the text-field copy: key, option-list
            // settings, mandatory flag, resource id, label, name and Tag.
            pCurrency.CreationDate.Key = obj.CreationDate.Key;
            pCurrency.CreationDate.OptionListDefined = obj.CreationDate.OptionListDefined;
            pCurrency.CreationDate.OptionListExclusive = obj.CreationDate.OptionListExclusive;
            pCurrency.CreationDate.Mandatory = obj.CreationDate.Mandatory;
            pCurrency.CreationDate.OptionListId = obj.CreationDate.OptionListId;
            pCurrency.CreationDate.ResourceId = obj.CreationDate.ResourceId;
            pCurrency.CreationDate.FieldLabel = obj.CreationDate.FieldLabel;
            pCurrency.CreationDate.FieldName = obj.CreationDate.FieldName;
            pCurrency.CreationDate.Tag = obj.CreationDate.Tag;

            // LastModifyDate is copied back in the same shape as CreationDate.
            pCurrency.LastModifyDate.Modifiable = obj.LastModifyDate.Modifiable;
            pCurrency.LastModifyDate.NullPossible = obj.LastModifyDate.NullPossible;
            pCurrency.LastModifyDate.TimeValue = obj.LastModifyDate.TimeValue;
            pCurrency.LastModifyDate.DateValue = obj.LastModifyDate.DateValue;
            pCurrency.LastModifyDate.Value = obj.LastModifyDate.Value;
            pCurrency.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCurrency.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.LastModifyDate.Key = obj.LastModifyDate.Key;
            pCurrency.LastModifyDate.OptionListDefined = obj.LastModifyDate.OptionListDefined;
            pCurrency.LastModifyDate.OptionListExclusive = obj.LastModifyDate.OptionListExclusive;
            pCurrency.LastModifyDate.Mandatory = obj.LastModifyDate.Mandatory;
            pCurrency.LastModifyDate.OptionListId = obj.LastModifyDate.OptionListId;
            pCurrency.LastModifyDate.ResourceId = obj.LastModifyDate.ResourceId;
            pCurrency.LastModifyDate.FieldLabel = obj.LastModifyDate.FieldLabel;
            pCurrency.LastModifyDate.FieldName = obj.LastModifyDate.FieldName;
            pCurrency.LastModifyDate.Tag = obj.LastModifyDate.Tag;

            // Creator returns the full text-field property set, so a value the library assigned
            // during the insert reaches the caller.
            pCurrency.Creator.MustBeUserOrGroupKey = obj.Creator.MustBeUserOrGroupKey;
            pCurrency.Creator.MustBeUserKey = obj.Creator.MustBeUserKey;
            pCurrency.Creator.MaximumCharacters = obj.Creator.MaximumCharacters;
            pCurrency.Creator.MinimumCharacters = obj.Creator.MinimumCharacters;
            pCurrency.Creator.Value = obj.Creator.Value;
            pCurrency.Creator.Key = obj.Creator.Key;
            pCurrency.Creator.OptionListDefined = obj.Creator.OptionListDefined;
            pCurrency.Creator.OptionListExclusive = obj.Creator.OptionListExclusive;
            pCurrency.Creator.Mandatory = obj.Creator.Mandatory;
            pCurrency.Creator.OptionListId = obj.Creator.OptionListId;
            pCurrency.Creator.ResourceId = obj.Creator.ResourceId;
            pCurrency.Creator.Modifiable = obj.Creator.Modifiable;
            pCurrency.Creator.FieldLabel = obj.Creator.FieldLabel;
            pCurrency.Creator.FieldName = obj.Creator.FieldName;
            pCurrency.Creator.Tag = obj.Creator.Tag;

            // ModifiedBy is copied back in the same way as Creator.
            pCurrency.ModifiedBy.MustBeUserOrGroupKey = obj.ModifiedBy.MustBeUserOrGroupKey;
            pCurrency.ModifiedBy.MustBeUserKey = obj.ModifiedBy.MustBeUserKey;
            pCurrency.ModifiedBy.MaximumCharacters = obj.ModifiedBy.MaximumCharacters;
            pCurrency.ModifiedBy.MinimumCharacters = obj.ModifiedBy.MinimumCharacters;
            pCurrency.ModifiedBy.Value = obj.ModifiedBy.Value;
            pCurrency.ModifiedBy.Key = obj.ModifiedBy.Key;
            pCurrency.ModifiedBy.OptionListDefined = obj.ModifiedBy.OptionListDefined;
            pCurrency.ModifiedBy.OptionListExclusive = obj.ModifiedBy.OptionListExclusive;
            pCurrency.ModifiedBy.Mandatory = obj.ModifiedBy.Mandatory;
            pCurrency.ModifiedBy.OptionListId = obj.ModifiedBy.OptionListId;
            pCurrency.ModifiedBy.ResourceId = obj.ModifiedBy.ResourceId;
            pCurrency.ModifiedBy.Modifiable = obj.ModifiedBy.Modifiable;
            pCurrency.ModifiedBy.FieldLabel = obj.ModifiedBy.FieldLabel;
            pCurrency.ModifiedBy.FieldName = obj.ModifiedBy.FieldName;
            pCurrency.ModifiedBy.Tag = obj.ModifiedBy.Tag;

            // The rate field carries DecimalPlaces and minimum and maximum values in place of
            // character limits.
            pCurrency.CurrentRate.Modifiable = obj.CurrentRate.Modifiable;
            pCurrency.CurrentRate.DecimalPlaces = obj.CurrentRate.DecimalPlaces;
            pCurrency.CurrentRate.MaximumValue = obj.CurrentRate.MaximumValue;
            pCurrency.CurrentRate.MinimumValue = obj.CurrentRate.MinimumValue;
            // CurrentRate.Value is taken from obj. This method never writes the separate rate
            // argument into pCurrency.
            pCurrency.CurrentRate.Value = obj.CurrentRate.Value;
            pCurrency.CurrentRate.Key = obj.CurrentRate.Key;
            pCurrency.CurrentRate.OptionListDefined = obj.CurrentRate.OptionListDefined;
            pCurrency.CurrentRate.OptionListExclusive = obj.CurrentRate.OptionListExclusive;
            pCurrency.CurrentRate.Mandatory = obj.CurrentRate.Mandatory;
            pCurrency.CurrentRate.OptionListId = obj.CurrentRate.OptionListId;
            pCurrency.CurrentRate.ResourceId = obj.CurrentRate.ResourceId;
            pCurrency.CurrentRate.FieldLabel = obj.CurrentRate.FieldLabel;
            pCurrency.CurrentRate.FieldName = obj.CurrentRate.FieldName;
            pCurrency.CurrentRate.Tag = obj.CurrentRate.Tag;

            // The effective-date field returns the date-field property set, with the patterns
            // again taken from MxDateTime.
            pCurrency.CurrentRateEffectiveDate.Modifiable = obj.CurrentRateEffectiveDate.Modifiable;
            pCurrency.CurrentRateEffectiveDate.NullPossible = obj.CurrentRateEffectiveDate.NullPossible;
            pCurrency.CurrentRateEffectiveDate.TimeValue = obj.CurrentRateEffectiveDate.TimeValue;
            pCurrency.CurrentRateEffectiveDate.DateValue = obj.CurrentRateEffectiveDate.DateValue;
            pCurrency.CurrentRateEffectiveDate.Value = obj.CurrentRateEffectiveDate.Value;
            pCurrency.CurrentRateEffectiveDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCurrency.CurrentRateEffectiveDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCurrency.CurrentRateEffectiveDate.Key = obj.CurrentRateEffectiveDate.Key;
            pCurrency.CurrentRateEffectiveDate.OptionListDefined = obj.CurrentRateEffectiveDate.OptionListDefined;
            pCurrency.CurrentRateEffectiveDate.OptionListExclusive = obj.CurrentRateEffectiveDate.OptionListExclusive;
            pCurrency.CurrentRateEffectiveDate.Mandatory = obj.CurrentRateEffectiveDate.Mandatory;
            pCurrency.CurrentRateEffectiveDate.OptionListId = obj.CurrentRateEffectiveDate.OptionListId;
            pCurrency.CurrentRateEffectiveDate.ResourceId = obj.CurrentRateEffectiveDate.ResourceId;
            pCurrency.CurrentRateEffectiveDate.FieldLabel = obj.CurrentRateEffectiveDate.FieldLabel;
            pCurrency.CurrentRateEffectiveDate.FieldName = obj.CurrentRateEffectiveDate.FieldName;
            pCurrency.CurrentRateEffectiveDate.Tag = obj.CurrentRateEffectiveDate.Tag;

            // Requestor is the last field object copied back and uses the text-field property set.
            pCurrency.Requestor.MustBeUserOrGroupKey = obj.Requestor.MustBeUserOrGroupKey;
            pCurrency.Requestor.MustBeUserKey = obj.Requestor.MustBeUserKey;
            pCurrency.Requestor.MaximumCharacters = obj.Requestor.MaximumCharacters;
            pCurrency.Requestor.MinimumCharacters = obj.Requestor.MinimumCharacters;
            pCurrency.Requestor.Value = obj.Requestor.Value;
            pCurrency.Requestor.Key = obj.Requestor.Key;
            pCurrency.Requestor.OptionListDefined = obj.Requestor.OptionListDefined;
            pCurrency.Requestor.OptionListExclusive = obj.Requestor.OptionListExclusive;
            pCurrency.Requestor.Mandatory = obj.Requestor.Mandatory;
            pCurrency.Requestor.OptionListId = obj.Requestor.OptionListId;
            pCurrency.Requestor.ResourceId = obj.Requestor.ResourceId;
            pCurrency.Requestor.Modifiable = obj.Requestor.Modifiable;
            pCurrency.Requestor.FieldLabel = obj.Requestor.FieldLabel;
            pCurrency.Requestor.FieldName = obj.Requestor.FieldName;
            pCurrency.Requestor.Tag = obj.Requestor.Tag;

            // IsCorporateCurrency is only read back. It is never copied from the caller into obj,
            // so a caller cannot set it through this method.
            pCurrency.IsCorporateCurrency = obj.IsCorporateCurrency;
            // The owner comes from obj, so a caller that sent an empty owner receives whatever obj
            // holds after the insert.
            pCurrency.OwnerAddressBook = obj.OwnerAddressBook;
            // The key is copied back only after a successful insert; if Insert throws, pCurrency
            // keeps whatever key the caller sent.
            pCurrency.Key = obj.Key;
        }
        catch (MxException ex) {
            // Any MxException raised in the try block, from creating the access object through the
            // insert and the copy-back, is reported in the same way as in the other methods.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the insert completed and every field of pCurrency was refreshed from obj.
        return ok;
    }
}
