/*
 * Exposes five SOAP web methods on a partial web service class, each wrapping one call on a
 * data-access object and reporting failure through a boolean result plus an ErrorMessage. Every
 * method follows the same path: it gets the address book master, asks it for an access object
 * bound to the caller's login string, turns PopulateFieldLabels off, makes a single data call and
 * then copies the result into the ref parameter. An MxException from any of those steps is turned
 * into an ErrorMessage and a false return. Any other exception is not caught and leaves the
 * method. The insert method is the only one that maps data in both directions: it copies the
 * client's values onto a fresh data object and, after the insert, copies every property back to
 * the client.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService     {

    /// <summary>
    /// Inserts a key field definition list by copying the client's object onto a new Valraria.Data
    /// object field by field, inserting it, and then overwriting the client's object with the
    /// stored state. KeyFieldDefList and each of its sub-fields (Owner, Name, Creator, RequestedBy,
    /// CreationDate, LastModifiedDate, LastModifiedBy) must be non-null. Any of them being null
    /// raises an exception that is not an MxException, so it is not caught here.
    /// </summary>
    [WebMethod]
    public bool UdfAccessInsertKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg)
    {
        // The result starts as success, and only the MxException handler turns it to false.
        bool success = true;
        // An out parameter must be assigned on every path before returning, and null here means no
        // error occurred.
        errMsg = null;
        try
        {
            // The access object is created per call from the login string, so nothing is shared
            // between web method invocations apart from what GetAddressBookMaster returns.
            AddressBookMaster abm = GetAddressBookMaster();
            UdfAccess access = abm.CreateUdfAccess(sLoginString);
            // The flag is set before any data call, so the insert below runs with field label
            // population switched off.
            access.PopulateFieldLabels = false;
            // The client's object is never handed to the data layer directly. Values reach the
            // insert only through the field-by-field copy below onto this fresh instance.
            Valraria.Data.KeyFieldDefinitionList mxKeyFieldDefList = new Valraria.Data.KeyFieldDefinitionList();
            // A key is applied only when it is present and non-empty. For example, null or ""
            // leaves the new object's own key untouched. The null test must come first so that
            // Length is never read on a null string.
            if (KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0)
            {
                mxKeyFieldDefList.ResetKey(KeyFieldDefList.Key);
            }
            // KeyFieldDefinitionList field mapping

            if (mxKeyFieldDefList.Owner.Modifiable)
            {
                // Writability is decided by the server-side object's Modifiable flag and not by
                // the client's copy, so a client sending Modifiable=true cannot force a write. A
                // null Value is skipped so the default stays, but Tag is copied even when it is
                // null.
                if (KeyFieldDefList.Owner.Value != null)
                {
                    mxKeyFieldDefList.Owner.Value = KeyFieldDefList.Owner.Value;
                }
                mxKeyFieldDefList.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }

            // Name follows the same rule: it is copied only if the new object marks it modifiable,
            // and a null Value is skipped.
            if (mxKeyFieldDefList.Name.Modifiable)
            {
                if (KeyFieldDefList.Name.Value != null)
                {
                    mxKeyFieldDefList.Name.Value = KeyFieldDefList.Name.Value;
                }
                mxKeyFieldDefList.Name.Tag = KeyFieldDefList.Name.Tag;
            }

            // Creator is mapped the same way; if it is not modifiable, whatever the client sent is
            // ignored and later replaced by the stored value.
            if (mxKeyFieldDefList.Creator.Modifiable)
            {
                if (KeyFieldDefList.Creator.Value != null)
                {
                    mxKeyFieldDefList.Creator.Value = KeyFieldDefList.Creator.Value;
                }
                mxKeyFieldDefList.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }

            // RequestedBy follows the same modifiable-then-non-null rule as the other text fields.
            if (mxKeyFieldDefList.RequestedBy.Modifiable)
            {
                if (KeyFieldDefList.RequestedBy.Value != null)
                {
                    mxKeyFieldDefList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
                }
                mxKeyFieldDefList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }

            // Date fields carry three separate parts. Each part is copied only when non-null, in
            // the order time, date, then combined value, and Tag is copied last without a null
            // check.
            if (mxKeyFieldDefList.CreationDate.Modifiable)
            {
                if (KeyFieldDefList.CreationDate.TimeValue != null)
                {
                    mxKeyFieldDefList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
                }
                if (KeyFieldDefList.CreationDate.DateValue != null)
                {
                    mxKeyFieldDefList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
                }
                if (KeyFieldDefList.CreationDate.Value != null)
                {
                    mxKeyFieldDefList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
                }

                mxKeyFieldDefList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }

            // LastModifiedDate uses the same three-part, null-skipping copy as CreationDate.
            if (mxKeyFieldDefList.LastModifiedDate.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
                {
                    mxKeyFieldDefList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
                }
                if (KeyFieldDefList.LastModifiedDate.DateValue != null)
                {
                    mxKeyFieldDefList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
                }
                if (KeyFieldDefList.LastModifiedDate.Value != null)
                {
                    mxKeyFieldDefList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
                }

                mxKeyFieldDefList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }

            // LastModifiedBy is mapped like the other text fields.
            if (mxKeyFieldDefList.LastModifiedBy.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedBy.Value != null)
                {
                    mxKeyFieldDefList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
                }
                mxKeyFieldDefList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }

            // OwnerAddressBook has no Modifiable gate; only a null check decides whether it is
            // copied.
            if (KeyFieldDefList.OwnerAddressBook != null)
            {
                mxKeyFieldDefList.OwnerAddressBook = KeyFieldDefList.OwnerAddressBook;
            }


            // The client's KeyFieldDefList has not been modified before this point. If the insert
            // throws an MxException, the caller therefore gets back exactly the object it sent,
            // together with the error.
            access.InsertKeyFieldDefinitionList(mxKeyFieldDefList);

            // KeyFieldDefinitionList (output parameter) field mapping
            KeyFieldDefList.Owner.MustBeUserOrGroupKey = mxKeyFieldDefList.Owner.MustBeUserOrGroupKey;
            // From here every property of every field is copied back without conditions, so the
            // client's object ends up mirroring the inserted data object, metadata included.
            // Values the client sent for non-modifiable fields are replaced.
            KeyFieldDefList.Owner.MustBeUserKey = mxKeyFieldDefList.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters = mxKeyFieldDefList.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters = mxKeyFieldDefList.Owner.MinimumCharacters;
            // Unlike the inbound mapping, Value is copied even when it is null, so a null stored
            // value clears whatever the client had.
            KeyFieldDefList.Owner.Value = mxKeyFieldDefList.Owner.Value;
            KeyFieldDefList.Owner.Key = mxKeyFieldDefList.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined = mxKeyFieldDefList.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive = mxKeyFieldDefList.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory = mxKeyFieldDefList.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId = mxKeyFieldDefList.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId = mxKeyFieldDefList.Owner.ResourceId;
            // Returning Modifiable tells the client which fields the inbound mapping will honour
            // on a later call.
            KeyFieldDefList.Owner.Modifiable = mxKeyFieldDefList.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel = mxKeyFieldDefList.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName = mxKeyFieldDefList.Owner.FieldName;
            KeyFieldDefList.Owner.Tag = mxKeyFieldDefList.Owner.Tag;
            // Name gets the same full set of properties returned as Owner: user/group key rules,
            // character limits, option list settings, label and tag.
            KeyFieldDefList.Name.MustBeUserOrGroupKey = mxKeyFieldDefList.Name.MustBeUserOrGroupKey;
            KeyFieldDefList.Name.MustBeUserKey = mxKeyFieldDefList.Name.MustBeUserKey;
            KeyFieldDefList.Name.MaximumCharacters = mxKeyFieldDefList.Name.MaximumCharacters;
            KeyFieldDefList.Name.MinimumCharacters = mxKeyFieldDefList.Name.MinimumCharacters;
            KeyFieldDefList.Name.Value = mxKeyFieldDefList.Name.Value;
            KeyFieldDefList.Name.Key = mxKeyFieldDefList.Name.Key;
            KeyFieldDefList.Name.OptionListDefined = mxKeyFieldDefList.Name.OptionListDefined;
            KeyFieldDefList.Name.OptionListExclusive = mxKeyFieldDefList.Name.OptionListExclusive;
            KeyFieldDefList.Name.Mandatory = mxKeyFieldDefList.Name.Mandatory;
            KeyFieldDefList.Name.OptionListId = mxKeyFieldDefList.Name.OptionListId;
            KeyFieldDefList.Name.ResourceId = mxKeyFieldDefList.Name.ResourceId;
            KeyFieldDefList.Name.Modifiable = mxKeyFieldDefList.Name.Modifiable;
            KeyFieldDefList.Name.FieldLabel = mxKeyFieldDefList.Name.FieldLabel;
            KeyFieldDefList.Name.FieldName = mxKeyFieldDefList.Name.FieldName;
            KeyFieldDefList.Name.Tag = mxKeyFieldDefList.Name.Tag;
            // Creator's full property set is returned, and after the insert it reflects what the
            // data layer stored rather than the client's request.
            KeyFieldDefList.Creator.MustBeUserOrGroupKey = mxKeyFieldDefList.Creator.MustBeUserOrGroupKey;
            KeyFieldDefList.Creator.MustBeUserKey = mxKeyFieldDefList.Creator.MustBeUserKey;
            KeyFieldDefList.Creator.MaximumCharacters = mxKeyFieldDefList.Creator.MaximumCharacters;
            KeyFieldDefList.Creator.MinimumCharacters = mxKeyFieldDefList.Creator.MinimumCharacters;
            KeyFieldDefList.Creator.Value = mxKeyFieldDefList.Creator.Value;
            KeyFieldDefList.Creator.Key = mxKeyFieldDefList.Creator.Key;
            KeyFieldDefList.Creator.OptionListDefined = mxKeyFieldDefList.Creator.OptionListDefined;
            KeyFieldDefList.Creator.OptionListExclusive = mxKeyFieldDefList.Creator.OptionListExclusive;
            KeyFieldDefList.Creator.Mandatory = mxKeyFieldDefList.Creator.Mandatory;
            KeyFieldDefList.Creator.OptionListId = mxKeyFieldDefList.Creator.OptionListId;
            KeyFieldDefList.Creator.ResourceId = mxKeyFieldDefList.Creator.ResourceId;
            KeyFieldDefList.Creator.Modifiable = mxKeyFieldDefList.Creator.Modifiable;
            KeyFieldDefList.Creator.FieldLabel = mxKeyFieldDefList.Creator.FieldLabel;
            KeyFieldDefList.Creator.FieldName = mxKeyFieldDefList.Creator.FieldName;
            KeyFieldDefList.Creator.Tag = mxKeyFieldDefList.Creator.Tag;
            // RequestedBy is returned with the same property set as the other text fields.
            KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = mxKeyFieldDefList.RequestedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.RequestedBy.MustBeUserKey = mxKeyFieldDefList.RequestedBy.MustBeUserKey;
            KeyFieldDefList.RequestedBy.MaximumCharacters = mxKeyFieldDefList.RequestedBy.MaximumCharacters;
            KeyFieldDefList.RequestedBy.MinimumCharacters = mxKeyFieldDefList.RequestedBy.MinimumCharacters;
            KeyFieldDefList.RequestedBy.Value = mxKeyFieldDefList.RequestedBy.Value;
            KeyFieldDefList.RequestedBy.Key = mxKeyFieldDefList.RequestedBy.Key;
            KeyFieldDefList.RequestedBy.OptionListDefined = mxKeyFieldDefList.RequestedBy.OptionListDefined;
            KeyFieldDefList.RequestedBy.OptionListExclusive = mxKeyFieldDefList.RequestedBy.OptionListExclusive;
            KeyFieldDefList.RequestedBy.Mandatory = mxKeyFieldDefList.RequestedBy.Mandatory;
            KeyFieldDefList.RequestedBy.OptionListId = mxKeyFieldDefList.RequestedBy.OptionListId;
            KeyFieldDefList.RequestedBy.ResourceId = mxKeyFieldDefList.RequestedBy.ResourceId;
            KeyFieldDefList.RequestedBy.Modifiable = mxKeyFieldDefList.RequestedBy.Modifiable;
            KeyFieldDefList.RequestedBy.FieldLabel = mxKeyFieldDefList.RequestedBy.FieldLabel;
            KeyFieldDefList.RequestedBy.FieldName = mxKeyFieldDefList.RequestedBy.FieldName;
            KeyFieldDefList.RequestedBy.Tag = mxKeyFieldDefList.RequestedBy.Tag;
            // Date fields return NullPossible and three format patterns instead of the user-key
            // and character-limit properties that text fields carry.
            KeyFieldDefList.CreationDate.NullPossible = mxKeyFieldDefList.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue = mxKeyFieldDefList.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue = mxKeyFieldDefList.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value = mxKeyFieldDefList.CreationDate.Value;
            // The patterns come from static members of MxDateTime rather than from this instance,
            // so every date field receives identical pattern strings.
            KeyFieldDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KeyFieldDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.CreationDate.Key = mxKeyFieldDefList.CreationDate.Key;
            KeyFieldDefList.CreationDate.OptionListDefined = mxKeyFieldDefList.CreationDate.OptionListDefined;
            KeyFieldDefList.CreationDate.OptionListExclusive = mxKeyFieldDefList.CreationDate.OptionListExclusive;
            KeyFieldDefList.CreationDate.Mandatory = mxKeyFieldDefList.CreationDate.Mandatory;
            KeyFieldDefList.CreationDate.OptionListId = mxKeyFieldDefList.CreationDate.OptionListId;
            KeyFieldDefList.CreationDate.ResourceId = mxKeyFieldDefList.CreationDate.ResourceId;
            KeyFieldDefList.CreationDate.Modifiable = mxKeyFieldDefList.CreationDate.Modifiable;
            KeyFieldDefList.CreationDate.FieldLabel = mxKeyFieldDefList.CreationDate.FieldLabel;
            KeyFieldDefList.CreationDate.FieldName = mxKeyFieldDefList.CreationDate.FieldName;
            KeyFieldDefList.CreationDate.Tag = mxKeyFieldDefList.CreationDate.Tag;
            // LastModifiedDate is copied back exactly as CreationDate is, including the static
            // patterns.
            KeyFieldDefList.LastModifiedDate.NullPossible = mxKeyFieldDefList.LastModifiedDate.NullPossible;
            KeyFieldDefList.LastModifiedDate.TimeValue = mxKeyFieldDefList.LastModifiedDate.TimeValue;
            KeyFieldDefList.LastModifiedDate.DateValue = mxKeyFieldDefList.LastModifiedDate.DateValue;
            KeyFieldDefList.LastModifiedDate.Value = mxKeyFieldDefList.LastModifiedDate.Value;
            KeyFieldDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KeyFieldDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.LastModifiedDate.Key = mxKeyFieldDefList.LastModifiedDate.Key;
            KeyFieldDefList.LastModifiedDate.OptionListDefined = mxKeyFieldDefList.LastModifiedDate.OptionListDefined;
            KeyFieldDefList.LastModifiedDate.OptionListExclusive = mxKeyFieldDefList.LastModifiedDate.OptionListExclusive;
            KeyFieldDefList.LastModifiedDate.Mandatory = mxKeyFieldDefList.LastModifiedDate.Mandatory;
            KeyFieldDefList.LastModifiedDate.OptionListId = mxKeyFieldDefList.LastModifiedDate.OptionListId;
            KeyFieldDefList.LastModifiedDate.ResourceId = mxKeyFieldDefList.LastModifiedDate.ResourceId;
            KeyFieldDefList.LastModifiedDate.Modifiable = mxKeyFieldDefList.LastModifiedDate.Modifiable;
            KeyFieldDefList.LastModifiedDate.FieldLabel = mxKeyFieldDefList.LastModifiedDate.FieldLabel;
            KeyFieldDefList.LastModifiedDate.FieldName = mxKeyFieldDefList.LastModifiedDate.FieldName;
            KeyFieldDefList.LastModifiedDate.Tag = mxKeyFieldDefList.LastModifiedDate.Tag;
            // LastModifiedBy is the last per-field block. The remaining assignments cover
            // list-level properties.
            KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = mxKeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.LastModifiedBy.MustBeUserKey = mxKeyFieldDefList.LastModifiedBy.MustBeUserKey;
            KeyFieldDefList.LastModifiedBy.MaximumCharacters = mxKeyFieldDefList.LastModifiedBy.MaximumCharacters;
            KeyFieldDefList.LastModifiedBy.MinimumCharacters = mxKeyFieldDefList.LastModifiedBy.MinimumCharacters;
            KeyFieldDefList.LastModifiedBy.Value = mxKeyFieldDefList.LastModifiedBy.Value;
            KeyFieldDefList.LastModifiedBy.Key = mxKeyFieldDefList.LastModifiedBy.Key;
            KeyFieldDefList.LastModifiedBy.OptionListDefined = mxKeyFieldDefList.LastModifiedBy.OptionListDefined;
            KeyFieldDefList.LastModifiedBy.OptionListExclusive = mxKeyFieldDefList.LastModifiedBy.OptionListExclusive;
            KeyFieldDefList.LastModifiedBy.Mandatory = mxKeyFieldDefList.LastModifiedBy.Mandatory;
            KeyFieldDefList.LastModifiedBy.OptionListId = mxKeyFieldDefList.LastModifiedBy.OptionListId;
            KeyFieldDefList.LastModifiedBy.ResourceId = mxKeyFieldDefList.LastModifiedBy.ResourceId;
            KeyFieldDefList.LastModifiedBy.Modifiable = mxKeyFieldDefList.LastModifiedBy.Modifiable;
            KeyFieldDefList.LastModifiedBy.FieldLabel = mxKeyFieldDefList.LastModifiedBy.FieldLabel;
            KeyFieldDefList.LastModifiedBy.FieldName = mxKeyFieldDefList.LastModifiedBy.FieldName;
            KeyFieldDefList.LastModifiedBy.Tag = mxKeyFieldDefList.LastModifiedBy.Tag;
            // DisplayName is only ever sent out. The inbound mapping never reads the client's
            // value.
            KeyFieldDefList.DisplayName = mxKeyFieldDefList.DisplayName;
            KeyFieldDefList.OwnerAddressBook = mxKeyFieldDefList.OwnerAddressBook;
            // The key is copied after the insert, so the caller receives whatever key the stored
            // object now holds and can use it in later calls.
            KeyFieldDefList.Key = mxKeyFieldDefList.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is translated into an error result. The ref parameter keeps
            // whatever state it had reached when the exception was thrown.
            success = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception's ErrorDetail and ErrorMessage, so
            // the client sees the data layer's text unchanged.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // A caller should test this flag before trusting the ref parameter, because errMsg is
        // non-null only when it is false.
        return success;
    }

    /// <summary>
    /// Checks whether a name is already used in a folder, passing ignoreKey through unchanged to
    /// the access call. The bool answer travels in ReturnValue, while the method's own result only
    /// says whether the call succeeded.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsOpportunityUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DetailFieldAccess access = abm.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the call returns normally. On an MxException it
            // keeps the value the caller sent in, so it must be ignored when the method returns
            // false.
            ReturnValue = access.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Reads the fiscal year start month through a detail field access object and returns it in
    /// ReturnValue.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DetailFieldAccess access = abm.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The data layer's enum value is assigned straight to the ref parameter below with no
            // conversion step.
            Valraria.Data.FiscalYearStartMonth mxReturnValue = access.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = mxReturnValue;
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Builds an array of web-service Group objects from the data layer's group list. The login
    /// string is used twice: once to create the access object and again as the argument to the
    /// lookup.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ActionPlanAccess access = abm.CreateActionPlanAccess(sLoginString);
            access.PopulateFieldLabels = false;
            Valraria.Data.GroupList mxReturnValue = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized to the list's Count. An empty list yields a zero-length array,
            // not null; for example, three groups give an array of length 3 filled in index order.
            ReturnValue = new Group[mxReturnValue.Count];
            for (int i=0;i<mxReturnValue.Count;i++)
            {
                // Array elements start as null, so each slot needs its own Group instance before
                // its sub-fields can be assigned.
                ReturnValue[i] = new Group();
                // Each of the three fields (InternalGroupId, Name, Id) gets the same full property
                // copy, so the client sees the same constraints and labels the data layer holds.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = mxReturnValue[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = mxReturnValue[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = mxReturnValue[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = mxReturnValue[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = mxReturnValue[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = mxReturnValue[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = mxReturnValue[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = mxReturnValue[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = mxReturnValue[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = mxReturnValue[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = mxReturnValue[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = mxReturnValue[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = mxReturnValue[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = mxReturnValue[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = mxReturnValue[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = mxReturnValue[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = mxReturnValue[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = mxReturnValue[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = mxReturnValue[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = mxReturnValue[i].Name.Value;
                ReturnValue[i].Name.Key = mxReturnValue[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = mxReturnValue[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = mxReturnValue[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = mxReturnValue[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = mxReturnValue[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = mxReturnValue[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = mxReturnValue[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = mxReturnValue[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = mxReturnValue[i].Name.FieldName;
                ReturnValue[i].Name.Tag = mxReturnValue[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = mxReturnValue[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = mxReturnValue[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = mxReturnValue[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = mxReturnValue[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = mxReturnValue[i].Id.Value;
                ReturnValue[i].Id.Key = mxReturnValue[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = mxReturnValue[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = mxReturnValue[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = mxReturnValue[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = mxReturnValue[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = mxReturnValue[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = mxReturnValue[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = mxReturnValue[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = mxReturnValue[i].Id.FieldName;
                ReturnValue[i].Id.Tag = mxReturnValue[i].Id.Tag;
                // OwnerAddressBook and Key are copied last for each element and sit on the group
                // itself rather than on a field.
                ReturnValue[i].OwnerAddressBook = mxReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = mxReturnValue[i].Key;
            }
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Returns the next quarter end date as a string, taking whatever text format the access call
    /// produces.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CustomAccess access = abm.CreateCustomAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // As in the other methods, ReturnValue keeps the caller's incoming value if this call
            // throws an MxException.
            ReturnValue = access.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

}
