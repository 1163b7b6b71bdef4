/*
 * Exposes a set of web methods that each wrap one call on a Valraria.Data access object and turn
 * its outcome into a bool plus an ErrorMessage. Most methods take the shared AddressBookMaster,
 * ask it for an access object bound to the caller's login string, set PopulateFieldLabels to
 * false, make a single call and hand any result back through a ref parameter.
 * MxAbAccessGetQ1StartDate builds its access object with new and takes no login string. An
 * MxException anywhere in the try block becomes a false return with its detail and message copied
 * into errMsg. Any other exception type is not caught here and leaves the method.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Reads a key for the given alternate ID through a UdfAccess object tied to sLoginString. The
    /// caller gets the key in ReturnValue and true, or false with errMsg filled.
    /// </summary>
    [WebMethod]
    public bool UdfAccessReadUdfDefinitionKey(string sLoginString, string udfDefinitionAlternateID, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default: only the MxException handler sets this to false, so reaching the
        // end of the try block means the call succeeded.
        bool retVal = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null here is what a
        // caller sees on success.
        errMsg = null;
        // Getting the master and creating the access object sit inside the try, so an MxException
        // thrown while binding the login is reported the same way as one thrown by the read
        // itself.
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // A new access object is created for each request from the login string, so no access
            // object is shared between calls.
            UdfAccess obj = master.CreateUdfAccess(sLoginString);
            // Set before the read so the read runs with this setting. Every login-bound method
            // below does the same right after creating its object.
            obj.PopulateFieldLabels = false;
            // ReturnValue is ref, so if the read throws, this assignment is skipped and the caller
            // keeps the value it passed in.
            ReturnValue = obj.ReadUdfDefinitionKey(udfDefinitionAlternateID);
        }
        catch (MxException e)
        {
            // Reached only for MxException. Any other exception skips this handler, and the method
            // does not return a value.
            retVal = false;
            // A fresh ErrorMessage is built for each failure, so errMsg is non-null exactly when
            // retVal is false.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // true means the try block finished. false means an MxException was caught and errMsg
        // holds its ErrorDetail and ErrorMessage.
        return retVal;

    }

    /// <summary>
    /// Returns the end date of the second quarter for fiscalYear as a string, using a
    /// ColoringRuleAccess object bound to the login. fiscalYear is passed through unchanged, with
    /// no range check here.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            ColoringRuleAccess obj = master.CreateColoringRuleAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // Any rule that fiscalYear must follow is enforced only inside GetQ2EndDate, and a
            // rejection reaches the caller only if it is raised as an MxException.
            ReturnValue = obj.GetQ2EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Unlike the other methods, this one takes no login string and does not go through
    /// AddressBookMaster. Its MxAbAccess object is constructed directly.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetQ1StartDate(int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            // No login binding happens here, so the same fiscalYear gives a result that does not
            // depend on who calls.
            MxAbAccess obj = new MxAbAccess();
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Saves a fiscal-year start month through an AbEntryAccess object. startMonth is ref so the
    /// value held after the save can be handed back to the caller.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            AbEntryAccess obj = master.CreateAbEntryAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // The local is declared with the Valraria.Data type, and the save is called with that
            // local.
            Valraria.Data.FiscalYearStartMonth tempstartMonth = startMonth;
            // The save receives the local, not the parameter, so anything it does is seen through
            // tempstartMonth.
            obj.SaveFiscalYearStartMonth(tempstartMonth);
            // Copies the local back into the ref parameter. If the save throws an MxException,
            // this line is skipped and startMonth keeps the value the caller passed.
            startMonth = tempstartMonth;
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Inserts a location by name through a ResourceAccess object. There is no result value, so the
    /// bool only tells whether an MxException was raised.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessInsertLocation(string sLoginString, string locationName, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            ResourceAccess obj = master.CreateResourceAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // locationName is passed as given. Empty, null or duplicate names are handled, if at
            // all, inside InsertLocation.
            obj.InsertLocation(locationName);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Returns the fourth-quarter end date for fiscalYear from a SearchCatalogAccess object. It has
    /// the same shape as the other quarter-date methods, differing only in which access object the
    /// master creates.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            SearchCatalogAccess obj = master.CreateSearchCatalogAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetQ4EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Returns the third-quarter end date for fiscalYear through a UdfAccess object, the same
    /// access type used by UdfAccessReadUdfDefinitionKey.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            UdfAccess obj = master.CreateUdfAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetQ3EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Returns the first-quarter end date for fiscalYear through a CampaignAccess object bound to
    /// the login.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            CampaignAccess obj = master.CreateCampaignAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetQ1EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Reads key field settings as a single string through an OpportunityAccess object. It takes no
    /// arguments beyond the login.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadKeyFieldSettings(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            OpportunityAccess obj = master.CreateOpportunityAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // The string comes back as returned by ReadKeyFieldSettings. It is not parsed or
            // checked here.
            ReturnValue = obj.ReadKeyFieldSettings();
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Reads the default campaign note for sUserKey and returns it as this service's DefaultNote,
    /// copying every sub-field from the Valraria.Data.DefaultNote it gets back.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadDefaultCampaignNoteText(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            NoteAccess obj = master.CreateNoteAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // If this returns null, the first copy line throws a NullReferenceException. That is
            // not an MxException, so it is not caught here.
            Valraria.Data.DefaultNote tempReturnValue = obj.ReadDefaultCampaignNoteText(sUserKey);
            // ReturnValue is assigned before the copying starts. If a copy line throws, an
            // in-process caller's reference points at a partly filled note, since that exception
            // leaves the method.
            ReturnValue = new DefaultNote();
            // The copy assumes the DefaultNote constructor creates each sub-object such as
            // RecordId, Owner and Type, because each line writes through them without a null
            // check. RecordId, Type and Important carry Value plus, for the first two,
            // MaximumValue and MinimumValue, while the string fields carry MustBeUserKey and
            // character limits instead.
            ReturnValue.RecordId.Value = tempReturnValue.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = tempReturnValue.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = tempReturnValue.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = tempReturnValue.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = tempReturnValue.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = tempReturnValue.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = tempReturnValue.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = tempReturnValue.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = tempReturnValue.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = tempReturnValue.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = tempReturnValue.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = tempReturnValue.RecordId.FieldName;
            ReturnValue.RecordId.Tag = tempReturnValue.RecordId.Tag;
            // The string-like fields Owner, ReadAccess, TypeName, Creator, Category, Text and
            // RichText all copy the same set of members, starting with MustBeUserOrGroupKey,
            // MustBeUserKey and the character limits. A member added to one of these types stays
            // at its constructor value unless a line is added for it here.
            ReturnValue.Owner.MustBeUserOrGroupKey = tempReturnValue.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = tempReturnValue.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = tempReturnValue.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = tempReturnValue.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = tempReturnValue.Owner.Value;
            ReturnValue.Owner.Key = tempReturnValue.Owner.Key;
            ReturnValue.Owner.OptionListDefined = tempReturnValue.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = tempReturnValue.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = tempReturnValue.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = tempReturnValue.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = tempReturnValue.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = tempReturnValue.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = tempReturnValue.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = tempReturnValue.Owner.FieldName;
            ReturnValue.Owner.Tag = tempReturnValue.Owner.Tag;
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = tempReturnValue.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = tempReturnValue.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = tempReturnValue.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = tempReturnValue.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = tempReturnValue.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = tempReturnValue.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = tempReturnValue.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = tempReturnValue.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = tempReturnValue.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = tempReturnValue.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = tempReturnValue.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = tempReturnValue.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = tempReturnValue.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = tempReturnValue.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = tempReturnValue.ReadAccess.Tag;
            // Type uses the same members as RecordId, with Value, MaximumValue and MinimumValue in
            // place of the character limits.
            ReturnValue.Type.Value = tempReturnValue.Type.Value;
            ReturnValue.Type.MaximumValue = tempReturnValue.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = tempReturnValue.Type.MinimumValue;
            ReturnValue.Type.Key = tempReturnValue.Type.Key;
            ReturnValue.Type.OptionListDefined = tempReturnValue.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = tempReturnValue.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = tempReturnValue.Type.Mandatory;
            ReturnValue.Type.OptionListId = tempReturnValue.Type.OptionListId;
            ReturnValue.Type.ResourceId = tempReturnValue.Type.ResourceId;
            ReturnValue.Type.Modifiable = tempReturnValue.Type.Modifiable;
            ReturnValue.Type.FieldLabel = tempReturnValue.Type.FieldLabel;
            ReturnValue.Type.FieldName = tempReturnValue.Type.FieldName;
            ReturnValue.Type.Tag = tempReturnValue.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = tempReturnValue.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = tempReturnValue.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = tempReturnValue.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = tempReturnValue.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = tempReturnValue.TypeName.Value;
            ReturnValue.TypeName.Key = tempReturnValue.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = tempReturnValue.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = tempReturnValue.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = tempReturnValue.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = tempReturnValue.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = tempReturnValue.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = tempReturnValue.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = tempReturnValue.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = tempReturnValue.TypeName.FieldName;
            ReturnValue.TypeName.Tag = tempReturnValue.TypeName.Tag;
            // DateTime copies NullPossible, TimeValue, DateValue and Value from the read result.
            // The three pattern members below come from elsewhere.
            ReturnValue.DateTime.NullPossible = tempReturnValue.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = tempReturnValue.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = tempReturnValue.DateTime.DateValue;
            ReturnValue.DateTime.Value = tempReturnValue.DateTime.Value;
            // The patterns are read from static members of Valraria.Data.MxDateTime, not from
            // tempReturnValue, so every returned note gets the same patterns whatever the read
            // produced.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = tempReturnValue.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = tempReturnValue.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = tempReturnValue.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = tempReturnValue.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = tempReturnValue.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = tempReturnValue.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = tempReturnValue.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = tempReturnValue.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = tempReturnValue.DateTime.FieldName;
            ReturnValue.DateTime.Tag = tempReturnValue.DateTime.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = tempReturnValue.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = tempReturnValue.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = tempReturnValue.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = tempReturnValue.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = tempReturnValue.Creator.Value;
            ReturnValue.Creator.Key = tempReturnValue.Creator.Key;
            ReturnValue.Creator.OptionListDefined = tempReturnValue.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = tempReturnValue.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = tempReturnValue.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = tempReturnValue.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = tempReturnValue.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = tempReturnValue.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = tempReturnValue.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = tempReturnValue.Creator.FieldName;
            ReturnValue.Creator.Tag = tempReturnValue.Creator.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = tempReturnValue.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = tempReturnValue.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = tempReturnValue.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = tempReturnValue.Category.MinimumCharacters;
            ReturnValue.Category.Value = tempReturnValue.Category.Value;
            ReturnValue.Category.Key = tempReturnValue.Category.Key;
            ReturnValue.Category.OptionListDefined = tempReturnValue.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = tempReturnValue.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = tempReturnValue.Category.Mandatory;
            ReturnValue.Category.OptionListId = tempReturnValue.Category.OptionListId;
            ReturnValue.Category.ResourceId = tempReturnValue.Category.ResourceId;
            ReturnValue.Category.Modifiable = tempReturnValue.Category.Modifiable;
            ReturnValue.Category.FieldLabel = tempReturnValue.Category.FieldLabel;
            ReturnValue.Category.FieldName = tempReturnValue.Category.FieldName;
            ReturnValue.Category.Tag = tempReturnValue.Category.Tag;
            ReturnValue.Text.MustBeUserOrGroupKey = tempReturnValue.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = tempReturnValue.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = tempReturnValue.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = tempReturnValue.Text.MinimumCharacters;
            ReturnValue.Text.Value = tempReturnValue.Text.Value;
            ReturnValue.Text.Key = tempReturnValue.Text.Key;
            ReturnValue.Text.OptionListDefined = tempReturnValue.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = tempReturnValue.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = tempReturnValue.Text.Mandatory;
            ReturnValue.Text.OptionListId = tempReturnValue.Text.OptionListId;
            ReturnValue.Text.ResourceId = tempReturnValue.Text.ResourceId;
            ReturnValue.Text.Modifiable = tempReturnValue.Text.Modifiable;
            ReturnValue.Text.FieldLabel = tempReturnValue.Text.FieldLabel;
            ReturnValue.Text.FieldName = tempReturnValue.Text.FieldName;
            ReturnValue.Text.Tag = tempReturnValue.Text.Tag;
            ReturnValue.RichText.MustBeUserOrGroupKey = tempReturnValue.RichText.MustBeUserOrGroupKey;
            ReturnValue.RichText.MustBeUserKey = tempReturnValue.RichText.MustBeUserKey;
            ReturnValue.RichText.MaximumCharacters = tempReturnValue.RichText.MaximumCharacters;
            ReturnValue.RichText.MinimumCharacters = tempReturnValue.RichText.MinimumCharacters;
            ReturnValue.RichText.Value = tempReturnValue.RichText.Value;
            ReturnValue.RichText.Key = tempReturnValue.RichText.Key;
            ReturnValue.RichText.OptionListDefined = tempReturnValue.RichText.OptionListDefined;
            ReturnValue.RichText.OptionListExclusive = tempReturnValue.RichText.OptionListExclusive;
            ReturnValue.RichText.Mandatory = tempReturnValue.RichText.Mandatory;
            ReturnValue.RichText.OptionListId = tempReturnValue.RichText.OptionListId;
            ReturnValue.RichText.ResourceId = tempReturnValue.RichText.ResourceId;
            ReturnValue.RichText.Modifiable = tempReturnValue.RichText.Modifiable;
            ReturnValue.RichText.FieldLabel = tempReturnValue.RichText.FieldLabel;
            ReturnValue.RichText.FieldName = tempReturnValue.RichText.FieldName;
            ReturnValue.RichText.Tag = tempReturnValue.RichText.Tag;
            // Important copies only Value and the shared field metadata, with no range or
            // character-limit members.
            ReturnValue.Important.Value = tempReturnValue.Important.Value;
            ReturnValue.Important.Key = tempReturnValue.Important.Key;
            ReturnValue.Important.OptionListDefined = tempReturnValue.Important.OptionListDefined;
            ReturnValue.Important.OptionListExclusive = tempReturnValue.Important.OptionListExclusive;
            ReturnValue.Important.Mandatory = tempReturnValue.Important.Mandatory;
            ReturnValue.Important.OptionListId = tempReturnValue.Important.OptionListId;
            ReturnValue.Important.ResourceId = tempReturnValue.Important.ResourceId;
            ReturnValue.Important.Modifiable = tempReturnValue.Important.Modifiable;
            ReturnValue.Important.FieldLabel = tempReturnValue.Important.FieldLabel;
            ReturnValue.Important.FieldName = tempReturnValue.Important.FieldName;
            ReturnValue.Important.Tag = tempReturnValue.Important.Tag;
            // The top-level members bTextOnly, OwnerAddressBook and Key are copied last. After
            // this line the returned note holds every member this method maps.
            ReturnValue.bTextOnly = tempReturnValue.bTextOnly;
            ReturnValue.OwnerAddressBook = tempReturnValue.OwnerAddressBook;
            ReturnValue.Key = tempReturnValue.Key;
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Returns the start date of the next quarter through an EmailAccess object. No fiscal year is
    /// passed, so the result depends only on the access object and its login.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            EmailAccess obj = master.CreateEmailAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // The value comes back already as a string, and no formatting is applied here.
            ReturnValue = obj.GetNextQuarterStartDate();
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }

    /// <summary>
    /// Returns the first-quarter start date for fiscalYear through a CompanyLibAccess object bound
    /// to the login. MxAbAccessGetQ1StartDate makes the same call without a login.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            CompanyLibAccess obj = master.CreateCompanyLibAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            // On an MxException this assignment is skipped, ReturnValue keeps the caller's value,
            // and the bool and errMsg carry the failure.
            ReturnValue = obj.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return retVal;

    }


}
