using System;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Converts an amount in the given currency to the corporate currency as of the given date and
    /// time. ReturnValue is written only on success; on an MxException it keeps the value the
    /// caller passed in.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        // The method reports success unless the library throws an MxException; any other exception
        // type is not caught and leaves the call.
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.CampaignAccountAccess obAccess = ab.CreateCampaignAccountAccess(sLoginString);

            // Field labels are not needed for this call, so label loading is turned off before the
            // operation.
            obAccess.PopulateFieldLabels = false;
            ReturnValue = obAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            // The library's detail and message are handed back to the caller in errMsg, which
            // stays null on success.
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Moves one setup table item down by key; nothing is returned beyond the success flag.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupTableItemMoveDown(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess obAccess = ab.CreateDetailFieldAccess(sLoginString);

            obAccess.PopulateFieldLabels = false;
            obAccess.UdfSetupTableItemMoveDown(udfSetupTableItemKey);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Builds a document search string from the given criteria without an address book or login.
    /// All inputs are strings, so any parsing of dates or size happens inside MakeWDOC.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeWDOC(string sDocText, string sStartDate, string sEndDate, string sDocName, string sMinimumSize, string sCreator, string sOwner, string sCategory, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool blnAccessResult = true;
        errMsg = null;

        try
        {
            ReturnValue = Valraria.Data.MxSearchString.MakeWDOC(sDocText, sStartDate, sEndDate, sDocName, sMinimumSize, sCreator, sOwner, sCategory);

        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Sends the group's rights to the library and rewrites rightList in place from the library's
    /// result. On an MxException thrown partway through the copy-back, rightList may hold a mix of
    /// rebuilt and original entries.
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

            Valraria.Data.RightList param2 = new Valraria.Data.RightList();
            int i;
            // Each incoming Right becomes a fresh Valraria.Data.Right of the same subtype, with its
            // permission flags or Access, RightCode, Key and OwnerAddressBook. A null rightList throws from the foreach, which is not an MxException
            // and so escapes the catch below.
            foreach (Right rt in rightList)
            {
                 i = 0;
                 // Add returns the index of the new item, and that index is what the following
                 // lines use to reach it; the zero written just before is always overwritten.
                 i = param2.Add(NewEngineRight(rt));

                 // A null or empty key leaves the new Right with the key it was created with, so
                 // the library receives it without an explicit key.
                 if (rt.Key != null && rt.Key.Length > 0)
                     param2[i].ResetKey(rt.Key);

                 if (rt.OwnerAddressBook != null)
                    param2[i].OwnerAddressBook = rt.OwnerAddressBook;
            }

            obAccess.UpdateGroupRights(groupKey, param2);

            // param2 is walked after UpdateGroupRights, so each rightList slot is rebuilt from
            // whatever the library left at index j, which can be a more specific security type
            // than the Right sent in. Index j lines up with rightList only while the library
            // keeps the list's order and length as built in the loop above.
            for (int j = 0; j < param2.Count; j++)
            {
                // Types are matched exactly with GetType().Equals, not with "is", so a subclass of
                // one of these security types falls through to the plain Right branch and keeps
                // only OwnerAddressBook and Key.
                if (param2[j] == null)
                    rightList[j] = null;
                else if (param2[j].GetType().Equals(typeof(Valraria.Data.SecurityPermissions)))
                {
                    rightList[j] = new SecurityPermissions();
                    ((SecurityPermissions)rightList[j]).Delete = ((Valraria.Data.SecurityPermissions)param2[j]).Delete;
                    ((SecurityPermissions)rightList[j]).Modify = ((Valraria.Data.SecurityPermissions)param2[j]).Modify;
                    ((SecurityPermissions)rightList[j]).Insert = ((Valraria.Data.SecurityPermissions)param2[j]).Insert;
                    ((SecurityPermissions)rightList[j]).Read = ((Valraria.Data.SecurityPermissions)param2[j]).Read;
                    ((SecurityPermissions)rightList[j]).RightCode = ((Valraria.Data.SecurityPermissions)param2[j]).RightCode;
                    ((SecurityPermissions)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)param2[j]).OwnerAddressBook;
                    ((SecurityPermissions)rightList[j]).Key = ((Valraria.Data.SecurityPermissions)param2[j]).Key;
                }
                else if (param2[j].GetType().Equals(typeof(Valraria.Data.SecurityPrinting)))
                {
                    rightList[j] = new SecurityPrinting();
                    ((SecurityPrinting)rightList[j]).Access = ((Valraria.Data.SecurityPrinting)param2[j]).Access;
                    ((SecurityPrinting)rightList[j]).RightCode = ((Valraria.Data.SecurityPrinting)param2[j]).RightCode;
                    ((SecurityPrinting)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)param2[j]).OwnerAddressBook;
                    ((SecurityPrinting)rightList[j]).Key = ((Valraria.Data.SecurityPrinting)param2[j]).Key;
                }
                else if (param2[j].GetType().Equals(typeof(Valraria.Data.SecurityRole)))
                {
                    rightList[j] = new SecurityRole();
                    ((SecurityRole)rightList[j]).Access = ((Valraria.Data.SecurityRole)param2[j]).Access;
                    ((SecurityRole)rightList[j]).RightCode = ((Valraria.Data.SecurityRole)param2[j]).RightCode;
                    ((SecurityRole)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityRole)param2[j]).OwnerAddressBook;
                    ((SecurityRole)rightList[j]).Key = ((Valraria.Data.SecurityRole)param2[j]).Key;
                }
                else if (param2[j].GetType().Equals(typeof(Valraria.Data.SecurityPrivilege)))
                {
                    rightList[j] = new SecurityPrivilege();
                    ((SecurityPrivilege)rightList[j]).Access = ((Valraria.Data.SecurityPrivilege)param2[j]).Access;
                    ((SecurityPrivilege)rightList[j]).RightCode = ((Valraria.Data.SecurityPrivilege)param2[j]).RightCode;
                    ((SecurityPrivilege)rightList[j]).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)param2[j]).OwnerAddressBook;
                    ((SecurityPrivilege)rightList[j]).Key = ((Valraria.Data.SecurityPrivilege)param2[j]).Key;
                }
                else
                {
                    // Fallback for any right type not listed above: only the two base fields
                    // survive the trip back to the caller.
                    rightList[j] = new Right();
                    rightList[j].OwnerAddressBook = (param2[j]).OwnerAddressBook;
                    rightList[j].Key = (param2[j]).Key;
                }
            }
        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }

    /// <summary>
    /// Inserts one key field definition list and writes the stored state back into the caller's
    /// object. On an MxException the caller's object is left as sent.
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

            Valraria.Data.KeyFieldDefinitionList param2 = new Valraria.Data.KeyFieldDefinitionList();

            // As with rights, a missing or empty key leaves the new list with its default key.
            if (KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0)
                param2.ResetKey(KeyFieldDefList.Key);
            // Each field is copied in only when the freshly created library object reports it as
            // modifiable; fields that are not modifiable keep the library's own values and the
            // caller's input for them is dropped. A null KeyFieldDefList or a null sub-field
            // throws before this point and is not caught as an MxException.
            if (param2.Owner.Modifiable)
            {
                // A null Value leaves the library default in place, while Tag is copied even when
                // null.
                if (KeyFieldDefList.Owner.Value != null)
                    param2.Owner.Value = KeyFieldDefList.Owner.Value;
                param2.Owner.Tag = KeyFieldDefList.Owner.Tag;
            }
            if (param2.Name.Modifiable)
            {
                if (KeyFieldDefList.Name.Value != null)
                    param2.Name.Value = KeyFieldDefList.Name.Value;
                param2.Name.Tag = KeyFieldDefList.Name.Tag;
            }
            if (param2.Creator.Modifiable)
            {
                if (KeyFieldDefList.Creator.Value != null)
                    param2.Creator.Value = KeyFieldDefList.Creator.Value;
                param2.Creator.Tag = KeyFieldDefList.Creator.Tag;
            }
            if (param2.RequestedBy.Modifiable)
            {
                if (KeyFieldDefList.RequestedBy.Value != null)
                    param2.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
                param2.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
            }
            if (param2.CreationDate.Modifiable)
            {
                // TimeValue and DateValue are set before Value, so if Value is given it is applied
                // last.
                if (KeyFieldDefList.CreationDate.TimeValue != null)
                    param2.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
                if (KeyFieldDefList.CreationDate.DateValue != null)
                    param2.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
                if (KeyFieldDefList.CreationDate.Value != null)
                    param2.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
                param2.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
            }
            if (param2.LastModifiedDate.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
                    param2.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
                if (KeyFieldDefList.LastModifiedDate.DateValue != null)
                    param2.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
                if (KeyFieldDefList.LastModifiedDate.Value != null)
                    param2.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
                param2.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
            }
            if (param2.LastModifiedBy.Modifiable)
            {
                if (KeyFieldDefList.LastModifiedBy.Value != null)
                    param2.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
                param2.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
            }
            // A null owner address book leaves the library default in place instead of clearing
            // it.
            if (KeyFieldDefList.OwnerAddressBook != null)
                param2.OwnerAddressBook = KeyFieldDefList.OwnerAddressBook;
            // After the insert, every property is read back from param2 so the caller's ref object
            // reflects what the library stored, including any key it assigned, rather than what
            // was sent.
            obAccess.InsertKeyFieldDefinitionList(param2);
            KeyFieldDefList.Owner.MustBeUserOrGroupKey = param2.Owner.MustBeUserOrGroupKey;
            KeyFieldDefList.Owner.MustBeUserKey = param2.Owner.MustBeUserKey;
            KeyFieldDefList.Owner.MaximumCharacters = param2.Owner.MaximumCharacters;
            KeyFieldDefList.Owner.MinimumCharacters = param2.Owner.MinimumCharacters;
            KeyFieldDefList.Owner.Value = param2.Owner.Value;
            KeyFieldDefList.Owner.Key = param2.Owner.Key;
            KeyFieldDefList.Owner.OptionListDefined = param2.Owner.OptionListDefined;
            KeyFieldDefList.Owner.OptionListExclusive = param2.Owner.OptionListExclusive;
            KeyFieldDefList.Owner.Mandatory = param2.Owner.Mandatory;
            KeyFieldDefList.Owner.OptionListId = param2.Owner.OptionListId;
            KeyFieldDefList.Owner.ResourceId = param2.Owner.ResourceId;
            // Modifiable is overwritten with the library's flag, so a caller that reuses this
            // object sees the same modifiable rules that governed the copy-in above.
            KeyFieldDefList.Owner.Modifiable = param2.Owner.Modifiable;
            KeyFieldDefList.Owner.FieldLabel = param2.Owner.FieldLabel;
            KeyFieldDefList.Owner.FieldName = param2.Owner.FieldName;
            KeyFieldDefList.Owner.Tag = param2.Owner.Tag;
            KeyFieldDefList.Name.MustBeUserOrGroupKey = param2.Name.MustBeUserOrGroupKey;
            KeyFieldDefList.Name.MustBeUserKey = param2.Name.MustBeUserKey;
            KeyFieldDefList.Name.MaximumCharacters = param2.Name.MaximumCharacters;
            KeyFieldDefList.Name.MinimumCharacters = param2.Name.MinimumCharacters;
            KeyFieldDefList.Name.Value = param2.Name.Value;
            KeyFieldDefList.Name.Key = param2.Name.Key;
            KeyFieldDefList.Name.OptionListDefined = param2.Name.OptionListDefined;
            KeyFieldDefList.Name.OptionListExclusive = param2.Name.OptionListExclusive;
            KeyFieldDefList.Name.Mandatory = param2.Name.Mandatory;
            KeyFieldDefList.Name.OptionListId = param2.Name.OptionListId;
            KeyFieldDefList.Name.ResourceId = param2.Name.ResourceId;
            KeyFieldDefList.Name.Modifiable = param2.Name.Modifiable;
            KeyFieldDefList.Name.FieldLabel = param2.Name.FieldLabel;
            KeyFieldDefList.Name.FieldName = param2.Name.FieldName;
            KeyFieldDefList.Name.Tag = param2.Name.Tag;
            KeyFieldDefList.Creator.MustBeUserOrGroupKey = param2.Creator.MustBeUserOrGroupKey;
            KeyFieldDefList.Creator.MustBeUserKey = param2.Creator.MustBeUserKey;
            KeyFieldDefList.Creator.MaximumCharacters = param2.Creator.MaximumCharacters;
            KeyFieldDefList.Creator.MinimumCharacters = param2.Creator.MinimumCharacters;
            KeyFieldDefList.Creator.Value = param2.Creator.Value;
            KeyFieldDefList.Creator.Key = param2.Creator.Key;
            KeyFieldDefList.Creator.OptionListDefined = param2.Creator.OptionListDefined;
            KeyFieldDefList.Creator.OptionListExclusive = param2.Creator.OptionListExclusive;
            KeyFieldDefList.Creator.Mandatory = param2.Creator.Mandatory;
            KeyFieldDefList.Creator.OptionListId = param2.Creator.OptionListId;
            KeyFieldDefList.Creator.ResourceId = param2.Creator.ResourceId;
            KeyFieldDefList.Creator.Modifiable = param2.Creator.Modifiable;
            KeyFieldDefList.Creator.FieldLabel = param2.Creator.FieldLabel;
            KeyFieldDefList.Creator.FieldName = param2.Creator.FieldName;
            KeyFieldDefList.Creator.Tag = param2.Creator.Tag;
            KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = param2.RequestedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.RequestedBy.MustBeUserKey = param2.RequestedBy.MustBeUserKey;
            KeyFieldDefList.RequestedBy.MaximumCharacters = param2.RequestedBy.MaximumCharacters;
            KeyFieldDefList.RequestedBy.MinimumCharacters = param2.RequestedBy.MinimumCharacters;
            KeyFieldDefList.RequestedBy.Value = param2.RequestedBy.Value;
            KeyFieldDefList.RequestedBy.Key = param2.RequestedBy.Key;
            KeyFieldDefList.RequestedBy.OptionListDefined = param2.RequestedBy.OptionListDefined;
            KeyFieldDefList.RequestedBy.OptionListExclusive = param2.RequestedBy.OptionListExclusive;
            KeyFieldDefList.RequestedBy.Mandatory = param2.RequestedBy.Mandatory;
            KeyFieldDefList.RequestedBy.OptionListId = param2.RequestedBy.OptionListId;
            KeyFieldDefList.RequestedBy.ResourceId = param2.RequestedBy.ResourceId;
            KeyFieldDefList.RequestedBy.Modifiable = param2.RequestedBy.Modifiable;
            KeyFieldDefList.RequestedBy.FieldLabel = param2.RequestedBy.FieldLabel;
            KeyFieldDefList.RequestedBy.FieldName = param2.RequestedBy.FieldName;
            KeyFieldDefList.RequestedBy.Tag = param2.RequestedBy.Tag;
            KeyFieldDefList.CreationDate.NullPossible = param2.CreationDate.NullPossible;
            KeyFieldDefList.CreationDate.TimeValue = param2.CreationDate.TimeValue;
            KeyFieldDefList.CreationDate.DateValue = param2.CreationDate.DateValue;
            KeyFieldDefList.CreationDate.Value = param2.CreationDate.Value;
            // The three date patterns are taken from static MxDateTime values, not from this field
            // instance, so every date field returns the same patterns.
            KeyFieldDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KeyFieldDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.CreationDate.Key = param2.CreationDate.Key;
            KeyFieldDefList.CreationDate.OptionListDefined = param2.CreationDate.OptionListDefined;
            KeyFieldDefList.CreationDate.OptionListExclusive = param2.CreationDate.OptionListExclusive;
            KeyFieldDefList.CreationDate.Mandatory = param2.CreationDate.Mandatory;
            KeyFieldDefList.CreationDate.OptionListId = param2.CreationDate.OptionListId;
            KeyFieldDefList.CreationDate.ResourceId = param2.CreationDate.ResourceId;
            KeyFieldDefList.CreationDate.Modifiable = param2.CreationDate.Modifiable;
            KeyFieldDefList.CreationDate.FieldLabel = param2.CreationDate.FieldLabel;
            KeyFieldDefList.CreationDate.FieldName = param2.CreationDate.FieldName;
            KeyFieldDefList.CreationDate.Tag = param2.CreationDate.Tag;
            KeyFieldDefList.LastModifiedDate.NullPossible = param2.LastModifiedDate.NullPossible;
            KeyFieldDefList.LastModifiedDate.TimeValue = param2.LastModifiedDate.TimeValue;
            KeyFieldDefList.LastModifiedDate.DateValue = param2.LastModifiedDate.DateValue;
            KeyFieldDefList.LastModifiedDate.Value = param2.LastModifiedDate.Value;
            KeyFieldDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            KeyFieldDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            KeyFieldDefList.LastModifiedDate.Key = param2.LastModifiedDate.Key;
            KeyFieldDefList.LastModifiedDate.OptionListDefined = param2.LastModifiedDate.OptionListDefined;
            KeyFieldDefList.LastModifiedDate.OptionListExclusive = param2.LastModifiedDate.OptionListExclusive;
            KeyFieldDefList.LastModifiedDate.Mandatory = param2.LastModifiedDate.Mandatory;
            KeyFieldDefList.LastModifiedDate.OptionListId = param2.LastModifiedDate.OptionListId;
            KeyFieldDefList.LastModifiedDate.ResourceId = param2.LastModifiedDate.ResourceId;
            KeyFieldDefList.LastModifiedDate.Modifiable = param2.LastModifiedDate.Modifiable;
            KeyFieldDefList.LastModifiedDate.FieldLabel = param2.LastModifiedDate.FieldLabel;
            KeyFieldDefList.LastModifiedDate.FieldName = param2.LastModifiedDate.FieldName;
            KeyFieldDefList.LastModifiedDate.Tag = param2.LastModifiedDate.Tag;
            KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = param2.LastModifiedBy.MustBeUserOrGroupKey;
            KeyFieldDefList.LastModifiedBy.MustBeUserKey = param2.LastModifiedBy.MustBeUserKey;
            KeyFieldDefList.LastModifiedBy.MaximumCharacters = param2.LastModifiedBy.MaximumCharacters;
            KeyFieldDefList.LastModifiedBy.MinimumCharacters = param2.LastModifiedBy.MinimumCharacters;
            KeyFieldDefList.LastModifiedBy.Value = param2.LastModifiedBy.Value;
            KeyFieldDefList.LastModifiedBy.Key = param2.LastModifiedBy.Key;
            KeyFieldDefList.LastModifiedBy.OptionListDefined = param2.LastModifiedBy.OptionListDefined;
            KeyFieldDefList.LastModifiedBy.OptionListExclusive = param2.LastModifiedBy.OptionListExclusive;
            KeyFieldDefList.LastModifiedBy.Mandatory = param2.LastModifiedBy.Mandatory;
            KeyFieldDefList.LastModifiedBy.OptionListId = param2.LastModifiedBy.OptionListId;
            KeyFieldDefList.LastModifiedBy.ResourceId = param2.LastModifiedBy.ResourceId;
            KeyFieldDefList.LastModifiedBy.Modifiable = param2.LastModifiedBy.Modifiable;
            KeyFieldDefList.LastModifiedBy.FieldLabel = param2.LastModifiedBy.FieldLabel;
            KeyFieldDefList.LastModifiedBy.FieldName = param2.LastModifiedBy.FieldName;
            KeyFieldDefList.LastModifiedBy.Tag = param2.LastModifiedBy.Tag;
            KeyFieldDefList.DisplayName = param2.DisplayName;
            KeyFieldDefList.OwnerAddressBook = param2.OwnerAddressBook;
            // Key is written last, after all fields, so on an MxException thrown earlier the
            // caller's object keeps the key it sent.
            KeyFieldDefList.Key = param2.Key;
        }
        // Handle cases where an MxAccess exception occurs/
        catch (Valraria.Data.MxException mxXcp)
        {
            blnAccessResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxXcp.ErrorDetail;
            errMsg.Message = mxXcp.ErrorMessage;
        }

        return blnAccessResult;
    }
}
