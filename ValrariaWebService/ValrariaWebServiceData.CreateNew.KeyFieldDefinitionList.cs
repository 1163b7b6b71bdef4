/*
 * Each web method builds a default object from the Valraria.Data library and copies its values,
 * property by property, into a service-side object of the same short name, which goes back to the
 * caller through an out parameter. The four methods share no state and take no input, so they can
 * be called in any order. Each returns true on success. When the library raises an MxException,
 * the method returns false and fills an ErrorMessage with the exception's message and detail. Only
 * MxException is caught, so any other exception leaves the method instead of becoming a false
 * result.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region - COMPONENT LIBRARY SERVICE WEB METHODS-
    // - COMPONENT LIBRARY SERVICE WEB METHODS-

    #region - KEY FIELD DEFINITION LIST METHODS -

    #region - CreateNewKeyFieldDefinitionList -
    /// <summary>
    /// Creates a new KeyFieldDefinitionList object and returns it to the caller.
	/// The created object represents the same object as that accessible from the Component Library.
    /// </summary>
    /// <param name="NewKeyFieldDefinitionList">The new KeyFieldDefinitionList object</param>
    /// <param name="errMsg">Exception information on an error</param>
    /// <returns>True if successful, false if not. On failure errMsg holds the error info.</returns>
	[WebMethod]
    public bool CreateNewKeyFieldDefinitionList(out KeyFieldDefinitionList NewKeyFieldDefinitionList, out ErrorMessage errMsg)
    {
        // Starts as success. Only the catch block below sets it to false, so a run that finishes
        // without an MxException reports true.
        bool returnValue = true;
        // C# requires both out parameters to be set on every path. Setting them to null first
        // means that if the library constructor below throws, the caller gets a null object beside
        // the filled error.
        NewKeyFieldDefinitionList = null;
        errMsg = null;
        
        // The try covers both the library construction and every copy below it. An MxException
        // raised at any of these steps is turned into a false result rather than a fault sent to
        // the caller.
        try
        {
            // This library instance is the only source of values. The method takes no input, so
            // every call yields whatever defaults this constructor produces.
            Valraria.Data.KeyFieldDefinitionList mxObject = new Valraria.Data.KeyFieldDefinitionList();
            // The out parameter is assigned before the copying starts. If an MxException is thrown
            // partway through the copies, the caller receives false together with a partly filled
            // object rather than null.
            NewKeyFieldDefinitionList = new KeyFieldDefinitionList();
            
            #region - Instance Field Values -
            // Owner is the first of four text-style groups (Owner, Name, Creator, RequestedBy).
            // Each takes the same fifteen properties in the same order. Both sides must expose the
            // sub-object, because each line reads through one and writes through the other.
            NewKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = mxObject.Owner.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Owner.MustBeUserKey = mxObject.Owner.MustBeUserKey;
            NewKeyFieldDefinitionList.Owner.MaximumCharacters = mxObject.Owner.MaximumCharacters;
            NewKeyFieldDefinitionList.Owner.MinimumCharacters = mxObject.Owner.MinimumCharacters;
            NewKeyFieldDefinitionList.Owner.Value = mxObject.Owner.Value;
            NewKeyFieldDefinitionList.Owner.Key = mxObject.Owner.Key;
            NewKeyFieldDefinitionList.Owner.OptionListDefined = mxObject.Owner.OptionListDefined;
            NewKeyFieldDefinitionList.Owner.OptionListExclusive = mxObject.Owner.OptionListExclusive;
            NewKeyFieldDefinitionList.Owner.Mandatory = mxObject.Owner.Mandatory;
            NewKeyFieldDefinitionList.Owner.OptionListId = mxObject.Owner.OptionListId;
            NewKeyFieldDefinitionList.Owner.ResourceId = mxObject.Owner.ResourceId;
            NewKeyFieldDefinitionList.Owner.Modifiable = mxObject.Owner.Modifiable;
            NewKeyFieldDefinitionList.Owner.FieldLabel = mxObject.Owner.FieldLabel;
            NewKeyFieldDefinitionList.Owner.FieldName = mxObject.Owner.FieldName;
            NewKeyFieldDefinitionList.Owner.Tag = mxObject.Owner.Tag;
            // Name takes the same fifteen properties as Owner, read from the library instance's
            // Name sub-object.
            NewKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = mxObject.Name.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Name.MustBeUserKey = mxObject.Name.MustBeUserKey;
            NewKeyFieldDefinitionList.Name.MaximumCharacters = mxObject.Name.MaximumCharacters;
            NewKeyFieldDefinitionList.Name.MinimumCharacters = mxObject.Name.MinimumCharacters;
            NewKeyFieldDefinitionList.Name.Value = mxObject.Name.Value;
            NewKeyFieldDefinitionList.Name.Key = mxObject.Name.Key;
            NewKeyFieldDefinitionList.Name.OptionListDefined = mxObject.Name.OptionListDefined;
            NewKeyFieldDefinitionList.Name.OptionListExclusive = mxObject.Name.OptionListExclusive;
            NewKeyFieldDefinitionList.Name.Mandatory = mxObject.Name.Mandatory;
            NewKeyFieldDefinitionList.Name.OptionListId = mxObject.Name.OptionListId;
            NewKeyFieldDefinitionList.Name.ResourceId = mxObject.Name.ResourceId;
            NewKeyFieldDefinitionList.Name.Modifiable = mxObject.Name.Modifiable;
            NewKeyFieldDefinitionList.Name.FieldLabel = mxObject.Name.FieldLabel;
            NewKeyFieldDefinitionList.Name.FieldName = mxObject.Name.FieldName;
            NewKeyFieldDefinitionList.Name.Tag = mxObject.Name.Tag;
            // Creator repeats the same fifteen-property pattern. Adding a property to one group
            // means adding it to each group here and in CreateNewFavoriteList as well.
            NewKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = mxObject.Creator.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.Creator.MustBeUserKey = mxObject.Creator.MustBeUserKey;
            NewKeyFieldDefinitionList.Creator.MaximumCharacters = mxObject.Creator.MaximumCharacters;
            NewKeyFieldDefinitionList.Creator.MinimumCharacters = mxObject.Creator.MinimumCharacters;
            NewKeyFieldDefinitionList.Creator.Value = mxObject.Creator.Value;
            NewKeyFieldDefinitionList.Creator.Key = mxObject.Creator.Key;
            NewKeyFieldDefinitionList.Creator.OptionListDefined = mxObject.Creator.OptionListDefined;
            NewKeyFieldDefinitionList.Creator.OptionListExclusive = mxObject.Creator.OptionListExclusive;
            NewKeyFieldDefinitionList.Creator.Mandatory = mxObject.Creator.Mandatory;
            NewKeyFieldDefinitionList.Creator.OptionListId = mxObject.Creator.OptionListId;
            NewKeyFieldDefinitionList.Creator.ResourceId = mxObject.Creator.ResourceId;
            NewKeyFieldDefinitionList.Creator.Modifiable = mxObject.Creator.Modifiable;
            NewKeyFieldDefinitionList.Creator.FieldLabel = mxObject.Creator.FieldLabel;
            NewKeyFieldDefinitionList.Creator.FieldName = mxObject.Creator.FieldName;
            NewKeyFieldDefinitionList.Creator.Tag = mxObject.Creator.Tag;
            // RequestedBy is the last text-style group, and it appears only in this method.
            // CreateNewFavoriteList has ReadAccess and AssociatedColumnSetup instead.
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = mxObject.RequestedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.RequestedBy.MustBeUserKey = mxObject.RequestedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.RequestedBy.MaximumCharacters = mxObject.RequestedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.MinimumCharacters = mxObject.RequestedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.RequestedBy.Value = mxObject.RequestedBy.Value;
            NewKeyFieldDefinitionList.RequestedBy.Key = mxObject.RequestedBy.Key;
            NewKeyFieldDefinitionList.RequestedBy.OptionListDefined = mxObject.RequestedBy.OptionListDefined;
            NewKeyFieldDefinitionList.RequestedBy.OptionListExclusive = mxObject.RequestedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.RequestedBy.Mandatory = mxObject.RequestedBy.Mandatory;
            NewKeyFieldDefinitionList.RequestedBy.OptionListId = mxObject.RequestedBy.OptionListId;
            NewKeyFieldDefinitionList.RequestedBy.ResourceId = mxObject.RequestedBy.ResourceId;
            NewKeyFieldDefinitionList.RequestedBy.Modifiable = mxObject.RequestedBy.Modifiable;
            NewKeyFieldDefinitionList.RequestedBy.FieldLabel = mxObject.RequestedBy.FieldLabel;
            NewKeyFieldDefinitionList.RequestedBy.FieldName = mxObject.RequestedBy.FieldName;
            NewKeyFieldDefinitionList.RequestedBy.Tag = mxObject.RequestedBy.Tag;
            // Date groups take a different set: NullPossible, TimeValue, DateValue and the three
            // patterns in place of the user-key flags and character limits. They then share the
            // trailing Key through Tag properties with the text groups.
            NewKeyFieldDefinitionList.CreationDate.NullPossible = mxObject.CreationDate.NullPossible;
            NewKeyFieldDefinitionList.CreationDate.TimeValue = mxObject.CreationDate.TimeValue;
            NewKeyFieldDefinitionList.CreationDate.DateValue = mxObject.CreationDate.DateValue;
            NewKeyFieldDefinitionList.CreationDate.Value = mxObject.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // the instance's CreationDate. Every date group therefore gets identical pattern
            // strings whatever the instance holds.
            NewKeyFieldDefinitionList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewKeyFieldDefinitionList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.CreationDate.Key = mxObject.CreationDate.Key;
            NewKeyFieldDefinitionList.CreationDate.OptionListDefined = mxObject.CreationDate.OptionListDefined;
            NewKeyFieldDefinitionList.CreationDate.OptionListExclusive = mxObject.CreationDate.OptionListExclusive;
            NewKeyFieldDefinitionList.CreationDate.Mandatory = mxObject.CreationDate.Mandatory;
            NewKeyFieldDefinitionList.CreationDate.OptionListId = mxObject.CreationDate.OptionListId;
            NewKeyFieldDefinitionList.CreationDate.ResourceId = mxObject.CreationDate.ResourceId;
            NewKeyFieldDefinitionList.CreationDate.Modifiable = mxObject.CreationDate.Modifiable;
            NewKeyFieldDefinitionList.CreationDate.FieldLabel = mxObject.CreationDate.FieldLabel;
            NewKeyFieldDefinitionList.CreationDate.FieldName = mxObject.CreationDate.FieldName;
            NewKeyFieldDefinitionList.CreationDate.Tag = mxObject.CreationDate.Tag;
            // LastModifiedDate mirrors CreationDate line for line, seventeen properties, including
            // the static patterns.
            NewKeyFieldDefinitionList.LastModifiedDate.NullPossible = mxObject.LastModifiedDate.NullPossible;
            NewKeyFieldDefinitionList.LastModifiedDate.TimeValue = mxObject.LastModifiedDate.TimeValue;
            NewKeyFieldDefinitionList.LastModifiedDate.DateValue = mxObject.LastModifiedDate.DateValue;
            NewKeyFieldDefinitionList.LastModifiedDate.Value = mxObject.LastModifiedDate.Value;
            // Taken from the same static MxDateTime members as the CreationDate patterns above.
            NewKeyFieldDefinitionList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewKeyFieldDefinitionList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewKeyFieldDefinitionList.LastModifiedDate.Key = mxObject.LastModifiedDate.Key;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = mxObject.LastModifiedDate.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = mxObject.LastModifiedDate.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedDate.Mandatory = mxObject.LastModifiedDate.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedDate.OptionListId = mxObject.LastModifiedDate.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedDate.ResourceId = mxObject.LastModifiedDate.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedDate.Modifiable = mxObject.LastModifiedDate.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldLabel = mxObject.LastModifiedDate.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedDate.FieldName = mxObject.LastModifiedDate.FieldName;
            NewKeyFieldDefinitionList.LastModifiedDate.Tag = mxObject.LastModifiedDate.Tag;
            // LastModifiedBy is the final text-style group, with the same fifteen properties as
            // Owner.
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = mxObject.LastModifiedBy.MustBeUserOrGroupKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = mxObject.LastModifiedBy.MustBeUserKey;
            NewKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = mxObject.LastModifiedBy.MaximumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = mxObject.LastModifiedBy.MinimumCharacters;
            NewKeyFieldDefinitionList.LastModifiedBy.Value = mxObject.LastModifiedBy.Value;
            NewKeyFieldDefinitionList.LastModifiedBy.Key = mxObject.LastModifiedBy.Key;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = mxObject.LastModifiedBy.OptionListDefined;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = mxObject.LastModifiedBy.OptionListExclusive;
            NewKeyFieldDefinitionList.LastModifiedBy.Mandatory = mxObject.LastModifiedBy.Mandatory;
            NewKeyFieldDefinitionList.LastModifiedBy.OptionListId = mxObject.LastModifiedBy.OptionListId;
            NewKeyFieldDefinitionList.LastModifiedBy.ResourceId = mxObject.LastModifiedBy.ResourceId;
            NewKeyFieldDefinitionList.LastModifiedBy.Modifiable = mxObject.LastModifiedBy.Modifiable;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldLabel = mxObject.LastModifiedBy.FieldLabel;
            NewKeyFieldDefinitionList.LastModifiedBy.FieldName = mxObject.LastModifiedBy.FieldName;
            NewKeyFieldDefinitionList.LastModifiedBy.Tag = mxObject.LastModifiedBy.Tag;
            // The three top-level scalars come after all nested groups. Key is the last assignment
            // in the try block.
            NewKeyFieldDefinitionList.DisplayName = mxObject.DisplayName;
            NewKeyFieldDefinitionList.OwnerAddressBook = mxObject.OwnerAddressBook;
            NewKeyFieldDefinitionList.Key = mxObject.Key;
            #endregion - Instance Field Values -

        }
        catch(Valraria.Data.MxException ex)
        {
            // Reached only for MxException. Any other exception type skips this block and leaves
            // the method.
            returnValue = false;
            // A fresh ErrorMessage is created only on failure, so a null errMsg together with true
            // marks success.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
            // properties, not from Exception.Message.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        // This is the single exit, shared by the success path and the MxException path.
        return returnValue;
    }

    #endregion - CreateNewKeyFieldDefinitionList -

    #endregion - KEY FIELD DEFINITION LIST METHODS -

    #region - NATIVE UDF DEFS RECORD METHODS -

    #region - CreateNewNativeUdfDefsRecord -
    /// <summary>
    /// Creates a new NativeUdfDefsRecord object and returns it to the caller.
	/// The created object represents the same object as that accessible from the Component Library.
    /// </summary>
    /// <param name="NewNativeUdfDefsRecord">The new NativeUdfDefsRecord object</param>
    /// <param name="errMsg">Exception information on an error</param>
    /// <returns>True if successful, false if not. On failure errMsg holds the error info.</returns>
	[WebMethod]
    public bool CreateNewNativeUdfDefsRecord(out NativeUdfDefsRecord NewNativeUdfDefsRecord, out ErrorMessage errMsg)
    {
        // Same result protocol as CreateNewKeyFieldDefinitionList: true unless the catch block
        // runs.
        bool returnValue = true;
        // Null until construction succeeds, so a constructor failure returns null with the error.
        NewNativeUdfDefsRecord = null;
        errMsg = null;
        
        // Guards the construction and all fifteen field copies.
        try
        {
            // Default library record. Its field values are the only data returned.
            Valraria.Data.NativeUdfDefsRecord mxObject = new Valraria.Data.NativeUdfDefsRecord();
            // Assigned before the copies, so a mid-copy MxException leaves a partly filled record
            // in the out parameter.
            NewNativeUdfDefsRecord = new NativeUdfDefsRecord();
            
            #region - Instance Field Values -
            // This record is flat. Each of its fifteen members is copied directly, with no nested
            // field-definition groups and no date patterns.
            NewNativeUdfDefsRecord.tableId = mxObject.tableId;
            NewNativeUdfDefsRecord.typeId = mxObject.typeId;
            NewNativeUdfDefsRecord.codeId = mxObject.codeId;
            NewNativeUdfDefsRecord.styleId = mxObject.styleId;
            NewNativeUdfDefsRecord.hotlist = mxObject.hotlist;
            NewNativeUdfDefsRecord.clientType = mxObject.clientType;
            // priv, ownerId, readPriv and readAccessId are copied as plain values, exactly as the
            // library instance holds them.
            NewNativeUdfDefsRecord.priv = mxObject.priv;
            NewNativeUdfDefsRecord.ownerId = mxObject.ownerId;
            NewNativeUdfDefsRecord.readPriv = mxObject.readPriv;
            NewNativeUdfDefsRecord.readAccessId = mxObject.readAccessId;
            NewNativeUdfDefsRecord.mandatory = mxObject.mandatory;
            NewNativeUdfDefsRecord.requestorId = mxObject.requestorId;
            NewNativeUdfDefsRecord.description = mxObject.description;
            NewNativeUdfDefsRecord.customSort = mxObject.customSort;
            // Last member copied. The order here carries no dependency, because each line reads
            // one member and writes one member.
            NewNativeUdfDefsRecord.inactive = mxObject.inactive;
            #endregion - Instance Field Values -

        }
        catch(Valraria.Data.MxException ex)
        {
            // Failure path, identical to the other methods: false plus an ErrorMessage built from
            // the exception.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        // The single exit for both paths.
        return returnValue;
    }

    #endregion - CreateNewNativeUdfDefsRecord -

    #endregion - NATIVE UDF DEFS RECORD METHODS -

    #region - FAVORITE LIST METHODS -

    #region - CreateNewFavoriteList -
    /// <summary>
    /// Creates a new FavoriteList object and returns it to the caller.
	/// The created object represents the same object as that accessible from the Component Library.
    /// </summary>
    /// <param name="NewFavoriteList">The new FavoriteList object</param>
    /// <param name="errMsg">Exception information on an error</param>
    /// <returns>True if successful, false if not. On failure errMsg holds the error info.</returns>
	[WebMethod]
    public bool CreateNewFavoriteList(out FavoriteList NewFavoriteList, out ErrorMessage errMsg)
    {
        // Same true-unless-caught protocol as the methods above.
        bool returnValue = true;
        // Stays null if the FavoriteList constructor below raises an MxException.
        NewFavoriteList = null;
        errMsg = null;
        
        // Covers construction and every group and scalar copy that follows.
        try
        {
            // Default library FavoriteList, the source of every returned value.
            Valraria.Data.FavoriteList mxObject = new Valraria.Data.FavoriteList();
            // Published before copying. A failure partway through leaves a partly filled object
            // beside the error.
            NewFavoriteList = new FavoriteList();
            
            #region - Instance Field Values -
            // Owner takes the same fifteen properties, in the same order, as Owner in
            // CreateNewKeyFieldDefinitionList.
            NewFavoriteList.Owner.MustBeUserOrGroupKey = mxObject.Owner.MustBeUserOrGroupKey;
            NewFavoriteList.Owner.MustBeUserKey = mxObject.Owner.MustBeUserKey;
            NewFavoriteList.Owner.MaximumCharacters = mxObject.Owner.MaximumCharacters;
            NewFavoriteList.Owner.MinimumCharacters = mxObject.Owner.MinimumCharacters;
            NewFavoriteList.Owner.Value = mxObject.Owner.Value;
            NewFavoriteList.Owner.Key = mxObject.Owner.Key;
            NewFavoriteList.Owner.OptionListDefined = mxObject.Owner.OptionListDefined;
            NewFavoriteList.Owner.OptionListExclusive = mxObject.Owner.OptionListExclusive;
            NewFavoriteList.Owner.Mandatory = mxObject.Owner.Mandatory;
            NewFavoriteList.Owner.OptionListId = mxObject.Owner.OptionListId;
            NewFavoriteList.Owner.ResourceId = mxObject.Owner.ResourceId;
            NewFavoriteList.Owner.Modifiable = mxObject.Owner.Modifiable;
            NewFavoriteList.Owner.FieldLabel = mxObject.Owner.FieldLabel;
            NewFavoriteList.Owner.FieldName = mxObject.Owner.FieldName;
            NewFavoriteList.Owner.Tag = mxObject.Owner.Tag;
            // ReadAccess occupies the slot that RequestedBy fills in the key field definition list
            // and uses the same fifteen properties.
            NewFavoriteList.ReadAccess.MustBeUserOrGroupKey = mxObject.ReadAccess.MustBeUserOrGroupKey;
            NewFavoriteList.ReadAccess.MustBeUserKey = mxObject.ReadAccess.MustBeUserKey;
            NewFavoriteList.ReadAccess.MaximumCharacters = mxObject.ReadAccess.MaximumCharacters;
            NewFavoriteList.ReadAccess.MinimumCharacters = mxObject.ReadAccess.MinimumCharacters;
            NewFavoriteList.ReadAccess.Value = mxObject.ReadAccess.Value;
            NewFavoriteList.ReadAccess.Key = mxObject.ReadAccess.Key;
            NewFavoriteList.ReadAccess.OptionListDefined = mxObject.ReadAccess.OptionListDefined;
            NewFavoriteList.ReadAccess.OptionListExclusive = mxObject.ReadAccess.OptionListExclusive;
            NewFavoriteList.ReadAccess.Mandatory = mxObject.ReadAccess.Mandatory;
            NewFavoriteList.ReadAccess.OptionListId = mxObject.ReadAccess.OptionListId;
            NewFavoriteList.ReadAccess.ResourceId = mxObject.ReadAccess.ResourceId;
            NewFavoriteList.ReadAccess.Modifiable = mxObject.ReadAccess.Modifiable;
            NewFavoriteList.ReadAccess.FieldLabel = mxObject.ReadAccess.FieldLabel;
            NewFavoriteList.ReadAccess.FieldName = mxObject.ReadAccess.FieldName;
            NewFavoriteList.ReadAccess.Tag = mxObject.ReadAccess.Tag;
            // Name, again the fifteen-property text pattern.
            NewFavoriteList.Name.MustBeUserOrGroupKey = mxObject.Name.MustBeUserOrGroupKey;
            NewFavoriteList.Name.MustBeUserKey = mxObject.Name.MustBeUserKey;
            NewFavoriteList.Name.MaximumCharacters = mxObject.Name.MaximumCharacters;
            NewFavoriteList.Name.MinimumCharacters = mxObject.Name.MinimumCharacters;
            NewFavoriteList.Name.Value = mxObject.Name.Value;
            NewFavoriteList.Name.Key = mxObject.Name.Key;
            NewFavoriteList.Name.OptionListDefined = mxObject.Name.OptionListDefined;
            NewFavoriteList.Name.OptionListExclusive = mxObject.Name.OptionListExclusive;
            NewFavoriteList.Name.Mandatory = mxObject.Name.Mandatory;
            NewFavoriteList.Name.OptionListId = mxObject.Name.OptionListId;
            NewFavoriteList.Name.ResourceId = mxObject.Name.ResourceId;
            NewFavoriteList.Name.Modifiable = mxObject.Name.Modifiable;
            NewFavoriteList.Name.FieldLabel = mxObject.Name.FieldLabel;
            NewFavoriteList.Name.FieldName = mxObject.Name.FieldName;
            NewFavoriteList.Name.Tag = mxObject.Name.Tag;
            // Creator, same pattern. This method has no LastModifiedBy group.
            NewFavoriteList.Creator.MustBeUserOrGroupKey = mxObject.Creator.MustBeUserOrGroupKey;
            NewFavoriteList.Creator.MustBeUserKey = mxObject.Creator.MustBeUserKey;
            NewFavoriteList.Creator.MaximumCharacters = mxObject.Creator.MaximumCharacters;
            NewFavoriteList.Creator.MinimumCharacters = mxObject.Creator.MinimumCharacters;
            NewFavoriteList.Creator.Value = mxObject.Creator.Value;
            NewFavoriteList.Creator.Key = mxObject.Creator.Key;
            NewFavoriteList.Creator.OptionListDefined = mxObject.Creator.OptionListDefined;
            NewFavoriteList.Creator.OptionListExclusive = mxObject.Creator.OptionListExclusive;
            NewFavoriteList.Creator.Mandatory = mxObject.Creator.Mandatory;
            NewFavoriteList.Creator.OptionListId = mxObject.Creator.OptionListId;
            NewFavoriteList.Creator.ResourceId = mxObject.Creator.ResourceId;
            NewFavoriteList.Creator.Modifiable = mxObject.Creator.Modifiable;
            NewFavoriteList.Creator.FieldLabel = mxObject.Creator.FieldLabel;
            NewFavoriteList.Creator.FieldName = mxObject.Creator.FieldName;
            NewFavoriteList.Creator.Tag = mxObject.Creator.Tag;
            // CreationDate is the only date group here. It follows the seventeen-property date
            // layout, with no LastModifiedDate group after it.
            NewFavoriteList.CreationDate.NullPossible = mxObject.CreationDate.NullPossible;
            NewFavoriteList.CreationDate.TimeValue = mxObject.CreationDate.TimeValue;
            NewFavoriteList.CreationDate.DateValue = mxObject.CreationDate.DateValue;
            NewFavoriteList.CreationDate.Value = mxObject.CreationDate.Value;
            // Patterns again come from the static MxDateTime members, so they match the date
            // groups of the other method.
            NewFavoriteList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewFavoriteList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewFavoriteList.CreationDate.Key = mxObject.CreationDate.Key;
            NewFavoriteList.CreationDate.OptionListDefined = mxObject.CreationDate.OptionListDefined;
            NewFavoriteList.CreationDate.OptionListExclusive = mxObject.CreationDate.OptionListExclusive;
            NewFavoriteList.CreationDate.Mandatory = mxObject.CreationDate.Mandatory;
            NewFavoriteList.CreationDate.OptionListId = mxObject.CreationDate.OptionListId;
            NewFavoriteList.CreationDate.ResourceId = mxObject.CreationDate.ResourceId;
            NewFavoriteList.CreationDate.Modifiable = mxObject.CreationDate.Modifiable;
            NewFavoriteList.CreationDate.FieldLabel = mxObject.CreationDate.FieldLabel;
            NewFavoriteList.CreationDate.FieldName = mxObject.CreationDate.FieldName;
            NewFavoriteList.CreationDate.Tag = mxObject.CreationDate.Tag;
            // AssociatedColumnSetup uses the text-style fifteen-property layout. The related name
            // is copied separately as a top-level scalar below.
            NewFavoriteList.AssociatedColumnSetup.MustBeUserOrGroupKey = mxObject.AssociatedColumnSetup.MustBeUserOrGroupKey;
            NewFavoriteList.AssociatedColumnSetup.MustBeUserKey = mxObject.AssociatedColumnSetup.MustBeUserKey;
            NewFavoriteList.AssociatedColumnSetup.MaximumCharacters = mxObject.AssociatedColumnSetup.MaximumCharacters;
            NewFavoriteList.AssociatedColumnSetup.MinimumCharacters = mxObject.AssociatedColumnSetup.MinimumCharacters;
            NewFavoriteList.AssociatedColumnSetup.Value = mxObject.AssociatedColumnSetup.Value;
            NewFavoriteList.AssociatedColumnSetup.Key = mxObject.AssociatedColumnSetup.Key;
            NewFavoriteList.AssociatedColumnSetup.OptionListDefined = mxObject.AssociatedColumnSetup.OptionListDefined;
            NewFavoriteList.AssociatedColumnSetup.OptionListExclusive = mxObject.AssociatedColumnSetup.OptionListExclusive;
            NewFavoriteList.AssociatedColumnSetup.Mandatory = mxObject.AssociatedColumnSetup.Mandatory;
            NewFavoriteList.AssociatedColumnSetup.OptionListId = mxObject.AssociatedColumnSetup.OptionListId;
            NewFavoriteList.AssociatedColumnSetup.ResourceId = mxObject.AssociatedColumnSetup.ResourceId;
            NewFavoriteList.AssociatedColumnSetup.Modifiable = mxObject.AssociatedColumnSetup.Modifiable;
            NewFavoriteList.AssociatedColumnSetup.FieldLabel = mxObject.AssociatedColumnSetup.FieldLabel;
            NewFavoriteList.AssociatedColumnSetup.FieldName = mxObject.AssociatedColumnSetup.FieldName;
            NewFavoriteList.AssociatedColumnSetup.Tag = mxObject.AssociatedColumnSetup.Tag;
            // AssociatedColumnSetupName is copied on its own. Nothing here derives it from the
            // AssociatedColumnSetup group.
            NewFavoriteList.AssociatedColumnSetupName = mxObject.AssociatedColumnSetupName;
            NewFavoriteList.DisplayName = mxObject.DisplayName;
            NewFavoriteList.OwnerAddressBook = mxObject.OwnerAddressBook;
            // Key is the last copy, as in the key field definition list.
            NewFavoriteList.Key = mxObject.Key;
            #endregion - Instance Field Values -

        }
        catch(Valraria.Data.MxException ex)
        {
            // MxException path: false, and an ErrorMessage carrying the exception's message and
            // detail.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        // The single exit for success and MxException.
        return returnValue;
    }

    #endregion - CreateNewFavoriteList -

    #endregion - FAVORITE LIST METHODS -

    #region - OPTION LIST USER METHODS -

    #region - CreateNewOptionListUser -
    /// <summary>
    /// Creates a new OptionListUser object and returns it to the caller.
	/// The created object represents the same object as that accessible from the Component Library.
    /// </summary>
    /// <param name="NewOptionListUser">The new OptionListUser object</param>
    /// <param name="errMsg">Exception information on an error</param>
    /// <returns>True if successful, false if not. On failure errMsg holds the error info.</returns>
	[WebMethod]
    public bool CreateNewOptionListUser(out OptionListUser NewOptionListUser, out ErrorMessage errMsg)
    {
        // Same true-unless-caught result protocol.
        bool returnValue = true;
        // Null if the OptionListUser constructor raises an MxException.
        NewOptionListUser = null;
        errMsg = null;
        
        // Wraps construction and the sixteen member copies.
        try
        {
            // The default library OptionListUser supplies every returned value.
            Valraria.Data.OptionListUser mxObject = new Valraria.Data.OptionListUser();
            // Assigned before copying, so a mid-copy MxException leaves a partly filled object in
            // the out parameter.
            NewOptionListUser = new OptionListUser();
            
            #region - Instance Field Values -
            // Flat object with sixteen members. The identity members come first and are copied
            // directly, with no sub-objects.
            NewOptionListUser.sDisplayName = mxObject.sDisplayName;
            NewOptionListUser.sUserId = mxObject.sUserId;
            NewOptionListUser.sUserKey = mxObject.sUserKey;
            // The four role flags are copied unchanged. No role is computed or checked here.
            NewOptionListUser.isSalesManager = mxObject.isSalesManager;
            NewOptionListUser.isSalesRepresentative = mxObject.isSalesRepresentative;
            NewOptionListUser.isCustomerServiceManager = mxObject.isCustomerServiceManager;
            NewOptionListUser.isCustomerServiceRepresentative = mxObject.isCustomerServiceRepresentative;
            // Login permission flag, copied as the library instance holds it.
            NewOptionListUser.bAllowValrariaOrPortalLogin = mxObject.bAllowValrariaOrPortalLogin;
            // The hotlist and calendar read and modify members are copied as four separate values,
            // in read-then-modify order.
            NewOptionListUser.sHotlistRead = mxObject.sHotlistRead;
            NewOptionListUser.sHotlistModify = mxObject.sHotlistModify;
            NewOptionListUser.sCalendarRead = mxObject.sCalendarRead;
            NewOptionListUser.sCalendarModify = mxObject.sCalendarModify;
            // The department, division, phone and email members end the copy. sEmailAddress is the
            // last assignment.
            NewOptionListUser.sDepartment = mxObject.sDepartment;
            NewOptionListUser.sDivision = mxObject.sDivision;
            NewOptionListUser.sPhone1 = mxObject.sPhone1;
            NewOptionListUser.sEmailAddress = mxObject.sEmailAddress;
            #endregion - Instance Field Values -

        }
        catch(Valraria.Data.MxException ex)
        {
            // Failure path, matching the other three methods.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        // The single exit. The caller must check the bool before using the object, because a
        // partly filled object can come back with false.
        return returnValue;
    }

    #endregion - CreateNewOptionListUser -

    #endregion - OPTION LIST USER METHODS -
	
	
    #endregion - COMPONENT LIBRARY SERVICE WEB METHODS -
}
