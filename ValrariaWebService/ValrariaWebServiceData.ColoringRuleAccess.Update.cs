/*
 * Exposes SOAP web methods that each forward one call to a typed access object from the data
 * layer. Every method follows the same path: fetch the address book master, create the access
 * object for the caller's login string, switch off field label population, run one operation, and
 * return true. An MxException is caught and turned into a false result with an ErrorMessage. Any
 * other exception type is not caught and leaves the method. ColoringRuleAccessUpdate also copies
 * the caller's rule into a new data-layer object field by field before the update, then copies
 * values and field metadata back through its ref parameter.
 */
#pragma warning disable 1591

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Updates a coloring rule from the caller's copy and returns the stored state in the same ref
    /// parameter. The result is true when no MxException occurred. On an MxException, errMsg
    /// carries its Message and Detail, and pColoringRule keeps the values the caller sent, because
    /// the copy-back comes after Update.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessUpdate(string sLoginString, ref ColoringRule pColoringRule, out ErrorMessage errMsg)  {
        // Only the catch block clears this flag, so reaching the end of the try block means
        // success.
        bool ok = true;
        // Assigned first because errMsg is an out parameter and must be set on every path. It
        // stays null when the call succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColoringRuleAccess access = addressBookMaster.CreateColoringRuleAccess(sLoginString);
            // Set on the access object before Update runs. FieldLabel values are still copied back
            // from data further down, whatever this setting leaves in them.
            access.PopulateFieldLabels = false;
            
            // A fresh instance is filled in below, so every Modifiable test reads this new
            // object's flags, not the flags the caller sent in pColoringRule.
            Valraria.Data.ColoringRule data = new Valraria.Data.ColoringRule();
            // The key is applied only when it is non-null and has at least one character. A null
            // or empty key leaves the key the new instance was built with, so the caller cannot
            // blank it out this way.
            if (pColoringRule.Key != null && pColoringRule.Key.Length > 0)
            {
                 data.ResetKey(pColoringRule.Key);
            }
            // Each field is copied only if the new object reports it as modifiable. Inside that, a
            // null incoming Value is skipped so the instance's existing value survives, while Tag
            // is copied even when null. Example: Name.Value null and Tag "x" gives data.Name
            // keeping its value and getting Tag "x".
            if (data.Name.Modifiable)
            {
                if(pColoringRule.Name.Value != null)
                {
                    data.Name.Value = pColoringRule.Name.Value;
                }
                data.Name.Tag = pColoringRule.Name.Tag;
             }
            if (data.Creator.Modifiable)
            {
                if(pColoringRule.Creator.Value != null)
                {
                    data.Creator.Value = pColoringRule.Creator.Value;
                }
                data.Creator.Tag = pColoringRule.Creator.Tag;
             }
            if (data.ObjectType.Modifiable)
            {
                // ObjectType has no null test on Value, unlike the string-style fields around it,
                // so whatever the caller sent is assigned once the field is modifiable.
                data.ObjectType.Value = pColoringRule.ObjectType.Value;
                data.ObjectType.Tag = pColoringRule.ObjectType.Tag;
             }
            if (data.Owner.Modifiable)
            {
                if(pColoringRule.Owner.Value != null)
                {
                    data.Owner.Value = pColoringRule.Owner.Value;
                }
                data.Owner.Tag = pColoringRule.Owner.Tag;
             }
            if (data.ReadAccess.Modifiable)
            {
                if(pColoringRule.ReadAccess.Value != null)
                {
                    data.ReadAccess.Value = pColoringRule.ReadAccess.Value;
                }
                data.ReadAccess.Tag = pColoringRule.ReadAccess.Tag;
             }
            if (data.IsPrivate.Modifiable)
            {
                // IsPrivate is likewise copied without a null test, in the same way as ObjectType.
                data.IsPrivate.Value = pColoringRule.IsPrivate.Value;
                data.IsPrivate.Tag = pColoringRule.IsPrivate.Tag;
             }
            if (data.CreationDate.Modifiable)
            {
                // The three parts of the date are copied separately, each only when non-null, in
                // the order time, date, then full value. A caller may send just one part and leave
                // the others at the instance's values.
                if(pColoringRule.CreationDate.TimeValue != null)
                {
                    data.CreationDate.TimeValue = pColoringRule.CreationDate.TimeValue;
                }
                if(pColoringRule.CreationDate.DateValue != null)
                {
                    data.CreationDate.DateValue = pColoringRule.CreationDate.DateValue;
                }
                if(pColoringRule.CreationDate.Value != null)
                {
                    data.CreationDate.Value = pColoringRule.CreationDate.Value;
                }
                data.CreationDate.Tag = pColoringRule.CreationDate.Tag;
             }
            if (data.ModifiedBy.Modifiable)
            {
                if(pColoringRule.ModifiedBy.Value != null)
                {
                    data.ModifiedBy.Value = pColoringRule.ModifiedBy.Value;
                }
                data.ModifiedBy.Tag = pColoringRule.ModifiedBy.Tag;
             }
            if (data.LastModifyDate.Modifiable)
            {
                // Same three-part copy as CreationDate, with each non-null part assigned
                // independently.
                if(pColoringRule.LastModifyDate.TimeValue != null)
                {
                    data.LastModifyDate.TimeValue = pColoringRule.LastModifyDate.TimeValue;
                }
                if(pColoringRule.LastModifyDate.DateValue != null)
                {
                    data.LastModifyDate.DateValue = pColoringRule.LastModifyDate.DateValue;
                }
                if(pColoringRule.LastModifyDate.Value != null)
                {
                    data.LastModifyDate.Value = pColoringRule.LastModifyDate.Value;
                }
                data.LastModifyDate.Tag = pColoringRule.LastModifyDate.Tag;
             }
            // OwnerAddressBook has no Modifiable flag to check here. It is taken from the caller
            // whenever it is non-null and otherwise left as the new instance holds it.
            if (pColoringRule.OwnerAddressBook != null)
            {
                   data.OwnerAddressBook = pColoringRule.OwnerAddressBook;
             }
            // This is the only call that writes the rule. If it throws MxException, control jumps
            // to the catch, none of the copy-back below runs, and the caller's object is returned
            // as sent.
            access.Update(data);
            // From here every field is mirrored back unconditionally, with constraints, flags,
            // Value and Tag alike. A value the caller sent for a field that was not modifiable is
            // overwritten by what data holds after the update.
            pColoringRule.Name.MustBeUserOrGroupKey = data.Name.MustBeUserOrGroupKey;
            pColoringRule.Name.MustBeUserKey = data.Name.MustBeUserKey;
            pColoringRule.Name.MaximumCharacters = data.Name.MaximumCharacters;
            pColoringRule.Name.MinimumCharacters = data.Name.MinimumCharacters;
            pColoringRule.Name.Value = data.Name.Value;
            pColoringRule.Name.Key = data.Name.Key;
            pColoringRule.Name.OptionListDefined = data.Name.OptionListDefined;
            pColoringRule.Name.OptionListExclusive = data.Name.OptionListExclusive;
            pColoringRule.Name.Mandatory = data.Name.Mandatory;
            pColoringRule.Name.OptionListId = data.Name.OptionListId;
            pColoringRule.Name.ResourceId = data.Name.ResourceId;
            pColoringRule.Name.Modifiable = data.Name.Modifiable;
            pColoringRule.Name.FieldLabel = data.Name.FieldLabel;
            pColoringRule.Name.FieldName = data.Name.FieldName;
            pColoringRule.Name.Tag = data.Name.Tag;
            // Creator, Owner, ReadAccess and ModifiedBy are copied back with the same set of
            // properties as Name, including the user and group key constraints and the character
            // limits.
            pColoringRule.Creator.MustBeUserOrGroupKey = data.Creator.MustBeUserOrGroupKey;
            pColoringRule.Creator.MustBeUserKey = data.Creator.MustBeUserKey;
            pColoringRule.Creator.MaximumCharacters = data.Creator.MaximumCharacters;
            pColoringRule.Creator.MinimumCharacters = data.Creator.MinimumCharacters;
            pColoringRule.Creator.Value = data.Creator.Value;
            pColoringRule.Creator.Key = data.Creator.Key;
            pColoringRule.Creator.OptionListDefined = data.Creator.OptionListDefined;
            pColoringRule.Creator.OptionListExclusive = data.Creator.OptionListExclusive;
            pColoringRule.Creator.Mandatory = data.Creator.Mandatory;
            pColoringRule.Creator.OptionListId = data.Creator.OptionListId;
            pColoringRule.Creator.ResourceId = data.Creator.ResourceId;
            pColoringRule.Creator.Modifiable = data.Creator.Modifiable;
            pColoringRule.Creator.FieldLabel = data.Creator.FieldLabel;
            pColoringRule.Creator.FieldName = data.Creator.FieldName;
            pColoringRule.Creator.Tag = data.Creator.Tag;
            // ObjectType carries MinimumValue and MaximumValue instead of character limits and
            // user-key flags. Its Modifiable flag is copied first here, whereas the string fields
            // copy it near the end.
            pColoringRule.ObjectType.Modifiable = data.ObjectType.Modifiable;
            pColoringRule.ObjectType.Value = data.ObjectType.Value;
            pColoringRule.ObjectType.MaximumValue = data.ObjectType.MaximumValue;
            pColoringRule.ObjectType.MinimumValue = data.ObjectType.MinimumValue;
            pColoringRule.ObjectType.Key = data.ObjectType.Key;
            pColoringRule.ObjectType.OptionListDefined = data.ObjectType.OptionListDefined;
            pColoringRule.ObjectType.OptionListExclusive = data.ObjectType.OptionListExclusive;
            pColoringRule.ObjectType.Mandatory = data.ObjectType.Mandatory;
            pColoringRule.ObjectType.OptionListId = data.ObjectType.OptionListId;
            pColoringRule.ObjectType.ResourceId = data.ObjectType.ResourceId;
            pColoringRule.ObjectType.FieldLabel = data.ObjectType.FieldLabel;
            pColoringRule.ObjectType.FieldName = data.ObjectType.FieldName;
            pColoringRule.ObjectType.Tag = data.ObjectType.Tag;
            pColoringRule.Owner.MustBeUserOrGroupKey = data.Owner.MustBeUserOrGroupKey;
            pColoringRule.Owner.MustBeUserKey = data.Owner.MustBeUserKey;
            pColoringRule.Owner.MaximumCharacters = data.Owner.MaximumCharacters;
            pColoringRule.Owner.MinimumCharacters = data.Owner.MinimumCharacters;
            pColoringRule.Owner.Value = data.Owner.Value;
            pColoringRule.Owner.Key = data.Owner.Key;
            pColoringRule.Owner.OptionListDefined = data.Owner.OptionListDefined;
            pColoringRule.Owner.OptionListExclusive = data.Owner.OptionListExclusive;
            pColoringRule.Owner.Mandatory = data.Owner.Mandatory;
            pColoringRule.Owner.OptionListId = data.Owner.OptionListId;
            pColoringRule.Owner.ResourceId = data.Owner.ResourceId;
            pColoringRule.Owner.Modifiable = data.Owner.Modifiable;
            pColoringRule.Owner.FieldLabel = data.Owner.FieldLabel;
            pColoringRule.Owner.FieldName = data.Owner.FieldName;
            pColoringRule.Owner.Tag = data.Owner.Tag;
            pColoringRule.ReadAccess.MustBeUserOrGroupKey = data.ReadAccess.MustBeUserOrGroupKey;
            pColoringRule.ReadAccess.MustBeUserKey = data.ReadAccess.MustBeUserKey;
            pColoringRule.ReadAccess.MaximumCharacters = data.ReadAccess.MaximumCharacters;
            pColoringRule.ReadAccess.MinimumCharacters = data.ReadAccess.MinimumCharacters;
            pColoringRule.ReadAccess.Value = data.ReadAccess.Value;
            pColoringRule.ReadAccess.Key = data.ReadAccess.Key;
            pColoringRule.ReadAccess.OptionListDefined = data.ReadAccess.OptionListDefined;
            pColoringRule.ReadAccess.OptionListExclusive = data.ReadAccess.OptionListExclusive;
            pColoringRule.ReadAccess.Mandatory = data.ReadAccess.Mandatory;
            pColoringRule.ReadAccess.OptionListId = data.ReadAccess.OptionListId;
            pColoringRule.ReadAccess.ResourceId = data.ReadAccess.ResourceId;
            pColoringRule.ReadAccess.Modifiable = data.ReadAccess.Modifiable;
            pColoringRule.ReadAccess.FieldLabel = data.ReadAccess.FieldLabel;
            pColoringRule.ReadAccess.FieldName = data.ReadAccess.FieldName;
            pColoringRule.ReadAccess.Tag = data.ReadAccess.Tag;
            // IsPrivate has no limits at all; only its value, key, option-list settings and labels
            // come back.
            pColoringRule.IsPrivate.Modifiable = data.IsPrivate.Modifiable;
            pColoringRule.IsPrivate.Value = data.IsPrivate.Value;
            pColoringRule.IsPrivate.Key = data.IsPrivate.Key;
            pColoringRule.IsPrivate.OptionListDefined = data.IsPrivate.OptionListDefined;
            pColoringRule.IsPrivate.OptionListExclusive = data.IsPrivate.OptionListExclusive;
            pColoringRule.IsPrivate.Mandatory = data.IsPrivate.Mandatory;
            pColoringRule.IsPrivate.OptionListId = data.IsPrivate.OptionListId;
            pColoringRule.IsPrivate.ResourceId = data.IsPrivate.ResourceId;
            pColoringRule.IsPrivate.FieldLabel = data.IsPrivate.FieldLabel;
            pColoringRule.IsPrivate.FieldName = data.IsPrivate.FieldName;
            pColoringRule.IsPrivate.Tag = data.IsPrivate.Tag;
            // Date fields also return NullPossible along with the three value parts, in the same
            // time, date, full-value order used on the way in.
            pColoringRule.CreationDate.NullPossible = data.CreationDate.NullPossible;
            pColoringRule.CreationDate.TimeValue = data.CreationDate.TimeValue;
            pColoringRule.CreationDate.DateValue = data.CreationDate.DateValue;
            pColoringRule.CreationDate.Value = data.CreationDate.Value;
            // The three patterns come from static members of MxDateTime, not from data. Every date
            // field in every response therefore gets the same patterns.
            pColoringRule.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.CreationDate.Key = data.CreationDate.Key;
            pColoringRule.CreationDate.OptionListDefined = data.CreationDate.OptionListDefined;
            pColoringRule.CreationDate.OptionListExclusive = data.CreationDate.OptionListExclusive;
            pColoringRule.CreationDate.Mandatory = data.CreationDate.Mandatory;
            pColoringRule.CreationDate.OptionListId = data.CreationDate.OptionListId;
            pColoringRule.CreationDate.ResourceId = data.CreationDate.ResourceId;
            pColoringRule.CreationDate.Modifiable = data.CreationDate.Modifiable;
            pColoringRule.CreationDate.FieldLabel = data.CreationDate.FieldLabel;
            pColoringRule.CreationDate.FieldName = data.CreationDate.FieldName;
            pColoringRule.CreationDate.Tag = data.CreationDate.Tag;
            pColoringRule.ModifiedBy.MustBeUserOrGroupKey = data.ModifiedBy.MustBeUserOrGroupKey;
            pColoringRule.ModifiedBy.MustBeUserKey = data.ModifiedBy.MustBeUserKey;
            pColoringRule.ModifiedBy.MaximumCharacters = data.ModifiedBy.MaximumCharacters;
            pColoringRule.ModifiedBy.MinimumCharacters = data.ModifiedBy.MinimumCharacters;
            pColoringRule.ModifiedBy.Value = data.ModifiedBy.Value;
            pColoringRule.ModifiedBy.Key = data.ModifiedBy.Key;
            pColoringRule.ModifiedBy.OptionListDefined = data.ModifiedBy.OptionListDefined;
            pColoringRule.ModifiedBy.OptionListExclusive = data.ModifiedBy.OptionListExclusive;
            pColoringRule.ModifiedBy.Mandatory = data.ModifiedBy.Mandatory;
            pColoringRule.ModifiedBy.OptionListId = data.ModifiedBy.OptionListId;
            pColoringRule.ModifiedBy.ResourceId = data.ModifiedBy.ResourceId;
            pColoringRule.ModifiedBy.Modifiable = data.ModifiedBy.Modifiable;
            pColoringRule.ModifiedBy.FieldLabel = data.ModifiedBy.FieldLabel;
            pColoringRule.ModifiedBy.FieldName = data.ModifiedBy.FieldName;
            pColoringRule.ModifiedBy.Tag = data.ModifiedBy.Tag;
            // LastModifyDate returns the same set of properties as CreationDate, including the
            // shared static patterns.
            pColoringRule.LastModifyDate.NullPossible = data.LastModifyDate.NullPossible;
            pColoringRule.LastModifyDate.TimeValue = data.LastModifyDate.TimeValue;
            pColoringRule.LastModifyDate.DateValue = data.LastModifyDate.DateValue;
            pColoringRule.LastModifyDate.Value = data.LastModifyDate.Value;
            pColoringRule.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.LastModifyDate.Key = data.LastModifyDate.Key;
            pColoringRule.LastModifyDate.OptionListDefined = data.LastModifyDate.OptionListDefined;
            pColoringRule.LastModifyDate.OptionListExclusive = data.LastModifyDate.OptionListExclusive;
            pColoringRule.LastModifyDate.Mandatory = data.LastModifyDate.Mandatory;
            pColoringRule.LastModifyDate.OptionListId = data.LastModifyDate.OptionListId;
            pColoringRule.LastModifyDate.ResourceId = data.LastModifyDate.ResourceId;
            pColoringRule.LastModifyDate.Modifiable = data.LastModifyDate.Modifiable;
            pColoringRule.LastModifyDate.FieldLabel = data.LastModifyDate.FieldLabel;
            pColoringRule.LastModifyDate.FieldName = data.LastModifyDate.FieldName;
            pColoringRule.LastModifyDate.Tag = data.LastModifyDate.Tag;
            // OwnerAddressBook and Key are copied back last, so the caller receives the key data
            // holds after Update, even when no key was sent in.
            pColoringRule.OwnerAddressBook = data.OwnerAddressBook;
            pColoringRule.Key = data.Key;
        }
        catch(MxException e)
        {
            // Only MxException is handled. The error text and detail are copied into a new
            // ErrorMessage, and false is returned without rethrowing.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
        
    /// <summary>
    /// Returns the logged-in database server string reported by a UdfAccess created for the login.
    /// The success flag and error handling are the same as the method above.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)  {
        bool ok = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UdfAccess access = addressBookMaster.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;
            
            // ReturnValue is assigned only when the call returns normally. On an MxException the
            // ref parameter keeps the value the caller passed in.
            ReturnValue = access.GetLoggedInDbServer();
        }
        catch(MxException e)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
        
    /// <summary>
    /// Passes fiscalYear through to the document access unchanged, with no range check at this
    /// layer, and returns the resulting string in ReturnValue.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)  {
        bool ok = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DocumentAccess access = addressBookMaster.CreateDocumentAccess(sLoginString);
            access.PopulateFieldLabels = false;
            
            // If GetQ3StartDate throws MxException, ReturnValue is not touched, so a caller should
            // check the returned bool before reading it.
            ReturnValue = access.GetQ3StartDate(fiscalYear);
        }
        catch(MxException e)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
        
    /// <summary>
    /// Same as UdfAccessGetLoggedInDbServer, but it goes through an AppointmentAccess created for
    /// the login.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)  {
        bool ok = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            AppointmentAccess access = addressBookMaster.CreateAppointmentAccess(sLoginString);
            access.PopulateFieldLabels = false;
            
            // As with the other wrappers, ReturnValue keeps the caller's incoming value when an
            // MxException occurs before this assignment.
            ReturnValue = access.GetLoggedInDbServer();
        }
        catch(MxException e)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
        
}
