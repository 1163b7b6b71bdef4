/*
 * Serves a SOAP web method that reads quota records through the Valraria.Data layer and returns
 * them as an array of serializable Quota objects. Control runs from GetAddressBookMaster to a
 * QuotaAccess bound to the caller's login, then to ReadList with the search text and record limit.
 * A loop then copies every field of every record, with its metadata, into a new Quota. No state is
 * shared between calls, because each request builds its own access object and result array. The
 * outcome is reported twice, by the bool return and by whether errMsg is null, and only
 * MxException is turned into that failure form.
 */
using System.Web.Services;
using System.Xml.Serialization;

using System.Data.SqlClient;
using System.Xml.Schema;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Reads quota records visible to the given login and copies each one, field by field, into
    /// serializable Quota objects for the SOAP response. The value and its metadata are copied for
    /// every field: limits, option-list flags and ids, resource id, label, name and tag. It returns
    /// true with ReturnValue filled, or false with errMsg describing the MxException.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool QuotaAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Quota[] ReturnValue, out ErrorMessage errMsg) {
        // The method starts by assuming success. Only the MxException handler sets this to false.
        // Uncaught exceptions never reach the return statement.
        bool outRetval = true;
        // errMsg is an out parameter, so it must be assigned on every path. It stays null on
        // success and is set only in the MxException handler. Callers can therefore treat a
        // non-null errMsg as the failure signal, together with a false return.
        errMsg = null;
        // One try block covers every step, from getting the master object to copying the last
        // record's Key. An MxException from any of them ends the whole call, whether it comes from
        // the login, from the search or from a property read in the middle of the copy. No record
        // is skipped, and the loop never resumes after a failure.
        try {
            // The master object is fetched on each call and used only to create the access object
            // below. This method keeps no reference to it after it returns.
            Valraria.Data.AddressBookMaster qLib = GetAddressBookMaster();
            // The login string is resolved here, so an invalid login fails at this call, before
            // any records are read.
            Valraria.Data.QuotaAccess qDataAccessObj = qLib.CreateQuotaAccess(sLoginString);
            // FieldLabel is still copied for every field below. With this flag off, those labels
            // hold whatever the data objects contain under this setting. Turning it on changes
            // what clients receive in FieldLabel.
            qDataAccessObj.PopulateFieldLabels = false;
            // iMaxRecords is passed through unchecked, so any limit, or lack of one, is whatever
            // ReadList applies to it. sSearchString is likewise handed on unchanged.
            Valraria.Data.QuotaList qDataObjList = qDataAccessObj.ReadList(sSearchString,iMaxRecords);
            // ReturnValue is replaced only after ReadList returns, so if login or the search
            // throws, the caller's original array is left untouched. Once this line runs, the
            // caller already holds the new array. An MxException part way through the loop
            // therefore leaves it partly filled, with null slots after the failing index, while
            // the method returns false. An empty result gives a zero-length array, not null.
            ReturnValue = new Quota[qDataObjList.Count];
            // Count is read again on every iteration. The bound stays in step with the array only
            // while the list is not changed during the copy.
            for (int i = 0; i < qDataObjList.Count; i++) {
                // Each property assignment below writes into a nested field object (Name,
                // ParentKey, FiscalYear and so on) without creating it first. The Quota
                // constructor must therefore create all of these objects, or the first assignment
                // throws a NullReferenceException. That exception is not an MxException, so it is
                // not caught here.
                ReturnValue[i] = new Quota();
                // Key-type fields (Name, ParentKey, QuotaCurrencyKey, Owner, ReadAccess, Creator,
                // ModifiedBy) share one shape. They carry MustBeUserOrGroupKey, MustBeUserKey and
                // min/max character counts on top of the common metadata. Adding a property to
                // that shape means adding the line in all seven blocks.
                ReturnValue[i].Name.MustBeUserOrGroupKey = qDataObjList[i].Name.MustBeUserOrGroupKey;
                // MustBeUserKey and MustBeUserOrGroupKey are copied as two independent flags. The
                // client receives whatever combination the source holds, whether both true, both
                // false or one of each. Nothing here reconciles the two.
                ReturnValue[i].Name.MustBeUserKey = qDataObjList[i].Name.MustBeUserKey;
                // The character limits are not compared with each other or with Value. A stored
                // value that falls outside them is still returned as it is, because this read does
                // no validation.
                ReturnValue[i].Name.MaximumCharacters = qDataObjList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = qDataObjList[i].Name.MinimumCharacters;
                // Value is the field's content, and the lines around it only describe it. It is
                // assigned straight from the source, with no default put in its place, so an empty
                // name comes back empty.
                ReturnValue[i].Name.Value = qDataObjList[i].Name.Value;
                // This field-level Key is a different property from the record-level Key copied
                // after the last field block. Changing how one is filled leaves the other
                // untouched.
                ReturnValue[i].Name.Key = qDataObjList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = qDataObjList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = qDataObjList[i].Name.OptionListExclusive;
                // Mandatory is copied as metadata only. Nothing in this read checks that a
                // mandatory field actually has a Value. A record with an empty mandatory field is
                // therefore still returned, and the method still returns true.
                ReturnValue[i].Name.Mandatory = qDataObjList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = qDataObjList[i].Name.OptionListId;
                // ResourceId and OptionListId are passed on as opaque values. This method neither
                // resolves them nor checks that what they refer to exists, so any lookup is left
                // to the client.
                ReturnValue[i].Name.ResourceId = qDataObjList[i].Name.ResourceId;
                // Because the per-field flag is copied on its own, a field can arrive marked
                // Modifiable inside a record whose IsModifiable is false. Nothing here combines
                // the two flags.
                ReturnValue[i].Name.Modifiable = qDataObjList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = qDataObjList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = qDataObjList[i].Name.FieldName;
                // Tag closes every key-type block, which makes fifteen assignments in all. A
                // key-type block with fewer than fifteen has lost a property.
                ReturnValue[i].Name.Tag = qDataObjList[i].Name.Tag;
                // ParentKey repeats the Name block line for line, with only the property name
                // changed. When you edit any key-type block, comparing it with this one shows
                // quickly whether all fifteen properties are still present.
                ReturnValue[i].ParentKey.MustBeUserOrGroupKey = qDataObjList[i].ParentKey.MustBeUserOrGroupKey;
                ReturnValue[i].ParentKey.MustBeUserKey = qDataObjList[i].ParentKey.MustBeUserKey;
                ReturnValue[i].ParentKey.MaximumCharacters = qDataObjList[i].ParentKey.MaximumCharacters;
                ReturnValue[i].ParentKey.MinimumCharacters = qDataObjList[i].ParentKey.MinimumCharacters;
                // ParentKey.Value is copied as stored. No lookup checks that the parent exists or
                // that this login can see it.
                ReturnValue[i].ParentKey.Value = qDataObjList[i].ParentKey.Value;
                ReturnValue[i].ParentKey.Key = qDataObjList[i].ParentKey.Key;
                ReturnValue[i].ParentKey.OptionListDefined = qDataObjList[i].ParentKey.OptionListDefined;
                ReturnValue[i].ParentKey.OptionListExclusive = qDataObjList[i].ParentKey.OptionListExclusive;
                ReturnValue[i].ParentKey.Mandatory = qDataObjList[i].ParentKey.Mandatory;
                ReturnValue[i].ParentKey.OptionListId = qDataObjList[i].ParentKey.OptionListId;
                ReturnValue[i].ParentKey.ResourceId = qDataObjList[i].ParentKey.ResourceId;
                // ParentKey's own Modifiable flag comes from the source record. This method
                // reports whether the parent may be changed but does not decide it.
                ReturnValue[i].ParentKey.Modifiable = qDataObjList[i].ParentKey.Modifiable;
                ReturnValue[i].ParentKey.FieldLabel = qDataObjList[i].ParentKey.FieldLabel;
                ReturnValue[i].ParentKey.FieldName = qDataObjList[i].ParentKey.FieldName;
                ReturnValue[i].ParentKey.Tag = qDataObjList[i].ParentKey.Tag;
                // FiscalYear has MinimumValue and MaximumValue but no DecimalPlaces, unlike the
                // quota amounts. Copying DecimalPlaces here the way the other numeric blocks do
                // would not match this field's shape.
                ReturnValue[i].FiscalYear.Value = qDataObjList[i].FiscalYear.Value;
                // FiscalYear's limits are copied but not applied. Value is not clamped into the
                // range MinimumValue to MaximumValue, so an out-of-range year is returned exactly
                // as read.
                ReturnValue[i].FiscalYear.MaximumValue = qDataObjList[i].FiscalYear.MaximumValue;
                ReturnValue[i].FiscalYear.MinimumValue = qDataObjList[i].FiscalYear.MinimumValue;
                // Without DecimalPlaces this block holds thirteen assignments: Value, the two
                // limits and the ten metadata properties that every field carries.
                ReturnValue[i].FiscalYear.Key = qDataObjList[i].FiscalYear.Key;
                ReturnValue[i].FiscalYear.OptionListDefined = qDataObjList[i].FiscalYear.OptionListDefined;
                ReturnValue[i].FiscalYear.OptionListExclusive = qDataObjList[i].FiscalYear.OptionListExclusive;
                ReturnValue[i].FiscalYear.Mandatory = qDataObjList[i].FiscalYear.Mandatory;
                // FiscalYear's OptionListId is copied whatever OptionListDefined says, because the
                // two are not tied together here. A client should read OptionListDefined before
                // relying on the id.
                ReturnValue[i].FiscalYear.OptionListId = qDataObjList[i].FiscalYear.OptionListId;
                ReturnValue[i].FiscalYear.ResourceId = qDataObjList[i].FiscalYear.ResourceId;
                ReturnValue[i].FiscalYear.Modifiable = qDataObjList[i].FiscalYear.Modifiable;
                ReturnValue[i].FiscalYear.FieldLabel = qDataObjList[i].FiscalYear.FieldLabel;
                ReturnValue[i].FiscalYear.FieldName = qDataObjList[i].FiscalYear.FieldName;
                ReturnValue[i].FiscalYear.Tag = qDataObjList[i].FiscalYear.Tag;
                // Numeric amount fields (QuotaValue, CorporateQuotaValue and the twelve monthly
                // weights) share a shape: DecimalPlaces, MinimumValue, MaximumValue and Value,
                // plus the common metadata.
                ReturnValue[i].QuotaValue.DecimalPlaces = qDataObjList[i].QuotaValue.DecimalPlaces;
                // QuotaValue's DecimalPlaces and limits are copied before Value. The amount is not
                // rounded to DecimalPlaces or checked against the limits here. For example, a
                // Value with more fractional digits than DecimalPlaces allows is returned
                // unrounded.
                ReturnValue[i].QuotaValue.MaximumValue = qDataObjList[i].QuotaValue.MaximumValue;
                ReturnValue[i].QuotaValue.MinimumValue = qDataObjList[i].QuotaValue.MinimumValue;
                ReturnValue[i].QuotaValue.Value = qDataObjList[i].QuotaValue.Value;
                ReturnValue[i].QuotaValue.Key = qDataObjList[i].QuotaValue.Key;
                ReturnValue[i].QuotaValue.OptionListDefined = qDataObjList[i].QuotaValue.OptionListDefined;
                ReturnValue[i].QuotaValue.OptionListExclusive = qDataObjList[i].QuotaValue.OptionListExclusive;
                ReturnValue[i].QuotaValue.Mandatory = qDataObjList[i].QuotaValue.Mandatory;
                ReturnValue[i].QuotaValue.OptionListId = qDataObjList[i].QuotaValue.OptionListId;
                ReturnValue[i].QuotaValue.ResourceId = qDataObjList[i].QuotaValue.ResourceId;
                ReturnValue[i].QuotaValue.Modifiable = qDataObjList[i].QuotaValue.Modifiable;
                ReturnValue[i].QuotaValue.FieldLabel = qDataObjList[i].QuotaValue.FieldLabel;
                ReturnValue[i].QuotaValue.FieldName = qDataObjList[i].QuotaValue.FieldName;
                ReturnValue[i].QuotaValue.Tag = qDataObjList[i].QuotaValue.Tag;
                // CorporateQuotaValue is copied separately from QuotaValue, with its own limits
                // and decimal places. A client must not assume the two share bounds.
                ReturnValue[i].CorporateQuotaValue.DecimalPlaces = qDataObjList[i].CorporateQuotaValue.DecimalPlaces;
                // This block mirrors QuotaValue with fourteen assignments: DecimalPlaces, the two
                // limits, Value and the ten common metadata properties. No relation between the
                // two amounts is checked or computed here.
                ReturnValue[i].CorporateQuotaValue.MaximumValue = qDataObjList[i].CorporateQuotaValue.MaximumValue;
                ReturnValue[i].CorporateQuotaValue.MinimumValue = qDataObjList[i].CorporateQuotaValue.MinimumValue;
                ReturnValue[i].CorporateQuotaValue.Value = qDataObjList[i].CorporateQuotaValue.Value;
                ReturnValue[i].CorporateQuotaValue.Key = qDataObjList[i].CorporateQuotaValue.Key;
                // CorporateQuotaValue's option-list properties are read from its own source field,
                // not from QuotaValue's. The two amounts can therefore refer to different lists.
                ReturnValue[i].CorporateQuotaValue.OptionListDefined = qDataObjList[i].CorporateQuotaValue.OptionListDefined;
                ReturnValue[i].CorporateQuotaValue.OptionListExclusive = qDataObjList[i].CorporateQuotaValue.OptionListExclusive;
                ReturnValue[i].CorporateQuotaValue.Mandatory = qDataObjList[i].CorporateQuotaValue.Mandatory;
                ReturnValue[i].CorporateQuotaValue.OptionListId = qDataObjList[i].CorporateQuotaValue.OptionListId;
                ReturnValue[i].CorporateQuotaValue.ResourceId = qDataObjList[i].CorporateQuotaValue.ResourceId;
                ReturnValue[i].CorporateQuotaValue.Modifiable = qDataObjList[i].CorporateQuotaValue.Modifiable;
                ReturnValue[i].CorporateQuotaValue.FieldLabel = qDataObjList[i].CorporateQuotaValue.FieldLabel;
                ReturnValue[i].CorporateQuotaValue.FieldName = qDataObjList[i].CorporateQuotaValue.FieldName;
                ReturnValue[i].CorporateQuotaValue.Tag = qDataObjList[i].CorporateQuotaValue.Tag;
                // QuotaCurrencyKey is copied as a key-type field, with its raw Value and
                // option-list data. No currency lookup or conversion is done here.
                ReturnValue[i].QuotaCurrencyKey.MustBeUserOrGroupKey = qDataObjList[i].QuotaCurrencyKey.MustBeUserOrGroupKey;
                // QuotaCurrencyKey carries the user and group key flags like every other key-type
                // field, even though it holds a currency key. The flags are copied exactly as the
                // source sets them.
                ReturnValue[i].QuotaCurrencyKey.MustBeUserKey = qDataObjList[i].QuotaCurrencyKey.MustBeUserKey;
                ReturnValue[i].QuotaCurrencyKey.MaximumCharacters = qDataObjList[i].QuotaCurrencyKey.MaximumCharacters;
                ReturnValue[i].QuotaCurrencyKey.MinimumCharacters = qDataObjList[i].QuotaCurrencyKey.MinimumCharacters;
                ReturnValue[i].QuotaCurrencyKey.Value = qDataObjList[i].QuotaCurrencyKey.Value;
                ReturnValue[i].QuotaCurrencyKey.Key = qDataObjList[i].QuotaCurrencyKey.Key;
                ReturnValue[i].QuotaCurrencyKey.OptionListDefined = qDataObjList[i].QuotaCurrencyKey.OptionListDefined;
                ReturnValue[i].QuotaCurrencyKey.OptionListExclusive = qDataObjList[i].QuotaCurrencyKey.OptionListExclusive;
                ReturnValue[i].QuotaCurrencyKey.Mandatory = qDataObjList[i].QuotaCurrencyKey.Mandatory;
                ReturnValue[i].QuotaCurrencyKey.OptionListId = qDataObjList[i].QuotaCurrencyKey.OptionListId;
                ReturnValue[i].QuotaCurrencyKey.ResourceId = qDataObjList[i].QuotaCurrencyKey.ResourceId;
                ReturnValue[i].QuotaCurrencyKey.Modifiable = qDataObjList[i].QuotaCurrencyKey.Modifiable;
                ReturnValue[i].QuotaCurrencyKey.FieldLabel = qDataObjList[i].QuotaCurrencyKey.FieldLabel;
                ReturnValue[i].QuotaCurrencyKey.FieldName = qDataObjList[i].QuotaCurrencyKey.FieldName;
                ReturnValue[i].QuotaCurrencyKey.Tag = qDataObjList[i].QuotaCurrencyKey.Tag;
                // Owner begins the last four key-type blocks: Owner, ReadAccess, Creator and
                // ModifiedBy. Each is fifteen assignments long, and CreationDate sits between
                // Creator and ModifiedBy.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = qDataObjList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = qDataObjList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = qDataObjList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = qDataObjList[i].Owner.MinimumCharacters;
                // Owner.Value is the record's stored owner key, and it is never compared with
                // sLoginString. Records reach this loop only as ReadList returned them, so
                // ReadList decides which records a login sees.
                ReturnValue[i].Owner.Value = qDataObjList[i].Owner.Value;
                ReturnValue[i].Owner.Key = qDataObjList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = qDataObjList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = qDataObjList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = qDataObjList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = qDataObjList[i].Owner.OptionListId;
                // Owner's ResourceId and option-list data come from the record's own Owner field.
                // No value in this block is derived from the caller's login.
                ReturnValue[i].Owner.ResourceId = qDataObjList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = qDataObjList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = qDataObjList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = qDataObjList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = qDataObjList[i].Owner.Tag;
                // ReadAccess is returned as a key-type field with its MustBeUser flags, just like
                // Owner and Creator. Clients get the raw key and its constraints, not a resolved
                // access list.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = qDataObjList[i].ReadAccess.MustBeUserOrGroupKey;
                // ReadAccess is not used to filter the list in this method. The list was already
                // fixed when ReadList returned, and this block only passes the field on.
                ReturnValue[i].ReadAccess.MustBeUserKey = qDataObjList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = qDataObjList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = qDataObjList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = qDataObjList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = qDataObjList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = qDataObjList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = qDataObjList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = qDataObjList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = qDataObjList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = qDataObjList[i].ReadAccess.ResourceId;
                // ReadAccess.Modifiable is reported to the client as stored. Copying it grants or
                // removes nothing.
                ReturnValue[i].ReadAccess.Modifiable = qDataObjList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = qDataObjList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = qDataObjList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = qDataObjList[i].ReadAccess.Tag;
                // Creator, like CreationDate below, is copied from the stored record. Reading the
                // list neither sets nor refreshes either of them.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = qDataObjList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = qDataObjList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = qDataObjList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = qDataObjList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = qDataObjList[i].Creator.Value;
                ReturnValue[i].Creator.Key = qDataObjList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = qDataObjList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = qDataObjList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = qDataObjList[i].Creator.Mandatory;
                // Creator's Mandatory and Modifiable flags arrive as the data layer set them. This
                // method does not force creator fields to read-only.
                ReturnValue[i].Creator.OptionListId = qDataObjList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = qDataObjList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = qDataObjList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = qDataObjList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = qDataObjList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = qDataObjList[i].Creator.Tag;
                // Date fields add NullPossible and split DateValue/TimeValue alongside Value. All
                // four are copied so a client can tell an empty date from a real one when
                // NullPossible is true.
                ReturnValue[i].CreationDate.NullPossible = qDataObjList[i].CreationDate.NullPossible;
                // TimeValue, DateValue and Value are each copied on their own from the source.
                // Nothing here rebuilds Value from the two parts or checks that the three agree.
                ReturnValue[i].CreationDate.TimeValue = qDataObjList[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = qDataObjList[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = qDataObjList[i].CreationDate.Value;
                // The three pattern values come from static members of Valraria.Data.MxDateTime,
                // not from the record, so every returned CreationDate carries the same patterns no
                // matter which quota it belongs to. A client can use them to parse or format
                // Value, DateValue and TimeValue without a second call.
                ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // After the date-specific properties, the block ends with the ten metadata
                // properties every field carries. That gives CreationDate seventeen assignments:
                // four values, three patterns and ten metadata lines.
                ReturnValue[i].CreationDate.Key = qDataObjList[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = qDataObjList[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = qDataObjList[i].CreationDate.OptionListExclusive;
                // Mandatory and NullPossible are separate flags, and both reach the client.
                // Neither is checked against the actual Value here.
                ReturnValue[i].CreationDate.Mandatory = qDataObjList[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = qDataObjList[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = qDataObjList[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = qDataObjList[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = qDataObjList[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = qDataObjList[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = qDataObjList[i].CreationDate.Tag;
                // ModifiedBy and LastModifyDate are copied as stored. No new modification is
                // recorded by this read.
                ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = qDataObjList[i].ModifiedBy.MustBeUserOrGroupKey;
                // ModifiedBy sits after CreationDate, apart from the other key-type blocks. An
                // edit applied to those blocks by position can miss it.
                ReturnValue[i].ModifiedBy.MustBeUserKey = qDataObjList[i].ModifiedBy.MustBeUserKey;
                ReturnValue[i].ModifiedBy.MaximumCharacters = qDataObjList[i].ModifiedBy.MaximumCharacters;
                ReturnValue[i].ModifiedBy.MinimumCharacters = qDataObjList[i].ModifiedBy.MinimumCharacters;
                ReturnValue[i].ModifiedBy.Value = qDataObjList[i].ModifiedBy.Value;
                ReturnValue[i].ModifiedBy.Key = qDataObjList[i].ModifiedBy.Key;
                ReturnValue[i].ModifiedBy.OptionListDefined = qDataObjList[i].ModifiedBy.OptionListDefined;
                ReturnValue[i].ModifiedBy.OptionListExclusive = qDataObjList[i].ModifiedBy.OptionListExclusive;
                ReturnValue[i].ModifiedBy.Mandatory = qDataObjList[i].ModifiedBy.Mandatory;
                ReturnValue[i].ModifiedBy.OptionListId = qDataObjList[i].ModifiedBy.OptionListId;
                ReturnValue[i].ModifiedBy.ResourceId = qDataObjList[i].ModifiedBy.ResourceId;
                ReturnValue[i].ModifiedBy.Modifiable = qDataObjList[i].ModifiedBy.Modifiable;
                ReturnValue[i].ModifiedBy.FieldLabel = qDataObjList[i].ModifiedBy.FieldLabel;
                ReturnValue[i].ModifiedBy.FieldName = qDataObjList[i].ModifiedBy.FieldName;
                ReturnValue[i].ModifiedBy.Tag = qDataObjList[i].ModifiedBy.Tag;
                // LastModifyDate has the same seventeen-assignment date shape as CreationDate. Its
                // NullPossible is read from its own source field and can differ from
                // CreationDate's.
                ReturnValue[i].LastModifyDate.NullPossible = qDataObjList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = qDataObjList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = qDataObjList[i].LastModifyDate.DateValue;
                // The three value parts are copied as stored, with no fallback to CreationDate. A
                // record that was never modified returns whatever the data layer holds in them.
                ReturnValue[i].LastModifyDate.Value = qDataObjList[i].LastModifyDate.Value;
                // As with CreationDate, these patterns are read from the static MxDateTime members
                // rather than from the record, so they are identical on every quota and on both
                // date fields.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = qDataObjList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = qDataObjList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = qDataObjList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = qDataObjList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = qDataObjList[i].LastModifyDate.OptionListId;
                // ResourceId and Modifiable here come from LastModifyDate's own source field. They
                // can differ from CreationDate's, even though both date blocks carry the same
                // static patterns.
                ReturnValue[i].LastModifyDate.ResourceId = qDataObjList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = qDataObjList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = qDataObjList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = qDataObjList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = qDataObjList[i].LastModifyDate.Tag;
                // The twelve monthly weight blocks are identical except for their index, 1 through
                // 12. A change to one block's property list has to be repeated in all twelve, or
                // the months will carry different metadata.
                ReturnValue[i].QuotaWeightMonth1.DecimalPlaces = qDataObjList[i].QuotaWeightMonth1.DecimalPlaces;
                // Each monthly block has fourteen assignments: DecimalPlaces, MaximumValue,
                // MinimumValue, Value and the ten common metadata properties. The twelve blocks
                // therefore make 168 of the assignments done for every record.
                ReturnValue[i].QuotaWeightMonth1.MaximumValue = qDataObjList[i].QuotaWeightMonth1.MaximumValue;
                ReturnValue[i].QuotaWeightMonth1.MinimumValue = qDataObjList[i].QuotaWeightMonth1.MinimumValue;
                // The weights are copied one by one and are never summed or normalised. If the
                // twelve values do not add up to any particular total, they are returned that way,
                // and the method still returns true.
                ReturnValue[i].QuotaWeightMonth1.Value = qDataObjList[i].QuotaWeightMonth1.Value;
                ReturnValue[i].QuotaWeightMonth1.Key = qDataObjList[i].QuotaWeightMonth1.Key;
                ReturnValue[i].QuotaWeightMonth1.OptionListDefined = qDataObjList[i].QuotaWeightMonth1.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth1.OptionListExclusive = qDataObjList[i].QuotaWeightMonth1.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth1.Mandatory = qDataObjList[i].QuotaWeightMonth1.Mandatory;
                ReturnValue[i].QuotaWeightMonth1.OptionListId = qDataObjList[i].QuotaWeightMonth1.OptionListId;
                ReturnValue[i].QuotaWeightMonth1.ResourceId = qDataObjList[i].QuotaWeightMonth1.ResourceId;
                ReturnValue[i].QuotaWeightMonth1.Modifiable = qDataObjList[i].QuotaWeightMonth1.Modifiable;
                ReturnValue[i].QuotaWeightMonth1.FieldLabel = qDataObjList[i].QuotaWeightMonth1.FieldLabel;
                ReturnValue[i].QuotaWeightMonth1.FieldName = qDataObjList[i].QuotaWeightMonth1.FieldName;
                ReturnValue[i].QuotaWeightMonth1.Tag = qDataObjList[i].QuotaWeightMonth1.Tag;
                // Month 2's block starts fourteen lines after month 1's, and each later month
                // keeps the same offset. That makes a dropped or extra line in any month easy to
                // spot by the block's length.
                ReturnValue[i].QuotaWeightMonth2.DecimalPlaces = qDataObjList[i].QuotaWeightMonth2.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth2.MaximumValue = qDataObjList[i].QuotaWeightMonth2.MaximumValue;
                ReturnValue[i].QuotaWeightMonth2.MinimumValue = qDataObjList[i].QuotaWeightMonth2.MinimumValue;
                ReturnValue[i].QuotaWeightMonth2.Value = qDataObjList[i].QuotaWeightMonth2.Value;
                ReturnValue[i].QuotaWeightMonth2.Key = qDataObjList[i].QuotaWeightMonth2.Key;
                ReturnValue[i].QuotaWeightMonth2.OptionListDefined = qDataObjList[i].QuotaWeightMonth2.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth2.OptionListExclusive = qDataObjList[i].QuotaWeightMonth2.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth2.Mandatory = qDataObjList[i].QuotaWeightMonth2.Mandatory;
                ReturnValue[i].QuotaWeightMonth2.OptionListId = qDataObjList[i].QuotaWeightMonth2.OptionListId;
                ReturnValue[i].QuotaWeightMonth2.ResourceId = qDataObjList[i].QuotaWeightMonth2.ResourceId;
                ReturnValue[i].QuotaWeightMonth2.Modifiable = qDataObjList[i].QuotaWeightMonth2.Modifiable;
                ReturnValue[i].QuotaWeightMonth2.FieldLabel = qDataObjList[i].QuotaWeightMonth2.FieldLabel;
                ReturnValue[i].QuotaWeightMonth2.FieldName = qDataObjList[i].QuotaWeightMonth2.FieldName;
                ReturnValue[i].QuotaWeightMonth2.Tag = qDataObjList[i].QuotaWeightMonth2.Tag;
                // The month number is part of the property name and is not derived from the loop
                // index i. Only these property names decide which source month lands in which
                // target month.
                ReturnValue[i].QuotaWeightMonth3.DecimalPlaces = qDataObjList[i].QuotaWeightMonth3.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth3.MaximumValue = qDataObjList[i].QuotaWeightMonth3.MaximumValue;
                ReturnValue[i].QuotaWeightMonth3.MinimumValue = qDataObjList[i].QuotaWeightMonth3.MinimumValue;
                ReturnValue[i].QuotaWeightMonth3.Value = qDataObjList[i].QuotaWeightMonth3.Value;
                ReturnValue[i].QuotaWeightMonth3.Key = qDataObjList[i].QuotaWeightMonth3.Key;
                ReturnValue[i].QuotaWeightMonth3.OptionListDefined = qDataObjList[i].QuotaWeightMonth3.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth3.OptionListExclusive = qDataObjList[i].QuotaWeightMonth3.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth3.Mandatory = qDataObjList[i].QuotaWeightMonth3.Mandatory;
                ReturnValue[i].QuotaWeightMonth3.OptionListId = qDataObjList[i].QuotaWeightMonth3.OptionListId;
                ReturnValue[i].QuotaWeightMonth3.ResourceId = qDataObjList[i].QuotaWeightMonth3.ResourceId;
                ReturnValue[i].QuotaWeightMonth3.Modifiable = qDataObjList[i].QuotaWeightMonth3.Modifiable;
                ReturnValue[i].QuotaWeightMonth3.FieldLabel = qDataObjList[i].QuotaWeightMonth3.FieldLabel;
                ReturnValue[i].QuotaWeightMonth3.FieldName = qDataObjList[i].QuotaWeightMonth3.FieldName;
                ReturnValue[i].QuotaWeightMonth3.Tag = qDataObjList[i].QuotaWeightMonth3.Tag;
                // Each month's DecimalPlaces and limits come from that month's own source field.
                // Two months of the same record can therefore carry different precision or bounds.
                ReturnValue[i].QuotaWeightMonth4.DecimalPlaces = qDataObjList[i].QuotaWeightMonth4.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth4.MaximumValue = qDataObjList[i].QuotaWeightMonth4.MaximumValue;
                ReturnValue[i].QuotaWeightMonth4.MinimumValue = qDataObjList[i].QuotaWeightMonth4.MinimumValue;
                ReturnValue[i].QuotaWeightMonth4.Value = qDataObjList[i].QuotaWeightMonth4.Value;
                ReturnValue[i].QuotaWeightMonth4.Key = qDataObjList[i].QuotaWeightMonth4.Key;
                ReturnValue[i].QuotaWeightMonth4.OptionListDefined = qDataObjList[i].QuotaWeightMonth4.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth4.OptionListExclusive = qDataObjList[i].QuotaWeightMonth4.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth4.Mandatory = qDataObjList[i].QuotaWeightMonth4.Mandatory;
                ReturnValue[i].QuotaWeightMonth4.OptionListId = qDataObjList[i].QuotaWeightMonth4.OptionListId;
                ReturnValue[i].QuotaWeightMonth4.ResourceId = qDataObjList[i].QuotaWeightMonth4.ResourceId;
                ReturnValue[i].QuotaWeightMonth4.Modifiable = qDataObjList[i].QuotaWeightMonth4.Modifiable;
                ReturnValue[i].QuotaWeightMonth4.FieldLabel = qDataObjList[i].QuotaWeightMonth4.FieldLabel;
                ReturnValue[i].QuotaWeightMonth4.FieldName = qDataObjList[i].QuotaWeightMonth4.FieldName;
                ReturnValue[i].QuotaWeightMonth4.Tag = qDataObjList[i].QuotaWeightMonth4.Tag;
                // Every month is copied in full, even when its Value is empty or zero. No month is
                // skipped, so every returned Quota carries all twelve weight blocks.
                ReturnValue[i].QuotaWeightMonth5.DecimalPlaces = qDataObjList[i].QuotaWeightMonth5.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth5.MaximumValue = qDataObjList[i].QuotaWeightMonth5.MaximumValue;
                ReturnValue[i].QuotaWeightMonth5.MinimumValue = qDataObjList[i].QuotaWeightMonth5.MinimumValue;
                ReturnValue[i].QuotaWeightMonth5.Value = qDataObjList[i].QuotaWeightMonth5.Value;
                ReturnValue[i].QuotaWeightMonth5.Key = qDataObjList[i].QuotaWeightMonth5.Key;
                ReturnValue[i].QuotaWeightMonth5.OptionListDefined = qDataObjList[i].QuotaWeightMonth5.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth5.OptionListExclusive = qDataObjList[i].QuotaWeightMonth5.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth5.Mandatory = qDataObjList[i].QuotaWeightMonth5.Mandatory;
                ReturnValue[i].QuotaWeightMonth5.OptionListId = qDataObjList[i].QuotaWeightMonth5.OptionListId;
                ReturnValue[i].QuotaWeightMonth5.ResourceId = qDataObjList[i].QuotaWeightMonth5.ResourceId;
                ReturnValue[i].QuotaWeightMonth5.Modifiable = qDataObjList[i].QuotaWeightMonth5.Modifiable;
                ReturnValue[i].QuotaWeightMonth5.FieldLabel = qDataObjList[i].QuotaWeightMonth5.FieldLabel;
                ReturnValue[i].QuotaWeightMonth5.FieldName = qDataObjList[i].QuotaWeightMonth5.FieldName;
                ReturnValue[i].QuotaWeightMonth5.Tag = qDataObjList[i].QuotaWeightMonth5.Tag;
                // Counting assignments for one record up to this block gives 250. That is 105 for
                // the seven key-type fields, 13 for FiscalYear, 28 for the two amounts, 34 for the
                // two dates and 70 for months 1 to 5.
                ReturnValue[i].QuotaWeightMonth6.DecimalPlaces = qDataObjList[i].QuotaWeightMonth6.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth6.MaximumValue = qDataObjList[i].QuotaWeightMonth6.MaximumValue;
                ReturnValue[i].QuotaWeightMonth6.MinimumValue = qDataObjList[i].QuotaWeightMonth6.MinimumValue;
                ReturnValue[i].QuotaWeightMonth6.Value = qDataObjList[i].QuotaWeightMonth6.Value;
                ReturnValue[i].QuotaWeightMonth6.Key = qDataObjList[i].QuotaWeightMonth6.Key;
                ReturnValue[i].QuotaWeightMonth6.OptionListDefined = qDataObjList[i].QuotaWeightMonth6.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth6.OptionListExclusive = qDataObjList[i].QuotaWeightMonth6.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth6.Mandatory = qDataObjList[i].QuotaWeightMonth6.Mandatory;
                ReturnValue[i].QuotaWeightMonth6.OptionListId = qDataObjList[i].QuotaWeightMonth6.OptionListId;
                ReturnValue[i].QuotaWeightMonth6.ResourceId = qDataObjList[i].QuotaWeightMonth6.ResourceId;
                ReturnValue[i].QuotaWeightMonth6.Modifiable = qDataObjList[i].QuotaWeightMonth6.Modifiable;
                ReturnValue[i].QuotaWeightMonth6.FieldLabel = qDataObjList[i].QuotaWeightMonth6.FieldLabel;
                ReturnValue[i].QuotaWeightMonth6.FieldName = qDataObjList[i].QuotaWeightMonth6.FieldName;
                ReturnValue[i].QuotaWeightMonth6.Tag = qDataObjList[i].QuotaWeightMonth6.Tag;
                ReturnValue[i].QuotaWeightMonth7.DecimalPlaces = qDataObjList[i].QuotaWeightMonth7.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth7.MaximumValue = qDataObjList[i].QuotaWeightMonth7.MaximumValue;
                ReturnValue[i].QuotaWeightMonth7.MinimumValue = qDataObjList[i].QuotaWeightMonth7.MinimumValue;
                ReturnValue[i].QuotaWeightMonth7.Value = qDataObjList[i].QuotaWeightMonth7.Value;
                ReturnValue[i].QuotaWeightMonth7.Key = qDataObjList[i].QuotaWeightMonth7.Key;
                ReturnValue[i].QuotaWeightMonth7.OptionListDefined = qDataObjList[i].QuotaWeightMonth7.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth7.OptionListExclusive = qDataObjList[i].QuotaWeightMonth7.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth7.Mandatory = qDataObjList[i].QuotaWeightMonth7.Mandatory;
                ReturnValue[i].QuotaWeightMonth7.OptionListId = qDataObjList[i].QuotaWeightMonth7.OptionListId;
                ReturnValue[i].QuotaWeightMonth7.ResourceId = qDataObjList[i].QuotaWeightMonth7.ResourceId;
                ReturnValue[i].QuotaWeightMonth7.Modifiable = qDataObjList[i].QuotaWeightMonth7.Modifiable;
                ReturnValue[i].QuotaWeightMonth7.FieldLabel = qDataObjList[i].QuotaWeightMonth7.FieldLabel;
                ReturnValue[i].QuotaWeightMonth7.FieldName = qDataObjList[i].QuotaWeightMonth7.FieldName;
                ReturnValue[i].QuotaWeightMonth7.Tag = qDataObjList[i].QuotaWeightMonth7.Tag;
                ReturnValue[i].QuotaWeightMonth8.DecimalPlaces = qDataObjList[i].QuotaWeightMonth8.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth8.MaximumValue = qDataObjList[i].QuotaWeightMonth8.MaximumValue;
                ReturnValue[i].QuotaWeightMonth8.MinimumValue = qDataObjList[i].QuotaWeightMonth8.MinimumValue;
                ReturnValue[i].QuotaWeightMonth8.Value = qDataObjList[i].QuotaWeightMonth8.Value;
                ReturnValue[i].QuotaWeightMonth8.Key = qDataObjList[i].QuotaWeightMonth8.Key;
                ReturnValue[i].QuotaWeightMonth8.OptionListDefined = qDataObjList[i].QuotaWeightMonth8.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth8.OptionListExclusive = qDataObjList[i].QuotaWeightMonth8.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth8.Mandatory = qDataObjList[i].QuotaWeightMonth8.Mandatory;
                ReturnValue[i].QuotaWeightMonth8.OptionListId = qDataObjList[i].QuotaWeightMonth8.OptionListId;
                ReturnValue[i].QuotaWeightMonth8.ResourceId = qDataObjList[i].QuotaWeightMonth8.ResourceId;
                ReturnValue[i].QuotaWeightMonth8.Modifiable = qDataObjList[i].QuotaWeightMonth8.Modifiable;
                ReturnValue[i].QuotaWeightMonth8.FieldLabel = qDataObjList[i].QuotaWeightMonth8.FieldLabel;
                ReturnValue[i].QuotaWeightMonth8.FieldName = qDataObjList[i].QuotaWeightMonth8.FieldName;
                ReturnValue[i].QuotaWeightMonth8.Tag = qDataObjList[i].QuotaWeightMonth8.Tag;
                ReturnValue[i].QuotaWeightMonth9.DecimalPlaces = qDataObjList[i].QuotaWeightMonth9.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth9.MaximumValue = qDataObjList[i].QuotaWeightMonth9.MaximumValue;
                ReturnValue[i].QuotaWeightMonth9.MinimumValue = qDataObjList[i].QuotaWeightMonth9.MinimumValue;
                ReturnValue[i].QuotaWeightMonth9.Value = qDataObjList[i].QuotaWeightMonth9.Value;
                ReturnValue[i].QuotaWeightMonth9.Key = qDataObjList[i].QuotaWeightMonth9.Key;
                ReturnValue[i].QuotaWeightMonth9.OptionListDefined = qDataObjList[i].QuotaWeightMonth9.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth9.OptionListExclusive = qDataObjList[i].QuotaWeightMonth9.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth9.Mandatory = qDataObjList[i].QuotaWeightMonth9.Mandatory;
                ReturnValue[i].QuotaWeightMonth9.OptionListId = qDataObjList[i].QuotaWeightMonth9.OptionListId;
                ReturnValue[i].QuotaWeightMonth9.ResourceId = qDataObjList[i].QuotaWeightMonth9.ResourceId;
                ReturnValue[i].QuotaWeightMonth9.Modifiable = qDataObjList[i].QuotaWeightMonth9.Modifiable;
                ReturnValue[i].QuotaWeightMonth9.FieldLabel = qDataObjList[i].QuotaWeightMonth9.FieldLabel;
                ReturnValue[i].QuotaWeightMonth9.FieldName = qDataObjList[i].QuotaWeightMonth9.FieldName;
                ReturnValue[i].QuotaWeightMonth9.Tag = qDataObjList[i].QuotaWeightMonth9.Tag;
                // Months 10, 11 and 12 have two-digit suffixes, so a text search for
                // QuotaWeightMonth1 also matches these three. After a search-and-replace edit,
                // check each change against its month number.
                ReturnValue[i].QuotaWeightMonth10.DecimalPlaces = qDataObjList[i].QuotaWeightMonth10.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth10.MaximumValue = qDataObjList[i].QuotaWeightMonth10.MaximumValue;
                ReturnValue[i].QuotaWeightMonth10.MinimumValue = qDataObjList[i].QuotaWeightMonth10.MinimumValue;
                ReturnValue[i].QuotaWeightMonth10.Value = qDataObjList[i].QuotaWeightMonth10.Value;
                ReturnValue[i].QuotaWeightMonth10.Key = qDataObjList[i].QuotaWeightMonth10.Key;
                ReturnValue[i].QuotaWeightMonth10.OptionListDefined = qDataObjList[i].QuotaWeightMonth10.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth10.OptionListExclusive = qDataObjList[i].QuotaWeightMonth10.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth10.Mandatory = qDataObjList[i].QuotaWeightMonth10.Mandatory;
                ReturnValue[i].QuotaWeightMonth10.OptionListId = qDataObjList[i].QuotaWeightMonth10.OptionListId;
                ReturnValue[i].QuotaWeightMonth10.ResourceId = qDataObjList[i].QuotaWeightMonth10.ResourceId;
                ReturnValue[i].QuotaWeightMonth10.Modifiable = qDataObjList[i].QuotaWeightMonth10.Modifiable;
                ReturnValue[i].QuotaWeightMonth10.FieldLabel = qDataObjList[i].QuotaWeightMonth10.FieldLabel;
                ReturnValue[i].QuotaWeightMonth10.FieldName = qDataObjList[i].QuotaWeightMonth10.FieldName;
                ReturnValue[i].QuotaWeightMonth10.Tag = qDataObjList[i].QuotaWeightMonth10.Tag;
                ReturnValue[i].QuotaWeightMonth11.DecimalPlaces = qDataObjList[i].QuotaWeightMonth11.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth11.MaximumValue = qDataObjList[i].QuotaWeightMonth11.MaximumValue;
                ReturnValue[i].QuotaWeightMonth11.MinimumValue = qDataObjList[i].QuotaWeightMonth11.MinimumValue;
                ReturnValue[i].QuotaWeightMonth11.Value = qDataObjList[i].QuotaWeightMonth11.Value;
                ReturnValue[i].QuotaWeightMonth11.Key = qDataObjList[i].QuotaWeightMonth11.Key;
                ReturnValue[i].QuotaWeightMonth11.OptionListDefined = qDataObjList[i].QuotaWeightMonth11.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth11.OptionListExclusive = qDataObjList[i].QuotaWeightMonth11.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth11.Mandatory = qDataObjList[i].QuotaWeightMonth11.Mandatory;
                ReturnValue[i].QuotaWeightMonth11.OptionListId = qDataObjList[i].QuotaWeightMonth11.OptionListId;
                ReturnValue[i].QuotaWeightMonth11.ResourceId = qDataObjList[i].QuotaWeightMonth11.ResourceId;
                ReturnValue[i].QuotaWeightMonth11.Modifiable = qDataObjList[i].QuotaWeightMonth11.Modifiable;
                ReturnValue[i].QuotaWeightMonth11.FieldLabel = qDataObjList[i].QuotaWeightMonth11.FieldLabel;
                ReturnValue[i].QuotaWeightMonth11.FieldName = qDataObjList[i].QuotaWeightMonth11.FieldName;
                ReturnValue[i].QuotaWeightMonth11.Tag = qDataObjList[i].QuotaWeightMonth11.Tag;
                // Month 12 is the last field block, and it brings each Quota to 348 field
                // assignments. The three record-level values below make 351 per record, so a list
                // of 3 records takes 1053 property assignments.
                ReturnValue[i].QuotaWeightMonth12.DecimalPlaces = qDataObjList[i].QuotaWeightMonth12.DecimalPlaces;
                ReturnValue[i].QuotaWeightMonth12.MaximumValue = qDataObjList[i].QuotaWeightMonth12.MaximumValue;
                ReturnValue[i].QuotaWeightMonth12.MinimumValue = qDataObjList[i].QuotaWeightMonth12.MinimumValue;
                ReturnValue[i].QuotaWeightMonth12.Value = qDataObjList[i].QuotaWeightMonth12.Value;
                ReturnValue[i].QuotaWeightMonth12.Key = qDataObjList[i].QuotaWeightMonth12.Key;
                ReturnValue[i].QuotaWeightMonth12.OptionListDefined = qDataObjList[i].QuotaWeightMonth12.OptionListDefined;
                ReturnValue[i].QuotaWeightMonth12.OptionListExclusive = qDataObjList[i].QuotaWeightMonth12.OptionListExclusive;
                ReturnValue[i].QuotaWeightMonth12.Mandatory = qDataObjList[i].QuotaWeightMonth12.Mandatory;
                ReturnValue[i].QuotaWeightMonth12.OptionListId = qDataObjList[i].QuotaWeightMonth12.OptionListId;
                ReturnValue[i].QuotaWeightMonth12.ResourceId = qDataObjList[i].QuotaWeightMonth12.ResourceId;
                ReturnValue[i].QuotaWeightMonth12.Modifiable = qDataObjList[i].QuotaWeightMonth12.Modifiable;
                ReturnValue[i].QuotaWeightMonth12.FieldLabel = qDataObjList[i].QuotaWeightMonth12.FieldLabel;
                ReturnValue[i].QuotaWeightMonth12.FieldName = qDataObjList[i].QuotaWeightMonth12.FieldName;
                // Tag is the final property of every field block. A block that ends on any other
                // property has lost properties at its end.
                ReturnValue[i].QuotaWeightMonth12.Tag = qDataObjList[i].QuotaWeightMonth12.Tag;
                // The record-level values follow the field blocks. IsModifiable is the whole
                // record's flag, separate from each field's own Modifiable.
                ReturnValue[i].IsModifiable = qDataObjList[i].IsModifiable;
                // OwnerAddressBook and Key are copied so a client can address this exact record in
                // later calls. Leaving either out would make the returned quota unusable for
                // follow-up reads or updates.
                ReturnValue[i].OwnerAddressBook = qDataObjList[i].OwnerAddressBook;
                // Key is the last assignment of the iteration, so once it runs ReturnValue[i] is
                // complete and the loop moves on to i + 1. A record with an empty Key is still
                // returned, because nothing here checks it.
                ReturnValue[i].Key = qDataObjList[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex) {
            // outRetval becomes false here and nowhere else. Whenever the method returns, a true
            // result always comes with a null errMsg, and a false result with a set errMsg.
            outRetval = false;
            // A fresh ErrorMessage is created only here, so callers never receive a stale or
            // shared instance.
            errMsg = new ErrorMessage();
            // Detail and Message are both taken from the exception, so the client gets the
            // library's own text unchanged.
            errMsg.Detail = ex.ErrorDetail;
            // Both texts come from the same exception instance, so the pair always describes one
            // failure and never mixes two.
            errMsg.Message = ex.ErrorMessage;
        }
        // The method has this single return point. On success ReturnValue holds one Quota per
        // record read: for example, three records give an array of length three, and errMsg is
        // null.
        return outRetval;
    }
}
