/*
 * Inserts one quota record through a SOAP web method and hands the stored result back to the
 * caller. The method starts from a fresh Quota object. Into it, it copies only those caller fields
 * that the fresh object marks as modifiable. It then passes the object, together with the template
 * flag, to a quota access object created from the address book master. After Insert returns, every
 * value and field rule of that object is copied back into the caller's ref parameter. The access
 * object and the quota object are local to this call. Insert must run before the write-back
 * starts.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Creates one quota record from the caller's quota and returns true once the insert has run.
    /// Caller values are copied only into fields that the new record reports as modifiable. After
    /// the insert, pQuota is overwritten with the stored record's values and field metadata. Only
    /// MxException is turned into a false result with errMsg set; any other exception propagates to
    /// the SOAP layer as a fault.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessInsert(string sLoginString, ref Quota pQuota, bool isTemplate, out ErrorMessage errMsg)
    {
        // The only assignment of false is in the catch block. A true result therefore means no
        // MxException was raised anywhere in the try block, and the full write-back into pQuota
        // ran to its end.
        bool result = true;
        // On success errMsg stays null. Clients can test it for null in addition to, or instead
        // of, checking the return value.
        errMsg = null;

        // One try block covers every step, from getting the master object to writing back the
        // record key. An MxException from GetAddressBookMaster, CreateQuotaAccess, Insert or any
        // property access gives the same false result, not only one from Insert.
        try
        {
            // The master object comes from the class's own helper. Here it is used for a single
            // purpose: creating the quota access object for this request.
            Valraria.Data.AddressBookMaster oAbMaster = GetAddressBookMaster();
            // The login string is passed on as received. Whether it is valid is decided by the
            // access object, and a rejection surfaces as an MxException caught below.
            Valraria.Data.QuotaAccess pQuotaAccess = oAbMaster.CreateQuotaAccess(sLoginString);
            // Field labels are switched off for this access object. The FieldLabel values copied
            // back to the caller below are simply whatever the record holds under this setting.
            pQuotaAccess.PopulateFieldLabels = false;

            // A fresh record supplies the Modifiable flags and default values. The checks below
            // read Modifiable from this object, never from pQuota. A caller therefore cannot
            // unlock a read-only field by sending Modifiable = true.
            Valraria.Data.Quota oQuota = new Valraria.Data.Quota();

            // Every gated block follows one pattern: read the flag from the fresh record, copy the
            // value when the caller sent one, then copy the Tag. When the flag is false, none of
            // the caller's data for that field is read. The value is dropped without an error, and
            // the caller only notices when the returned value differs.
            if (oQuota.Name.Modifiable)
            {
                // For string fields, null and "" both mean "keep the new record's default". As a
                // result, an empty string can never clear a value through this method. Tag is
                // copied even when Value is skipped, so a caller can send only a Tag.
                if (pQuota.Name.Value != null && pQuota.Name.Value != "")
                {
                    // A value that passes the check is assigned exactly as sent. MaximumCharacters
                    // and MinimumCharacters are not applied here; they are only reported back
                    // after Insert.
                    oQuota.Name.Value = pQuota.Name.Value;
                }

                // The Tag assignment has no null or empty check. Example: a caller sends
                // Name.Value "Q1" and a null Tag. The Value becomes "Q1", and the Tag becomes
                // null, replacing whatever Tag the fresh record started with.
                oQuota.Name.Tag = pQuota.Name.Tag;

            }

            // ParentKey is handled like Name. Its value is an ordinary string, and this method
            // does not check that it matches an existing record. Any such check belongs to Insert.
            if (oQuota.ParentKey.Modifiable)
            {
                // The check rejects only null and "". A string of spaces such as " " passes it and
                // is copied unchanged, because nothing here trims the text.
                if (pQuota.ParentKey.Value != null && pQuota.ParentKey.Value != "")
                {
                    oQuota.ParentKey.Value = pQuota.ParentKey.Value;
                }

                // As with Name, a caller that wants to change only the Tag can send
                // ParentKey.Value as null or "". The existing parent key of the fresh record is
                // then kept.
                oQuota.ParentKey.Tag = pQuota.ParentKey.Tag;

            }

            // FiscalYear's MinimumValue and MaximumValue are not compared with the incoming number
            // here. Whether a given year is in range is left to Insert. The range is only returned
            // to the client afterwards.
            if (oQuota.FiscalYear.Modifiable)
            {

                // Numeric fields have no emptiness check and are always copied when modifiable. A
                // caller that leaves FiscalYear unset sends whatever default its serialized value
                // carries, which is often 0, and that value is written into the new record.
                oQuota.FiscalYear.Value = pQuota.FiscalYear.Value;
                // The Tag is copied in the same step as the value. Unlike the string fields, both
                // the number and the Tag are always taken from the caller whenever the flag allows
                // it.
                oQuota.FiscalYear.Tag = pQuota.FiscalYear.Tag;

            }

            // The amount is copied at whatever precision the caller sent. DecimalPlaces is not
            // used to round or check it in this method; it is only returned after Insert.
            if (oQuota.QuotaValue.Modifiable)
            {

                // Example: with QuotaValue.Modifiable true and a caller that never set the amount,
                // the caller's serialized default is written in. This happens the same way as for
                // FiscalYear, with no test for an unset value.
                oQuota.QuotaValue.Value = pQuota.QuotaValue.Value;
                oQuota.QuotaValue.Tag = pQuota.QuotaValue.Tag;

            }

            // CorporateQuotaValue is copied on its own. This method computes and checks nothing
            // between it and QuotaValue, so the two amounts arrive in the record exactly as sent.
            if (oQuota.CorporateQuotaValue.Modifiable)
            {

                oQuota.CorporateQuotaValue.Value = pQuota.CorporateQuotaValue.Value;
                oQuota.CorporateQuotaValue.Tag = pQuota.CorporateQuotaValue.Tag;

            }

            // The currency key is a string field with the emptiness check. A caller therefore
            // cannot set it to null or "". Leaving it empty keeps whatever key the fresh record
            // holds.
            if (oQuota.QuotaCurrencyKey.Modifiable)
            {
                if (pQuota.QuotaCurrencyKey.Value != null && pQuota.QuotaCurrencyKey.Value != "")
                {
                    // The key is copied as text. Whether it names a known currency is not checked
                    // here; a rejection, if any, would have to come from Insert as an MxException.
                    oQuota.QuotaCurrencyKey.Value = pQuota.QuotaCurrencyKey.Value;
                }

                oQuota.QuotaCurrencyKey.Tag = pQuota.QuotaCurrencyKey.Tag;

            }

            // Owner, ReadAccess, Creator and ModifiedBy share the string pattern. Which of them
            // the caller can set depends only on the flags of a new Quota object, not on the login
            // string or the record that is finally stored.
            if (oQuota.Owner.Modifiable)
            {
                if (pQuota.Owner.Value != null && pQuota.Owner.Value != "")
                {
                    // The owner value is used as sent. MustBeUserKey and MustBeUserOrGroupKey are
                    // not enforced here; they only reach the client during the write-back.
                    oQuota.Owner.Value = pQuota.Owner.Value;
                }

                oQuota.Owner.Tag = pQuota.Owner.Tag;

            }

            // Access is given as one string value. It is copied under the same rules as the other
            // string fields, with no parsing or splitting of its content in this method.
            if (oQuota.ReadAccess.Modifiable)
            {
                if (pQuota.ReadAccess.Value != null && pQuota.ReadAccess.Value != "")
                {
                    oQuota.ReadAccess.Value = pQuota.ReadAccess.Value;
                }

                oQuota.ReadAccess.Tag = pQuota.ReadAccess.Tag;

            }

            // Creator can only be supplied by the caller if a new Quota marks it modifiable.
            // Otherwise the record keeps its own value, and the caller sees that value in the
            // write-back.
            if (oQuota.Creator.Modifiable)
            {
                if (pQuota.Creator.Value != null && pQuota.Creator.Value != "")
                {
                    oQuota.Creator.Value = pQuota.Creator.Value;
                }

                // As in every gated block, this Tag is copied even when the creator value itself
                // was skipped because it was empty.
                oQuota.Creator.Tag = pQuota.Creator.Tag;

            }

            // Example: a caller sends TimeValue "", a non-empty DateValue and Value null. Only the
            // DateValue setter runs. TimeValue and Value keep what the record holds, subject to
            // any effect that setter has on them.
            if (oQuota.CreationDate.Modifiable)
            {
                // The date field is copied in three parts, each only when non-empty: TimeValue,
                // then DateValue, then Value. Value is assigned last, so when all three are sent
                // it is the final write to the field. Keep this order unless the effect of each
                // setter on the others is known.
                if (pQuota.CreationDate.TimeValue != null && pQuota.CreationDate.TimeValue != "")
                {
                    // The time part goes first. A later DateValue or Value assignment on the same
                    // field runs after it, so the time part is never the final write when one of
                    // those is also sent.
                    oQuota.CreationDate.TimeValue = pQuota.CreationDate.TimeValue;
                }
                if (pQuota.CreationDate.DateValue != null && pQuota.CreationDate.DateValue != "")
                {
                    oQuota.CreationDate.DateValue = pQuota.CreationDate.DateValue;
                }
                if (pQuota.CreationDate.Value != null && pQuota.CreationDate.Value != "")
                {
                    oQuota.CreationDate.Value = pQuota.CreationDate.Value;
                }

                // The date's Tag follows the same rule as the string fields. It is copied once the
                // field is modifiable, whether or not any of the three date parts was sent.
                oQuota.CreationDate.Tag = pQuota.CreationDate.Tag;

            }

            // ModifiedBy is a string field handled like Creator. It is copied only when the fresh
            // record allows it and only when the caller's value is non-empty.
            if (oQuota.ModifiedBy.Modifiable)
            {
                if (pQuota.ModifiedBy.Value != null && pQuota.ModifiedBy.Value != "")
                {
                    oQuota.ModifiedBy.Value = pQuota.ModifiedBy.Value;
                }

                oQuota.ModifiedBy.Tag = pQuota.ModifiedBy.Tag;

            }

            // LastModifyDate uses the same three-part order as CreationDate. A caller that leaves
            // all three parts empty changes only the Tag of this field.
            if (oQuota.LastModifyDate.Modifiable)
            {
                if (pQuota.LastModifyDate.TimeValue != null && pQuota.LastModifyDate.TimeValue != "")
                {
                    oQuota.LastModifyDate.TimeValue = pQuota.LastModifyDate.TimeValue;
                }
                if (pQuota.LastModifyDate.DateValue != null && pQuota.LastModifyDate.DateValue != "")
                {
                    oQuota.LastModifyDate.DateValue = pQuota.LastModifyDate.DateValue;
                }
                if (pQuota.LastModifyDate.Value != null && pQuota.LastModifyDate.Value != "")
                {
                    // Value is written last here too. When the caller sends all three parts, this
                    // assignment decides what the field holds before Insert.
                    oQuota.LastModifyDate.Value = pQuota.LastModifyDate.Value;
                }

                oQuota.LastModifyDate.Tag = pQuota.LastModifyDate.Tag;

            }

            // The twelve monthly weights are copied one by one without any check of their own. Any
            // rule between them, such as a total, is not enforced here and is left to Insert.
            if (oQuota.QuotaWeightMonth1.Modifiable)
            {

                // Each monthly block is self-contained and gated by its own flag. Month 1 can be
                // copied while month 2 is refused, and no block reads another month's value.
                oQuota.QuotaWeightMonth1.Value = pQuota.QuotaWeightMonth1.Value;
                // The Tag is copied alongside the weight, under the same rule as the other numeric
                // fields.
                oQuota.QuotaWeightMonth1.Tag = pQuota.QuotaWeightMonth1.Tag;

            }

            if (oQuota.QuotaWeightMonth2.Modifiable)
            {

                oQuota.QuotaWeightMonth2.Value = pQuota.QuotaWeightMonth2.Value;
                oQuota.QuotaWeightMonth2.Tag = pQuota.QuotaWeightMonth2.Tag;

            }

            if (oQuota.QuotaWeightMonth3.Modifiable)
            {

                oQuota.QuotaWeightMonth3.Value = pQuota.QuotaWeightMonth3.Value;
                oQuota.QuotaWeightMonth3.Tag = pQuota.QuotaWeightMonth3.Tag;

            }

            if (oQuota.QuotaWeightMonth4.Modifiable)
            {

                oQuota.QuotaWeightMonth4.Value = pQuota.QuotaWeightMonth4.Value;
                oQuota.QuotaWeightMonth4.Tag = pQuota.QuotaWeightMonth4.Tag;

            }

            if (oQuota.QuotaWeightMonth5.Modifiable)
            {

                oQuota.QuotaWeightMonth5.Value = pQuota.QuotaWeightMonth5.Value;
                oQuota.QuotaWeightMonth5.Tag = pQuota.QuotaWeightMonth5.Tag;

            }

            if (oQuota.QuotaWeightMonth6.Modifiable)
            {

                oQuota.QuotaWeightMonth6.Value = pQuota.QuotaWeightMonth6.Value;
                oQuota.QuotaWeightMonth6.Tag = pQuota.QuotaWeightMonth6.Tag;

            }

            if (oQuota.QuotaWeightMonth7.Modifiable)
            {

                oQuota.QuotaWeightMonth7.Value = pQuota.QuotaWeightMonth7.Value;
                oQuota.QuotaWeightMonth7.Tag = pQuota.QuotaWeightMonth7.Tag;

            }

            if (oQuota.QuotaWeightMonth8.Modifiable)
            {

                oQuota.QuotaWeightMonth8.Value = pQuota.QuotaWeightMonth8.Value;
                oQuota.QuotaWeightMonth8.Tag = pQuota.QuotaWeightMonth8.Tag;

            }

            if (oQuota.QuotaWeightMonth9.Modifiable)
            {

                oQuota.QuotaWeightMonth9.Value = pQuota.QuotaWeightMonth9.Value;
                oQuota.QuotaWeightMonth9.Tag = pQuota.QuotaWeightMonth9.Tag;

            }

            if (oQuota.QuotaWeightMonth10.Modifiable)
            {

                oQuota.QuotaWeightMonth10.Value = pQuota.QuotaWeightMonth10.Value;
                oQuota.QuotaWeightMonth10.Tag = pQuota.QuotaWeightMonth10.Tag;

            }

            if (oQuota.QuotaWeightMonth11.Modifiable)
            {

                oQuota.QuotaWeightMonth11.Value = pQuota.QuotaWeightMonth11.Value;
                oQuota.QuotaWeightMonth11.Tag = pQuota.QuotaWeightMonth11.Tag;

            }

            // Month 12 is the last gated field. Any later change to the set of months must add
            // both a gated copy here and a matching write-back block below, or the new month is
            // never sent or returned.
            if (oQuota.QuotaWeightMonth12.Modifiable)
            {

                oQuota.QuotaWeightMonth12.Value = pQuota.QuotaWeightMonth12.Value;
                oQuota.QuotaWeightMonth12.Tag = pQuota.QuotaWeightMonth12.Tag;

            }

            // OwnerAddressBook is not gated by a Modifiable flag, unlike the fields above. A
            // non-empty value is always applied, while null or "" keeps the new record's default.
            if (pQuota.OwnerAddressBook != null && pQuota.OwnerAddressBook != "")
            {
                // OwnerAddressBook is a plain string property of the quota, not a field object. No
                // Tag or metadata goes with it on the way in, and only its value is returned after
                // Insert.
                oQuota.OwnerAddressBook = pQuota.OwnerAddressBook;
            }

            // Everything before this call reads pQuota but never writes to it. So if Insert throws
            // an MxException, the caller gets back its own input unchanged, not a half-filled
            // record. Keep all writes to pQuota after this line to preserve that.
            pQuotaAccess.Insert(oQuota, isTemplate);

            //updating the by reference parameters
            pQuota.Name.MustBeUserOrGroupKey = oQuota.Name.MustBeUserOrGroupKey;
            // The write-back copies each field's rules as well as its value. The client receives
            // the full constraint set that applied to the inserted record, including character
            // limits and key requirements.
            pQuota.Name.MustBeUserKey = oQuota.Name.MustBeUserKey;
            pQuota.Name.MaximumCharacters = oQuota.Name.MaximumCharacters;
            pQuota.Name.MinimumCharacters = oQuota.Name.MinimumCharacters;
            // Value is read from oQuota after Insert. A caller who sent an empty Name therefore
            // gets back the name the record ended up with, not its own empty string.
            pQuota.Name.Value = oQuota.Name.Value;
            // This is the field's own Key. It is separate from the record key assigned to
            // pQuota.Key at the very end.
            pQuota.Name.Key = oQuota.Name.Key;
            pQuota.Name.OptionListDefined = oQuota.Name.OptionListDefined;
            pQuota.Name.OptionListExclusive = oQuota.Name.OptionListExclusive;
            pQuota.Name.Mandatory = oQuota.Name.Mandatory;
            // OptionListDefined, OptionListExclusive and OptionListId are passed to the client but
            // are never read by this method. Option lists play no part in deciding what gets
            // copied in.
            pQuota.Name.OptionListId = oQuota.Name.OptionListId;
            pQuota.Name.ResourceId = oQuota.Name.ResourceId;
            // Modifiable is copied back, so the client learns which fields the stored record
            // allows it to edit. This differs from the flag it sent, which was ignored.
            pQuota.Name.Modifiable = oQuota.Name.Modifiable;
            pQuota.Name.FieldLabel = oQuota.Name.FieldLabel;
            pQuota.Name.FieldName = oQuota.Name.FieldName;
            // For a field whose flag was false, this Tag is the record's own, because the caller's
            // Tag was never copied in for that field.
            pQuota.Name.Tag = oQuota.Name.Tag;
            // ParentKey returns the same string-field rule set as Name, in the same order. Adding
            // a rule to one string field should be mirrored in every other string-field block.
            pQuota.ParentKey.MustBeUserOrGroupKey = oQuota.ParentKey.MustBeUserOrGroupKey;
            pQuota.ParentKey.MustBeUserKey = oQuota.ParentKey.MustBeUserKey;
            pQuota.ParentKey.MaximumCharacters = oQuota.ParentKey.MaximumCharacters;
            pQuota.ParentKey.MinimumCharacters = oQuota.ParentKey.MinimumCharacters;
            // As with Name, an empty ParentKey sent by the caller comes back as whatever the
            // record holds after Insert.
            pQuota.ParentKey.Value = oQuota.ParentKey.Value;
            pQuota.ParentKey.Key = oQuota.ParentKey.Key;
            pQuota.ParentKey.OptionListDefined = oQuota.ParentKey.OptionListDefined;
            pQuota.ParentKey.OptionListExclusive = oQuota.ParentKey.OptionListExclusive;
            pQuota.ParentKey.Mandatory = oQuota.ParentKey.Mandatory;
            pQuota.ParentKey.OptionListId = oQuota.ParentKey.OptionListId;
            pQuota.ParentKey.ResourceId = oQuota.ParentKey.ResourceId;
            // The returned flag reflects the record after Insert. Clients that later update this
            // quota can use it to see which fields they may send.
            pQuota.ParentKey.Modifiable = oQuota.ParentKey.Modifiable;
            pQuota.ParentKey.FieldLabel = oQuota.ParentKey.FieldLabel;
            pQuota.ParentKey.FieldName = oQuota.ParentKey.FieldName;
            pQuota.ParentKey.Tag = oQuota.ParentKey.Tag;
            // Numeric fields return MinimumValue and MaximumValue in place of the character limits
            // that string fields carry. FiscalYear has no DecimalPlaces entry here.
            pQuota.FiscalYear.Value = oQuota.FiscalYear.Value;
            pQuota.FiscalYear.MaximumValue = oQuota.FiscalYear.MaximumValue;
            pQuota.FiscalYear.MinimumValue = oQuota.FiscalYear.MinimumValue;
            // The field Key is returned for every numeric field as well, so all field types carry
            // the same identifying properties.
            pQuota.FiscalYear.Key = oQuota.FiscalYear.Key;
            pQuota.FiscalYear.OptionListDefined = oQuota.FiscalYear.OptionListDefined;
            pQuota.FiscalYear.OptionListExclusive = oQuota.FiscalYear.OptionListExclusive;
            pQuota.FiscalYear.Mandatory = oQuota.FiscalYear.Mandatory;
            pQuota.FiscalYear.OptionListId = oQuota.FiscalYear.OptionListId;
            pQuota.FiscalYear.ResourceId = oQuota.FiscalYear.ResourceId;
            pQuota.FiscalYear.Modifiable = oQuota.FiscalYear.Modifiable;
            pQuota.FiscalYear.FieldLabel = oQuota.FiscalYear.FieldLabel;
            pQuota.FiscalYear.FieldName = oQuota.FiscalYear.FieldName;
            pQuota.FiscalYear.Tag = oQuota.FiscalYear.Tag;
            // Money fields also return DecimalPlaces, so the client can format and validate
            // amounts the way the record does.
            pQuota.QuotaValue.DecimalPlaces = oQuota.QuotaValue.DecimalPlaces;
            pQuota.QuotaValue.MaximumValue = oQuota.QuotaValue.MaximumValue;
            pQuota.QuotaValue.MinimumValue = oQuota.QuotaValue.MinimumValue;
            // The amount is read back after Insert. The caller can compare it with what it sent,
            // using the DecimalPlaces returned just above.
            pQuota.QuotaValue.Value = oQuota.QuotaValue.Value;
            pQuota.QuotaValue.Key = oQuota.QuotaValue.Key;
            pQuota.QuotaValue.OptionListDefined = oQuota.QuotaValue.OptionListDefined;
            pQuota.QuotaValue.OptionListExclusive = oQuota.QuotaValue.OptionListExclusive;
            pQuota.QuotaValue.Mandatory = oQuota.QuotaValue.Mandatory;
            pQuota.QuotaValue.OptionListId = oQuota.QuotaValue.OptionListId;
            pQuota.QuotaValue.ResourceId = oQuota.QuotaValue.ResourceId;
            pQuota.QuotaValue.Modifiable = oQuota.QuotaValue.Modifiable;
            pQuota.QuotaValue.FieldLabel = oQuota.QuotaValue.FieldLabel;
            pQuota.QuotaValue.FieldName = oQuota.QuotaValue.FieldName;
            pQuota.QuotaValue.Tag = oQuota.QuotaValue.Tag;
            // CorporateQuotaValue returns the same metadata set as QuotaValue. The two blocks
            // differ only in the field they read.
            pQuota.CorporateQuotaValue.DecimalPlaces = oQuota.CorporateQuotaValue.DecimalPlaces;
            pQuota.CorporateQuotaValue.MaximumValue = oQuota.CorporateQuotaValue.MaximumValue;
            pQuota.CorporateQuotaValue.MinimumValue = oQuota.CorporateQuotaValue.MinimumValue;
            pQuota.CorporateQuotaValue.Value = oQuota.CorporateQuotaValue.Value;
            pQuota.CorporateQuotaValue.Key = oQuota.CorporateQuotaValue.Key;
            pQuota.CorporateQuotaValue.OptionListDefined = oQuota.CorporateQuotaValue.OptionListDefined;
            pQuota.CorporateQuotaValue.OptionListExclusive = oQuota.CorporateQuotaValue.OptionListExclusive;
            pQuota.CorporateQuotaValue.Mandatory = oQuota.CorporateQuotaValue.Mandatory;
            pQuota.CorporateQuotaValue.OptionListId = oQuota.CorporateQuotaValue.OptionListId;
            pQuota.CorporateQuotaValue.ResourceId = oQuota.CorporateQuotaValue.ResourceId;
            pQuota.CorporateQuotaValue.Modifiable = oQuota.CorporateQuotaValue.Modifiable;
            pQuota.CorporateQuotaValue.FieldLabel = oQuota.CorporateQuotaValue.FieldLabel;
            pQuota.CorporateQuotaValue.FieldName = oQuota.CorporateQuotaValue.FieldName;
            pQuota.CorporateQuotaValue.Tag = oQuota.CorporateQuotaValue.Tag;
            // The currency key returns the string-field rule set, including the key requirements,
            // even though nothing in this method checks the value against those rules.
            pQuota.QuotaCurrencyKey.MustBeUserOrGroupKey = oQuota.QuotaCurrencyKey.MustBeUserOrGroupKey;
            pQuota.QuotaCurrencyKey.MustBeUserKey = oQuota.QuotaCurrencyKey.MustBeUserKey;
            pQuota.QuotaCurrencyKey.MaximumCharacters = oQuota.QuotaCurrencyKey.MaximumCharacters;
            pQuota.QuotaCurrencyKey.MinimumCharacters = oQuota.QuotaCurrencyKey.MinimumCharacters;
            // If the caller left the currency empty, this shows the key the fresh record supplied.
            pQuota.QuotaCurrencyKey.Value = oQuota.QuotaCurrencyKey.Value;
            pQuota.QuotaCurrencyKey.Key = oQuota.QuotaCurrencyKey.Key;
            pQuota.QuotaCurrencyKey.OptionListDefined = oQuota.QuotaCurrencyKey.OptionListDefined;
            pQuota.QuotaCurrencyKey.OptionListExclusive = oQuota.QuotaCurrencyKey.OptionListExclusive;
            pQuota.QuotaCurrencyKey.Mandatory = oQuota.QuotaCurrencyKey.Mandatory;
            pQuota.QuotaCurrencyKey.OptionListId = oQuota.QuotaCurrencyKey.OptionListId;
            pQuota.QuotaCurrencyKey.ResourceId = oQuota.QuotaCurrencyKey.ResourceId;
            pQuota.QuotaCurrencyKey.Modifiable = oQuota.QuotaCurrencyKey.Modifiable;
            pQuota.QuotaCurrencyKey.FieldLabel = oQuota.QuotaCurrencyKey.FieldLabel;
            pQuota.QuotaCurrencyKey.FieldName = oQuota.QuotaCurrencyKey.FieldName;
            pQuota.QuotaCurrencyKey.Tag = oQuota.QuotaCurrencyKey.Tag;
            // The owner's rules come back in full. The client learns whether a user key or a
            // user-or-group key is expected, even when its own value was accepted.
            pQuota.Owner.MustBeUserOrGroupKey = oQuota.Owner.MustBeUserOrGroupKey;
            pQuota.Owner.MustBeUserKey = oQuota.Owner.MustBeUserKey;
            pQuota.Owner.MaximumCharacters = oQuota.Owner.MaximumCharacters;
            pQuota.Owner.MinimumCharacters = oQuota.Owner.MinimumCharacters;
            pQuota.Owner.Value = oQuota.Owner.Value;
            pQuota.Owner.Key = oQuota.Owner.Key;
            pQuota.Owner.OptionListDefined = oQuota.Owner.OptionListDefined;
            pQuota.Owner.OptionListExclusive = oQuota.Owner.OptionListExclusive;
            pQuota.Owner.Mandatory = oQuota.Owner.Mandatory;
            pQuota.Owner.OptionListId = oQuota.Owner.OptionListId;
            pQuota.Owner.ResourceId = oQuota.Owner.ResourceId;
            // The client gets Owner's current flag. This can differ from what it assumed when
            // sending, since the incoming flag was never read.
            pQuota.Owner.Modifiable = oQuota.Owner.Modifiable;
            pQuota.Owner.FieldLabel = oQuota.Owner.FieldLabel;
            pQuota.Owner.FieldName = oQuota.Owner.FieldName;
            pQuota.Owner.Tag = oQuota.Owner.Tag;
            // ReadAccess returns the same string-field rule set as Owner.
            pQuota.ReadAccess.MustBeUserOrGroupKey = oQuota.ReadAccess.MustBeUserOrGroupKey;
            pQuota.ReadAccess.MustBeUserKey = oQuota.ReadAccess.MustBeUserKey;
            pQuota.ReadAccess.MaximumCharacters = oQuota.ReadAccess.MaximumCharacters;
            pQuota.ReadAccess.MinimumCharacters = oQuota.ReadAccess.MinimumCharacters;
            pQuota.ReadAccess.Value = oQuota.ReadAccess.Value;
            pQuota.ReadAccess.Key = oQuota.ReadAccess.Key;
            pQuota.ReadAccess.OptionListDefined = oQuota.ReadAccess.OptionListDefined;
            pQuota.ReadAccess.OptionListExclusive = oQuota.ReadAccess.OptionListExclusive;
            pQuota.ReadAccess.Mandatory = oQuota.ReadAccess.Mandatory;
            pQuota.ReadAccess.OptionListId = oQuota.ReadAccess.OptionListId;
            pQuota.ReadAccess.ResourceId = oQuota.ReadAccess.ResourceId;
            pQuota.ReadAccess.Modifiable = oQuota.ReadAccess.Modifiable;
            pQuota.ReadAccess.FieldLabel = oQuota.ReadAccess.FieldLabel;
            pQuota.ReadAccess.FieldName = oQuota.ReadAccess.FieldName;
            pQuota.ReadAccess.Tag = oQuota.ReadAccess.Tag;
            // Creator's value is returned even when the caller could not set it. This is how the
            // client learns who the record lists as its creator.
            pQuota.Creator.MustBeUserOrGroupKey = oQuota.Creator.MustBeUserOrGroupKey;
            pQuota.Creator.MustBeUserKey = oQuota.Creator.MustBeUserKey;
            pQuota.Creator.MaximumCharacters = oQuota.Creator.MaximumCharacters;
            pQuota.Creator.MinimumCharacters = oQuota.Creator.MinimumCharacters;
            pQuota.Creator.Value = oQuota.Creator.Value;
            pQuota.Creator.Key = oQuota.Creator.Key;
            pQuota.Creator.OptionListDefined = oQuota.Creator.OptionListDefined;
            pQuota.Creator.OptionListExclusive = oQuota.Creator.OptionListExclusive;
            pQuota.Creator.Mandatory = oQuota.Creator.Mandatory;
            pQuota.Creator.OptionListId = oQuota.Creator.OptionListId;
            pQuota.Creator.ResourceId = oQuota.Creator.ResourceId;
            pQuota.Creator.Modifiable = oQuota.Creator.Modifiable;
            pQuota.Creator.FieldLabel = oQuota.Creator.FieldLabel;
            pQuota.Creator.FieldName = oQuota.Creator.FieldName;
            pQuota.Creator.Tag = oQuota.Creator.Tag;
            // NullPossible tells the client whether this date may be left empty.
            pQuota.CreationDate.NullPossible = oQuota.CreationDate.NullPossible;
            // The three date parts are read back in the same order they were written. Together
            // with the patterns below, they give the client the stored date in each form the field
            // exposes.
            pQuota.CreationDate.TimeValue = oQuota.CreationDate.TimeValue;
            pQuota.CreationDate.DateValue = oQuota.CreationDate.DateValue;
            pQuota.CreationDate.Value = oQuota.CreationDate.Value;
            // The patterns come from the static MxDateTime members, not from the record. Every
            // date field therefore gets the same patterns.
            pQuota.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pQuota.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pQuota.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // The remaining date metadata follows the same set as the other field types, after the
            // date-specific parts and patterns.
            pQuota.CreationDate.Key = oQuota.CreationDate.Key;
            pQuota.CreationDate.OptionListDefined = oQuota.CreationDate.OptionListDefined;
            pQuota.CreationDate.OptionListExclusive = oQuota.CreationDate.OptionListExclusive;
            pQuota.CreationDate.Mandatory = oQuota.CreationDate.Mandatory;
            pQuota.CreationDate.OptionListId = oQuota.CreationDate.OptionListId;
            pQuota.CreationDate.ResourceId = oQuota.CreationDate.ResourceId;
            pQuota.CreationDate.Modifiable = oQuota.CreationDate.Modifiable;
            pQuota.CreationDate.FieldLabel = oQuota.CreationDate.FieldLabel;
            pQuota.CreationDate.FieldName = oQuota.CreationDate.FieldName;
            pQuota.CreationDate.Tag = oQuota.CreationDate.Tag;
            // ModifiedBy returns the same string-field rule set as Creator.
            pQuota.ModifiedBy.MustBeUserOrGroupKey = oQuota.ModifiedBy.MustBeUserOrGroupKey;
            pQuota.ModifiedBy.MustBeUserKey = oQuota.ModifiedBy.MustBeUserKey;
            pQuota.ModifiedBy.MaximumCharacters = oQuota.ModifiedBy.MaximumCharacters;
            pQuota.ModifiedBy.MinimumCharacters = oQuota.ModifiedBy.MinimumCharacters;
            // The returned value is what the record holds after Insert. This may be the caller's
            // own non-empty value or the fresh record's value when the caller's was empty or not
            // allowed.
            pQuota.ModifiedBy.Value = oQuota.ModifiedBy.Value;
            pQuota.ModifiedBy.Key = oQuota.ModifiedBy.Key;
            pQuota.ModifiedBy.OptionListDefined = oQuota.ModifiedBy.OptionListDefined;
            pQuota.ModifiedBy.OptionListExclusive = oQuota.ModifiedBy.OptionListExclusive;
            pQuota.ModifiedBy.Mandatory = oQuota.ModifiedBy.Mandatory;
            pQuota.ModifiedBy.OptionListId = oQuota.ModifiedBy.OptionListId;
            pQuota.ModifiedBy.ResourceId = oQuota.ModifiedBy.ResourceId;
            pQuota.ModifiedBy.Modifiable = oQuota.ModifiedBy.Modifiable;
            pQuota.ModifiedBy.FieldLabel = oQuota.ModifiedBy.FieldLabel;
            pQuota.ModifiedBy.FieldName = oQuota.ModifiedBy.FieldName;
            pQuota.ModifiedBy.Tag = oQuota.ModifiedBy.Tag;
            // LastModifyDate mirrors CreationDate. It returns NullPossible, the three date parts,
            // the shared patterns and the common metadata, in that order.
            pQuota.LastModifyDate.NullPossible = oQuota.LastModifyDate.NullPossible;
            pQuota.LastModifyDate.TimeValue = oQuota.LastModifyDate.TimeValue;
            pQuota.LastModifyDate.DateValue = oQuota.LastModifyDate.DateValue;
            // As with CreationDate, Value is read after TimeValue and DateValue. The caller gets
            // the record's state after Insert, not its own input.
            pQuota.LastModifyDate.Value = oQuota.LastModifyDate.Value;
            // Same static patterns as for CreationDate.
            pQuota.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pQuota.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pQuota.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pQuota.LastModifyDate.Key = oQuota.LastModifyDate.Key;
            pQuota.LastModifyDate.OptionListDefined = oQuota.LastModifyDate.OptionListDefined;
            pQuota.LastModifyDate.OptionListExclusive = oQuota.LastModifyDate.OptionListExclusive;
            pQuota.LastModifyDate.Mandatory = oQuota.LastModifyDate.Mandatory;
            pQuota.LastModifyDate.OptionListId = oQuota.LastModifyDate.OptionListId;
            pQuota.LastModifyDate.ResourceId = oQuota.LastModifyDate.ResourceId;
            pQuota.LastModifyDate.Modifiable = oQuota.LastModifyDate.Modifiable;
            pQuota.LastModifyDate.FieldLabel = oQuota.LastModifyDate.FieldLabel;
            pQuota.LastModifyDate.FieldName = oQuota.LastModifyDate.FieldName;
            pQuota.LastModifyDate.Tag = oQuota.LastModifyDate.Tag;
            // Each monthly weight returns the same metadata set as the money fields.
            pQuota.QuotaWeightMonth1.DecimalPlaces = oQuota.QuotaWeightMonth1.DecimalPlaces;
            pQuota.QuotaWeightMonth1.MaximumValue = oQuota.QuotaWeightMonth1.MaximumValue;
            pQuota.QuotaWeightMonth1.MinimumValue = oQuota.QuotaWeightMonth1.MinimumValue;
            // The weight returned is the record's value after Insert. For a month whose flag was
            // false, the caller's weight was never used.
            pQuota.QuotaWeightMonth1.Value = oQuota.QuotaWeightMonth1.Value;
            pQuota.QuotaWeightMonth1.Key = oQuota.QuotaWeightMonth1.Key;
            pQuota.QuotaWeightMonth1.OptionListDefined = oQuota.QuotaWeightMonth1.OptionListDefined;
            pQuota.QuotaWeightMonth1.OptionListExclusive = oQuota.QuotaWeightMonth1.OptionListExclusive;
            pQuota.QuotaWeightMonth1.Mandatory = oQuota.QuotaWeightMonth1.Mandatory;
            pQuota.QuotaWeightMonth1.OptionListId = oQuota.QuotaWeightMonth1.OptionListId;
            pQuota.QuotaWeightMonth1.ResourceId = oQuota.QuotaWeightMonth1.ResourceId;
            // Each month's flag is returned on its own, so a client can see exactly which months
            // the stored record lets it edit.
            pQuota.QuotaWeightMonth1.Modifiable = oQuota.QuotaWeightMonth1.Modifiable;
            pQuota.QuotaWeightMonth1.FieldLabel = oQuota.QuotaWeightMonth1.FieldLabel;
            pQuota.QuotaWeightMonth1.FieldName = oQuota.QuotaWeightMonth1.FieldName;
            pQuota.QuotaWeightMonth1.Tag = oQuota.QuotaWeightMonth1.Tag;
            // Months 2 to 12 repeat the month 1 block, each reading only its own field.
            pQuota.QuotaWeightMonth2.DecimalPlaces = oQuota.QuotaWeightMonth2.DecimalPlaces;
            pQuota.QuotaWeightMonth2.MaximumValue = oQuota.QuotaWeightMonth2.MaximumValue;
            pQuota.QuotaWeightMonth2.MinimumValue = oQuota.QuotaWeightMonth2.MinimumValue;
            pQuota.QuotaWeightMonth2.Value = oQuota.QuotaWeightMonth2.Value;
            pQuota.QuotaWeightMonth2.Key = oQuota.QuotaWeightMonth2.Key;
            pQuota.QuotaWeightMonth2.OptionListDefined = oQuota.QuotaWeightMonth2.OptionListDefined;
            pQuota.QuotaWeightMonth2.OptionListExclusive = oQuota.QuotaWeightMonth2.OptionListExclusive;
            pQuota.QuotaWeightMonth2.Mandatory = oQuota.QuotaWeightMonth2.Mandatory;
            pQuota.QuotaWeightMonth2.OptionListId = oQuota.QuotaWeightMonth2.OptionListId;
            pQuota.QuotaWeightMonth2.ResourceId = oQuota.QuotaWeightMonth2.ResourceId;
            pQuota.QuotaWeightMonth2.Modifiable = oQuota.QuotaWeightMonth2.Modifiable;
            pQuota.QuotaWeightMonth2.FieldLabel = oQuota.QuotaWeightMonth2.FieldLabel;
            pQuota.QuotaWeightMonth2.FieldName = oQuota.QuotaWeightMonth2.FieldName;
            pQuota.QuotaWeightMonth2.Tag = oQuota.QuotaWeightMonth2.Tag;
            pQuota.QuotaWeightMonth3.DecimalPlaces = oQuota.QuotaWeightMonth3.DecimalPlaces;
            pQuota.QuotaWeightMonth3.MaximumValue = oQuota.QuotaWeightMonth3.MaximumValue;
            pQuota.QuotaWeightMonth3.MinimumValue = oQuota.QuotaWeightMonth3.MinimumValue;
            pQuota.QuotaWeightMonth3.Value = oQuota.QuotaWeightMonth3.Value;
            pQuota.QuotaWeightMonth3.Key = oQuota.QuotaWeightMonth3.Key;
            pQuota.QuotaWeightMonth3.OptionListDefined = oQuota.QuotaWeightMonth3.OptionListDefined;
            pQuota.QuotaWeightMonth3.OptionListExclusive = oQuota.QuotaWeightMonth3.OptionListExclusive;
            pQuota.QuotaWeightMonth3.Mandatory = oQuota.QuotaWeightMonth3.Mandatory;
            pQuota.QuotaWeightMonth3.OptionListId = oQuota.QuotaWeightMonth3.OptionListId;
            pQuota.QuotaWeightMonth3.ResourceId = oQuota.QuotaWeightMonth3.ResourceId;
            pQuota.QuotaWeightMonth3.Modifiable = oQuota.QuotaWeightMonth3.Modifiable;
            pQuota.QuotaWeightMonth3.FieldLabel = oQuota.QuotaWeightMonth3.FieldLabel;
            pQuota.QuotaWeightMonth3.FieldName = oQuota.QuotaWeightMonth3.FieldName;
            pQuota.QuotaWeightMonth3.Tag = oQuota.QuotaWeightMonth3.Tag;
            pQuota.QuotaWeightMonth4.DecimalPlaces = oQuota.QuotaWeightMonth4.DecimalPlaces;
            pQuota.QuotaWeightMonth4.MaximumValue = oQuota.QuotaWeightMonth4.MaximumValue;
            pQuota.QuotaWeightMonth4.MinimumValue = oQuota.QuotaWeightMonth4.MinimumValue;
            pQuota.QuotaWeightMonth4.Value = oQuota.QuotaWeightMonth4.Value;
            pQuota.QuotaWeightMonth4.Key = oQuota.QuotaWeightMonth4.Key;
            pQuota.QuotaWeightMonth4.OptionListDefined = oQuota.QuotaWeightMonth4.OptionListDefined;
            pQuota.QuotaWeightMonth4.OptionListExclusive = oQuota.QuotaWeightMonth4.OptionListExclusive;
            pQuota.QuotaWeightMonth4.Mandatory = oQuota.QuotaWeightMonth4.Mandatory;
            pQuota.QuotaWeightMonth4.OptionListId = oQuota.QuotaWeightMonth4.OptionListId;
            pQuota.QuotaWeightMonth4.ResourceId = oQuota.QuotaWeightMonth4.ResourceId;
            pQuota.QuotaWeightMonth4.Modifiable = oQuota.QuotaWeightMonth4.Modifiable;
            pQuota.QuotaWeightMonth4.FieldLabel = oQuota.QuotaWeightMonth4.FieldLabel;
            pQuota.QuotaWeightMonth4.FieldName = oQuota.QuotaWeightMonth4.FieldName;
            pQuota.QuotaWeightMonth4.Tag = oQuota.QuotaWeightMonth4.Tag;
            pQuota.QuotaWeightMonth5.DecimalPlaces = oQuota.QuotaWeightMonth5.DecimalPlaces;
            pQuota.QuotaWeightMonth5.MaximumValue = oQuota.QuotaWeightMonth5.MaximumValue;
            pQuota.QuotaWeightMonth5.MinimumValue = oQuota.QuotaWeightMonth5.MinimumValue;
            pQuota.QuotaWeightMonth5.Value = oQuota.QuotaWeightMonth5.Value;
            pQuota.QuotaWeightMonth5.Key = oQuota.QuotaWeightMonth5.Key;
            pQuota.QuotaWeightMonth5.OptionListDefined = oQuota.QuotaWeightMonth5.OptionListDefined;
            pQuota.QuotaWeightMonth5.OptionListExclusive = oQuota.QuotaWeightMonth5.OptionListExclusive;
            pQuota.QuotaWeightMonth5.Mandatory = oQuota.QuotaWeightMonth5.Mandatory;
            pQuota.QuotaWeightMonth5.OptionListId = oQuota.QuotaWeightMonth5.OptionListId;
            pQuota.QuotaWeightMonth5.ResourceId = oQuota.QuotaWeightMonth5.ResourceId;
            pQuota.QuotaWeightMonth5.Modifiable = oQuota.QuotaWeightMonth5.Modifiable;
            pQuota.QuotaWeightMonth5.FieldLabel = oQuota.QuotaWeightMonth5.FieldLabel;
            pQuota.QuotaWeightMonth5.FieldName = oQuota.QuotaWeightMonth5.FieldName;
            pQuota.QuotaWeightMonth5.Tag = oQuota.QuotaWeightMonth5.Tag;
            // Month 6 follows the same write-back as the other months.
            pQuota.QuotaWeightMonth6.DecimalPlaces = oQuota.QuotaWeightMonth6.DecimalPlaces;
            pQuota.QuotaWeightMonth6.MaximumValue = oQuota.QuotaWeightMonth6.MaximumValue;
            pQuota.QuotaWeightMonth6.MinimumValue = oQuota.QuotaWeightMonth6.MinimumValue;
            pQuota.QuotaWeightMonth6.Value = oQuota.QuotaWeightMonth6.Value;
            pQuota.QuotaWeightMonth6.Key = oQuota.QuotaWeightMonth6.Key;
            pQuota.QuotaWeightMonth6.OptionListDefined = oQuota.QuotaWeightMonth6.OptionListDefined;
            pQuota.QuotaWeightMonth6.OptionListExclusive = oQuota.QuotaWeightMonth6.OptionListExclusive;
            pQuota.QuotaWeightMonth6.Mandatory = oQuota.QuotaWeightMonth6.Mandatory;
            pQuota.QuotaWeightMonth6.OptionListId = oQuota.QuotaWeightMonth6.OptionListId;
            pQuota.QuotaWeightMonth6.ResourceId = oQuota.QuotaWeightMonth6.ResourceId;
            pQuota.QuotaWeightMonth6.Modifiable = oQuota.QuotaWeightMonth6.Modifiable;
            pQuota.QuotaWeightMonth6.FieldLabel = oQuota.QuotaWeightMonth6.FieldLabel;
            pQuota.QuotaWeightMonth6.FieldName = oQuota.QuotaWeightMonth6.FieldName;
            pQuota.QuotaWeightMonth6.Tag = oQuota.QuotaWeightMonth6.Tag;
            pQuota.QuotaWeightMonth7.DecimalPlaces = oQuota.QuotaWeightMonth7.DecimalPlaces;
            pQuota.QuotaWeightMonth7.MaximumValue = oQuota.QuotaWeightMonth7.MaximumValue;
            pQuota.QuotaWeightMonth7.MinimumValue = oQuota.QuotaWeightMonth7.MinimumValue;
            pQuota.QuotaWeightMonth7.Value = oQuota.QuotaWeightMonth7.Value;
            pQuota.QuotaWeightMonth7.Key = oQuota.QuotaWeightMonth7.Key;
            pQuota.QuotaWeightMonth7.OptionListDefined = oQuota.QuotaWeightMonth7.OptionListDefined;
            pQuota.QuotaWeightMonth7.OptionListExclusive = oQuota.QuotaWeightMonth7.OptionListExclusive;
            pQuota.QuotaWeightMonth7.Mandatory = oQuota.QuotaWeightMonth7.Mandatory;
            pQuota.QuotaWeightMonth7.OptionListId = oQuota.QuotaWeightMonth7.OptionListId;
            pQuota.QuotaWeightMonth7.ResourceId = oQuota.QuotaWeightMonth7.ResourceId;
            pQuota.QuotaWeightMonth7.Modifiable = oQuota.QuotaWeightMonth7.Modifiable;
            pQuota.QuotaWeightMonth7.FieldLabel = oQuota.QuotaWeightMonth7.FieldLabel;
            pQuota.QuotaWeightMonth7.FieldName = oQuota.QuotaWeightMonth7.FieldName;
            pQuota.QuotaWeightMonth7.Tag = oQuota.QuotaWeightMonth7.Tag;
            pQuota.QuotaWeightMonth8.DecimalPlaces = oQuota.QuotaWeightMonth8.DecimalPlaces;
            pQuota.QuotaWeightMonth8.MaximumValue = oQuota.QuotaWeightMonth8.MaximumValue;
            pQuota.QuotaWeightMonth8.MinimumValue = oQuota.QuotaWeightMonth8.MinimumValue;
            pQuota.QuotaWeightMonth8.Value = oQuota.QuotaWeightMonth8.Value;
            pQuota.QuotaWeightMonth8.Key = oQuota.QuotaWeightMonth8.Key;
            pQuota.QuotaWeightMonth8.OptionListDefined = oQuota.QuotaWeightMonth8.OptionListDefined;
            pQuota.QuotaWeightMonth8.OptionListExclusive = oQuota.QuotaWeightMonth8.OptionListExclusive;
            pQuota.QuotaWeightMonth8.Mandatory = oQuota.QuotaWeightMonth8.Mandatory;
            pQuota.QuotaWeightMonth8.OptionListId = oQuota.QuotaWeightMonth8.OptionListId;
            pQuota.QuotaWeightMonth8.ResourceId = oQuota.QuotaWeightMonth8.ResourceId;
            pQuota.QuotaWeightMonth8.Modifiable = oQuota.QuotaWeightMonth8.Modifiable;
            pQuota.QuotaWeightMonth8.FieldLabel = oQuota.QuotaWeightMonth8.FieldLabel;
            pQuota.QuotaWeightMonth8.FieldName = oQuota.QuotaWeightMonth8.FieldName;
            pQuota.QuotaWeightMonth8.Tag = oQuota.QuotaWeightMonth8.Tag;
            pQuota.QuotaWeightMonth9.DecimalPlaces = oQuota.QuotaWeightMonth9.DecimalPlaces;
            pQuota.QuotaWeightMonth9.MaximumValue = oQuota.QuotaWeightMonth9.MaximumValue;
            pQuota.QuotaWeightMonth9.MinimumValue = oQuota.QuotaWeightMonth9.MinimumValue;
            pQuota.QuotaWeightMonth9.Value = oQuota.QuotaWeightMonth9.Value;
            pQuota.QuotaWeightMonth9.Key = oQuota.QuotaWeightMonth9.Key;
            pQuota.QuotaWeightMonth9.OptionListDefined = oQuota.QuotaWeightMonth9.OptionListDefined;
            pQuota.QuotaWeightMonth9.OptionListExclusive = oQuota.QuotaWeightMonth9.OptionListExclusive;
            pQuota.QuotaWeightMonth9.Mandatory = oQuota.QuotaWeightMonth9.Mandatory;
            pQuota.QuotaWeightMonth9.OptionListId = oQuota.QuotaWeightMonth9.OptionListId;
            pQuota.QuotaWeightMonth9.ResourceId = oQuota.QuotaWeightMonth9.ResourceId;
            pQuota.QuotaWeightMonth9.Modifiable = oQuota.QuotaWeightMonth9.Modifiable;
            pQuota.QuotaWeightMonth9.FieldLabel = oQuota.QuotaWeightMonth9.FieldLabel;
            pQuota.QuotaWeightMonth9.FieldName = oQuota.QuotaWeightMonth9.FieldName;
            pQuota.QuotaWeightMonth9.Tag = oQuota.QuotaWeightMonth9.Tag;
            // Month 10 follows the same write-back as the other months.
            pQuota.QuotaWeightMonth10.DecimalPlaces = oQuota.QuotaWeightMonth10.DecimalPlaces;
            pQuota.QuotaWeightMonth10.MaximumValue = oQuota.QuotaWeightMonth10.MaximumValue;
            pQuota.QuotaWeightMonth10.MinimumValue = oQuota.QuotaWeightMonth10.MinimumValue;
            pQuota.QuotaWeightMonth10.Value = oQuota.QuotaWeightMonth10.Value;
            pQuota.QuotaWeightMonth10.Key = oQuota.QuotaWeightMonth10.Key;
            pQuota.QuotaWeightMonth10.OptionListDefined = oQuota.QuotaWeightMonth10.OptionListDefined;
            pQuota.QuotaWeightMonth10.OptionListExclusive = oQuota.QuotaWeightMonth10.OptionListExclusive;
            pQuota.QuotaWeightMonth10.Mandatory = oQuota.QuotaWeightMonth10.Mandatory;
            pQuota.QuotaWeightMonth10.OptionListId = oQuota.QuotaWeightMonth10.OptionListId;
            pQuota.QuotaWeightMonth10.ResourceId = oQuota.QuotaWeightMonth10.ResourceId;
            pQuota.QuotaWeightMonth10.Modifiable = oQuota.QuotaWeightMonth10.Modifiable;
            pQuota.QuotaWeightMonth10.FieldLabel = oQuota.QuotaWeightMonth10.FieldLabel;
            pQuota.QuotaWeightMonth10.FieldName = oQuota.QuotaWeightMonth10.FieldName;
            pQuota.QuotaWeightMonth10.Tag = oQuota.QuotaWeightMonth10.Tag;
            pQuota.QuotaWeightMonth11.DecimalPlaces = oQuota.QuotaWeightMonth11.DecimalPlaces;
            pQuota.QuotaWeightMonth11.MaximumValue = oQuota.QuotaWeightMonth11.MaximumValue;
            pQuota.QuotaWeightMonth11.MinimumValue = oQuota.QuotaWeightMonth11.MinimumValue;
            pQuota.QuotaWeightMonth11.Value = oQuota.QuotaWeightMonth11.Value;
            pQuota.QuotaWeightMonth11.Key = oQuota.QuotaWeightMonth11.Key;
            pQuota.QuotaWeightMonth11.OptionListDefined = oQuota.QuotaWeightMonth11.OptionListDefined;
            pQuota.QuotaWeightMonth11.OptionListExclusive = oQuota.QuotaWeightMonth11.OptionListExclusive;
            pQuota.QuotaWeightMonth11.Mandatory = oQuota.QuotaWeightMonth11.Mandatory;
            pQuota.QuotaWeightMonth11.OptionListId = oQuota.QuotaWeightMonth11.OptionListId;
            pQuota.QuotaWeightMonth11.ResourceId = oQuota.QuotaWeightMonth11.ResourceId;
            pQuota.QuotaWeightMonth11.Modifiable = oQuota.QuotaWeightMonth11.Modifiable;
            pQuota.QuotaWeightMonth11.FieldLabel = oQuota.QuotaWeightMonth11.FieldLabel;
            pQuota.QuotaWeightMonth11.FieldName = oQuota.QuotaWeightMonth11.FieldName;
            pQuota.QuotaWeightMonth11.Tag = oQuota.QuotaWeightMonth11.Tag;
            pQuota.QuotaWeightMonth12.DecimalPlaces = oQuota.QuotaWeightMonth12.DecimalPlaces;
            pQuota.QuotaWeightMonth12.MaximumValue = oQuota.QuotaWeightMonth12.MaximumValue;
            pQuota.QuotaWeightMonth12.MinimumValue = oQuota.QuotaWeightMonth12.MinimumValue;
            pQuota.QuotaWeightMonth12.Value = oQuota.QuotaWeightMonth12.Value;
            pQuota.QuotaWeightMonth12.Key = oQuota.QuotaWeightMonth12.Key;
            pQuota.QuotaWeightMonth12.OptionListDefined = oQuota.QuotaWeightMonth12.OptionListDefined;
            pQuota.QuotaWeightMonth12.OptionListExclusive = oQuota.QuotaWeightMonth12.OptionListExclusive;
            pQuota.QuotaWeightMonth12.Mandatory = oQuota.QuotaWeightMonth12.Mandatory;
            pQuota.QuotaWeightMonth12.OptionListId = oQuota.QuotaWeightMonth12.OptionListId;
            pQuota.QuotaWeightMonth12.ResourceId = oQuota.QuotaWeightMonth12.ResourceId;
            pQuota.QuotaWeightMonth12.Modifiable = oQuota.QuotaWeightMonth12.Modifiable;
            pQuota.QuotaWeightMonth12.FieldLabel = oQuota.QuotaWeightMonth12.FieldLabel;
            pQuota.QuotaWeightMonth12.FieldName = oQuota.QuotaWeightMonth12.FieldName;
            // Month 12's Tag is the last field-level write-back. Only record-level properties
            // follow.
            pQuota.QuotaWeightMonth12.Tag = oQuota.QuotaWeightMonth12.Tag;
            // Record-level edit permission, separate from the per-field Modifiable flags above.
            pQuota.IsModifiable = oQuota.IsModifiable;
            // OwnerAddressBook is returned even when the caller sent an empty value. The caller
            // learns which address book the record ended up in.
            pQuota.OwnerAddressBook = oQuota.OwnerAddressBook;
            // The key of the inserted record is returned so the caller can refer to the new quota
            // in later requests.
            pQuota.Key = oQuota.Key;
        }
        catch (MxException oException)
        {
            // Only the result flag and errMsg change. pQuota still holds the caller's input,
            // because no write-back ran before the exception.
            result = false;
            // A new ErrorMessage is created only on this path. On success, errMsg stays as the
            // null set at the start of the method.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception as they are, for the client to show
            // or log.
            errMsg.Detail = oException.ErrorDetail;
            // Both texts are copied straight from the exception without change or wrapping. What
            // the client sees depends entirely on what the MxException carried.
            errMsg.Message = oException.ErrorMessage;
        }
        // A single return serves both paths: true after a complete write-back, false after a
        // caught MxException. Any other exception skips this line, and the caller receives no
        // return value at all.
        return result;
    }
}
