/*
 * Both web methods hand a client a blank record to fill in. Each constructs a default record from
 * Valraria.Data and copies its contents, one property at a time, into the service's own record
 * type, which goes back through an out parameter. The appointment method copies flat values. The
 * note method copies, for each field, its value together with the settings around it, such as key,
 * option-list flags, mandatory and modifiable flags, label, name and tag. Success is reported
 * through the bool return, and a Valraria.Data.MxException through an ErrorMessage out parameter
 * built from the exception's text. Neither method takes input, so they can be called in any order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with a filled appointment record and a null errMsg, or false with an
    /// ErrorMessage. Every statement in the try is a constructor call or a property access, so an
    /// MxException can only come from one of those. Any other exception type is not caught here and
    /// leaves the method without a return value.
    /// </summary>
    [WebMethod]
    public bool CreateNewAppointmentNativeRecord(out AppointmentNativeRecord NewAppointmentNativeRecord, out ErrorMessage errMsg)
    {
        // The flag starts true, and only the catch block below sets it to false. A run that
        // reaches the return without an MxException therefore reports success.
        bool bRet = true;

        // Both out parameters are assigned before the try. The catch path can then return even
        // when the exception came before the record was created. Without these lines, that path
        // would leave an out parameter unassigned, which C# rejects at compile time.
        NewAppointmentNativeRecord = null;
        errMsg = null;

        try
        {
            // This freshly constructed record is the only source of every value returned. Nothing
            // in this method changes it before the copy, so the client receives whatever the
            // Valraria.Data constructor sets.
            Valraria.Data.AppointmentNativeRecord maxRecord = new Valraria.Data.AppointmentNativeRecord();

            // The result object is assigned before any field is copied. If an MxException is
            // thrown partway through the copy, the caller gets false and an ErrorMessage, and the
            // out record stays partly filled, not null. The out record stays null only when the
            // Valraria.Data constructor on the line above throws.
            NewAppointmentNativeRecord = new AppointmentNativeRecord();

            #region Field Data Set

            // The copy is a flat field-by-field transfer. A field added to the Valraria.Data
            // record is not returned until a matching line and property are added here.
            NewAppointmentNativeRecord.Record_Id = maxRecord.Record_Id;

            NewAppointmentNativeRecord.Owner_Id = maxRecord.Owner_Id;

            // The three date values are copied as they stand. Nothing here checks how App_Date,
            // Lead_Date and End_Date relate to each other.
            NewAppointmentNativeRecord.App_Date = maxRecord.App_Date;

            NewAppointmentNativeRecord.Lead_Date = maxRecord.Lead_Date;

            NewAppointmentNativeRecord.End_Date = maxRecord.End_Date;

            NewAppointmentNativeRecord.Client_Id = maxRecord.Client_Id;

            NewAppointmentNativeRecord.Contact_Number = maxRecord.Contact_Number;

            NewAppointmentNativeRecord.Alert_Flag = maxRecord.Alert_Flag;

            NewAppointmentNativeRecord.Priority = maxRecord.Priority;

            NewAppointmentNativeRecord.Completed = maxRecord.Completed;

            NewAppointmentNativeRecord.Icon_Type = maxRecord.Icon_Type;

            NewAppointmentNativeRecord.Text = maxRecord.Text;

            NewAppointmentNativeRecord.Private = maxRecord.Private;

            NewAppointmentNativeRecord.Type = maxRecord.Type;

            NewAppointmentNativeRecord.Rsvp = maxRecord.Rsvp;

            // The recurrence settings, from Recurring_Id through Rec_End_Date, are copied one by
            // one with no check that they agree with each other. The client gets exactly the
            // combination the default record holds.
            NewAppointmentNativeRecord.Recurring_Id = maxRecord.Recurring_Id;

            NewAppointmentNativeRecord.Appt_Rec_Freq = maxRecord.Appt_Rec_Freq;

            NewAppointmentNativeRecord.Appt_Num_Occur = maxRecord.Appt_Num_Occur;

            NewAppointmentNativeRecord.Appt_Day_Of_Week = maxRecord.Appt_Day_Of_Week;

            NewAppointmentNativeRecord.Skip_Weekend = maxRecord.Skip_Weekend;

            NewAppointmentNativeRecord.Move_To_Weekday = maxRecord.Move_To_Weekday;

            NewAppointmentNativeRecord.Rec_Start_Date = maxRecord.Rec_Start_Date;

            NewAppointmentNativeRecord.Rec_End_Date = maxRecord.Rec_End_Date;

            NewAppointmentNativeRecord.PegBoardState = maxRecord.PegBoardState;

            NewAppointmentNativeRecord.Creator_Id = maxRecord.Creator_Id;

            NewAppointmentNativeRecord.Create_Date = maxRecord.Create_Date;

            NewAppointmentNativeRecord.Snooze_End_Date = maxRecord.Snooze_End_Date;

            NewAppointmentNativeRecord.Email_Date = maxRecord.Email_Date;

            NewAppointmentNativeRecord.Email_Flag = maxRecord.Email_Flag;

            NewAppointmentNativeRecord.Owner_Type = maxRecord.Owner_Type;

            NewAppointmentNativeRecord.Plan_Id = maxRecord.Plan_Id;

            NewAppointmentNativeRecord.Plan_Number = maxRecord.Plan_Number;

            NewAppointmentNativeRecord.Master_Id = maxRecord.Master_Id;

            NewAppointmentNativeRecord.Master_Number = maxRecord.Master_Number;

            NewAppointmentNativeRecord.Entity_Type = maxRecord.Entity_Type;

            NewAppointmentNativeRecord.Appointment_Id = maxRecord.Appointment_Id;

            NewAppointmentNativeRecord.Appointment_Number = maxRecord.Appointment_Number;
            #endregion

        }
        catch (Valraria.Data.MxException err)
        {
            // The out record is not reset here. A caller must test the return value, or errMsg,
            // before trusting any field of the record.
            bRet = false;

            // The exception's ErrorDetail goes to Detail and its ErrorMessage goes to Message. A
            // caller that shows only Message gets the shorter text named by the exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }

        // Success is signalled only by this value. On success errMsg stays null, so a caller can
        // also use a null errMsg as the success test.
        return bRet;
    }

    /// <summary>
    /// Follows the same contract as the appointment method: true with a filled note and a null
    /// errMsg, or false with an ErrorMessage. Each field group copies the attributes its field type
    /// carries. Every group ends with the same shared set, Key through Tag.
    /// </summary>
    [WebMethod]
    public bool CreateNewNote(out Note NewNote, out ErrorMessage errMsg)
    {
        bool bRet = true;

        NewNote = null;
        errMsg = null;

        try
        {
            // The default note built here supplies every copied value and attribute. No property
            // is set on it before the copy.
            Valraria.Data.Note maxRecord = new Valraria.Data.Note();

            // The lines below write into sub-objects such as NewNote.RecordId rather than
            // replacing them. The Note constructor must therefore create every field object. A
            // null one would raise a NullReferenceException, which the MxException handler does
            // not catch.
            NewNote = new Note();

            #region Field Data Set
            #region Field Attribute and Value Set: RecordId

            // RecordId and Type carry MaximumValue and MinimumValue, and both limits are copied
            // with the value. A client therefore sees the same bounds the default record holds.
            NewNote.RecordId.Value = maxRecord.RecordId.Value;

            NewNote.RecordId.MaximumValue = maxRecord.RecordId.MaximumValue;

            NewNote.RecordId.MinimumValue = maxRecord.RecordId.MinimumValue;

            NewNote.RecordId.Key = maxRecord.RecordId.Key;

            NewNote.RecordId.OptionListDefined = maxRecord.RecordId.OptionListDefined;

            NewNote.RecordId.OptionListExclusive = maxRecord.RecordId.OptionListExclusive;

            NewNote.RecordId.Mandatory = maxRecord.RecordId.Mandatory;

            NewNote.RecordId.OptionListId = maxRecord.RecordId.OptionListId;

            NewNote.RecordId.ResourceId = maxRecord.RecordId.ResourceId;

            NewNote.RecordId.Modifiable = maxRecord.RecordId.Modifiable;

            NewNote.RecordId.FieldLabel = maxRecord.RecordId.FieldLabel;

            NewNote.RecordId.FieldName = maxRecord.RecordId.FieldName;

            NewNote.RecordId.Tag = maxRecord.RecordId.Tag;
            #endregion

            #region Field Attribute and Value Set: Owner

            // The string-style fields (Owner, ReadAccess, TypeName, Creator, Category, Text and
            // RichText) carry the MustBeUserOrGroupKey and MustBeUserKey flags and the character
            // limits. All four are copied before the value and the shared attributes.
            NewNote.Owner.MustBeUserOrGroupKey = maxRecord.Owner.MustBeUserOrGroupKey;

            NewNote.Owner.MustBeUserKey = maxRecord.Owner.MustBeUserKey;

            NewNote.Owner.MaximumCharacters = maxRecord.Owner.MaximumCharacters;

            NewNote.Owner.MinimumCharacters = maxRecord.Owner.MinimumCharacters;

            NewNote.Owner.Value = maxRecord.Owner.Value;

            NewNote.Owner.Key = maxRecord.Owner.Key;

            NewNote.Owner.OptionListDefined = maxRecord.Owner.OptionListDefined;

            NewNote.Owner.OptionListExclusive = maxRecord.Owner.OptionListExclusive;

            NewNote.Owner.Mandatory = maxRecord.Owner.Mandatory;

            NewNote.Owner.OptionListId = maxRecord.Owner.OptionListId;

            NewNote.Owner.ResourceId = maxRecord.Owner.ResourceId;

            NewNote.Owner.Modifiable = maxRecord.Owner.Modifiable;

            NewNote.Owner.FieldLabel = maxRecord.Owner.FieldLabel;

            NewNote.Owner.FieldName = maxRecord.Owner.FieldName;

            NewNote.Owner.Tag = maxRecord.Owner.Tag;
            #endregion

            #region Field Attribute and Value Set: ReadAccess

            // If an MxException is raised in this group, the caller gets false. NewNote then holds
            // RecordId and Owner fully copied, part of ReadAccess, and constructor values in every
            // later field.
            NewNote.ReadAccess.MustBeUserOrGroupKey = maxRecord.ReadAccess.MustBeUserOrGroupKey;

            NewNote.ReadAccess.MustBeUserKey = maxRecord.ReadAccess.MustBeUserKey;

            NewNote.ReadAccess.MaximumCharacters = maxRecord.ReadAccess.MaximumCharacters;

            NewNote.ReadAccess.MinimumCharacters = maxRecord.ReadAccess.MinimumCharacters;

            NewNote.ReadAccess.Value = maxRecord.ReadAccess.Value;

            NewNote.ReadAccess.Key = maxRecord.ReadAccess.Key;

            NewNote.ReadAccess.OptionListDefined = maxRecord.ReadAccess.OptionListDefined;

            NewNote.ReadAccess.OptionListExclusive = maxRecord.ReadAccess.OptionListExclusive;

            NewNote.ReadAccess.Mandatory = maxRecord.ReadAccess.Mandatory;

            NewNote.ReadAccess.OptionListId = maxRecord.ReadAccess.OptionListId;

            NewNote.ReadAccess.ResourceId = maxRecord.ReadAccess.ResourceId;

            NewNote.ReadAccess.Modifiable = maxRecord.ReadAccess.Modifiable;

            NewNote.ReadAccess.FieldLabel = maxRecord.ReadAccess.FieldLabel;

            NewNote.ReadAccess.FieldName = maxRecord.ReadAccess.FieldName;

            NewNote.ReadAccess.Tag = maxRecord.ReadAccess.Tag;
            #endregion

            #region Field Attribute and Value Set: Type

            // Type uses the same value-and-bounds set as RecordId, so its MaximumValue and
            // MinimumValue come across as well.
            NewNote.Type.Value = maxRecord.Type.Value;

            NewNote.Type.MaximumValue = maxRecord.Type.MaximumValue;

            NewNote.Type.MinimumValue = maxRecord.Type.MinimumValue;

            NewNote.Type.Key = maxRecord.Type.Key;

            NewNote.Type.OptionListDefined = maxRecord.Type.OptionListDefined;

            NewNote.Type.OptionListExclusive = maxRecord.Type.OptionListExclusive;

            NewNote.Type.Mandatory = maxRecord.Type.Mandatory;

            NewNote.Type.OptionListId = maxRecord.Type.OptionListId;

            NewNote.Type.ResourceId = maxRecord.Type.ResourceId;

            NewNote.Type.Modifiable = maxRecord.Type.Modifiable;

            NewNote.Type.FieldLabel = maxRecord.Type.FieldLabel;

            NewNote.Type.FieldName = maxRecord.Type.FieldName;

            NewNote.Type.Tag = maxRecord.Type.Tag;
            #endregion

            #region Field Attribute and Value Set: TypeName

            // TypeName is copied separately from Type. Keeping the two consistent depends entirely
            // on the default record.
            NewNote.TypeName.MustBeUserOrGroupKey = maxRecord.TypeName.MustBeUserOrGroupKey;

            NewNote.TypeName.MustBeUserKey = maxRecord.TypeName.MustBeUserKey;

            NewNote.TypeName.MaximumCharacters = maxRecord.TypeName.MaximumCharacters;

            NewNote.TypeName.MinimumCharacters = maxRecord.TypeName.MinimumCharacters;

            NewNote.TypeName.Value = maxRecord.TypeName.Value;

            NewNote.TypeName.Key = maxRecord.TypeName.Key;

            NewNote.TypeName.OptionListDefined = maxRecord.TypeName.OptionListDefined;

            NewNote.TypeName.OptionListExclusive = maxRecord.TypeName.OptionListExclusive;

            NewNote.TypeName.Mandatory = maxRecord.TypeName.Mandatory;

            NewNote.TypeName.OptionListId = maxRecord.TypeName.OptionListId;

            NewNote.TypeName.ResourceId = maxRecord.TypeName.ResourceId;

            NewNote.TypeName.Modifiable = maxRecord.TypeName.Modifiable;

            NewNote.TypeName.FieldLabel = maxRecord.TypeName.FieldLabel;

            NewNote.TypeName.FieldName = maxRecord.TypeName.FieldName;

            NewNote.TypeName.Tag = maxRecord.TypeName.Tag;
            #endregion

            #region Field Attribute and Value Set: DateTime

            // NullPossible, TimeValue, DateValue and Value are copied from the field in that
            // order. Any interaction between these setters belongs to the service type and is not
            // handled here.
            NewNote.DateTime.NullPossible = maxRecord.DateTime.NullPossible;

            NewNote.DateTime.TimeValue = maxRecord.DateTime.TimeValue;

            NewNote.DateTime.DateValue = maxRecord.DateTime.DateValue;

            NewNote.DateTime.Value = maxRecord.DateTime.Value;

            // These three patterns are read from static members of Valraria.Data.MxDateTime, not
            // from the maxRecord.DateTime instance. Every note therefore gets the same
            // library-wide patterns, whatever the field's own settings.
            NewNote.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

            NewNote.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

            NewNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

            // The shared attributes resume here after the static patterns, so the DateTime group
            // follows the same shape as the other groups.
            NewNote.DateTime.Key = maxRecord.DateTime.Key;

            NewNote.DateTime.OptionListDefined = maxRecord.DateTime.OptionListDefined;

            NewNote.DateTime.OptionListExclusive = maxRecord.DateTime.OptionListExclusive;

            NewNote.DateTime.Mandatory = maxRecord.DateTime.Mandatory;

            NewNote.DateTime.OptionListId = maxRecord.DateTime.OptionListId;

            NewNote.DateTime.ResourceId = maxRecord.DateTime.ResourceId;

            NewNote.DateTime.Modifiable = maxRecord.DateTime.Modifiable;

            NewNote.DateTime.FieldLabel = maxRecord.DateTime.FieldLabel;

            NewNote.DateTime.FieldName = maxRecord.DateTime.FieldName;

            NewNote.DateTime.Tag = maxRecord.DateTime.Tag;
            #endregion

            #region Field Attribute and Value Set: Creator

            // Creator has the same string-style attribute set as Owner and is copied in the same
            // order.
            NewNote.Creator.MustBeUserOrGroupKey = maxRecord.Creator.MustBeUserOrGroupKey;

            NewNote.Creator.MustBeUserKey = maxRecord.Creator.MustBeUserKey;

            NewNote.Creator.MaximumCharacters = maxRecord.Creator.MaximumCharacters;

            NewNote.Creator.MinimumCharacters = maxRecord.Creator.MinimumCharacters;

            NewNote.Creator.Value = maxRecord.Creator.Value;

            NewNote.Creator.Key = maxRecord.Creator.Key;

            NewNote.Creator.OptionListDefined = maxRecord.Creator.OptionListDefined;

            NewNote.Creator.OptionListExclusive = maxRecord.Creator.OptionListExclusive;

            NewNote.Creator.Mandatory = maxRecord.Creator.Mandatory;

            NewNote.Creator.OptionListId = maxRecord.Creator.OptionListId;

            NewNote.Creator.ResourceId = maxRecord.Creator.ResourceId;

            NewNote.Creator.Modifiable = maxRecord.Creator.Modifiable;

            NewNote.Creator.FieldLabel = maxRecord.Creator.FieldLabel;

            NewNote.Creator.FieldName = maxRecord.Creator.FieldName;

            NewNote.Creator.Tag = maxRecord.Creator.Tag;
            #endregion

            #region Field Attribute and Value Set: Category

            // Category is copied like the other string-style fields. Its option-list flags and
            // OptionListId come straight from the default record.
            NewNote.Category.MustBeUserOrGroupKey = maxRecord.Category.MustBeUserOrGroupKey;

            NewNote.Category.MustBeUserKey = maxRecord.Category.MustBeUserKey;

            NewNote.Category.MaximumCharacters = maxRecord.Category.MaximumCharacters;

            NewNote.Category.MinimumCharacters = maxRecord.Category.MinimumCharacters;

            NewNote.Category.Value = maxRecord.Category.Value;

            NewNote.Category.Key = maxRecord.Category.Key;

            NewNote.Category.OptionListDefined = maxRecord.Category.OptionListDefined;

            NewNote.Category.OptionListExclusive = maxRecord.Category.OptionListExclusive;

            NewNote.Category.Mandatory = maxRecord.Category.Mandatory;

            NewNote.Category.OptionListId = maxRecord.Category.OptionListId;

            NewNote.Category.ResourceId = maxRecord.Category.ResourceId;

            NewNote.Category.Modifiable = maxRecord.Category.Modifiable;

            NewNote.Category.FieldLabel = maxRecord.Category.FieldLabel;

            NewNote.Category.FieldName = maxRecord.Category.FieldName;

            NewNote.Category.Tag = maxRecord.Category.Tag;
            #endregion

            #region Field Attribute and Value Set: Text

            // Text and RichText are separate fields, and each gets its own character limits and
            // flags. A limit on one is not applied to the other.
            NewNote.Text.MustBeUserOrGroupKey = maxRecord.Text.MustBeUserOrGroupKey;

            NewNote.Text.MustBeUserKey = maxRecord.Text.MustBeUserKey;

            NewNote.Text.MaximumCharacters = maxRecord.Text.MaximumCharacters;

            NewNote.Text.MinimumCharacters = maxRecord.Text.MinimumCharacters;

            NewNote.Text.Value = maxRecord.Text.Value;

            NewNote.Text.Key = maxRecord.Text.Key;

            NewNote.Text.OptionListDefined = maxRecord.Text.OptionListDefined;

            NewNote.Text.OptionListExclusive = maxRecord.Text.OptionListExclusive;

            NewNote.Text.Mandatory = maxRecord.Text.Mandatory;

            NewNote.Text.OptionListId = maxRecord.Text.OptionListId;

            NewNote.Text.ResourceId = maxRecord.Text.ResourceId;

            NewNote.Text.Modifiable = maxRecord.Text.Modifiable;

            NewNote.Text.FieldLabel = maxRecord.Text.FieldLabel;

            NewNote.Text.FieldName = maxRecord.Text.FieldName;

            NewNote.Text.Tag = maxRecord.Text.Tag;
            #endregion

            #region Field Attribute and Value Set: RichText

            // RichText is filled in independently of Text, so the two values returned are whatever
            // the default record holds for each.
            NewNote.RichText.MustBeUserOrGroupKey = maxRecord.RichText.MustBeUserOrGroupKey;

            NewNote.RichText.MustBeUserKey = maxRecord.RichText.MustBeUserKey;

            NewNote.RichText.MaximumCharacters = maxRecord.RichText.MaximumCharacters;

            NewNote.RichText.MinimumCharacters = maxRecord.RichText.MinimumCharacters;

            NewNote.RichText.Value = maxRecord.RichText.Value;

            NewNote.RichText.Key = maxRecord.RichText.Key;

            NewNote.RichText.OptionListDefined = maxRecord.RichText.OptionListDefined;

            NewNote.RichText.OptionListExclusive = maxRecord.RichText.OptionListExclusive;

            NewNote.RichText.Mandatory = maxRecord.RichText.Mandatory;

            NewNote.RichText.OptionListId = maxRecord.RichText.OptionListId;

            NewNote.RichText.ResourceId = maxRecord.RichText.ResourceId;

            NewNote.RichText.Modifiable = maxRecord.RichText.Modifiable;

            NewNote.RichText.FieldLabel = maxRecord.RichText.FieldLabel;

            NewNote.RichText.FieldName = maxRecord.RichText.FieldName;

            NewNote.RichText.Tag = maxRecord.RichText.Tag;
            #endregion

            #region Field Attribute and Value Set: Important

            // Important has no range or character attributes, only its value and the shared set.
            NewNote.Important.Value = maxRecord.Important.Value;

            NewNote.Important.Key = maxRecord.Important.Key;

            NewNote.Important.OptionListDefined = maxRecord.Important.OptionListDefined;

            NewNote.Important.OptionListExclusive = maxRecord.Important.OptionListExclusive;

            NewNote.Important.Mandatory = maxRecord.Important.Mandatory;

            NewNote.Important.OptionListId = maxRecord.Important.OptionListId;

            NewNote.Important.ResourceId = maxRecord.Important.ResourceId;

            NewNote.Important.Modifiable = maxRecord.Important.Modifiable;

            NewNote.Important.FieldLabel = maxRecord.Important.FieldLabel;

            NewNote.Important.FieldName = maxRecord.Important.FieldName;

            NewNote.Important.Tag = maxRecord.Important.Tag;
            #endregion

            // These three are record-level properties rather than field attributes, so they are
            // copied directly after the field groups.
            NewNote.bTextOnly = maxRecord.bTextOnly;

            NewNote.OwnerAddressBook = maxRecord.OwnerAddressBook;

            // The record-level Key is copied separately from each field's own Key attribute. Both
            // levels reach the client.
            NewNote.Key = maxRecord.Key;

            #endregion

        }
        catch (Valraria.Data.MxException err)
        {
            // As in the appointment method, NewNote keeps whatever was copied before the
            // exception. Only the flag marks it as incomplete.
            bRet = false;

            // The same mapping applies as in the appointment method: ErrorDetail to Detail and
            // ErrorMessage to Message.
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }

        // The return is the only success signal, and on success errMsg remains null.
        return bRet;
    }

}
