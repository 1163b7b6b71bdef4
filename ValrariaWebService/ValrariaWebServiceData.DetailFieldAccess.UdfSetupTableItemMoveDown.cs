/*
 * Five SOAP web methods that each forward one request to the Valraria.Data library and report the
 * outcome as a bool plus an out ErrorMessage. Four of them create an access object from the
 * address book master and the caller's login string, and clear PopulateFieldLabels before the real
 * call. MxSearchStringMakeWDOC skips both steps and calls a static builder instead. The two
 * methods that take complex ref arguments copy the caller's web-side objects into library objects,
 * make the call, and then copy the library objects back over the caller's arguments. Only
 * MxException is caught and turned into an ErrorMessage; any other exception leaves the method
 * uncaught.
 */
using System;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Converts dAmount in the currency sCurrencyKey as of sEffectiveDateTime through the campaign
    /// account access object, and returns the figure through the ref ReturnValue.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only by the catch, so a call that completes without
        // an MxException always reports success.
        bool blnAccessResult = true;
        // An out parameter must be assigned on every path, and null here is what tells the caller
        // the call succeeded; the catch replaces it on failure.
        errMsg = null;

        try
        {
            // The access object is created per call from sLoginString, so no access state is
            // carried from one web request to the next inside this method.
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.CampaignAccountAccess obAccess = ab.CreateCampaignAccountAccess(sLoginString);

            // Set on the access object before the conversion so the flag is already in force for
            // that call.
            obAccess.PopulateFieldLabels = false;
            // ReturnValue is ref, so if the library throws before this assignment completes, the
            // caller gets back the value it sent; for example, a caller passing 0 receives 0
            // together with false.
            ReturnValue = obAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // From here on the failure path copies only ErrorDetail and ErrorMessage from the
            // exception; its type and stack trace are not passed on.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        // True with errMsg null on success, false with errMsg filled after an MxException.
        return blnAccessResult;
    }

    /// <summary>
    /// Asks the detail field access object to move the UDF setup table item named by
    /// udfSetupTableItemKey down; the move itself is done by the library and only success or an
    /// error comes back.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemMoveDown(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            // Same creation path as the other login-based methods: a detail field access object is
            // created for this login and used once.
            Valraria.Data.DetailFieldAccess obAccess = ab.CreateDetailFieldAccess(sLoginString);

            obAccess.PopulateFieldLabels = false;
            // Nothing is returned from the move; a key the library rejects shows up only as an
            // MxException mapped below.
            obAccess.UdfSetupTableItemMoveDown(udfSetupTableItemKey);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // Same mapping as in every method of this class, so clients can handle all of them
            // alike.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Builds a search string from the eight text criteria and returns it through ReturnValue;
    /// unlike the other methods it takes no login string and opens no access object.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeWDOC(string sDocText, string sStartDate, string sEndDate, string sDocName, string sMinimumSize, string sCreator, string sOwner, string sCategory, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            // All eight arguments go straight to the static MakeWDOC with no checks here, so any
            // validation of empty or malformed values is left to the library.
            ReturnValue = Valraria.Data.MxSearchString.MakeWDOC(sDocText, sStartDate, sEndDate, sDocName, sMinimumSize, sCreator, sOwner, sCategory);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // An MxException from MakeWDOC leaves ReturnValue as the caller sent it.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Replaces a group's rights with the list sent, then rewrites the caller's rightList from what
    /// the library left in its own list after the update.
    /// </summary>
    [WebMethod]
    public bool GroupAccessUpdateGroupRights(string sLoginString, string groupKey, ref Right[] rightList, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.GroupAccess obAccess = ab.CreateGroupAccess(sLoginString);

            obAccess.PopulateFieldLabels = false;

            // Filled in the same order as rightList, so index positions match between the two
            // lists when the loop finishes.
            Valraria.Data.RightList mxRightList = new Valraria.Data.RightList();
            int i;
            // Each incoming Right becomes a fresh Valraria.Data.Right of the same subtype, with its
            // permission flags or Access, RightCode, Key and OwnerAddressBook. A null rightList throws from the foreach, which is not an MxException
            // and so escapes the catch below.
            foreach (Right rt in rightList)
            {
                 // The zero is overwritten at once; Add returns the index of the entry just added,
                 // which the two lines below use to reach that same entry.
                 i = 0;
                 i = mxRightList.Add(NewEngineRight(rt));

                 // A null or empty key from the client is not passed on, so the new entry keeps
                 // whatever key the library gave it.
                 if (rt.Key != null && rt.Key.Length > 0)
                     mxRightList[i].ResetKey(rt.Key);

                 // A null owner is skipped in the same way, leaving the library entry's own value
                 // in place.
                 if (rt.OwnerAddressBook != null)
                    mxRightList[i].OwnerAddressBook = rt.OwnerAddressBook;
            }

            // If this throws an MxException, the copy-back loop never runs and the caller's
            // rightList is left exactly as sent.
            obAccess.UpdateGroupRights(groupKey, mxRightList);

            // mxRightList is walked after UpdateGroupRights, so each rightList slot is rebuilt from
            // whatever the library left at index j, which can be a more specific security type
            // than the Right sent in. Index j lines up with rightList only while the library
            // keeps the list's order and length as built in the loop above.
            for (int j = 0; j < mxRightList.Count; j++)
            {
                // A null entry in the library list comes back as a null slot rather than an
                // object.
                if (mxRightList[j] == null)
                    rightList[j] = null;
                else if (mxRightList[j].GetType().Equals(typeof(Valraria.Data.SecurityPermissions)))
                {
                    // GetType().Equals is an exact type test, so a subclass of
                    // Valraria.Data.SecurityPermissions does not match here and falls through to a
                    // later branch; this branch copies the four flags Delete, Modify, Insert and
                    // Read, plus RightCode, OwnerAddressBook and Key.
                    rightList[j] = new SecurityPermissions();
                    ((SecurityPermissions)rightList[j]).Delete = ((Valraria.Data.SecurityPermissions)mxRightList[j]).Delete;
                    ((SecurityPermissions)rightList[j]).Modify = ((Valraria.Data.SecurityPermissions)mxRightList[j]).Modify;
                    ((SecurityPermissions)rightList[j]).Insert = ((Valraria.Data.SecurityPermissions)mxRightList[j]).Insert;
                    ((SecurityPermissions)rightList[j]).Read = ((Valraria.Data.SecurityPermissions)mxRightList[j]).Read;
                    ((SecurityPermissions)rightList[j]).RightCode = ((Valraria.Data.SecurityPermissions)mxRightList[j]).RightCode;
                    ((SecurityPermissions)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)mxRightList[j]).OwnerAddressBook;
                    ((SecurityPermissions)rightList[j]).Key = ((Valraria.Data.SecurityPermissions)mxRightList[j]).Key;
                }
                else if (mxRightList[j].GetType().Equals(typeof(Valraria.Data.SecurityPrinting)))
                {
                    // Printing rights carry a single Access value instead of the four flags,
                    // copied with RightCode, OwnerAddressBook and Key.
                    rightList[j] = new SecurityPrinting();
                    ((SecurityPrinting)rightList[j]).Access = ((Valraria.Data.SecurityPrinting)mxRightList[j]).Access;
                    ((SecurityPrinting)rightList[j]).RightCode = ((Valraria.Data.SecurityPrinting)mxRightList[j]).RightCode;
                    ((SecurityPrinting)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)mxRightList[j]).OwnerAddressBook;
                    ((SecurityPrinting)rightList[j]).Key = ((Valraria.Data.SecurityPrinting)mxRightList[j]).Key;
                }
                else if (mxRightList[j].GetType().Equals(typeof(Valraria.Data.SecurityRole)))
                {
                    // For example, with two rights sent, if mxRightList[1] is exactly a
                    // Valraria.Data.SecurityRole after the update, rightList[1] becomes a new
                    // SecurityRole holding its Access, RightCode, OwnerAddressBook and Key.
                    rightList[j] = new SecurityRole();
                    ((SecurityRole)rightList[j]).Access = ((Valraria.Data.SecurityRole)mxRightList[j]).Access;
                    ((SecurityRole)rightList[j]).RightCode = ((Valraria.Data.SecurityRole)mxRightList[j]).RightCode;
                    ((SecurityRole)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityRole)mxRightList[j]).OwnerAddressBook;
                    ((SecurityRole)rightList[j]).Key = ((Valraria.Data.SecurityRole)mxRightList[j]).Key;
                }
                else if (mxRightList[j].GetType().Equals(typeof(Valraria.Data.SecurityPrivilege)))
                {
                    // Privilege rights are copied field for field like roles and printing rights.
                    rightList[j] = new SecurityPrivilege();
                    ((SecurityPrivilege)rightList[j]).Access = ((Valraria.Data.SecurityPrivilege)mxRightList[j]).Access;
                    ((SecurityPrivilege)rightList[j]).RightCode = ((Valraria.Data.SecurityPrivilege)mxRightList[j]).RightCode;
                    ((SecurityPrivilege)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)mxRightList[j]).OwnerAddressBook;
                    ((SecurityPrivilege)rightList[j]).Key = ((Valraria.Data.SecurityPrivilege)mxRightList[j]).Key;
                }
                else
                {
                    // Any other type, including subclasses of the four above, comes back as a
                    // plain Right.
                    rightList[j] = new Right();
                    // Only OwnerAddressBook and Key are copied in this branch; RightCode and any
                    // access values are not carried back to the caller.
                    rightList[j].OwnerAddressBook = (mxRightList[j]).OwnerAddressBook;
                    rightList[j].Key = (mxRightList[j]).Key;
                }
            }
        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // An MxException from the update or from building the list lands here with the same
            // ErrorMessage mapping as the other methods.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Inserts a key field definition list built from the caller's object, then overwrites that ref
    /// object field by field with what the library holds after the insert.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessInsertKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess obAccess = ab.CreateDetailFieldAccess(sLoginString);

            obAccess.PopulateFieldLabels = false;

            // The library object starts from its own defaults; the caller's object is only a
            // source of values copied in below.
            Valraria.Data.KeyFieldDefinitionList mxKeyFieldDefList = new Valraria.Data.KeyFieldDefinitionList();

            // A null or empty key is not passed on, leaving the fresh object's key as created.
            if (KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0)
                mxKeyFieldDefList.ResetKey(KeyFieldDefList.Key);
            // The Modifiable test reads the library object's flag, not the caller's, so the
            // library decides which fields a client may set; values sent for a non-modifiable
            // field are silently dropped.
            if (mxKeyFieldDefList.Owner.Modifiable)
            {
                // Value is copied only when non-null, so a null leaves the library default, while
                // Tag on the next line is copied even when null.
                if (KeyFieldDefList.Owner.Value != null)
                    mxKeyFieldDefList.Owner.Value = KeyFieldDefList.Owner.Value;
                mxKeyFieldDefList.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }
            // Name, Creator, RequestedBy and LastModifiedBy follow the same rule as Owner:
            // non-null Value, then Tag always.
            if (mxKeyFieldDefList.Name.Modifiable)
            {
                if (KeyFieldDefList.Name.Value != null)
                    mxKeyFieldDefList.Name.Value = KeyFieldDefList.Name.Value;
                mxKeyFieldDefList.Name.Tag = KeyFieldDefList.Name.Tag;
            }
            if (mxKeyFieldDefList.Creator.Modifiable)
            {
                if (KeyFieldDefList.Creator.Value != null)
                    mxKeyFieldDefList.Creator.Value = KeyFieldDefList.Creator.Value;
                mxKeyFieldDefList.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }
            if (mxKeyFieldDefList.RequestedBy.Modifiable)
            {
                if (KeyFieldDefList.RequestedBy.Value != null)
                    mxKeyFieldDefList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
                mxKeyFieldDefList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }
            // Date fields have three parts; each of TimeValue, DateValue and Value is copied only
            // when non-null, so a client may send just one part and leave the others at their
            // defaults.
            if (mxKeyFieldDefList.CreationDate.Modifiable)
            {
                if (KeyFieldDefList.CreationDate.TimeValue != null)
                    mxKeyFieldDefList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
                if (KeyFieldDefList.CreationDate.DateValue != null)
                    mxKeyFieldDefList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
                if (KeyFieldDefList.CreationDate.Value != null)
                    mxKeyFieldDefList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
                mxKeyFieldDefList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }
            if (mxKeyFieldDefList.LastModifiedDate.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
                    mxKeyFieldDefList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
                if (KeyFieldDefList.LastModifiedDate.DateValue != null)
                    mxKeyFieldDefList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
                if (KeyFieldDefList.LastModifiedDate.Value != null)
                    mxKeyFieldDefList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
                mxKeyFieldDefList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }
            if (mxKeyFieldDefList.LastModifiedBy.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedBy.Value != null)
                    mxKeyFieldDefList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
                mxKeyFieldDefList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }
            // Copied regardless of any Modifiable flag, but only when non-null.
            if (KeyFieldDefList.OwnerAddressBook != null)
                mxKeyFieldDefList.OwnerAddressBook = KeyFieldDefList.OwnerAddressBook;
            // After the insert, every property is read back from mxKeyFieldDefList so the caller's ref object
            // reflects what the library stored, including any key it assigned, rather than what
            // was sent.
            obAccess.InsertKeyFieldDefinitionList(mxKeyFieldDefList);
            // None of this read-back runs if the insert throws an MxException, so on failure the
            // caller's object stays exactly as sent.
            KeyFieldDefList.Owner.MustBeUserOrGroupKey = mxKeyFieldDefList.Owner.MustBeUserOrGroupKey;
            KeyFieldDefList.Owner.MustBeUserKey = mxKeyFieldDefList.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters = mxKeyFieldDefList.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters = mxKeyFieldDefList.Owner.MinimumCharacters;
            KeyFieldDefList.Owner.Value = mxKeyFieldDefList.Owner.Value;
            KeyFieldDefList.Owner.Key = mxKeyFieldDefList.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined = mxKeyFieldDefList.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive = mxKeyFieldDefList.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory = mxKeyFieldDefList.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId = mxKeyFieldDefList.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId = mxKeyFieldDefList.Owner.ResourceId;
            // The caller's Modifiable is overwritten with the library's flag, so a later call sees
            // which fields the library will accept.
            KeyFieldDefList.Owner.Modifiable = mxKeyFieldDefList.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel = mxKeyFieldDefList.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName = mxKeyFieldDefList.Owner.FieldName;
            // Each of the other text fields is read back with the same set of properties as Owner,
            // from MustBeUserOrGroupKey through Tag.
            KeyFieldDefList.Owner.Tag = mxKeyFieldDefList.Owner.Tag;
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
            // Date fields are read back with NullPossible and their three value parts in place of
            // the character limits and key-type flags used for text fields.
            KeyFieldDefList.CreationDate.NullPossible = mxKeyFieldDefList.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue = mxKeyFieldDefList.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue = mxKeyFieldDefList.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value = mxKeyFieldDefList.CreationDate.Value;
            // The three patterns come from static members of MxDateTime, not from this field, so
            // every date field returned carries the same patterns.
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
            // LastModifiedDate is read back the same way as CreationDate, including the static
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
            // DisplayName is never sent to the library above but is always read back, so the
            // caller's value is replaced by the library's.
            KeyFieldDefList.DisplayName = mxKeyFieldDefList.DisplayName;
            KeyFieldDefList.OwnerAddressBook = mxKeyFieldDefList.OwnerAddressBook;
            // The key is read back last, so after a successful insert the caller holds the key the
            // library object ended with, whether it came from ResetKey or from the library itself.
            KeyFieldDefList.Key = mxKeyFieldDefList.Key;
        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // Failure here means false and a filled errMsg, with KeyFieldDefList as sent.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        // The bool and errMsg are the only signals of failure; KeyFieldDefList is not cleared on
        // error.
        return blnAccessResult;
    }
}
