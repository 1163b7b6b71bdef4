/*
 * Saves one quota record for a web service caller and sends the saved state back through the same
 * object. The method builds a fresh data-layer Quota from the caller's Quota, passing over any
 * field the new object does not mark as modifiable. It hands that object to a QuotaAccess created
 * from the caller's login string and calls Update. It then copies every field's value and
 * metadata, along with the record key, from the data-layer object back into the ref parameter. A
 * data-layer MxException is turned into a false return value plus an ErrorMessage, and any other
 * exception leaves the method.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
	/// <summary>
	/// Exposed as a SOAP operation. Because pQuota is passed by ref and errMsg is out, both travel
	/// back to the client in the response along with the bool result. The result is true when
	/// Update and the copy-back finish without an MxException. It is false when an MxException is
	/// caught, and in that case errMsg holds its detail and message.
	/// </summary>
	[WebMethod]
	public bool QuotaAccessUpdate(string sLoginString, ref Quota pQuota, out ErrorMessage errMsg)
	{
		// The defaults describe success: errMsg stays null unless the catch block replaces it, so
		// a client can test either the return value or errMsg for null. The out parameter must be
		// assigned on every path, and this line does it before anything can throw.
		bool status = true; errMsg = null;
		// Only Valraria.Data.MxException is caught below. Any other exception escapes the method
		// with no ErrorMessage built, including the NullReferenceException raised when pQuota or
		// one of its field objects is null.
		try
		{
			// A new access object is created from the caller's login string on each call. This
			// method keeps nothing between calls, so each request is tied to the login it carries.
			Valraria.Data.AddressBookMaster pAddressBookMaster = GetAddressBookMaster();
			Valraria.Data.QuotaAccess pMxQuotaAccess = pAddressBookMaster.CreateQuotaAccess(sLoginString);
			// Field label population is turned off before Update runs. The FieldLabel values
			// copied back later are whatever the data layer leaves under this setting.
			pMxQuotaAccess.PopulateFieldLabels = false;
			// The record passed to Update is built from scratch rather than loaded. Any field the
			// caller leaves null, and any field this new object reports as not modifiable, keeps
			// the value the constructor gives it.
			Valraria.Data.Quota pMxQuota = new Valraria.Data.Quota();	

			// Pending
			if(pQuota.Key != null && pQuota.Key.Length > 0)
			{
				// A key is applied only when it is non-null and has at least one character. For
				// example, a key of "" has Length 0, so ResetKey is skipped and the new object
				// keeps the key it was constructed with.
				pMxQuota.ResetKey(pQuota.Key);
			}

			// Every field guard tests Modifiable on the freshly built server-side object, never on
			// the caller's copy. A client cannot force a write into a field by setting Modifiable
			// on its own object.
			if(pMxQuota.Name.Modifiable)
			{
				// For text-like fields the value is copied only when the caller sent a non-null
				// one, so null means "leave the constructor default". For example, Value null with
				// Tag "a" keeps the default value and still sets Tag to "a".
				if(pQuota.Name.Value != null)
				{
					pMxQuota.Name.Value = pQuota.Name.Value;
				}
				// Tag is copied whenever the field is modifiable, even when it is null. Unlike
				// Value, a null Tag from the caller replaces whatever Tag the new object started
				// with.
				pMxQuota.Name.Tag = pQuota.Name.Tag;
			}
			// ParentKey follows the same rule as Name: the value is copied only when it is
			// non-null, and the Tag is copied whenever the field is modifiable.
			if(pMxQuota.ParentKey.Modifiable)
			{
				if(pQuota.ParentKey.Value != null)
				{
					pMxQuota.ParentKey.Value = pQuota.ParentKey.Value;
				}
				pMxQuota.ParentKey.Tag = pQuota.ParentKey.Tag;
			}
			// Numeric fields have no null check. When FiscalYear is modifiable, the caller's value
			// and tag are both copied as they arrive, so whatever the client sends, or leaves at
			// its default, becomes the value passed to Update.
			if(pMxQuota.FiscalYear.Modifiable)
			{
				pMxQuota.FiscalYear.Value = pQuota.FiscalYear.Value;
				pMxQuota.FiscalYear.Tag = pQuota.FiscalYear.Tag;
			}
			// QuotaValue and CorporateQuotaValue follow the same unconditional copy as FiscalYear,
			// guarded only by the Modifiable flag of the new object.
			if(pMxQuota.QuotaValue.Modifiable)
			{
				pMxQuota.QuotaValue.Value = pQuota.QuotaValue.Value;
				pMxQuota.QuotaValue.Tag = pQuota.QuotaValue.Tag;
			}
			if(pMxQuota.CorporateQuotaValue.Modifiable)
			{
				pMxQuota.CorporateQuotaValue.Value = pQuota.CorporateQuotaValue.Value;
				pMxQuota.CorporateQuotaValue.Tag = pQuota.CorporateQuotaValue.Tag;
			}
			// QuotaCurrencyKey, Owner, ReadAccess, Creator and ModifiedBy follow the text-field
			// rule used for Name. A null value leaves the default, and the Tag is always copied
			// once the field is modifiable.
			if(pMxQuota.QuotaCurrencyKey.Modifiable)
			{
				if(pQuota.QuotaCurrencyKey.Value != null)
				{
					pMxQuota.QuotaCurrencyKey.Value = pQuota.QuotaCurrencyKey.Value;
				}
				pMxQuota.QuotaCurrencyKey.Tag = pQuota.QuotaCurrencyKey.Tag;
			}
			if(pMxQuota.Owner.Modifiable)
			{
				if(pQuota.Owner.Value != null)
				{
					pMxQuota.Owner.Value = pQuota.Owner.Value;
				}
				pMxQuota.Owner.Tag = pQuota.Owner.Tag;
			}
			if(pMxQuota.ReadAccess.Modifiable)
			{
				if(pQuota.ReadAccess.Value != null)
				{
					pMxQuota.ReadAccess.Value = pQuota.ReadAccess.Value;
				}
				pMxQuota.ReadAccess.Tag = pQuota.ReadAccess.Tag;
			}
			// Creator, like the other audit-style fields, is copied only if the new object reports
			// it as modifiable. Otherwise the caller's value is ignored and the constructor's
			// value reaches Update.
			if(pMxQuota.Creator.Modifiable)
			{
				if(pQuota.Creator.Value != null)
				{
					pMxQuota.Creator.Value = pQuota.Creator.Value;
				}
				pMxQuota.Creator.Tag = pQuota.Creator.Tag;
			}
			// Date fields carry three separate parts: a time value, a date value and a combined
			// value. Each part is checked for null on its own, so a caller can supply any subset
			// and the parts it leaves null keep their defaults. Here the time is applied first,
			// then the date, then the combined value.
			if(pMxQuota.CreationDate.Modifiable)
			{
				if(pQuota.CreationDate.TimeValue != null)
				{
					pMxQuota.CreationDate.TimeValue = pQuota.CreationDate.TimeValue;
				}
				if(pQuota.CreationDate.DateValue != null)
				{
					pMxQuota.CreationDate.DateValue = pQuota.CreationDate.DateValue;
				}
				if(pQuota.CreationDate.Value != null)
				{
					pMxQuota.CreationDate.Value = pQuota.CreationDate.Value;
				}
				// The CreationDate tag is copied regardless of which date parts were supplied, as
				// long as the field is modifiable.
				pMxQuota.CreationDate.Tag = pQuota.CreationDate.Tag;
			}
			if(pMxQuota.ModifiedBy.Modifiable)
			{
				if(pQuota.ModifiedBy.Value != null)
				{
					pMxQuota.ModifiedBy.Value = pQuota.ModifiedBy.Value;
				}
				pMxQuota.ModifiedBy.Tag = pQuota.ModifiedBy.Tag;
			}
			// LastModifyDate uses the same three-part, null-checked copy as CreationDate, in the
			// same time, date, combined order, followed by an unconditional tag copy.
			if(pMxQuota.LastModifyDate.Modifiable)
			{
				if(pQuota.LastModifyDate.TimeValue != null)
				{
					pMxQuota.LastModifyDate.TimeValue = pQuota.LastModifyDate.TimeValue;
				}
				if(pQuota.LastModifyDate.DateValue != null)
				{
					pMxQuota.LastModifyDate.DateValue = pQuota.LastModifyDate.DateValue;
				}
				if(pQuota.LastModifyDate.Value != null)
				{
					pMxQuota.LastModifyDate.Value = pQuota.LastModifyDate.Value;
				}
				pMxQuota.LastModifyDate.Tag = pQuota.LastModifyDate.Tag;
			}
			// The twelve monthly weight fields share the numeric rule. The value and tag are
			// copied with no null check whenever the new object marks that month as modifiable,
			// and each month is handled on its own, so a month that is not modifiable keeps its
			// default while the others take the caller's values.
			if(pMxQuota.QuotaWeightMonth1.Modifiable)
			{
				pMxQuota.QuotaWeightMonth1.Value = pQuota.QuotaWeightMonth1.Value;
				pMxQuota.QuotaWeightMonth1.Tag = pQuota.QuotaWeightMonth1.Tag;
			}
			if(pMxQuota.QuotaWeightMonth2.Modifiable)
			{
				pMxQuota.QuotaWeightMonth2.Value = pQuota.QuotaWeightMonth2.Value;
				pMxQuota.QuotaWeightMonth2.Tag = pQuota.QuotaWeightMonth2.Tag;
			}
			if(pMxQuota.QuotaWeightMonth3.Modifiable)
			{
				pMxQuota.QuotaWeightMonth3.Value = pQuota.QuotaWeightMonth3.Value;
				pMxQuota.QuotaWeightMonth3.Tag = pQuota.QuotaWeightMonth3.Tag;
			}
			if(pMxQuota.QuotaWeightMonth4.Modifiable)
			{
				pMxQuota.QuotaWeightMonth4.Value = pQuota.QuotaWeightMonth4.Value;
				pMxQuota.QuotaWeightMonth4.Tag = pQuota.QuotaWeightMonth4.Tag;
			}
			if(pMxQuota.QuotaWeightMonth5.Modifiable)
			{
				pMxQuota.QuotaWeightMonth5.Value = pQuota.QuotaWeightMonth5.Value;
				pMxQuota.QuotaWeightMonth5.Tag = pQuota.QuotaWeightMonth5.Tag;
			}
			if(pMxQuota.QuotaWeightMonth6.Modifiable)
			{
				pMxQuota.QuotaWeightMonth6.Value = pQuota.QuotaWeightMonth6.Value;
				pMxQuota.QuotaWeightMonth6.Tag = pQuota.QuotaWeightMonth6.Tag;
			}
			if(pMxQuota.QuotaWeightMonth7.Modifiable)
			{
				pMxQuota.QuotaWeightMonth7.Value = pQuota.QuotaWeightMonth7.Value;
				pMxQuota.QuotaWeightMonth7.Tag = pQuota.QuotaWeightMonth7.Tag;
			}
			if(pMxQuota.QuotaWeightMonth8.Modifiable)
			{
				pMxQuota.QuotaWeightMonth8.Value = pQuota.QuotaWeightMonth8.Value;
				pMxQuota.QuotaWeightMonth8.Tag = pQuota.QuotaWeightMonth8.Tag;
			}
			if(pMxQuota.QuotaWeightMonth9.Modifiable)
			{
				pMxQuota.QuotaWeightMonth9.Value = pQuota.QuotaWeightMonth9.Value;
				pMxQuota.QuotaWeightMonth9.Tag = pQuota.QuotaWeightMonth9.Tag;
			}
			if(pMxQuota.QuotaWeightMonth10.Modifiable)
			{
				pMxQuota.QuotaWeightMonth10.Value = pQuota.QuotaWeightMonth10.Value;
				pMxQuota.QuotaWeightMonth10.Tag = pQuota.QuotaWeightMonth10.Tag;
			}
			if(pMxQuota.QuotaWeightMonth11.Modifiable)
			{
				pMxQuota.QuotaWeightMonth11.Value = pQuota.QuotaWeightMonth11.Value;
				pMxQuota.QuotaWeightMonth11.Tag = pQuota.QuotaWeightMonth11.Tag;
			}
			if(pMxQuota.QuotaWeightMonth12.Modifiable)
			{
				pMxQuota.QuotaWeightMonth12.Value = pQuota.QuotaWeightMonth12.Value;
				pMxQuota.QuotaWeightMonth12.Tag = pQuota.QuotaWeightMonth12.Tag;
			}
			// The owner address book is replaced only when the caller supplied one. A null leaves
			// whatever the new Quota was constructed with.
			if(pQuota.OwnerAddressBook != null) pMxQuota.OwnerAddressBook = pQuota.OwnerAddressBook;
			// Update is the only persistence step, and it must run after all the copying above,
			// because it receives the object exactly as built. If it throws an MxException,
			// control jumps to the catch block, the copy-back below never runs, and pQuota goes
			// back to the client unchanged from what it sent.
			pMxQuotaAccess.Update(pMxQuota);

			// Returned
			pQuota.Name.Modifiable = pMxQuota.Name.Modifiable;
			// For each text-like field the copy-back sends the full metadata along with the value,
			// key and tag: whether it must hold a user or group key, its character limits, its
			// option list settings, whether it is mandatory, and its resource id, label and name.
			// The client sees the field rules that applied to the saved record.
			pQuota.Name.MustBeUserOrGroupKey = pMxQuota.Name.MustBeUserOrGroupKey;
			pQuota.Name.MustBeUserKey = pMxQuota.Name.MustBeUserKey;
			pQuota.Name.MaximumCharacters = pMxQuota.Name.MaximumCharacters;
			pQuota.Name.MinimumCharacters = pMxQuota.Name.MinimumCharacters;
			// Value is copied back unconditionally here, so after the call the client's value
			// reflects the data-layer object, including a null where the input was skipped or
			// overwritten.
			pQuota.Name.Value = pMxQuota.Name.Value;
			pQuota.Name.Key = pMxQuota.Name.Key;
			pQuota.Name.OptionListDefined = pMxQuota.Name.OptionListDefined;
			pQuota.Name.OptionListExclusive = pMxQuota.Name.OptionListExclusive;
			pQuota.Name.Mandatory = pMxQuota.Name.Mandatory;
			pQuota.Name.OptionListId = pMxQuota.Name.OptionListId;
			pQuota.Name.ResourceId = pMxQuota.Name.ResourceId;
			pQuota.Name.FieldLabel = pMxQuota.Name.FieldLabel;
			pQuota.Name.FieldName = pMxQuota.Name.FieldName;
			pQuota.Name.Tag = pMxQuota.Name.Tag;

			// ParentKey is copied back with the same set of metadata properties as Name.
			pQuota.ParentKey.Modifiable = pMxQuota.ParentKey.Modifiable;
			pQuota.ParentKey.MustBeUserOrGroupKey = pMxQuota.ParentKey.MustBeUserOrGroupKey;
			pQuota.ParentKey.MustBeUserKey = pMxQuota.ParentKey.MustBeUserKey;
			pQuota.ParentKey.MaximumCharacters = pMxQuota.ParentKey.MaximumCharacters;
			pQuota.ParentKey.MinimumCharacters = pMxQuota.ParentKey.MinimumCharacters;
			pQuota.ParentKey.Value = pMxQuota.ParentKey.Value;
			pQuota.ParentKey.Key = pMxQuota.ParentKey.Key;
			pQuota.ParentKey.OptionListDefined = pMxQuota.ParentKey.OptionListDefined;
			pQuota.ParentKey.OptionListExclusive = pMxQuota.ParentKey.OptionListExclusive;
			pQuota.ParentKey.Mandatory = pMxQuota.ParentKey.Mandatory;
			pQuota.ParentKey.OptionListId = pMxQuota.ParentKey.OptionListId;
			pQuota.ParentKey.ResourceId = pMxQuota.ParentKey.ResourceId;
			pQuota.ParentKey.FieldLabel = pMxQuota.ParentKey.FieldLabel;
			pQuota.ParentKey.FieldName = pMxQuota.ParentKey.FieldName;
			pQuota.ParentKey.Tag = pMxQuota.ParentKey.Tag;

			// FiscalYear uses the numeric shape: minimum and maximum values instead of character
			// limits, and no user or group key flags.
			pQuota.FiscalYear.Modifiable = pMxQuota.FiscalYear.Modifiable;
			pQuota.FiscalYear.Value = pMxQuota.FiscalYear.Value;
			pQuota.FiscalYear.MaximumValue = pMxQuota.FiscalYear.MaximumValue;
			pQuota.FiscalYear.MinimumValue = pMxQuota.FiscalYear.MinimumValue;
			pQuota.FiscalYear.Key = pMxQuota.FiscalYear.Key;
			pQuota.FiscalYear.OptionListDefined = pMxQuota.FiscalYear.OptionListDefined;
			pQuota.FiscalYear.OptionListExclusive = pMxQuota.FiscalYear.OptionListExclusive;
			pQuota.FiscalYear.Mandatory = pMxQuota.FiscalYear.Mandatory;
			pQuota.FiscalYear.OptionListId = pMxQuota.FiscalYear.OptionListId;
			pQuota.FiscalYear.ResourceId = pMxQuota.FiscalYear.ResourceId;
			pQuota.FiscalYear.FieldLabel = pMxQuota.FiscalYear.FieldLabel;
			pQuota.FiscalYear.FieldName = pMxQuota.FiscalYear.FieldName;
			pQuota.FiscalYear.Tag = pMxQuota.FiscalYear.Tag;

			// QuotaValue adds DecimalPlaces to the numeric metadata. Modifiable is placed among
			// the other properties here rather than first, but every property is still copied
			// back.
			pQuota.QuotaValue.DecimalPlaces = pMxQuota.QuotaValue.DecimalPlaces;
			pQuota.QuotaValue.MaximumValue = pMxQuota.QuotaValue.MaximumValue;
			pQuota.QuotaValue.MinimumValue = pMxQuota.QuotaValue.MinimumValue;
			pQuota.QuotaValue.Value = pMxQuota.QuotaValue.Value;
			pQuota.QuotaValue.Key = pMxQuota.QuotaValue.Key;
			pQuota.QuotaValue.OptionListDefined = pMxQuota.QuotaValue.OptionListDefined;
			pQuota.QuotaValue.OptionListExclusive = pMxQuota.QuotaValue.OptionListExclusive;
			pQuota.QuotaValue.Mandatory = pMxQuota.QuotaValue.Mandatory;
			pQuota.QuotaValue.OptionListId = pMxQuota.QuotaValue.OptionListId;
			pQuota.QuotaValue.ResourceId = pMxQuota.QuotaValue.ResourceId;
			pQuota.QuotaValue.Modifiable = pMxQuota.QuotaValue.Modifiable;
			pQuota.QuotaValue.FieldLabel = pMxQuota.QuotaValue.FieldLabel;
			pQuota.QuotaValue.FieldName = pMxQuota.QuotaValue.FieldName;
			pQuota.QuotaValue.Tag = pMxQuota.QuotaValue.Tag;

			// CorporateQuotaValue is copied back with the same properties as QuotaValue,
			// DecimalPlaces included.
			pQuota.CorporateQuotaValue.DecimalPlaces = pMxQuota.CorporateQuotaValue.DecimalPlaces;
			pQuota.CorporateQuotaValue.MaximumValue = pMxQuota.CorporateQuotaValue.MaximumValue;
			pQuota.CorporateQuotaValue.MinimumValue = pMxQuota.CorporateQuotaValue.MinimumValue;
			pQuota.CorporateQuotaValue.Value = pMxQuota.CorporateQuotaValue.Value;
			pQuota.CorporateQuotaValue.Key = pMxQuota.CorporateQuotaValue.Key;
			pQuota.CorporateQuotaValue.OptionListDefined = pMxQuota.CorporateQuotaValue.OptionListDefined;
			pQuota.CorporateQuotaValue.OptionListExclusive = pMxQuota.CorporateQuotaValue.OptionListExclusive;
			pQuota.CorporateQuotaValue.Mandatory = pMxQuota.CorporateQuotaValue.Mandatory;
			pQuota.CorporateQuotaValue.OptionListId = pMxQuota.CorporateQuotaValue.OptionListId;
			pQuota.CorporateQuotaValue.ResourceId = pMxQuota.CorporateQuotaValue.ResourceId;
			pQuota.CorporateQuotaValue.Modifiable = pMxQuota.CorporateQuotaValue.Modifiable;
			pQuota.CorporateQuotaValue.FieldLabel = pMxQuota.CorporateQuotaValue.FieldLabel;
			pQuota.CorporateQuotaValue.FieldName = pMxQuota.CorporateQuotaValue.FieldName;
			pQuota.CorporateQuotaValue.Tag = pMxQuota.CorporateQuotaValue.Tag;

			// QuotaCurrencyKey, Owner, ReadAccess, Creator and ModifiedBy below each receive the
			// same fifteen-property text-field copy-back as Name and ParentKey.
			pQuota.QuotaCurrencyKey.Modifiable = pMxQuota.QuotaCurrencyKey.Modifiable;
			pQuota.QuotaCurrencyKey.MustBeUserOrGroupKey = pMxQuota.QuotaCurrencyKey.MustBeUserOrGroupKey;
			pQuota.QuotaCurrencyKey.MustBeUserKey = pMxQuota.QuotaCurrencyKey.MustBeUserKey;
			pQuota.QuotaCurrencyKey.MaximumCharacters = pMxQuota.QuotaCurrencyKey.MaximumCharacters;
			pQuota.QuotaCurrencyKey.MinimumCharacters = pMxQuota.QuotaCurrencyKey.MinimumCharacters;
			pQuota.QuotaCurrencyKey.Value = pMxQuota.QuotaCurrencyKey.Value;
			pQuota.QuotaCurrencyKey.Key = pMxQuota.QuotaCurrencyKey.Key;
			pQuota.QuotaCurrencyKey.OptionListDefined = pMxQuota.QuotaCurrencyKey.OptionListDefined;
			pQuota.QuotaCurrencyKey.OptionListExclusive = pMxQuota.QuotaCurrencyKey.OptionListExclusive;
			pQuota.QuotaCurrencyKey.Mandatory = pMxQuota.QuotaCurrencyKey.Mandatory;
			pQuota.QuotaCurrencyKey.OptionListId = pMxQuota.QuotaCurrencyKey.OptionListId;
			pQuota.QuotaCurrencyKey.ResourceId = pMxQuota.QuotaCurrencyKey.ResourceId;
			pQuota.QuotaCurrencyKey.FieldLabel = pMxQuota.QuotaCurrencyKey.FieldLabel;
			pQuota.QuotaCurrencyKey.FieldName = pMxQuota.QuotaCurrencyKey.FieldName;
			pQuota.QuotaCurrencyKey.Tag = pMxQuota.QuotaCurrencyKey.Tag;

			pQuota.Owner.Modifiable = pMxQuota.Owner.Modifiable;
			pQuota.Owner.MustBeUserOrGroupKey = pMxQuota.Owner.MustBeUserOrGroupKey;
			pQuota.Owner.MustBeUserKey = pMxQuota.Owner.MustBeUserKey;
			pQuota.Owner.MaximumCharacters = pMxQuota.Owner.MaximumCharacters;
			pQuota.Owner.MinimumCharacters = pMxQuota.Owner.MinimumCharacters;
			pQuota.Owner.Value = pMxQuota.Owner.Value;
			pQuota.Owner.Key = pMxQuota.Owner.Key;
			pQuota.Owner.OptionListDefined = pMxQuota.Owner.OptionListDefined;
			pQuota.Owner.OptionListExclusive = pMxQuota.Owner.OptionListExclusive;
			pQuota.Owner.Mandatory = pMxQuota.Owner.Mandatory;
			pQuota.Owner.OptionListId = pMxQuota.Owner.OptionListId;
			pQuota.Owner.ResourceId = pMxQuota.Owner.ResourceId;
			pQuota.Owner.FieldLabel = pMxQuota.Owner.FieldLabel;
			pQuota.Owner.FieldName = pMxQuota.Owner.FieldName;
			pQuota.Owner.Tag = pMxQuota.Owner.Tag;

			pQuota.ReadAccess.Modifiable = pMxQuota.ReadAccess.Modifiable;
			pQuota.ReadAccess.MustBeUserOrGroupKey = pMxQuota.ReadAccess.MustBeUserOrGroupKey;
			pQuota.ReadAccess.MustBeUserKey = pMxQuota.ReadAccess.MustBeUserKey;
			pQuota.ReadAccess.MaximumCharacters = pMxQuota.ReadAccess.MaximumCharacters;
			pQuota.ReadAccess.MinimumCharacters = pMxQuota.ReadAccess.MinimumCharacters;
			pQuota.ReadAccess.Value = pMxQuota.ReadAccess.Value;
			pQuota.ReadAccess.Key = pMxQuota.ReadAccess.Key;
			pQuota.ReadAccess.OptionListDefined = pMxQuota.ReadAccess.OptionListDefined;
			pQuota.ReadAccess.OptionListExclusive = pMxQuota.ReadAccess.OptionListExclusive;
			pQuota.ReadAccess.Mandatory = pMxQuota.ReadAccess.Mandatory;
			pQuota.ReadAccess.OptionListId = pMxQuota.ReadAccess.OptionListId;
			pQuota.ReadAccess.ResourceId = pMxQuota.ReadAccess.ResourceId;
			pQuota.ReadAccess.FieldLabel = pMxQuota.ReadAccess.FieldLabel;
			pQuota.ReadAccess.FieldName = pMxQuota.ReadAccess.FieldName;
			pQuota.ReadAccess.Tag = pMxQuota.ReadAccess.Tag;

			pQuota.Creator.Modifiable = pMxQuota.Creator.Modifiable;
			pQuota.Creator.MustBeUserOrGroupKey = pMxQuota.Creator.MustBeUserOrGroupKey;
			pQuota.Creator.MustBeUserKey = pMxQuota.Creator.MustBeUserKey;
			pQuota.Creator.MaximumCharacters = pMxQuota.Creator.MaximumCharacters;
			pQuota.Creator.MinimumCharacters = pMxQuota.Creator.MinimumCharacters;
			pQuota.Creator.Value = pMxQuota.Creator.Value;
			pQuota.Creator.Key = pMxQuota.Creator.Key;
			pQuota.Creator.OptionListDefined = pMxQuota.Creator.OptionListDefined;
			pQuota.Creator.OptionListExclusive = pMxQuota.Creator.OptionListExclusive;
			pQuota.Creator.Mandatory = pMxQuota.Creator.Mandatory;
			pQuota.Creator.OptionListId = pMxQuota.Creator.OptionListId;
			pQuota.Creator.ResourceId = pMxQuota.Creator.ResourceId;
			pQuota.Creator.FieldLabel = pMxQuota.Creator.FieldLabel;
			pQuota.Creator.FieldName = pMxQuota.Creator.FieldName;
			pQuota.Creator.Tag = pMxQuota.Creator.Tag;

			// Date fields copy back NullPossible and all three value parts unconditionally. A part
			// the data layer left null overwrites the caller's part with null.
			pQuota.CreationDate.Modifiable = pMxQuota.CreationDate.Modifiable;
			pQuota.CreationDate.NullPossible = pMxQuota.CreationDate.NullPossible;
			pQuota.CreationDate.TimeValue = pMxQuota.CreationDate.TimeValue;
			pQuota.CreationDate.DateValue = pMxQuota.CreationDate.DateValue;
			pQuota.CreationDate.Value = pMxQuota.CreationDate.Value;
			// The time, date and combined patterns are read from static members of MxDateTime, not
			// from this quota's field, so every date field in the response carries the same
			// pattern strings.
			pQuota.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pQuota.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pQuota.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pQuota.CreationDate.Key = pMxQuota.CreationDate.Key;
			pQuota.CreationDate.OptionListDefined = pMxQuota.CreationDate.OptionListDefined;
			pQuota.CreationDate.OptionListExclusive = pMxQuota.CreationDate.OptionListExclusive;
			pQuota.CreationDate.Mandatory = pMxQuota.CreationDate.Mandatory;
			pQuota.CreationDate.OptionListId = pMxQuota.CreationDate.OptionListId;
			pQuota.CreationDate.ResourceId = pMxQuota.CreationDate.ResourceId;
			pQuota.CreationDate.FieldLabel = pMxQuota.CreationDate.FieldLabel;
			pQuota.CreationDate.FieldName = pMxQuota.CreationDate.FieldName;
			pQuota.CreationDate.Tag = pMxQuota.CreationDate.Tag;

			pQuota.ModifiedBy.Modifiable = pMxQuota.ModifiedBy.Modifiable;
			pQuota.ModifiedBy.MustBeUserOrGroupKey = pMxQuota.ModifiedBy.MustBeUserOrGroupKey;
			pQuota.ModifiedBy.MustBeUserKey = pMxQuota.ModifiedBy.MustBeUserKey;
			pQuota.ModifiedBy.MaximumCharacters = pMxQuota.ModifiedBy.MaximumCharacters;
			pQuota.ModifiedBy.MinimumCharacters = pMxQuota.ModifiedBy.MinimumCharacters;
			pQuota.ModifiedBy.Value = pMxQuota.ModifiedBy.Value;
			pQuota.ModifiedBy.Key = pMxQuota.ModifiedBy.Key;
			pQuota.ModifiedBy.OptionListDefined = pMxQuota.ModifiedBy.OptionListDefined;
			pQuota.ModifiedBy.OptionListExclusive = pMxQuota.ModifiedBy.OptionListExclusive;
			pQuota.ModifiedBy.Mandatory = pMxQuota.ModifiedBy.Mandatory;
			pQuota.ModifiedBy.OptionListId = pMxQuota.ModifiedBy.OptionListId;
			pQuota.ModifiedBy.ResourceId = pMxQuota.ModifiedBy.ResourceId;
			pQuota.ModifiedBy.FieldLabel = pMxQuota.ModifiedBy.FieldLabel;
			pQuota.ModifiedBy.FieldName = pMxQuota.ModifiedBy.FieldName;
			pQuota.ModifiedBy.Tag = pMxQuota.ModifiedBy.Tag;

			// LastModifyDate is copied back with the same properties as CreationDate, including
			// the static patterns.
			pQuota.LastModifyDate.Modifiable = pMxQuota.LastModifyDate.Modifiable;
			pQuota.LastModifyDate.NullPossible = pMxQuota.LastModifyDate.NullPossible;
			pQuota.LastModifyDate.TimeValue = pMxQuota.LastModifyDate.TimeValue;
			pQuota.LastModifyDate.DateValue = pMxQuota.LastModifyDate.DateValue;
			pQuota.LastModifyDate.Value = pMxQuota.LastModifyDate.Value;
			pQuota.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pQuota.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pQuota.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pQuota.LastModifyDate.Key = pMxQuota.LastModifyDate.Key;
			pQuota.LastModifyDate.OptionListDefined = pMxQuota.LastModifyDate.OptionListDefined;
			pQuota.LastModifyDate.OptionListExclusive = pMxQuota.LastModifyDate.OptionListExclusive;
			pQuota.LastModifyDate.Mandatory = pMxQuota.LastModifyDate.Mandatory;
			pQuota.LastModifyDate.OptionListId = pMxQuota.LastModifyDate.OptionListId;
			pQuota.LastModifyDate.ResourceId = pMxQuota.LastModifyDate.ResourceId;
			pQuota.LastModifyDate.FieldLabel = pMxQuota.LastModifyDate.FieldLabel;
			pQuota.LastModifyDate.FieldName = pMxQuota.LastModifyDate.FieldName;
			pQuota.LastModifyDate.Tag = pMxQuota.LastModifyDate.Tag;

			// Each monthly weight field is copied back with the QuotaValue shape: decimal places,
			// value bounds, value, key, option list settings, mandatory flag, resource id,
			// modifiable flag, label, name and tag. The same fourteen assignments repeat for
			// months one to twelve.
			pQuota.QuotaWeightMonth1.DecimalPlaces = pMxQuota.QuotaWeightMonth1.DecimalPlaces;
			pQuota.QuotaWeightMonth1.MaximumValue = pMxQuota.QuotaWeightMonth1.MaximumValue;
			pQuota.QuotaWeightMonth1.MinimumValue = pMxQuota.QuotaWeightMonth1.MinimumValue;
			pQuota.QuotaWeightMonth1.Value = pMxQuota.QuotaWeightMonth1.Value;
			pQuota.QuotaWeightMonth1.Key = pMxQuota.QuotaWeightMonth1.Key;
			pQuota.QuotaWeightMonth1.OptionListDefined = pMxQuota.QuotaWeightMonth1.OptionListDefined;
			pQuota.QuotaWeightMonth1.OptionListExclusive = pMxQuota.QuotaWeightMonth1.OptionListExclusive;
			pQuota.QuotaWeightMonth1.Mandatory = pMxQuota.QuotaWeightMonth1.Mandatory;
			pQuota.QuotaWeightMonth1.OptionListId = pMxQuota.QuotaWeightMonth1.OptionListId;
			pQuota.QuotaWeightMonth1.ResourceId = pMxQuota.QuotaWeightMonth1.ResourceId;
			pQuota.QuotaWeightMonth1.Modifiable = pMxQuota.QuotaWeightMonth1.Modifiable;
			pQuota.QuotaWeightMonth1.FieldLabel = pMxQuota.QuotaWeightMonth1.FieldLabel;
			pQuota.QuotaWeightMonth1.FieldName = pMxQuota.QuotaWeightMonth1.FieldName;
			pQuota.QuotaWeightMonth1.Tag = pMxQuota.QuotaWeightMonth1.Tag;

			pQuota.QuotaWeightMonth2.DecimalPlaces = pMxQuota.QuotaWeightMonth2.DecimalPlaces;
			pQuota.QuotaWeightMonth2.MaximumValue = pMxQuota.QuotaWeightMonth2.MaximumValue;
			pQuota.QuotaWeightMonth2.MinimumValue = pMxQuota.QuotaWeightMonth2.MinimumValue;
			pQuota.QuotaWeightMonth2.Value = pMxQuota.QuotaWeightMonth2.Value;
			pQuota.QuotaWeightMonth2.Key = pMxQuota.QuotaWeightMonth2.Key;
			pQuota.QuotaWeightMonth2.OptionListDefined = pMxQuota.QuotaWeightMonth2.OptionListDefined;
			pQuota.QuotaWeightMonth2.OptionListExclusive = pMxQuota.QuotaWeightMonth2.OptionListExclusive;
			pQuota.QuotaWeightMonth2.Mandatory = pMxQuota.QuotaWeightMonth2.Mandatory;
			pQuota.QuotaWeightMonth2.OptionListId = pMxQuota.QuotaWeightMonth2.OptionListId;
			pQuota.QuotaWeightMonth2.ResourceId = pMxQuota.QuotaWeightMonth2.ResourceId;
			pQuota.QuotaWeightMonth2.Modifiable = pMxQuota.QuotaWeightMonth2.Modifiable;
			pQuota.QuotaWeightMonth2.FieldLabel = pMxQuota.QuotaWeightMonth2.FieldLabel;
			pQuota.QuotaWeightMonth2.FieldName = pMxQuota.QuotaWeightMonth2.FieldName;
			pQuota.QuotaWeightMonth2.Tag = pMxQuota.QuotaWeightMonth2.Tag;

			pQuota.QuotaWeightMonth3.DecimalPlaces = pMxQuota.QuotaWeightMonth3.DecimalPlaces;
			pQuota.QuotaWeightMonth3.MaximumValue = pMxQuota.QuotaWeightMonth3.MaximumValue;
			pQuota.QuotaWeightMonth3.MinimumValue = pMxQuota.QuotaWeightMonth3.MinimumValue;
			pQuota.QuotaWeightMonth3.Value = pMxQuota.QuotaWeightMonth3.Value;
			pQuota.QuotaWeightMonth3.Key = pMxQuota.QuotaWeightMonth3.Key;
			pQuota.QuotaWeightMonth3.OptionListDefined = pMxQuota.QuotaWeightMonth3.OptionListDefined;
			pQuota.QuotaWeightMonth3.OptionListExclusive = pMxQuota.QuotaWeightMonth3.OptionListExclusive;
			pQuota.QuotaWeightMonth3.Mandatory = pMxQuota.QuotaWeightMonth3.Mandatory;
			pQuota.QuotaWeightMonth3.OptionListId = pMxQuota.QuotaWeightMonth3.OptionListId;
			pQuota.QuotaWeightMonth3.ResourceId = pMxQuota.QuotaWeightMonth3.ResourceId;
			pQuota.QuotaWeightMonth3.Modifiable = pMxQuota.QuotaWeightMonth3.Modifiable;
			pQuota.QuotaWeightMonth3.FieldLabel = pMxQuota.QuotaWeightMonth3.FieldLabel;
			pQuota.QuotaWeightMonth3.FieldName = pMxQuota.QuotaWeightMonth3.FieldName;
			pQuota.QuotaWeightMonth3.Tag = pMxQuota.QuotaWeightMonth3.Tag;

			pQuota.QuotaWeightMonth4.DecimalPlaces = pMxQuota.QuotaWeightMonth4.DecimalPlaces;
			pQuota.QuotaWeightMonth4.MaximumValue = pMxQuota.QuotaWeightMonth4.MaximumValue;
			pQuota.QuotaWeightMonth4.MinimumValue = pMxQuota.QuotaWeightMonth4.MinimumValue;
			pQuota.QuotaWeightMonth4.Value = pMxQuota.QuotaWeightMonth4.Value;
			pQuota.QuotaWeightMonth4.Key = pMxQuota.QuotaWeightMonth4.Key;
			pQuota.QuotaWeightMonth4.OptionListDefined = pMxQuota.QuotaWeightMonth4.OptionListDefined;
			pQuota.QuotaWeightMonth4.OptionListExclusive = pMxQuota.QuotaWeightMonth4.OptionListExclusive;
			pQuota.QuotaWeightMonth4.Mandatory = pMxQuota.QuotaWeightMonth4.Mandatory;
			pQuota.QuotaWeightMonth4.OptionListId = pMxQuota.QuotaWeightMonth4.OptionListId;
			pQuota.QuotaWeightMonth4.ResourceId = pMxQuota.QuotaWeightMonth4.ResourceId;
			pQuota.QuotaWeightMonth4.Modifiable = pMxQuota.QuotaWeightMonth4.Modifiable;
			pQuota.QuotaWeightMonth4.FieldLabel = pMxQuota.QuotaWeightMonth4.FieldLabel;
			pQuota.QuotaWeightMonth4.FieldName = pMxQuota.QuotaWeightMonth4.FieldName;
			pQuota.QuotaWeightMonth4.Tag = pMxQuota.QuotaWeightMonth4.Tag;

			pQuota.QuotaWeightMonth5.DecimalPlaces = pMxQuota.QuotaWeightMonth5.DecimalPlaces;
			pQuota.QuotaWeightMonth5.MaximumValue = pMxQuota.QuotaWeightMonth5.MaximumValue;
			pQuota.QuotaWeightMonth5.MinimumValue = pMxQuota.QuotaWeightMonth5.MinimumValue;
			pQuota.QuotaWeightMonth5.Value = pMxQuota.QuotaWeightMonth5.Value;
			pQuota.QuotaWeightMonth5.Key = pMxQuota.QuotaWeightMonth5.Key;
			pQuota.QuotaWeightMonth5.OptionListDefined = pMxQuota.QuotaWeightMonth5.OptionListDefined;
			pQuota.QuotaWeightMonth5.OptionListExclusive = pMxQuota.QuotaWeightMonth5.OptionListExclusive;
			pQuota.QuotaWeightMonth5.Mandatory = pMxQuota.QuotaWeightMonth5.Mandatory;
			pQuota.QuotaWeightMonth5.OptionListId = pMxQuota.QuotaWeightMonth5.OptionListId;
			pQuota.QuotaWeightMonth5.ResourceId = pMxQuota.QuotaWeightMonth5.ResourceId;
			pQuota.QuotaWeightMonth5.Modifiable = pMxQuota.QuotaWeightMonth5.Modifiable;
			pQuota.QuotaWeightMonth5.FieldLabel = pMxQuota.QuotaWeightMonth5.FieldLabel;
			pQuota.QuotaWeightMonth5.FieldName = pMxQuota.QuotaWeightMonth5.FieldName;
			pQuota.QuotaWeightMonth5.Tag = pMxQuota.QuotaWeightMonth5.Tag;

			pQuota.QuotaWeightMonth6.DecimalPlaces = pMxQuota.QuotaWeightMonth6.DecimalPlaces;
			pQuota.QuotaWeightMonth6.MaximumValue = pMxQuota.QuotaWeightMonth6.MaximumValue;
			pQuota.QuotaWeightMonth6.MinimumValue = pMxQuota.QuotaWeightMonth6.MinimumValue;
			pQuota.QuotaWeightMonth6.Value = pMxQuota.QuotaWeightMonth6.Value;
			pQuota.QuotaWeightMonth6.Key = pMxQuota.QuotaWeightMonth6.Key;
			pQuota.QuotaWeightMonth6.OptionListDefined = pMxQuota.QuotaWeightMonth6.OptionListDefined;
			pQuota.QuotaWeightMonth6.OptionListExclusive = pMxQuota.QuotaWeightMonth6.OptionListExclusive;
			pQuota.QuotaWeightMonth6.Mandatory = pMxQuota.QuotaWeightMonth6.Mandatory;
			pQuota.QuotaWeightMonth6.OptionListId = pMxQuota.QuotaWeightMonth6.OptionListId;
			pQuota.QuotaWeightMonth6.ResourceId = pMxQuota.QuotaWeightMonth6.ResourceId;
			pQuota.QuotaWeightMonth6.Modifiable = pMxQuota.QuotaWeightMonth6.Modifiable;
			pQuota.QuotaWeightMonth6.FieldLabel = pMxQuota.QuotaWeightMonth6.FieldLabel;
			pQuota.QuotaWeightMonth6.FieldName = pMxQuota.QuotaWeightMonth6.FieldName;
			pQuota.QuotaWeightMonth6.Tag = pMxQuota.QuotaWeightMonth6.Tag;

			pQuota.QuotaWeightMonth7.DecimalPlaces = pMxQuota.QuotaWeightMonth7.DecimalPlaces;
			pQuota.QuotaWeightMonth7.MaximumValue = pMxQuota.QuotaWeightMonth7.MaximumValue;
			pQuota.QuotaWeightMonth7.MinimumValue = pMxQuota.QuotaWeightMonth7.MinimumValue;
			pQuota.QuotaWeightMonth7.Value = pMxQuota.QuotaWeightMonth7.Value;
			pQuota.QuotaWeightMonth7.Key = pMxQuota.QuotaWeightMonth7.Key;
			pQuota.QuotaWeightMonth7.OptionListDefined = pMxQuota.QuotaWeightMonth7.OptionListDefined;
			pQuota.QuotaWeightMonth7.OptionListExclusive = pMxQuota.QuotaWeightMonth7.OptionListExclusive;
			pQuota.QuotaWeightMonth7.Mandatory = pMxQuota.QuotaWeightMonth7.Mandatory;
			pQuota.QuotaWeightMonth7.OptionListId = pMxQuota.QuotaWeightMonth7.OptionListId;
			pQuota.QuotaWeightMonth7.ResourceId = pMxQuota.QuotaWeightMonth7.ResourceId;
			pQuota.QuotaWeightMonth7.Modifiable = pMxQuota.QuotaWeightMonth7.Modifiable;
			pQuota.QuotaWeightMonth7.FieldLabel = pMxQuota.QuotaWeightMonth7.FieldLabel;
			pQuota.QuotaWeightMonth7.FieldName = pMxQuota.QuotaWeightMonth7.FieldName;
			pQuota.QuotaWeightMonth7.Tag = pMxQuota.QuotaWeightMonth7.Tag;

			pQuota.QuotaWeightMonth8.DecimalPlaces = pMxQuota.QuotaWeightMonth8.DecimalPlaces;
			pQuota.QuotaWeightMonth8.MaximumValue = pMxQuota.QuotaWeightMonth8.MaximumValue;
			pQuota.QuotaWeightMonth8.MinimumValue = pMxQuota.QuotaWeightMonth8.MinimumValue;
			pQuota.QuotaWeightMonth8.Value = pMxQuota.QuotaWeightMonth8.Value;
			pQuota.QuotaWeightMonth8.Key = pMxQuota.QuotaWeightMonth8.Key;
			pQuota.QuotaWeightMonth8.OptionListDefined = pMxQuota.QuotaWeightMonth8.OptionListDefined;
			pQuota.QuotaWeightMonth8.OptionListExclusive = pMxQuota.QuotaWeightMonth8.OptionListExclusive;
			pQuota.QuotaWeightMonth8.Mandatory = pMxQuota.QuotaWeightMonth8.Mandatory;
			pQuota.QuotaWeightMonth8.OptionListId = pMxQuota.QuotaWeightMonth8.OptionListId;
			pQuota.QuotaWeightMonth8.ResourceId = pMxQuota.QuotaWeightMonth8.ResourceId;
			pQuota.QuotaWeightMonth8.Modifiable = pMxQuota.QuotaWeightMonth8.Modifiable;
			pQuota.QuotaWeightMonth8.FieldLabel = pMxQuota.QuotaWeightMonth8.FieldLabel;
			pQuota.QuotaWeightMonth8.FieldName = pMxQuota.QuotaWeightMonth8.FieldName;
			pQuota.QuotaWeightMonth8.Tag = pMxQuota.QuotaWeightMonth8.Tag;

			pQuota.QuotaWeightMonth9.DecimalPlaces = pMxQuota.QuotaWeightMonth9.DecimalPlaces;
			pQuota.QuotaWeightMonth9.MaximumValue = pMxQuota.QuotaWeightMonth9.MaximumValue;
			pQuota.QuotaWeightMonth9.MinimumValue = pMxQuota.QuotaWeightMonth9.MinimumValue;
			pQuota.QuotaWeightMonth9.Value = pMxQuota.QuotaWeightMonth9.Value;
			pQuota.QuotaWeightMonth9.Key = pMxQuota.QuotaWeightMonth9.Key;
			pQuota.QuotaWeightMonth9.OptionListDefined = pMxQuota.QuotaWeightMonth9.OptionListDefined;
			pQuota.QuotaWeightMonth9.OptionListExclusive = pMxQuota.QuotaWeightMonth9.OptionListExclusive;
			pQuota.QuotaWeightMonth9.Mandatory = pMxQuota.QuotaWeightMonth9.Mandatory;
			pQuota.QuotaWeightMonth9.OptionListId = pMxQuota.QuotaWeightMonth9.OptionListId;
			pQuota.QuotaWeightMonth9.ResourceId = pMxQuota.QuotaWeightMonth9.ResourceId;
			pQuota.QuotaWeightMonth9.Modifiable = pMxQuota.QuotaWeightMonth9.Modifiable;
			pQuota.QuotaWeightMonth9.FieldLabel = pMxQuota.QuotaWeightMonth9.FieldLabel;
			pQuota.QuotaWeightMonth9.FieldName = pMxQuota.QuotaWeightMonth9.FieldName;
			pQuota.QuotaWeightMonth9.Tag = pMxQuota.QuotaWeightMonth9.Tag;

			pQuota.QuotaWeightMonth10.DecimalPlaces = pMxQuota.QuotaWeightMonth10.DecimalPlaces;
			pQuota.QuotaWeightMonth10.MaximumValue = pMxQuota.QuotaWeightMonth10.MaximumValue;
			pQuota.QuotaWeightMonth10.MinimumValue = pMxQuota.QuotaWeightMonth10.MinimumValue;
			pQuota.QuotaWeightMonth10.Value = pMxQuota.QuotaWeightMonth10.Value;
			pQuota.QuotaWeightMonth10.Key = pMxQuota.QuotaWeightMonth10.Key;
			pQuota.QuotaWeightMonth10.OptionListDefined = pMxQuota.QuotaWeightMonth10.OptionListDefined;
			pQuota.QuotaWeightMonth10.OptionListExclusive = pMxQuota.QuotaWeightMonth10.OptionListExclusive;
			pQuota.QuotaWeightMonth10.Mandatory = pMxQuota.QuotaWeightMonth10.Mandatory;
			pQuota.QuotaWeightMonth10.OptionListId = pMxQuota.QuotaWeightMonth10.OptionListId;
			pQuota.QuotaWeightMonth10.ResourceId = pMxQuota.QuotaWeightMonth10.ResourceId;
			pQuota.QuotaWeightMonth10.Modifiable = pMxQuota.QuotaWeightMonth10.Modifiable;
			pQuota.QuotaWeightMonth10.FieldLabel = pMxQuota.QuotaWeightMonth10.FieldLabel;
			pQuota.QuotaWeightMonth10.FieldName = pMxQuota.QuotaWeightMonth10.FieldName;
			pQuota.QuotaWeightMonth10.Tag = pMxQuota.QuotaWeightMonth10.Tag;

			pQuota.QuotaWeightMonth11.DecimalPlaces = pMxQuota.QuotaWeightMonth11.DecimalPlaces;
			pQuota.QuotaWeightMonth11.MaximumValue = pMxQuota.QuotaWeightMonth11.MaximumValue;
			pQuota.QuotaWeightMonth11.MinimumValue = pMxQuota.QuotaWeightMonth11.MinimumValue;
			pQuota.QuotaWeightMonth11.Value = pMxQuota.QuotaWeightMonth11.Value;
			pQuota.QuotaWeightMonth11.Key = pMxQuota.QuotaWeightMonth11.Key;
			pQuota.QuotaWeightMonth11.OptionListDefined = pMxQuota.QuotaWeightMonth11.OptionListDefined;
			pQuota.QuotaWeightMonth11.OptionListExclusive = pMxQuota.QuotaWeightMonth11.OptionListExclusive;
			pQuota.QuotaWeightMonth11.Mandatory = pMxQuota.QuotaWeightMonth11.Mandatory;
			pQuota.QuotaWeightMonth11.OptionListId = pMxQuota.QuotaWeightMonth11.OptionListId;
			pQuota.QuotaWeightMonth11.ResourceId = pMxQuota.QuotaWeightMonth11.ResourceId;
			pQuota.QuotaWeightMonth11.Modifiable = pMxQuota.QuotaWeightMonth11.Modifiable;
			pQuota.QuotaWeightMonth11.FieldLabel = pMxQuota.QuotaWeightMonth11.FieldLabel;
			pQuota.QuotaWeightMonth11.FieldName = pMxQuota.QuotaWeightMonth11.FieldName;
			pQuota.QuotaWeightMonth11.Tag = pMxQuota.QuotaWeightMonth11.Tag;

			pQuota.QuotaWeightMonth12.DecimalPlaces = pMxQuota.QuotaWeightMonth12.DecimalPlaces;
			pQuota.QuotaWeightMonth12.MaximumValue = pMxQuota.QuotaWeightMonth12.MaximumValue;
			pQuota.QuotaWeightMonth12.MinimumValue = pMxQuota.QuotaWeightMonth12.MinimumValue;
			pQuota.QuotaWeightMonth12.Value = pMxQuota.QuotaWeightMonth12.Value;
			pQuota.QuotaWeightMonth12.Key = pMxQuota.QuotaWeightMonth12.Key;
			pQuota.QuotaWeightMonth12.OptionListDefined = pMxQuota.QuotaWeightMonth12.OptionListDefined;
			pQuota.QuotaWeightMonth12.OptionListExclusive = pMxQuota.QuotaWeightMonth12.OptionListExclusive;
			pQuota.QuotaWeightMonth12.Mandatory = pMxQuota.QuotaWeightMonth12.Mandatory;
			pQuota.QuotaWeightMonth12.OptionListId = pMxQuota.QuotaWeightMonth12.OptionListId;
			pQuota.QuotaWeightMonth12.ResourceId = pMxQuota.QuotaWeightMonth12.ResourceId;
			pQuota.QuotaWeightMonth12.Modifiable = pMxQuota.QuotaWeightMonth12.Modifiable;
			pQuota.QuotaWeightMonth12.FieldLabel = pMxQuota.QuotaWeightMonth12.FieldLabel;
			pQuota.QuotaWeightMonth12.FieldName = pMxQuota.QuotaWeightMonth12.FieldName;
			pQuota.QuotaWeightMonth12.Tag = pMxQuota.QuotaWeightMonth12.Tag;

			// The record-level modifiable flag is copied back so that the client knows whether the
			// saved quota as a whole may be edited.
			pQuota.IsModifiable = pMxQuota.IsModifiable;
			// Unlike the input side, the owner address book is copied back even when it is null,
			// so the client ends up with the data layer's value in every case.
			pQuota.OwnerAddressBook = pMxQuota.OwnerAddressBook;

			// The key is assigned last. When the caller sent no key, this is where pQuota first
			// receives whatever key the data-layer object holds after Update.
			pQuota.Key = pMxQuota.Key;			
		}
		catch(Valraria.Data.MxException ex)
		{
			// Only an MxException reaches here. The flag is set to false, and the copy-back steps
			// that did not run leave pQuota in the state the client sent or partly updated.
			status = false;
			errMsg = new ErrorMessage();
			// Both the detail and the message text of the data-layer exception are passed to the
			// client. No other exception information is added.
			errMsg.Detail = ex.ErrorDetail; errMsg.Message = ex.ErrorMessage;
		}
		// The status is true unless the catch block ran. On success errMsg is still null, as set
		// at the start.
		return status;
	}
}
