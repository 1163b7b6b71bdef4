/*
 * Produces a blank quota for a SOAP client. One web method builds a data-layer
 * Valraria.Data.Quota, copies each of its field objects onto the wire-level Quota property by
 * property, and hands the copy back through an out parameter beside a bool result. Control runs
 * straight through one long block of assignments inside a try. The only branch is the catch that
 * turns an MxException into a false result and a filled ErrorMessage. No state is kept between
 * calls, because every request builds its own data-layer record and its own reply. The date-format
 * patterns are the only values read from static members rather than from the record.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns a blank quota record with each field's default value and rules, for a caller to fill
    /// in and send back. ASMX puts both out parameters in the SOAP response next to the bool
    /// result. The result is true on success. It is false only when the data layer throws
    /// MxException, and then errMsg carries the message and detail.
    /// </summary>
    [WebMethod]
    public bool CreateNewQuota(out Quota NewQuota, out ErrorMessage errMsg)
    {
        // returnResult starts as true and is changed in only one place, the MxException catch, so
        // any run that reaches the end of the try reports success. For example, a run with no
        // exception returns true with errMsg null. A run where an MxException is thrown while the
        // Owner block is copied returns false, with the blocks from Name through QuotaCurrencyKey
        // already filled and the later blocks left as the Quota constructor made them.
        bool returnResult = true;
        // Both out parameters must be assigned before any path can return. These defaults mean a
        // caller sees errMsg as null on success. NewQuota stays null only if the failure happens
        // before the reply object is built.
        NewQuota = null;
        // On success errMsg stays null, so callers should test the bool result rather than errMsg.
        errMsg = null;
        // The try opens before the data-layer record is constructed. An MxException from that
        // constructor is therefore handled the same way as one raised during copying, and NewQuota
        // is still null when it happens.
        try
        {
            // The data-layer quota is written fully qualified so it stays distinct from the
            // unqualified Quota sent over the wire. A type of that name in the enclosing namespace
            // takes precedence over the using directive.
            Valraria.Data.Quota _newQuota = new Valraria.Data.Quota();
            // The reply object is created before any field is copied. If an MxException is thrown
            // while copying, NewQuota is returned half filled next to a false result. Callers must
            // ignore it when the result is false.
            NewQuota = new Quota();

            // Each field object, such as NewQuota.Name, must already exist after the Quota
            // constructor runs. These lines only set properties on it. A null field would throw
            // NullReferenceException, which the catch below does not handle, so it would reach the
            // caller as a SOAP fault.
            NewQuota.Name.MustBeUserOrGroupKey = _newQuota.Name.MustBeUserOrGroupKey;
            // MustBeUserKey and MustBeUserOrGroupKey are copied as two separate flags. This code
            // does not derive one from the other, so the client receives whatever combination the
            // data layer set.
            NewQuota.Name.MustBeUserKey = _newQuota.Name.MustBeUserKey;
            // The length bounds are passed through unchanged. For example, if the data layer
            // reports MaximumCharacters 50 and MinimumCharacters 1, the client receives exactly 50
            // and 1. No length check against Value is made here.
            NewQuota.Name.MaximumCharacters = _newQuota.Name.MaximumCharacters;
            NewQuota.Name.MinimumCharacters = _newQuota.Name.MinimumCharacters;
            // Value is the default text the data-layer constructor placed in the field, passed
            // through as it stands. Because the reply is a blank record, this is the starting
            // value the client begins from.
            NewQuota.Name.Value = _newQuota.Name.Value;
            // The field-level Key is copied for each field. It is distinct from the record-level
            // Key assigned at the end of the try.
            NewQuota.Name.Key = _newQuota.Name.Key;
            // The three option-list properties, OptionListDefined, OptionListExclusive and
            // OptionListId, appear in the same relative order in every block, with Mandatory
            // between the second and third. Keeping that order makes blocks easy to compare line
            // by line.
            NewQuota.Name.OptionListDefined = _newQuota.Name.OptionListDefined;
            NewQuota.Name.OptionListExclusive = _newQuota.Name.OptionListExclusive;
            // Mandatory is taken from the data layer. This method adds no required-field rule of
            // its own and does not check that a mandatory field has a non-empty Value.
            NewQuota.Name.Mandatory = _newQuota.Name.Mandatory;
            NewQuota.Name.OptionListId = _newQuota.Name.OptionListId;
            // ResourceId is copied verbatim. Nothing here resolves it into text, so FieldLabel
            // below is sent as a separate value alongside it.
            NewQuota.Name.ResourceId = _newQuota.Name.ResourceId;
            // The Modifiable flag is copied for each field, so a client can see different
            // editability for different fields of the same record.
            NewQuota.Name.Modifiable = _newQuota.Name.Modifiable;
            // FieldLabel and FieldName are both sent, and neither is built from the other here. A
            // client that displays one and matches on the other gets exactly what the data layer
            // holds.
            NewQuota.Name.FieldLabel = _newQuota.Name.FieldLabel;
            NewQuota.Name.FieldName = _newQuota.Name.FieldName;
            // Tag is the last property of every field block, which makes it a useful marker for
            // where one block ends when blocks are compared.
            NewQuota.Name.Tag = _newQuota.Name.Tag;
            // ParentKey copies the same property set as Name. A new key-style property must be
            // added to every such block: Name, ParentKey, QuotaCurrencyKey, Owner, ReadAccess,
            // Creator and ModifiedBy.
            NewQuota.ParentKey.MustBeUserOrGroupKey = _newQuota.ParentKey.MustBeUserOrGroupKey;
            // Every line in the ParentKey block reads from _newQuota.ParentKey on the right. When
            // a block is copied to make a new one, both sides must be renamed, or one field's
            // rules would be sent under another field's name.
            NewQuota.ParentKey.MustBeUserKey = _newQuota.ParentKey.MustBeUserKey;
            NewQuota.ParentKey.MaximumCharacters = _newQuota.ParentKey.MaximumCharacters;
            NewQuota.ParentKey.MinimumCharacters = _newQuota.ParentKey.MinimumCharacters;
            // As with Name, this Value is the default from the blank record. It is passed through
            // without any lookup or check against another quota.
            NewQuota.ParentKey.Value = _newQuota.ParentKey.Value;
            // This is ParentKey's field-level Key, which is a different property from
            // ParentKey.Value copied on the line above.
            NewQuota.ParentKey.Key = _newQuota.ParentKey.Key;
            NewQuota.ParentKey.OptionListDefined = _newQuota.ParentKey.OptionListDefined;
            NewQuota.ParentKey.OptionListExclusive = _newQuota.ParentKey.OptionListExclusive;
            NewQuota.ParentKey.Mandatory = _newQuota.ParentKey.Mandatory;
            NewQuota.ParentKey.OptionListId = _newQuota.ParentKey.OptionListId;
            NewQuota.ParentKey.ResourceId = _newQuota.ParentKey.ResourceId;
            NewQuota.ParentKey.Modifiable = _newQuota.ParentKey.Modifiable;
            NewQuota.ParentKey.FieldLabel = _newQuota.ParentKey.FieldLabel;
            NewQuota.ParentKey.FieldName = _newQuota.ParentKey.FieldName;
            // The key-style layout pauses after this line. The next block uses the numeric layout,
            // with value ranges instead of character counts.
            NewQuota.ParentKey.Tag = _newQuota.ParentKey.Tag;
            // FiscalYear is numeric but has no DecimalPlaces line. It copies only a value range,
            // unlike the decimal fields below.
            NewQuota.FiscalYear.Value = _newQuota.FiscalYear.Value;
            // The maximum and minimum are copied as the data layer reports them. No range check
            // between them is made here.
            NewQuota.FiscalYear.MaximumValue = _newQuota.FiscalYear.MaximumValue;
            // For example, a range reported as 1 to 9999 reaches the client as MinimumValue 1 and
            // MaximumValue 9999, with no change made here.
            NewQuota.FiscalYear.MinimumValue = _newQuota.FiscalYear.MinimumValue;
            // In the numeric layout Key follows the range, while in the key-style layout it
            // follows Value. Compare blocks by property name rather than by position.
            NewQuota.FiscalYear.Key = _newQuota.FiscalYear.Key;
            NewQuota.FiscalYear.OptionListDefined = _newQuota.FiscalYear.OptionListDefined;
            NewQuota.FiscalYear.OptionListExclusive = _newQuota.FiscalYear.OptionListExclusive;
            // Mandatory for FiscalYear is passed through like every other field. The method does
            // not force a year to be present.
            NewQuota.FiscalYear.Mandatory = _newQuota.FiscalYear.Mandatory;
            NewQuota.FiscalYear.OptionListId = _newQuota.FiscalYear.OptionListId;
            NewQuota.FiscalYear.ResourceId = _newQuota.FiscalYear.ResourceId;
            NewQuota.FiscalYear.Modifiable = _newQuota.FiscalYear.Modifiable;
            NewQuota.FiscalYear.FieldLabel = _newQuota.FiscalYear.FieldLabel;
            NewQuota.FiscalYear.FieldName = _newQuota.FiscalYear.FieldName;
            // FiscalYear sends no MustBeUserKey, MustBeUserOrGroupKey or character-count
            // properties, unlike the key-style blocks. Only the tail from Key to Tag is common to
            // all layouts.
            NewQuota.FiscalYear.Tag = _newQuota.FiscalYear.Tag;
            // Decimal fields (QuotaValue, CorporateQuotaValue and the twelve monthly weights) also
            // copy DecimalPlaces. A client should round or reject input past that many places.
            NewQuota.QuotaValue.DecimalPlaces = _newQuota.QuotaValue.DecimalPlaces;
            // MaximumValue and MinimumValue bound QuotaValue's Value. The client receives them as
            // reported and must compare against them itself if it wants to keep to the range
            // before sending the record back.
            NewQuota.QuotaValue.MaximumValue = _newQuota.QuotaValue.MaximumValue;
            NewQuota.QuotaValue.MinimumValue = _newQuota.QuotaValue.MinimumValue;
            // For example, with DecimalPlaces 2 the reply still carries Value exactly as the blank
            // record built it. This method applies no rounding.
            NewQuota.QuotaValue.Value = _newQuota.QuotaValue.Value;
            NewQuota.QuotaValue.Key = _newQuota.QuotaValue.Key;
            NewQuota.QuotaValue.OptionListDefined = _newQuota.QuotaValue.OptionListDefined;
            NewQuota.QuotaValue.OptionListExclusive = _newQuota.QuotaValue.OptionListExclusive;
            // Mandatory for the quota amount is passed through. This method does not fill in a
            // value when one is required.
            NewQuota.QuotaValue.Mandatory = _newQuota.QuotaValue.Mandatory;
            NewQuota.QuotaValue.OptionListId = _newQuota.QuotaValue.OptionListId;
            NewQuota.QuotaValue.ResourceId = _newQuota.QuotaValue.ResourceId;
            NewQuota.QuotaValue.Modifiable = _newQuota.QuotaValue.Modifiable;
            NewQuota.QuotaValue.FieldLabel = _newQuota.QuotaValue.FieldLabel;
            NewQuota.QuotaValue.FieldName = _newQuota.QuotaValue.FieldName;
            // This Tag ends the first of fourteen blocks in the decimal layout: QuotaValue,
            // CorporateQuotaValue and the twelve monthly weights.
            NewQuota.QuotaValue.Tag = _newQuota.QuotaValue.Tag;
            // CorporateQuotaValue has the same shape as QuotaValue. Keep the two blocks in step
            // when either changes.
            NewQuota.CorporateQuotaValue.DecimalPlaces = _newQuota.CorporateQuotaValue.DecimalPlaces;
            // CorporateQuotaValue keeps its own DecimalPlaces and range. The corporate and
            // ordinary quota amounts may therefore carry different precision and bounds if the
            // data layer sets them that way.
            NewQuota.CorporateQuotaValue.MaximumValue = _newQuota.CorporateQuotaValue.MaximumValue;
            NewQuota.CorporateQuotaValue.MinimumValue = _newQuota.CorporateQuotaValue.MinimumValue;
            // Value is copied independently of QuotaValue.Value. Nothing here ties the corporate
            // amount to the ordinary one.
            NewQuota.CorporateQuotaValue.Value = _newQuota.CorporateQuotaValue.Value;
            NewQuota.CorporateQuotaValue.Key = _newQuota.CorporateQuotaValue.Key;
            NewQuota.CorporateQuotaValue.OptionListDefined = _newQuota.CorporateQuotaValue.OptionListDefined;
            NewQuota.CorporateQuotaValue.OptionListExclusive = _newQuota.CorporateQuotaValue.OptionListExclusive;
            NewQuota.CorporateQuotaValue.Mandatory = _newQuota.CorporateQuotaValue.Mandatory;
            NewQuota.CorporateQuotaValue.OptionListId = _newQuota.CorporateQuotaValue.OptionListId;
            NewQuota.CorporateQuotaValue.ResourceId = _newQuota.CorporateQuotaValue.ResourceId;
            NewQuota.CorporateQuotaValue.Modifiable = _newQuota.CorporateQuotaValue.Modifiable;
            NewQuota.CorporateQuotaValue.FieldLabel = _newQuota.CorporateQuotaValue.FieldLabel;
            NewQuota.CorporateQuotaValue.FieldName = _newQuota.CorporateQuotaValue.FieldName;
            // This Tag ends the second decimal block. The monthly weight blocks take up the same
            // layout again after the key-style and date blocks.
            NewQuota.CorporateQuotaValue.Tag = _newQuota.CorporateQuotaValue.Tag;
            // QuotaCurrencyKey is copied as a key-style field with a length range, not as a
            // number.
            NewQuota.QuotaCurrencyKey.MustBeUserOrGroupKey = _newQuota.QuotaCurrencyKey.MustBeUserOrGroupKey;
            // QuotaCurrencyKey carries the same two user-key flags as Owner and Creator. This
            // method copies them and sets no value of its own.
            NewQuota.QuotaCurrencyKey.MustBeUserKey = _newQuota.QuotaCurrencyKey.MustBeUserKey;
            NewQuota.QuotaCurrencyKey.MaximumCharacters = _newQuota.QuotaCurrencyKey.MaximumCharacters;
            NewQuota.QuotaCurrencyKey.MinimumCharacters = _newQuota.QuotaCurrencyKey.MinimumCharacters;
            // The currency field's default Value is whatever the blank record holds. No default is
            // chosen in this method.
            NewQuota.QuotaCurrencyKey.Value = _newQuota.QuotaCurrencyKey.Value;
            NewQuota.QuotaCurrencyKey.Key = _newQuota.QuotaCurrencyKey.Key;
            NewQuota.QuotaCurrencyKey.OptionListDefined = _newQuota.QuotaCurrencyKey.OptionListDefined;
            NewQuota.QuotaCurrencyKey.OptionListExclusive = _newQuota.QuotaCurrencyKey.OptionListExclusive;
            NewQuota.QuotaCurrencyKey.Mandatory = _newQuota.QuotaCurrencyKey.Mandatory;
            NewQuota.QuotaCurrencyKey.OptionListId = _newQuota.QuotaCurrencyKey.OptionListId;
            NewQuota.QuotaCurrencyKey.ResourceId = _newQuota.QuotaCurrencyKey.ResourceId;
            NewQuota.QuotaCurrencyKey.Modifiable = _newQuota.QuotaCurrencyKey.Modifiable;
            NewQuota.QuotaCurrencyKey.FieldLabel = _newQuota.QuotaCurrencyKey.FieldLabel;
            NewQuota.QuotaCurrencyKey.FieldName = _newQuota.QuotaCurrencyKey.FieldName;
            // QuotaCurrencyKey's Tag ends the last key-style block before the Owner block.
            NewQuota.QuotaCurrencyKey.Tag = _newQuota.QuotaCurrencyKey.Tag;
            // Owner, ReadAccess, Creator and ModifiedBy follow the key-style layout. Their
            // user-or-group and user-only flags tell the client which kind of key each may hold.
            NewQuota.Owner.MustBeUserOrGroupKey = _newQuota.Owner.MustBeUserOrGroupKey;
            // Owner's flags are copied the same way as every other key-style field. Whether Owner
            // is marked MustBeUserKey or MustBeUserOrGroupKey is decided by the data layer, not
            // here.
            NewQuota.Owner.MustBeUserKey = _newQuota.Owner.MustBeUserKey;
            NewQuota.Owner.MaximumCharacters = _newQuota.Owner.MaximumCharacters;
            NewQuota.Owner.MinimumCharacters = _newQuota.Owner.MinimumCharacters;
            // Owner.Value is the blank record's default, passed through unchanged. This method
            // does not set it from the calling user or from the request.
            NewQuota.Owner.Value = _newQuota.Owner.Value;
            NewQuota.Owner.Key = _newQuota.Owner.Key;
            NewQuota.Owner.OptionListDefined = _newQuota.Owner.OptionListDefined;
            NewQuota.Owner.OptionListExclusive = _newQuota.Owner.OptionListExclusive;
            NewQuota.Owner.Mandatory = _newQuota.Owner.Mandatory;
            NewQuota.Owner.OptionListId = _newQuota.Owner.OptionListId;
            NewQuota.Owner.ResourceId = _newQuota.Owner.ResourceId;
            NewQuota.Owner.Modifiable = _newQuota.Owner.Modifiable;
            NewQuota.Owner.FieldLabel = _newQuota.Owner.FieldLabel;
            NewQuota.Owner.FieldName = _newQuota.Owner.FieldName;
            // Owner ends here. ReadAccess follows with the same fifteen lines and no comment
            // between them, so the change of property name on both sides is the only marker.
            NewQuota.Owner.Tag = _newQuota.Owner.Tag;
            NewQuota.ReadAccess.MustBeUserOrGroupKey = _newQuota.ReadAccess.MustBeUserOrGroupKey;
            NewQuota.ReadAccess.MustBeUserKey = _newQuota.ReadAccess.MustBeUserKey;
            NewQuota.ReadAccess.MaximumCharacters = _newQuota.ReadAccess.MaximumCharacters;
            NewQuota.ReadAccess.MinimumCharacters = _newQuota.ReadAccess.MinimumCharacters;
            // ReadAccess.Value is sent as the blank record's default. The method makes no decision
            // based on it.
            NewQuota.ReadAccess.Value = _newQuota.ReadAccess.Value;
            NewQuota.ReadAccess.Key = _newQuota.ReadAccess.Key;
            NewQuota.ReadAccess.OptionListDefined = _newQuota.ReadAccess.OptionListDefined;
            NewQuota.ReadAccess.OptionListExclusive = _newQuota.ReadAccess.OptionListExclusive;
            NewQuota.ReadAccess.Mandatory = _newQuota.ReadAccess.Mandatory;
            NewQuota.ReadAccess.OptionListId = _newQuota.ReadAccess.OptionListId;
            NewQuota.ReadAccess.ResourceId = _newQuota.ReadAccess.ResourceId;
            NewQuota.ReadAccess.Modifiable = _newQuota.ReadAccess.Modifiable;
            NewQuota.ReadAccess.FieldLabel = _newQuota.ReadAccess.FieldLabel;
            NewQuota.ReadAccess.FieldName = _newQuota.ReadAccess.FieldName;
            // The ReadAccess block ends here, and Creator follows with the same layout.
            NewQuota.ReadAccess.Tag = _newQuota.ReadAccess.Tag;
            // Creator is copied like Owner. This method does not fill it with the caller's
            // identity, so the client sees only the blank record's default.
            NewQuota.Creator.MustBeUserOrGroupKey = _newQuota.Creator.MustBeUserOrGroupKey;
            NewQuota.Creator.MustBeUserKey = _newQuota.Creator.MustBeUserKey;
            NewQuota.Creator.MaximumCharacters = _newQuota.Creator.MaximumCharacters;
            NewQuota.Creator.MinimumCharacters = _newQuota.Creator.MinimumCharacters;
            NewQuota.Creator.Value = _newQuota.Creator.Value;
            NewQuota.Creator.Key = _newQuota.Creator.Key;
            NewQuota.Creator.OptionListDefined = _newQuota.Creator.OptionListDefined;
            NewQuota.Creator.OptionListExclusive = _newQuota.Creator.OptionListExclusive;
            NewQuota.Creator.Mandatory = _newQuota.Creator.Mandatory;
            NewQuota.Creator.OptionListId = _newQuota.Creator.OptionListId;
            NewQuota.Creator.ResourceId = _newQuota.Creator.ResourceId;
            // Creator.Modifiable is passed through. Whether a client may edit this field is what
            // the data layer reports, not a rule added here.
            NewQuota.Creator.Modifiable = _newQuota.Creator.Modifiable;
            NewQuota.Creator.FieldLabel = _newQuota.Creator.FieldLabel;
            NewQuota.Creator.FieldName = _newQuota.Creator.FieldName;
            // The first date block comes after Creator. It uses a different layout, with no
            // character counts or user-key flags.
            NewQuota.Creator.Tag = _newQuota.Creator.Tag;
            // Date fields copy NullPossible and separate date and time parts as well as the
            // combined Value. A client that edits only one part should keep the others consistent.
            NewQuota.CreationDate.NullPossible = _newQuota.CreationDate.NullPossible;
            // TimeValue and DateValue are read directly from the data-layer field rather than
            // being split from Value here. All three therefore reach the client exactly as the
            // field holds them.
            NewQuota.CreationDate.TimeValue = _newQuota.CreationDate.TimeValue;
            NewQuota.CreationDate.DateValue = _newQuota.CreationDate.DateValue;
            // Value is copied after its date and time parts. The reply sends the combined value
            // and the parts as separate properties.
            NewQuota.CreationDate.Value = _newQuota.CreationDate.Value;
            // The three patterns come from static members of MxDateTime, not from this record's
            // field. Every date field in every reply gets the same patterns, whatever the record
            // holds.
            NewQuota.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            // The date and combined patterns are read from the same static class on the next
            // lines, so all three pattern properties of a date field share one source.
            NewQuota.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewQuota.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // From Key to Tag the date block repeats the tail used by every field layout.
            NewQuota.CreationDate.Key = _newQuota.CreationDate.Key;
            NewQuota.CreationDate.OptionListDefined = _newQuota.CreationDate.OptionListDefined;
            NewQuota.CreationDate.OptionListExclusive = _newQuota.CreationDate.OptionListExclusive;
            NewQuota.CreationDate.Mandatory = _newQuota.CreationDate.Mandatory;
            NewQuota.CreationDate.OptionListId = _newQuota.CreationDate.OptionListId;
            NewQuota.CreationDate.ResourceId = _newQuota.CreationDate.ResourceId;
            // CreationDate.Modifiable is copied as reported. The method does not mark this field
            // read-only on its own.
            NewQuota.CreationDate.Modifiable = _newQuota.CreationDate.Modifiable;
            NewQuota.CreationDate.FieldLabel = _newQuota.CreationDate.FieldLabel;
            NewQuota.CreationDate.FieldName = _newQuota.CreationDate.FieldName;
            // CreationDate ends here. ModifiedBy returns to the key-style layout before the second
            // date block.
            NewQuota.CreationDate.Tag = _newQuota.CreationDate.Tag;
            // ModifiedBy is a key-style field placed between the two date fields. Its flags and
            // length bounds are copied exactly like Creator's.
            NewQuota.ModifiedBy.MustBeUserOrGroupKey = _newQuota.ModifiedBy.MustBeUserOrGroupKey;
            NewQuota.ModifiedBy.MustBeUserKey = _newQuota.ModifiedBy.MustBeUserKey;
            NewQuota.ModifiedBy.MaximumCharacters = _newQuota.ModifiedBy.MaximumCharacters;
            NewQuota.ModifiedBy.MinimumCharacters = _newQuota.ModifiedBy.MinimumCharacters;
            // ModifiedBy.Value is the blank record's default, passed through unchanged. This
            // method writes no current user into it.
            NewQuota.ModifiedBy.Value = _newQuota.ModifiedBy.Value;
            NewQuota.ModifiedBy.Key = _newQuota.ModifiedBy.Key;
            NewQuota.ModifiedBy.OptionListDefined = _newQuota.ModifiedBy.OptionListDefined;
            NewQuota.ModifiedBy.OptionListExclusive = _newQuota.ModifiedBy.OptionListExclusive;
            NewQuota.ModifiedBy.Mandatory = _newQuota.ModifiedBy.Mandatory;
            NewQuota.ModifiedBy.OptionListId = _newQuota.ModifiedBy.OptionListId;
            NewQuota.ModifiedBy.ResourceId = _newQuota.ModifiedBy.ResourceId;
            NewQuota.ModifiedBy.Modifiable = _newQuota.ModifiedBy.Modifiable;
            NewQuota.ModifiedBy.FieldLabel = _newQuota.ModifiedBy.FieldLabel;
            NewQuota.ModifiedBy.FieldName = _newQuota.ModifiedBy.FieldName;
            // ModifiedBy's Tag ends the last key-style block in the reply.
            NewQuota.ModifiedBy.Tag = _newQuota.ModifiedBy.Tag;
            // LastModifyDate is copied exactly like CreationDate, including the shared static
            // patterns.
            NewQuota.LastModifyDate.NullPossible = _newQuota.LastModifyDate.NullPossible;
            // LastModifyDate.NullPossible is copied separately from CreationDate's, so the two
            // dates can report different nullability.
            NewQuota.LastModifyDate.TimeValue = _newQuota.LastModifyDate.TimeValue;
            NewQuota.LastModifyDate.DateValue = _newQuota.LastModifyDate.DateValue;
            // The combined Value follows its parts, matching the CreationDate block line for line.
            NewQuota.LastModifyDate.Value = _newQuota.LastModifyDate.Value;
            NewQuota.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            NewQuota.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            NewQuota.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewQuota.LastModifyDate.Key = _newQuota.LastModifyDate.Key;
            NewQuota.LastModifyDate.OptionListDefined = _newQuota.LastModifyDate.OptionListDefined;
            NewQuota.LastModifyDate.OptionListExclusive = _newQuota.LastModifyDate.OptionListExclusive;
            NewQuota.LastModifyDate.Mandatory = _newQuota.LastModifyDate.Mandatory;
            NewQuota.LastModifyDate.OptionListId = _newQuota.LastModifyDate.OptionListId;
            NewQuota.LastModifyDate.ResourceId = _newQuota.LastModifyDate.ResourceId;
            NewQuota.LastModifyDate.Modifiable = _newQuota.LastModifyDate.Modifiable;
            NewQuota.LastModifyDate.FieldLabel = _newQuota.LastModifyDate.FieldLabel;
            NewQuota.LastModifyDate.FieldName = _newQuota.LastModifyDate.FieldName;
            // The second and last date block ends here. Everything after it uses the decimal
            // layout until the record-level values.
            NewQuota.LastModifyDate.Tag = _newQuota.LastModifyDate.Tag;
            // The twelve monthly weight blocks are identical except for the month number. A change
            // to one must be repeated in all twelve, or clients will see different rules for
            // different months.
            NewQuota.QuotaWeightMonth1.DecimalPlaces = _newQuota.QuotaWeightMonth1.DecimalPlaces;
            // Month 1 opens the twelve weight blocks. Each is in the decimal layout, with
            // DecimalPlaces first and the range before Value.
            NewQuota.QuotaWeightMonth1.MaximumValue = _newQuota.QuotaWeightMonth1.MaximumValue;
            NewQuota.QuotaWeightMonth1.MinimumValue = _newQuota.QuotaWeightMonth1.MinimumValue;
            // Each month's default Value comes from its own data-layer property. This method does
            // not spread QuotaValue across months or check that the twelve weights add up to any
            // total.
            NewQuota.QuotaWeightMonth1.Value = _newQuota.QuotaWeightMonth1.Value;
            NewQuota.QuotaWeightMonth1.Key = _newQuota.QuotaWeightMonth1.Key;
            NewQuota.QuotaWeightMonth1.OptionListDefined = _newQuota.QuotaWeightMonth1.OptionListDefined;
            NewQuota.QuotaWeightMonth1.OptionListExclusive = _newQuota.QuotaWeightMonth1.OptionListExclusive;
            NewQuota.QuotaWeightMonth1.Mandatory = _newQuota.QuotaWeightMonth1.Mandatory;
            NewQuota.QuotaWeightMonth1.OptionListId = _newQuota.QuotaWeightMonth1.OptionListId;
            NewQuota.QuotaWeightMonth1.ResourceId = _newQuota.QuotaWeightMonth1.ResourceId;
            NewQuota.QuotaWeightMonth1.Modifiable = _newQuota.QuotaWeightMonth1.Modifiable;
            NewQuota.QuotaWeightMonth1.FieldLabel = _newQuota.QuotaWeightMonth1.FieldLabel;
            NewQuota.QuotaWeightMonth1.FieldName = _newQuota.QuotaWeightMonth1.FieldName;
            // Month 1 ends here. Months 2 to 12 follow with no comments between blocks, so the
            // month number on both sides of each line is the only thing that changes.
            NewQuota.QuotaWeightMonth1.Tag = _newQuota.QuotaWeightMonth1.Tag;
            // Same property set as month 1.
            NewQuota.QuotaWeightMonth2.DecimalPlaces = _newQuota.QuotaWeightMonth2.DecimalPlaces;
            // When editing any month, check that both sides of each line name the same month. A
            // line that reads month 3 into month 2 would still compile as long as both properties
            // exist.
            NewQuota.QuotaWeightMonth2.MaximumValue = _newQuota.QuotaWeightMonth2.MaximumValue;
            NewQuota.QuotaWeightMonth2.MinimumValue = _newQuota.QuotaWeightMonth2.MinimumValue;
            NewQuota.QuotaWeightMonth2.Value = _newQuota.QuotaWeightMonth2.Value;
            NewQuota.QuotaWeightMonth2.Key = _newQuota.QuotaWeightMonth2.Key;
            NewQuota.QuotaWeightMonth2.OptionListDefined = _newQuota.QuotaWeightMonth2.OptionListDefined;
            NewQuota.QuotaWeightMonth2.OptionListExclusive = _newQuota.QuotaWeightMonth2.OptionListExclusive;
            NewQuota.QuotaWeightMonth2.Mandatory = _newQuota.QuotaWeightMonth2.Mandatory;
            NewQuota.QuotaWeightMonth2.OptionListId = _newQuota.QuotaWeightMonth2.OptionListId;
            NewQuota.QuotaWeightMonth2.ResourceId = _newQuota.QuotaWeightMonth2.ResourceId;
            NewQuota.QuotaWeightMonth2.Modifiable = _newQuota.QuotaWeightMonth2.Modifiable;
            NewQuota.QuotaWeightMonth2.FieldLabel = _newQuota.QuotaWeightMonth2.FieldLabel;
            NewQuota.QuotaWeightMonth2.FieldName = _newQuota.QuotaWeightMonth2.FieldName;
            NewQuota.QuotaWeightMonth2.Tag = _newQuota.QuotaWeightMonth2.Tag;
            // Month 3 starts with the same fourteen lines as month 1.
            NewQuota.QuotaWeightMonth3.DecimalPlaces = _newQuota.QuotaWeightMonth3.DecimalPlaces;
            NewQuota.QuotaWeightMonth3.MaximumValue = _newQuota.QuotaWeightMonth3.MaximumValue;
            NewQuota.QuotaWeightMonth3.MinimumValue = _newQuota.QuotaWeightMonth3.MinimumValue;
            NewQuota.QuotaWeightMonth3.Value = _newQuota.QuotaWeightMonth3.Value;
            NewQuota.QuotaWeightMonth3.Key = _newQuota.QuotaWeightMonth3.Key;
            NewQuota.QuotaWeightMonth3.OptionListDefined = _newQuota.QuotaWeightMonth3.OptionListDefined;
            NewQuota.QuotaWeightMonth3.OptionListExclusive = _newQuota.QuotaWeightMonth3.OptionListExclusive;
            NewQuota.QuotaWeightMonth3.Mandatory = _newQuota.QuotaWeightMonth3.Mandatory;
            NewQuota.QuotaWeightMonth3.OptionListId = _newQuota.QuotaWeightMonth3.OptionListId;
            NewQuota.QuotaWeightMonth3.ResourceId = _newQuota.QuotaWeightMonth3.ResourceId;
            NewQuota.QuotaWeightMonth3.Modifiable = _newQuota.QuotaWeightMonth3.Modifiable;
            NewQuota.QuotaWeightMonth3.FieldLabel = _newQuota.QuotaWeightMonth3.FieldLabel;
            NewQuota.QuotaWeightMonth3.FieldName = _newQuota.QuotaWeightMonth3.FieldName;
            NewQuota.QuotaWeightMonth3.Tag = _newQuota.QuotaWeightMonth3.Tag;
            NewQuota.QuotaWeightMonth4.DecimalPlaces = _newQuota.QuotaWeightMonth4.DecimalPlaces;
            NewQuota.QuotaWeightMonth4.MaximumValue = _newQuota.QuotaWeightMonth4.MaximumValue;
            NewQuota.QuotaWeightMonth4.MinimumValue = _newQuota.QuotaWeightMonth4.MinimumValue;
            NewQuota.QuotaWeightMonth4.Value = _newQuota.QuotaWeightMonth4.Value;
            NewQuota.QuotaWeightMonth4.Key = _newQuota.QuotaWeightMonth4.Key;
            NewQuota.QuotaWeightMonth4.OptionListDefined = _newQuota.QuotaWeightMonth4.OptionListDefined;
            NewQuota.QuotaWeightMonth4.OptionListExclusive = _newQuota.QuotaWeightMonth4.OptionListExclusive;
            NewQuota.QuotaWeightMonth4.Mandatory = _newQuota.QuotaWeightMonth4.Mandatory;
            NewQuota.QuotaWeightMonth4.OptionListId = _newQuota.QuotaWeightMonth4.OptionListId;
            NewQuota.QuotaWeightMonth4.ResourceId = _newQuota.QuotaWeightMonth4.ResourceId;
            NewQuota.QuotaWeightMonth4.Modifiable = _newQuota.QuotaWeightMonth4.Modifiable;
            NewQuota.QuotaWeightMonth4.FieldLabel = _newQuota.QuotaWeightMonth4.FieldLabel;
            NewQuota.QuotaWeightMonth4.FieldName = _newQuota.QuotaWeightMonth4.FieldName;
            NewQuota.QuotaWeightMonth4.Tag = _newQuota.QuotaWeightMonth4.Tag;
            NewQuota.QuotaWeightMonth5.DecimalPlaces = _newQuota.QuotaWeightMonth5.DecimalPlaces;
            NewQuota.QuotaWeightMonth5.MaximumValue = _newQuota.QuotaWeightMonth5.MaximumValue;
            NewQuota.QuotaWeightMonth5.MinimumValue = _newQuota.QuotaWeightMonth5.MinimumValue;
            NewQuota.QuotaWeightMonth5.Value = _newQuota.QuotaWeightMonth5.Value;
            NewQuota.QuotaWeightMonth5.Key = _newQuota.QuotaWeightMonth5.Key;
            NewQuota.QuotaWeightMonth5.OptionListDefined = _newQuota.QuotaWeightMonth5.OptionListDefined;
            NewQuota.QuotaWeightMonth5.OptionListExclusive = _newQuota.QuotaWeightMonth5.OptionListExclusive;
            NewQuota.QuotaWeightMonth5.Mandatory = _newQuota.QuotaWeightMonth5.Mandatory;
            NewQuota.QuotaWeightMonth5.OptionListId = _newQuota.QuotaWeightMonth5.OptionListId;
            NewQuota.QuotaWeightMonth5.ResourceId = _newQuota.QuotaWeightMonth5.ResourceId;
            NewQuota.QuotaWeightMonth5.Modifiable = _newQuota.QuotaWeightMonth5.Modifiable;
            NewQuota.QuotaWeightMonth5.FieldLabel = _newQuota.QuotaWeightMonth5.FieldLabel;
            NewQuota.QuotaWeightMonth5.FieldName = _newQuota.QuotaWeightMonth5.FieldName;
            NewQuota.QuotaWeightMonth5.Tag = _newQuota.QuotaWeightMonth5.Tag;
            // Month 6, like every month, copies its own range. One month's MaximumValue can
            // therefore differ from another's if the data layer reports them differently.
            NewQuota.QuotaWeightMonth6.DecimalPlaces = _newQuota.QuotaWeightMonth6.DecimalPlaces;
            NewQuota.QuotaWeightMonth6.MaximumValue = _newQuota.QuotaWeightMonth6.MaximumValue;
            NewQuota.QuotaWeightMonth6.MinimumValue = _newQuota.QuotaWeightMonth6.MinimumValue;
            NewQuota.QuotaWeightMonth6.Value = _newQuota.QuotaWeightMonth6.Value;
            NewQuota.QuotaWeightMonth6.Key = _newQuota.QuotaWeightMonth6.Key;
            NewQuota.QuotaWeightMonth6.OptionListDefined = _newQuota.QuotaWeightMonth6.OptionListDefined;
            NewQuota.QuotaWeightMonth6.OptionListExclusive = _newQuota.QuotaWeightMonth6.OptionListExclusive;
            NewQuota.QuotaWeightMonth6.Mandatory = _newQuota.QuotaWeightMonth6.Mandatory;
            NewQuota.QuotaWeightMonth6.OptionListId = _newQuota.QuotaWeightMonth6.OptionListId;
            NewQuota.QuotaWeightMonth6.ResourceId = _newQuota.QuotaWeightMonth6.ResourceId;
            NewQuota.QuotaWeightMonth6.Modifiable = _newQuota.QuotaWeightMonth6.Modifiable;
            NewQuota.QuotaWeightMonth6.FieldLabel = _newQuota.QuotaWeightMonth6.FieldLabel;
            NewQuota.QuotaWeightMonth6.FieldName = _newQuota.QuotaWeightMonth6.FieldName;
            NewQuota.QuotaWeightMonth6.Tag = _newQuota.QuotaWeightMonth6.Tag;
            NewQuota.QuotaWeightMonth7.DecimalPlaces = _newQuota.QuotaWeightMonth7.DecimalPlaces;
            NewQuota.QuotaWeightMonth7.MaximumValue = _newQuota.QuotaWeightMonth7.MaximumValue;
            NewQuota.QuotaWeightMonth7.MinimumValue = _newQuota.QuotaWeightMonth7.MinimumValue;
            NewQuota.QuotaWeightMonth7.Value = _newQuota.QuotaWeightMonth7.Value;
            NewQuota.QuotaWeightMonth7.Key = _newQuota.QuotaWeightMonth7.Key;
            NewQuota.QuotaWeightMonth7.OptionListDefined = _newQuota.QuotaWeightMonth7.OptionListDefined;
            NewQuota.QuotaWeightMonth7.OptionListExclusive = _newQuota.QuotaWeightMonth7.OptionListExclusive;
            NewQuota.QuotaWeightMonth7.Mandatory = _newQuota.QuotaWeightMonth7.Mandatory;
            NewQuota.QuotaWeightMonth7.OptionListId = _newQuota.QuotaWeightMonth7.OptionListId;
            NewQuota.QuotaWeightMonth7.ResourceId = _newQuota.QuotaWeightMonth7.ResourceId;
            NewQuota.QuotaWeightMonth7.Modifiable = _newQuota.QuotaWeightMonth7.Modifiable;
            NewQuota.QuotaWeightMonth7.FieldLabel = _newQuota.QuotaWeightMonth7.FieldLabel;
            NewQuota.QuotaWeightMonth7.FieldName = _newQuota.QuotaWeightMonth7.FieldName;
            NewQuota.QuotaWeightMonth7.Tag = _newQuota.QuotaWeightMonth7.Tag;
            // Month 8 is copied with the same fourteen properties. Nothing here derives one
            // month's weight from another's.
            NewQuota.QuotaWeightMonth8.DecimalPlaces = _newQuota.QuotaWeightMonth8.DecimalPlaces;
            NewQuota.QuotaWeightMonth8.MaximumValue = _newQuota.QuotaWeightMonth8.MaximumValue;
            NewQuota.QuotaWeightMonth8.MinimumValue = _newQuota.QuotaWeightMonth8.MinimumValue;
            NewQuota.QuotaWeightMonth8.Value = _newQuota.QuotaWeightMonth8.Value;
            NewQuota.QuotaWeightMonth8.Key = _newQuota.QuotaWeightMonth8.Key;
            NewQuota.QuotaWeightMonth8.OptionListDefined = _newQuota.QuotaWeightMonth8.OptionListDefined;
            NewQuota.QuotaWeightMonth8.OptionListExclusive = _newQuota.QuotaWeightMonth8.OptionListExclusive;
            NewQuota.QuotaWeightMonth8.Mandatory = _newQuota.QuotaWeightMonth8.Mandatory;
            NewQuota.QuotaWeightMonth8.OptionListId = _newQuota.QuotaWeightMonth8.OptionListId;
            NewQuota.QuotaWeightMonth8.ResourceId = _newQuota.QuotaWeightMonth8.ResourceId;
            NewQuota.QuotaWeightMonth8.Modifiable = _newQuota.QuotaWeightMonth8.Modifiable;
            NewQuota.QuotaWeightMonth8.FieldLabel = _newQuota.QuotaWeightMonth8.FieldLabel;
            NewQuota.QuotaWeightMonth8.FieldName = _newQuota.QuotaWeightMonth8.FieldName;
            NewQuota.QuotaWeightMonth8.Tag = _newQuota.QuotaWeightMonth8.Tag;
            NewQuota.QuotaWeightMonth9.DecimalPlaces = _newQuota.QuotaWeightMonth9.DecimalPlaces;
            NewQuota.QuotaWeightMonth9.MaximumValue = _newQuota.QuotaWeightMonth9.MaximumValue;
            NewQuota.QuotaWeightMonth9.MinimumValue = _newQuota.QuotaWeightMonth9.MinimumValue;
            NewQuota.QuotaWeightMonth9.Value = _newQuota.QuotaWeightMonth9.Value;
            NewQuota.QuotaWeightMonth9.Key = _newQuota.QuotaWeightMonth9.Key;
            NewQuota.QuotaWeightMonth9.OptionListDefined = _newQuota.QuotaWeightMonth9.OptionListDefined;
            NewQuota.QuotaWeightMonth9.OptionListExclusive = _newQuota.QuotaWeightMonth9.OptionListExclusive;
            NewQuota.QuotaWeightMonth9.Mandatory = _newQuota.QuotaWeightMonth9.Mandatory;
            NewQuota.QuotaWeightMonth9.OptionListId = _newQuota.QuotaWeightMonth9.OptionListId;
            NewQuota.QuotaWeightMonth9.ResourceId = _newQuota.QuotaWeightMonth9.ResourceId;
            NewQuota.QuotaWeightMonth9.Modifiable = _newQuota.QuotaWeightMonth9.Modifiable;
            NewQuota.QuotaWeightMonth9.FieldLabel = _newQuota.QuotaWeightMonth9.FieldLabel;
            NewQuota.QuotaWeightMonth9.FieldName = _newQuota.QuotaWeightMonth9.FieldName;
            NewQuota.QuotaWeightMonth9.Tag = _newQuota.QuotaWeightMonth9.Tag;
            // Month 10 begins. The two-digit months append 10, 11 and 12 to the same property
            // name, so a text search for QuotaWeightMonth1 also matches these lines.
            NewQuota.QuotaWeightMonth10.DecimalPlaces = _newQuota.QuotaWeightMonth10.DecimalPlaces;
            NewQuota.QuotaWeightMonth10.MaximumValue = _newQuota.QuotaWeightMonth10.MaximumValue;
            NewQuota.QuotaWeightMonth10.MinimumValue = _newQuota.QuotaWeightMonth10.MinimumValue;
            NewQuota.QuotaWeightMonth10.Value = _newQuota.QuotaWeightMonth10.Value;
            NewQuota.QuotaWeightMonth10.Key = _newQuota.QuotaWeightMonth10.Key;
            NewQuota.QuotaWeightMonth10.OptionListDefined = _newQuota.QuotaWeightMonth10.OptionListDefined;
            NewQuota.QuotaWeightMonth10.OptionListExclusive = _newQuota.QuotaWeightMonth10.OptionListExclusive;
            NewQuota.QuotaWeightMonth10.Mandatory = _newQuota.QuotaWeightMonth10.Mandatory;
            NewQuota.QuotaWeightMonth10.OptionListId = _newQuota.QuotaWeightMonth10.OptionListId;
            NewQuota.QuotaWeightMonth10.ResourceId = _newQuota.QuotaWeightMonth10.ResourceId;
            NewQuota.QuotaWeightMonth10.Modifiable = _newQuota.QuotaWeightMonth10.Modifiable;
            NewQuota.QuotaWeightMonth10.FieldLabel = _newQuota.QuotaWeightMonth10.FieldLabel;
            NewQuota.QuotaWeightMonth10.FieldName = _newQuota.QuotaWeightMonth10.FieldName;
            NewQuota.QuotaWeightMonth10.Tag = _newQuota.QuotaWeightMonth10.Tag;
            NewQuota.QuotaWeightMonth11.DecimalPlaces = _newQuota.QuotaWeightMonth11.DecimalPlaces;
            NewQuota.QuotaWeightMonth11.MaximumValue = _newQuota.QuotaWeightMonth11.MaximumValue;
            NewQuota.QuotaWeightMonth11.MinimumValue = _newQuota.QuotaWeightMonth11.MinimumValue;
            NewQuota.QuotaWeightMonth11.Value = _newQuota.QuotaWeightMonth11.Value;
            NewQuota.QuotaWeightMonth11.Key = _newQuota.QuotaWeightMonth11.Key;
            NewQuota.QuotaWeightMonth11.OptionListDefined = _newQuota.QuotaWeightMonth11.OptionListDefined;
            NewQuota.QuotaWeightMonth11.OptionListExclusive = _newQuota.QuotaWeightMonth11.OptionListExclusive;
            NewQuota.QuotaWeightMonth11.Mandatory = _newQuota.QuotaWeightMonth11.Mandatory;
            NewQuota.QuotaWeightMonth11.OptionListId = _newQuota.QuotaWeightMonth11.OptionListId;
            NewQuota.QuotaWeightMonth11.ResourceId = _newQuota.QuotaWeightMonth11.ResourceId;
            NewQuota.QuotaWeightMonth11.Modifiable = _newQuota.QuotaWeightMonth11.Modifiable;
            NewQuota.QuotaWeightMonth11.FieldLabel = _newQuota.QuotaWeightMonth11.FieldLabel;
            NewQuota.QuotaWeightMonth11.FieldName = _newQuota.QuotaWeightMonth11.FieldName;
            NewQuota.QuotaWeightMonth11.Tag = _newQuota.QuotaWeightMonth11.Tag;
            // This is the last monthly block. Months 1 to 12 are all sent, with no count taken
            // from the fiscal year.
            NewQuota.QuotaWeightMonth12.DecimalPlaces = _newQuota.QuotaWeightMonth12.DecimalPlaces;
            // Month 12's range and value are taken from its own data-layer property, the same as
            // the other eleven.
            NewQuota.QuotaWeightMonth12.MaximumValue = _newQuota.QuotaWeightMonth12.MaximumValue;
            NewQuota.QuotaWeightMonth12.MinimumValue = _newQuota.QuotaWeightMonth12.MinimumValue;
            NewQuota.QuotaWeightMonth12.Value = _newQuota.QuotaWeightMonth12.Value;
            NewQuota.QuotaWeightMonth12.Key = _newQuota.QuotaWeightMonth12.Key;
            NewQuota.QuotaWeightMonth12.OptionListDefined = _newQuota.QuotaWeightMonth12.OptionListDefined;
            NewQuota.QuotaWeightMonth12.OptionListExclusive = _newQuota.QuotaWeightMonth12.OptionListExclusive;
            NewQuota.QuotaWeightMonth12.Mandatory = _newQuota.QuotaWeightMonth12.Mandatory;
            NewQuota.QuotaWeightMonth12.OptionListId = _newQuota.QuotaWeightMonth12.OptionListId;
            NewQuota.QuotaWeightMonth12.ResourceId = _newQuota.QuotaWeightMonth12.ResourceId;
            NewQuota.QuotaWeightMonth12.Modifiable = _newQuota.QuotaWeightMonth12.Modifiable;
            NewQuota.QuotaWeightMonth12.FieldLabel = _newQuota.QuotaWeightMonth12.FieldLabel;
            NewQuota.QuotaWeightMonth12.FieldName = _newQuota.QuotaWeightMonth12.FieldName;
            // This is the last per-field line. Every property copied after it belongs to the
            // record as a whole rather than to one field.
            NewQuota.QuotaWeightMonth12.Tag = _newQuota.QuotaWeightMonth12.Tag;
            // Record-level values come after the per-field rules. IsModifiable applies to the
            // whole record, separately from each field's own Modifiable flag.
            NewQuota.IsModifiable = _newQuota.IsModifiable;
            // OwnerAddressBook is copied as a single assignment rather than as a field block with
            // rules. The client therefore gets no length, option-list or mandatory data for it
            // from this method.
            NewQuota.OwnerAddressBook = _newQuota.OwnerAddressBook;
            // The key is whatever the blank data-layer record holds. This method saves nothing, so
            // no stored key is assigned here.
            NewQuota.Key = _newQuota.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result. Any other exception escapes the
            // method and reaches the caller as a SOAP fault, with errMsg unset.
            returnResult = false;
            // errMsg is created only inside this catch. A non-null errMsg in a reply therefore
            // always comes with a false result, and a true result always comes with errMsg null.
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception as they stand. Nothing extra is
            // added, so the caller sees exactly what the data layer reported.
            errMsg.Detail = ex.ErrorDetail;
            // ErrorDetail goes to Detail and ErrorMessage goes to Message. Both properties of the
            // reply are set from the exception on every false result.
            errMsg.Message = ex.ErrorMessage;
        }
        // When this is false, NewQuota may be null or half filled, so only errMsg should be used.
        return returnResult;
    }
}
