/*
 * Three SOAP web methods each build a default-constructed Valraria.Data record and return a
 * member-by-member copy of it in the out parameter's type. No input is taken, so a client gets the
 * starting values of a new record along with per-field metadata such as length or value limits,
 * mandatory and modifiable flags, option-list ids, labels and tags. Each method follows the same
 * order: set the result to true and both out parameters to null, construct the source, construct
 * the target, copy, then return. Only Valraria.Data.MxException is caught; it sets the result to
 * false and fills an ErrorMessage, while any other exception leaves the method uncaught.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Flat copy of eight scalar members with no nested field objects, so the only places that can
    /// throw are the two constructors and the source getters.
    /// </summary>
    [WebMethod]
    public bool CreateNewSearchCatalogNativeRecord(
        out SearchCatalogNativeRecord NewSearchCatalogNativeRecord,
        out ErrorMessage errMsg)
    {
        // Starts true and only the catch block sets it to false, so the returned bool alone tells
        // the caller whether the copy finished.
        bool bResult = true;
        // Out parameters must be definitely assigned on every path, including the catch path;
        // nulling them here means a throw inside the source constructor returns null for the
        // record and a filled errMsg.
        NewSearchCatalogNativeRecord = null;
        // Stays null on success, so callers can test either the bool or errMsg for null.
        errMsg = null;

        try
        {
            // Built with the parameterless constructor, so every copied value is whatever that
            // constructor sets; the method takes no inputs that could change it.
            Valraria.Data.SearchCatalogNativeRecord src = new Valraria.Data.SearchCatalogNativeRecord();

            // Created before any copying, so an MxException thrown by a source getter below leaves
            // the caller with a partly filled record alongside a false result; the bool must be
            // checked before the record is used.
            NewSearchCatalogNativeRecord = new SearchCatalogNativeRecord();

			// Plain assignments in source member order; adding a member to either type needs a
			// matching line here, because nothing copies members automatically.
			NewSearchCatalogNativeRecord.CatalogId = src.CatalogId;
			NewSearchCatalogNativeRecord.TypeId = src.TypeId;
			NewSearchCatalogNativeRecord.CodeId = src.CodeId;
			NewSearchCatalogNativeRecord.StyleId = src.StyleId;
			NewSearchCatalogNativeRecord.Type = src.Type;
			NewSearchCatalogNativeRecord.NotFlag = src.NotFlag;
			NewSearchCatalogNativeRecord.StartValue = src.StartValue;
			NewSearchCatalogNativeRecord.EndValue = src.EndValue;
        }
        catch (Valraria.Data.MxException mxE)
        {
            // Reached only for MxException; the partly built record is not reset, so it still
            // reaches the caller.
            bResult = false;

            // A fresh ErrorMessage per failure, carrying the exception's detail and message text
            // separately so the client can show the short message and keep the detail.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        // True unless the catch ran; for example, a clean copy returns true with errMsg null.
        return bResult;
    }

    /// <summary>
    /// Same flow as the search-record method, but the target's members are groups that are
    /// dereferenced at once, so the Territory constructor must create every nested group. A null
    /// group raises NullReferenceException, which is not an MxException and escapes the catch.
    /// Field groups come in three shapes: text, date and the bare CatchAll.
    /// </summary>
    [WebMethod]
    public bool CreateNewTerritory(
        out Territory NewTerritory,
        out ErrorMessage errMsg)
    {
        // Default of true, changed only by the catch block below.
        bool bResult = true;
        // Assigned before the try so the out parameter is defined even when the source constructor
        // throws.
        NewTerritory = null;
        errMsg = null;

        try
        {
            // Default source whose field groups supply the values and metadata copied below.
            Valraria.Data.Territory src = new Valraria.Data.Territory();

            // Must exist before the nested assignments below, which write into its groups rather
            // than replacing them.
            NewTerritory = new Territory();

			// Text-field shape, fifteen assignments: the user or group key flags and character
			// limits first, then the common set of Value, Key, option-list flags and id,
			// Mandatory, ResourceId, Modifiable, label, name and Tag; AccountManager,
			// AlternateSortValue, Creator and ModifiedBy repeat it.
			NewTerritory.Name.MustBeUserOrGroupKey = src.Name.MustBeUserOrGroupKey;
			NewTerritory.Name.MustBeUserKey = src.Name.MustBeUserKey;
			NewTerritory.Name.MaximumCharacters = src.Name.MaximumCharacters;
			NewTerritory.Name.MinimumCharacters = src.Name.MinimumCharacters;
			NewTerritory.Name.Value = src.Name.Value;
			NewTerritory.Name.Key = src.Name.Key;
			NewTerritory.Name.OptionListDefined = src.Name.OptionListDefined;
			NewTerritory.Name.OptionListExclusive = src.Name.OptionListExclusive;
			NewTerritory.Name.Mandatory = src.Name.Mandatory;
			NewTerritory.Name.OptionListId = src.Name.OptionListId;
			NewTerritory.Name.ResourceId = src.Name.ResourceId;
			NewTerritory.Name.Modifiable = src.Name.Modifiable;
			NewTerritory.Name.FieldLabel = src.Name.FieldLabel;
			NewTerritory.Name.FieldName = src.Name.FieldName;
			NewTerritory.Name.Tag = src.Name.Tag;
			// Same text-field shape as Name, copied group by group so each target group keeps its
			// own object and receives only the listed members.
			NewTerritory.AccountManager.MustBeUserOrGroupKey = src.AccountManager.MustBeUserOrGroupKey;
			NewTerritory.AccountManager.MustBeUserKey = src.AccountManager.MustBeUserKey;
			NewTerritory.AccountManager.MaximumCharacters = src.AccountManager.MaximumCharacters;
			NewTerritory.AccountManager.MinimumCharacters = src.AccountManager.MinimumCharacters;
			NewTerritory.AccountManager.Value = src.AccountManager.Value;
			NewTerritory.AccountManager.Key = src.AccountManager.Key;
			NewTerritory.AccountManager.OptionListDefined = src.AccountManager.OptionListDefined;
			NewTerritory.AccountManager.OptionListExclusive = src.AccountManager.OptionListExclusive;
			NewTerritory.AccountManager.Mandatory = src.AccountManager.Mandatory;
			NewTerritory.AccountManager.OptionListId = src.AccountManager.OptionListId;
			NewTerritory.AccountManager.ResourceId = src.AccountManager.ResourceId;
			NewTerritory.AccountManager.Modifiable = src.AccountManager.Modifiable;
			NewTerritory.AccountManager.FieldLabel = src.AccountManager.FieldLabel;
			NewTerritory.AccountManager.FieldName = src.AccountManager.FieldName;
			NewTerritory.AccountManager.Tag = src.AccountManager.Tag;
			NewTerritory.AlternateSortValue.MustBeUserOrGroupKey = src.AlternateSortValue.MustBeUserOrGroupKey;
			NewTerritory.AlternateSortValue.MustBeUserKey = src.AlternateSortValue.MustBeUserKey;
			NewTerritory.AlternateSortValue.MaximumCharacters = src.AlternateSortValue.MaximumCharacters;
			NewTerritory.AlternateSortValue.MinimumCharacters = src.AlternateSortValue.MinimumCharacters;
			NewTerritory.AlternateSortValue.Value = src.AlternateSortValue.Value;
			NewTerritory.AlternateSortValue.Key = src.AlternateSortValue.Key;
			NewTerritory.AlternateSortValue.OptionListDefined = src.AlternateSortValue.OptionListDefined;
			NewTerritory.AlternateSortValue.OptionListExclusive = src.AlternateSortValue.OptionListExclusive;
			NewTerritory.AlternateSortValue.Mandatory = src.AlternateSortValue.Mandatory;
			NewTerritory.AlternateSortValue.OptionListId = src.AlternateSortValue.OptionListId;
			NewTerritory.AlternateSortValue.ResourceId = src.AlternateSortValue.ResourceId;
			NewTerritory.AlternateSortValue.Modifiable = src.AlternateSortValue.Modifiable;
			NewTerritory.AlternateSortValue.FieldLabel = src.AlternateSortValue.FieldLabel;
			NewTerritory.AlternateSortValue.FieldName = src.AlternateSortValue.FieldName;
			NewTerritory.AlternateSortValue.Tag = src.AlternateSortValue.Tag;
			NewTerritory.Creator.MustBeUserOrGroupKey = src.Creator.MustBeUserOrGroupKey;
			NewTerritory.Creator.MustBeUserKey = src.Creator.MustBeUserKey;
			NewTerritory.Creator.MaximumCharacters = src.Creator.MaximumCharacters;
			NewTerritory.Creator.MinimumCharacters = src.Creator.MinimumCharacters;
			NewTerritory.Creator.Value = src.Creator.Value;
			NewTerritory.Creator.Key = src.Creator.Key;
			NewTerritory.Creator.OptionListDefined = src.Creator.OptionListDefined;
			NewTerritory.Creator.OptionListExclusive = src.Creator.OptionListExclusive;
			NewTerritory.Creator.Mandatory = src.Creator.Mandatory;
			NewTerritory.Creator.OptionListId = src.Creator.OptionListId;
			NewTerritory.Creator.ResourceId = src.Creator.ResourceId;
			NewTerritory.Creator.Modifiable = src.Creator.Modifiable;
			NewTerritory.Creator.FieldLabel = src.Creator.FieldLabel;
			NewTerritory.Creator.FieldName = src.Creator.FieldName;
			NewTerritory.Creator.Tag = src.Creator.Tag;
			// Date-field shape: NullPossible and the separate time, date and combined values come
			// from the source, the three patterns come from a shared type, and the common set
			// follows.
			NewTerritory.CreationDate.NullPossible = src.CreationDate.NullPossible;
			NewTerritory.CreationDate.TimeValue = src.CreationDate.TimeValue;
			NewTerritory.CreationDate.DateValue = src.CreationDate.DateValue;
			NewTerritory.CreationDate.Value = src.CreationDate.Value;
			// The patterns are read through the Valraria.Data.MxDateTime type, not through src, so
			// every date group in every method here receives the same three values; changing them
			// means changing that type.
			NewTerritory.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewTerritory.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewTerritory.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewTerritory.CreationDate.Key = src.CreationDate.Key;
			NewTerritory.CreationDate.OptionListDefined = src.CreationDate.OptionListDefined;
			NewTerritory.CreationDate.OptionListExclusive = src.CreationDate.OptionListExclusive;
			NewTerritory.CreationDate.Mandatory = src.CreationDate.Mandatory;
			NewTerritory.CreationDate.OptionListId = src.CreationDate.OptionListId;
			NewTerritory.CreationDate.ResourceId = src.CreationDate.ResourceId;
			NewTerritory.CreationDate.Modifiable = src.CreationDate.Modifiable;
			NewTerritory.CreationDate.FieldLabel = src.CreationDate.FieldLabel;
			NewTerritory.CreationDate.FieldName = src.CreationDate.FieldName;
			NewTerritory.CreationDate.Tag = src.CreationDate.Tag;
			// Text-field shape again, identical in member list to Creator.
			NewTerritory.ModifiedBy.MustBeUserOrGroupKey = src.ModifiedBy.MustBeUserOrGroupKey;
			NewTerritory.ModifiedBy.MustBeUserKey = src.ModifiedBy.MustBeUserKey;
			NewTerritory.ModifiedBy.MaximumCharacters = src.ModifiedBy.MaximumCharacters;
			NewTerritory.ModifiedBy.MinimumCharacters = src.ModifiedBy.MinimumCharacters;
			NewTerritory.ModifiedBy.Value = src.ModifiedBy.Value;
			NewTerritory.ModifiedBy.Key = src.ModifiedBy.Key;
			NewTerritory.ModifiedBy.OptionListDefined = src.ModifiedBy.OptionListDefined;
			NewTerritory.ModifiedBy.OptionListExclusive = src.ModifiedBy.OptionListExclusive;
			NewTerritory.ModifiedBy.Mandatory = src.ModifiedBy.Mandatory;
			NewTerritory.ModifiedBy.OptionListId = src.ModifiedBy.OptionListId;
			NewTerritory.ModifiedBy.ResourceId = src.ModifiedBy.ResourceId;
			NewTerritory.ModifiedBy.Modifiable = src.ModifiedBy.Modifiable;
			NewTerritory.ModifiedBy.FieldLabel = src.ModifiedBy.FieldLabel;
			NewTerritory.ModifiedBy.FieldName = src.ModifiedBy.FieldName;
			NewTerritory.ModifiedBy.Tag = src.ModifiedBy.Tag;
			// Date-field shape with the same pattern handling as CreationDate.
			NewTerritory.LastModifyDate.NullPossible = src.LastModifyDate.NullPossible;
			NewTerritory.LastModifyDate.TimeValue = src.LastModifyDate.TimeValue;
			NewTerritory.LastModifyDate.DateValue = src.LastModifyDate.DateValue;
			NewTerritory.LastModifyDate.Value = src.LastModifyDate.Value;
			// Pattern values come from the shared MxDateTime type, matching the other date groups.
			NewTerritory.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewTerritory.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewTerritory.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewTerritory.LastModifyDate.Key = src.LastModifyDate.Key;
			NewTerritory.LastModifyDate.OptionListDefined = src.LastModifyDate.OptionListDefined;
			NewTerritory.LastModifyDate.OptionListExclusive = src.LastModifyDate.OptionListExclusive;
			NewTerritory.LastModifyDate.Mandatory = src.LastModifyDate.Mandatory;
			NewTerritory.LastModifyDate.OptionListId = src.LastModifyDate.OptionListId;
			NewTerritory.LastModifyDate.ResourceId = src.LastModifyDate.ResourceId;
			NewTerritory.LastModifyDate.Modifiable = src.LastModifyDate.Modifiable;
			NewTerritory.LastModifyDate.FieldLabel = src.LastModifyDate.FieldLabel;
			NewTerritory.LastModifyDate.FieldName = src.LastModifyDate.FieldName;
			NewTerritory.LastModifyDate.Tag = src.LastModifyDate.Tag;
			// Third date group, copied in the same order as the other two.
			NewTerritory.LastApplyDate.NullPossible = src.LastApplyDate.NullPossible;
			NewTerritory.LastApplyDate.TimeValue = src.LastApplyDate.TimeValue;
			NewTerritory.LastApplyDate.DateValue = src.LastApplyDate.DateValue;
			NewTerritory.LastApplyDate.Value = src.LastApplyDate.Value;
			// Same shared patterns as the other date groups.
			NewTerritory.LastApplyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewTerritory.LastApplyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewTerritory.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewTerritory.LastApplyDate.Key = src.LastApplyDate.Key;
			NewTerritory.LastApplyDate.OptionListDefined = src.LastApplyDate.OptionListDefined;
			NewTerritory.LastApplyDate.OptionListExclusive = src.LastApplyDate.OptionListExclusive;
			NewTerritory.LastApplyDate.Mandatory = src.LastApplyDate.Mandatory;
			NewTerritory.LastApplyDate.OptionListId = src.LastApplyDate.OptionListId;
			NewTerritory.LastApplyDate.ResourceId = src.LastApplyDate.ResourceId;
			NewTerritory.LastApplyDate.Modifiable = src.LastApplyDate.Modifiable;
			NewTerritory.LastApplyDate.FieldLabel = src.LastApplyDate.FieldLabel;
			NewTerritory.LastApplyDate.FieldName = src.LastApplyDate.FieldName;
			NewTerritory.LastApplyDate.Tag = src.LastApplyDate.Tag;
			// CatchAll receives only the common members; no character limits, key flags or
			// patterns are copied for it.
			NewTerritory.CatchAll.Value = src.CatchAll.Value;
			NewTerritory.CatchAll.Key = src.CatchAll.Key;
			NewTerritory.CatchAll.OptionListDefined = src.CatchAll.OptionListDefined;
			NewTerritory.CatchAll.OptionListExclusive = src.CatchAll.OptionListExclusive;
			NewTerritory.CatchAll.Mandatory = src.CatchAll.Mandatory;
			NewTerritory.CatchAll.OptionListId = src.CatchAll.OptionListId;
			NewTerritory.CatchAll.ResourceId = src.CatchAll.ResourceId;
			NewTerritory.CatchAll.Modifiable = src.CatchAll.Modifiable;
			NewTerritory.CatchAll.FieldLabel = src.CatchAll.FieldLabel;
			NewTerritory.CatchAll.FieldName = src.CatchAll.FieldName;
			NewTerritory.CatchAll.Tag = src.CatchAll.Tag;
			// Record-level members outside any field group, copied last.
			NewTerritory.OwnerAddressBook = src.OwnerAddressBook;
			NewTerritory.Key = src.Key;
        }
        catch (Valraria.Data.MxException mxE)
        {
            // Same failure mapping as the other methods; NewTerritory keeps whatever groups were
            // already copied.
            bResult = false;

            // Detail and Message come from ErrorDetail and ErrorMessage of the caught exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        // False only when an MxException was caught.
        return bResult;
    }

	/// <summary>
	/// Same flow again, mixing text, numeric and date groups and ending with record-level members,
	/// one of which comes from a shared type rather than from src. As with Territory, the
	/// ColumnSetup constructor must create every nested group before the copy.
	/// </summary>
	[WebMethod]
    public bool CreateNewColumnSetup(
            out ColumnSetup NewColumnSetup,
            out ErrorMessage errMsg)
    {
        // Default success, cleared only in the catch block.
        bool bResult = true;
        // Both out parameters get a defined value before anything can throw.
        NewColumnSetup = null;
        errMsg = null;

        try
        {
            // Default source record; its groups supply every per-instance value copied below.
            Valraria.Data.ColumnSetup src = new Valraria.Data.ColumnSetup();

            // Target whose nested groups are filled in place.
            NewColumnSetup = new ColumnSetup();

			// Text-field shape, the same fifteen members as in the Territory copy.
			NewColumnSetup.Name.MustBeUserOrGroupKey = src.Name.MustBeUserOrGroupKey;
			NewColumnSetup.Name.MustBeUserKey = src.Name.MustBeUserKey;
			NewColumnSetup.Name.MaximumCharacters = src.Name.MaximumCharacters;
			NewColumnSetup.Name.MinimumCharacters = src.Name.MinimumCharacters;
			NewColumnSetup.Name.Value = src.Name.Value;
			NewColumnSetup.Name.Key = src.Name.Key;
			NewColumnSetup.Name.OptionListDefined = src.Name.OptionListDefined;
			NewColumnSetup.Name.OptionListExclusive = src.Name.OptionListExclusive;
			NewColumnSetup.Name.Mandatory = src.Name.Mandatory;
			NewColumnSetup.Name.OptionListId = src.Name.OptionListId;
			NewColumnSetup.Name.ResourceId = src.Name.ResourceId;
			NewColumnSetup.Name.Modifiable = src.Name.Modifiable;
			NewColumnSetup.Name.FieldLabel = src.Name.FieldLabel;
			NewColumnSetup.Name.FieldName = src.Name.FieldName;
			NewColumnSetup.Name.Tag = src.Name.Tag;
			// Numeric-field shape: Value with MaximumValue and MinimumValue limits in place of
			// character limits, then the common set.
			NewColumnSetup.ObjectType.Value = src.ObjectType.Value;
			NewColumnSetup.ObjectType.MaximumValue = src.ObjectType.MaximumValue;
			NewColumnSetup.ObjectType.MinimumValue = src.ObjectType.MinimumValue;
			NewColumnSetup.ObjectType.Key = src.ObjectType.Key;
			NewColumnSetup.ObjectType.OptionListDefined = src.ObjectType.OptionListDefined;
			NewColumnSetup.ObjectType.OptionListExclusive = src.ObjectType.OptionListExclusive;
			NewColumnSetup.ObjectType.Mandatory = src.ObjectType.Mandatory;
			NewColumnSetup.ObjectType.OptionListId = src.ObjectType.OptionListId;
			NewColumnSetup.ObjectType.ResourceId = src.ObjectType.ResourceId;
			NewColumnSetup.ObjectType.Modifiable = src.ObjectType.Modifiable;
			NewColumnSetup.ObjectType.FieldLabel = src.ObjectType.FieldLabel;
			NewColumnSetup.ObjectType.FieldName = src.ObjectType.FieldName;
			NewColumnSetup.ObjectType.Tag = src.ObjectType.Tag;
			// Date-field shape; the patterns again come from the shared MxDateTime type.
			NewColumnSetup.LastModifyDate.NullPossible = src.LastModifyDate.NullPossible;
			NewColumnSetup.LastModifyDate.TimeValue = src.LastModifyDate.TimeValue;
			NewColumnSetup.LastModifyDate.DateValue = src.LastModifyDate.DateValue;
			NewColumnSetup.LastModifyDate.Value = src.LastModifyDate.Value;
			// Shared pattern values, the same ones every other date group in this class receives.
			NewColumnSetup.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewColumnSetup.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewColumnSetup.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewColumnSetup.LastModifyDate.Key = src.LastModifyDate.Key;
			NewColumnSetup.LastModifyDate.OptionListDefined = src.LastModifyDate.OptionListDefined;
			NewColumnSetup.LastModifyDate.OptionListExclusive = src.LastModifyDate.OptionListExclusive;
			NewColumnSetup.LastModifyDate.Mandatory = src.LastModifyDate.Mandatory;
			NewColumnSetup.LastModifyDate.OptionListId = src.LastModifyDate.OptionListId;
			NewColumnSetup.LastModifyDate.ResourceId = src.LastModifyDate.ResourceId;
			NewColumnSetup.LastModifyDate.Modifiable = src.LastModifyDate.Modifiable;
			NewColumnSetup.LastModifyDate.FieldLabel = src.LastModifyDate.FieldLabel;
			NewColumnSetup.LastModifyDate.FieldName = src.LastModifyDate.FieldName;
			NewColumnSetup.LastModifyDate.Tag = src.LastModifyDate.Tag;
			// Text-field shape for Owner.
			NewColumnSetup.Owner.MustBeUserOrGroupKey = src.Owner.MustBeUserOrGroupKey;
			NewColumnSetup.Owner.MustBeUserKey = src.Owner.MustBeUserKey;
			NewColumnSetup.Owner.MaximumCharacters = src.Owner.MaximumCharacters;
			NewColumnSetup.Owner.MinimumCharacters = src.Owner.MinimumCharacters;
			NewColumnSetup.Owner.Value = src.Owner.Value;
			NewColumnSetup.Owner.Key = src.Owner.Key;
			NewColumnSetup.Owner.OptionListDefined = src.Owner.OptionListDefined;
			NewColumnSetup.Owner.OptionListExclusive = src.Owner.OptionListExclusive;
			NewColumnSetup.Owner.Mandatory = src.Owner.Mandatory;
			NewColumnSetup.Owner.OptionListId = src.Owner.OptionListId;
			NewColumnSetup.Owner.ResourceId = src.Owner.ResourceId;
			NewColumnSetup.Owner.Modifiable = src.Owner.Modifiable;
			NewColumnSetup.Owner.FieldLabel = src.Owner.FieldLabel;
			NewColumnSetup.Owner.FieldName = src.Owner.FieldName;
			NewColumnSetup.Owner.Tag = src.Owner.Tag;
			// Text-field shape for ReadAccess, identical in member list to Owner.
			NewColumnSetup.ReadAccess.MustBeUserOrGroupKey = src.ReadAccess.MustBeUserOrGroupKey;
			NewColumnSetup.ReadAccess.MustBeUserKey = src.ReadAccess.MustBeUserKey;
			NewColumnSetup.ReadAccess.MaximumCharacters = src.ReadAccess.MaximumCharacters;
			NewColumnSetup.ReadAccess.MinimumCharacters = src.ReadAccess.MinimumCharacters;
			NewColumnSetup.ReadAccess.Value = src.ReadAccess.Value;
			NewColumnSetup.ReadAccess.Key = src.ReadAccess.Key;
			NewColumnSetup.ReadAccess.OptionListDefined = src.ReadAccess.OptionListDefined;
			NewColumnSetup.ReadAccess.OptionListExclusive = src.ReadAccess.OptionListExclusive;
			NewColumnSetup.ReadAccess.Mandatory = src.ReadAccess.Mandatory;
			NewColumnSetup.ReadAccess.OptionListId = src.ReadAccess.OptionListId;
			NewColumnSetup.ReadAccess.ResourceId = src.ReadAccess.ResourceId;
			NewColumnSetup.ReadAccess.Modifiable = src.ReadAccess.Modifiable;
			NewColumnSetup.ReadAccess.FieldLabel = src.ReadAccess.FieldLabel;
			NewColumnSetup.ReadAccess.FieldName = src.ReadAccess.FieldName;
			NewColumnSetup.ReadAccess.Tag = src.ReadAccess.Tag;
			// Numeric-field shape, same members as ObjectType.
			NewColumnSetup.ColumnSetupId.Value = src.ColumnSetupId.Value;
			NewColumnSetup.ColumnSetupId.MaximumValue = src.ColumnSetupId.MaximumValue;
			NewColumnSetup.ColumnSetupId.MinimumValue = src.ColumnSetupId.MinimumValue;
			NewColumnSetup.ColumnSetupId.Key = src.ColumnSetupId.Key;
			NewColumnSetup.ColumnSetupId.OptionListDefined = src.ColumnSetupId.OptionListDefined;
			NewColumnSetup.ColumnSetupId.OptionListExclusive = src.ColumnSetupId.OptionListExclusive;
			NewColumnSetup.ColumnSetupId.Mandatory = src.ColumnSetupId.Mandatory;
			NewColumnSetup.ColumnSetupId.OptionListId = src.ColumnSetupId.OptionListId;
			NewColumnSetup.ColumnSetupId.ResourceId = src.ColumnSetupId.ResourceId;
			NewColumnSetup.ColumnSetupId.Modifiable = src.ColumnSetupId.Modifiable;
			NewColumnSetup.ColumnSetupId.FieldLabel = src.ColumnSetupId.FieldLabel;
			NewColumnSetup.ColumnSetupId.FieldName = src.ColumnSetupId.FieldName;
			NewColumnSetup.ColumnSetupId.Tag = src.ColumnSetupId.Tag;
			// Record-level value copied from the instance.
			NewColumnSetup.DisplayValue = src.DisplayValue;
			// Read through the Valraria.Data.ColumnSetup type, not src, so every call returns the
			// same value regardless of the source instance.
			NewColumnSetup.QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
			// Record-level members copied last, as in the Territory method.
			NewColumnSetup.OwnerAddressBook = src.OwnerAddressBook;
			NewColumnSetup.Key = src.Key;
        }
        catch (Valraria.Data.MxException mxE)
        {
            // Failure path; the partly filled NewColumnSetup is returned as is.
            bResult = false;

            // Same exception-to-message mapping as the other two methods.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }

        // Success unless an MxException was caught; other exceptions never reach this line.
        return bResult;
    }
}
