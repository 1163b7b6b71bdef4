/*
 * Exposes a set of SOAP web methods on the partial ValrariaWebServiceData class, and every one of
 * them follows the same path. It obtains the AddressBookMaster, creates one access object from the
 * caller's login string, sets PopulateFieldLabels to false, and makes a single call on that
 * object. Results go back through ref parameters, and the bool return value reports success. Only
 * MxException is caught and turned into an ErrorMessage with a false return; any other exception
 * leaves the method unhandled. The note reader also copies a Valraria.Data.DefaultNote, field
 * group by field group, into the service's own DefaultNote type.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool NoteAccessReadDefaultAbEntryNoteText(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg)
    {
        // Starts out true, and only the MxException handler sets it to false, so any call that
        // completes reports success.
        bool ret = true;
        // An out parameter must be assigned on every path, and null here is how a successful call
        // tells the caller that there is no error.
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            NoteAccess ac = m.CreateNoteAccess(sLoginString);
            // Set on the access object before its only call, so the setting is in force for the
            // read below.
            ac.PopulateFieldLabels = false;

            // r is dereferenced below without a null check. A null result would raise a
            // NullReferenceException on the first copy, which is not an MxException and so escapes
            // the handler.
            Valraria.Data.DefaultNote r = ac.ReadDefaultAbEntryNoteText(sUserKey);
            {
                // The lines below assign into nested members such as ReturnValue.RecordId rather
                // than replacing them, so they depend on a new DefaultNote already holding
                // non-null nested field objects.
                ReturnValue = new DefaultNote();
                // Each nested field is copied member by member onto the service-side DefaultNote
                // so that the SOAP contract carries its own type rather than the Valraria.Data
                // one. A property added to a field type is not sent to clients until a line for it
                // is added here.
                ReturnValue.RecordId.Value = r.RecordId.Value;
                // RecordId carries a numeric range (MinimumValue/MaximumValue) alongside the
                // metadata shared by all the fields: Key, option list flags and id, Mandatory,
                // ResourceId, Modifiable, label, name and Tag.
                ReturnValue.RecordId.MaximumValue = r.RecordId.MaximumValue;
                ReturnValue.RecordId.MinimumValue = r.RecordId.MinimumValue;
                ReturnValue.RecordId.Key = r.RecordId.Key;
                ReturnValue.RecordId.OptionListDefined = r.RecordId.OptionListDefined;
                ReturnValue.RecordId.OptionListExclusive = r.RecordId.OptionListExclusive;
                ReturnValue.RecordId.Mandatory = r.RecordId.Mandatory;
                ReturnValue.RecordId.OptionListId = r.RecordId.OptionListId;
                ReturnValue.RecordId.ResourceId = r.RecordId.ResourceId;
                ReturnValue.RecordId.Modifiable = r.RecordId.Modifiable;
                ReturnValue.RecordId.FieldLabel = r.RecordId.FieldLabel;
                ReturnValue.RecordId.FieldName = r.RecordId.FieldName;
                ReturnValue.RecordId.Tag = r.RecordId.Tag;
                // Owner is a text-style field, so it carries character limits and the
                // MustBeUserKey/MustBeUserOrGroupKey flags instead of a numeric range. ReadAccess,
                // TypeName, Creator, Category, Text and RichText below have the same shape.
                ReturnValue.Owner.MustBeUserOrGroupKey = r.Owner.MustBeUserOrGroupKey;
                ReturnValue.Owner.MustBeUserKey = r.Owner.MustBeUserKey;
                ReturnValue.Owner.MaximumCharacters = r.Owner.MaximumCharacters;
                ReturnValue.Owner.MinimumCharacters = r.Owner.MinimumCharacters;
                ReturnValue.Owner.Value = r.Owner.Value;
                ReturnValue.Owner.Key = r.Owner.Key;
                ReturnValue.Owner.OptionListDefined = r.Owner.OptionListDefined;
                ReturnValue.Owner.OptionListExclusive = r.Owner.OptionListExclusive;
                ReturnValue.Owner.Mandatory = r.Owner.Mandatory;
                ReturnValue.Owner.OptionListId = r.Owner.OptionListId;
                ReturnValue.Owner.ResourceId = r.Owner.ResourceId;
                ReturnValue.Owner.Modifiable = r.Owner.Modifiable;
                ReturnValue.Owner.FieldLabel = r.Owner.FieldLabel;
                ReturnValue.Owner.FieldName = r.Owner.FieldName;
                ReturnValue.Owner.Tag = r.Owner.Tag;
                ReturnValue.ReadAccess.MustBeUserOrGroupKey = r.ReadAccess.MustBeUserOrGroupKey;
                ReturnValue.ReadAccess.MustBeUserKey = r.ReadAccess.MustBeUserKey;
                ReturnValue.ReadAccess.MaximumCharacters = r.ReadAccess.MaximumCharacters;
                ReturnValue.ReadAccess.MinimumCharacters = r.ReadAccess.MinimumCharacters;
                ReturnValue.ReadAccess.Value = r.ReadAccess.Value;
                ReturnValue.ReadAccess.Key = r.ReadAccess.Key;
                ReturnValue.ReadAccess.OptionListDefined = r.ReadAccess.OptionListDefined;
                ReturnValue.ReadAccess.OptionListExclusive = r.ReadAccess.OptionListExclusive;
                ReturnValue.ReadAccess.Mandatory = r.ReadAccess.Mandatory;
                ReturnValue.ReadAccess.OptionListId = r.ReadAccess.OptionListId;
                ReturnValue.ReadAccess.ResourceId = r.ReadAccess.ResourceId;
                ReturnValue.ReadAccess.Modifiable = r.ReadAccess.Modifiable;
                ReturnValue.ReadAccess.FieldLabel = r.ReadAccess.FieldLabel;
                ReturnValue.ReadAccess.FieldName = r.ReadAccess.FieldName;
                ReturnValue.ReadAccess.Tag = r.ReadAccess.Tag;
                // Type has the same shape as RecordId: a value with a numeric range plus the
                // shared metadata.
                ReturnValue.Type.Value = r.Type.Value;
                ReturnValue.Type.MaximumValue = r.Type.MaximumValue;
                ReturnValue.Type.MinimumValue = r.Type.MinimumValue;
                ReturnValue.Type.Key = r.Type.Key;
                ReturnValue.Type.OptionListDefined = r.Type.OptionListDefined;
                ReturnValue.Type.OptionListExclusive = r.Type.OptionListExclusive;
                ReturnValue.Type.Mandatory = r.Type.Mandatory;
                ReturnValue.Type.OptionListId = r.Type.OptionListId;
                ReturnValue.Type.ResourceId = r.Type.ResourceId;
                ReturnValue.Type.Modifiable = r.Type.Modifiable;
                ReturnValue.Type.FieldLabel = r.Type.FieldLabel;
                ReturnValue.Type.FieldName = r.Type.FieldName;
                ReturnValue.Type.Tag = r.Type.Tag;
                ReturnValue.TypeName.MustBeUserOrGroupKey = r.TypeName.MustBeUserOrGroupKey;
                ReturnValue.TypeName.MustBeUserKey = r.TypeName.MustBeUserKey;
                ReturnValue.TypeName.MaximumCharacters = r.TypeName.MaximumCharacters;
                ReturnValue.TypeName.MinimumCharacters = r.TypeName.MinimumCharacters;
                ReturnValue.TypeName.Value = r.TypeName.Value;
                ReturnValue.TypeName.Key = r.TypeName.Key;
                ReturnValue.TypeName.OptionListDefined = r.TypeName.OptionListDefined;
                ReturnValue.TypeName.OptionListExclusive = r.TypeName.OptionListExclusive;
                ReturnValue.TypeName.Mandatory = r.TypeName.Mandatory;
                ReturnValue.TypeName.OptionListId = r.TypeName.OptionListId;
                ReturnValue.TypeName.ResourceId = r.TypeName.ResourceId;
                ReturnValue.TypeName.Modifiable = r.TypeName.Modifiable;
                ReturnValue.TypeName.FieldLabel = r.TypeName.FieldLabel;
                ReturnValue.TypeName.FieldName = r.TypeName.FieldName;
                ReturnValue.TypeName.Tag = r.TypeName.Tag;
                // DateTime keeps separate date and time parts next to the combined Value, plus a
                // NullPossible flag, and all of them are copied from r.
                ReturnValue.DateTime.NullPossible = r.DateTime.NullPossible;
                ReturnValue.DateTime.TimeValue = r.DateTime.TimeValue;
                ReturnValue.DateTime.DateValue = r.DateTime.DateValue;
                ReturnValue.DateTime.Value = r.DateTime.Value;
                // The three pattern strings are read from static members of
                // Valraria.Data.MxDateTime, not from r.DateTime. They therefore come out the same
                // on every call, whatever note was read.
                ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue.DateTime.Key = r.DateTime.Key;
                ReturnValue.DateTime.OptionListDefined = r.DateTime.OptionListDefined;
                ReturnValue.DateTime.OptionListExclusive = r.DateTime.OptionListExclusive;
                ReturnValue.DateTime.Mandatory = r.DateTime.Mandatory;
                ReturnValue.DateTime.OptionListId = r.DateTime.OptionListId;
                ReturnValue.DateTime.ResourceId = r.DateTime.ResourceId;
                ReturnValue.DateTime.Modifiable = r.DateTime.Modifiable;
                ReturnValue.DateTime.FieldLabel = r.DateTime.FieldLabel;
                ReturnValue.DateTime.FieldName = r.DateTime.FieldName;
                ReturnValue.DateTime.Tag = r.DateTime.Tag;
                ReturnValue.Creator.MustBeUserOrGroupKey = r.Creator.MustBeUserOrGroupKey;
                ReturnValue.Creator.MustBeUserKey = r.Creator.MustBeUserKey;
                ReturnValue.Creator.MaximumCharacters = r.Creator.MaximumCharacters;
                ReturnValue.Creator.MinimumCharacters = r.Creator.MinimumCharacters;
                ReturnValue.Creator.Value = r.Creator.Value;
                ReturnValue.Creator.Key = r.Creator.Key;
                ReturnValue.Creator.OptionListDefined = r.Creator.OptionListDefined;
                ReturnValue.Creator.OptionListExclusive = r.Creator.OptionListExclusive;
                ReturnValue.Creator.Mandatory = r.Creator.Mandatory;
                ReturnValue.Creator.OptionListId = r.Creator.OptionListId;
                ReturnValue.Creator.ResourceId = r.Creator.ResourceId;
                ReturnValue.Creator.Modifiable = r.Creator.Modifiable;
                ReturnValue.Creator.FieldLabel = r.Creator.FieldLabel;
                ReturnValue.Creator.FieldName = r.Creator.FieldName;
                ReturnValue.Creator.Tag = r.Creator.Tag;
                ReturnValue.Category.MustBeUserOrGroupKey = r.Category.MustBeUserOrGroupKey;
                ReturnValue.Category.MustBeUserKey = r.Category.MustBeUserKey;
                ReturnValue.Category.MaximumCharacters = r.Category.MaximumCharacters;
                ReturnValue.Category.MinimumCharacters = r.Category.MinimumCharacters;
                ReturnValue.Category.Value = r.Category.Value;
                ReturnValue.Category.Key = r.Category.Key;
                ReturnValue.Category.OptionListDefined = r.Category.OptionListDefined;
                ReturnValue.Category.OptionListExclusive = r.Category.OptionListExclusive;
                ReturnValue.Category.Mandatory = r.Category.Mandatory;
                ReturnValue.Category.OptionListId = r.Category.OptionListId;
                ReturnValue.Category.ResourceId = r.Category.ResourceId;
                ReturnValue.Category.Modifiable = r.Category.Modifiable;
                ReturnValue.Category.FieldLabel = r.Category.FieldLabel;
                ReturnValue.Category.FieldName = r.Category.FieldName;
                ReturnValue.Category.Tag = r.Category.Tag;
                ReturnValue.Text.MustBeUserOrGroupKey = r.Text.MustBeUserOrGroupKey;
                ReturnValue.Text.MustBeUserKey = r.Text.MustBeUserKey;
                ReturnValue.Text.MaximumCharacters = r.Text.MaximumCharacters;
                ReturnValue.Text.MinimumCharacters = r.Text.MinimumCharacters;
                ReturnValue.Text.Value = r.Text.Value;
                ReturnValue.Text.Key = r.Text.Key;
                ReturnValue.Text.OptionListDefined = r.Text.OptionListDefined;
                ReturnValue.Text.OptionListExclusive = r.Text.OptionListExclusive;
                ReturnValue.Text.Mandatory = r.Text.Mandatory;
                ReturnValue.Text.OptionListId = r.Text.OptionListId;
                ReturnValue.Text.ResourceId = r.Text.ResourceId;
                ReturnValue.Text.Modifiable = r.Text.Modifiable;
                ReturnValue.Text.FieldLabel = r.Text.FieldLabel;
                ReturnValue.Text.FieldName = r.Text.FieldName;
                ReturnValue.Text.Tag = r.Text.Tag;
                ReturnValue.RichText.MustBeUserOrGroupKey = r.RichText.MustBeUserOrGroupKey;
                ReturnValue.RichText.MustBeUserKey = r.RichText.MustBeUserKey;
                ReturnValue.RichText.MaximumCharacters = r.RichText.MaximumCharacters;
                ReturnValue.RichText.MinimumCharacters = r.RichText.MinimumCharacters;
                ReturnValue.RichText.Value = r.RichText.Value;
                ReturnValue.RichText.Key = r.RichText.Key;
                ReturnValue.RichText.OptionListDefined = r.RichText.OptionListDefined;
                ReturnValue.RichText.OptionListExclusive = r.RichText.OptionListExclusive;
                ReturnValue.RichText.Mandatory = r.RichText.Mandatory;
                ReturnValue.RichText.OptionListId = r.RichText.OptionListId;
                ReturnValue.RichText.ResourceId = r.RichText.ResourceId;
                ReturnValue.RichText.Modifiable = r.RichText.Modifiable;
                ReturnValue.RichText.FieldLabel = r.RichText.FieldLabel;
                ReturnValue.RichText.FieldName = r.RichText.FieldName;
                ReturnValue.RichText.Tag = r.RichText.Tag;
                // Important carries only Value and the shared metadata, with no range or character
                // limits.
                ReturnValue.Important.Value = r.Important.Value;
                ReturnValue.Important.Key = r.Important.Key;
                ReturnValue.Important.OptionListDefined = r.Important.OptionListDefined;
                ReturnValue.Important.OptionListExclusive = r.Important.OptionListExclusive;
                ReturnValue.Important.Mandatory = r.Important.Mandatory;
                ReturnValue.Important.OptionListId = r.Important.OptionListId;
                ReturnValue.Important.ResourceId = r.Important.ResourceId;
                ReturnValue.Important.Modifiable = r.Important.Modifiable;
                ReturnValue.Important.FieldLabel = r.Important.FieldLabel;
                ReturnValue.Important.FieldName = r.Important.FieldName;
                ReturnValue.Important.Tag = r.Important.Tag;
                // The note's own scalar members are copied last, after every nested field group
                // has been filled.
                ReturnValue.bTextOnly = r.bTextOnly;
                ReturnValue.OwnerAddressBook = r.OwnerAddressBook;
                ReturnValue.Key = r.Key;
            }
        }
        catch (MxException e)
        {
            ret = false;
            // The handler builds a fresh ErrorMessage from the exception's ErrorDetail and
            // ErrorMessage. By then, whatever part of ReturnValue was already assigned stays
            // assigned.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True unless an MxException was caught.
        return ret;
    }

    /// <summary>
    /// Runs the test for the auto campaign named by autoCampaignKey and returns nothing but the
    /// success flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessRunTest(string sLoginString, string autoCampaignKey, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            CampaignAccess ac = m.CreateCampaignAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            // Any result of RunTest is not kept, so a caller can tell success only from the bool
            // return and a null errMsg.
            ac.RunTest(autoCampaignKey);
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Returns, as a string, the end date of the second quarter of fiscalYear. The integer year is
    /// passed through unchanged, and the format of the date is whatever UdfAccess produces.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            UdfAccess ac = m.CreateUdfAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            // If GetQ2EndDate throws an MxException, this assignment never happens, and the
            // caller's ref string comes back as it was sent, alongside false.
            ReturnValue = ac.GetQ2EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Saves the fiscal year start month for the account and hands the saved object back through
    /// the same ref parameter.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            CampaignAccountAccess ac = m.CreateCampaignAccountAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            // The service-side FiscalYearStartMonth is converted to the Valraria.Data type here.
            // This assignment relies on a conversion between the two types.
            Valraria.Data.FiscalYearStartMonth s = startMonth;

            // The save works on the Valraria.Data copy s, not on the service-side object the
            // caller sent.
            ac.SaveFiscalYearStartMonth(s);
            // Assigning s back converts it to the service type, so the caller receives s as it
            // stands after the save. This needs a conversion in the other direction as well. If
            // the save throws, this line is skipped and startMonth keeps the caller's original
            // value.
            startMonth = s;
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Returns the current fiscal year as an int. On an MxException the caller's ref value is
    /// returned unchanged; for example, a caller that passes 0 gets 0 back together with false and
    /// errMsg.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            CurrencyAccess ac = m.CreateCurrencyAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            // The year comes from CurrencyAccess with no argument, so the value depends only on
            // the login string's context.
            ReturnValue = ac.GetCurrentFiscalYear();
        }
        catch (MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

    /// <summary>
    /// Returns the end date of the first quarter of fiscalYear as a string, obtained through
    /// ColumnSetupAccess rather than the UdfAccess used for the second quarter.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            ColumnSetupAccess ac = m.CreateColumnSetupAccess(sLoginString);
            ac.PopulateFieldLabels = false;

            // As with the second-quarter method, an MxException skips this assignment and leaves
            // the caller's string as it was passed in.
            ReturnValue = ac.GetQ1EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            // The failure path here is the same as in every method above: false, plus an
            // ErrorMessage built from the exception's ErrorDetail and ErrorMessage.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ret;
    }

}
