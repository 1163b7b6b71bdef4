/*
 * Exposes three web-service operations that read records from the address-book data layer and
 * return them as service-side copies. Two of them return the logged-in user's groups, one through
 * a detail-field access object and one through a resource access object; the third returns a
 * searched list of coloring rules. Each follows the same path: get the address-book master, create
 * an access object from the login string, turn PopulateFieldLabels off, read a list, then copy
 * each item field by field into a new array assigned to the ref parameter. The bool result reports
 * whether an MxException was caught, and errMsg is filled only in that case.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the groups of the user identified by sLoginString, read through a detail-field
    /// access object. The login string is used twice: once to create the access object and once as
    /// the argument of the group query. On success the method returns true, errMsg is null, and
    /// ReturnValue is replaced by a new array with one entry per list item, in list order. For
    /// example, a list of 3 groups gives a 3-element array where entry 0 copies groups[0].
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the catch block. Any run that finishes the try
        // returns true, including one that reads an empty list.
        bool returnValue = true;
        // An out parameter must be assigned on every path. Null is what callers see on success;
        // the catch replaces it with a filled ErrorMessage.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBook = GetAddressBookMaster();
            // The access object is created on each call from the address-book master and bound to
            // this login string. Nothing from it is kept after the method returns.
            Valraria.Data.DetailFieldAccess access = addressBook.CreateDetailFieldAccess(sLoginString);
            // Set before the read so the list is produced with this setting. The FieldLabel values
            // copied below are whatever the access object supplies under it.
            access.PopulateFieldLabels = false;
            Valraria.Data.GroupList groups = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from the list count before anything is copied, so a count of zero
            // gives an empty array and the loop body never runs. From this point the caller's
            // original array is no longer held in ReturnValue, even if an MxException is thrown
            // later in the loop.
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++)
            {
                var source = groups[i];
                Group target = new Group();
                // The new Group is stored in the array before its fields are filled. The
                // assignments below write into its InternalGroupId, Name and Id members, so they
                // depend on the Group constructor having created those members. If one were null,
                // a NullReferenceException would escape, because only MxException is caught.
                ReturnValue[i] = target;

                // Each field object is copied property by property into the target's own member
                // rather than shared by reference. InternalGroupId, Name and Id each get the same
                // fifteen properties: key requirements, character bounds, value, key, option-list
                // settings, mandatory and modifiable flags, resource id, label, name and tag.
                target.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                target.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                target.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                target.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                target.InternalGroupId.Value = source.InternalGroupId.Value;
                target.InternalGroupId.Key = source.InternalGroupId.Key;
                target.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                target.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                target.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                target.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                target.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                target.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                target.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                target.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                target.InternalGroupId.Tag = source.InternalGroupId.Tag;

                // Same fifteen-property copy as InternalGroupId. Keep all three blocks in step if
                // the field shape changes.
                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;

                target.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                target.Id.MustBeUserKey = source.Id.MustBeUserKey;
                target.Id.MaximumCharacters = source.Id.MaximumCharacters;
                target.Id.MinimumCharacters = source.Id.MinimumCharacters;
                target.Id.Value = source.Id.Value;
                target.Id.Key = source.Id.Key;
                target.Id.OptionListDefined = source.Id.OptionListDefined;
                target.Id.OptionListExclusive = source.Id.OptionListExclusive;
                target.Id.Mandatory = source.Id.Mandatory;
                target.Id.OptionListId = source.Id.OptionListId;
                target.Id.ResourceId = source.Id.ResourceId;
                target.Id.Modifiable = source.Id.Modifiable;
                target.Id.FieldLabel = source.Id.FieldLabel;
                target.Id.FieldName = source.Id.FieldName;
                target.Id.Tag = source.Id.Tag;

                // The owning address book and the record key are the only top-level values copied
                // besides the three field objects. They are assigned directly, after the field
                // copies.
                target.OwnerAddressBook = source.OwnerAddressBook;
                target.Key = source.Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is handled here; any other exception propagates to the web-service
            // runtime instead of producing a false result. If the exception occurs before the
            // array is allocated, ReturnValue still holds whatever the caller passed in. If it
            // occurs inside the loop, ReturnValue holds the new array, with entries after the
            // failing index still null.
            returnValue = false;
            // The error is reduced to a new ErrorMessage holding the exception's ErrorMessage and
            // ErrorDetail, so callers receive text values rather than the exception itself.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }
    /// <summary>
    /// Reads coloring rules for sSearchString through a coloring-rule access object and copies each
    /// one into a new ColoringRule. sSearchString and iMaxRecords go straight to ReadList without
    /// any check here. Unlike the two group methods, the login string is used only to create the
    /// access object. Success and failure are reported the same way: true with a null errMsg, or
    /// false with a filled ErrorMessage.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref ColoringRule[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBook = GetAddressBookMaster();
            Valraria.Data.ColoringRuleAccess access = addressBook.CreateColoringRuleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReadList alone decides how many rules come back for a given iMaxRecords. The array
            // below is sized from whatever count it returns.
            Valraria.Data.ColoringRuleList rules = access.ReadList(sSearchString, iMaxRecords);
            ReturnValue = new ColoringRule[rules.Count];
            for (int i = 0; i < rules.Count; i++)
            {
                var source = rules[i];
                ColoringRule target = new ColoringRule();
                // Stored first, then filled. The assignments rely on the ColoringRule constructor
                // having created Name, Creator, ObjectType, Owner, ReadAccess, IsPrivate,
                // CreationDate, ModifiedBy and LastModifyDate.
                ReturnValue[i] = target;

                // Name, Creator, Owner, ReadAccess and ModifiedBy share one shape. Each gets the
                // same fifteen properties copied, including character bounds and the user-or-group
                // key requirements.
                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;

                target.Creator.MustBeUserOrGroupKey = source.Creator.MustBeUserOrGroupKey;
                target.Creator.MustBeUserKey = source.Creator.MustBeUserKey;
                target.Creator.MaximumCharacters = source.Creator.MaximumCharacters;
                target.Creator.MinimumCharacters = source.Creator.MinimumCharacters;
                target.Creator.Value = source.Creator.Value;
                target.Creator.Key = source.Creator.Key;
                target.Creator.OptionListDefined = source.Creator.OptionListDefined;
                target.Creator.OptionListExclusive = source.Creator.OptionListExclusive;
                target.Creator.Mandatory = source.Creator.Mandatory;
                target.Creator.OptionListId = source.Creator.OptionListId;
                target.Creator.ResourceId = source.Creator.ResourceId;
                target.Creator.Modifiable = source.Creator.Modifiable;
                target.Creator.FieldLabel = source.Creator.FieldLabel;
                target.Creator.FieldName = source.Creator.FieldName;
                target.Creator.Tag = source.Creator.Tag;

                // ObjectType has a different shape. It carries MinimumValue and MaximumValue
                // instead of character bounds and has no key-requirement flags, so only thirteen
                // properties are copied for it.
                target.ObjectType.Value = source.ObjectType.Value;
                target.ObjectType.MaximumValue = source.ObjectType.MaximumValue;
                target.ObjectType.MinimumValue = source.ObjectType.MinimumValue;
                target.ObjectType.Key = source.ObjectType.Key;
                target.ObjectType.OptionListDefined = source.ObjectType.OptionListDefined;
                target.ObjectType.OptionListExclusive = source.ObjectType.OptionListExclusive;
                target.ObjectType.Mandatory = source.ObjectType.Mandatory;
                target.ObjectType.OptionListId = source.ObjectType.OptionListId;
                target.ObjectType.ResourceId = source.ObjectType.ResourceId;
                target.ObjectType.Modifiable = source.ObjectType.Modifiable;
                target.ObjectType.FieldLabel = source.ObjectType.FieldLabel;
                target.ObjectType.FieldName = source.ObjectType.FieldName;
                target.ObjectType.Tag = source.ObjectType.Tag;

                // Owner is copied with the same fifteen properties as Name and Creator.
                target.Owner.MustBeUserOrGroupKey = source.Owner.MustBeUserOrGroupKey;
                target.Owner.MustBeUserKey = source.Owner.MustBeUserKey;
                target.Owner.MaximumCharacters = source.Owner.MaximumCharacters;
                target.Owner.MinimumCharacters = source.Owner.MinimumCharacters;
                target.Owner.Value = source.Owner.Value;
                target.Owner.Key = source.Owner.Key;
                target.Owner.OptionListDefined = source.Owner.OptionListDefined;
                target.Owner.OptionListExclusive = source.Owner.OptionListExclusive;
                target.Owner.Mandatory = source.Owner.Mandatory;
                target.Owner.OptionListId = source.Owner.OptionListId;
                target.Owner.ResourceId = source.Owner.ResourceId;
                target.Owner.Modifiable = source.Owner.Modifiable;
                target.Owner.FieldLabel = source.Owner.FieldLabel;
                target.Owner.FieldName = source.Owner.FieldName;
                target.Owner.Tag = source.Owner.Tag;

                // ReadAccess is copied with the same fifteen properties as Owner.
                target.ReadAccess.MustBeUserOrGroupKey = source.ReadAccess.MustBeUserOrGroupKey;
                target.ReadAccess.MustBeUserKey = source.ReadAccess.MustBeUserKey;
                target.ReadAccess.MaximumCharacters = source.ReadAccess.MaximumCharacters;
                target.ReadAccess.MinimumCharacters = source.ReadAccess.MinimumCharacters;
                target.ReadAccess.Value = source.ReadAccess.Value;
                target.ReadAccess.Key = source.ReadAccess.Key;
                target.ReadAccess.OptionListDefined = source.ReadAccess.OptionListDefined;
                target.ReadAccess.OptionListExclusive = source.ReadAccess.OptionListExclusive;
                target.ReadAccess.Mandatory = source.ReadAccess.Mandatory;
                target.ReadAccess.OptionListId = source.ReadAccess.OptionListId;
                target.ReadAccess.ResourceId = source.ReadAccess.ResourceId;
                target.ReadAccess.Modifiable = source.ReadAccess.Modifiable;
                target.ReadAccess.FieldLabel = source.ReadAccess.FieldLabel;
                target.ReadAccess.FieldName = source.ReadAccess.FieldName;
                target.ReadAccess.Tag = source.ReadAccess.Tag;

                // IsPrivate copies eleven properties: the value plus the key, option-list,
                // mandatory, modifiable, resource id, label, name and tag settings. It has no
                // bounds of any kind.
                target.IsPrivate.Value = source.IsPrivate.Value;
                target.IsPrivate.Key = source.IsPrivate.Key;
                target.IsPrivate.OptionListDefined = source.IsPrivate.OptionListDefined;
                target.IsPrivate.OptionListExclusive = source.IsPrivate.OptionListExclusive;
                target.IsPrivate.Mandatory = source.IsPrivate.Mandatory;
                target.IsPrivate.OptionListId = source.IsPrivate.OptionListId;
                target.IsPrivate.ResourceId = source.IsPrivate.ResourceId;
                target.IsPrivate.Modifiable = source.IsPrivate.Modifiable;
                target.IsPrivate.FieldLabel = source.IsPrivate.FieldLabel;
                target.IsPrivate.FieldName = source.IsPrivate.FieldName;
                target.IsPrivate.Tag = source.IsPrivate.Tag;

                // Date fields copy NullPossible and the time, date and combined values from the
                // source. The three pattern strings, however, come from static MxDateTime members,
                // so every returned date field carries the same patterns whatever the source field
                // holds.
                target.CreationDate.NullPossible = source.CreationDate.NullPossible;
                target.CreationDate.TimeValue = source.CreationDate.TimeValue;
                target.CreationDate.DateValue = source.CreationDate.DateValue;
                target.CreationDate.Value = source.CreationDate.Value;
                target.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                target.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                target.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                target.CreationDate.Key = source.CreationDate.Key;
                target.CreationDate.OptionListDefined = source.CreationDate.OptionListDefined;
                target.CreationDate.OptionListExclusive = source.CreationDate.OptionListExclusive;
                target.CreationDate.Mandatory = source.CreationDate.Mandatory;
                target.CreationDate.OptionListId = source.CreationDate.OptionListId;
                target.CreationDate.ResourceId = source.CreationDate.ResourceId;
                target.CreationDate.Modifiable = source.CreationDate.Modifiable;
                target.CreationDate.FieldLabel = source.CreationDate.FieldLabel;
                target.CreationDate.FieldName = source.CreationDate.FieldName;
                target.CreationDate.Tag = source.CreationDate.Tag;

                // ModifiedBy uses the same fifteen-property copy as the other user-key fields
                // above.
                target.ModifiedBy.MustBeUserOrGroupKey = source.ModifiedBy.MustBeUserOrGroupKey;
                target.ModifiedBy.MustBeUserKey = source.ModifiedBy.MustBeUserKey;
                target.ModifiedBy.MaximumCharacters = source.ModifiedBy.MaximumCharacters;
                target.ModifiedBy.MinimumCharacters = source.ModifiedBy.MinimumCharacters;
                target.ModifiedBy.Value = source.ModifiedBy.Value;
                target.ModifiedBy.Key = source.ModifiedBy.Key;
                target.ModifiedBy.OptionListDefined = source.ModifiedBy.OptionListDefined;
                target.ModifiedBy.OptionListExclusive = source.ModifiedBy.OptionListExclusive;
                target.ModifiedBy.Mandatory = source.ModifiedBy.Mandatory;
                target.ModifiedBy.OptionListId = source.ModifiedBy.OptionListId;
                target.ModifiedBy.ResourceId = source.ModifiedBy.ResourceId;
                target.ModifiedBy.Modifiable = source.ModifiedBy.Modifiable;
                target.ModifiedBy.FieldLabel = source.ModifiedBy.FieldLabel;
                target.ModifiedBy.FieldName = source.ModifiedBy.FieldName;
                target.ModifiedBy.Tag = source.ModifiedBy.Tag;

                // Copied in the same order as CreationDate, with the patterns again taken from
                // MxDateTime. A change to the date-field shape needs the same edit in both blocks.
                target.LastModifyDate.NullPossible = source.LastModifyDate.NullPossible;
                target.LastModifyDate.TimeValue = source.LastModifyDate.TimeValue;
                target.LastModifyDate.DateValue = source.LastModifyDate.DateValue;
                target.LastModifyDate.Value = source.LastModifyDate.Value;
                target.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                target.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                target.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                target.LastModifyDate.Key = source.LastModifyDate.Key;
                target.LastModifyDate.OptionListDefined = source.LastModifyDate.OptionListDefined;
                target.LastModifyDate.OptionListExclusive = source.LastModifyDate.OptionListExclusive;
                target.LastModifyDate.Mandatory = source.LastModifyDate.Mandatory;
                target.LastModifyDate.OptionListId = source.LastModifyDate.OptionListId;
                target.LastModifyDate.ResourceId = source.LastModifyDate.ResourceId;
                target.LastModifyDate.Modifiable = source.LastModifyDate.Modifiable;
                target.LastModifyDate.FieldLabel = source.LastModifyDate.FieldLabel;
                target.LastModifyDate.FieldName = source.LastModifyDate.FieldName;
                target.LastModifyDate.Tag = source.LastModifyDate.Tag;

                // As in the group copies, the owning address book and key are assigned last and
                // directly.
                target.OwnerAddressBook = source.OwnerAddressBook;
                target.Key = source.Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // Same handling as the group methods. A search that raises MxException returns false,
            // and ReturnValue is either the caller's array or a partly filled new one, depending
            // on where the exception occurred.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // The caller should check this result before trusting ReturnValue, since both channels are
        // set independently.
        return returnValue;
    }
    /// <summary>
    /// Returns the logged-in user's groups through a resource access object instead of a
    /// detail-field one. The copy into Group is identical property for property to
    /// DetailFieldAccessGetGroupListForLoggedInUser, so a change to the Group shape must be made in
    /// both methods.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBook = GetAddressBookMaster();
            // Created per call from the same address-book master. The login string again goes both
            // to creation and to the group query that follows.
            Valraria.Data.ResourceAccess access = addressBook.CreateResourceAccess(sLoginString);
            // Set before the read, exactly as in the other two operations.
            access.PopulateFieldLabels = false;
            Valraria.Data.GroupList groups = access.GetGroupListForLoggedInUser(sLoginString);
            // A count of zero yields an empty array and a true result, with no loop iterations.
            ReturnValue = new Group[groups.Count];
            for (int i = 0; i < groups.Count; i++)
            {
                var source = groups[i];
                Group target = new Group();
                // Stored before filling, relying on the Group constructor to create
                // InternalGroupId, Name and Id.
                ReturnValue[i] = target;

                // Fifteen properties per field object, matching the detail-field copy line for
                // line.
                target.InternalGroupId.MustBeUserOrGroupKey = source.InternalGroupId.MustBeUserOrGroupKey;
                target.InternalGroupId.MustBeUserKey = source.InternalGroupId.MustBeUserKey;
                target.InternalGroupId.MaximumCharacters = source.InternalGroupId.MaximumCharacters;
                target.InternalGroupId.MinimumCharacters = source.InternalGroupId.MinimumCharacters;
                target.InternalGroupId.Value = source.InternalGroupId.Value;
                target.InternalGroupId.Key = source.InternalGroupId.Key;
                target.InternalGroupId.OptionListDefined = source.InternalGroupId.OptionListDefined;
                target.InternalGroupId.OptionListExclusive = source.InternalGroupId.OptionListExclusive;
                target.InternalGroupId.Mandatory = source.InternalGroupId.Mandatory;
                target.InternalGroupId.OptionListId = source.InternalGroupId.OptionListId;
                target.InternalGroupId.ResourceId = source.InternalGroupId.ResourceId;
                target.InternalGroupId.Modifiable = source.InternalGroupId.Modifiable;
                target.InternalGroupId.FieldLabel = source.InternalGroupId.FieldLabel;
                target.InternalGroupId.FieldName = source.InternalGroupId.FieldName;
                target.InternalGroupId.Tag = source.InternalGroupId.Tag;

                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = source.Name.Key;
                target.Name.OptionListDefined = source.Name.OptionListDefined;
                target.Name.OptionListExclusive = source.Name.OptionListExclusive;
                target.Name.Mandatory = source.Name.Mandatory;
                target.Name.OptionListId = source.Name.OptionListId;
                target.Name.ResourceId = source.Name.ResourceId;
                target.Name.Modifiable = source.Name.Modifiable;
                target.Name.FieldLabel = source.Name.FieldLabel;
                target.Name.FieldName = source.Name.FieldName;
                target.Name.Tag = source.Name.Tag;

                target.Id.MustBeUserOrGroupKey = source.Id.MustBeUserOrGroupKey;
                target.Id.MustBeUserKey = source.Id.MustBeUserKey;
                target.Id.MaximumCharacters = source.Id.MaximumCharacters;
                target.Id.MinimumCharacters = source.Id.MinimumCharacters;
                target.Id.Value = source.Id.Value;
                target.Id.Key = source.Id.Key;
                target.Id.OptionListDefined = source.Id.OptionListDefined;
                target.Id.OptionListExclusive = source.Id.OptionListExclusive;
                target.Id.Mandatory = source.Id.Mandatory;
                target.Id.OptionListId = source.Id.OptionListId;
                target.Id.ResourceId = source.Id.ResourceId;
                target.Id.Modifiable = source.Id.Modifiable;
                target.Id.FieldLabel = source.Id.FieldLabel;
                target.Id.FieldName = source.Id.FieldName;
                target.Id.Tag = source.Id.Tag;

                // Top-level owner and key are copied last, after the three field objects.
                target.OwnerAddressBook = source.OwnerAddressBook;
                target.Key = source.Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException turns into a false result with a filled errMsg; other exceptions
            // leave the method unhandled.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }
}
