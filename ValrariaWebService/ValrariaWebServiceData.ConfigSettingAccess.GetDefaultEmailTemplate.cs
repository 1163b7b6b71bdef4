/*
 * Exposes several Valraria.Data access calls as SOAP operations on the partial
 * ValrariaWebServiceData service. Every method follows the same path. It fetches the
 * AddressBookMaster and builds a type-specific access object from the caller's login string. It
 * then switches off PopulateFieldLabels, runs one query and hands the result back through a ref
 * parameter. Success or failure is reported by the bool return value together with an out
 * ErrorMessage, which is filled only when an MxException is caught. The email-template method
 * rebuilds the library's TemplateDocument as the service's own TemplateDocument one member at a
 * time, and the month-name method converts its month argument between the service type and the
 * library type in both directions.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Web.UI;
using System.Web.UI.HtmlControls;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
#region CustomAccess section
    /// <summary>
    /// The WebMethod attribute publishes this as a SOAP operation, so the bool result, the ref
    /// ReturnValue and the out errMsg all go back to the client. Callers must check the bool before
    /// they trust ReturnValue.
    /// </summary>
    [ WebMethod ]
    public bool CustomAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // flag is changed only in the catch block, so any run that reaches the return without an
        // MxException reports true, whatever string the library produced.
        bool flag=true; //return value for later processing
        //initialize err value to null as we only populate it if an exception occurs
        errMsg = null;

        try
        {
            // A new AddressBookMaster lookup and a new access object are made on every request,
            // and this method keeps no reference to either. The login string is passed straight to
            // CreateCustomAccess without any check here, so how a bad login is handled is up to
            // that call.
            AddressBookMaster abm = GetAddressBookMaster();
            CustomAccess  ca = abm.CreateCustomAccess(sLoginString);
            ca.PopulateFieldLabels = false;
            // ReturnValue is written only after every earlier step has succeeded. If an
            // MxException is thrown before this point, the caller gets back the same string it
            // sent in.
            ReturnValue = ca.GetThisQuarterStartDate();
        }
        catch (MxException  e1)
        {
            // Only MxException is caught, and any other exception type leaves the method
            // unhandled. For example, an MxException whose ErrorDetail is "a" and whose
            // ErrorMessage is "b" yields false, with errMsg.Detail set to "a" and errMsg.Message
            // set to "b".
            flag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        // Because errMsg is created only in the catch block, a true result always comes with
        // errMsg null, and a false result always comes with it filled.
        return flag;
    }

  #endregion //CustomAccess section
#region UdfAccess section
    /// <summary>
    /// This has the same shape as the CustomAccess method, but ReturnValue is an int. On failure
    /// the caller's int comes back unchanged, so the bool and errMsg, not the number, show whether
    /// the call failed.
    /// </summary>
    [ WebMethod ]
    public bool UdfAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool flag=true; //return value for later processing
        //initialize err value to null as we only populate it if an exception occurs
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // The UdfAccess object is built from the same login string and dropped when the method
            // returns. Nothing is kept on the service instance between calls.
            UdfAccess  ua = abm.CreateUdfAccess(sLoginString);
            ua.PopulateFieldLabels = false;
            // If GetCurrentFiscalMonth throws, the assignment never completes and ReturnValue
            // keeps the value the caller sent.
            ReturnValue = ua.GetCurrentFiscalMonth();
        }
        catch (MxException  e1)
        {
            // This is the same error mapping as the other sections, which copies ErrorDetail into
            // Detail and ErrorMessage into Message.
            flag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        return flag;
    }

  #endregion //UdfAccess section
#region ConfigSettingAccess section
    /// <summary>
    /// userKey and format are passed unchanged to GetDefaultEmailTemplate, and neither is checked
    /// in this method. Like the login string, they are accepted as plain strings from the SOAP
    /// request.
    /// </summary>
    [ WebMethod ]
    public bool ConfigSettingAccessGetDefaultEmailTemplate(string sLoginString, string userKey, string format, ref TemplateDocument ReturnValue, out ErrorMessage errMsg)
    {
        bool flag=true; //return value for later processing
        //initialize err value to null as we only populate it if an exception occurs
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ConfigSettingAccess  csa = abm.CreateConfigSettingAccess(sLoginString);
            csa.PopulateFieldLabels = false;
            // The library result is held in a local declared with the fully qualified
            // Valraria.Data type, which keeps it apart from the service's TemplateDocument used
            // for ReturnValue. It is dereferenced below with no null check, so a null result would
            // raise a NullReferenceException, and the MxException handler does not catch that.
            Valraria.Data.TemplateDocument  templDocTmpRetVal = csa.GetDefaultEmailTemplate(userKey, format);
            // ReturnValue is this service's own TemplateDocument, not
            // Valraria.Data.TemplateDocument. The library object is never returned directly;
            // every member the caller should see must be copied across by hand below. A member
            // added to either type stays empty in the response until a line is added here.
            ReturnValue = new TemplateDocument();
            // These assignments rely on the TemplateDocument constructor having already created
            // RecordId and every other sub-object written below. RecordId, IsANote and
            // DocumentBytes are copied with Value, MinimumValue and MaximumValue. Every group then
            // ends with the same metadata run, from Key through Tag.
            ReturnValue.RecordId.Value = templDocTmpRetVal.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = templDocTmpRetVal.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = templDocTmpRetVal.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = templDocTmpRetVal.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = templDocTmpRetVal.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = templDocTmpRetVal.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = templDocTmpRetVal.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = templDocTmpRetVal.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = templDocTmpRetVal.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = templDocTmpRetVal.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = templDocTmpRetVal.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = templDocTmpRetVal.RecordId.FieldName;
            ReturnValue.RecordId.Tag = templDocTmpRetVal.RecordId.Tag;
            // Owner starts the text-style groups. Each of these copies MustBeUserOrGroupKey,
            // MustBeUserKey and the maximum and minimum character counts before Value, followed by
            // the shared metadata members.
            ReturnValue.Owner.MustBeUserOrGroupKey = templDocTmpRetVal.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = templDocTmpRetVal.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = templDocTmpRetVal.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = templDocTmpRetVal.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = templDocTmpRetVal.Owner.Value;
            ReturnValue.Owner.Key = templDocTmpRetVal.Owner.Key;
            ReturnValue.Owner.OptionListDefined = templDocTmpRetVal.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = templDocTmpRetVal.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = templDocTmpRetVal.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = templDocTmpRetVal.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = templDocTmpRetVal.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = templDocTmpRetVal.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = templDocTmpRetVal.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = templDocTmpRetVal.Owner.FieldName;
            ReturnValue.Owner.Tag = templDocTmpRetVal.Owner.Tag;
            // Description, and later Creator, NoteText, LongDescription, Category, TemplateType
            // and TemplateText, repeat the Owner member list in the same order. A member missing
            // from one group simply stays at its default in the response.
            ReturnValue.Description.MustBeUserOrGroupKey = templDocTmpRetVal.Description.MustBeUserOrGroupKey;
            ReturnValue.Description.MustBeUserKey = templDocTmpRetVal.Description.MustBeUserKey;
            ReturnValue.Description.MaximumCharacters = templDocTmpRetVal.Description.MaximumCharacters;
            ReturnValue.Description.MinimumCharacters = templDocTmpRetVal.Description.MinimumCharacters;
            ReturnValue.Description.Value = templDocTmpRetVal.Description.Value;
            ReturnValue.Description.Key = templDocTmpRetVal.Description.Key;
            ReturnValue.Description.OptionListDefined = templDocTmpRetVal.Description.OptionListDefined;
            ReturnValue.Description.OptionListExclusive = templDocTmpRetVal.Description.OptionListExclusive;
            ReturnValue.Description.Mandatory = templDocTmpRetVal.Description.Mandatory;
            ReturnValue.Description.OptionListId = templDocTmpRetVal.Description.OptionListId;
            ReturnValue.Description.ResourceId = templDocTmpRetVal.Description.ResourceId;
            ReturnValue.Description.Modifiable = templDocTmpRetVal.Description.Modifiable;
            ReturnValue.Description.FieldLabel = templDocTmpRetVal.Description.FieldLabel;
            ReturnValue.Description.FieldName = templDocTmpRetVal.Description.FieldName;
            ReturnValue.Description.Tag = templDocTmpRetVal.Description.Tag;
            // DateTime has its own member set, with NullPossible and separate TimeValue and
            // DateValue alongside Value, all taken from the library document's DateTime.
            ReturnValue.DateTime.NullPossible = templDocTmpRetVal.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = templDocTmpRetVal.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = templDocTmpRetVal.DateTime.DateValue;
            ReturnValue.DateTime.Value = templDocTmpRetVal.DateTime.Value;
            // Only these three pattern lines do not read from templDocTmpRetVal. They take the
            // patterns from the MxDateTime type itself, so every template returned carries the
            // same three patterns whatever its own DateTime holds.
            ReturnValue.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = templDocTmpRetVal.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = templDocTmpRetVal.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = templDocTmpRetVal.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = templDocTmpRetVal.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = templDocTmpRetVal.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = templDocTmpRetVal.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = templDocTmpRetVal.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = templDocTmpRetVal.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = templDocTmpRetVal.DateTime.FieldName;
            ReturnValue.DateTime.Tag = templDocTmpRetVal.DateTime.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = templDocTmpRetVal.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = templDocTmpRetVal.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = templDocTmpRetVal.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = templDocTmpRetVal.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = templDocTmpRetVal.Creator.Value;
            ReturnValue.Creator.Key = templDocTmpRetVal.Creator.Key;
            ReturnValue.Creator.OptionListDefined = templDocTmpRetVal.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = templDocTmpRetVal.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = templDocTmpRetVal.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = templDocTmpRetVal.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = templDocTmpRetVal.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = templDocTmpRetVal.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = templDocTmpRetVal.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = templDocTmpRetVal.Creator.FieldName;
            ReturnValue.Creator.Tag = templDocTmpRetVal.Creator.Tag;
            // IsANote goes through the same Value, MinimumValue and MaximumValue set as RecordId,
            // rather than the character-limit set used by the text groups.
            ReturnValue.IsANote.Value = templDocTmpRetVal.IsANote.Value;
            ReturnValue.IsANote.MaximumValue = templDocTmpRetVal.IsANote.MaximumValue;
            ReturnValue.IsANote.MinimumValue = templDocTmpRetVal.IsANote.MinimumValue;
            ReturnValue.IsANote.Key = templDocTmpRetVal.IsANote.Key;
            ReturnValue.IsANote.OptionListDefined = templDocTmpRetVal.IsANote.OptionListDefined;
            ReturnValue.IsANote.OptionListExclusive = templDocTmpRetVal.IsANote.OptionListExclusive;
            ReturnValue.IsANote.Mandatory = templDocTmpRetVal.IsANote.Mandatory;
            ReturnValue.IsANote.OptionListId = templDocTmpRetVal.IsANote.OptionListId;
            ReturnValue.IsANote.ResourceId = templDocTmpRetVal.IsANote.ResourceId;
            ReturnValue.IsANote.Modifiable = templDocTmpRetVal.IsANote.Modifiable;
            ReturnValue.IsANote.FieldLabel = templDocTmpRetVal.IsANote.FieldLabel;
            ReturnValue.IsANote.FieldName = templDocTmpRetVal.IsANote.FieldName;
            ReturnValue.IsANote.Tag = templDocTmpRetVal.IsANote.Tag;
            ReturnValue.NoteText.MustBeUserOrGroupKey = templDocTmpRetVal.NoteText.MustBeUserOrGroupKey;
            ReturnValue.NoteText.MustBeUserKey = templDocTmpRetVal.NoteText.MustBeUserKey;
            ReturnValue.NoteText.MaximumCharacters = templDocTmpRetVal.NoteText.MaximumCharacters;
            ReturnValue.NoteText.MinimumCharacters = templDocTmpRetVal.NoteText.MinimumCharacters;
            ReturnValue.NoteText.Value = templDocTmpRetVal.NoteText.Value;
            ReturnValue.NoteText.Key = templDocTmpRetVal.NoteText.Key;
            ReturnValue.NoteText.OptionListDefined = templDocTmpRetVal.NoteText.OptionListDefined;
            ReturnValue.NoteText.OptionListExclusive = templDocTmpRetVal.NoteText.OptionListExclusive;
            ReturnValue.NoteText.Mandatory = templDocTmpRetVal.NoteText.Mandatory;
            ReturnValue.NoteText.OptionListId = templDocTmpRetVal.NoteText.OptionListId;
            ReturnValue.NoteText.ResourceId = templDocTmpRetVal.NoteText.ResourceId;
            ReturnValue.NoteText.Modifiable = templDocTmpRetVal.NoteText.Modifiable;
            ReturnValue.NoteText.FieldLabel = templDocTmpRetVal.NoteText.FieldLabel;
            ReturnValue.NoteText.FieldName = templDocTmpRetVal.NoteText.FieldName;
            ReturnValue.NoteText.Tag = templDocTmpRetVal.NoteText.Tag;
            ReturnValue.LongDescription.MustBeUserOrGroupKey = templDocTmpRetVal.LongDescription.MustBeUserOrGroupKey;
            ReturnValue.LongDescription.MustBeUserKey = templDocTmpRetVal.LongDescription.MustBeUserKey;
            ReturnValue.LongDescription.MaximumCharacters = templDocTmpRetVal.LongDescription.MaximumCharacters;
            ReturnValue.LongDescription.MinimumCharacters = templDocTmpRetVal.LongDescription.MinimumCharacters;
            ReturnValue.LongDescription.Value = templDocTmpRetVal.LongDescription.Value;
            ReturnValue.LongDescription.Key = templDocTmpRetVal.LongDescription.Key;
            ReturnValue.LongDescription.OptionListDefined = templDocTmpRetVal.LongDescription.OptionListDefined;
            ReturnValue.LongDescription.OptionListExclusive = templDocTmpRetVal.LongDescription.OptionListExclusive;
            ReturnValue.LongDescription.Mandatory = templDocTmpRetVal.LongDescription.Mandatory;
            ReturnValue.LongDescription.OptionListId = templDocTmpRetVal.LongDescription.OptionListId;
            ReturnValue.LongDescription.ResourceId = templDocTmpRetVal.LongDescription.ResourceId;
            ReturnValue.LongDescription.Modifiable = templDocTmpRetVal.LongDescription.Modifiable;
            ReturnValue.LongDescription.FieldLabel = templDocTmpRetVal.LongDescription.FieldLabel;
            ReturnValue.LongDescription.FieldName = templDocTmpRetVal.LongDescription.FieldName;
            ReturnValue.LongDescription.Tag = templDocTmpRetVal.LongDescription.Tag;
            // DocumentBytes uses that same value-and-limits set. Its Value is assigned directly
            // from the library object, and nothing in this method changes it on the way.
            ReturnValue.DocumentBytes.Value = templDocTmpRetVal.DocumentBytes.Value;
            ReturnValue.DocumentBytes.MaximumValue = templDocTmpRetVal.DocumentBytes.MaximumValue;
            ReturnValue.DocumentBytes.MinimumValue = templDocTmpRetVal.DocumentBytes.MinimumValue;
            ReturnValue.DocumentBytes.Key = templDocTmpRetVal.DocumentBytes.Key;
            ReturnValue.DocumentBytes.OptionListDefined = templDocTmpRetVal.DocumentBytes.OptionListDefined;
            ReturnValue.DocumentBytes.OptionListExclusive = templDocTmpRetVal.DocumentBytes.OptionListExclusive;
            ReturnValue.DocumentBytes.Mandatory = templDocTmpRetVal.DocumentBytes.Mandatory;
            ReturnValue.DocumentBytes.OptionListId = templDocTmpRetVal.DocumentBytes.OptionListId;
            ReturnValue.DocumentBytes.ResourceId = templDocTmpRetVal.DocumentBytes.ResourceId;
            ReturnValue.DocumentBytes.Modifiable = templDocTmpRetVal.DocumentBytes.Modifiable;
            ReturnValue.DocumentBytes.FieldLabel = templDocTmpRetVal.DocumentBytes.FieldLabel;
            ReturnValue.DocumentBytes.FieldName = templDocTmpRetVal.DocumentBytes.FieldName;
            ReturnValue.DocumentBytes.Tag = templDocTmpRetVal.DocumentBytes.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = templDocTmpRetVal.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = templDocTmpRetVal.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = templDocTmpRetVal.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = templDocTmpRetVal.Category.MinimumCharacters;
            ReturnValue.Category.Value = templDocTmpRetVal.Category.Value;
            ReturnValue.Category.Key = templDocTmpRetVal.Category.Key;
            ReturnValue.Category.OptionListDefined = templDocTmpRetVal.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = templDocTmpRetVal.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = templDocTmpRetVal.Category.Mandatory;
            ReturnValue.Category.OptionListId = templDocTmpRetVal.Category.OptionListId;
            ReturnValue.Category.ResourceId = templDocTmpRetVal.Category.ResourceId;
            ReturnValue.Category.Modifiable = templDocTmpRetVal.Category.Modifiable;
            ReturnValue.Category.FieldLabel = templDocTmpRetVal.Category.FieldLabel;
            ReturnValue.Category.FieldName = templDocTmpRetVal.Category.FieldName;
            ReturnValue.Category.Tag = templDocTmpRetVal.Category.Tag;
            ReturnValue.TemplateType.MustBeUserOrGroupKey = templDocTmpRetVal.TemplateType.MustBeUserOrGroupKey;
            ReturnValue.TemplateType.MustBeUserKey = templDocTmpRetVal.TemplateType.MustBeUserKey;
            ReturnValue.TemplateType.MaximumCharacters = templDocTmpRetVal.TemplateType.MaximumCharacters;
            ReturnValue.TemplateType.MinimumCharacters = templDocTmpRetVal.TemplateType.MinimumCharacters;
            ReturnValue.TemplateType.Value = templDocTmpRetVal.TemplateType.Value;
            ReturnValue.TemplateType.Key = templDocTmpRetVal.TemplateType.Key;
            ReturnValue.TemplateType.OptionListDefined = templDocTmpRetVal.TemplateType.OptionListDefined;
            ReturnValue.TemplateType.OptionListExclusive = templDocTmpRetVal.TemplateType.OptionListExclusive;
            ReturnValue.TemplateType.Mandatory = templDocTmpRetVal.TemplateType.Mandatory;
            ReturnValue.TemplateType.OptionListId = templDocTmpRetVal.TemplateType.OptionListId;
            ReturnValue.TemplateType.ResourceId = templDocTmpRetVal.TemplateType.ResourceId;
            ReturnValue.TemplateType.Modifiable = templDocTmpRetVal.TemplateType.Modifiable;
            ReturnValue.TemplateType.FieldLabel = templDocTmpRetVal.TemplateType.FieldLabel;
            ReturnValue.TemplateType.FieldName = templDocTmpRetVal.TemplateType.FieldName;
            ReturnValue.TemplateType.Tag = templDocTmpRetVal.TemplateType.Tag;
            // FieldLabel is copied here as in every group, even though PopulateFieldLabels was
            // switched off on csa. Whatever the library left in each label is passed through as it
            // is.
            ReturnValue.TemplateText.MustBeUserOrGroupKey = templDocTmpRetVal.TemplateText.MustBeUserOrGroupKey;
            ReturnValue.TemplateText.MustBeUserKey = templDocTmpRetVal.TemplateText.MustBeUserKey;
            ReturnValue.TemplateText.MaximumCharacters = templDocTmpRetVal.TemplateText.MaximumCharacters;
            ReturnValue.TemplateText.MinimumCharacters = templDocTmpRetVal.TemplateText.MinimumCharacters;
            ReturnValue.TemplateText.Value = templDocTmpRetVal.TemplateText.Value;
            ReturnValue.TemplateText.Key = templDocTmpRetVal.TemplateText.Key;
            ReturnValue.TemplateText.OptionListDefined = templDocTmpRetVal.TemplateText.OptionListDefined;
            ReturnValue.TemplateText.OptionListExclusive = templDocTmpRetVal.TemplateText.OptionListExclusive;
            ReturnValue.TemplateText.Mandatory = templDocTmpRetVal.TemplateText.Mandatory;
            ReturnValue.TemplateText.OptionListId = templDocTmpRetVal.TemplateText.OptionListId;
            ReturnValue.TemplateText.ResourceId = templDocTmpRetVal.TemplateText.ResourceId;
            ReturnValue.TemplateText.Modifiable = templDocTmpRetVal.TemplateText.Modifiable;
            ReturnValue.TemplateText.FieldLabel = templDocTmpRetVal.TemplateText.FieldLabel;
            ReturnValue.TemplateText.FieldName = templDocTmpRetVal.TemplateText.FieldName;
            ReturnValue.TemplateText.Tag = templDocTmpRetVal.TemplateText.Tag;
            // Text, OwnerAddressBook and Key are assigned whole rather than member by member, so
            // for this to compile the library members must be assignable to the service's members.
            ReturnValue.Text = templDocTmpRetVal.Text;
            ReturnValue.OwnerAddressBook = templDocTmpRetVal.OwnerAddressBook;
            ReturnValue.Key = templDocTmpRetVal.Key;
        }
        catch (MxException  e1)
        {
            // If the MxException comes from GetDefaultEmailTemplate, ReturnValue is still what the
            // caller sent. Once the new TemplateDocument has been assigned, a later MxException
            // would leave it partly filled while false and errMsg report the failure.
            flag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        // The client has to check this flag before reading any of the copied members, because
        // ReturnValue is not reset on the failure path.
        return flag;
    }

  #endregion //ConfigSettingAccess section
#region NewsItemAccess section
    /// <summary>
    /// This follows the CustomAccess quarter-start pattern, but the query runs on a NewsItemAccess
    /// object and returns a string through ReturnValue.
    /// </summary>
    [ WebMethod ]
    public bool NewsItemAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool flag=true; //return value for later processing
        //initialize err value to null as we only populate it if an exception occurs
        errMsg = null;

        try
        {
            // The sequence is the same as in every method here. PopulateFieldLabels is set on the
            // new access object before the query, so the setting is in place when
            // GetNextQuarterStartDate runs.
            AddressBookMaster abm = GetAddressBookMaster();
            NewsItemAccess  nia = abm.CreateNewsItemAccess(sLoginString);
            nia.PopulateFieldLabels = false;
            // As in the other string-returning method, ReturnValue is only replaced when the query
            // returns normally.
            ReturnValue = nia.GetNextQuarterStartDate();
        }
        catch (MxException  e1)
        {
            // A caught MxException turns into a false return with errMsg filled. ReturnValue keeps
            // the caller's input because the assignment above was not reached.
            flag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        return flag;
    }

  #endregion //NewsItemAccess section
#region AppointmentAccess section
    /// <summary>
    /// month is a ref parameter, so the client both sends a month and gets one back, together with
    /// the name in ReturnValue. This is the only method here whose input argument is also part of
    /// the response.
    /// </summary>
    [ WebMethod ]
    public bool AppointmentAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool flag=true; //return value for later processing
        //initialize err value to null as we only populate it if an exception occurs
        errMsg = null;

        try
        {
            // A new AppointmentAccess is created from the login string and configured exactly as
            // in the other sections before the month is converted.
            AddressBookMaster abm = GetAddressBookMaster();
            AppointmentAccess  aa = abm.CreateAppointmentAccess(sLoginString);
            aa.PopulateFieldLabels = false;
            // The ref parameter is converted into the Valraria.Data enum before the call, and the
            // local copy is written back afterwards at line 321. The SOAP-facing month type and
            // the library's type are different types, so this conversion is the only thing linking
            // them.
            Valraria.Data.FiscalYearStartMonth  monthTmp = month;
            // GetMonthName receives the converted local variable, not the caller's value directly.
            // A failure in the conversion line above would happen before any query runs.
            ReturnValue = aa.GetMonthName(monthTmp);
            // The write-back runs only if GetMonthName returns normally and converts the local
            // back into the service's type. On an MxException, month keeps the caller's value and
            // ReturnValue is not set.
            month = monthTmp;
        }
        catch (MxException  e1)
        {
            // flag becomes false only here, and errMsg is non-null in exactly this case, matching
            // every other method in the class.
            flag = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }

        return flag;
    }

  #endregion //AppointmentAccess section
}
