/*
 * These web methods hand out blank records. Each one builds a fresh object from the Valraria.Data
 * library and copies its starting values and field rules, member by member, into the service type
 * of the same name, then returns that through an out parameter. Every method follows the same
 * steps: both out parameters start null, a try wraps the build and the copy, and an MxException
 * becomes a false return with an ErrorMessage taken from the exception. The methods share no state
 * and need no order of calls, since each call builds new objects. Fields such as ColumnId and
 * Width copy MinimumValue and MaximumValue, while text fields such as Header and Name copy
 * character limits and two MustBe flags instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Builds a blank column from the defaults of a fresh Valraria.Data.Column and copies them,
    /// field by field, into the service's own Column type. The method returns true with NewColumn
    /// set and errMsg null on success. If an MxException is thrown, it returns false with errMsg
    /// filled, and NewColumn may be null or partly filled, depending on where the copy stopped.
    /// </summary>
    [WebMethod]
    public bool CreateNewColumn(out Column NewColumn, out ErrorMessage errMsg)
    {
        // retVal starts true and only the catch sets it to false, so getting through the whole
        // copy without an MxException is what makes the call succeed.
        bool retVal = true;
        // Both out parameters must be assigned before the method can return, and nulling them
        // first means a success leaves errMsg null. A failure thrown before the service Column is
        // built leaves NewColumn null.
        NewColumn = null;
        errMsg = null;
        // Only MxException is caught here. Any other exception type thrown by a constructor or
        // property accessor leaves the method instead of producing a false return with an
        // ErrorMessage.
        try
        {
            // The library object serves only as the source of defaults: it is read below, then
            // neither stored nor returned.
            Valraria.Data.Column newValrariaColumn = new Valraria.Data.Column();
            // NewColumn is assigned before any copying. From here on, an MxException leaves a
            // partly copied object in the out parameter rather than null.
            NewColumn = new Column();
            // ColumnSetupId
            NewColumn.ColumnSetupId.Value = newValrariaColumn.ColumnSetupId.Value;
            // The bounds are copied together with Value, so a client that checks edits against the
            // returned object sees the same limits the library object reports.
            NewColumn.ColumnSetupId.MaximumValue = newValrariaColumn.ColumnSetupId.MaximumValue;
            NewColumn.ColumnSetupId.MinimumValue = newValrariaColumn.ColumnSetupId.MinimumValue;
            NewColumn.ColumnSetupId.Key = newValrariaColumn.ColumnSetupId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId are three separate members
            // and all three are copied, so the option-list settings match the library object's.
            NewColumn.ColumnSetupId.OptionListDefined = newValrariaColumn.ColumnSetupId.OptionListDefined;
            NewColumn.ColumnSetupId.OptionListExclusive = newValrariaColumn.ColumnSetupId.OptionListExclusive;
            NewColumn.ColumnSetupId.Mandatory = newValrariaColumn.ColumnSetupId.Mandatory;
            NewColumn.ColumnSetupId.OptionListId = newValrariaColumn.ColumnSetupId.OptionListId;
            NewColumn.ColumnSetupId.ResourceId = newValrariaColumn.ColumnSetupId.ResourceId;
            NewColumn.ColumnSetupId.Modifiable = newValrariaColumn.ColumnSetupId.Modifiable;
            NewColumn.ColumnSetupId.FieldLabel = newValrariaColumn.ColumnSetupId.FieldLabel;
            NewColumn.ColumnSetupId.FieldName = newValrariaColumn.ColumnSetupId.FieldName;
            NewColumn.ColumnSetupId.Tag = newValrariaColumn.ColumnSetupId.Tag;
            // ColumnId
            NewColumn.ColumnId.Value = newValrariaColumn.ColumnId.Value;
            NewColumn.ColumnId.MaximumValue = newValrariaColumn.ColumnId.MaximumValue;
            NewColumn.ColumnId.MinimumValue = newValrariaColumn.ColumnId.MinimumValue;
            NewColumn.ColumnId.Key = newValrariaColumn.ColumnId.Key;
            NewColumn.ColumnId.OptionListDefined = newValrariaColumn.ColumnId.OptionListDefined;
            NewColumn.ColumnId.OptionListExclusive = newValrariaColumn.ColumnId.OptionListExclusive;
            NewColumn.ColumnId.Mandatory = newValrariaColumn.ColumnId.Mandatory;
            NewColumn.ColumnId.OptionListId = newValrariaColumn.ColumnId.OptionListId;
            NewColumn.ColumnId.ResourceId = newValrariaColumn.ColumnId.ResourceId;
            NewColumn.ColumnId.Modifiable = newValrariaColumn.ColumnId.Modifiable;
            NewColumn.ColumnId.FieldLabel = newValrariaColumn.ColumnId.FieldLabel;
            NewColumn.ColumnId.FieldName = newValrariaColumn.ColumnId.FieldName;
            NewColumn.ColumnId.Tag = newValrariaColumn.ColumnId.Tag;
            // Header
            NewColumn.Header.MustBeUserOrGroupKey = newValrariaColumn.Header.MustBeUserOrGroupKey;
            NewColumn.Header.MustBeUserKey = newValrariaColumn.Header.MustBeUserKey;
            // Both character limits are copied, so for example a library maximum of 50 arrives as
            // 50 on the returned Header.
            NewColumn.Header.MaximumCharacters = newValrariaColumn.Header.MaximumCharacters;
            NewColumn.Header.MinimumCharacters = newValrariaColumn.Header.MinimumCharacters;
            NewColumn.Header.Value = newValrariaColumn.Header.Value;
            NewColumn.Header.Key = newValrariaColumn.Header.Key;
            NewColumn.Header.OptionListDefined = newValrariaColumn.Header.OptionListDefined;
            NewColumn.Header.OptionListExclusive = newValrariaColumn.Header.OptionListExclusive;
            NewColumn.Header.Mandatory = newValrariaColumn.Header.Mandatory;
            NewColumn.Header.OptionListId = newValrariaColumn.Header.OptionListId;
            NewColumn.Header.ResourceId = newValrariaColumn.Header.ResourceId;
            NewColumn.Header.Modifiable = newValrariaColumn.Header.Modifiable;
            NewColumn.Header.FieldLabel = newValrariaColumn.Header.FieldLabel;
            NewColumn.Header.FieldName = newValrariaColumn.Header.FieldName;
            NewColumn.Header.Tag = newValrariaColumn.Header.Tag;
            // Width
            NewColumn.Width.Value = newValrariaColumn.Width.Value;
            NewColumn.Width.MaximumValue = newValrariaColumn.Width.MaximumValue;
            NewColumn.Width.MinimumValue = newValrariaColumn.Width.MinimumValue;
            NewColumn.Width.Key = newValrariaColumn.Width.Key;
            NewColumn.Width.OptionListDefined = newValrariaColumn.Width.OptionListDefined;
            NewColumn.Width.OptionListExclusive = newValrariaColumn.Width.OptionListExclusive;
            NewColumn.Width.Mandatory = newValrariaColumn.Width.Mandatory;
            NewColumn.Width.OptionListId = newValrariaColumn.Width.OptionListId;
            NewColumn.Width.ResourceId = newValrariaColumn.Width.ResourceId;
            NewColumn.Width.Modifiable = newValrariaColumn.Width.Modifiable;
            NewColumn.Width.FieldLabel = newValrariaColumn.Width.FieldLabel;
            NewColumn.Width.FieldName = newValrariaColumn.Width.FieldName;
            NewColumn.Width.Tag = newValrariaColumn.Width.Tag;
            // Text
            NewColumn.Text.MustBeUserOrGroupKey = newValrariaColumn.Text.MustBeUserOrGroupKey;
            NewColumn.Text.MustBeUserKey = newValrariaColumn.Text.MustBeUserKey;
            NewColumn.Text.MaximumCharacters = newValrariaColumn.Text.MaximumCharacters;
            NewColumn.Text.MinimumCharacters = newValrariaColumn.Text.MinimumCharacters;
            NewColumn.Text.Value = newValrariaColumn.Text.Value;
            NewColumn.Text.Key = newValrariaColumn.Text.Key;
            NewColumn.Text.OptionListDefined = newValrariaColumn.Text.OptionListDefined;
            NewColumn.Text.OptionListExclusive = newValrariaColumn.Text.OptionListExclusive;
            NewColumn.Text.Mandatory = newValrariaColumn.Text.Mandatory;
            NewColumn.Text.OptionListId = newValrariaColumn.Text.OptionListId;
            NewColumn.Text.ResourceId = newValrariaColumn.Text.ResourceId;
            NewColumn.Text.Modifiable = newValrariaColumn.Text.Modifiable;
            NewColumn.Text.FieldLabel = newValrariaColumn.Text.FieldLabel;
            NewColumn.Text.FieldName = newValrariaColumn.Text.FieldName;
            NewColumn.Text.Tag = newValrariaColumn.Text.Tag;
            // SortText
            NewColumn.SortText.MustBeUserOrGroupKey = newValrariaColumn.SortText.MustBeUserOrGroupKey;
            NewColumn.SortText.MustBeUserKey = newValrariaColumn.SortText.MustBeUserKey;
            NewColumn.SortText.MaximumCharacters = newValrariaColumn.SortText.MaximumCharacters;
            NewColumn.SortText.MinimumCharacters = newValrariaColumn.SortText.MinimumCharacters;
            NewColumn.SortText.Value = newValrariaColumn.SortText.Value;
            NewColumn.SortText.Key = newValrariaColumn.SortText.Key;
            NewColumn.SortText.OptionListDefined = newValrariaColumn.SortText.OptionListDefined;
            NewColumn.SortText.OptionListExclusive = newValrariaColumn.SortText.OptionListExclusive;
            NewColumn.SortText.Mandatory = newValrariaColumn.SortText.Mandatory;
            NewColumn.SortText.OptionListId = newValrariaColumn.SortText.OptionListId;
            NewColumn.SortText.ResourceId = newValrariaColumn.SortText.ResourceId;
            NewColumn.SortText.Modifiable = newValrariaColumn.SortText.Modifiable;
            NewColumn.SortText.FieldLabel = newValrariaColumn.SortText.FieldLabel;
            NewColumn.SortText.FieldName = newValrariaColumn.SortText.FieldName;
            NewColumn.SortText.Tag = newValrariaColumn.SortText.Tag;
            // IncludeIcon
            NewColumn.IncludeIcon.Value = newValrariaColumn.IncludeIcon.Value;
            NewColumn.IncludeIcon.Key = newValrariaColumn.IncludeIcon.Key;
            NewColumn.IncludeIcon.OptionListDefined = newValrariaColumn.IncludeIcon.OptionListDefined;
            NewColumn.IncludeIcon.OptionListExclusive = newValrariaColumn.IncludeIcon.OptionListExclusive;
            NewColumn.IncludeIcon.Mandatory = newValrariaColumn.IncludeIcon.Mandatory;
            NewColumn.IncludeIcon.OptionListId = newValrariaColumn.IncludeIcon.OptionListId;
            NewColumn.IncludeIcon.ResourceId = newValrariaColumn.IncludeIcon.ResourceId;
            NewColumn.IncludeIcon.Modifiable = newValrariaColumn.IncludeIcon.Modifiable;
            NewColumn.IncludeIcon.FieldLabel = newValrariaColumn.IncludeIcon.FieldLabel;
            NewColumn.IncludeIcon.FieldName = newValrariaColumn.IncludeIcon.FieldName;
            NewColumn.IncludeIcon.Tag = newValrariaColumn.IncludeIcon.Tag;
            // Column
            NewColumn.OwnerAddressBook = newValrariaColumn.OwnerAddressBook;
            NewColumn.Key = newValrariaColumn.Key;
        }
        catch (MxException e)
        {
            // The false return tells the caller the call failed, and errMsg is filled only on this
            // path.
            retVal = false;
            // The ErrorMessage is created only here, so on success errMsg keeps the null assigned
            // at the top.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage members.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The single return after the try/catch gives true unless the catch ran.
        return retVal;
    }

    /// <summary>
    /// Builds a blank ColumnSetupNativeRecord from a fresh Valraria.Data.ColumnSetupNativeRecord.
    /// Unlike the column and address book, its eight members are copied as whole values, one
    /// assignment each, with no per-field rule objects. It keeps the same true/false and errMsg
    /// contract, and on an MxException NewColumnSetupNativeRecord may be partly filled.
    /// </summary>
    [WebMethod]
    public bool CreateNewColumnSetupNativeRecord(out ColumnSetupNativeRecord NewColumnSetupNativeRecord, out ErrorMessage errMsg)
    {
        // As in CreateNewColumn, retVal stays true unless the catch below runs.
        bool retVal = true;
        // Starting both out parameters at null means an MxException thrown by the library
        // constructor returns false with a null record.
        NewColumnSetupNativeRecord = null;
        errMsg = null;
        // Only MxException is caught here; other exception types leave the method without a false
        // return.
        try
        {
            // This library record is only read for its starting values and is dropped when the
            // method ends.
            Valraria.Data.ColumnSetupNativeRecord newValrariaColumnSetupNativeRecord = new Valraria.Data.ColumnSetupNativeRecord();
            // The record is assigned before copying, so from this point a failure mid-copy returns
            // the members copied so far.
            NewColumnSetupNativeRecord = new ColumnSetupNativeRecord();
            //SetupId
            NewColumnSetupNativeRecord.SetupId = newValrariaColumnSetupNativeRecord.SetupId;
            //TypeId
            NewColumnSetupNativeRecord.TypeId = newValrariaColumnSetupNativeRecord.TypeId;
            //ColumnId
            NewColumnSetupNativeRecord.ColumnId = newValrariaColumnSetupNativeRecord.ColumnId;
            //RowId
            NewColumnSetupNativeRecord.RowId = newValrariaColumnSetupNativeRecord.RowId;
            //ColumnWidth
            NewColumnSetupNativeRecord.ColumnWidth = newValrariaColumnSetupNativeRecord.ColumnWidth;
            //FieldType
            NewColumnSetupNativeRecord.FieldType = newValrariaColumnSetupNativeRecord.FieldType;
            //FieldId
            NewColumnSetupNativeRecord.FieldId = newValrariaColumnSetupNativeRecord.FieldId;
            //FieldPrefix
            NewColumnSetupNativeRecord.FieldPrefix = newValrariaColumnSetupNativeRecord.FieldPrefix;
        }
        catch (MxException e)
        {
            // This failure path matches CreateNewColumn: retVal becomes false and a new
            // ErrorMessage is filled.
            retVal = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage, the
            // same pairing as in the other two methods.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns true unless an MxException was caught during construction or copying.
        return retVal;
    }

    /// <summary>
    /// Builds a blank address book from the defaults and field rules of a fresh
    /// Valraria.Data.AddressBook. It follows the same true/false and errMsg contract as
    /// CreateNewColumn: on an MxException it returns false with errMsg filled, and NewAddressBook
    /// may be partly filled.
    /// </summary>
    [WebMethod]
    public bool CreateNewAddressBook(out AddressBook NewAddressBook, out ErrorMessage errMsg)
    {
        // retVal is set to false only by the catch, so a full copy yields true.
        bool retVal = true;
        // Both out parameters start null, so errMsg stays null on success and NewAddressBook stays
        // null if the library constructor throws.
        NewAddressBook = null;
        errMsg = null;
        // Only MxException is turned into a false return; other exceptions leave the method.
        try
        {
            // The library address book only supplies defaults and field rules and is not kept
            // after the method ends.
            Valraria.Data.AddressBook newValrariaAddressBook = new Valraria.Data.AddressBook();
            // NewAddressBook is assigned before the copy, which is why a failure can return it
            // partly filled.
            NewAddressBook = new AddressBook();
            // Name
            NewAddressBook.Name.MustBeUserOrGroupKey = newValrariaAddressBook.Name.MustBeUserOrGroupKey;
            NewAddressBook.Name.MustBeUserKey = newValrariaAddressBook.Name.MustBeUserKey;
            NewAddressBook.Name.MaximumCharacters = newValrariaAddressBook.Name.MaximumCharacters;
            NewAddressBook.Name.MinimumCharacters = newValrariaAddressBook.Name.MinimumCharacters;
            NewAddressBook.Name.Value = newValrariaAddressBook.Name.Value;
            NewAddressBook.Name.Key = newValrariaAddressBook.Name.Key;
            NewAddressBook.Name.OptionListDefined = newValrariaAddressBook.Name.OptionListDefined;
            NewAddressBook.Name.OptionListExclusive = newValrariaAddressBook.Name.OptionListExclusive;
            NewAddressBook.Name.Mandatory = newValrariaAddressBook.Name.Mandatory;
            NewAddressBook.Name.OptionListId = newValrariaAddressBook.Name.OptionListId;
            NewAddressBook.Name.ResourceId = newValrariaAddressBook.Name.ResourceId;
            NewAddressBook.Name.Modifiable = newValrariaAddressBook.Name.Modifiable;
            NewAddressBook.Name.FieldLabel = newValrariaAddressBook.Name.FieldLabel;
            NewAddressBook.Name.FieldName = newValrariaAddressBook.Name.FieldName;
            NewAddressBook.Name.Tag = newValrariaAddressBook.Name.Tag;
            // Server
            NewAddressBook.Server.MustBeUserOrGroupKey = newValrariaAddressBook.Server.MustBeUserOrGroupKey;
            NewAddressBook.Server.MustBeUserKey = newValrariaAddressBook.Server.MustBeUserKey;
            NewAddressBook.Server.MaximumCharacters = newValrariaAddressBook.Server.MaximumCharacters;
            NewAddressBook.Server.MinimumCharacters = newValrariaAddressBook.Server.MinimumCharacters;
            NewAddressBook.Server.Value = newValrariaAddressBook.Server.Value;
            NewAddressBook.Server.Key = newValrariaAddressBook.Server.Key;
            NewAddressBook.Server.OptionListDefined = newValrariaAddressBook.Server.OptionListDefined;
            NewAddressBook.Server.OptionListExclusive = newValrariaAddressBook.Server.OptionListExclusive;
            NewAddressBook.Server.Mandatory = newValrariaAddressBook.Server.Mandatory;
            NewAddressBook.Server.OptionListId = newValrariaAddressBook.Server.OptionListId;
            NewAddressBook.Server.ResourceId = newValrariaAddressBook.Server.ResourceId;
            NewAddressBook.Server.Modifiable = newValrariaAddressBook.Server.Modifiable;
            NewAddressBook.Server.FieldLabel = newValrariaAddressBook.Server.FieldLabel;
            NewAddressBook.Server.FieldName = newValrariaAddressBook.Server.FieldName;
            NewAddressBook.Server.Tag = newValrariaAddressBook.Server.Tag;
            // Type
            NewAddressBook.Type.MustBeUserOrGroupKey = newValrariaAddressBook.Type.MustBeUserOrGroupKey;
            NewAddressBook.Type.MustBeUserKey = newValrariaAddressBook.Type.MustBeUserKey;
            NewAddressBook.Type.MaximumCharacters = newValrariaAddressBook.Type.MaximumCharacters;
            NewAddressBook.Type.MinimumCharacters = newValrariaAddressBook.Type.MinimumCharacters;
            NewAddressBook.Type.Value = newValrariaAddressBook.Type.Value;
            NewAddressBook.Type.Key = newValrariaAddressBook.Type.Key;
            NewAddressBook.Type.OptionListDefined = newValrariaAddressBook.Type.OptionListDefined;
            NewAddressBook.Type.OptionListExclusive = newValrariaAddressBook.Type.OptionListExclusive;
            NewAddressBook.Type.Mandatory = newValrariaAddressBook.Type.Mandatory;
            NewAddressBook.Type.OptionListId = newValrariaAddressBook.Type.OptionListId;
            NewAddressBook.Type.ResourceId = newValrariaAddressBook.Type.ResourceId;
            NewAddressBook.Type.Modifiable = newValrariaAddressBook.Type.Modifiable;
            NewAddressBook.Type.FieldLabel = newValrariaAddressBook.Type.FieldLabel;
            NewAddressBook.Type.FieldName = newValrariaAddressBook.Type.FieldName;
            NewAddressBook.Type.Tag = newValrariaAddressBook.Type.Tag;
            // Path
            NewAddressBook.Path.MustBeUserOrGroupKey = newValrariaAddressBook.Path.MustBeUserOrGroupKey;
            NewAddressBook.Path.MustBeUserKey = newValrariaAddressBook.Path.MustBeUserKey;
            NewAddressBook.Path.MaximumCharacters = newValrariaAddressBook.Path.MaximumCharacters;
            NewAddressBook.Path.MinimumCharacters = newValrariaAddressBook.Path.MinimumCharacters;
            NewAddressBook.Path.Value = newValrariaAddressBook.Path.Value;
            NewAddressBook.Path.Key = newValrariaAddressBook.Path.Key;
            NewAddressBook.Path.OptionListDefined = newValrariaAddressBook.Path.OptionListDefined;
            NewAddressBook.Path.OptionListExclusive = newValrariaAddressBook.Path.OptionListExclusive;
            NewAddressBook.Path.Mandatory = newValrariaAddressBook.Path.Mandatory;
            NewAddressBook.Path.OptionListId = newValrariaAddressBook.Path.OptionListId;
            NewAddressBook.Path.ResourceId = newValrariaAddressBook.Path.ResourceId;
            NewAddressBook.Path.Modifiable = newValrariaAddressBook.Path.Modifiable;
            NewAddressBook.Path.FieldLabel = newValrariaAddressBook.Path.FieldLabel;
            NewAddressBook.Path.FieldName = newValrariaAddressBook.Path.FieldName;
            NewAddressBook.Path.Tag = newValrariaAddressBook.Path.Tag;
            // AlternateDisplayName
            NewAddressBook.AlternateDisplayName.MustBeUserOrGroupKey = newValrariaAddressBook.AlternateDisplayName.MustBeUserOrGroupKey;
            NewAddressBook.AlternateDisplayName.MustBeUserKey = newValrariaAddressBook.AlternateDisplayName.MustBeUserKey;
            NewAddressBook.AlternateDisplayName.MaximumCharacters = newValrariaAddressBook.AlternateDisplayName.MaximumCharacters;
            NewAddressBook.AlternateDisplayName.MinimumCharacters = newValrariaAddressBook.AlternateDisplayName.MinimumCharacters;
            NewAddressBook.AlternateDisplayName.Value = newValrariaAddressBook.AlternateDisplayName.Value;
            NewAddressBook.AlternateDisplayName.Key = newValrariaAddressBook.AlternateDisplayName.Key;
            NewAddressBook.AlternateDisplayName.OptionListDefined = newValrariaAddressBook.AlternateDisplayName.OptionListDefined;
            NewAddressBook.AlternateDisplayName.OptionListExclusive = newValrariaAddressBook.AlternateDisplayName.OptionListExclusive;
            NewAddressBook.AlternateDisplayName.Mandatory = newValrariaAddressBook.AlternateDisplayName.Mandatory;
            NewAddressBook.AlternateDisplayName.OptionListId = newValrariaAddressBook.AlternateDisplayName.OptionListId;
            NewAddressBook.AlternateDisplayName.ResourceId = newValrariaAddressBook.AlternateDisplayName.ResourceId;
            NewAddressBook.AlternateDisplayName.Modifiable = newValrariaAddressBook.AlternateDisplayName.Modifiable;
            NewAddressBook.AlternateDisplayName.FieldLabel = newValrariaAddressBook.AlternateDisplayName.FieldLabel;
            NewAddressBook.AlternateDisplayName.FieldName = newValrariaAddressBook.AlternateDisplayName.FieldName;
            NewAddressBook.AlternateDisplayName.Tag = newValrariaAddressBook.AlternateDisplayName.Tag;
            // WindowsAuthentication
            NewAddressBook.WindowsAuthentication.Value = newValrariaAddressBook.WindowsAuthentication.Value;
            NewAddressBook.WindowsAuthentication.Key = newValrariaAddressBook.WindowsAuthentication.Key;
            NewAddressBook.WindowsAuthentication.OptionListDefined = newValrariaAddressBook.WindowsAuthentication.OptionListDefined;
            NewAddressBook.WindowsAuthentication.OptionListExclusive = newValrariaAddressBook.WindowsAuthentication.OptionListExclusive;
            NewAddressBook.WindowsAuthentication.Mandatory = newValrariaAddressBook.WindowsAuthentication.Mandatory;
            NewAddressBook.WindowsAuthentication.OptionListId = newValrariaAddressBook.WindowsAuthentication.OptionListId;
            NewAddressBook.WindowsAuthentication.ResourceId = newValrariaAddressBook.WindowsAuthentication.ResourceId;
            NewAddressBook.WindowsAuthentication.Modifiable = newValrariaAddressBook.WindowsAuthentication.Modifiable;
            NewAddressBook.WindowsAuthentication.FieldLabel = newValrariaAddressBook.WindowsAuthentication.FieldLabel;
            NewAddressBook.WindowsAuthentication.FieldName = newValrariaAddressBook.WindowsAuthentication.FieldName;
            NewAddressBook.WindowsAuthentication.Tag = newValrariaAddressBook.WindowsAuthentication.Tag;
            // DisplayName and RequiresWindowsAuthentication are plain members copied apart from
            // the AlternateDisplayName and WindowsAuthentication field objects. This code does not
            // tie them together, so each holds whatever the library member returned when read
            // here.
            NewAddressBook.DisplayName = newValrariaAddressBook.DisplayName;
            NewAddressBook.RequiresWindowsAuthentication = newValrariaAddressBook.RequiresWindowsAuthentication;
            // OwnerAddressBook and Key are copied last, as with the column. Key is the library
            // default, not one chosen by the service.
            NewAddressBook.OwnerAddressBook = newValrariaAddressBook.OwnerAddressBook;
            NewAddressBook.Key = newValrariaAddressBook.Key;
        }
        catch (MxException e)
        {
            // The failure path matches the other two methods: false is returned and errMsg is
            // filled.
            retVal = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The single return gives true unless an MxException reached the catch.
        return retVal;
    }
}
