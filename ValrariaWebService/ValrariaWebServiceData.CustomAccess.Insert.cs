/*
 * Inserts one custom child record through a SOAP web method and sends the stored state back to the
 * caller. The method builds a server-side Valraria.Data.CustomChild for the given parent key and
 * copies in each caller value whose server field reports Modifiable. It then hands that object to
 * the Insert method of a CustomAccess object, which is created from the login string. Afterwards
 * it copies every field's value and descriptor data back onto the caller's ref object, plus the
 * record Key and OwnerAddressBook. A Valraria.Data.MxException becomes a false return with an
 * ErrorMessage; any other exception escapes the method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// ValrariaWebServiceDataThis object CustomAccessInsert method
    /// </summary>
    /// <param name="sLoginString">Login String</param>
    /// <param name="pCustomChild">CustomChild</param>
    /// <param name="sParentKey">(String) Key string of the parent</param>
    /// <param name="errMsg">Returned error message object</param>
    /// <returns>(Boolean) True if successful</returns>
    [WebMethod]   
     public bool CustomAccessInsert(string sLoginString, ref CustomChild pCustomChild, string sParentKey, out ErrorMessage errMsg)
    {
        // The result starts out true, and only the MxException handler below sets it to false. Any
        // run that reaches the return statement without entering that handler therefore reports
        // success, even if some caller values were skipped because their server fields were not
        // modifiable.
        bool retValue = true;
        // C# requires an out parameter to be assigned on every path, so it is cleared here first.
        // On success the caller gets null; an ErrorMessage is created only in the MxException
        // handler.
        errMsg = null;
        
        // The try covers creating the access object, building the server child, the Insert and the
        // whole copy-back. If an MxException comes from Insert or earlier, pCustomChild is
        // returned as the caller sent it, because the inbound phase only reads from it. If one
        // comes partway through the copy-back, the fields copied before it already hold server
        // values and the rest still hold the caller's. Exceptions of any other type are not caught
        // here.
        try
        {
            // Supplies the address book master, the factory from which the access object on the
            // next line is created.
            Valraria.Data.AddressBookMaster oThisABMaster = GetAddressBookMaster();
            
            // The access object is created from the caller's login string, and the Insert further
            // down goes through it. If this call throws an MxException, nothing is built or
            // inserted and the method returns false.
            Valraria.Data.CustomAccess oThisObject = oThisABMaster.CreateCustomAccess(sLoginString);
            // The flag is turned off on the access object before any insert is made. The
            // FieldLabel values later returned to the caller are whatever oCustomChild holds after
            // Insert.
            oThisObject.PopulateFieldLabels = false;
            // The server object starts from sParentKey alone, and its field descriptors decide
            // which incoming values are taken. The caller's pCustomChild is a separate type from
            // Valraria.Data.CustomChild, because no using directive brings that namespace in. That
            // is why every value below moves field by field instead of by a single assignment.
            Valraria.Data.CustomChild oCustomChild = new Valraria.Data.CustomChild(sParentKey);
    
    
            // String fields follow one pattern. The whole field is skipped unless the server side
            // says it is Modifiable. If it is, a non-empty caller value replaces the server value,
            // while a null or empty one leaves the value set up by the constructor. The Tag is
            // copied in either case.
            if (oCustomChild.CustomId.Modifiable)
            {
                // Null and "" are treated the same. For example, a caller CustomId of "" leaves
                // oCustomChild.CustomId.Value as the constructor set it, while "C-7" replaces it.
                if (pCustomChild.CustomId.Value != null && pCustomChild.CustomId.Value != "")
                {
                    oCustomChild.CustomId.Value = pCustomChild.CustomId.Value;
                }
                // The Tag is copied even when the value was skipped as empty, so a caller's Tag
                // always reaches a modifiable field, including a null Tag.
                oCustomChild.CustomId.Tag = pCustomChild.CustomId.Tag;
            }
            // Numeric fields have no emptiness test: when the field is modifiable, the caller's
            // value is copied as sent. Whatever the caller's number holds therefore replaces the
            // constructor's value, with no chance to keep it as there is for string fields.
            if (oCustomChild.CustomNumber.Modifiable)
            {
                
                oCustomChild.CustomNumber.Value = pCustomChild.CustomNumber.Value;
                oCustomChild.CustomNumber.Tag = pCustomChild.CustomNumber.Tag;
            }
            // The constructor already received sParentKey. When ParentKey is modifiable and the
            // caller's ParentKey.Value is non-empty, that value overrides it. For example, with
            // sParentKey "P1", a caller ParentKey of "" keeps "P1", but "P2" makes the inserted
            // child carry "P2".
            if (oCustomChild.ParentKey.Modifiable)
            {
                if (pCustomChild.ParentKey.Value != null && pCustomChild.ParentKey.Value != "")
                {
                    oCustomChild.ParentKey.Value = pCustomChild.ParentKey.Value;
                }
                oCustomChild.ParentKey.Tag = pCustomChild.ParentKey.Tag;
            }
            // Same rule as the other string fields: a modifiable Creator takes a non-empty caller
            // value, keeps its own on null or "", and always takes the caller's Tag.
            if (oCustomChild.Creator.Modifiable)
            {
                if (pCustomChild.Creator.Value != null && pCustomChild.Creator.Value != "")
                {
                    oCustomChild.Creator.Value = pCustomChild.Creator.Value;
                }
                oCustomChild.Creator.Tag = pCustomChild.Creator.Tag;
            }
            // Date fields carry three string parts: TimeValue, DateValue and the whole Value. Each
            // part is tested and copied on its own, so a caller may send any subset. For example,
            // sending only DateValue leaves the server's TimeValue and Value as they were before
            // the copy.
            if (oCustomChild.CreationDate.Modifiable)
            {
                if (pCustomChild.CreationDate.TimeValue != null && pCustomChild.CreationDate.TimeValue != "")
                {
                    oCustomChild.CreationDate.TimeValue = pCustomChild.CreationDate.TimeValue;
                }
                if (pCustomChild.CreationDate.DateValue != null && pCustomChild.CreationDate.DateValue != "")
                {
                    oCustomChild.CreationDate.DateValue = pCustomChild.CreationDate.DateValue;
                }
                // The whole Value is assigned last, after the time and date parts. When a caller
                // sends all three, this assignment is the final one made on the field, so keep
                // that order if the steps are rearranged.
                if (pCustomChild.CreationDate.Value != null && pCustomChild.CreationDate.Value != "")
                {
                    oCustomChild.CreationDate.Value = pCustomChild.CreationDate.Value;
                }
                // As with string fields, the Tag goes across whenever CreationDate is modifiable,
                // whether or not any of the three date parts were copied.
                oCustomChild.CreationDate.Tag = pCustomChild.CreationDate.Tag;
            }
            // Owner follows the string-field rule: gated by Modifiable, value copied only when
            // non-empty, and Tag always copied inside the gate.
            if (oCustomChild.Owner.Modifiable)
            {
                if (pCustomChild.Owner.Value != null && pCustomChild.Owner.Value != "")
                {
                    oCustomChild.Owner.Value = pCustomChild.Owner.Value;
                }
                oCustomChild.Owner.Tag = pCustomChild.Owner.Tag;
            }
            // ReadAccess uses the same gated string copy. A null or empty caller value leaves
            // whatever the constructor gave this field.
            if (oCustomChild.ReadAccess.Modifiable)
            {
                if (pCustomChild.ReadAccess.Value != null && pCustomChild.ReadAccess.Value != "")
                {
                    oCustomChild.ReadAccess.Value = pCustomChild.ReadAccess.Value;
                }
                oCustomChild.ReadAccess.Tag = pCustomChild.ReadAccess.Tag;
            }
            // ApplicationId uses the same gated string copy, with the same null-or-empty test
            // before its value is accepted.
            if (oCustomChild.ApplicationId.Modifiable)
            {
                if (pCustomChild.ApplicationId.Value != null && pCustomChild.ApplicationId.Value != "")
                {
                    oCustomChild.ApplicationId.Value = pCustomChild.ApplicationId.Value;
                }
                oCustomChild.ApplicationId.Tag = pCustomChild.ApplicationId.Tag;
            }
            // Name uses the same gated string copy. A caller cannot blank out the server's Name
            // here, because "" is treated as not supplied.
            if (oCustomChild.Name.Modifiable)
            {
                if (pCustomChild.Name.Value != null && pCustomChild.Name.Value != "")
                {
                    oCustomChild.Name.Value = pCustomChild.Name.Value;
                }
                oCustomChild.Name.Tag = pCustomChild.Name.Tag;
            }
            // Description follows the same rule: an empty caller value cannot clear it on the way
            // in.
            if (oCustomChild.Description.Modifiable)
            {
                if (pCustomChild.Description.Value != null && pCustomChild.Description.Value != "")
                {
                    oCustomChild.Description.Value = pCustomChild.Description.Value;
                }
                oCustomChild.Description.Tag = pCustomChild.Description.Tag;
            }
            // Text1 through Text4 use the identical string pattern, one block each. A non-empty
            // value replaces the server value; null or "" keeps it; the Tag copies whenever the
            // field is modifiable.
            if (oCustomChild.Text1.Modifiable)
            {
                if (pCustomChild.Text1.Value != null && pCustomChild.Text1.Value != "")
                {
                    oCustomChild.Text1.Value = pCustomChild.Text1.Value;
                }
                oCustomChild.Text1.Tag = pCustomChild.Text1.Tag;
            }
            if (oCustomChild.Text2.Modifiable)
            {
                if (pCustomChild.Text2.Value != null && pCustomChild.Text2.Value != "")
                {
                    oCustomChild.Text2.Value = pCustomChild.Text2.Value;
                }
                oCustomChild.Text2.Tag = pCustomChild.Text2.Tag;
            }
            if (oCustomChild.Text3.Modifiable)
            {
                if (pCustomChild.Text3.Value != null && pCustomChild.Text3.Value != "")
                {
                    oCustomChild.Text3.Value = pCustomChild.Text3.Value;
                }
                oCustomChild.Text3.Tag = pCustomChild.Text3.Tag;
            }
            if (oCustomChild.Text4.Modifiable)
            {
                if (pCustomChild.Text4.Value != null && pCustomChild.Text4.Value != "")
                {
                    oCustomChild.Text4.Value = pCustomChild.Text4.Value;
                }
                oCustomChild.Text4.Tag = pCustomChild.Text4.Tag;
            }
            // Number1 through Number8 follow the numeric rule set by CustomNumber. Inside the
            // Modifiable gate, both Value and Tag are copied unconditionally, so the caller's
            // number always wins for a modifiable field.
            if (oCustomChild.Number1.Modifiable)
            {
                
                oCustomChild.Number1.Value = pCustomChild.Number1.Value;
                oCustomChild.Number1.Tag = pCustomChild.Number1.Tag;
            }
            if (oCustomChild.Number2.Modifiable)
            {
                
                oCustomChild.Number2.Value = pCustomChild.Number2.Value;
                oCustomChild.Number2.Tag = pCustomChild.Number2.Tag;
            }
            if (oCustomChild.Number3.Modifiable)
            {
                
                oCustomChild.Number3.Value = pCustomChild.Number3.Value;
                oCustomChild.Number3.Tag = pCustomChild.Number3.Tag;
            }
            if (oCustomChild.Number4.Modifiable)
            {
                
                oCustomChild.Number4.Value = pCustomChild.Number4.Value;
                oCustomChild.Number4.Tag = pCustomChild.Number4.Tag;
            }
            if (oCustomChild.Number5.Modifiable)
            {
                
                oCustomChild.Number5.Value = pCustomChild.Number5.Value;
                oCustomChild.Number5.Tag = pCustomChild.Number5.Tag;
            }
            if (oCustomChild.Number6.Modifiable)
            {
                
                oCustomChild.Number6.Value = pCustomChild.Number6.Value;
                oCustomChild.Number6.Tag = pCustomChild.Number6.Tag;
            }
            if (oCustomChild.Number7.Modifiable)
            {
                
                oCustomChild.Number7.Value = pCustomChild.Number7.Value;
                oCustomChild.Number7.Tag = pCustomChild.Number7.Tag;
            }
            if (oCustomChild.Number8.Modifiable)
            {
                
                oCustomChild.Number8.Value = pCustomChild.Number8.Value;
                oCustomChild.Number8.Tag = pCustomChild.Number8.Tag;
            }
            // Date1 through Date4 repeat the CreationDate pattern. Each of TimeValue, DateValue
            // and Value is copied only when non-empty, in that order, followed by the Tag.
            if (oCustomChild.Date1.Modifiable)
            {
                if (pCustomChild.Date1.TimeValue != null && pCustomChild.Date1.TimeValue != "")
                {
                    oCustomChild.Date1.TimeValue = pCustomChild.Date1.TimeValue;
                }
                if (pCustomChild.Date1.DateValue != null && pCustomChild.Date1.DateValue != "")
                {
                    oCustomChild.Date1.DateValue = pCustomChild.Date1.DateValue;
                }
                if (pCustomChild.Date1.Value != null && pCustomChild.Date1.Value != "")
                {
                    oCustomChild.Date1.Value = pCustomChild.Date1.Value;
                }
                oCustomChild.Date1.Tag = pCustomChild.Date1.Tag;
            }
            if (oCustomChild.Date2.Modifiable)
            {
                if (pCustomChild.Date2.TimeValue != null && pCustomChild.Date2.TimeValue != "")
                {
                    oCustomChild.Date2.TimeValue = pCustomChild.Date2.TimeValue;
                }
                if (pCustomChild.Date2.DateValue != null && pCustomChild.Date2.DateValue != "")
                {
                    oCustomChild.Date2.DateValue = pCustomChild.Date2.DateValue;
                }
                if (pCustomChild.Date2.Value != null && pCustomChild.Date2.Value != "")
                {
                    oCustomChild.Date2.Value = pCustomChild.Date2.Value;
                }
                oCustomChild.Date2.Tag = pCustomChild.Date2.Tag;
            }
            if (oCustomChild.Date3.Modifiable)
            {
                if (pCustomChild.Date3.TimeValue != null && pCustomChild.Date3.TimeValue != "")
                {
                    oCustomChild.Date3.TimeValue = pCustomChild.Date3.TimeValue;
                }
                if (pCustomChild.Date3.DateValue != null && pCustomChild.Date3.DateValue != "")
                {
                    oCustomChild.Date3.DateValue = pCustomChild.Date3.DateValue;
                }
                if (pCustomChild.Date3.Value != null && pCustomChild.Date3.Value != "")
                {
                    oCustomChild.Date3.Value = pCustomChild.Date3.Value;
                }
                oCustomChild.Date3.Tag = pCustomChild.Date3.Tag;
            }
            if (oCustomChild.Date4.Modifiable)
            {
                if (pCustomChild.Date4.TimeValue != null && pCustomChild.Date4.TimeValue != "")
                {
                    oCustomChild.Date4.TimeValue = pCustomChild.Date4.TimeValue;
                }
                if (pCustomChild.Date4.DateValue != null && pCustomChild.Date4.DateValue != "")
                {
                    oCustomChild.Date4.DateValue = pCustomChild.Date4.DateValue;
                }
                if (pCustomChild.Date4.Value != null && pCustomChild.Date4.Value != "")
                {
                    oCustomChild.Date4.Value = pCustomChild.Date4.Value;
                }
                oCustomChild.Date4.Tag = pCustomChild.Date4.Tag;
            }
            // Currency1 through Currency4 are copied like the number fields: no emptiness test,
            // Value and Tag taken from the caller whenever the server field is modifiable.
            if (oCustomChild.Currency1.Modifiable)
            {
                
                oCustomChild.Currency1.Value = pCustomChild.Currency1.Value;
                oCustomChild.Currency1.Tag = pCustomChild.Currency1.Tag;
            }
            if (oCustomChild.Currency2.Modifiable)
            {
                
                oCustomChild.Currency2.Value = pCustomChild.Currency2.Value;
                oCustomChild.Currency2.Tag = pCustomChild.Currency2.Tag;
            }
            if (oCustomChild.Currency3.Modifiable)
            {
                
                oCustomChild.Currency3.Value = pCustomChild.Currency3.Value;
                oCustomChild.Currency3.Tag = pCustomChild.Currency3.Tag;
            }
            if (oCustomChild.Currency4.Modifiable)
            {
                
                oCustomChild.Currency4.Value = pCustomChild.Currency4.Value;
                oCustomChild.Currency4.Tag = pCustomChild.Currency4.Tag;
            }
            // ModifiedBy follows the string-field rule on the way in: gated by Modifiable, value
            // copied only when non-empty, Tag always copied inside the gate.
            if (oCustomChild.ModifiedBy.Modifiable)
            {
                if (pCustomChild.ModifiedBy.Value != null && pCustomChild.ModifiedBy.Value != "")
                {
                    oCustomChild.ModifiedBy.Value = pCustomChild.ModifiedBy.Value;
                }
                oCustomChild.ModifiedBy.Tag = pCustomChild.ModifiedBy.Tag;
            }
            // LastModifyDate uses the three-part date copy: time, then date, then whole value,
            // each only when non-empty.
            if (oCustomChild.LastModifyDate.Modifiable)
            {
                if (pCustomChild.LastModifyDate.TimeValue != null && pCustomChild.LastModifyDate.TimeValue != "")
                {
                    oCustomChild.LastModifyDate.TimeValue = pCustomChild.LastModifyDate.TimeValue;
                }
                if (pCustomChild.LastModifyDate.DateValue != null && pCustomChild.LastModifyDate.DateValue != "")
                {
                    oCustomChild.LastModifyDate.DateValue = pCustomChild.LastModifyDate.DateValue;
                }
                if (pCustomChild.LastModifyDate.Value != null && pCustomChild.LastModifyDate.Value != "")
                {
                    oCustomChild.LastModifyDate.Value = pCustomChild.LastModifyDate.Value;
                }
                oCustomChild.LastModifyDate.Tag = pCustomChild.LastModifyDate.Tag;
            }
            // Unlike every field above, OwnerAddressBook is not gated by any Modifiable flag. It
            // is a plain string taken whenever the caller sends a non-empty one; null or "" leaves
            // the server object's own value.
            if (pCustomChild.OwnerAddressBook != null && pCustomChild.OwnerAddressBook != "")
            {
                oCustomChild.OwnerAddressBook = pCustomChild.OwnerAddressBook;
            }
    
            // This is the single call that writes the record. Everything before it prepares
            // oCustomChild, and everything after it reads oCustomChild back. If it throws an
            // MxException, control jumps straight to the handler and none of the copy-back below
            // runs.
            oThisObject.Insert(oCustomChild);
    
    
            // From here the method runs the reverse copy. Because pCustomChild is a ref parameter
            // of a web method, its contents after this method are sent back in the SOAP response.
            // Each field receives the server's value and its descriptor data, such as Modifiable,
            // Mandatory, option list settings and labels, with no emptiness test.
            pCustomChild.CustomId.Modifiable = oCustomChild.CustomId.Modifiable;
            pCustomChild.CustomId.MustBeUserOrGroupKey = oCustomChild.CustomId.MustBeUserOrGroupKey;
            pCustomChild.CustomId.MustBeUserKey = oCustomChild.CustomId.MustBeUserKey;
            pCustomChild.CustomId.MaximumCharacters = oCustomChild.CustomId.MaximumCharacters;
            pCustomChild.CustomId.MinimumCharacters = oCustomChild.CustomId.MinimumCharacters;
            // The value returned is the one the server object holds after Insert. It may differ
            // from what the caller sent, for instance when the inbound copy skipped an empty
            // string or a non-modifiable field.
            pCustomChild.CustomId.Value = oCustomChild.CustomId.Value;
            // The field's Key is only ever read from the server object; no inbound step writes it.
            pCustomChild.CustomId.Key = oCustomChild.CustomId.Key;
            pCustomChild.CustomId.OptionListDefined = oCustomChild.CustomId.OptionListDefined;
            pCustomChild.CustomId.OptionListExclusive = oCustomChild.CustomId.OptionListExclusive;
            pCustomChild.CustomId.Mandatory = oCustomChild.CustomId.Mandatory;
            pCustomChild.CustomId.OptionListId = oCustomChild.CustomId.OptionListId;
            pCustomChild.CustomId.ResourceId = oCustomChild.CustomId.ResourceId;
            pCustomChild.CustomId.FieldLabel = oCustomChild.CustomId.FieldLabel;
            pCustomChild.CustomId.FieldName = oCustomChild.CustomId.FieldName;
            // This Tag goes back even though the caller supplied it. For a modifiable field the
            // caller gets its own Tag returned; for a non-modifiable one it gets the server's.
            pCustomChild.CustomId.Tag = oCustomChild.CustomId.Tag;
            // Number fields return MaximumValue and MinimumValue instead of the character limits
            // and user or group key flags that string fields carry.
            pCustomChild.CustomNumber.Modifiable = oCustomChild.CustomNumber.Modifiable;
            pCustomChild.CustomNumber.Value = oCustomChild.CustomNumber.Value;
            pCustomChild.CustomNumber.MaximumValue = oCustomChild.CustomNumber.MaximumValue;
            pCustomChild.CustomNumber.MinimumValue = oCustomChild.CustomNumber.MinimumValue;
            pCustomChild.CustomNumber.Key = oCustomChild.CustomNumber.Key;
            pCustomChild.CustomNumber.OptionListDefined = oCustomChild.CustomNumber.OptionListDefined;
            pCustomChild.CustomNumber.OptionListExclusive = oCustomChild.CustomNumber.OptionListExclusive;
            pCustomChild.CustomNumber.Mandatory = oCustomChild.CustomNumber.Mandatory;
            pCustomChild.CustomNumber.OptionListId = oCustomChild.CustomNumber.OptionListId;
            pCustomChild.CustomNumber.ResourceId = oCustomChild.CustomNumber.ResourceId;
            pCustomChild.CustomNumber.FieldLabel = oCustomChild.CustomNumber.FieldLabel;
            pCustomChild.CustomNumber.FieldName = oCustomChild.CustomNumber.FieldName;
            pCustomChild.CustomNumber.Tag = oCustomChild.CustomNumber.Tag;
            // The returned ParentKey shows which parent the inserted child actually got: either
            // sParentKey or the caller's override, as decided by the inbound rule.
            pCustomChild.ParentKey.Modifiable = oCustomChild.ParentKey.Modifiable;
            pCustomChild.ParentKey.MustBeUserOrGroupKey = oCustomChild.ParentKey.MustBeUserOrGroupKey;
            pCustomChild.ParentKey.MustBeUserKey = oCustomChild.ParentKey.MustBeUserKey;
            pCustomChild.ParentKey.MaximumCharacters = oCustomChild.ParentKey.MaximumCharacters;
            pCustomChild.ParentKey.MinimumCharacters = oCustomChild.ParentKey.MinimumCharacters;
            pCustomChild.ParentKey.Value = oCustomChild.ParentKey.Value;
            pCustomChild.ParentKey.Key = oCustomChild.ParentKey.Key;
            pCustomChild.ParentKey.OptionListDefined = oCustomChild.ParentKey.OptionListDefined;
            pCustomChild.ParentKey.OptionListExclusive = oCustomChild.ParentKey.OptionListExclusive;
            pCustomChild.ParentKey.Mandatory = oCustomChild.ParentKey.Mandatory;
            pCustomChild.ParentKey.OptionListId = oCustomChild.ParentKey.OptionListId;
            pCustomChild.ParentKey.ResourceId = oCustomChild.ParentKey.ResourceId;
            pCustomChild.ParentKey.FieldLabel = oCustomChild.ParentKey.FieldLabel;
            pCustomChild.ParentKey.FieldName = oCustomChild.ParentKey.FieldName;
            pCustomChild.ParentKey.Tag = oCustomChild.ParentKey.Tag;
            // Creator returns the same set of string descriptors as the other text fields:
            // key-type flags, character limits, value, key, option list data, resource id, label
            // and name.
            pCustomChild.Creator.Modifiable = oCustomChild.Creator.Modifiable;
            pCustomChild.Creator.MustBeUserOrGroupKey = oCustomChild.Creator.MustBeUserOrGroupKey;
            pCustomChild.Creator.MustBeUserKey = oCustomChild.Creator.MustBeUserKey;
            pCustomChild.Creator.MaximumCharacters = oCustomChild.Creator.MaximumCharacters;
            pCustomChild.Creator.MinimumCharacters = oCustomChild.Creator.MinimumCharacters;
            pCustomChild.Creator.Value = oCustomChild.Creator.Value;
            pCustomChild.Creator.Key = oCustomChild.Creator.Key;
            pCustomChild.Creator.OptionListDefined = oCustomChild.Creator.OptionListDefined;
            pCustomChild.Creator.OptionListExclusive = oCustomChild.Creator.OptionListExclusive;
            pCustomChild.Creator.Mandatory = oCustomChild.Creator.Mandatory;
            pCustomChild.Creator.OptionListId = oCustomChild.Creator.OptionListId;
            pCustomChild.Creator.ResourceId = oCustomChild.Creator.ResourceId;
            pCustomChild.Creator.FieldLabel = oCustomChild.Creator.FieldLabel;
            pCustomChild.Creator.FieldName = oCustomChild.Creator.FieldName;
            pCustomChild.Creator.Tag = oCustomChild.Creator.Tag;
            // Date fields return NullPossible and the three value parts. An empty part on the
            // server side is sent back as it is, overwriting anything the caller had in that part.
            pCustomChild.CreationDate.NullPossible = oCustomChild.CreationDate.NullPossible;
            pCustomChild.CreationDate.TimeValue = oCustomChild.CreationDate.TimeValue;
            pCustomChild.CreationDate.DateValue = oCustomChild.CreationDate.DateValue;
            pCustomChild.CreationDate.Value = oCustomChild.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // oCustomChild. Every date field in the response therefore gets the same time, date
            // and date-time pattern strings.
            pCustomChild.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.CreationDate.Key = oCustomChild.CreationDate.Key;
            pCustomChild.CreationDate.OptionListDefined = oCustomChild.CreationDate.OptionListDefined;
            pCustomChild.CreationDate.OptionListExclusive = oCustomChild.CreationDate.OptionListExclusive;
            pCustomChild.CreationDate.Mandatory = oCustomChild.CreationDate.Mandatory;
            pCustomChild.CreationDate.OptionListId = oCustomChild.CreationDate.OptionListId;
            pCustomChild.CreationDate.ResourceId = oCustomChild.CreationDate.ResourceId;
            // For date fields, Modifiable is returned after the option list and resource data
            // rather than first, as it is for the string fields.
            pCustomChild.CreationDate.Modifiable = oCustomChild.CreationDate.Modifiable;
            pCustomChild.CreationDate.FieldLabel = oCustomChild.CreationDate.FieldLabel;
            pCustomChild.CreationDate.FieldName = oCustomChild.CreationDate.FieldName;
            pCustomChild.CreationDate.Tag = oCustomChild.CreationDate.Tag;
            // Owner returns the same string descriptor set. The value sent back is the server's,
            // whether or not the caller's Owner was accepted.
            pCustomChild.Owner.Modifiable = oCustomChild.Owner.Modifiable;
            pCustomChild.Owner.MustBeUserOrGroupKey = oCustomChild.Owner.MustBeUserOrGroupKey;
            pCustomChild.Owner.MustBeUserKey = oCustomChild.Owner.MustBeUserKey;
            pCustomChild.Owner.MaximumCharacters = oCustomChild.Owner.MaximumCharacters;
            pCustomChild.Owner.MinimumCharacters = oCustomChild.Owner.MinimumCharacters;
            pCustomChild.Owner.Value = oCustomChild.Owner.Value;
            pCustomChild.Owner.Key = oCustomChild.Owner.Key;
            pCustomChild.Owner.OptionListDefined = oCustomChild.Owner.OptionListDefined;
            pCustomChild.Owner.OptionListExclusive = oCustomChild.Owner.OptionListExclusive;
            pCustomChild.Owner.Mandatory = oCustomChild.Owner.Mandatory;
            pCustomChild.Owner.OptionListId = oCustomChild.Owner.OptionListId;
            pCustomChild.Owner.ResourceId = oCustomChild.Owner.ResourceId;
            pCustomChild.Owner.FieldLabel = oCustomChild.Owner.FieldLabel;
            pCustomChild.Owner.FieldName = oCustomChild.Owner.FieldName;
            pCustomChild.Owner.Tag = oCustomChild.Owner.Tag;
            // ReadAccess returns the full string descriptor set, including the user-or-group and
            // user-only key flags.
            pCustomChild.ReadAccess.Modifiable = oCustomChild.ReadAccess.Modifiable;
            pCustomChild.ReadAccess.MustBeUserOrGroupKey = oCustomChild.ReadAccess.MustBeUserOrGroupKey;
            pCustomChild.ReadAccess.MustBeUserKey = oCustomChild.ReadAccess.MustBeUserKey;
            pCustomChild.ReadAccess.MaximumCharacters = oCustomChild.ReadAccess.MaximumCharacters;
            pCustomChild.ReadAccess.MinimumCharacters = oCustomChild.ReadAccess.MinimumCharacters;
            pCustomChild.ReadAccess.Value = oCustomChild.ReadAccess.Value;
            pCustomChild.ReadAccess.Key = oCustomChild.ReadAccess.Key;
            pCustomChild.ReadAccess.OptionListDefined = oCustomChild.ReadAccess.OptionListDefined;
            pCustomChild.ReadAccess.OptionListExclusive = oCustomChild.ReadAccess.OptionListExclusive;
            pCustomChild.ReadAccess.Mandatory = oCustomChild.ReadAccess.Mandatory;
            pCustomChild.ReadAccess.OptionListId = oCustomChild.ReadAccess.OptionListId;
            pCustomChild.ReadAccess.ResourceId = oCustomChild.ReadAccess.ResourceId;
            pCustomChild.ReadAccess.FieldLabel = oCustomChild.ReadAccess.FieldLabel;
            pCustomChild.ReadAccess.FieldName = oCustomChild.ReadAccess.FieldName;
            pCustomChild.ReadAccess.Tag = oCustomChild.ReadAccess.Tag;
            // ApplicationId returns the full string descriptor set taken from the server object.
            pCustomChild.ApplicationId.Modifiable = oCustomChild.ApplicationId.Modifiable;
            pCustomChild.ApplicationId.MustBeUserOrGroupKey = oCustomChild.ApplicationId.MustBeUserOrGroupKey;
            pCustomChild.ApplicationId.MustBeUserKey = oCustomChild.ApplicationId.MustBeUserKey;
            pCustomChild.ApplicationId.MaximumCharacters = oCustomChild.ApplicationId.MaximumCharacters;
            pCustomChild.ApplicationId.MinimumCharacters = oCustomChild.ApplicationId.MinimumCharacters;
            pCustomChild.ApplicationId.Value = oCustomChild.ApplicationId.Value;
            pCustomChild.ApplicationId.Key = oCustomChild.ApplicationId.Key;
            pCustomChild.ApplicationId.OptionListDefined = oCustomChild.ApplicationId.OptionListDefined;
            pCustomChild.ApplicationId.OptionListExclusive = oCustomChild.ApplicationId.OptionListExclusive;
            pCustomChild.ApplicationId.Mandatory = oCustomChild.ApplicationId.Mandatory;
            pCustomChild.ApplicationId.OptionListId = oCustomChild.ApplicationId.OptionListId;
            pCustomChild.ApplicationId.ResourceId = oCustomChild.ApplicationId.ResourceId;
            pCustomChild.ApplicationId.FieldLabel = oCustomChild.ApplicationId.FieldLabel;
            pCustomChild.ApplicationId.FieldName = oCustomChild.ApplicationId.FieldName;
            pCustomChild.ApplicationId.Tag = oCustomChild.ApplicationId.Tag;
            // Name returns the full string descriptor set. MaximumCharacters and MinimumCharacters
            // tell the caller the length limits the server object reports for this field.
            pCustomChild.Name.Modifiable = oCustomChild.Name.Modifiable;
            pCustomChild.Name.MustBeUserOrGroupKey = oCustomChild.Name.MustBeUserOrGroupKey;
            pCustomChild.Name.MustBeUserKey = oCustomChild.Name.MustBeUserKey;
            pCustomChild.Name.MaximumCharacters = oCustomChild.Name.MaximumCharacters;
            pCustomChild.Name.MinimumCharacters = oCustomChild.Name.MinimumCharacters;
            pCustomChild.Name.Value = oCustomChild.Name.Value;
            pCustomChild.Name.Key = oCustomChild.Name.Key;
            pCustomChild.Name.OptionListDefined = oCustomChild.Name.OptionListDefined;
            pCustomChild.Name.OptionListExclusive = oCustomChild.Name.OptionListExclusive;
            pCustomChild.Name.Mandatory = oCustomChild.Name.Mandatory;
            pCustomChild.Name.OptionListId = oCustomChild.Name.OptionListId;
            pCustomChild.Name.ResourceId = oCustomChild.Name.ResourceId;
            pCustomChild.Name.FieldLabel = oCustomChild.Name.FieldLabel;
            pCustomChild.Name.FieldName = oCustomChild.Name.FieldName;
            pCustomChild.Name.Tag = oCustomChild.Name.Tag;
            // Description returns the full string descriptor set in the same order as Name.
            pCustomChild.Description.Modifiable = oCustomChild.Description.Modifiable;
            pCustomChild.Description.MustBeUserOrGroupKey = oCustomChild.Description.MustBeUserOrGroupKey;
            pCustomChild.Description.MustBeUserKey = oCustomChild.Description.MustBeUserKey;
            pCustomChild.Description.MaximumCharacters = oCustomChild.Description.MaximumCharacters;
            pCustomChild.Description.MinimumCharacters = oCustomChild.Description.MinimumCharacters;
            pCustomChild.Description.Value = oCustomChild.Description.Value;
            pCustomChild.Description.Key = oCustomChild.Description.Key;
            pCustomChild.Description.OptionListDefined = oCustomChild.Description.OptionListDefined;
            pCustomChild.Description.OptionListExclusive = oCustomChild.Description.OptionListExclusive;
            pCustomChild.Description.Mandatory = oCustomChild.Description.Mandatory;
            pCustomChild.Description.OptionListId = oCustomChild.Description.OptionListId;
            pCustomChild.Description.ResourceId = oCustomChild.Description.ResourceId;
            pCustomChild.Description.FieldLabel = oCustomChild.Description.FieldLabel;
            pCustomChild.Description.FieldName = oCustomChild.Description.FieldName;
            pCustomChild.Description.Tag = oCustomChild.Description.Tag;
            // Text1 starts the four generic text fields, each returned with the same fifteen
            // string assignments.
            pCustomChild.Text1.Modifiable = oCustomChild.Text1.Modifiable;
            pCustomChild.Text1.MustBeUserOrGroupKey = oCustomChild.Text1.MustBeUserOrGroupKey;
            pCustomChild.Text1.MustBeUserKey = oCustomChild.Text1.MustBeUserKey;
            pCustomChild.Text1.MaximumCharacters = oCustomChild.Text1.MaximumCharacters;
            pCustomChild.Text1.MinimumCharacters = oCustomChild.Text1.MinimumCharacters;
            pCustomChild.Text1.Value = oCustomChild.Text1.Value;
            pCustomChild.Text1.Key = oCustomChild.Text1.Key;
            pCustomChild.Text1.OptionListDefined = oCustomChild.Text1.OptionListDefined;
            pCustomChild.Text1.OptionListExclusive = oCustomChild.Text1.OptionListExclusive;
            pCustomChild.Text1.Mandatory = oCustomChild.Text1.Mandatory;
            pCustomChild.Text1.OptionListId = oCustomChild.Text1.OptionListId;
            pCustomChild.Text1.ResourceId = oCustomChild.Text1.ResourceId;
            pCustomChild.Text1.FieldLabel = oCustomChild.Text1.FieldLabel;
            pCustomChild.Text1.FieldName = oCustomChild.Text1.FieldName;
            pCustomChild.Text1.Tag = oCustomChild.Text1.Tag;
            // Text2 returns the same fifteen string assignments as Text1.
            pCustomChild.Text2.Modifiable = oCustomChild.Text2.Modifiable;
            pCustomChild.Text2.MustBeUserOrGroupKey = oCustomChild.Text2.MustBeUserOrGroupKey;
            pCustomChild.Text2.MustBeUserKey = oCustomChild.Text2.MustBeUserKey;
            pCustomChild.Text2.MaximumCharacters = oCustomChild.Text2.MaximumCharacters;
            pCustomChild.Text2.MinimumCharacters = oCustomChild.Text2.MinimumCharacters;
            pCustomChild.Text2.Value = oCustomChild.Text2.Value;
            pCustomChild.Text2.Key = oCustomChild.Text2.Key;
            pCustomChild.Text2.OptionListDefined = oCustomChild.Text2.OptionListDefined;
            pCustomChild.Text2.OptionListExclusive = oCustomChild.Text2.OptionListExclusive;
            pCustomChild.Text2.Mandatory = oCustomChild.Text2.Mandatory;
            pCustomChild.Text2.OptionListId = oCustomChild.Text2.OptionListId;
            pCustomChild.Text2.ResourceId = oCustomChild.Text2.ResourceId;
            pCustomChild.Text2.FieldLabel = oCustomChild.Text2.FieldLabel;
            pCustomChild.Text2.FieldName = oCustomChild.Text2.FieldName;
            pCustomChild.Text2.Tag = oCustomChild.Text2.Tag;
            // Text3 returns the same fifteen string assignments as Text1.
            pCustomChild.Text3.Modifiable = oCustomChild.Text3.Modifiable;
            pCustomChild.Text3.MustBeUserOrGroupKey = oCustomChild.Text3.MustBeUserOrGroupKey;
            pCustomChild.Text3.MustBeUserKey = oCustomChild.Text3.MustBeUserKey;
            pCustomChild.Text3.MaximumCharacters = oCustomChild.Text3.MaximumCharacters;
            pCustomChild.Text3.MinimumCharacters = oCustomChild.Text3.MinimumCharacters;
            pCustomChild.Text3.Value = oCustomChild.Text3.Value;
            pCustomChild.Text3.Key = oCustomChild.Text3.Key;
            pCustomChild.Text3.OptionListDefined = oCustomChild.Text3.OptionListDefined;
            pCustomChild.Text3.OptionListExclusive = oCustomChild.Text3.OptionListExclusive;
            pCustomChild.Text3.Mandatory = oCustomChild.Text3.Mandatory;
            pCustomChild.Text3.OptionListId = oCustomChild.Text3.OptionListId;
            pCustomChild.Text3.ResourceId = oCustomChild.Text3.ResourceId;
            pCustomChild.Text3.FieldLabel = oCustomChild.Text3.FieldLabel;
            pCustomChild.Text3.FieldName = oCustomChild.Text3.FieldName;
            pCustomChild.Text3.Tag = oCustomChild.Text3.Tag;
            // Text4 returns the same fifteen string assignments as Text1.
            pCustomChild.Text4.Modifiable = oCustomChild.Text4.Modifiable;
            pCustomChild.Text4.MustBeUserOrGroupKey = oCustomChild.Text4.MustBeUserOrGroupKey;
            pCustomChild.Text4.MustBeUserKey = oCustomChild.Text4.MustBeUserKey;
            pCustomChild.Text4.MaximumCharacters = oCustomChild.Text4.MaximumCharacters;
            pCustomChild.Text4.MinimumCharacters = oCustomChild.Text4.MinimumCharacters;
            pCustomChild.Text4.Value = oCustomChild.Text4.Value;
            pCustomChild.Text4.Key = oCustomChild.Text4.Key;
            pCustomChild.Text4.OptionListDefined = oCustomChild.Text4.OptionListDefined;
            pCustomChild.Text4.OptionListExclusive = oCustomChild.Text4.OptionListExclusive;
            pCustomChild.Text4.Mandatory = oCustomChild.Text4.Mandatory;
            pCustomChild.Text4.OptionListId = oCustomChild.Text4.OptionListId;
            pCustomChild.Text4.ResourceId = oCustomChild.Text4.ResourceId;
            pCustomChild.Text4.FieldLabel = oCustomChild.Text4.FieldLabel;
            pCustomChild.Text4.FieldName = oCustomChild.Text4.FieldName;
            pCustomChild.Text4.Tag = oCustomChild.Text4.Tag;
            // Number1 starts the eight generic number fields. Each gets thirteen assignments:
            // Modifiable, value, limits, key, option list data, resource id, label, name and tag.
            pCustomChild.Number1.Modifiable = oCustomChild.Number1.Modifiable;
            pCustomChild.Number1.Value = oCustomChild.Number1.Value;
            pCustomChild.Number1.MaximumValue = oCustomChild.Number1.MaximumValue;
            pCustomChild.Number1.MinimumValue = oCustomChild.Number1.MinimumValue;
            pCustomChild.Number1.Key = oCustomChild.Number1.Key;
            pCustomChild.Number1.OptionListDefined = oCustomChild.Number1.OptionListDefined;
            pCustomChild.Number1.OptionListExclusive = oCustomChild.Number1.OptionListExclusive;
            pCustomChild.Number1.Mandatory = oCustomChild.Number1.Mandatory;
            pCustomChild.Number1.OptionListId = oCustomChild.Number1.OptionListId;
            pCustomChild.Number1.ResourceId = oCustomChild.Number1.ResourceId;
            pCustomChild.Number1.FieldLabel = oCustomChild.Number1.FieldLabel;
            pCustomChild.Number1.FieldName = oCustomChild.Number1.FieldName;
            pCustomChild.Number1.Tag = oCustomChild.Number1.Tag;
            // Number2 returns the same thirteen assignments as Number1.
            pCustomChild.Number2.Modifiable = oCustomChild.Number2.Modifiable;
            pCustomChild.Number2.Value = oCustomChild.Number2.Value;
            pCustomChild.Number2.MaximumValue = oCustomChild.Number2.MaximumValue;
            pCustomChild.Number2.MinimumValue = oCustomChild.Number2.MinimumValue;
            pCustomChild.Number2.Key = oCustomChild.Number2.Key;
            pCustomChild.Number2.OptionListDefined = oCustomChild.Number2.OptionListDefined;
            pCustomChild.Number2.OptionListExclusive = oCustomChild.Number2.OptionListExclusive;
            pCustomChild.Number2.Mandatory = oCustomChild.Number2.Mandatory;
            pCustomChild.Number2.OptionListId = oCustomChild.Number2.OptionListId;
            pCustomChild.Number2.ResourceId = oCustomChild.Number2.ResourceId;
            pCustomChild.Number2.FieldLabel = oCustomChild.Number2.FieldLabel;
            pCustomChild.Number2.FieldName = oCustomChild.Number2.FieldName;
            pCustomChild.Number2.Tag = oCustomChild.Number2.Tag;
            // Number3 returns the same thirteen assignments as Number1.
            pCustomChild.Number3.Modifiable = oCustomChild.Number3.Modifiable;
            pCustomChild.Number3.Value = oCustomChild.Number3.Value;
            pCustomChild.Number3.MaximumValue = oCustomChild.Number3.MaximumValue;
            pCustomChild.Number3.MinimumValue = oCustomChild.Number3.MinimumValue;
            pCustomChild.Number3.Key = oCustomChild.Number3.Key;
            pCustomChild.Number3.OptionListDefined = oCustomChild.Number3.OptionListDefined;
            pCustomChild.Number3.OptionListExclusive = oCustomChild.Number3.OptionListExclusive;
            pCustomChild.Number3.Mandatory = oCustomChild.Number3.Mandatory;
            pCustomChild.Number3.OptionListId = oCustomChild.Number3.OptionListId;
            pCustomChild.Number3.ResourceId = oCustomChild.Number3.ResourceId;
            pCustomChild.Number3.FieldLabel = oCustomChild.Number3.FieldLabel;
            pCustomChild.Number3.FieldName = oCustomChild.Number3.FieldName;
            pCustomChild.Number3.Tag = oCustomChild.Number3.Tag;
            // Number4 returns the same thirteen assignments as Number1.
            pCustomChild.Number4.Modifiable = oCustomChild.Number4.Modifiable;
            pCustomChild.Number4.Value = oCustomChild.Number4.Value;
            pCustomChild.Number4.MaximumValue = oCustomChild.Number4.MaximumValue;
            pCustomChild.Number4.MinimumValue = oCustomChild.Number4.MinimumValue;
            pCustomChild.Number4.Key = oCustomChild.Number4.Key;
            pCustomChild.Number4.OptionListDefined = oCustomChild.Number4.OptionListDefined;
            pCustomChild.Number4.OptionListExclusive = oCustomChild.Number4.OptionListExclusive;
            pCustomChild.Number4.Mandatory = oCustomChild.Number4.Mandatory;
            pCustomChild.Number4.OptionListId = oCustomChild.Number4.OptionListId;
            pCustomChild.Number4.ResourceId = oCustomChild.Number4.ResourceId;
            pCustomChild.Number4.FieldLabel = oCustomChild.Number4.FieldLabel;
            pCustomChild.Number4.FieldName = oCustomChild.Number4.FieldName;
            pCustomChild.Number4.Tag = oCustomChild.Number4.Tag;
            // Number5 returns the same thirteen assignments as Number1.
            pCustomChild.Number5.Modifiable = oCustomChild.Number5.Modifiable;
            pCustomChild.Number5.Value = oCustomChild.Number5.Value;
            pCustomChild.Number5.MaximumValue = oCustomChild.Number5.MaximumValue;
            pCustomChild.Number5.MinimumValue = oCustomChild.Number5.MinimumValue;
            pCustomChild.Number5.Key = oCustomChild.Number5.Key;
            pCustomChild.Number5.OptionListDefined = oCustomChild.Number5.OptionListDefined;
            pCustomChild.Number5.OptionListExclusive = oCustomChild.Number5.OptionListExclusive;
            pCustomChild.Number5.Mandatory = oCustomChild.Number5.Mandatory;
            pCustomChild.Number5.OptionListId = oCustomChild.Number5.OptionListId;
            pCustomChild.Number5.ResourceId = oCustomChild.Number5.ResourceId;
            pCustomChild.Number5.FieldLabel = oCustomChild.Number5.FieldLabel;
            pCustomChild.Number5.FieldName = oCustomChild.Number5.FieldName;
            pCustomChild.Number5.Tag = oCustomChild.Number5.Tag;
            // Number6 returns the same thirteen assignments as Number1.
            pCustomChild.Number6.Modifiable = oCustomChild.Number6.Modifiable;
            pCustomChild.Number6.Value = oCustomChild.Number6.Value;
            pCustomChild.Number6.MaximumValue = oCustomChild.Number6.MaximumValue;
            pCustomChild.Number6.MinimumValue = oCustomChild.Number6.MinimumValue;
            pCustomChild.Number6.Key = oCustomChild.Number6.Key;
            pCustomChild.Number6.OptionListDefined = oCustomChild.Number6.OptionListDefined;
            pCustomChild.Number6.OptionListExclusive = oCustomChild.Number6.OptionListExclusive;
            pCustomChild.Number6.Mandatory = oCustomChild.Number6.Mandatory;
            pCustomChild.Number6.OptionListId = oCustomChild.Number6.OptionListId;
            pCustomChild.Number6.ResourceId = oCustomChild.Number6.ResourceId;
            pCustomChild.Number6.FieldLabel = oCustomChild.Number6.FieldLabel;
            pCustomChild.Number6.FieldName = oCustomChild.Number6.FieldName;
            pCustomChild.Number6.Tag = oCustomChild.Number6.Tag;
            // Number7 returns the same thirteen assignments as Number1.
            pCustomChild.Number7.Modifiable = oCustomChild.Number7.Modifiable;
            pCustomChild.Number7.Value = oCustomChild.Number7.Value;
            pCustomChild.Number7.MaximumValue = oCustomChild.Number7.MaximumValue;
            pCustomChild.Number7.MinimumValue = oCustomChild.Number7.MinimumValue;
            pCustomChild.Number7.Key = oCustomChild.Number7.Key;
            pCustomChild.Number7.OptionListDefined = oCustomChild.Number7.OptionListDefined;
            pCustomChild.Number7.OptionListExclusive = oCustomChild.Number7.OptionListExclusive;
            pCustomChild.Number7.Mandatory = oCustomChild.Number7.Mandatory;
            pCustomChild.Number7.OptionListId = oCustomChild.Number7.OptionListId;
            pCustomChild.Number7.ResourceId = oCustomChild.Number7.ResourceId;
            pCustomChild.Number7.FieldLabel = oCustomChild.Number7.FieldLabel;
            pCustomChild.Number7.FieldName = oCustomChild.Number7.FieldName;
            pCustomChild.Number7.Tag = oCustomChild.Number7.Tag;
            // Number8 returns the same thirteen assignments as Number1.
            pCustomChild.Number8.Modifiable = oCustomChild.Number8.Modifiable;
            pCustomChild.Number8.Value = oCustomChild.Number8.Value;
            pCustomChild.Number8.MaximumValue = oCustomChild.Number8.MaximumValue;
            pCustomChild.Number8.MinimumValue = oCustomChild.Number8.MinimumValue;
            pCustomChild.Number8.Key = oCustomChild.Number8.Key;
            pCustomChild.Number8.OptionListDefined = oCustomChild.Number8.OptionListDefined;
            pCustomChild.Number8.OptionListExclusive = oCustomChild.Number8.OptionListExclusive;
            pCustomChild.Number8.Mandatory = oCustomChild.Number8.Mandatory;
            pCustomChild.Number8.OptionListId = oCustomChild.Number8.OptionListId;
            pCustomChild.Number8.ResourceId = oCustomChild.Number8.ResourceId;
            pCustomChild.Number8.FieldLabel = oCustomChild.Number8.FieldLabel;
            pCustomChild.Number8.FieldName = oCustomChild.Number8.FieldName;
            pCustomChild.Number8.Tag = oCustomChild.Number8.Tag;
            // Date1 starts the four generic date fields, each returned like CreationDate, with the
            // shared static patterns.
            pCustomChild.Date1.NullPossible = oCustomChild.Date1.NullPossible;
            pCustomChild.Date1.TimeValue = oCustomChild.Date1.TimeValue;
            pCustomChild.Date1.DateValue = oCustomChild.Date1.DateValue;
            pCustomChild.Date1.Value = oCustomChild.Date1.Value;
            pCustomChild.Date1.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.Date1.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.Date1.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date1.Key = oCustomChild.Date1.Key;
            pCustomChild.Date1.OptionListDefined = oCustomChild.Date1.OptionListDefined;
            pCustomChild.Date1.OptionListExclusive = oCustomChild.Date1.OptionListExclusive;
            pCustomChild.Date1.Mandatory = oCustomChild.Date1.Mandatory;
            pCustomChild.Date1.OptionListId = oCustomChild.Date1.OptionListId;
            pCustomChild.Date1.ResourceId = oCustomChild.Date1.ResourceId;
            pCustomChild.Date1.Modifiable = oCustomChild.Date1.Modifiable;
            pCustomChild.Date1.FieldLabel = oCustomChild.Date1.FieldLabel;
            pCustomChild.Date1.FieldName = oCustomChild.Date1.FieldName;
            pCustomChild.Date1.Tag = oCustomChild.Date1.Tag;
            // Date2 returns the same assignments as Date1, including the static MxDateTime
            // patterns.
            pCustomChild.Date2.NullPossible = oCustomChild.Date2.NullPossible;
            pCustomChild.Date2.TimeValue = oCustomChild.Date2.TimeValue;
            pCustomChild.Date2.DateValue = oCustomChild.Date2.DateValue;
            pCustomChild.Date2.Value = oCustomChild.Date2.Value;
            pCustomChild.Date2.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.Date2.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.Date2.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date2.Key = oCustomChild.Date2.Key;
            pCustomChild.Date2.OptionListDefined = oCustomChild.Date2.OptionListDefined;
            pCustomChild.Date2.OptionListExclusive = oCustomChild.Date2.OptionListExclusive;
            pCustomChild.Date2.Mandatory = oCustomChild.Date2.Mandatory;
            pCustomChild.Date2.OptionListId = oCustomChild.Date2.OptionListId;
            pCustomChild.Date2.ResourceId = oCustomChild.Date2.ResourceId;
            pCustomChild.Date2.Modifiable = oCustomChild.Date2.Modifiable;
            pCustomChild.Date2.FieldLabel = oCustomChild.Date2.FieldLabel;
            pCustomChild.Date2.FieldName = oCustomChild.Date2.FieldName;
            pCustomChild.Date2.Tag = oCustomChild.Date2.Tag;
            // Date3 returns the same assignments as Date1.
            pCustomChild.Date3.NullPossible = oCustomChild.Date3.NullPossible;
            pCustomChild.Date3.TimeValue = oCustomChild.Date3.TimeValue;
            pCustomChild.Date3.DateValue = oCustomChild.Date3.DateValue;
            pCustomChild.Date3.Value = oCustomChild.Date3.Value;
            pCustomChild.Date3.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.Date3.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.Date3.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date3.Key = oCustomChild.Date3.Key;
            pCustomChild.Date3.OptionListDefined = oCustomChild.Date3.OptionListDefined;
            pCustomChild.Date3.OptionListExclusive = oCustomChild.Date3.OptionListExclusive;
            pCustomChild.Date3.Mandatory = oCustomChild.Date3.Mandatory;
            pCustomChild.Date3.OptionListId = oCustomChild.Date3.OptionListId;
            pCustomChild.Date3.ResourceId = oCustomChild.Date3.ResourceId;
            pCustomChild.Date3.Modifiable = oCustomChild.Date3.Modifiable;
            pCustomChild.Date3.FieldLabel = oCustomChild.Date3.FieldLabel;
            pCustomChild.Date3.FieldName = oCustomChild.Date3.FieldName;
            pCustomChild.Date3.Tag = oCustomChild.Date3.Tag;
            // Date4 returns the same assignments as Date1.
            pCustomChild.Date4.NullPossible = oCustomChild.Date4.NullPossible;
            pCustomChild.Date4.TimeValue = oCustomChild.Date4.TimeValue;
            pCustomChild.Date4.DateValue = oCustomChild.Date4.DateValue;
            pCustomChild.Date4.Value = oCustomChild.Date4.Value;
            pCustomChild.Date4.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.Date4.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.Date4.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.Date4.Key = oCustomChild.Date4.Key;
            pCustomChild.Date4.OptionListDefined = oCustomChild.Date4.OptionListDefined;
            pCustomChild.Date4.OptionListExclusive = oCustomChild.Date4.OptionListExclusive;
            pCustomChild.Date4.Mandatory = oCustomChild.Date4.Mandatory;
            pCustomChild.Date4.OptionListId = oCustomChild.Date4.OptionListId;
            pCustomChild.Date4.ResourceId = oCustomChild.Date4.ResourceId;
            pCustomChild.Date4.Modifiable = oCustomChild.Date4.Modifiable;
            pCustomChild.Date4.FieldLabel = oCustomChild.Date4.FieldLabel;
            pCustomChild.Date4.FieldName = oCustomChild.Date4.FieldName;
            pCustomChild.Date4.Tag = oCustomChild.Date4.Tag;
            // Currency fields return DecimalPlaces together with MaximumValue and MinimumValue.
            // They have no NullPossible, pattern or character-limit data, and Modifiable comes
            // near the end of the group.
            pCustomChild.Currency1.DecimalPlaces = oCustomChild.Currency1.DecimalPlaces;
            pCustomChild.Currency1.MaximumValue = oCustomChild.Currency1.MaximumValue;
            pCustomChild.Currency1.MinimumValue = oCustomChild.Currency1.MinimumValue;
            pCustomChild.Currency1.Value = oCustomChild.Currency1.Value;
            pCustomChild.Currency1.Key = oCustomChild.Currency1.Key;
            pCustomChild.Currency1.OptionListDefined = oCustomChild.Currency1.OptionListDefined;
            pCustomChild.Currency1.OptionListExclusive = oCustomChild.Currency1.OptionListExclusive;
            pCustomChild.Currency1.Mandatory = oCustomChild.Currency1.Mandatory;
            pCustomChild.Currency1.OptionListId = oCustomChild.Currency1.OptionListId;
            pCustomChild.Currency1.ResourceId = oCustomChild.Currency1.ResourceId;
            pCustomChild.Currency1.Modifiable = oCustomChild.Currency1.Modifiable;
            pCustomChild.Currency1.FieldLabel = oCustomChild.Currency1.FieldLabel;
            pCustomChild.Currency1.FieldName = oCustomChild.Currency1.FieldName;
            pCustomChild.Currency1.Tag = oCustomChild.Currency1.Tag;
            // Currency2 returns the same fourteen assignments as Currency1.
            pCustomChild.Currency2.DecimalPlaces = oCustomChild.Currency2.DecimalPlaces;
            pCustomChild.Currency2.MaximumValue = oCustomChild.Currency2.MaximumValue;
            pCustomChild.Currency2.MinimumValue = oCustomChild.Currency2.MinimumValue;
            pCustomChild.Currency2.Value = oCustomChild.Currency2.Value;
            pCustomChild.Currency2.Key = oCustomChild.Currency2.Key;
            pCustomChild.Currency2.OptionListDefined = oCustomChild.Currency2.OptionListDefined;
            pCustomChild.Currency2.OptionListExclusive = oCustomChild.Currency2.OptionListExclusive;
            pCustomChild.Currency2.Mandatory = oCustomChild.Currency2.Mandatory;
            pCustomChild.Currency2.OptionListId = oCustomChild.Currency2.OptionListId;
            pCustomChild.Currency2.ResourceId = oCustomChild.Currency2.ResourceId;
            pCustomChild.Currency2.Modifiable = oCustomChild.Currency2.Modifiable;
            pCustomChild.Currency2.FieldLabel = oCustomChild.Currency2.FieldLabel;
            pCustomChild.Currency2.FieldName = oCustomChild.Currency2.FieldName;
            pCustomChild.Currency2.Tag = oCustomChild.Currency2.Tag;
            // Currency3 returns the same fourteen assignments as Currency1.
            pCustomChild.Currency3.DecimalPlaces = oCustomChild.Currency3.DecimalPlaces;
            pCustomChild.Currency3.MaximumValue = oCustomChild.Currency3.MaximumValue;
            pCustomChild.Currency3.MinimumValue = oCustomChild.Currency3.MinimumValue;
            pCustomChild.Currency3.Value = oCustomChild.Currency3.Value;
            pCustomChild.Currency3.Key = oCustomChild.Currency3.Key;
            pCustomChild.Currency3.OptionListDefined = oCustomChild.Currency3.OptionListDefined;
            pCustomChild.Currency3.OptionListExclusive = oCustomChild.Currency3.OptionListExclusive;
            pCustomChild.Currency3.Mandatory = oCustomChild.Currency3.Mandatory;
            pCustomChild.Currency3.OptionListId = oCustomChild.Currency3.OptionListId;
            pCustomChild.Currency3.ResourceId = oCustomChild.Currency3.ResourceId;
            pCustomChild.Currency3.Modifiable = oCustomChild.Currency3.Modifiable;
            pCustomChild.Currency3.FieldLabel = oCustomChild.Currency3.FieldLabel;
            pCustomChild.Currency3.FieldName = oCustomChild.Currency3.FieldName;
            pCustomChild.Currency3.Tag = oCustomChild.Currency3.Tag;
            // Currency4 returns the same fourteen assignments as Currency1.
            pCustomChild.Currency4.DecimalPlaces = oCustomChild.Currency4.DecimalPlaces;
            pCustomChild.Currency4.MaximumValue = oCustomChild.Currency4.MaximumValue;
            pCustomChild.Currency4.MinimumValue = oCustomChild.Currency4.MinimumValue;
            pCustomChild.Currency4.Value = oCustomChild.Currency4.Value;
            pCustomChild.Currency4.Key = oCustomChild.Currency4.Key;
            pCustomChild.Currency4.OptionListDefined = oCustomChild.Currency4.OptionListDefined;
            pCustomChild.Currency4.OptionListExclusive = oCustomChild.Currency4.OptionListExclusive;
            pCustomChild.Currency4.Mandatory = oCustomChild.Currency4.Mandatory;
            pCustomChild.Currency4.OptionListId = oCustomChild.Currency4.OptionListId;
            pCustomChild.Currency4.ResourceId = oCustomChild.Currency4.ResourceId;
            pCustomChild.Currency4.Modifiable = oCustomChild.Currency4.Modifiable;
            pCustomChild.Currency4.FieldLabel = oCustomChild.Currency4.FieldLabel;
            pCustomChild.Currency4.FieldName = oCustomChild.Currency4.FieldName;
            pCustomChild.Currency4.Tag = oCustomChild.Currency4.Tag;
            // ModifiedBy returns the string descriptors, with Modifiable set later in the group
            // instead of first.
            pCustomChild.ModifiedBy.MustBeUserOrGroupKey = oCustomChild.ModifiedBy.MustBeUserOrGroupKey;
            pCustomChild.ModifiedBy.MustBeUserKey = oCustomChild.ModifiedBy.MustBeUserKey;
            pCustomChild.ModifiedBy.MaximumCharacters = oCustomChild.ModifiedBy.MaximumCharacters;
            pCustomChild.ModifiedBy.MinimumCharacters = oCustomChild.ModifiedBy.MinimumCharacters;
            pCustomChild.ModifiedBy.Value = oCustomChild.ModifiedBy.Value;
            pCustomChild.ModifiedBy.Key = oCustomChild.ModifiedBy.Key;
            pCustomChild.ModifiedBy.OptionListDefined = oCustomChild.ModifiedBy.OptionListDefined;
            pCustomChild.ModifiedBy.OptionListExclusive = oCustomChild.ModifiedBy.OptionListExclusive;
            pCustomChild.ModifiedBy.Mandatory = oCustomChild.ModifiedBy.Mandatory;
            pCustomChild.ModifiedBy.OptionListId = oCustomChild.ModifiedBy.OptionListId;
            pCustomChild.ModifiedBy.ResourceId = oCustomChild.ModifiedBy.ResourceId;
            pCustomChild.ModifiedBy.Modifiable = oCustomChild.ModifiedBy.Modifiable;
            pCustomChild.ModifiedBy.FieldLabel = oCustomChild.ModifiedBy.FieldLabel;
            pCustomChild.ModifiedBy.FieldName = oCustomChild.ModifiedBy.FieldName;
            pCustomChild.ModifiedBy.Tag = oCustomChild.ModifiedBy.Tag;
            // LastModifyDate returns the date descriptor set. Its value parts show what the server
            // object held after Insert.
            pCustomChild.LastModifyDate.NullPossible = oCustomChild.LastModifyDate.NullPossible;
            pCustomChild.LastModifyDate.TimeValue = oCustomChild.LastModifyDate.TimeValue;
            pCustomChild.LastModifyDate.DateValue = oCustomChild.LastModifyDate.DateValue;
            pCustomChild.LastModifyDate.Value = oCustomChild.LastModifyDate.Value;
            pCustomChild.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCustomChild.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCustomChild.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCustomChild.LastModifyDate.Key = oCustomChild.LastModifyDate.Key;
            pCustomChild.LastModifyDate.OptionListDefined = oCustomChild.LastModifyDate.OptionListDefined;
            pCustomChild.LastModifyDate.OptionListExclusive = oCustomChild.LastModifyDate.OptionListExclusive;
            pCustomChild.LastModifyDate.Mandatory = oCustomChild.LastModifyDate.Mandatory;
            pCustomChild.LastModifyDate.OptionListId = oCustomChild.LastModifyDate.OptionListId;
            pCustomChild.LastModifyDate.ResourceId = oCustomChild.LastModifyDate.ResourceId;
            pCustomChild.LastModifyDate.Modifiable = oCustomChild.LastModifyDate.Modifiable;
            pCustomChild.LastModifyDate.FieldLabel = oCustomChild.LastModifyDate.FieldLabel;
            pCustomChild.LastModifyDate.FieldName = oCustomChild.LastModifyDate.FieldName;
            pCustomChild.LastModifyDate.Tag = oCustomChild.LastModifyDate.Tag;
            // OwnerAddressBook is sent back without any check, so a null or empty server value
            // replaces whatever the caller sent.
            pCustomChild.OwnerAddressBook = oCustomChild.OwnerAddressBook;
            // The record Key is read from the server object after Insert and handed back, so the
            // caller can address the inserted child in later calls.
            pCustomChild.Key = oCustomChild.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // Reached only for Valraria.Data.MxException. The method still returns normally
            // instead of raising a SOAP fault, so the caller has to test the boolean result.
            retValue = false;
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are carried into the out object, which
            // is the only error information the caller receives.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true unless the MxException handler ran. errMsg is null exactly when this is
        // true.
        return retValue;
    }
}
