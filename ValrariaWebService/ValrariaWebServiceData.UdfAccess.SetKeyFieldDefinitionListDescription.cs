/*
 * Exposes two web methods that wrap data-layer access objects and report failures as a false
 * return plus an ErrorMessage. Both follow the same steps: get the address book master, create an
 * access object from the caller's login string, turn off field label population, make one
 * data-layer call, and catch only MxException. The first method builds a fresh data-layer key
 * field definition list from the caller's web service object. It copies inbound only the fields
 * the fresh object marks modifiable, sets the description, then copies every field back into the
 * ref parameter. The second returns the third-quarter end date for a fiscal year as a string.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Configuration;
using System.Xml.XPath;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Set the description that is contained in a KeyFieldDefinition list.
    /// </summary>
    /// <param name="sLoginString">The login string to connect to the Data.</param>
    /// <param name="sKeyFieldDefinitionList">the KeyFieldDefinition list where the description will get set.</param>
    /// <param name="sDescription">the description for the KeyFieldDefinition list.</param>
    /// <param name="errMsg">ErrorMessage</param>
    /// <returns>If successful it will return true, otherwise it will return false and errMsg will have the
    /// error message and detail.</returns>
    [WebMethod]
    public bool UdfAccessSetKeyFieldDefinitionListDescription(String sLoginString, ref KeyFieldDefinitionList sKeyFieldDefinitionList,
                                                              String sDescription, out ErrorMessage errMsg)
    {
        // Status starts true and only the MxException handler clears it, so a run that finishes
        // the try block reports success.
        bool status = true;
        // The out parameter must be assigned on every path; null here means no error when the
        // method returns true.
        errMsg = null;
        try
        {
            // Every data-layer call below goes through an access object created from this master,
            // so this lookup has to come first.
            Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // The login string is handed to the data layer here and is not checked in this method.
            Valraria.Data.UdfAccess csUdfAccess = oAddressBookMaster.CreateUdfAccess(sLoginString);
            // set the fields that will be returned.
            csUdfAccess.PopulateFieldLabels = false;
            // convert the web service object back to the data object
            Valraria.Data.KeyFieldDefinitionList oKeyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
            // The key is applied only when it is neither null nor empty. For example, a caller
            // sending Key = "" skips ResetKey, and the data object keeps whatever key its
            // constructor gave it.
            if ((sKeyFieldDefinitionList.Key != null) &&
                (sKeyFieldDefinitionList.Key.Length > 0))
            {
                // ResetKey runs before the Modifiable checks below, so those checks read the flags
                // of the object after its key has been reset.
                oKeyFieldDefinitionList.ResetKey(sKeyFieldDefinitionList.Key);
            }
            // The Modifiable flag comes from the new data object, not from the caller's copy, so
            // the data layer decides which fields a caller may change. A null inbound value skips
            // only the value copy; the Tag is still copied, so the modification flags arrive even
            // without a value.
            if (oKeyFieldDefinitionList.Owner.Modifiable)
            {
                if (sKeyFieldDefinitionList.Owner.Value != null)
                {
                    oKeyFieldDefinitionList.Owner.Value = sKeyFieldDefinitionList.Owner.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.Owner.Tag = sKeyFieldDefinitionList.Owner.Tag;
            }
            // The Name field uses the same rule as Owner: its value is copied only when modifiable
            // and non-null, and its Tag whenever it is modifiable.
            if (oKeyFieldDefinitionList.Name.Modifiable)
            {
                if (sKeyFieldDefinitionList.Name.Value != null)
                {
                    oKeyFieldDefinitionList.Name.Value = sKeyFieldDefinitionList.Name.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.Name.Tag = sKeyFieldDefinitionList.Name.Tag;
            }
            // The Creator field follows the same modifiable-then-non-null rule, with its Tag
            // copied whenever the field is modifiable.
            if (oKeyFieldDefinitionList.Creator.Modifiable)
            {
                if (sKeyFieldDefinitionList.Creator.Value != null)
                {
                    oKeyFieldDefinitionList.Creator.Value = sKeyFieldDefinitionList.Creator.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.Creator.Tag = sKeyFieldDefinitionList.Creator.Tag;
            }
            // The RequestedBy field follows the same rule as the other string fields above.
            if (oKeyFieldDefinitionList.RequestedBy.Modifiable)
            {
                if (sKeyFieldDefinitionList.RequestedBy.Value != null)
                {
                    oKeyFieldDefinitionList.RequestedBy.Value = sKeyFieldDefinitionList.RequestedBy.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.RequestedBy.Tag = sKeyFieldDefinitionList.RequestedBy.Tag;
            }
            // Date fields carry three separate parts, each copied on its own null check. A caller
            // may therefore send only some of them, for example a DateValue with a null TimeValue.
            // Value is assigned last of the three.
            if (oKeyFieldDefinitionList.CreationDate.Modifiable)
            {
                if (sKeyFieldDefinitionList.CreationDate.TimeValue != null)
                {
                    oKeyFieldDefinitionList.CreationDate.TimeValue = sKeyFieldDefinitionList.CreationDate.TimeValue;
                }
                if (sKeyFieldDefinitionList.CreationDate.DateValue != null)
                {
                    oKeyFieldDefinitionList.CreationDate.DateValue = sKeyFieldDefinitionList.CreationDate.DateValue;
                }
                if (sKeyFieldDefinitionList.CreationDate.Value != null)
                {
                    oKeyFieldDefinitionList.CreationDate.Value = sKeyFieldDefinitionList.CreationDate.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.CreationDate.Tag = sKeyFieldDefinitionList.CreationDate.Tag;
            }
            // LastModifiedDate is handled exactly like CreationDate: each part is copied when
            // non-null, and the Tag whenever the field is modifiable.
            if (oKeyFieldDefinitionList.LastModifiedDate.Modifiable)
            {
                if (sKeyFieldDefinitionList.LastModifiedDate.TimeValue != null)
                {
                    oKeyFieldDefinitionList.LastModifiedDate.TimeValue = sKeyFieldDefinitionList.LastModifiedDate.TimeValue;
                }
                if (sKeyFieldDefinitionList.LastModifiedDate.DateValue != null)
                {
                    oKeyFieldDefinitionList.LastModifiedDate.DateValue = sKeyFieldDefinitionList.LastModifiedDate.DateValue;
                }
                if (sKeyFieldDefinitionList.LastModifiedDate.Value != null)
                {
                    oKeyFieldDefinitionList.LastModifiedDate.Value = sKeyFieldDefinitionList.LastModifiedDate.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.LastModifiedDate.Tag = sKeyFieldDefinitionList.LastModifiedDate.Tag;
            }
            // LastModifiedBy uses the same rule as the other string fields.
            if (oKeyFieldDefinitionList.LastModifiedBy.Modifiable)
            {
                if (sKeyFieldDefinitionList.LastModifiedBy.Value != null)
                {
                    oKeyFieldDefinitionList.LastModifiedBy.Value = sKeyFieldDefinitionList.LastModifiedBy.Value;
                }
                // apply the flags in the field that showa if it has been modified
                oKeyFieldDefinitionList.LastModifiedBy.Tag = sKeyFieldDefinitionList.LastModifiedBy.Tag;
            }
            // OwnerAddressBook has no Modifiable check; any non-null value from the caller is
            // copied.
            if (sKeyFieldDefinitionList.OwnerAddressBook != null)
            {
                oKeyFieldDefinitionList.OwnerAddressBook = sKeyFieldDefinitionList.OwnerAddressBook;
            }
            // This is the only call that changes data. If it throws MxException, the copy-back
            // below is skipped. The ref parameter then keeps exactly what the caller sent, because
            // nothing before this line writes to it.
            csUdfAccess.SetKeyFieldDefinitionListDescription(oKeyFieldDefinitionList, sDescription);
            // Now we have to set the values in the web service object.
            sKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
            // From here on, each field is copied back without null checks. A null in the data
            // object therefore overwrites whatever the caller had, and constraints such as key
            // rules and length limits reach the caller.
            sKeyFieldDefinitionList.Owner.MustBeUserKey = oKeyFieldDefinitionList.Owner.MustBeUserKey;
            sKeyFieldDefinitionList.Owner.MaximumCharacters = oKeyFieldDefinitionList.Owner.MaximumCharacters;
            sKeyFieldDefinitionList.Owner.MinimumCharacters = oKeyFieldDefinitionList.Owner.MinimumCharacters;
            // Value is returned unconditionally, even for fields that were not modifiable and so
            // ignored the caller's input.
            sKeyFieldDefinitionList.Owner.Value = oKeyFieldDefinitionList.Owner.Value;
            sKeyFieldDefinitionList.Owner.Key = oKeyFieldDefinitionList.Owner.Key;
            sKeyFieldDefinitionList.Owner.OptionListDefined = oKeyFieldDefinitionList.Owner.OptionListDefined;
            sKeyFieldDefinitionList.Owner.OptionListExclusive = oKeyFieldDefinitionList.Owner.OptionListExclusive;
            sKeyFieldDefinitionList.Owner.Mandatory = oKeyFieldDefinitionList.Owner.Mandatory;
            sKeyFieldDefinitionList.Owner.OptionListId = oKeyFieldDefinitionList.Owner.OptionListId;
            sKeyFieldDefinitionList.Owner.ResourceId = oKeyFieldDefinitionList.Owner.ResourceId;
            // Sending back Modifiable lets the caller see which fields the data layer will accept
            // on a later call.
            sKeyFieldDefinitionList.Owner.Modifiable = oKeyFieldDefinitionList.Owner.Modifiable;
            sKeyFieldDefinitionList.Owner.FieldLabel = oKeyFieldDefinitionList.Owner.FieldLabel;
            sKeyFieldDefinitionList.Owner.FieldName = oKeyFieldDefinitionList.Owner.FieldName;
            sKeyFieldDefinitionList.Owner.Tag = oKeyFieldDefinitionList.Owner.Tag;
            // Name gets the same full copy-back as Owner, constraints included.
            sKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
            sKeyFieldDefinitionList.Name.MustBeUserKey = oKeyFieldDefinitionList.Name.MustBeUserKey;
            sKeyFieldDefinitionList.Name.MaximumCharacters = oKeyFieldDefinitionList.Name.MaximumCharacters;
            sKeyFieldDefinitionList.Name.MinimumCharacters = oKeyFieldDefinitionList.Name.MinimumCharacters;
            sKeyFieldDefinitionList.Name.Value = oKeyFieldDefinitionList.Name.Value;
            sKeyFieldDefinitionList.Name.Key = oKeyFieldDefinitionList.Name.Key;
            sKeyFieldDefinitionList.Name.OptionListDefined = oKeyFieldDefinitionList.Name.OptionListDefined;
            sKeyFieldDefinitionList.Name.OptionListExclusive = oKeyFieldDefinitionList.Name.OptionListExclusive;
            sKeyFieldDefinitionList.Name.Mandatory = oKeyFieldDefinitionList.Name.Mandatory;
            sKeyFieldDefinitionList.Name.OptionListId = oKeyFieldDefinitionList.Name.OptionListId;
            sKeyFieldDefinitionList.Name.ResourceId = oKeyFieldDefinitionList.Name.ResourceId;
            sKeyFieldDefinitionList.Name.Modifiable = oKeyFieldDefinitionList.Name.Modifiable;
            sKeyFieldDefinitionList.Name.FieldLabel = oKeyFieldDefinitionList.Name.FieldLabel;
            sKeyFieldDefinitionList.Name.FieldName = oKeyFieldDefinitionList.Name.FieldName;
            sKeyFieldDefinitionList.Name.Tag = oKeyFieldDefinitionList.Name.Tag;
            // Creator gets the same full copy-back.
            sKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = oKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
            sKeyFieldDefinitionList.Creator.MustBeUserKey = oKeyFieldDefinitionList.Creator.MustBeUserKey;
            sKeyFieldDefinitionList.Creator.MaximumCharacters = oKeyFieldDefinitionList.Creator.MaximumCharacters;
            sKeyFieldDefinitionList.Creator.MinimumCharacters = oKeyFieldDefinitionList.Creator.MinimumCharacters;
            sKeyFieldDefinitionList.Creator.Value = oKeyFieldDefinitionList.Creator.Value;
            sKeyFieldDefinitionList.Creator.Key = oKeyFieldDefinitionList.Creator.Key;
            sKeyFieldDefinitionList.Creator.OptionListDefined = oKeyFieldDefinitionList.Creator.OptionListDefined;
            sKeyFieldDefinitionList.Creator.OptionListExclusive = oKeyFieldDefinitionList.Creator.OptionListExclusive;
            sKeyFieldDefinitionList.Creator.Mandatory = oKeyFieldDefinitionList.Creator.Mandatory;
            sKeyFieldDefinitionList.Creator.OptionListId = oKeyFieldDefinitionList.Creator.OptionListId;
            sKeyFieldDefinitionList.Creator.ResourceId = oKeyFieldDefinitionList.Creator.ResourceId;
            sKeyFieldDefinitionList.Creator.Modifiable = oKeyFieldDefinitionList.Creator.Modifiable;
            sKeyFieldDefinitionList.Creator.FieldLabel = oKeyFieldDefinitionList.Creator.FieldLabel;
            sKeyFieldDefinitionList.Creator.FieldName = oKeyFieldDefinitionList.Creator.FieldName;
            sKeyFieldDefinitionList.Creator.Tag = oKeyFieldDefinitionList.Creator.Tag;
            // RequestedBy gets the same full copy-back.
            sKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = oKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
            sKeyFieldDefinitionList.RequestedBy.MustBeUserKey = oKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
            sKeyFieldDefinitionList.RequestedBy.MaximumCharacters = oKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
            sKeyFieldDefinitionList.RequestedBy.MinimumCharacters = oKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
            sKeyFieldDefinitionList.RequestedBy.Value = oKeyFieldDefinitionList.RequestedBy.Value;
            sKeyFieldDefinitionList.RequestedBy.Key = oKeyFieldDefinitionList.RequestedBy.Key;
            sKeyFieldDefinitionList.RequestedBy.OptionListDefined = oKeyFieldDefinitionList.RequestedBy.OptionListDefined;
            sKeyFieldDefinitionList.RequestedBy.OptionListExclusive = oKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
            sKeyFieldDefinitionList.RequestedBy.Mandatory = oKeyFieldDefinitionList.RequestedBy.Mandatory;
            sKeyFieldDefinitionList.RequestedBy.OptionListId = oKeyFieldDefinitionList.RequestedBy.OptionListId;
            sKeyFieldDefinitionList.RequestedBy.ResourceId = oKeyFieldDefinitionList.RequestedBy.ResourceId;
            sKeyFieldDefinitionList.RequestedBy.Modifiable = oKeyFieldDefinitionList.RequestedBy.Modifiable;
            sKeyFieldDefinitionList.RequestedBy.FieldLabel = oKeyFieldDefinitionList.RequestedBy.FieldLabel;
            sKeyFieldDefinitionList.RequestedBy.FieldName = oKeyFieldDefinitionList.RequestedBy.FieldName;
            sKeyFieldDefinitionList.RequestedBy.Tag = oKeyFieldDefinitionList.RequestedBy.Tag;
            // Date fields return NullPossible and their three value parts, but not the character
            // limits or user key flags that the string fields carry.
            sKeyFieldDefinitionList.CreationDate.NullPossible = oKeyFieldDefinitionList.CreationDate.NullPossible;
            sKeyFieldDefinitionList.CreationDate.TimeValue = oKeyFieldDefinitionList.CreationDate.TimeValue;
            sKeyFieldDefinitionList.CreationDate.DateValue = oKeyFieldDefinitionList.CreationDate.DateValue;
            sKeyFieldDefinitionList.CreationDate.Value = oKeyFieldDefinitionList.CreationDate.Value;
            // The patterns come from static members of MxDateTime rather than from the object, so
            // both date fields always receive the same patterns.
            sKeyFieldDefinitionList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            sKeyFieldDefinitionList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            sKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            sKeyFieldDefinitionList.CreationDate.Key = oKeyFieldDefinitionList.CreationDate.Key;
            sKeyFieldDefinitionList.CreationDate.OptionListDefined = oKeyFieldDefinitionList.CreationDate.OptionListDefined;
            sKeyFieldDefinitionList.CreationDate.OptionListExclusive = oKeyFieldDefinitionList.CreationDate.OptionListExclusive;
            sKeyFieldDefinitionList.CreationDate.Mandatory = oKeyFieldDefinitionList.CreationDate.Mandatory;
            sKeyFieldDefinitionList.CreationDate.OptionListId = oKeyFieldDefinitionList.CreationDate.OptionListId;
            sKeyFieldDefinitionList.CreationDate.ResourceId = oKeyFieldDefinitionList.CreationDate.ResourceId;
            sKeyFieldDefinitionList.CreationDate.Modifiable = oKeyFieldDefinitionList.CreationDate.Modifiable;
            sKeyFieldDefinitionList.CreationDate.FieldLabel = oKeyFieldDefinitionList.CreationDate.FieldLabel;
            sKeyFieldDefinitionList.CreationDate.FieldName = oKeyFieldDefinitionList.CreationDate.FieldName;
            sKeyFieldDefinitionList.CreationDate.Tag = oKeyFieldDefinitionList.CreationDate.Tag;
            sKeyFieldDefinitionList.LastModifiedDate.NullPossible = oKeyFieldDefinitionList.LastModifiedDate.NullPossible;
            sKeyFieldDefinitionList.LastModifiedDate.TimeValue = oKeyFieldDefinitionList.LastModifiedDate.TimeValue;
            sKeyFieldDefinitionList.LastModifiedDate.DateValue = oKeyFieldDefinitionList.LastModifiedDate.DateValue;
            sKeyFieldDefinitionList.LastModifiedDate.Value = oKeyFieldDefinitionList.LastModifiedDate.Value;
            // LastModifiedDate receives the same static patterns as CreationDate.
            sKeyFieldDefinitionList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            sKeyFieldDefinitionList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            sKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            sKeyFieldDefinitionList.LastModifiedDate.Key = oKeyFieldDefinitionList.LastModifiedDate.Key;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = oKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = oKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
            sKeyFieldDefinitionList.LastModifiedDate.Mandatory = oKeyFieldDefinitionList.LastModifiedDate.Mandatory;
            sKeyFieldDefinitionList.LastModifiedDate.OptionListId = oKeyFieldDefinitionList.LastModifiedDate.OptionListId;
            sKeyFieldDefinitionList.LastModifiedDate.ResourceId = oKeyFieldDefinitionList.LastModifiedDate.ResourceId;
            sKeyFieldDefinitionList.LastModifiedDate.Modifiable = oKeyFieldDefinitionList.LastModifiedDate.Modifiable;
            sKeyFieldDefinitionList.LastModifiedDate.FieldLabel = oKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
            sKeyFieldDefinitionList.LastModifiedDate.FieldName = oKeyFieldDefinitionList.LastModifiedDate.FieldName;
            sKeyFieldDefinitionList.LastModifiedDate.Tag = oKeyFieldDefinitionList.LastModifiedDate.Tag;
            // LastModifiedBy gets the same full copy-back as the other string fields.
            sKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = oKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
            sKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = oKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
            sKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = oKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
            sKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = oKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
            sKeyFieldDefinitionList.LastModifiedBy.Value = oKeyFieldDefinitionList.LastModifiedBy.Value;
            sKeyFieldDefinitionList.LastModifiedBy.Key = oKeyFieldDefinitionList.LastModifiedBy.Key;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = oKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = oKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
            sKeyFieldDefinitionList.LastModifiedBy.Mandatory = oKeyFieldDefinitionList.LastModifiedBy.Mandatory;
            sKeyFieldDefinitionList.LastModifiedBy.OptionListId = oKeyFieldDefinitionList.LastModifiedBy.OptionListId;
            sKeyFieldDefinitionList.LastModifiedBy.ResourceId = oKeyFieldDefinitionList.LastModifiedBy.ResourceId;
            sKeyFieldDefinitionList.LastModifiedBy.Modifiable = oKeyFieldDefinitionList.LastModifiedBy.Modifiable;
            sKeyFieldDefinitionList.LastModifiedBy.FieldLabel = oKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
            sKeyFieldDefinitionList.LastModifiedBy.FieldName = oKeyFieldDefinitionList.LastModifiedBy.FieldName;
            sKeyFieldDefinitionList.LastModifiedBy.Tag = oKeyFieldDefinitionList.LastModifiedBy.Tag;
            // DisplayName has no inbound copy; the caller only ever receives the value the data
            // object holds.
            sKeyFieldDefinitionList.DisplayName = oKeyFieldDefinitionList.DisplayName;
            sKeyFieldDefinitionList.OwnerAddressBook = oKeyFieldDefinitionList.OwnerAddressBook;
            // The key is copied back last, so the caller gets whatever key the data object holds
            // after the call. This may differ from the one sent, for example when an empty inbound
            // key skipped ResetKey.
            sKeyFieldDefinitionList.Key = oKeyFieldDefinitionList.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException is turned into a false return. Any other exception leaves the
            // method uncaught and reaches the web service framework instead.
            status = false;
            errMsg = new ErrorMessage();
            // Detail and Message are taken straight from the exception, so the caller sees the
            // data layer's own wording.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return status;
    }
    /// <summary>
    /// Returns the third-quarter end date as a string for the given fiscal year, using the same
    /// access-object pattern as the method above.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetQ3EndDate(String sLoginString, int fiscalYear,
                                          ref string ReturnValue, out ErrorMessage errMsg)
    {
        // As above, status is cleared only in the MxException handler.
        bool status = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // An address book entry access object is created from the login string, in the same
            // way the UDF access object was created above.
            Valraria.Data.AbEntryAccess csAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // set the fields that will be returned.
            csAbEntryAccess.PopulateFieldLabels = false;

            // The ref value is assigned only after GetQ3EndDate returns. On an MxException the
            // caller keeps the string it passed in and must check the return value.
            ReturnValue = csAbEntryAccess.GetQ3EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException e)
        {
            // The error is reported the same way as in the method above: false plus an
            // ErrorMessage holding the exception's detail and message.
            status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return status;
    }
}
