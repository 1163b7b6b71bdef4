/*
 * Stores a default address-book entry through the data layer and reports back what was stored. The
 * caller's field values are copied onto a new server-side entry, but only for fields the new entry
 * marks as Modifiable. That entry and an empty rights object go to the access object's
 * SetDefaultEntry. Afterwards, each field's value, key, limits, labels and option-list settings
 * are copied back into the ref parameter without conditions, and the rights object's three members
 * go into fullReadRights. An MxException turns into a false result plus an ErrorMessage, while any
 * other exception leaves the method uncaught.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;


public partial class ValrariaWebServiceData: WebService {
    /// <summary>
    /// As an ASMX web method, its ref parameters are serialized in both the request and the
    /// response. The values written into pDefaultEntry and fullReadRights at the end of the try
    /// block are therefore what the client receives. The bool return and errMsg tell the client
    /// whether those values came from a completed call.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSetDefaultEntry(string sLoginString, ref DefaultEntry pDefaultEntry, ref EntityRights fullReadRights, string sUserKey, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler sets it to false, so reaching the end of
        // the try block without that exception returns true.
        Boolean result = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null here means a successful call always returns a null errMsg, and only the catch block
        // replaces it with a filled ErrorMessage.
        errMsg = null;
        try
        {
            // The address book master is used only to create the access object below. No other
            // state from it is read in this method.
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            
            // The access object is created for the caller's login string, and every data-layer
            // call that follows goes through it. If the login string is rejected at this point
            // with an MxException, the catch block reports it, and neither ref parameter has been
            // touched yet.
            Valraria.Data.AbEntryAccess access = addressBookMaster.CreateAbEntryAccess(sLoginString);
            // This flag is set before SetDefaultEntry runs. The FieldLabel values copied back to
            // the caller later are whatever the entry holds with label population switched off, so
            // do not expect the labels to be filled by this call.
            access.PopulateFieldLabels = false;
            // A fresh data-layer entry is built instead of using the caller's object directly.
            // Only the properties the gated copies below transfer can reach the data layer. Every
            // property the caller sent that is not copied here is ignored on the way in.
            Valraria.Data.DefaultEntry entry = new Valraria.Data.DefaultEntry();
            // Null and empty keys are treated alike: both skip ResetKey, and the entry keeps the
            // key its constructor gave it. For example, Key = "" and Key = null both fall through,
            // while any string of length 1 or more is passed to ResetKey.
            if( pDefaultEntry.Key != null && pDefaultEntry.Key.Length > 0) {
                entry.ResetKey(pDefaultEntry.Key);
            }
            
            
            // Modifiable is read from the new server entry, not from the caller's object. A caller
            // cannot unlock a field by sending Modifiable = true. When the entry reports false,
            // both the value and the tag the caller sent for this field are discarded.
            if( entry.MrMs.Modifiable ) {
                
                // A null incoming value means "not supplied": the entry keeps the value it was
                // constructed with instead of being set to null. For example, MrMs.Value = null
                // leaves the entry's MrMs untouched, and MrMs.Value = "x" replaces it with "x".
                if( pDefaultEntry.MrMs.Value != null) {
                    entry.MrMs.Value = pDefaultEntry.MrMs.Value;
                }
                
                
                
                // Tag has no null test, unlike Value. A caller that sends a null Tag clears
                // whatever tag the new entry started with, provided the field is modifiable.
                entry.MrMs.Tag = pDefaultEntry.MrMs.Tag;
            }
                
            
            // Same gate as MrMs: the new entry's FirstName.Modifiable decides whether anything
            // from the caller is taken. If it is true and the caller sent FirstName.Value = "abc",
            // the entry holds "abc"; if the caller sent null, the entry keeps its constructed
            // value and only the Tag is taken.
            if( entry.FirstName.Modifiable ) {
                
                if( pDefaultEntry.FirstName.Value != null) {
                    entry.FirstName.Value = pDefaultEntry.FirstName.Value;
                }
                
                
                
                entry.FirstName.Tag = pDefaultEntry.FirstName.Tag;
            }
                
            
            // MiddleName follows the same rule: nothing is copied when the new entry marks it
            // unmodifiable. Otherwise a non-null value replaces the constructed one, and the Tag
            // is copied even when null.
            if( entry.MiddleName.Modifiable ) {
                
                if( pDefaultEntry.MiddleName.Value != null) {
                    entry.MiddleName.Value = pDefaultEntry.MiddleName.Value;
                }
                
                
                
                entry.MiddleName.Tag = pDefaultEntry.MiddleName.Tag;
            }
                
            
            // LastName is gated by the server entry's Modifiable flag, not the caller's. An empty
            // string "" is non-null, so it does replace the entry's value. Only null is treated as
            // absent.
            if( entry.LastName.Modifiable ) {
                
                if( pDefaultEntry.LastName.Value != null) {
                    entry.LastName.Value = pDefaultEntry.LastName.Value;
                }
                
                
                
                entry.LastName.Tag = pDefaultEntry.LastName.Tag;
            }
                
            
            // Position is copied under the same gate and null rule. With Modifiable true and
            // Position.Value null, only the Tag changes on the entry.
            if( entry.Position.Modifiable ) {
                
                if( pDefaultEntry.Position.Value != null) {
                    entry.Position.Value = pDefaultEntry.Position.Value;
                }
                
                
                
                entry.Position.Tag = pDefaultEntry.Position.Tag;
            }
                
            
            // Salutation is handled like the other text fields: the gate comes from the new entry,
            // a null value is skipped, and the tag is copied as sent.
            if( entry.Salutation.Modifiable ) {
                
                if( pDefaultEntry.Salutation.Value != null) {
                    entry.Salutation.Value = pDefaultEntry.Salutation.Value;
                }
                
                
                
                entry.Salutation.Tag = pDefaultEntry.Salutation.Tag;
            }
                
            
            // CompanyName follows the same pattern. The caller's value reaches SetDefaultEntry
            // only when the new entry reports the field as modifiable and the value is non-null.
            if( entry.CompanyName.Modifiable ) {
                
                if( pDefaultEntry.CompanyName.Value != null) {
                    entry.CompanyName.Value = pDefaultEntry.CompanyName.Value;
                }
                
                
                
                entry.CompanyName.Tag = pDefaultEntry.CompanyName.Tag;
            }
                
            
            // Territory is a text field with the usual null test. Its companion TerritoryStatus
            // just below is handled differently, with no null test.
            if( entry.Territory.Modifiable ) {
                
                if( pDefaultEntry.Territory.Value != null) {
                    entry.Territory.Value = pDefaultEntry.Territory.Value;
                }
                
                
                
                entry.Territory.Tag = pDefaultEntry.Territory.Tag;
            }
                
            
            // TerritoryStatus is copied with no null test. When the field is modifiable, whatever
            // the caller sent, including a default, replaces the entry's value. It has the
            // numeric-range shape (MaximumValue/MinimumValue) seen in the write-back, rather than
            // the character-limit shape.
            if( entry.TerritoryStatus.Modifiable ) {
                
                entry.TerritoryStatus.Value = pDefaultEntry.TerritoryStatus.Value;
                
                
                
                
                
                // The Tag is copied even when null, the same as for the text fields.
                entry.TerritoryStatus.Tag = pDefaultEntry.TerritoryStatus.Tag;
            }
                
            
            // FullName is gated and null-tested like the other text fields. Nothing here derives
            // it from the separate name parts; the caller's value is taken as sent.
            if( entry.FullName.Modifiable ) {
                
                if( pDefaultEntry.FullName.Value != null) {
                    entry.FullName.Value = pDefaultEntry.FullName.Value;
                }
                
                
                
                entry.FullName.Tag = pDefaultEntry.FullName.Tag;
            }
                
            
            // ClientId is copied only when the new entry marks it modifiable and the caller sent a
            // non-null value. A null ClientId leaves the entry's constructed value in place.
            if( entry.ClientId.Modifiable ) {
                
                if( pDefaultEntry.ClientId.Value != null) {
                    entry.ClientId.Value = pDefaultEntry.ClientId.Value;
                }
                
                
                
                entry.ClientId.Tag = pDefaultEntry.ClientId.Tag;
            }
                
            
            // ContactNumber, like TerritoryStatus, is copied without a null test. A modifiable
            // ContactNumber always takes the caller's value, whatever it is.
            if( entry.ContactNumber.Modifiable ) {
                
                entry.ContactNumber.Value = pDefaultEntry.ContactNumber.Value;
                
                
                
                
                
                entry.ContactNumber.Tag = pDefaultEntry.ContactNumber.Tag;
            }
                
            
            // Phone1 through Phone4 are four parallel text fields, each with its own Modifiable
            // gate. One phone slot being locked does not block the others.
            if( entry.Phone1.Modifiable ) {
                
                if( pDefaultEntry.Phone1.Value != null) {
                    entry.Phone1.Value = pDefaultEntry.Phone1.Value;
                }
                
                
                
                entry.Phone1.Tag = pDefaultEntry.Phone1.Tag;
            }
                
            
            // Phone2 follows the same gate and null rule as Phone1.
            if( entry.Phone2.Modifiable ) {
                
                if( pDefaultEntry.Phone2.Value != null) {
                    entry.Phone2.Value = pDefaultEntry.Phone2.Value;
                }
                
                
                
                entry.Phone2.Tag = pDefaultEntry.Phone2.Tag;
            }
                
            
            // Phone3 follows the same gate and null rule. If Phone3.Modifiable is false on the new
            // entry, the caller's Phone3 value and tag are both dropped.
            if( entry.Phone3.Modifiable ) {
                
                if( pDefaultEntry.Phone3.Value != null) {
                    entry.Phone3.Value = pDefaultEntry.Phone3.Value;
                }
                
                
                
                entry.Phone3.Tag = pDefaultEntry.Phone3.Tag;
            }
                
            
            // Phone4 is the last of the four phone slots and is copied under the same rule.
            if( entry.Phone4.Modifiable ) {
                
                if( pDefaultEntry.Phone4.Value != null) {
                    entry.Phone4.Value = pDefaultEntry.Phone4.Value;
                }
                
                
                
                entry.Phone4.Tag = pDefaultEntry.Phone4.Tag;
            }
                
            
            // Each phone slot's extension is a separate field with its own Modifiable flag. A
            // caller can therefore have Phone1 accepted while Phone1Extension is discarded, or the
            // reverse.
            if( entry.Phone1Extension.Modifiable ) {
                
                if( pDefaultEntry.Phone1Extension.Value != null) {
                    entry.Phone1Extension.Value = pDefaultEntry.Phone1Extension.Value;
                }
                
                
                
                entry.Phone1Extension.Tag = pDefaultEntry.Phone1Extension.Tag;
            }
                
            
            // Phone2Extension is copied independently of Phone2 under the same gate and null test.
            if( entry.Phone2Extension.Modifiable ) {
                
                if( pDefaultEntry.Phone2Extension.Value != null) {
                    entry.Phone2Extension.Value = pDefaultEntry.Phone2Extension.Value;
                }
                
                
                
                entry.Phone2Extension.Tag = pDefaultEntry.Phone2Extension.Tag;
            }
                
            
            // Phone3Extension is copied independently of Phone3 under the same gate and null test.
            if( entry.Phone3Extension.Modifiable ) {
                
                if( pDefaultEntry.Phone3Extension.Value != null) {
                    entry.Phone3Extension.Value = pDefaultEntry.Phone3Extension.Value;
                }
                
                
                
                entry.Phone3Extension.Tag = pDefaultEntry.Phone3Extension.Tag;
            }
                
            
            // Phone4Extension is copied independently of Phone4 under the same gate and null test.
            if( entry.Phone4Extension.Modifiable ) {
                
                if( pDefaultEntry.Phone4Extension.Value != null) {
                    entry.Phone4Extension.Value = pDefaultEntry.Phone4Extension.Value;
                }
                
                
                
                entry.Phone4Extension.Tag = pDefaultEntry.Phone4Extension.Tag;
            }
                
            
            // The phone description fields are also separate, gated fields. No description is tied
            // to whether its number was accepted.
            if( entry.Phone1Description.Modifiable ) {
                
                if( pDefaultEntry.Phone1Description.Value != null) {
                    entry.Phone1Description.Value = pDefaultEntry.Phone1Description.Value;
                }
                
                
                
                entry.Phone1Description.Tag = pDefaultEntry.Phone1Description.Tag;
            }
                
            
            // Phone2Description uses the same gate-then-null-test rule as Phone1Description.
            if( entry.Phone2Description.Modifiable ) {
                
                if( pDefaultEntry.Phone2Description.Value != null) {
                    entry.Phone2Description.Value = pDefaultEntry.Phone2Description.Value;
                }
                
                
                
                entry.Phone2Description.Tag = pDefaultEntry.Phone2Description.Tag;
            }
                
            
            // Phone3Description uses the same gate-then-null-test rule.
            if( entry.Phone3Description.Modifiable ) {
                
                if( pDefaultEntry.Phone3Description.Value != null) {
                    entry.Phone3Description.Value = pDefaultEntry.Phone3Description.Value;
                }
                
                
                
                entry.Phone3Description.Tag = pDefaultEntry.Phone3Description.Tag;
            }
                
            
            // Phone4Description uses the same gate-then-null-test rule, ending the phone group.
            if( entry.Phone4Description.Modifiable ) {
                
                if( pDefaultEntry.Phone4Description.Value != null) {
                    entry.Phone4Description.Value = pDefaultEntry.Phone4Description.Value;
                }
                
                
                
                entry.Phone4Description.Tag = pDefaultEntry.Phone4Description.Tag;
            }
                
            
            // EmailAddress1 is gated and null-tested like the other text fields. A null address
            // leaves the entry's constructed value.
            if( entry.EmailAddress1.Modifiable ) {
                
                if( pDefaultEntry.EmailAddress1.Value != null) {
                    entry.EmailAddress1.Value = pDefaultEntry.EmailAddress1.Value;
                }
                
                
                
                entry.EmailAddress1.Tag = pDefaultEntry.EmailAddress1.Tag;
            }
                
            
            // The description for the first e-mail slot has its own Modifiable flag and follows
            // the same rules as the address.
            if( entry.EmailAddress1Description.Modifiable ) {
                
                if( pDefaultEntry.EmailAddress1Description.Value != null) {
                    entry.EmailAddress1Description.Value = pDefaultEntry.EmailAddress1Description.Value;
                }
                
                
                
                entry.EmailAddress1Description.Tag = pDefaultEntry.EmailAddress1Description.Tag;
            }
                
            
            // The description for the second e-mail slot is copied under the same gate and null
            // test.
            if( entry.EmailAddress2Description.Modifiable ) {
                
                if( pDefaultEntry.EmailAddress2Description.Value != null) {
                    entry.EmailAddress2Description.Value = pDefaultEntry.EmailAddress2Description.Value;
                }
                
                
                
                entry.EmailAddress2Description.Tag = pDefaultEntry.EmailAddress2Description.Tag;
            }
                
            
            // The description for the third e-mail slot is copied under the same gate and null
            // test.
            if( entry.EmailAddress3Description.Modifiable ) {
                
                if( pDefaultEntry.EmailAddress3Description.Value != null) {
                    entry.EmailAddress3Description.Value = pDefaultEntry.EmailAddress3Description.Value;
                }
                
                
                
                entry.EmailAddress3Description.Tag = pDefaultEntry.EmailAddress3Description.Tag;
            }
                
            
            // Date fields have three separately settable parts: TimeValue, DateValue and Value.
            // Each is copied only when non-null, so a caller can send just the date part and leave
            // the others as the entry constructed them. They are assigned in the order time, date,
            // then full value, and any interaction between these setters happens in that sequence.
            if( entry.LastModifyDate.Modifiable ) {
                
                if( pDefaultEntry.LastModifyDate.TimeValue != null) {
                    entry.LastModifyDate.TimeValue = pDefaultEntry.LastModifyDate.TimeValue;
                }
                
                if( pDefaultEntry.LastModifyDate.DateValue != null) {
                    entry.LastModifyDate.DateValue = pDefaultEntry.LastModifyDate.DateValue;
                }
                
                if( pDefaultEntry.LastModifyDate.Value != null) {
                    entry.LastModifyDate.Value = pDefaultEntry.LastModifyDate.Value;
                }
                
                
                
                // The date field's Tag is copied without a null test, like the other fields' tags.
                entry.LastModifyDate.Tag = pDefaultEntry.LastModifyDate.Tag;
            }
                
            
            // CreationDate uses the same three-part copy as LastModifyDate: TimeValue, then
            // DateValue, then Value, each skipped when null, all under the new entry's Modifiable
            // flag.
            if( entry.CreationDate.Modifiable ) {
                
                if( pDefaultEntry.CreationDate.TimeValue != null) {
                    entry.CreationDate.TimeValue = pDefaultEntry.CreationDate.TimeValue;
                }
                
                if( pDefaultEntry.CreationDate.DateValue != null) {
                    entry.CreationDate.DateValue = pDefaultEntry.CreationDate.DateValue;
                }
                
                if( pDefaultEntry.CreationDate.Value != null) {
                    entry.CreationDate.Value = pDefaultEntry.CreationDate.Value;
                }
                
                
                
                // The tag is copied as sent, including null.
                entry.CreationDate.Tag = pDefaultEntry.CreationDate.Tag;
            }
                
            
            // Creator is a text field. If the new entry marks it unmodifiable, the caller cannot
            // set it here. If it is modifiable, a non-null value replaces the constructed one.
            if( entry.Creator.Modifiable ) {
                
                if( pDefaultEntry.Creator.Value != null) {
                    entry.Creator.Value = pDefaultEntry.Creator.Value;
                }
                
                
                
                entry.Creator.Tag = pDefaultEntry.Creator.Tag;
            }
                
            
            // ModifiedBy follows the same gate and null rule as Creator.
            if( entry.ModifiedBy.Modifiable ) {
                
                if( pDefaultEntry.ModifiedBy.Value != null) {
                    entry.ModifiedBy.Value = pDefaultEntry.ModifiedBy.Value;
                }
                
                
                
                entry.ModifiedBy.Tag = pDefaultEntry.ModifiedBy.Tag;
            }
                
            
            // Owner is copied only under the new entry's Modifiable flag and only when non-null.
            // The write-back later also returns the MustBeUserKey and MustBeUserOrGroupKey flags
            // the server holds for it.
            if( entry.Owner.Modifiable ) {
                
                if( pDefaultEntry.Owner.Value != null) {
                    entry.Owner.Value = pDefaultEntry.Owner.Value;
                }
                
                
                
                entry.Owner.Tag = pDefaultEntry.Owner.Tag;
            }
                
            
            // ReadAccess is transferred like the other text fields. Its value and the separate
            // fullReadRights output are unrelated in this method: fullReadRights is filled only
            // from the rights object after the call.
            if( entry.ReadAccess.Modifiable ) {
                
                if( pDefaultEntry.ReadAccess.Value != null) {
                    entry.ReadAccess.Value = pDefaultEntry.ReadAccess.Value;
                }
                
                
                
                entry.ReadAccess.Tag = pDefaultEntry.ReadAccess.Tag;
            }
                
            
            // PortalPin is handled like any other gated text field. A null value is skipped and
            // the tag is copied as sent.
            if( entry.PortalPin.Modifiable ) {
                
                if( pDefaultEntry.PortalPin.Value != null) {
                    entry.PortalPin.Value = pDefaultEntry.PortalPin.Value;
                }
                
                
                
                entry.PortalPin.Tag = pDefaultEntry.PortalPin.Tag;
            }
                
            
            // AccountManager follows the same gate and null test. The MustBeUser* constraints the
            // server reports for it are returned to the caller in the write-back.
            if( entry.AccountManager.Modifiable ) {
                
                if( pDefaultEntry.AccountManager.Value != null) {
                    entry.AccountManager.Value = pDefaultEntry.AccountManager.Value;
                }
                
                
                
                entry.AccountManager.Tag = pDefaultEntry.AccountManager.Tag;
            }
                
            
            // LeadStatus has the numeric-range shape, like TerritoryStatus and ContactNumber. It
            // is copied without a null test, so when modifiable it always takes the caller's
            // value.
            if( entry.LeadStatus.Modifiable ) {
                
                entry.LeadStatus.Value = pDefaultEntry.LeadStatus.Value;
                
                
                
                
                
                entry.LeadStatus.Tag = pDefaultEntry.LeadStatus.Tag;
            }
                
            
            // Department is a gated text field with the usual null test.
            if( entry.Department.Modifiable ) {
                
                if( pDefaultEntry.Department.Value != null) {
                    entry.Department.Value = pDefaultEntry.Department.Value;
                }
                
                
                
                entry.Department.Tag = pDefaultEntry.Department.Tag;
            }
                
            
            // Division is the last top-level field copied in. The address sub-object is handled
            // next.
            if( entry.Division.Modifiable ) {
                
                if( pDefaultEntry.Division.Value != null) {
                    entry.Division.Value = pDefaultEntry.Division.Value;
                }
                
                
                
                entry.Division.Tag = pDefaultEntry.Division.Tag;
            }
                

            
            // The nested address gets the same key treatment as the entry: null or empty leaves
            // the address's constructed key, and any non-empty key is passed to ResetKey. This
            // reads pDefaultEntry.CurrentAddress directly, so the caller must send a non-null
            // CurrentAddress object.
            if( pDefaultEntry.CurrentAddress.Key != null && pDefaultEntry.CurrentAddress.Key.Length > 0) {
                entry.CurrentAddress.ResetKey(pDefaultEntry.CurrentAddress.Key);
            }
            
            
            // Address sub-fields use the same rule as the entry's own fields: the gate is the new
            // address's Modifiable flag, a null value is skipped, and the tag is copied as sent.
            if( entry.CurrentAddress.Description.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.Description.Value != null) {
                    entry.CurrentAddress.Description.Value = pDefaultEntry.CurrentAddress.Description.Value;
                }
                
                
                
                entry.CurrentAddress.Description.Tag = pDefaultEntry.CurrentAddress.Description.Tag;
            }
                
            
            // AddressLine1 is copied under its own Modifiable flag. If it is locked and
            // AddressLine2 is not, only the second line changes.
            if( entry.CurrentAddress.AddressLine1.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.AddressLine1.Value != null) {
                    entry.CurrentAddress.AddressLine1.Value = pDefaultEntry.CurrentAddress.AddressLine1.Value;
                }
                
                
                
                entry.CurrentAddress.AddressLine1.Tag = pDefaultEntry.CurrentAddress.AddressLine1.Tag;
            }
                
            
            // AddressLine2 follows the same gate and null rule.
            if( entry.CurrentAddress.AddressLine2.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.AddressLine2.Value != null) {
                    entry.CurrentAddress.AddressLine2.Value = pDefaultEntry.CurrentAddress.AddressLine2.Value;
                }
                
                
                
                entry.CurrentAddress.AddressLine2.Tag = pDefaultEntry.CurrentAddress.AddressLine2.Tag;
            }
                
            
            // City follows the same gate and null rule.
            if( entry.CurrentAddress.City.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.City.Value != null) {
                    entry.CurrentAddress.City.Value = pDefaultEntry.CurrentAddress.City.Value;
                }
                
                
                
                entry.CurrentAddress.City.Tag = pDefaultEntry.CurrentAddress.City.Tag;
            }
                
            
            // StateProvince follows the same gate and null rule.
            if( entry.CurrentAddress.StateProvince.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.StateProvince.Value != null) {
                    entry.CurrentAddress.StateProvince.Value = pDefaultEntry.CurrentAddress.StateProvince.Value;
                }
                
                
                
                entry.CurrentAddress.StateProvince.Tag = pDefaultEntry.CurrentAddress.StateProvince.Tag;
            }
                
            
            // ZipCode is treated as text: it is null-tested, not range-checked, so "" replaces the
            // constructed value while null does not.
            if( entry.CurrentAddress.ZipCode.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.ZipCode.Value != null) {
                    entry.CurrentAddress.ZipCode.Value = pDefaultEntry.CurrentAddress.ZipCode.Value;
                }
                
                
                
                entry.CurrentAddress.ZipCode.Tag = pDefaultEntry.CurrentAddress.ZipCode.Tag;
            }
                
            
            // Country is the last address sub-field and follows the same gate and null rule.
            if( entry.CurrentAddress.Country.Modifiable ) {
                
                if( pDefaultEntry.CurrentAddress.Country.Value != null) {
                    entry.CurrentAddress.Country.Value = pDefaultEntry.CurrentAddress.Country.Value;
                }
                
                
                
                entry.CurrentAddress.Country.Tag = pDefaultEntry.CurrentAddress.Country.Tag;
            }
                
            
            // The address's owning address book is taken from the caller only when non-null. It is
            // not gated by any Modifiable flag, so a non-null value always replaces the one the
            // new address was constructed with.
            if (pDefaultEntry.CurrentAddress.OwnerAddressBook != null) {
                entry.CurrentAddress.OwnerAddressBook = pDefaultEntry.CurrentAddress.OwnerAddressBook;
            }
            
            // This bool is copied unconditionally and without a gate. The caller's value always
            // reaches the data layer, even when it is the default false.
            entry.IsPartnerFieldMandatory = pDefaultEntry.IsPartnerFieldMandatory;
            // Same rule as the address's owner: a null OwnerAddressBook from the caller leaves the
            // entry's own value, and any non-null one replaces it.
            if (pDefaultEntry.OwnerAddressBook != null) {
                entry.OwnerAddressBook = pDefaultEntry.OwnerAddressBook;
            }
            // A fresh rights object is passed in rather than the caller's fullReadRights. Nothing
            // the client sends in fullReadRights reaches the data layer; its contents are only
            // overwritten afterwards with this object's Type and member lists.
            Valraria.Data.EntityRights rights = new Valraria.Data.EntityRights();
            // All write-back below comes after this call. If it throws an MxException, control
            // jumps to the catch block before any line that modifies pDefaultEntry or
            // fullReadRights. In that case the caller's ref parameters come back exactly as they
            // were sent.
            access.SetDefaultEntry(entry, rights, sUserKey);
            
            // From here on, each field is copied back to the caller with no Modifiable gate and no
            // null test. The client receives the server's state even for fields it was not allowed
            // to change. A null value held by the entry overwrites whatever the caller sent.
            pDefaultEntry.MrMs.Modifiable = entry.MrMs.Modifiable;
                
            // The two MustBeUser* flags tell the client what kind of value the server expects for
            // this field. They are returned for every text-shaped field, whether or not it was
            // changed.
            pDefaultEntry.MrMs.MustBeUserOrGroupKey = entry.MrMs.MustBeUserOrGroupKey;
                    
            pDefaultEntry.MrMs.MustBeUserKey = entry.MrMs.MustBeUserKey;
                    
            // The character limits are copied as a pair. For example, if the entry reports
            // MaximumCharacters 20 and MinimumCharacters 0, the client receives 20 and 0 and can
            // check its next input against them.
            pDefaultEntry.MrMs.MaximumCharacters = entry.MrMs.MaximumCharacters;
                    
            pDefaultEntry.MrMs.MinimumCharacters = entry.MrMs.MinimumCharacters;
                    
            // The value returned is the entry's value after SetDefaultEntry. If the caller sent
            // null and the field was skipped on the way in, the caller now sees the entry's own
            // value instead of null.
            pDefaultEntry.MrMs.Value = entry.MrMs.Value;
                    
            pDefaultEntry.MrMs.Key = entry.MrMs.Key;
                    
            // The option-list settings (Defined, Exclusive, Id) are returned so the client can
            // tell whether the field draws from a list and whether only list values are allowed.
            pDefaultEntry.MrMs.OptionListDefined = entry.MrMs.OptionListDefined;
                    
            pDefaultEntry.MrMs.OptionListExclusive = entry.MrMs.OptionListExclusive;
                    
            pDefaultEntry.MrMs.Mandatory = entry.MrMs.Mandatory;
                    
            pDefaultEntry.MrMs.OptionListId = entry.MrMs.OptionListId;
                    
            pDefaultEntry.MrMs.ResourceId = entry.MrMs.ResourceId;
                    
            // FieldLabel is whatever the entry holds with PopulateFieldLabels turned off earlier.
            // FieldName and ResourceId are returned alongside it.
            pDefaultEntry.MrMs.FieldLabel = entry.MrMs.FieldLabel;
                    
            pDefaultEntry.MrMs.FieldName = entry.MrMs.FieldName;
                    
            // The tag returned is the entry's tag. It equals what the caller sent only when the
            // field was modifiable on the way in.
            pDefaultEntry.MrMs.Tag = entry.MrMs.Tag;
                    
            

            // FirstName write-back: all fifteen properties of the text-field shape are copied, so
            // the client's FirstName is fully replaced by the server's, including Modifiable and
            // Mandatory.
            pDefaultEntry.FirstName.Modifiable = entry.FirstName.Modifiable;
                
            pDefaultEntry.FirstName.MustBeUserOrGroupKey = entry.FirstName.MustBeUserOrGroupKey;
                    
            pDefaultEntry.FirstName.MustBeUserKey = entry.FirstName.MustBeUserKey;
                    
            // For example, a server MaximumCharacters of 50 with MinimumCharacters 1 for FirstName
            // arrives at the client as exactly 50 and 1. The caller's own limit values are never
            // read in this method.
            pDefaultEntry.FirstName.MaximumCharacters = entry.FirstName.MaximumCharacters;
                    
            pDefaultEntry.FirstName.MinimumCharacters = entry.FirstName.MinimumCharacters;
                    
            pDefaultEntry.FirstName.Value = entry.FirstName.Value;
                    
            pDefaultEntry.FirstName.Key = entry.FirstName.Key;
                    
            pDefaultEntry.FirstName.OptionListDefined = entry.FirstName.OptionListDefined;
                    
            pDefaultEntry.FirstName.OptionListExclusive = entry.FirstName.OptionListExclusive;
                    
            // Mandatory is taken from the server entry. A client that marked the field mandatory
            // or optional on the way in has that choice replaced here.
            pDefaultEntry.FirstName.Mandatory = entry.FirstName.Mandatory;
                    
            pDefaultEntry.FirstName.OptionListId = entry.FirstName.OptionListId;
                    
            pDefaultEntry.FirstName.ResourceId = entry.FirstName.ResourceId;
                    
            pDefaultEntry.FirstName.FieldLabel = entry.FirstName.FieldLabel;
                    
            pDefaultEntry.FirstName.FieldName = entry.FirstName.FieldName;
                    
            pDefaultEntry.FirstName.Tag = entry.FirstName.Tag;
                    
            

            // MiddleName write-back copies the same fifteen properties in the same order as
            // FirstName.
            pDefaultEntry.MiddleName.Modifiable = entry.MiddleName.Modifiable;
                
            pDefaultEntry.MiddleName.MustBeUserOrGroupKey = entry.MiddleName.MustBeUserOrGroupKey;
                    
            pDefaultEntry.MiddleName.MustBeUserKey = entry.MiddleName.MustBeUserKey;
                    
            pDefaultEntry.MiddleName.MaximumCharacters = entry.MiddleName.MaximumCharacters;
                    
            pDefaultEntry.MiddleName.MinimumCharacters = entry.MiddleName.MinimumCharacters;
                    
            // Unconditional copy. If MiddleName.Value is null on the entry, the caller's
            // MiddleName.Value becomes null too.
            pDefaultEntry.MiddleName.Value = entry.MiddleName.Value;
                    
            pDefaultEntry.MiddleName.Key = entry.MiddleName.Key;
                    
            pDefaultEntry.MiddleName.OptionListDefined = entry.MiddleName.OptionListDefined;
                    
            pDefaultEntry.MiddleName.OptionListExclusive = entry.MiddleName.OptionListExclusive;
                    
            pDefaultEntry.MiddleName.Mandatory = entry.MiddleName.Mandatory;
                    
            pDefaultEntry.MiddleName.OptionListId = entry.MiddleName.OptionListId;
                    
            pDefaultEntry.MiddleName.ResourceId = entry.MiddleName.ResourceId;
                    
            pDefaultEntry.MiddleName.FieldLabel = entry.MiddleName.FieldLabel;
                    
            pDefaultEntry.MiddleName.FieldName = entry.MiddleName.FieldName;
                    
            pDefaultEntry.MiddleName.Tag = entry.MiddleName.Tag;
                    
            

            // LastName write-back mirrors FirstName, so the key, limits and option-list settings
            // all come from the server entry.
            pDefaultEntry.LastName.Modifiable = entry.LastName.Modifiable;
                
            pDefaultEntry.LastName.MustBeUserOrGroupKey = entry.LastName.MustBeUserOrGroupKey;
                    
            pDefaultEntry.LastName.MustBeUserKey = entry.LastName.MustBeUserKey;
                    
            pDefaultEntry.LastName.MaximumCharacters = entry.LastName.MaximumCharacters;
                    
            pDefaultEntry.LastName.MinimumCharacters = entry.LastName.MinimumCharacters;
                    
            pDefaultEntry.LastName.Value = entry.LastName.Value;
                    
            // Each field carries its own Key, distinct from the entry's Key returned at the end.
            // Both are overwritten from the server.
            pDefaultEntry.LastName.Key = entry.LastName.Key;
                    
            pDefaultEntry.LastName.OptionListDefined = entry.LastName.OptionListDefined;
                    
            pDefaultEntry.LastName.OptionListExclusive = entry.LastName.OptionListExclusive;
                    
            pDefaultEntry.LastName.Mandatory = entry.LastName.Mandatory;
                    
            pDefaultEntry.LastName.OptionListId = entry.LastName.OptionListId;
                    
            pDefaultEntry.LastName.ResourceId = entry.LastName.ResourceId;
                    
            pDefaultEntry.LastName.FieldLabel = entry.LastName.FieldLabel;
                    
            pDefaultEntry.LastName.FieldName = entry.LastName.FieldName;
                    
            pDefaultEntry.LastName.Tag = entry.LastName.Tag;
                    
            

            // Position write-back copies the full text-field shape from the entry.
            pDefaultEntry.Position.Modifiable = entry.Position.Modifiable;
                
            pDefaultEntry.Position.MustBeUserOrGroupKey = entry.Position.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Position.MustBeUserKey = entry.Position.MustBeUserKey;
                    
            pDefaultEntry.Position.MaximumCharacters = entry.Position.MaximumCharacters;
                    
            pDefaultEntry.Position.MinimumCharacters = entry.Position.MinimumCharacters;
                    
            pDefaultEntry.Position.Value = entry.Position.Value;
                    
            pDefaultEntry.Position.Key = entry.Position.Key;
                    
            pDefaultEntry.Position.OptionListDefined = entry.Position.OptionListDefined;
                    
            pDefaultEntry.Position.OptionListExclusive = entry.Position.OptionListExclusive;
                    
            pDefaultEntry.Position.Mandatory = entry.Position.Mandatory;
                    
            pDefaultEntry.Position.OptionListId = entry.Position.OptionListId;
                    
            pDefaultEntry.Position.ResourceId = entry.Position.ResourceId;
                    
            pDefaultEntry.Position.FieldLabel = entry.Position.FieldLabel;
                    
            pDefaultEntry.Position.FieldName = entry.Position.FieldName;
                    
            pDefaultEntry.Position.Tag = entry.Position.Tag;
                    
            

            // Salutation write-back copies the full text-field shape from the entry.
            pDefaultEntry.Salutation.Modifiable = entry.Salutation.Modifiable;
                
            pDefaultEntry.Salutation.MustBeUserOrGroupKey = entry.Salutation.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Salutation.MustBeUserKey = entry.Salutation.MustBeUserKey;
                    
            pDefaultEntry.Salutation.MaximumCharacters = entry.Salutation.MaximumCharacters;
                    
            pDefaultEntry.Salutation.MinimumCharacters = entry.Salutation.MinimumCharacters;
                    
            pDefaultEntry.Salutation.Value = entry.Salutation.Value;
                    
            pDefaultEntry.Salutation.Key = entry.Salutation.Key;
                    
            pDefaultEntry.Salutation.OptionListDefined = entry.Salutation.OptionListDefined;
                    
            pDefaultEntry.Salutation.OptionListExclusive = entry.Salutation.OptionListExclusive;
                    
            pDefaultEntry.Salutation.Mandatory = entry.Salutation.Mandatory;
                    
            // OptionListId is copied even when OptionListDefined is false. The client receives
            // whatever the entry holds in both.
            pDefaultEntry.Salutation.OptionListId = entry.Salutation.OptionListId;
                    
            pDefaultEntry.Salutation.ResourceId = entry.Salutation.ResourceId;
                    
            pDefaultEntry.Salutation.FieldLabel = entry.Salutation.FieldLabel;
                    
            pDefaultEntry.Salutation.FieldName = entry.Salutation.FieldName;
                    
            pDefaultEntry.Salutation.Tag = entry.Salutation.Tag;
                    
            

            // CompanyName write-back copies the full text-field shape from the entry.
            pDefaultEntry.CompanyName.Modifiable = entry.CompanyName.Modifiable;
                
            pDefaultEntry.CompanyName.MustBeUserOrGroupKey = entry.CompanyName.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CompanyName.MustBeUserKey = entry.CompanyName.MustBeUserKey;
                    
            pDefaultEntry.CompanyName.MaximumCharacters = entry.CompanyName.MaximumCharacters;
                    
            pDefaultEntry.CompanyName.MinimumCharacters = entry.CompanyName.MinimumCharacters;
                    
            pDefaultEntry.CompanyName.Value = entry.CompanyName.Value;
                    
            pDefaultEntry.CompanyName.Key = entry.CompanyName.Key;
                    
            pDefaultEntry.CompanyName.OptionListDefined = entry.CompanyName.OptionListDefined;
                    
            pDefaultEntry.CompanyName.OptionListExclusive = entry.CompanyName.OptionListExclusive;
                    
            pDefaultEntry.CompanyName.Mandatory = entry.CompanyName.Mandatory;
                    
            pDefaultEntry.CompanyName.OptionListId = entry.CompanyName.OptionListId;
                    
            pDefaultEntry.CompanyName.ResourceId = entry.CompanyName.ResourceId;
                    
            pDefaultEntry.CompanyName.FieldLabel = entry.CompanyName.FieldLabel;
                    
            pDefaultEntry.CompanyName.FieldName = entry.CompanyName.FieldName;
                    
            pDefaultEntry.CompanyName.Tag = entry.CompanyName.Tag;
                    
            

            // Territory write-back copies the full text-field shape from the entry.
            pDefaultEntry.Territory.Modifiable = entry.Territory.Modifiable;
                
            pDefaultEntry.Territory.MustBeUserOrGroupKey = entry.Territory.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Territory.MustBeUserKey = entry.Territory.MustBeUserKey;
                    
            pDefaultEntry.Territory.MaximumCharacters = entry.Territory.MaximumCharacters;
                    
            pDefaultEntry.Territory.MinimumCharacters = entry.Territory.MinimumCharacters;
                    
            pDefaultEntry.Territory.Value = entry.Territory.Value;
                    
            pDefaultEntry.Territory.Key = entry.Territory.Key;
                    
            pDefaultEntry.Territory.OptionListDefined = entry.Territory.OptionListDefined;
                    
            pDefaultEntry.Territory.OptionListExclusive = entry.Territory.OptionListExclusive;
                    
            pDefaultEntry.Territory.Mandatory = entry.Territory.Mandatory;
                    
            pDefaultEntry.Territory.OptionListId = entry.Territory.OptionListId;
                    
            pDefaultEntry.Territory.ResourceId = entry.Territory.ResourceId;
                    
            pDefaultEntry.Territory.FieldLabel = entry.Territory.FieldLabel;
                    
            pDefaultEntry.Territory.FieldName = entry.Territory.FieldName;
                    
            pDefaultEntry.Territory.Tag = entry.Territory.Tag;
                    
            

            // TerritoryStatus is returned with the numeric-range shape: MaximumValue and
            // MinimumValue instead of character limits and MustBeUser* flags. No character-limit
            // properties are set for it.
            pDefaultEntry.TerritoryStatus.Modifiable = entry.TerritoryStatus.Modifiable;
                    
            pDefaultEntry.TerritoryStatus.Value = entry.TerritoryStatus.Value;
                    
            // For example, if the entry reports MaximumValue 10 and MinimumValue 0, the client
            // gets 10 and 0. Values sent in these properties by the caller are never read.
            pDefaultEntry.TerritoryStatus.MaximumValue = entry.TerritoryStatus.MaximumValue;
                    
            pDefaultEntry.TerritoryStatus.MinimumValue = entry.TerritoryStatus.MinimumValue;
                    
            pDefaultEntry.TerritoryStatus.Key = entry.TerritoryStatus.Key;
                    
            pDefaultEntry.TerritoryStatus.OptionListDefined = entry.TerritoryStatus.OptionListDefined;
                    
            pDefaultEntry.TerritoryStatus.OptionListExclusive = entry.TerritoryStatus.OptionListExclusive;
                    
            pDefaultEntry.TerritoryStatus.Mandatory = entry.TerritoryStatus.Mandatory;
                    
            pDefaultEntry.TerritoryStatus.OptionListId = entry.TerritoryStatus.OptionListId;
                    
            pDefaultEntry.TerritoryStatus.ResourceId = entry.TerritoryStatus.ResourceId;
                    
            pDefaultEntry.TerritoryStatus.FieldLabel = entry.TerritoryStatus.FieldLabel;
                    
            pDefaultEntry.TerritoryStatus.FieldName = entry.TerritoryStatus.FieldName;
                    
            pDefaultEntry.TerritoryStatus.Tag = entry.TerritoryStatus.Tag;
                    
            

            // FullName write-back copies the full text-field shape from the entry.
            pDefaultEntry.FullName.Modifiable = entry.FullName.Modifiable;
                
            pDefaultEntry.FullName.MustBeUserOrGroupKey = entry.FullName.MustBeUserOrGroupKey;
                    
            pDefaultEntry.FullName.MustBeUserKey = entry.FullName.MustBeUserKey;
                    
            pDefaultEntry.FullName.MaximumCharacters = entry.FullName.MaximumCharacters;
                    
            pDefaultEntry.FullName.MinimumCharacters = entry.FullName.MinimumCharacters;
                    
            pDefaultEntry.FullName.Value = entry.FullName.Value;
                    
            pDefaultEntry.FullName.Key = entry.FullName.Key;
                    
            pDefaultEntry.FullName.OptionListDefined = entry.FullName.OptionListDefined;
                    
            pDefaultEntry.FullName.OptionListExclusive = entry.FullName.OptionListExclusive;
                    
            pDefaultEntry.FullName.Mandatory = entry.FullName.Mandatory;
                    
            pDefaultEntry.FullName.OptionListId = entry.FullName.OptionListId;
                    
            pDefaultEntry.FullName.ResourceId = entry.FullName.ResourceId;
                    
            pDefaultEntry.FullName.FieldLabel = entry.FullName.FieldLabel;
                    
            pDefaultEntry.FullName.FieldName = entry.FullName.FieldName;
                    
            pDefaultEntry.FullName.Tag = entry.FullName.Tag;
                    
            

            // ClientId write-back copies the full text-field shape from the entry.
            pDefaultEntry.ClientId.Modifiable = entry.ClientId.Modifiable;
                
            pDefaultEntry.ClientId.MustBeUserOrGroupKey = entry.ClientId.MustBeUserOrGroupKey;
                    
            pDefaultEntry.ClientId.MustBeUserKey = entry.ClientId.MustBeUserKey;
                    
            pDefaultEntry.ClientId.MaximumCharacters = entry.ClientId.MaximumCharacters;
                    
            pDefaultEntry.ClientId.MinimumCharacters = entry.ClientId.MinimumCharacters;
                    
            pDefaultEntry.ClientId.Value = entry.ClientId.Value;
                    
            pDefaultEntry.ClientId.Key = entry.ClientId.Key;
                    
            pDefaultEntry.ClientId.OptionListDefined = entry.ClientId.OptionListDefined;
                    
            pDefaultEntry.ClientId.OptionListExclusive = entry.ClientId.OptionListExclusive;
                    
            pDefaultEntry.ClientId.Mandatory = entry.ClientId.Mandatory;
                    
            pDefaultEntry.ClientId.OptionListId = entry.ClientId.OptionListId;
                    
            pDefaultEntry.ClientId.ResourceId = entry.ClientId.ResourceId;
                    
            pDefaultEntry.ClientId.FieldLabel = entry.ClientId.FieldLabel;
                    
            pDefaultEntry.ClientId.FieldName = entry.ClientId.FieldName;
                    
            pDefaultEntry.ClientId.Tag = entry.ClientId.Tag;
                    
            

            // ContactNumber is returned with the same numeric-range shape as TerritoryStatus, with
            // the value and its bounds taken from the entry.
            pDefaultEntry.ContactNumber.Modifiable = entry.ContactNumber.Modifiable;
                    
            pDefaultEntry.ContactNumber.Value = entry.ContactNumber.Value;
                    
            pDefaultEntry.ContactNumber.MaximumValue = entry.ContactNumber.MaximumValue;
                    
            pDefaultEntry.ContactNumber.MinimumValue = entry.ContactNumber.MinimumValue;
                    
            pDefaultEntry.ContactNumber.Key = entry.ContactNumber.Key;
                    
            pDefaultEntry.ContactNumber.OptionListDefined = entry.ContactNumber.OptionListDefined;
                    
            pDefaultEntry.ContactNumber.OptionListExclusive = entry.ContactNumber.OptionListExclusive;
                    
            pDefaultEntry.ContactNumber.Mandatory = entry.ContactNumber.Mandatory;
                    
            pDefaultEntry.ContactNumber.OptionListId = entry.ContactNumber.OptionListId;
                    
            pDefaultEntry.ContactNumber.ResourceId = entry.ContactNumber.ResourceId;
                    
            pDefaultEntry.ContactNumber.FieldLabel = entry.ContactNumber.FieldLabel;
                    
            pDefaultEntry.ContactNumber.FieldName = entry.ContactNumber.FieldName;
                    
            pDefaultEntry.ContactNumber.Tag = entry.ContactNumber.Tag;
                    
            

            // The four phone slots are written back one after another. Each copies all fifteen
            // text-field properties from its own entry field.
            pDefaultEntry.Phone1.Modifiable = entry.Phone1.Modifiable;
                
            pDefaultEntry.Phone1.MustBeUserOrGroupKey = entry.Phone1.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone1.MustBeUserKey = entry.Phone1.MustBeUserKey;
                    
            pDefaultEntry.Phone1.MaximumCharacters = entry.Phone1.MaximumCharacters;
                    
            pDefaultEntry.Phone1.MinimumCharacters = entry.Phone1.MinimumCharacters;
                    
            pDefaultEntry.Phone1.Value = entry.Phone1.Value;
                    
            pDefaultEntry.Phone1.Key = entry.Phone1.Key;
                    
            pDefaultEntry.Phone1.OptionListDefined = entry.Phone1.OptionListDefined;
                    
            pDefaultEntry.Phone1.OptionListExclusive = entry.Phone1.OptionListExclusive;
                    
            pDefaultEntry.Phone1.Mandatory = entry.Phone1.Mandatory;
                    
            pDefaultEntry.Phone1.OptionListId = entry.Phone1.OptionListId;
                    
            pDefaultEntry.Phone1.ResourceId = entry.Phone1.ResourceId;
                    
            pDefaultEntry.Phone1.FieldLabel = entry.Phone1.FieldLabel;
                    
            pDefaultEntry.Phone1.FieldName = entry.Phone1.FieldName;
                    
            pDefaultEntry.Phone1.Tag = entry.Phone1.Tag;
                    
            

            // Phone2 write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone2.Modifiable = entry.Phone2.Modifiable;
                
            pDefaultEntry.Phone2.MustBeUserOrGroupKey = entry.Phone2.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone2.MustBeUserKey = entry.Phone2.MustBeUserKey;
                    
            pDefaultEntry.Phone2.MaximumCharacters = entry.Phone2.MaximumCharacters;
                    
            pDefaultEntry.Phone2.MinimumCharacters = entry.Phone2.MinimumCharacters;
                    
            pDefaultEntry.Phone2.Value = entry.Phone2.Value;
                    
            pDefaultEntry.Phone2.Key = entry.Phone2.Key;
                    
            pDefaultEntry.Phone2.OptionListDefined = entry.Phone2.OptionListDefined;
                    
            pDefaultEntry.Phone2.OptionListExclusive = entry.Phone2.OptionListExclusive;
                    
            pDefaultEntry.Phone2.Mandatory = entry.Phone2.Mandatory;
                    
            pDefaultEntry.Phone2.OptionListId = entry.Phone2.OptionListId;
                    
            pDefaultEntry.Phone2.ResourceId = entry.Phone2.ResourceId;
                    
            pDefaultEntry.Phone2.FieldLabel = entry.Phone2.FieldLabel;
                    
            pDefaultEntry.Phone2.FieldName = entry.Phone2.FieldName;
                    
            pDefaultEntry.Phone2.Tag = entry.Phone2.Tag;
                    
            

            // Phone3 write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone3.Modifiable = entry.Phone3.Modifiable;
                
            pDefaultEntry.Phone3.MustBeUserOrGroupKey = entry.Phone3.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone3.MustBeUserKey = entry.Phone3.MustBeUserKey;
                    
            pDefaultEntry.Phone3.MaximumCharacters = entry.Phone3.MaximumCharacters;
                    
            pDefaultEntry.Phone3.MinimumCharacters = entry.Phone3.MinimumCharacters;
                    
            pDefaultEntry.Phone3.Value = entry.Phone3.Value;
                    
            pDefaultEntry.Phone3.Key = entry.Phone3.Key;
                    
            pDefaultEntry.Phone3.OptionListDefined = entry.Phone3.OptionListDefined;
                    
            pDefaultEntry.Phone3.OptionListExclusive = entry.Phone3.OptionListExclusive;
                    
            pDefaultEntry.Phone3.Mandatory = entry.Phone3.Mandatory;
                    
            pDefaultEntry.Phone3.OptionListId = entry.Phone3.OptionListId;
                    
            pDefaultEntry.Phone3.ResourceId = entry.Phone3.ResourceId;
                    
            pDefaultEntry.Phone3.FieldLabel = entry.Phone3.FieldLabel;
                    
            pDefaultEntry.Phone3.FieldName = entry.Phone3.FieldName;
                    
            pDefaultEntry.Phone3.Tag = entry.Phone3.Tag;
                    
            

            // Phone4 write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone4.Modifiable = entry.Phone4.Modifiable;
                
            pDefaultEntry.Phone4.MustBeUserOrGroupKey = entry.Phone4.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone4.MustBeUserKey = entry.Phone4.MustBeUserKey;
                    
            pDefaultEntry.Phone4.MaximumCharacters = entry.Phone4.MaximumCharacters;
                    
            pDefaultEntry.Phone4.MinimumCharacters = entry.Phone4.MinimumCharacters;
                    
            pDefaultEntry.Phone4.Value = entry.Phone4.Value;
                    
            pDefaultEntry.Phone4.Key = entry.Phone4.Key;
                    
            pDefaultEntry.Phone4.OptionListDefined = entry.Phone4.OptionListDefined;
                    
            pDefaultEntry.Phone4.OptionListExclusive = entry.Phone4.OptionListExclusive;
                    
            pDefaultEntry.Phone4.Mandatory = entry.Phone4.Mandatory;
                    
            pDefaultEntry.Phone4.OptionListId = entry.Phone4.OptionListId;
                    
            pDefaultEntry.Phone4.ResourceId = entry.Phone4.ResourceId;
                    
            pDefaultEntry.Phone4.FieldLabel = entry.Phone4.FieldLabel;
                    
            pDefaultEntry.Phone4.FieldName = entry.Phone4.FieldName;
                    
            pDefaultEntry.Phone4.Tag = entry.Phone4.Tag;
                    
            

            // Extensions are written back separately from their phone numbers. Each returns its
            // own Modifiable flag, so the client can see per slot which part it may change.
            pDefaultEntry.Phone1Extension.Modifiable = entry.Phone1Extension.Modifiable;
                
            pDefaultEntry.Phone1Extension.MustBeUserOrGroupKey = entry.Phone1Extension.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone1Extension.MustBeUserKey = entry.Phone1Extension.MustBeUserKey;
                    
            pDefaultEntry.Phone1Extension.MaximumCharacters = entry.Phone1Extension.MaximumCharacters;
                    
            pDefaultEntry.Phone1Extension.MinimumCharacters = entry.Phone1Extension.MinimumCharacters;
                    
            pDefaultEntry.Phone1Extension.Value = entry.Phone1Extension.Value;
                    
            pDefaultEntry.Phone1Extension.Key = entry.Phone1Extension.Key;
                    
            pDefaultEntry.Phone1Extension.OptionListDefined = entry.Phone1Extension.OptionListDefined;
                    
            pDefaultEntry.Phone1Extension.OptionListExclusive = entry.Phone1Extension.OptionListExclusive;
                    
            pDefaultEntry.Phone1Extension.Mandatory = entry.Phone1Extension.Mandatory;
                    
            pDefaultEntry.Phone1Extension.OptionListId = entry.Phone1Extension.OptionListId;
                    
            pDefaultEntry.Phone1Extension.ResourceId = entry.Phone1Extension.ResourceId;
                    
            pDefaultEntry.Phone1Extension.FieldLabel = entry.Phone1Extension.FieldLabel;
                    
            pDefaultEntry.Phone1Extension.FieldName = entry.Phone1Extension.FieldName;
                    
            pDefaultEntry.Phone1Extension.Tag = entry.Phone1Extension.Tag;
                    
            

            // Phone2Extension write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone2Extension.Modifiable = entry.Phone2Extension.Modifiable;
                
            pDefaultEntry.Phone2Extension.MustBeUserOrGroupKey = entry.Phone2Extension.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone2Extension.MustBeUserKey = entry.Phone2Extension.MustBeUserKey;
                    
            pDefaultEntry.Phone2Extension.MaximumCharacters = entry.Phone2Extension.MaximumCharacters;
                    
            pDefaultEntry.Phone2Extension.MinimumCharacters = entry.Phone2Extension.MinimumCharacters;
                    
            pDefaultEntry.Phone2Extension.Value = entry.Phone2Extension.Value;
                    
            pDefaultEntry.Phone2Extension.Key = entry.Phone2Extension.Key;
                    
            pDefaultEntry.Phone2Extension.OptionListDefined = entry.Phone2Extension.OptionListDefined;
                    
            pDefaultEntry.Phone2Extension.OptionListExclusive = entry.Phone2Extension.OptionListExclusive;
                    
            pDefaultEntry.Phone2Extension.Mandatory = entry.Phone2Extension.Mandatory;
                    
            pDefaultEntry.Phone2Extension.OptionListId = entry.Phone2Extension.OptionListId;
                    
            pDefaultEntry.Phone2Extension.ResourceId = entry.Phone2Extension.ResourceId;
                    
            pDefaultEntry.Phone2Extension.FieldLabel = entry.Phone2Extension.FieldLabel;
                    
            pDefaultEntry.Phone2Extension.FieldName = entry.Phone2Extension.FieldName;
                    
            pDefaultEntry.Phone2Extension.Tag = entry.Phone2Extension.Tag;
                    
            

            // Phone3Extension write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone3Extension.Modifiable = entry.Phone3Extension.Modifiable;
                
            pDefaultEntry.Phone3Extension.MustBeUserOrGroupKey = entry.Phone3Extension.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone3Extension.MustBeUserKey = entry.Phone3Extension.MustBeUserKey;
                    
            pDefaultEntry.Phone3Extension.MaximumCharacters = entry.Phone3Extension.MaximumCharacters;
                    
            pDefaultEntry.Phone3Extension.MinimumCharacters = entry.Phone3Extension.MinimumCharacters;
                    
            pDefaultEntry.Phone3Extension.Value = entry.Phone3Extension.Value;
                    
            pDefaultEntry.Phone3Extension.Key = entry.Phone3Extension.Key;
                    
            pDefaultEntry.Phone3Extension.OptionListDefined = entry.Phone3Extension.OptionListDefined;
                    
            pDefaultEntry.Phone3Extension.OptionListExclusive = entry.Phone3Extension.OptionListExclusive;
                    
            pDefaultEntry.Phone3Extension.Mandatory = entry.Phone3Extension.Mandatory;
                    
            pDefaultEntry.Phone3Extension.OptionListId = entry.Phone3Extension.OptionListId;
                    
            pDefaultEntry.Phone3Extension.ResourceId = entry.Phone3Extension.ResourceId;
                    
            pDefaultEntry.Phone3Extension.FieldLabel = entry.Phone3Extension.FieldLabel;
                    
            pDefaultEntry.Phone3Extension.FieldName = entry.Phone3Extension.FieldName;
                    
            pDefaultEntry.Phone3Extension.Tag = entry.Phone3Extension.Tag;
                    
            

            // Phone4Extension write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone4Extension.Modifiable = entry.Phone4Extension.Modifiable;
                
            pDefaultEntry.Phone4Extension.MustBeUserOrGroupKey = entry.Phone4Extension.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone4Extension.MustBeUserKey = entry.Phone4Extension.MustBeUserKey;
                    
            pDefaultEntry.Phone4Extension.MaximumCharacters = entry.Phone4Extension.MaximumCharacters;
                    
            pDefaultEntry.Phone4Extension.MinimumCharacters = entry.Phone4Extension.MinimumCharacters;
                    
            pDefaultEntry.Phone4Extension.Value = entry.Phone4Extension.Value;
                    
            pDefaultEntry.Phone4Extension.Key = entry.Phone4Extension.Key;
                    
            pDefaultEntry.Phone4Extension.OptionListDefined = entry.Phone4Extension.OptionListDefined;
                    
            pDefaultEntry.Phone4Extension.OptionListExclusive = entry.Phone4Extension.OptionListExclusive;
                    
            pDefaultEntry.Phone4Extension.Mandatory = entry.Phone4Extension.Mandatory;
                    
            pDefaultEntry.Phone4Extension.OptionListId = entry.Phone4Extension.OptionListId;
                    
            pDefaultEntry.Phone4Extension.ResourceId = entry.Phone4Extension.ResourceId;
                    
            pDefaultEntry.Phone4Extension.FieldLabel = entry.Phone4Extension.FieldLabel;
                    
            pDefaultEntry.Phone4Extension.FieldName = entry.Phone4Extension.FieldName;
                    
            pDefaultEntry.Phone4Extension.Tag = entry.Phone4Extension.Tag;
                    
            

            // Phone descriptions are written back with the full text-field shape, including their
            // own option-list settings.
            pDefaultEntry.Phone1Description.Modifiable = entry.Phone1Description.Modifiable;
                
            pDefaultEntry.Phone1Description.MustBeUserOrGroupKey = entry.Phone1Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone1Description.MustBeUserKey = entry.Phone1Description.MustBeUserKey;
                    
            pDefaultEntry.Phone1Description.MaximumCharacters = entry.Phone1Description.MaximumCharacters;
                    
            pDefaultEntry.Phone1Description.MinimumCharacters = entry.Phone1Description.MinimumCharacters;
                    
            pDefaultEntry.Phone1Description.Value = entry.Phone1Description.Value;
                    
            pDefaultEntry.Phone1Description.Key = entry.Phone1Description.Key;
                    
            pDefaultEntry.Phone1Description.OptionListDefined = entry.Phone1Description.OptionListDefined;
                    
            pDefaultEntry.Phone1Description.OptionListExclusive = entry.Phone1Description.OptionListExclusive;
                    
            pDefaultEntry.Phone1Description.Mandatory = entry.Phone1Description.Mandatory;
                    
            pDefaultEntry.Phone1Description.OptionListId = entry.Phone1Description.OptionListId;
                    
            pDefaultEntry.Phone1Description.ResourceId = entry.Phone1Description.ResourceId;
                    
            pDefaultEntry.Phone1Description.FieldLabel = entry.Phone1Description.FieldLabel;
                    
            pDefaultEntry.Phone1Description.FieldName = entry.Phone1Description.FieldName;
                    
            pDefaultEntry.Phone1Description.Tag = entry.Phone1Description.Tag;
                    
            

            // Phone2Description write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone2Description.Modifiable = entry.Phone2Description.Modifiable;
                
            pDefaultEntry.Phone2Description.MustBeUserOrGroupKey = entry.Phone2Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone2Description.MustBeUserKey = entry.Phone2Description.MustBeUserKey;
                    
            pDefaultEntry.Phone2Description.MaximumCharacters = entry.Phone2Description.MaximumCharacters;
                    
            pDefaultEntry.Phone2Description.MinimumCharacters = entry.Phone2Description.MinimumCharacters;
                    
            pDefaultEntry.Phone2Description.Value = entry.Phone2Description.Value;
                    
            pDefaultEntry.Phone2Description.Key = entry.Phone2Description.Key;
                    
            pDefaultEntry.Phone2Description.OptionListDefined = entry.Phone2Description.OptionListDefined;
                    
            pDefaultEntry.Phone2Description.OptionListExclusive = entry.Phone2Description.OptionListExclusive;
                    
            pDefaultEntry.Phone2Description.Mandatory = entry.Phone2Description.Mandatory;
                    
            pDefaultEntry.Phone2Description.OptionListId = entry.Phone2Description.OptionListId;
                    
            pDefaultEntry.Phone2Description.ResourceId = entry.Phone2Description.ResourceId;
                    
            pDefaultEntry.Phone2Description.FieldLabel = entry.Phone2Description.FieldLabel;
                    
            pDefaultEntry.Phone2Description.FieldName = entry.Phone2Description.FieldName;
                    
            pDefaultEntry.Phone2Description.Tag = entry.Phone2Description.Tag;
                    
            

            // Phone3Description write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone3Description.Modifiable = entry.Phone3Description.Modifiable;
                
            pDefaultEntry.Phone3Description.MustBeUserOrGroupKey = entry.Phone3Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone3Description.MustBeUserKey = entry.Phone3Description.MustBeUserKey;
                    
            pDefaultEntry.Phone3Description.MaximumCharacters = entry.Phone3Description.MaximumCharacters;
                    
            pDefaultEntry.Phone3Description.MinimumCharacters = entry.Phone3Description.MinimumCharacters;
                    
            pDefaultEntry.Phone3Description.Value = entry.Phone3Description.Value;
                    
            pDefaultEntry.Phone3Description.Key = entry.Phone3Description.Key;
                    
            pDefaultEntry.Phone3Description.OptionListDefined = entry.Phone3Description.OptionListDefined;
                    
            pDefaultEntry.Phone3Description.OptionListExclusive = entry.Phone3Description.OptionListExclusive;
                    
            pDefaultEntry.Phone3Description.Mandatory = entry.Phone3Description.Mandatory;
                    
            pDefaultEntry.Phone3Description.OptionListId = entry.Phone3Description.OptionListId;
                    
            pDefaultEntry.Phone3Description.ResourceId = entry.Phone3Description.ResourceId;
                    
            pDefaultEntry.Phone3Description.FieldLabel = entry.Phone3Description.FieldLabel;
                    
            pDefaultEntry.Phone3Description.FieldName = entry.Phone3Description.FieldName;
                    
            pDefaultEntry.Phone3Description.Tag = entry.Phone3Description.Tag;
                    
            

            // Phone4Description write-back copies the full text-field shape from the entry.
            pDefaultEntry.Phone4Description.Modifiable = entry.Phone4Description.Modifiable;
                
            pDefaultEntry.Phone4Description.MustBeUserOrGroupKey = entry.Phone4Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Phone4Description.MustBeUserKey = entry.Phone4Description.MustBeUserKey;
                    
            pDefaultEntry.Phone4Description.MaximumCharacters = entry.Phone4Description.MaximumCharacters;
                    
            pDefaultEntry.Phone4Description.MinimumCharacters = entry.Phone4Description.MinimumCharacters;
                    
            pDefaultEntry.Phone4Description.Value = entry.Phone4Description.Value;
                    
            pDefaultEntry.Phone4Description.Key = entry.Phone4Description.Key;
                    
            pDefaultEntry.Phone4Description.OptionListDefined = entry.Phone4Description.OptionListDefined;
                    
            pDefaultEntry.Phone4Description.OptionListExclusive = entry.Phone4Description.OptionListExclusive;
                    
            pDefaultEntry.Phone4Description.Mandatory = entry.Phone4Description.Mandatory;
                    
            pDefaultEntry.Phone4Description.OptionListId = entry.Phone4Description.OptionListId;
                    
            pDefaultEntry.Phone4Description.ResourceId = entry.Phone4Description.ResourceId;
                    
            pDefaultEntry.Phone4Description.FieldLabel = entry.Phone4Description.FieldLabel;
                    
            pDefaultEntry.Phone4Description.FieldName = entry.Phone4Description.FieldName;
                    
            pDefaultEntry.Phone4Description.Tag = entry.Phone4Description.Tag;
                    
            

            // EmailAddress1 write-back copies the full text-field shape from the entry.
            pDefaultEntry.EmailAddress1.Modifiable = entry.EmailAddress1.Modifiable;
                
            pDefaultEntry.EmailAddress1.MustBeUserOrGroupKey = entry.EmailAddress1.MustBeUserOrGroupKey;
                    
            pDefaultEntry.EmailAddress1.MustBeUserKey = entry.EmailAddress1.MustBeUserKey;
                    
            pDefaultEntry.EmailAddress1.MaximumCharacters = entry.EmailAddress1.MaximumCharacters;
                    
            pDefaultEntry.EmailAddress1.MinimumCharacters = entry.EmailAddress1.MinimumCharacters;
                    
            pDefaultEntry.EmailAddress1.Value = entry.EmailAddress1.Value;
                    
            pDefaultEntry.EmailAddress1.Key = entry.EmailAddress1.Key;
                    
            pDefaultEntry.EmailAddress1.OptionListDefined = entry.EmailAddress1.OptionListDefined;
                    
            pDefaultEntry.EmailAddress1.OptionListExclusive = entry.EmailAddress1.OptionListExclusive;
                    
            pDefaultEntry.EmailAddress1.Mandatory = entry.EmailAddress1.Mandatory;
                    
            pDefaultEntry.EmailAddress1.OptionListId = entry.EmailAddress1.OptionListId;
                    
            pDefaultEntry.EmailAddress1.ResourceId = entry.EmailAddress1.ResourceId;
                    
            pDefaultEntry.EmailAddress1.FieldLabel = entry.EmailAddress1.FieldLabel;
                    
            pDefaultEntry.EmailAddress1.FieldName = entry.EmailAddress1.FieldName;
                    
            pDefaultEntry.EmailAddress1.Tag = entry.EmailAddress1.Tag;
                    
            

            // The description for the first e-mail slot is written back with the full text-field
            // shape.
            pDefaultEntry.EmailAddress1Description.Modifiable = entry.EmailAddress1Description.Modifiable;
                
            pDefaultEntry.EmailAddress1Description.MustBeUserOrGroupKey = entry.EmailAddress1Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.EmailAddress1Description.MustBeUserKey = entry.EmailAddress1Description.MustBeUserKey;
                    
            pDefaultEntry.EmailAddress1Description.MaximumCharacters = entry.EmailAddress1Description.MaximumCharacters;
                    
            pDefaultEntry.EmailAddress1Description.MinimumCharacters = entry.EmailAddress1Description.MinimumCharacters;
                    
            pDefaultEntry.EmailAddress1Description.Value = entry.EmailAddress1Description.Value;
                    
            pDefaultEntry.EmailAddress1Description.Key = entry.EmailAddress1Description.Key;
                    
            pDefaultEntry.EmailAddress1Description.OptionListDefined = entry.EmailAddress1Description.OptionListDefined;
                    
            pDefaultEntry.EmailAddress1Description.OptionListExclusive = entry.EmailAddress1Description.OptionListExclusive;
                    
            pDefaultEntry.EmailAddress1Description.Mandatory = entry.EmailAddress1Description.Mandatory;
                    
            pDefaultEntry.EmailAddress1Description.OptionListId = entry.EmailAddress1Description.OptionListId;
                    
            pDefaultEntry.EmailAddress1Description.ResourceId = entry.EmailAddress1Description.ResourceId;
                    
            pDefaultEntry.EmailAddress1Description.FieldLabel = entry.EmailAddress1Description.FieldLabel;
                    
            pDefaultEntry.EmailAddress1Description.FieldName = entry.EmailAddress1Description.FieldName;
                    
            pDefaultEntry.EmailAddress1Description.Tag = entry.EmailAddress1Description.Tag;
                    
            

            // The description for the second e-mail slot is written back with the full text-field
            // shape.
            pDefaultEntry.EmailAddress2Description.Modifiable = entry.EmailAddress2Description.Modifiable;
                
            pDefaultEntry.EmailAddress2Description.MustBeUserOrGroupKey = entry.EmailAddress2Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.EmailAddress2Description.MustBeUserKey = entry.EmailAddress2Description.MustBeUserKey;
                    
            pDefaultEntry.EmailAddress2Description.MaximumCharacters = entry.EmailAddress2Description.MaximumCharacters;
                    
            pDefaultEntry.EmailAddress2Description.MinimumCharacters = entry.EmailAddress2Description.MinimumCharacters;
                    
            pDefaultEntry.EmailAddress2Description.Value = entry.EmailAddress2Description.Value;
                    
            pDefaultEntry.EmailAddress2Description.Key = entry.EmailAddress2Description.Key;
                    
            pDefaultEntry.EmailAddress2Description.OptionListDefined = entry.EmailAddress2Description.OptionListDefined;
                    
            pDefaultEntry.EmailAddress2Description.OptionListExclusive = entry.EmailAddress2Description.OptionListExclusive;
                    
            pDefaultEntry.EmailAddress2Description.Mandatory = entry.EmailAddress2Description.Mandatory;
                    
            pDefaultEntry.EmailAddress2Description.OptionListId = entry.EmailAddress2Description.OptionListId;
                    
            pDefaultEntry.EmailAddress2Description.ResourceId = entry.EmailAddress2Description.ResourceId;
                    
            pDefaultEntry.EmailAddress2Description.FieldLabel = entry.EmailAddress2Description.FieldLabel;
                    
            pDefaultEntry.EmailAddress2Description.FieldName = entry.EmailAddress2Description.FieldName;
                    
            pDefaultEntry.EmailAddress2Description.Tag = entry.EmailAddress2Description.Tag;
                    
            

            // The description for the third e-mail slot is written back with the full text-field
            // shape.
            pDefaultEntry.EmailAddress3Description.Modifiable = entry.EmailAddress3Description.Modifiable;
                
            pDefaultEntry.EmailAddress3Description.MustBeUserOrGroupKey = entry.EmailAddress3Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.EmailAddress3Description.MustBeUserKey = entry.EmailAddress3Description.MustBeUserKey;
                    
            pDefaultEntry.EmailAddress3Description.MaximumCharacters = entry.EmailAddress3Description.MaximumCharacters;
                    
            pDefaultEntry.EmailAddress3Description.MinimumCharacters = entry.EmailAddress3Description.MinimumCharacters;
                    
            pDefaultEntry.EmailAddress3Description.Value = entry.EmailAddress3Description.Value;
                    
            pDefaultEntry.EmailAddress3Description.Key = entry.EmailAddress3Description.Key;
                    
            pDefaultEntry.EmailAddress3Description.OptionListDefined = entry.EmailAddress3Description.OptionListDefined;
                    
            pDefaultEntry.EmailAddress3Description.OptionListExclusive = entry.EmailAddress3Description.OptionListExclusive;
                    
            pDefaultEntry.EmailAddress3Description.Mandatory = entry.EmailAddress3Description.Mandatory;
                    
            pDefaultEntry.EmailAddress3Description.OptionListId = entry.EmailAddress3Description.OptionListId;
                    
            pDefaultEntry.EmailAddress3Description.ResourceId = entry.EmailAddress3Description.ResourceId;
                    
            pDefaultEntry.EmailAddress3Description.FieldLabel = entry.EmailAddress3Description.FieldLabel;
                    
            pDefaultEntry.EmailAddress3Description.FieldName = entry.EmailAddress3Description.FieldName;
                    
            pDefaultEntry.EmailAddress3Description.Tag = entry.EmailAddress3Description.Tag;
                    
            

            // Date fields are returned with a different shape. NullPossible and the three value
            // parts come from the entry, three format patterns come from static members, and there
            // are no character limits or MustBeUser* flags.
            pDefaultEntry.LastModifyDate.NullPossible = entry.LastModifyDate.NullPossible;
                    
            // The time part, date part and full value are copied back in the same order they were
            // set on the way in. Unlike the input side, none is skipped when null.
            pDefaultEntry.LastModifyDate.TimeValue = entry.LastModifyDate.TimeValue;
                    
            pDefaultEntry.LastModifyDate.DateValue = entry.LastModifyDate.DateValue;
                    
            pDefaultEntry.LastModifyDate.Value = entry.LastModifyDate.Value;
                    
            // The format patterns come from static members of Valraria.Data.MxDateTime, not from
            // the entry. Both date fields in this method receive the same three patterns, whatever
            // the entry holds.
            pDefaultEntry.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                
            
            
            pDefaultEntry.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                
            
            
            pDefaultEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                
            
            
            // After the patterns, the shared key and option-list properties are copied. Modifiable
            // comes later in this block than in the text blocks, with the same effect.
            pDefaultEntry.LastModifyDate.Key = entry.LastModifyDate.Key;
                    
            pDefaultEntry.LastModifyDate.OptionListDefined = entry.LastModifyDate.OptionListDefined;
                    
            pDefaultEntry.LastModifyDate.OptionListExclusive = entry.LastModifyDate.OptionListExclusive;
                    
            pDefaultEntry.LastModifyDate.Mandatory = entry.LastModifyDate.Mandatory;
                    
            pDefaultEntry.LastModifyDate.OptionListId = entry.LastModifyDate.OptionListId;
                    
            pDefaultEntry.LastModifyDate.ResourceId = entry.LastModifyDate.ResourceId;
                    
            // Returning Modifiable tells the client whether it may send a new value for this date
            // next time. The input side only ever reads this flag from the server entry.
            pDefaultEntry.LastModifyDate.Modifiable = entry.LastModifyDate.Modifiable;
                    
            pDefaultEntry.LastModifyDate.FieldLabel = entry.LastModifyDate.FieldLabel;
                    
            pDefaultEntry.LastModifyDate.FieldName = entry.LastModifyDate.FieldName;
                    
            pDefaultEntry.LastModifyDate.Tag = entry.LastModifyDate.Tag;
                    
            

            // CreationDate write-back has the same shape and order as LastModifyDate:
            // NullPossible, the three value parts, the static patterns, then the shared
            // properties.
            pDefaultEntry.CreationDate.NullPossible = entry.CreationDate.NullPossible;
                    
            pDefaultEntry.CreationDate.TimeValue = entry.CreationDate.TimeValue;
                    
            pDefaultEntry.CreationDate.DateValue = entry.CreationDate.DateValue;
                    
            pDefaultEntry.CreationDate.Value = entry.CreationDate.Value;
                    
            // The same static patterns as LastModifyDate are used, so both date fields always
            // reach the client with identical formats.
            pDefaultEntry.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                
            
            
            pDefaultEntry.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                
            
            
            pDefaultEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                
            
            
            pDefaultEntry.CreationDate.Key = entry.CreationDate.Key;
                    
            pDefaultEntry.CreationDate.OptionListDefined = entry.CreationDate.OptionListDefined;
                    
            pDefaultEntry.CreationDate.OptionListExclusive = entry.CreationDate.OptionListExclusive;
                    
            pDefaultEntry.CreationDate.Mandatory = entry.CreationDate.Mandatory;
                    
            pDefaultEntry.CreationDate.OptionListId = entry.CreationDate.OptionListId;
                    
            pDefaultEntry.CreationDate.ResourceId = entry.CreationDate.ResourceId;
                    
            pDefaultEntry.CreationDate.Modifiable = entry.CreationDate.Modifiable;
                    
            pDefaultEntry.CreationDate.FieldLabel = entry.CreationDate.FieldLabel;
                    
            pDefaultEntry.CreationDate.FieldName = entry.CreationDate.FieldName;
                    
            pDefaultEntry.CreationDate.Tag = entry.CreationDate.Tag;
                    
            

            // Creator write-back copies the full text-field shape, including the MustBeUserKey and
            // MustBeUserOrGroupKey flags the entry holds for it.
            pDefaultEntry.Creator.Modifiable = entry.Creator.Modifiable;
                
            pDefaultEntry.Creator.MustBeUserOrGroupKey = entry.Creator.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Creator.MustBeUserKey = entry.Creator.MustBeUserKey;
                    
            pDefaultEntry.Creator.MaximumCharacters = entry.Creator.MaximumCharacters;
                    
            pDefaultEntry.Creator.MinimumCharacters = entry.Creator.MinimumCharacters;
                    
            pDefaultEntry.Creator.Value = entry.Creator.Value;
                    
            pDefaultEntry.Creator.Key = entry.Creator.Key;
                    
            pDefaultEntry.Creator.OptionListDefined = entry.Creator.OptionListDefined;
                    
            pDefaultEntry.Creator.OptionListExclusive = entry.Creator.OptionListExclusive;
                    
            pDefaultEntry.Creator.Mandatory = entry.Creator.Mandatory;
                    
            pDefaultEntry.Creator.OptionListId = entry.Creator.OptionListId;
                    
            pDefaultEntry.Creator.ResourceId = entry.Creator.ResourceId;
                    
            pDefaultEntry.Creator.FieldLabel = entry.Creator.FieldLabel;
                    
            pDefaultEntry.Creator.FieldName = entry.Creator.FieldName;
                    
            pDefaultEntry.Creator.Tag = entry.Creator.Tag;
                    
            

            // ModifiedBy write-back copies the full text-field shape from the entry.
            pDefaultEntry.ModifiedBy.Modifiable = entry.ModifiedBy.Modifiable;
                
            pDefaultEntry.ModifiedBy.MustBeUserOrGroupKey = entry.ModifiedBy.MustBeUserOrGroupKey;
                    
            pDefaultEntry.ModifiedBy.MustBeUserKey = entry.ModifiedBy.MustBeUserKey;
                    
            pDefaultEntry.ModifiedBy.MaximumCharacters = entry.ModifiedBy.MaximumCharacters;
                    
            pDefaultEntry.ModifiedBy.MinimumCharacters = entry.ModifiedBy.MinimumCharacters;
                    
            pDefaultEntry.ModifiedBy.Value = entry.ModifiedBy.Value;
                    
            pDefaultEntry.ModifiedBy.Key = entry.ModifiedBy.Key;
                    
            pDefaultEntry.ModifiedBy.OptionListDefined = entry.ModifiedBy.OptionListDefined;
                    
            pDefaultEntry.ModifiedBy.OptionListExclusive = entry.ModifiedBy.OptionListExclusive;
                    
            pDefaultEntry.ModifiedBy.Mandatory = entry.ModifiedBy.Mandatory;
                    
            pDefaultEntry.ModifiedBy.OptionListId = entry.ModifiedBy.OptionListId;
                    
            pDefaultEntry.ModifiedBy.ResourceId = entry.ModifiedBy.ResourceId;
                    
            pDefaultEntry.ModifiedBy.FieldLabel = entry.ModifiedBy.FieldLabel;
                    
            pDefaultEntry.ModifiedBy.FieldName = entry.ModifiedBy.FieldName;
                    
            pDefaultEntry.ModifiedBy.Tag = entry.ModifiedBy.Tag;
                    
            

            // Owner write-back copies the full text-field shape, with its user-key constraints
            // taken from the entry.
            pDefaultEntry.Owner.Modifiable = entry.Owner.Modifiable;
                
            pDefaultEntry.Owner.MustBeUserOrGroupKey = entry.Owner.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Owner.MustBeUserKey = entry.Owner.MustBeUserKey;
                    
            pDefaultEntry.Owner.MaximumCharacters = entry.Owner.MaximumCharacters;
                    
            pDefaultEntry.Owner.MinimumCharacters = entry.Owner.MinimumCharacters;
                    
            pDefaultEntry.Owner.Value = entry.Owner.Value;
                    
            pDefaultEntry.Owner.Key = entry.Owner.Key;
                    
            pDefaultEntry.Owner.OptionListDefined = entry.Owner.OptionListDefined;
                    
            pDefaultEntry.Owner.OptionListExclusive = entry.Owner.OptionListExclusive;
                    
            pDefaultEntry.Owner.Mandatory = entry.Owner.Mandatory;
                    
            pDefaultEntry.Owner.OptionListId = entry.Owner.OptionListId;
                    
            pDefaultEntry.Owner.ResourceId = entry.Owner.ResourceId;
                    
            pDefaultEntry.Owner.FieldLabel = entry.Owner.FieldLabel;
                    
            pDefaultEntry.Owner.FieldName = entry.Owner.FieldName;
                    
            pDefaultEntry.Owner.Tag = entry.Owner.Tag;
                    
            

            // ReadAccess write-back copies the full text-field shape. The separate fullReadRights
            // output is filled from the rights object, not from this field.
            pDefaultEntry.ReadAccess.Modifiable = entry.ReadAccess.Modifiable;
                
            pDefaultEntry.ReadAccess.MustBeUserOrGroupKey = entry.ReadAccess.MustBeUserOrGroupKey;
                    
            pDefaultEntry.ReadAccess.MustBeUserKey = entry.ReadAccess.MustBeUserKey;
                    
            pDefaultEntry.ReadAccess.MaximumCharacters = entry.ReadAccess.MaximumCharacters;
                    
            pDefaultEntry.ReadAccess.MinimumCharacters = entry.ReadAccess.MinimumCharacters;
                    
            pDefaultEntry.ReadAccess.Value = entry.ReadAccess.Value;
                    
            pDefaultEntry.ReadAccess.Key = entry.ReadAccess.Key;
                    
            pDefaultEntry.ReadAccess.OptionListDefined = entry.ReadAccess.OptionListDefined;
                    
            pDefaultEntry.ReadAccess.OptionListExclusive = entry.ReadAccess.OptionListExclusive;
                    
            pDefaultEntry.ReadAccess.Mandatory = entry.ReadAccess.Mandatory;
                    
            pDefaultEntry.ReadAccess.OptionListId = entry.ReadAccess.OptionListId;
                    
            pDefaultEntry.ReadAccess.ResourceId = entry.ReadAccess.ResourceId;
                    
            pDefaultEntry.ReadAccess.FieldLabel = entry.ReadAccess.FieldLabel;
                    
            pDefaultEntry.ReadAccess.FieldName = entry.ReadAccess.FieldName;
                    
            pDefaultEntry.ReadAccess.Tag = entry.ReadAccess.Tag;
                    
            

            // PortalPin write-back copies the full text-field shape, including its value, back to
            // the client.
            pDefaultEntry.PortalPin.Modifiable = entry.PortalPin.Modifiable;
                
            pDefaultEntry.PortalPin.MustBeUserOrGroupKey = entry.PortalPin.MustBeUserOrGroupKey;
                    
            pDefaultEntry.PortalPin.MustBeUserKey = entry.PortalPin.MustBeUserKey;
                    
            pDefaultEntry.PortalPin.MaximumCharacters = entry.PortalPin.MaximumCharacters;
                    
            pDefaultEntry.PortalPin.MinimumCharacters = entry.PortalPin.MinimumCharacters;
                    
            pDefaultEntry.PortalPin.Value = entry.PortalPin.Value;
                    
            pDefaultEntry.PortalPin.Key = entry.PortalPin.Key;
                    
            pDefaultEntry.PortalPin.OptionListDefined = entry.PortalPin.OptionListDefined;
                    
            pDefaultEntry.PortalPin.OptionListExclusive = entry.PortalPin.OptionListExclusive;
                    
            pDefaultEntry.PortalPin.Mandatory = entry.PortalPin.Mandatory;
                    
            pDefaultEntry.PortalPin.OptionListId = entry.PortalPin.OptionListId;
                    
            pDefaultEntry.PortalPin.ResourceId = entry.PortalPin.ResourceId;
                    
            pDefaultEntry.PortalPin.FieldLabel = entry.PortalPin.FieldLabel;
                    
            pDefaultEntry.PortalPin.FieldName = entry.PortalPin.FieldName;
                    
            pDefaultEntry.PortalPin.Tag = entry.PortalPin.Tag;
                    
            

            // AccountManager write-back copies the full text-field shape from the entry.
            pDefaultEntry.AccountManager.Modifiable = entry.AccountManager.Modifiable;
                
            pDefaultEntry.AccountManager.MustBeUserOrGroupKey = entry.AccountManager.MustBeUserOrGroupKey;
                    
            pDefaultEntry.AccountManager.MustBeUserKey = entry.AccountManager.MustBeUserKey;
                    
            pDefaultEntry.AccountManager.MaximumCharacters = entry.AccountManager.MaximumCharacters;
                    
            pDefaultEntry.AccountManager.MinimumCharacters = entry.AccountManager.MinimumCharacters;
                    
            pDefaultEntry.AccountManager.Value = entry.AccountManager.Value;
                    
            pDefaultEntry.AccountManager.Key = entry.AccountManager.Key;
                    
            pDefaultEntry.AccountManager.OptionListDefined = entry.AccountManager.OptionListDefined;
                    
            pDefaultEntry.AccountManager.OptionListExclusive = entry.AccountManager.OptionListExclusive;
                    
            pDefaultEntry.AccountManager.Mandatory = entry.AccountManager.Mandatory;
                    
            pDefaultEntry.AccountManager.OptionListId = entry.AccountManager.OptionListId;
                    
            pDefaultEntry.AccountManager.ResourceId = entry.AccountManager.ResourceId;
                    
            pDefaultEntry.AccountManager.FieldLabel = entry.AccountManager.FieldLabel;
                    
            pDefaultEntry.AccountManager.FieldName = entry.AccountManager.FieldName;
                    
            pDefaultEntry.AccountManager.Tag = entry.AccountManager.Tag;
                    
            

            // LeadStatus is returned with the numeric-range shape. Its order differs from
            // TerritoryStatus, with Modifiable copied near the end, but the same properties are
            // transferred.
            pDefaultEntry.LeadStatus.Value = entry.LeadStatus.Value;
                    
            // For example, if the entry reports bounds 5 and 1, the client gets MaximumValue 5 and
            // MinimumValue 1. The caller's own bounds are not read.
            pDefaultEntry.LeadStatus.MaximumValue = entry.LeadStatus.MaximumValue;
                    
            pDefaultEntry.LeadStatus.MinimumValue = entry.LeadStatus.MinimumValue;
                    
            pDefaultEntry.LeadStatus.Key = entry.LeadStatus.Key;
                    
            pDefaultEntry.LeadStatus.OptionListDefined = entry.LeadStatus.OptionListDefined;
                    
            pDefaultEntry.LeadStatus.OptionListExclusive = entry.LeadStatus.OptionListExclusive;
                    
            pDefaultEntry.LeadStatus.Mandatory = entry.LeadStatus.Mandatory;
                    
            pDefaultEntry.LeadStatus.OptionListId = entry.LeadStatus.OptionListId;
                    
            pDefaultEntry.LeadStatus.ResourceId = entry.LeadStatus.ResourceId;
                    
            // Returned here rather than first. The client still learns whether LeadStatus would be
            // accepted on a later call.
            pDefaultEntry.LeadStatus.Modifiable = entry.LeadStatus.Modifiable;
                    
            pDefaultEntry.LeadStatus.FieldLabel = entry.LeadStatus.FieldLabel;
                    
            pDefaultEntry.LeadStatus.FieldName = entry.LeadStatus.FieldName;
                    
            pDefaultEntry.LeadStatus.Tag = entry.LeadStatus.Tag;
                    
            

            // Department write-back copies the full text-field shape from the entry.
            pDefaultEntry.Department.Modifiable = entry.Department.Modifiable;
                
            pDefaultEntry.Department.MustBeUserOrGroupKey = entry.Department.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Department.MustBeUserKey = entry.Department.MustBeUserKey;
                    
            pDefaultEntry.Department.MaximumCharacters = entry.Department.MaximumCharacters;
                    
            pDefaultEntry.Department.MinimumCharacters = entry.Department.MinimumCharacters;
                    
            pDefaultEntry.Department.Value = entry.Department.Value;
                    
            pDefaultEntry.Department.Key = entry.Department.Key;
                    
            pDefaultEntry.Department.OptionListDefined = entry.Department.OptionListDefined;
                    
            pDefaultEntry.Department.OptionListExclusive = entry.Department.OptionListExclusive;
                    
            pDefaultEntry.Department.Mandatory = entry.Department.Mandatory;
                    
            pDefaultEntry.Department.OptionListId = entry.Department.OptionListId;
                    
            pDefaultEntry.Department.ResourceId = entry.Department.ResourceId;
                    
            pDefaultEntry.Department.FieldLabel = entry.Department.FieldLabel;
                    
            pDefaultEntry.Department.FieldName = entry.Department.FieldName;
                    
            pDefaultEntry.Department.Tag = entry.Department.Tag;
                    
            

            // Division write-back is the last top-level field. The address sub-object follows.
            pDefaultEntry.Division.Modifiable = entry.Division.Modifiable;
                
            pDefaultEntry.Division.MustBeUserOrGroupKey = entry.Division.MustBeUserOrGroupKey;
                    
            pDefaultEntry.Division.MustBeUserKey = entry.Division.MustBeUserKey;
                    
            pDefaultEntry.Division.MaximumCharacters = entry.Division.MaximumCharacters;
                    
            pDefaultEntry.Division.MinimumCharacters = entry.Division.MinimumCharacters;
                    
            pDefaultEntry.Division.Value = entry.Division.Value;
                    
            pDefaultEntry.Division.Key = entry.Division.Key;
                    
            pDefaultEntry.Division.OptionListDefined = entry.Division.OptionListDefined;
                    
            pDefaultEntry.Division.OptionListExclusive = entry.Division.OptionListExclusive;
                    
            pDefaultEntry.Division.Mandatory = entry.Division.Mandatory;
                    
            pDefaultEntry.Division.OptionListId = entry.Division.OptionListId;
                    
            pDefaultEntry.Division.ResourceId = entry.Division.ResourceId;
                    
            pDefaultEntry.Division.FieldLabel = entry.Division.FieldLabel;
                    
            pDefaultEntry.Division.FieldName = entry.Division.FieldName;
                    
            pDefaultEntry.Division.Tag = entry.Division.Tag;
                    
            
            
                        
            // Address sub-fields are written back into pDefaultEntry.CurrentAddress, which must be
            // non-null on the way in, as the key check earlier already required. Each sub-field
            // copies the same fifteen properties as a top-level text field, with Modifiable placed
            // later in the list.
            pDefaultEntry.CurrentAddress.Description.MustBeUserOrGroupKey = entry.CurrentAddress.Description.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.Description.MustBeUserKey = entry.CurrentAddress.Description.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.Description.MaximumCharacters = entry.CurrentAddress.Description.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.Description.MinimumCharacters = entry.CurrentAddress.Description.MinimumCharacters;
                    
            // As with top-level fields, the address value returned is the entry's, so a null on
            // the server side replaces whatever description the caller sent.
            pDefaultEntry.CurrentAddress.Description.Value = entry.CurrentAddress.Description.Value;
                    
            pDefaultEntry.CurrentAddress.Description.Key = entry.CurrentAddress.Description.Key;
                    
            pDefaultEntry.CurrentAddress.Description.OptionListDefined = entry.CurrentAddress.Description.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.Description.OptionListExclusive = entry.CurrentAddress.Description.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.Description.Mandatory = entry.CurrentAddress.Description.Mandatory;
                    
            pDefaultEntry.CurrentAddress.Description.OptionListId = entry.CurrentAddress.Description.OptionListId;
                    
            pDefaultEntry.CurrentAddress.Description.ResourceId = entry.CurrentAddress.Description.ResourceId;
                    
            // Returning the address sub-field's Modifiable flag lets the client see which address
            // parts the server would accept on the next call.
            pDefaultEntry.CurrentAddress.Description.Modifiable = entry.CurrentAddress.Description.Modifiable;
                    
            pDefaultEntry.CurrentAddress.Description.FieldLabel = entry.CurrentAddress.Description.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.Description.FieldName = entry.CurrentAddress.Description.FieldName;
                    
            pDefaultEntry.CurrentAddress.Description.Tag = entry.CurrentAddress.Description.Tag;
                    
            

            // AddressLine1 write-back copies the full text-field shape from the address entry.
            pDefaultEntry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey = entry.CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.MustBeUserKey = entry.CurrentAddress.AddressLine1.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.MaximumCharacters = entry.CurrentAddress.AddressLine1.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.MinimumCharacters = entry.CurrentAddress.AddressLine1.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.Value = entry.CurrentAddress.AddressLine1.Value;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.Key = entry.CurrentAddress.AddressLine1.Key;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListDefined = entry.CurrentAddress.AddressLine1.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListExclusive = entry.CurrentAddress.AddressLine1.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.Mandatory = entry.CurrentAddress.AddressLine1.Mandatory;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.OptionListId = entry.CurrentAddress.AddressLine1.OptionListId;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.ResourceId = entry.CurrentAddress.AddressLine1.ResourceId;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.Modifiable = entry.CurrentAddress.AddressLine1.Modifiable;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.FieldLabel = entry.CurrentAddress.AddressLine1.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.FieldName = entry.CurrentAddress.AddressLine1.FieldName;
                    
            pDefaultEntry.CurrentAddress.AddressLine1.Tag = entry.CurrentAddress.AddressLine1.Tag;
                    
            

            // AddressLine2 write-back copies the full text-field shape from the address entry.
            pDefaultEntry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey = entry.CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.MustBeUserKey = entry.CurrentAddress.AddressLine2.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.MaximumCharacters = entry.CurrentAddress.AddressLine2.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.MinimumCharacters = entry.CurrentAddress.AddressLine2.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.Value = entry.CurrentAddress.AddressLine2.Value;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.Key = entry.CurrentAddress.AddressLine2.Key;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListDefined = entry.CurrentAddress.AddressLine2.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListExclusive = entry.CurrentAddress.AddressLine2.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.Mandatory = entry.CurrentAddress.AddressLine2.Mandatory;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.OptionListId = entry.CurrentAddress.AddressLine2.OptionListId;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.ResourceId = entry.CurrentAddress.AddressLine2.ResourceId;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.Modifiable = entry.CurrentAddress.AddressLine2.Modifiable;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.FieldLabel = entry.CurrentAddress.AddressLine2.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.FieldName = entry.CurrentAddress.AddressLine2.FieldName;
                    
            pDefaultEntry.CurrentAddress.AddressLine2.Tag = entry.CurrentAddress.AddressLine2.Tag;
                    
            

            // City write-back copies the full text-field shape from the address entry.
            pDefaultEntry.CurrentAddress.City.MustBeUserOrGroupKey = entry.CurrentAddress.City.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.City.MustBeUserKey = entry.CurrentAddress.City.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.City.MaximumCharacters = entry.CurrentAddress.City.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.City.MinimumCharacters = entry.CurrentAddress.City.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.City.Value = entry.CurrentAddress.City.Value;
                    
            pDefaultEntry.CurrentAddress.City.Key = entry.CurrentAddress.City.Key;
                    
            pDefaultEntry.CurrentAddress.City.OptionListDefined = entry.CurrentAddress.City.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.City.OptionListExclusive = entry.CurrentAddress.City.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.City.Mandatory = entry.CurrentAddress.City.Mandatory;
                    
            pDefaultEntry.CurrentAddress.City.OptionListId = entry.CurrentAddress.City.OptionListId;
                    
            pDefaultEntry.CurrentAddress.City.ResourceId = entry.CurrentAddress.City.ResourceId;
                    
            pDefaultEntry.CurrentAddress.City.Modifiable = entry.CurrentAddress.City.Modifiable;
                    
            pDefaultEntry.CurrentAddress.City.FieldLabel = entry.CurrentAddress.City.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.City.FieldName = entry.CurrentAddress.City.FieldName;
                    
            pDefaultEntry.CurrentAddress.City.Tag = entry.CurrentAddress.City.Tag;
                    
            

            // StateProvince write-back copies the full text-field shape from the address entry.
            pDefaultEntry.CurrentAddress.StateProvince.MustBeUserOrGroupKey = entry.CurrentAddress.StateProvince.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.StateProvince.MustBeUserKey = entry.CurrentAddress.StateProvince.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.StateProvince.MaximumCharacters = entry.CurrentAddress.StateProvince.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.StateProvince.MinimumCharacters = entry.CurrentAddress.StateProvince.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.StateProvince.Value = entry.CurrentAddress.StateProvince.Value;
                    
            pDefaultEntry.CurrentAddress.StateProvince.Key = entry.CurrentAddress.StateProvince.Key;
                    
            pDefaultEntry.CurrentAddress.StateProvince.OptionListDefined = entry.CurrentAddress.StateProvince.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.StateProvince.OptionListExclusive = entry.CurrentAddress.StateProvince.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.StateProvince.Mandatory = entry.CurrentAddress.StateProvince.Mandatory;
                    
            pDefaultEntry.CurrentAddress.StateProvince.OptionListId = entry.CurrentAddress.StateProvince.OptionListId;
                    
            pDefaultEntry.CurrentAddress.StateProvince.ResourceId = entry.CurrentAddress.StateProvince.ResourceId;
                    
            pDefaultEntry.CurrentAddress.StateProvince.Modifiable = entry.CurrentAddress.StateProvince.Modifiable;
                    
            pDefaultEntry.CurrentAddress.StateProvince.FieldLabel = entry.CurrentAddress.StateProvince.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.StateProvince.FieldName = entry.CurrentAddress.StateProvince.FieldName;
                    
            pDefaultEntry.CurrentAddress.StateProvince.Tag = entry.CurrentAddress.StateProvince.Tag;
                    
            

            // ZipCode write-back returns character limits, not numeric bounds. For example, a
            // MaximumCharacters of 10 reaches the client as 10.
            pDefaultEntry.CurrentAddress.ZipCode.MustBeUserOrGroupKey = entry.CurrentAddress.ZipCode.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.ZipCode.MustBeUserKey = entry.CurrentAddress.ZipCode.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.ZipCode.MaximumCharacters = entry.CurrentAddress.ZipCode.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.ZipCode.MinimumCharacters = entry.CurrentAddress.ZipCode.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.ZipCode.Value = entry.CurrentAddress.ZipCode.Value;
                    
            pDefaultEntry.CurrentAddress.ZipCode.Key = entry.CurrentAddress.ZipCode.Key;
                    
            pDefaultEntry.CurrentAddress.ZipCode.OptionListDefined = entry.CurrentAddress.ZipCode.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.ZipCode.OptionListExclusive = entry.CurrentAddress.ZipCode.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.ZipCode.Mandatory = entry.CurrentAddress.ZipCode.Mandatory;
                    
            pDefaultEntry.CurrentAddress.ZipCode.OptionListId = entry.CurrentAddress.ZipCode.OptionListId;
                    
            pDefaultEntry.CurrentAddress.ZipCode.ResourceId = entry.CurrentAddress.ZipCode.ResourceId;
                    
            pDefaultEntry.CurrentAddress.ZipCode.Modifiable = entry.CurrentAddress.ZipCode.Modifiable;
                    
            pDefaultEntry.CurrentAddress.ZipCode.FieldLabel = entry.CurrentAddress.ZipCode.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.ZipCode.FieldName = entry.CurrentAddress.ZipCode.FieldName;
                    
            pDefaultEntry.CurrentAddress.ZipCode.Tag = entry.CurrentAddress.ZipCode.Tag;
                    
            

            // Country write-back copies the full text-field shape from the address entry.
            pDefaultEntry.CurrentAddress.Country.MustBeUserOrGroupKey = entry.CurrentAddress.Country.MustBeUserOrGroupKey;
                    
            pDefaultEntry.CurrentAddress.Country.MustBeUserKey = entry.CurrentAddress.Country.MustBeUserKey;
                    
            pDefaultEntry.CurrentAddress.Country.MaximumCharacters = entry.CurrentAddress.Country.MaximumCharacters;
                    
            pDefaultEntry.CurrentAddress.Country.MinimumCharacters = entry.CurrentAddress.Country.MinimumCharacters;
                    
            pDefaultEntry.CurrentAddress.Country.Value = entry.CurrentAddress.Country.Value;
                    
            pDefaultEntry.CurrentAddress.Country.Key = entry.CurrentAddress.Country.Key;
                    
            pDefaultEntry.CurrentAddress.Country.OptionListDefined = entry.CurrentAddress.Country.OptionListDefined;
                    
            pDefaultEntry.CurrentAddress.Country.OptionListExclusive = entry.CurrentAddress.Country.OptionListExclusive;
                    
            pDefaultEntry.CurrentAddress.Country.Mandatory = entry.CurrentAddress.Country.Mandatory;
                    
            pDefaultEntry.CurrentAddress.Country.OptionListId = entry.CurrentAddress.Country.OptionListId;
                    
            pDefaultEntry.CurrentAddress.Country.ResourceId = entry.CurrentAddress.Country.ResourceId;
                    
            pDefaultEntry.CurrentAddress.Country.Modifiable = entry.CurrentAddress.Country.Modifiable;
                    
            pDefaultEntry.CurrentAddress.Country.FieldLabel = entry.CurrentAddress.Country.FieldLabel;
                    
            pDefaultEntry.CurrentAddress.Country.FieldName = entry.CurrentAddress.Country.FieldName;
                    
            pDefaultEntry.CurrentAddress.Country.Tag = entry.CurrentAddress.Country.Tag;
                    
            
                
            // Copied back without the null test used on the way in. If the address entry holds a
            // null owner, the client receives null even if it sent one.
            pDefaultEntry.CurrentAddress.OwnerAddressBook = entry.CurrentAddress.OwnerAddressBook;
            // The address key comes back from the entry. A caller that sent an empty or null
            // address key receives the address entry's key in its place.
            pDefaultEntry.CurrentAddress.Key = entry.CurrentAddress.Key;
            // The flag is returned from the entry, so the client sees the server's value even
            // though its own value was passed in unconditionally.
            pDefaultEntry.IsPartnerFieldMandatory = entry.IsPartnerFieldMandatory;
            // The entry's owner address book is returned even when null, unlike the input side,
            // which ignored a null from the caller.
            pDefaultEntry.OwnerAddressBook = entry.OwnerAddressBook;
            // The entry's key is copied back last among the entry properties. A caller that sent
            // no key gets back whatever key the entry holds after SetDefaultEntry.
            pDefaultEntry.Key = entry.Key;
            // Only three members of fullReadRights are written, all taken from the rights object
            // passed to SetDefaultEntry. Any other members of the caller's object keep the values
            // the client sent.
            fullReadRights.Type = rights.Type;
            // The read-access member list is passed straight from the rights object to the caller.
            fullReadRights.ReadAccessMembers = rights.ReadAccessMembers;
            // The full-access member list is passed straight from the rights object to the caller.
            fullReadRights.FullAccessMembers = rights.FullAccessMembers;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is handled. It can come from creating the access object, building
            // the entry or SetDefaultEntry. If it comes from any of these, no write-back line has
            // run, so pDefaultEntry and fullReadRights are returned as the client sent them.
            result = false;
            // A new ErrorMessage is created only on this path. On success errMsg stays null.
            errMsg = new ErrorMessage();
            // Detail and Message are copied as-is from the exception. No other exception data
            // reaches the client through errMsg.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            }
        // Returns true after a full write-back, or false when the MxException handler ran. Other
        // exception types leave the method before this line.
        return result;
    }
}
