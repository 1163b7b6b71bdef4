/*
 * Takes a caller-supplied CustomChild, copies its editable field values and tags onto a newly
 * built Valraria.Data.CustomChild, and hands that object to a CustomAccess obtained from the
 * address book master for the given login string. Once Update returns, almost every property of
 * the backend record is copied back onto the caller's object, which is passed by reference so the
 * caller sees the new state. That includes values and field metadata such as limits, option-list
 * settings, labels and keys. The steps run in a fixed order: get access, build and fill the
 * record, update, then copy back. An MxException anywhere in that sequence becomes a false return
 * plus an ErrorMessage; on success the error output stays null.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Contains a subset of all web service methods. 
/// All other complex data methods are listed below.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


/// <summary>
/// Exposed as a SOAP operation. The ref parameter is serialized in both directions, so the same
/// CustomChild carries the request data in and the post-update record out. Returns true when the
/// whole try block completes and false only when an MxException is caught. Any other exception type
/// leaves the method unhandled. A null pCustomChild fails on the first Key access, which does not
/// throw an MxException, so it is never turned into an ErrorMessage.
/// </summary>
[WebMethod]
public bool CustomAccessUpdate(String sLoginString, ref CustomChild pCustomChild, out ErrorMessage errMsg) 
{
	// Starts as success. Only the MxException handler sets it to false, so any path that reaches
	// the end of the try block reports success.
	bool bRetval = true;
	// An out parameter must be assigned on every path. Setting it to null here lets callers test
	// errMsg for null to tell success from failure, because the handler is the only place that
	// creates an ErrorMessage.
	errMsg = null;

	// Everything from getting the access object through the last copy-back sits in one try block.
	// An MxException at any step, even halfway through copying back, therefore ends the method
	// with false. Properties already written onto pCustomChild before the failure stay written and
	// are returned to the caller with the false result.
	try
	{
		// The master is fetched on every call. GetAddressBookMaster belongs to this partial class,
		// and the access object used below comes only from it.
		AddressBookMaster		abmMaster			= GetAddressBookMaster();
		// The login string is passed through unchanged; this method does not check it. The
		// backend's handling of an empty or unknown login decides the outcome, and an MxException
		// thrown here is caught like any other.
		CustomAccess			cstCustomAccess		= abmMaster.CreateCustomAccess(sLoginString);
		// Set before Update is called, so the setting is in effect for that call. The FieldLabel
		// values copied back later are whatever the backend record holds after Update with this
		// setting.
		cstCustomAccess.PopulateFieldLabels			= false;
		
		// The backend record is always created new, never loaded. The Modifiable flags checked
		// below are therefore those of this fresh object (after any ResetKey), not flags sent by
		// the caller. A caller cannot make a field writable by setting Modifiable on its own copy.
		Valraria.Data.CustomChild	cstCustomChild		= new Valraria.Data.CustomChild();
		// Both checks are needed: the null check prevents the Length access from throwing, and the
		// length check treats an empty string as no key. For example, Key = "" leaves the new
		// record with whatever key its constructor set, while a non-empty key is passed to
		// ResetKey before any field is filled.
		if (pCustomChild.Key != null && pCustomChild.Key.Length > 0) { cstCustomChild.ResetKey(pCustomChild.Key); }
		// Every field block below follows one pattern. The field is skipped unless the fresh
		// backend record reports it as Modifiable. The value is copied only when the incoming one
		// is not null. The Tag is copied whenever the field is Modifiable. A Modifiable field
		// whose incoming Value is null keeps the fresh record's default instead of being cleared.
		if (cstCustomChild.CustomId.Modifiable) 
		{ 
			// Because of the null guard, a caller cannot blank CustomId by sending null; the
			// backend's default stays in place.
			if (pCustomChild.CustomId.Value != null) { cstCustomChild.CustomId.Value = pCustomChild.CustomId.Value; }
			// The Tag is copied even when the value was skipped for being null. A request with
			// Value null and Tag set still changes the Tag.
			cstCustomChild.CustomId.Tag					= pCustomChild.CustomId.Tag; 
		}
		// CustomNumber differs from the text-like fields because its value is assigned with no
		// null check.
		if (cstCustomChild.CustomNumber.Modifiable) 
		{ 
			// This copy is unconditional. Whatever the caller sent, including an untouched default
			// numeric value, overwrites the fresh record's value whenever the field is Modifiable.
			cstCustomChild.CustomNumber.Value			= pCustomChild.CustomNumber.Value;
			cstCustomChild.CustomNumber.Tag					= pCustomChild.CustomNumber.Tag; 
		}
		// ParentKey uses the same guarded pattern as CustomId. A null parent key from the caller
		// leaves the fresh record's default in place.
		if (cstCustomChild.ParentKey.Modifiable) 
		{ 
			// Only a non-null ParentKey value reaches the record. The Modifiable check above has
			// already decided whether this line runs at all.
			if (pCustomChild.ParentKey.Value != null) { cstCustomChild.ParentKey.Value = pCustomChild.ParentKey.Value; }
			cstCustomChild.ParentKey.Tag					= pCustomChild.ParentKey.Tag; 
		}
		// Creator, Owner, ReadAccess, ApplicationId, Name, Description, Text1 to Text4 and
		// ModifiedBy all use this same guarded pattern; only the property name changes.
		if (cstCustomChild.Creator.Modifiable) 
		{ 
			// As with the other key-like fields, a null Creator value is ignored rather than
			// written.
			if (pCustomChild.Creator.Value != null) { cstCustomChild.Creator.Value = pCustomChild.Creator.Value; }
			cstCustomChild.Creator.Tag					= pCustomChild.Creator.Tag; 
		}
		// Date fields have three parts, TimeValue, DateValue and Value. Each part is copied
		// separately and only when it is not null, and the Tag is copied afterwards.
		if (cstCustomChild.CreationDate.Modifiable) 
		{ 
			// The parts are assigned in the order TimeValue, DateValue, Value. When more than one
			// is supplied, the later setter runs last. Keep this order when editing, because any
			// interaction between the setters depends on it.
			if (pCustomChild.CreationDate.TimeValue != null) { cstCustomChild.CreationDate.TimeValue = pCustomChild.CreationDate.TimeValue; }
			if (pCustomChild.CreationDate.DateValue != null) { cstCustomChild.CreationDate.DateValue = pCustomChild.CreationDate.DateValue; }
			// Value is written after both partial values. A caller that sends only Value leaves
			// the two parts as the fresh record set them before this assignment.
			if (pCustomChild.CreationDate.Value != null) { cstCustomChild.CreationDate.Value = pCustomChild.CreationDate.Value; }
			// The Tag follows the same rule as for text fields: it is copied whenever CreationDate
			// is Modifiable, no matter which date parts were null.
			cstCustomChild.CreationDate.Tag					= pCustomChild.CreationDate.Tag; 
		}
		// Owner goes through the guarded copy like the other key-like fields. Its state after
		// Update is returned in the copy-back section.
		if (cstCustomChild.Owner.Modifiable) 
		{ 
			if (pCustomChild.Owner.Value != null) { cstCustomChild.Owner.Value = pCustomChild.Owner.Value; }
			cstCustomChild.Owner.Tag					= pCustomChild.Owner.Tag; 
		}
		// Same guarded copy as above. A null ReadAccess value from the caller does not clear the
		// backend default.
		if (cstCustomChild.ReadAccess.Modifiable) 
		{ 
			if (pCustomChild.ReadAccess.Value != null) { cstCustomChild.ReadAccess.Value = pCustomChild.ReadAccess.Value; }
			cstCustomChild.ReadAccess.Tag					= pCustomChild.ReadAccess.Tag; 
		}
		// ApplicationId follows the guarded text pattern. Nothing here checks the value against
		// the login or the access object; that is left to the backend during Update.
		if (cstCustomChild.ApplicationId.Modifiable) 
		{ 
			if (pCustomChild.ApplicationId.Value != null) { cstCustomChild.ApplicationId.Value = pCustomChild.ApplicationId.Value; }
			cstCustomChild.ApplicationId.Tag					= pCustomChild.ApplicationId.Tag; 
		}
		// Name uses the guarded pattern. Sending null cannot empty the name, while sending an
		// empty string is not null and is copied.
		if (cstCustomChild.Name.Modifiable) 
		{ 
			if (pCustomChild.Name.Value != null) { cstCustomChild.Name.Value = pCustomChild.Name.Value; }
			cstCustomChild.Name.Tag					= pCustomChild.Name.Tag; 
		}
		// Description follows the same rule as Name: null is skipped and an empty string is
		// written.
		if (cstCustomChild.Description.Modifiable) 
		{ 
			if (pCustomChild.Description.Value != null) { cstCustomChild.Description.Value = pCustomChild.Description.Value; }
			cstCustomChild.Description.Tag					= pCustomChild.Description.Tag; 
		}
		// Text1 to Text4 are four identical blocks. Adding another text field needs a block here
		// and a matching copy-back group after Update.
		if (cstCustomChild.Text1.Modifiable) 
		{ 
			if (pCustomChild.Text1.Value != null) { cstCustomChild.Text1.Value = pCustomChild.Text1.Value; }
			cstCustomChild.Text1.Tag					= pCustomChild.Text1.Tag; 
		}
		if (cstCustomChild.Text2.Modifiable) 
		{ 
			if (pCustomChild.Text2.Value != null) { cstCustomChild.Text2.Value = pCustomChild.Text2.Value; }
			cstCustomChild.Text2.Tag					= pCustomChild.Text2.Tag; 
		}
		if (cstCustomChild.Text3.Modifiable) 
		{ 
			if (pCustomChild.Text3.Value != null) { cstCustomChild.Text3.Value = pCustomChild.Text3.Value; }
			cstCustomChild.Text3.Tag					= pCustomChild.Text3.Tag; 
		}
		if (cstCustomChild.Text4.Modifiable) 
		{ 
			if (pCustomChild.Text4.Value != null) { cstCustomChild.Text4.Value = pCustomChild.Text4.Value; }
			cstCustomChild.Text4.Tag					= pCustomChild.Text4.Tag; 
		}
		// Number1 to Number8 copy the value with no null check, like CustomNumber, so every
		// Modifiable number field takes the caller's value exactly as sent.
		if (cstCustomChild.Number1.Modifiable) 
		{ 
			// For example, if a caller leaves Number1.Value at its default while Number1 is
			// Modifiable, that default overwrites the fresh record's value. These fields have no
			// way to mean "leave unchanged".
			cstCustomChild.Number1.Value				= pCustomChild.Number1.Value;
			cstCustomChild.Number1.Tag					= pCustomChild.Number1.Tag; 
		}
		if (cstCustomChild.Number2.Modifiable) 
		{ 
			cstCustomChild.Number2.Value				= pCustomChild.Number2.Value;
			cstCustomChild.Number2.Tag					= pCustomChild.Number2.Tag; 
		}
		if (cstCustomChild.Number3.Modifiable) 
		{ 
			cstCustomChild.Number3.Value				= pCustomChild.Number3.Value;
			cstCustomChild.Number3.Tag					= pCustomChild.Number3.Tag; 
		}
		if (cstCustomChild.Number4.Modifiable) 
		{ 
			cstCustomChild.Number4.Value				= pCustomChild.Number4.Value;
			cstCustomChild.Number4.Tag					= pCustomChild.Number4.Tag; 
		}
		if (cstCustomChild.Number5.Modifiable) 
		{ 
			cstCustomChild.Number5.Value				= pCustomChild.Number5.Value;
			cstCustomChild.Number5.Tag					= pCustomChild.Number5.Tag; 
		}
		if (cstCustomChild.Number6.Modifiable) 
		{ 
			cstCustomChild.Number6.Value				= pCustomChild.Number6.Value;
			cstCustomChild.Number6.Tag					= pCustomChild.Number6.Tag; 
		}
		if (cstCustomChild.Number7.Modifiable) 
		{ 
			cstCustomChild.Number7.Value				= pCustomChild.Number7.Value;
			cstCustomChild.Number7.Tag					= pCustomChild.Number7.Tag; 
		}
		if (cstCustomChild.Number8.Modifiable) 
		{ 
			cstCustomChild.Number8.Value				= pCustomChild.Number8.Value;
			cstCustomChild.Number8.Tag					= pCustomChild.Number8.Tag; 
		}
		// Date1 to Date4 repeat the CreationDate pattern: three optional parts in a fixed order,
		// then the Tag.
		if (cstCustomChild.Date1.Modifiable) 
		{ 
			if (pCustomChild.Date1.TimeValue != null) { cstCustomChild.Date1.TimeValue = pCustomChild.Date1.TimeValue; }
			if (pCustomChild.Date1.DateValue != null) { cstCustomChild.Date1.DateValue = pCustomChild.Date1.DateValue; }
			// Value is the last part written. If the caller fills all three parts, the Value
			// setter runs after TimeValue and DateValue.
			if (pCustomChild.Date1.Value != null) { cstCustomChild.Date1.Value = pCustomChild.Date1.Value; }
			cstCustomChild.Date1.Tag					= pCustomChild.Date1.Tag; 
		}
		if (cstCustomChild.Date2.Modifiable) 
		{ 
			if (pCustomChild.Date2.TimeValue != null) { cstCustomChild.Date2.TimeValue = pCustomChild.Date2.TimeValue; }
			if (pCustomChild.Date2.DateValue != null) { cstCustomChild.Date2.DateValue = pCustomChild.Date2.DateValue; }
			if (pCustomChild.Date2.Value != null) { cstCustomChild.Date2.Value = pCustomChild.Date2.Value; }
			cstCustomChild.Date2.Tag					= pCustomChild.Date2.Tag; 
		}
		if (cstCustomChild.Date3.Modifiable) 
		{ 
			if (pCustomChild.Date3.TimeValue != null) { cstCustomChild.Date3.TimeValue = pCustomChild.Date3.TimeValue; }
			if (pCustomChild.Date3.DateValue != null) { cstCustomChild.Date3.DateValue = pCustomChild.Date3.DateValue; }
			if (pCustomChild.Date3.Value != null) { cstCustomChild.Date3.Value = pCustomChild.Date3.Value; }
			cstCustomChild.Date3.Tag					= pCustomChild.Date3.Tag; 
		}
		if (cstCustomChild.Date4.Modifiable) 
		{ 
			if (pCustomChild.Date4.TimeValue != null) { cstCustomChild.Date4.TimeValue = pCustomChild.Date4.TimeValue; }
			if (pCustomChild.Date4.DateValue != null) { cstCustomChild.Date4.DateValue = pCustomChild.Date4.DateValue; }
			if (pCustomChild.Date4.Value != null) { cstCustomChild.Date4.Value = pCustomChild.Date4.Value; }
			cstCustomChild.Date4.Tag					= pCustomChild.Date4.Tag; 
		}
		// Currency1 to Currency4 follow the numeric pattern: the value and Tag are copied
		// unconditionally when the field is Modifiable.
		if (cstCustomChild.Currency1.Modifiable) 
		{ 
			// No null or range check happens here. Limits such as MinimumValue, MaximumValue and
			// DecimalPlaces are only sent back to the caller after Update; this method does not
			// enforce them.
			cstCustomChild.Currency1.Value				= pCustomChild.Currency1.Value;
			cstCustomChild.Currency1.Tag				= pCustomChild.Currency1.Tag; 
		}
		if (cstCustomChild.Currency2.Modifiable) 
		{ 
			cstCustomChild.Currency2.Value				= pCustomChild.Currency2.Value;
			cstCustomChild.Currency2.Tag				= pCustomChild.Currency2.Tag; 
		}
		if (cstCustomChild.Currency3.Modifiable) 
		{ 
			cstCustomChild.Currency3.Value				= pCustomChild.Currency3.Value;
			cstCustomChild.Currency3.Tag				= pCustomChild.Currency3.Tag; 
		}
		if (cstCustomChild.Currency4.Modifiable) 
		{ 
			cstCustomChild.Currency4.Value				= pCustomChild.Currency4.Value;
			cstCustomChild.Currency4.Tag				= pCustomChild.Currency4.Tag; 
		}
		// ModifiedBy uses the guarded text pattern, so a null value from the caller leaves the
		// fresh record's default.
		if (cstCustomChild.ModifiedBy.Modifiable) 
		{ 
			if (pCustomChild.ModifiedBy.Value != null) { cstCustomChild.ModifiedBy.Value = pCustomChild.ModifiedBy.Value; }
			cstCustomChild.ModifiedBy.Tag					= pCustomChild.ModifiedBy.Tag; 
		}
		// LastModifyDate uses the same three-part guarded copy as the other date fields.
		if (cstCustomChild.LastModifyDate.Modifiable) 
		{ 
			if (pCustomChild.LastModifyDate.TimeValue != null) { cstCustomChild.LastModifyDate.TimeValue = pCustomChild.LastModifyDate.TimeValue; }
			if (pCustomChild.LastModifyDate.DateValue != null) { cstCustomChild.LastModifyDate.DateValue = pCustomChild.LastModifyDate.DateValue; }
			if (pCustomChild.LastModifyDate.Value != null) { cstCustomChild.LastModifyDate.Value = pCustomChild.LastModifyDate.Value; }
			cstCustomChild.LastModifyDate.Tag					= pCustomChild.LastModifyDate.Tag; 
		}
		// OwnerAddressBook is outside the Modifiable scheme. It is copied whenever the caller
		// supplies a non-null value, without checking any flag.
		if (pCustomChild.OwnerAddressBook != null) { cstCustomChild.OwnerAddressBook = pCustomChild.OwnerAddressBook; }
		// This is the only write to the backend. Everything before it fills the fresh record and
		// everything after it reads that record back, so the copy-back shows whatever the record
		// holds once Update returns.
		cstCustomAccess.Update(cstCustomChild);

		// From here on, the caller's object is overwritten field by field with the backend
		// record's state. Unlike the fill section, there are no Modifiable or null checks, so a
		// null on the backend side replaces the caller's value.
		pCustomChild.CustomId.MustBeUserOrGroupKey	= cstCustomChild.CustomId.MustBeUserOrGroupKey;
		pCustomChild.CustomId.MustBeUserKey			= cstCustomChild.CustomId.MustBeUserKey;
		pCustomChild.CustomId.MaximumCharacters		= cstCustomChild.CustomId.MaximumCharacters;
		pCustomChild.CustomId.MinimumCharacters		= cstCustomChild.CustomId.MinimumCharacters;
		// CustomId.Value is copied back even when the caller never sent it, so the caller learns
		// the value the record holds after Update.
		pCustomChild.CustomId.Value					= cstCustomChild.CustomId.Value;
		// Each field has its own Key, separate from the record Key copied at the end.
		pCustomChild.CustomId.Key					= cstCustomChild.CustomId.Key;
		pCustomChild.CustomId.OptionListDefined				= cstCustomChild.CustomId.OptionListDefined;
		pCustomChild.CustomId.OptionListExclusive			= cstCustomChild.CustomId.OptionListExclusive;
		pCustomChild.CustomId.Mandatory				= cstCustomChild.CustomId.Mandatory;
		pCustomChild.CustomId.OptionListId			= cstCustomChild.CustomId.OptionListId;
		pCustomChild.CustomId.ResourceId			= cstCustomChild.CustomId.ResourceId;
		// Modifiable is sent back so the caller can see which fields the fill section would accept
		// on a later call. The fill section itself reads this flag from the fresh backend object,
		// never from what the caller sends.
		pCustomChild.CustomId.Modifiable			= cstCustomChild.CustomId.Modifiable;
		// FieldName and FieldLabel give the caller the backend's naming for the field. The labels
		// are read from the record as it stands after Update ran with PopulateFieldLabels set to
		// false.
		pCustomChild.CustomId.FieldLabel			= cstCustomChild.CustomId.FieldLabel;
		pCustomChild.CustomId.FieldName				= cstCustomChild.CustomId.FieldName;
		// The Tag also returns to the caller. For a non-Modifiable field it is the fresh record's
		// own Tag, because the caller's Tag was never copied in.
		pCustomChild.CustomId.Tag					= cstCustomChild.CustomId.Tag;
		// CustomNumber's copy-back carries the numeric limits MaximumValue and MinimumValue
		// instead of the character limits and key rules of the text-like fields.
		pCustomChild.CustomNumber.Modifiable			= cstCustomChild.CustomNumber.Modifiable;
		pCustomChild.CustomNumber.Value					= cstCustomChild.CustomNumber.Value;
		// This method returns the range limits but does not apply them.
		pCustomChild.CustomNumber.MaximumValue			= cstCustomChild.CustomNumber.MaximumValue;
		pCustomChild.CustomNumber.MinimumValue			= cstCustomChild.CustomNumber.MinimumValue;
		pCustomChild.CustomNumber.Key					= cstCustomChild.CustomNumber.Key;
		pCustomChild.CustomNumber.OptionListDefined					= cstCustomChild.CustomNumber.OptionListDefined;
		pCustomChild.CustomNumber.OptionListExclusive				= cstCustomChild.CustomNumber.OptionListExclusive;
		pCustomChild.CustomNumber.Mandatory					= cstCustomChild.CustomNumber.Mandatory;
		pCustomChild.CustomNumber.OptionListId				= cstCustomChild.CustomNumber.OptionListId;
		pCustomChild.CustomNumber.ResourceId				= cstCustomChild.CustomNumber.ResourceId;
		pCustomChild.CustomNumber.FieldLabel				= cstCustomChild.CustomNumber.FieldLabel;
		pCustomChild.CustomNumber.FieldName					= cstCustomChild.CustomNumber.FieldName;
		pCustomChild.CustomNumber.Tag						= cstCustomChild.CustomNumber.Tag;
		// ParentKey, Creator, Owner, ReadAccess, ApplicationId, Name, Description, Text1 to Text4
		// and ModifiedBy each get the same fifteen properties copied back, in the same order as
		// CustomId.
		pCustomChild.ParentKey.MustBeUserOrGroupKey	= cstCustomChild.ParentKey.MustBeUserOrGroupKey;
		pCustomChild.ParentKey.MustBeUserKey			= cstCustomChild.ParentKey.MustBeUserKey;
		pCustomChild.ParentKey.MaximumCharacters		= cstCustomChild.ParentKey.MaximumCharacters;
		pCustomChild.ParentKey.MinimumCharacters		= cstCustomChild.ParentKey.MinimumCharacters;
		pCustomChild.ParentKey.Value					= cstCustomChild.ParentKey.Value;
		pCustomChild.ParentKey.Key					= cstCustomChild.ParentKey.Key;
		pCustomChild.ParentKey.OptionListDefined				= cstCustomChild.ParentKey.OptionListDefined;
		pCustomChild.ParentKey.OptionListExclusive			= cstCustomChild.ParentKey.OptionListExclusive;
		pCustomChild.ParentKey.Mandatory				= cstCustomChild.ParentKey.Mandatory;
		pCustomChild.ParentKey.OptionListId			= cstCustomChild.ParentKey.OptionListId;
		pCustomChild.ParentKey.ResourceId			= cstCustomChild.ParentKey.ResourceId;
		pCustomChild.ParentKey.Modifiable			= cstCustomChild.ParentKey.Modifiable;
		pCustomChild.ParentKey.FieldLabel			= cstCustomChild.ParentKey.FieldLabel;
		pCustomChild.ParentKey.FieldName				= cstCustomChild.ParentKey.FieldName;
		pCustomChild.ParentKey.Tag					= cstCustomChild.ParentKey.Tag;
		// Creator copy-back, the same fifteen-property group as ParentKey.
		pCustomChild.Creator.MustBeUserOrGroupKey	= cstCustomChild.Creator.MustBeUserOrGroupKey;
		pCustomChild.Creator.MustBeUserKey			= cstCustomChild.Creator.MustBeUserKey;
		pCustomChild.Creator.MaximumCharacters		= cstCustomChild.Creator.MaximumCharacters;
		pCustomChild.Creator.MinimumCharacters		= cstCustomChild.Creator.MinimumCharacters;
		pCustomChild.Creator.Value					= cstCustomChild.Creator.Value;
		pCustomChild.Creator.Key					= cstCustomChild.Creator.Key;
		pCustomChild.Creator.OptionListDefined					= cstCustomChild.Creator.OptionListDefined;
		pCustomChild.Creator.OptionListExclusive				= cstCustomChild.Creator.OptionListExclusive;
		pCustomChild.Creator.Mandatory					= cstCustomChild.Creator.Mandatory;
		pCustomChild.Creator.OptionListId				= cstCustomChild.Creator.OptionListId;
		pCustomChild.Creator.ResourceId					= cstCustomChild.Creator.ResourceId;
		pCustomChild.Creator.Modifiable					= cstCustomChild.Creator.Modifiable;
		pCustomChild.Creator.FieldLabel					= cstCustomChild.Creator.FieldLabel;
		pCustomChild.Creator.FieldName					= cstCustomChild.Creator.FieldName;
		pCustomChild.Creator.Tag						= cstCustomChild.Creator.Tag;
		// Date fields copy back NullPossible and all three value parts. The caller gets the
		// backend's view of every part, including parts it left null in the request.
		pCustomChild.CreationDate.NullPossible			= cstCustomChild.CreationDate.NullPossible;
		// Parts the caller left null come back holding whatever the record has after Update, not
		// null.
		pCustomChild.CreationDate.TimeValue				= cstCustomChild.CreationDate.TimeValue;
		pCustomChild.CreationDate.DateValue				= cstCustomChild.CreationDate.DateValue;
		pCustomChild.CreationDate.Value				= cstCustomChild.CreationDate.Value;
		// The three pattern strings come from static members of MxDateTime, not from the record.
		// Every date field in the response therefore carries the same pattern values.
		pCustomChild.CreationDate.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.CreationDate.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.CreationDate.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.CreationDate.Key				= cstCustomChild.CreationDate.Key;
		pCustomChild.CreationDate.OptionListDefined				= cstCustomChild.CreationDate.OptionListDefined;
		pCustomChild.CreationDate.OptionListExclusive			= cstCustomChild.CreationDate.OptionListExclusive;
		pCustomChild.CreationDate.Mandatory				= cstCustomChild.CreationDate.Mandatory;
		pCustomChild.CreationDate.OptionListId			= cstCustomChild.CreationDate.OptionListId;
		pCustomChild.CreationDate.ResourceId			= cstCustomChild.CreationDate.ResourceId;
		pCustomChild.CreationDate.Modifiable			= cstCustomChild.CreationDate.Modifiable;
		pCustomChild.CreationDate.FieldLabel			= cstCustomChild.CreationDate.FieldLabel;
		pCustomChild.CreationDate.FieldName				= cstCustomChild.CreationDate.FieldName;
		pCustomChild.CreationDate.Tag					= cstCustomChild.CreationDate.Tag;
		// Owner copy-back, the text-style group of fifteen properties.
		pCustomChild.Owner.MustBeUserOrGroupKey	= cstCustomChild.Owner.MustBeUserOrGroupKey;
		pCustomChild.Owner.MustBeUserKey			= cstCustomChild.Owner.MustBeUserKey;
		pCustomChild.Owner.MaximumCharacters		= cstCustomChild.Owner.MaximumCharacters;
		pCustomChild.Owner.MinimumCharacters		= cstCustomChild.Owner.MinimumCharacters;
		pCustomChild.Owner.Value					= cstCustomChild.Owner.Value;
		pCustomChild.Owner.Key					= cstCustomChild.Owner.Key;
		pCustomChild.Owner.OptionListDefined					= cstCustomChild.Owner.OptionListDefined;
		pCustomChild.Owner.OptionListExclusive				= cstCustomChild.Owner.OptionListExclusive;
		pCustomChild.Owner.Mandatory					= cstCustomChild.Owner.Mandatory;
		pCustomChild.Owner.OptionListId				= cstCustomChild.Owner.OptionListId;
		pCustomChild.Owner.ResourceId				= cstCustomChild.Owner.ResourceId;
		pCustomChild.Owner.Modifiable				= cstCustomChild.Owner.Modifiable;
		pCustomChild.Owner.FieldLabel				= cstCustomChild.Owner.FieldLabel;
		pCustomChild.Owner.FieldName					= cstCustomChild.Owner.FieldName;
		pCustomChild.Owner.Tag						= cstCustomChild.Owner.Tag;
		// ReadAccess copy-back, also fifteen properties. Its value returns even when the caller's
		// null was ignored in the fill section.
		pCustomChild.ReadAccess.MustBeUserOrGroupKey	= cstCustomChild.ReadAccess.MustBeUserOrGroupKey;
		pCustomChild.ReadAccess.MustBeUserKey			= cstCustomChild.ReadAccess.MustBeUserKey;
		pCustomChild.ReadAccess.MaximumCharacters		= cstCustomChild.ReadAccess.MaximumCharacters;
		pCustomChild.ReadAccess.MinimumCharacters		= cstCustomChild.ReadAccess.MinimumCharacters;
		pCustomChild.ReadAccess.Value					= cstCustomChild.ReadAccess.Value;
		pCustomChild.ReadAccess.Key					= cstCustomChild.ReadAccess.Key;
		pCustomChild.ReadAccess.OptionListDefined				= cstCustomChild.ReadAccess.OptionListDefined;
		pCustomChild.ReadAccess.OptionListExclusive				= cstCustomChild.ReadAccess.OptionListExclusive;
		pCustomChild.ReadAccess.Mandatory				= cstCustomChild.ReadAccess.Mandatory;
		pCustomChild.ReadAccess.OptionListId			= cstCustomChild.ReadAccess.OptionListId;
		pCustomChild.ReadAccess.ResourceId				= cstCustomChild.ReadAccess.ResourceId;
		pCustomChild.ReadAccess.Modifiable				= cstCustomChild.ReadAccess.Modifiable;
		pCustomChild.ReadAccess.FieldLabel				= cstCustomChild.ReadAccess.FieldLabel;
		pCustomChild.ReadAccess.FieldName				= cstCustomChild.ReadAccess.FieldName;
		pCustomChild.ReadAccess.Tag						= cstCustomChild.ReadAccess.Tag;
		// ApplicationId copy-back group.
		pCustomChild.ApplicationId.MustBeUserOrGroupKey	= cstCustomChild.ApplicationId.MustBeUserOrGroupKey;
		pCustomChild.ApplicationId.MustBeUserKey			= cstCustomChild.ApplicationId.MustBeUserKey;
		pCustomChild.ApplicationId.MaximumCharacters		= cstCustomChild.ApplicationId.MaximumCharacters;
		pCustomChild.ApplicationId.MinimumCharacters		= cstCustomChild.ApplicationId.MinimumCharacters;
		pCustomChild.ApplicationId.Value					= cstCustomChild.ApplicationId.Value;
		pCustomChild.ApplicationId.Key					= cstCustomChild.ApplicationId.Key;
		pCustomChild.ApplicationId.OptionListDefined				= cstCustomChild.ApplicationId.OptionListDefined;
		pCustomChild.ApplicationId.OptionListExclusive				= cstCustomChild.ApplicationId.OptionListExclusive;
		pCustomChild.ApplicationId.Mandatory				= cstCustomChild.ApplicationId.Mandatory;
		pCustomChild.ApplicationId.OptionListId			= cstCustomChild.ApplicationId.OptionListId;
		pCustomChild.ApplicationId.ResourceId				= cstCustomChild.ApplicationId.ResourceId;
		pCustomChild.ApplicationId.Modifiable				= cstCustomChild.ApplicationId.Modifiable;
		pCustomChild.ApplicationId.FieldLabel				= cstCustomChild.ApplicationId.FieldLabel;
		pCustomChild.ApplicationId.FieldName				= cstCustomChild.ApplicationId.FieldName;
		pCustomChild.ApplicationId.Tag					= cstCustomChild.ApplicationId.Tag;
		// Name copy-back group.
		pCustomChild.Name.MustBeUserOrGroupKey	= cstCustomChild.Name.MustBeUserOrGroupKey;
		pCustomChild.Name.MustBeUserKey			= cstCustomChild.Name.MustBeUserKey;
		pCustomChild.Name.MaximumCharacters		= cstCustomChild.Name.MaximumCharacters;
		pCustomChild.Name.MinimumCharacters		= cstCustomChild.Name.MinimumCharacters;
		pCustomChild.Name.Value					= cstCustomChild.Name.Value;
		pCustomChild.Name.Key					= cstCustomChild.Name.Key;
		pCustomChild.Name.OptionListDefined				= cstCustomChild.Name.OptionListDefined;
		pCustomChild.Name.OptionListExclusive				= cstCustomChild.Name.OptionListExclusive;
		pCustomChild.Name.Mandatory				= cstCustomChild.Name.Mandatory;
		pCustomChild.Name.OptionListId			= cstCustomChild.Name.OptionListId;
		pCustomChild.Name.ResourceId				= cstCustomChild.Name.ResourceId;
		pCustomChild.Name.Modifiable				= cstCustomChild.Name.Modifiable;
		pCustomChild.Name.FieldLabel				= cstCustomChild.Name.FieldLabel;
		pCustomChild.Name.FieldName				= cstCustomChild.Name.FieldName;
		pCustomChild.Name.Tag					= cstCustomChild.Name.Tag;
		// Description copy-back group, the same fifteen properties in the same order.
		pCustomChild.Description.MustBeUserOrGroupKey	= cstCustomChild.Description.MustBeUserOrGroupKey;
		pCustomChild.Description.MustBeUserKey			= cstCustomChild.Description.MustBeUserKey;
		pCustomChild.Description.MaximumCharacters		= cstCustomChild.Description.MaximumCharacters;
		pCustomChild.Description.MinimumCharacters		= cstCustomChild.Description.MinimumCharacters;
		pCustomChild.Description.Value					= cstCustomChild.Description.Value;
		pCustomChild.Description.Key					= cstCustomChild.Description.Key;
		pCustomChild.Description.OptionListDefined				= cstCustomChild.Description.OptionListDefined;
		pCustomChild.Description.OptionListExclusive				= cstCustomChild.Description.OptionListExclusive;
		pCustomChild.Description.Mandatory				= cstCustomChild.Description.Mandatory;
		pCustomChild.Description.OptionListId			= cstCustomChild.Description.OptionListId;
		pCustomChild.Description.ResourceId				= cstCustomChild.Description.ResourceId;
		pCustomChild.Description.Modifiable				= cstCustomChild.Description.Modifiable;
		pCustomChild.Description.FieldLabel				= cstCustomChild.Description.FieldLabel;
		pCustomChild.Description.FieldName				= cstCustomChild.Description.FieldName;
		pCustomChild.Description.Tag					= cstCustomChild.Description.Tag;
		// The Text1 to Text4 groups are identical apart from the property name. Keep the fill
		// section and this section in step when adding or removing a field.
		pCustomChild.Text1.MustBeUserOrGroupKey	= cstCustomChild.Text1.MustBeUserOrGroupKey;
		pCustomChild.Text1.MustBeUserKey			= cstCustomChild.Text1.MustBeUserKey;
		pCustomChild.Text1.MaximumCharacters		= cstCustomChild.Text1.MaximumCharacters;
		pCustomChild.Text1.MinimumCharacters		= cstCustomChild.Text1.MinimumCharacters;
		pCustomChild.Text1.Value					= cstCustomChild.Text1.Value;
		pCustomChild.Text1.Key					= cstCustomChild.Text1.Key;
		pCustomChild.Text1.OptionListDefined				= cstCustomChild.Text1.OptionListDefined;
		pCustomChild.Text1.OptionListExclusive				= cstCustomChild.Text1.OptionListExclusive;
		pCustomChild.Text1.Mandatory				= cstCustomChild.Text1.Mandatory;
		pCustomChild.Text1.OptionListId			= cstCustomChild.Text1.OptionListId;
		pCustomChild.Text1.ResourceId				= cstCustomChild.Text1.ResourceId;
		pCustomChild.Text1.Modifiable				= cstCustomChild.Text1.Modifiable;
		pCustomChild.Text1.FieldLabel				= cstCustomChild.Text1.FieldLabel;
		pCustomChild.Text1.FieldName				= cstCustomChild.Text1.FieldName;
		pCustomChild.Text1.Tag					= cstCustomChild.Text1.Tag;
		pCustomChild.Text2.MustBeUserOrGroupKey	= cstCustomChild.Text2.MustBeUserOrGroupKey;
		pCustomChild.Text2.MustBeUserKey			= cstCustomChild.Text2.MustBeUserKey;
		pCustomChild.Text2.MaximumCharacters		= cstCustomChild.Text2.MaximumCharacters;
		pCustomChild.Text2.MinimumCharacters		= cstCustomChild.Text2.MinimumCharacters;
		pCustomChild.Text2.Value					= cstCustomChild.Text2.Value;
		pCustomChild.Text2.Key					= cstCustomChild.Text2.Key;
		pCustomChild.Text2.OptionListDefined				= cstCustomChild.Text2.OptionListDefined;
		pCustomChild.Text2.OptionListExclusive				= cstCustomChild.Text2.OptionListExclusive;
		pCustomChild.Text2.Mandatory				= cstCustomChild.Text2.Mandatory;
		pCustomChild.Text2.OptionListId			= cstCustomChild.Text2.OptionListId;
		pCustomChild.Text2.ResourceId				= cstCustomChild.Text2.ResourceId;
		pCustomChild.Text2.Modifiable				= cstCustomChild.Text2.Modifiable;
		pCustomChild.Text2.FieldLabel				= cstCustomChild.Text2.FieldLabel;
		pCustomChild.Text2.FieldName				= cstCustomChild.Text2.FieldName;
		pCustomChild.Text2.Tag					= cstCustomChild.Text2.Tag;
		pCustomChild.Text3.MustBeUserOrGroupKey	= cstCustomChild.Text3.MustBeUserOrGroupKey;
		pCustomChild.Text3.MustBeUserKey			= cstCustomChild.Text3.MustBeUserKey;
		pCustomChild.Text3.MaximumCharacters		= cstCustomChild.Text3.MaximumCharacters;
		pCustomChild.Text3.MinimumCharacters		= cstCustomChild.Text3.MinimumCharacters;
		pCustomChild.Text3.Value					= cstCustomChild.Text3.Value;
		pCustomChild.Text3.Key					= cstCustomChild.Text3.Key;
		pCustomChild.Text3.OptionListDefined				= cstCustomChild.Text3.OptionListDefined;
		pCustomChild.Text3.OptionListExclusive				= cstCustomChild.Text3.OptionListExclusive;
		pCustomChild.Text3.Mandatory				= cstCustomChild.Text3.Mandatory;
		pCustomChild.Text3.OptionListId			= cstCustomChild.Text3.OptionListId;
		pCustomChild.Text3.ResourceId				= cstCustomChild.Text3.ResourceId;
		pCustomChild.Text3.Modifiable				= cstCustomChild.Text3.Modifiable;
		pCustomChild.Text3.FieldLabel				= cstCustomChild.Text3.FieldLabel;
		pCustomChild.Text3.FieldName				= cstCustomChild.Text3.FieldName;
		pCustomChild.Text3.Tag					= cstCustomChild.Text3.Tag;
		pCustomChild.Text4.MustBeUserOrGroupKey	= cstCustomChild.Text4.MustBeUserOrGroupKey;
		pCustomChild.Text4.MustBeUserKey			= cstCustomChild.Text4.MustBeUserKey;
		pCustomChild.Text4.MaximumCharacters		= cstCustomChild.Text4.MaximumCharacters;
		pCustomChild.Text4.MinimumCharacters		= cstCustomChild.Text4.MinimumCharacters;
		pCustomChild.Text4.Value					= cstCustomChild.Text4.Value;
		pCustomChild.Text4.Key					= cstCustomChild.Text4.Key;
		pCustomChild.Text4.OptionListDefined				= cstCustomChild.Text4.OptionListDefined;
		pCustomChild.Text4.OptionListExclusive				= cstCustomChild.Text4.OptionListExclusive;
		pCustomChild.Text4.Mandatory				= cstCustomChild.Text4.Mandatory;
		pCustomChild.Text4.OptionListId			= cstCustomChild.Text4.OptionListId;
		pCustomChild.Text4.ResourceId				= cstCustomChild.Text4.ResourceId;
		pCustomChild.Text4.Modifiable				= cstCustomChild.Text4.Modifiable;
		pCustomChild.Text4.FieldLabel				= cstCustomChild.Text4.FieldLabel;
		pCustomChild.Text4.FieldName				= cstCustomChild.Text4.FieldName;
		pCustomChild.Text4.Tag					= cstCustomChild.Text4.Tag;
		// Number fields copy back Value first and have thirteen properties per group: value,
		// range, key, option-list settings, mandatory flag, ids, Modifiable, label, name and tag.
		pCustomChild.Number1.Value					= cstCustomChild.Number1.Value;
		pCustomChild.Number1.MaximumValue			= cstCustomChild.Number1.MaximumValue;
		pCustomChild.Number1.MinimumValue			= cstCustomChild.Number1.MinimumValue;
		pCustomChild.Number1.Key					= cstCustomChild.Number1.Key;
		pCustomChild.Number1.OptionListDefined					= cstCustomChild.Number1.OptionListDefined;
		pCustomChild.Number1.OptionListExclusive				= cstCustomChild.Number1.OptionListExclusive;
		pCustomChild.Number1.Mandatory					= cstCustomChild.Number1.Mandatory;
		pCustomChild.Number1.OptionListId				= cstCustomChild.Number1.OptionListId;
		pCustomChild.Number1.ResourceId					= cstCustomChild.Number1.ResourceId;
		// Number fields send Modifiable back like every other field, so the caller can see which
		// of the eight slots the fill section will write on a later call.
		pCustomChild.Number1.Modifiable					= cstCustomChild.Number1.Modifiable;
		pCustomChild.Number1.FieldLabel					= cstCustomChild.Number1.FieldLabel;
		pCustomChild.Number1.FieldName					= cstCustomChild.Number1.FieldName;
		pCustomChild.Number1.Tag						= cstCustomChild.Number1.Tag;
		pCustomChild.Number2.Value					= cstCustomChild.Number2.Value;
		pCustomChild.Number2.MaximumValue			= cstCustomChild.Number2.MaximumValue;
		pCustomChild.Number2.MinimumValue			= cstCustomChild.Number2.MinimumValue;
		pCustomChild.Number2.Key					= cstCustomChild.Number2.Key;
		pCustomChild.Number2.OptionListDefined					= cstCustomChild.Number2.OptionListDefined;
		pCustomChild.Number2.OptionListExclusive				= cstCustomChild.Number2.OptionListExclusive;
		pCustomChild.Number2.Mandatory					= cstCustomChild.Number2.Mandatory;
		pCustomChild.Number2.OptionListId				= cstCustomChild.Number2.OptionListId;
		pCustomChild.Number2.ResourceId					= cstCustomChild.Number2.ResourceId;
		pCustomChild.Number2.Modifiable					= cstCustomChild.Number2.Modifiable;
		pCustomChild.Number2.FieldLabel					= cstCustomChild.Number2.FieldLabel;
		pCustomChild.Number2.FieldName					= cstCustomChild.Number2.FieldName;
		pCustomChild.Number2.Tag						= cstCustomChild.Number2.Tag;
		pCustomChild.Number3.Value					= cstCustomChild.Number3.Value;
		pCustomChild.Number3.MaximumValue			= cstCustomChild.Number3.MaximumValue;
		pCustomChild.Number3.MinimumValue			= cstCustomChild.Number3.MinimumValue;
		pCustomChild.Number3.Key					= cstCustomChild.Number3.Key;
		pCustomChild.Number3.OptionListDefined					= cstCustomChild.Number3.OptionListDefined;
		pCustomChild.Number3.OptionListExclusive				= cstCustomChild.Number3.OptionListExclusive;
		pCustomChild.Number3.Mandatory					= cstCustomChild.Number3.Mandatory;
		pCustomChild.Number3.OptionListId				= cstCustomChild.Number3.OptionListId;
		pCustomChild.Number3.ResourceId					= cstCustomChild.Number3.ResourceId;
		pCustomChild.Number3.Modifiable					= cstCustomChild.Number3.Modifiable;
		pCustomChild.Number3.FieldLabel					= cstCustomChild.Number3.FieldLabel;
		pCustomChild.Number3.FieldName					= cstCustomChild.Number3.FieldName;
		pCustomChild.Number3.Tag						= cstCustomChild.Number3.Tag;
		pCustomChild.Number4.Value					= cstCustomChild.Number4.Value;
		pCustomChild.Number4.MaximumValue			= cstCustomChild.Number4.MaximumValue;
		pCustomChild.Number4.MinimumValue			= cstCustomChild.Number4.MinimumValue;
		pCustomChild.Number4.Key					= cstCustomChild.Number4.Key;
		pCustomChild.Number4.OptionListDefined					= cstCustomChild.Number4.OptionListDefined;
		pCustomChild.Number4.OptionListExclusive				= cstCustomChild.Number4.OptionListExclusive;
		pCustomChild.Number4.Mandatory					= cstCustomChild.Number4.Mandatory;
		pCustomChild.Number4.OptionListId				= cstCustomChild.Number4.OptionListId;
		pCustomChild.Number4.ResourceId					= cstCustomChild.Number4.ResourceId;
		pCustomChild.Number4.Modifiable					= cstCustomChild.Number4.Modifiable;
		pCustomChild.Number4.FieldLabel					= cstCustomChild.Number4.FieldLabel;
		pCustomChild.Number4.FieldName					= cstCustomChild.Number4.FieldName;
		pCustomChild.Number4.Tag						= cstCustomChild.Number4.Tag;
		pCustomChild.Number5.Value					= cstCustomChild.Number5.Value;
		pCustomChild.Number5.MaximumValue			= cstCustomChild.Number5.MaximumValue;
		pCustomChild.Number5.MinimumValue			= cstCustomChild.Number5.MinimumValue;
		pCustomChild.Number5.Key					= cstCustomChild.Number5.Key;
		pCustomChild.Number5.OptionListDefined					= cstCustomChild.Number5.OptionListDefined;
		pCustomChild.Number5.OptionListExclusive				= cstCustomChild.Number5.OptionListExclusive;
		pCustomChild.Number5.Mandatory					= cstCustomChild.Number5.Mandatory;
		pCustomChild.Number5.OptionListId				= cstCustomChild.Number5.OptionListId;
		pCustomChild.Number5.ResourceId					= cstCustomChild.Number5.ResourceId;
		pCustomChild.Number5.Modifiable					= cstCustomChild.Number5.Modifiable;
		pCustomChild.Number5.FieldLabel					= cstCustomChild.Number5.FieldLabel;
		pCustomChild.Number5.FieldName					= cstCustomChild.Number5.FieldName;
		pCustomChild.Number5.Tag						= cstCustomChild.Number5.Tag;
		pCustomChild.Number6.Value					= cstCustomChild.Number6.Value;
		pCustomChild.Number6.MaximumValue			= cstCustomChild.Number6.MaximumValue;
		pCustomChild.Number6.MinimumValue			= cstCustomChild.Number6.MinimumValue;
		pCustomChild.Number6.Key					= cstCustomChild.Number6.Key;
		pCustomChild.Number6.OptionListDefined					= cstCustomChild.Number6.OptionListDefined;
		pCustomChild.Number6.OptionListExclusive				= cstCustomChild.Number6.OptionListExclusive;
		pCustomChild.Number6.Mandatory					= cstCustomChild.Number6.Mandatory;
		pCustomChild.Number6.OptionListId				= cstCustomChild.Number6.OptionListId;
		pCustomChild.Number6.ResourceId					= cstCustomChild.Number6.ResourceId;
		pCustomChild.Number6.Modifiable					= cstCustomChild.Number6.Modifiable;
		pCustomChild.Number6.FieldLabel					= cstCustomChild.Number6.FieldLabel;
		pCustomChild.Number6.FieldName					= cstCustomChild.Number6.FieldName;
		pCustomChild.Number6.Tag						= cstCustomChild.Number6.Tag;
		pCustomChild.Number7.Value					= cstCustomChild.Number7.Value;
		pCustomChild.Number7.MaximumValue			= cstCustomChild.Number7.MaximumValue;
		pCustomChild.Number7.MinimumValue			= cstCustomChild.Number7.MinimumValue;
		pCustomChild.Number7.Key					= cstCustomChild.Number7.Key;
		pCustomChild.Number7.OptionListDefined					= cstCustomChild.Number7.OptionListDefined;
		pCustomChild.Number7.OptionListExclusive				= cstCustomChild.Number7.OptionListExclusive;
		pCustomChild.Number7.Mandatory					= cstCustomChild.Number7.Mandatory;
		pCustomChild.Number7.OptionListId				= cstCustomChild.Number7.OptionListId;
		pCustomChild.Number7.ResourceId					= cstCustomChild.Number7.ResourceId;
		pCustomChild.Number7.Modifiable					= cstCustomChild.Number7.Modifiable;
		pCustomChild.Number7.FieldLabel					= cstCustomChild.Number7.FieldLabel;
		pCustomChild.Number7.FieldName					= cstCustomChild.Number7.FieldName;
		pCustomChild.Number7.Tag						= cstCustomChild.Number7.Tag;
		pCustomChild.Number8.Value					= cstCustomChild.Number8.Value;
		pCustomChild.Number8.MaximumValue			= cstCustomChild.Number8.MaximumValue;
		pCustomChild.Number8.MinimumValue			= cstCustomChild.Number8.MinimumValue;
		pCustomChild.Number8.Key					= cstCustomChild.Number8.Key;
		pCustomChild.Number8.OptionListDefined					= cstCustomChild.Number8.OptionListDefined;
		pCustomChild.Number8.OptionListExclusive				= cstCustomChild.Number8.OptionListExclusive;
		pCustomChild.Number8.Mandatory					= cstCustomChild.Number8.Mandatory;
		pCustomChild.Number8.OptionListId				= cstCustomChild.Number8.OptionListId;
		pCustomChild.Number8.ResourceId					= cstCustomChild.Number8.ResourceId;
		pCustomChild.Number8.Modifiable					= cstCustomChild.Number8.Modifiable;
		pCustomChild.Number8.FieldLabel					= cstCustomChild.Number8.FieldLabel;
		pCustomChild.Number8.FieldName					= cstCustomChild.Number8.FieldName;
		pCustomChild.Number8.Tag						= cstCustomChild.Number8.Tag;
		// Date1 to Date4 repeat the CreationDate copy-back group of seventeen properties.
		pCustomChild.Date1.NullPossible			= cstCustomChild.Date1.NullPossible;
		pCustomChild.Date1.TimeValue			= cstCustomChild.Date1.TimeValue;
		pCustomChild.Date1.DateValue			= cstCustomChild.Date1.DateValue;
		pCustomChild.Date1.Value			= cstCustomChild.Date1.Value;
		// These are the same static patterns used for every other date field in this response.
		pCustomChild.Date1.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.Date1.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.Date1.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.Date1.Key				= cstCustomChild.Date1.Key;
		pCustomChild.Date1.OptionListDefined				= cstCustomChild.Date1.OptionListDefined;
		pCustomChild.Date1.OptionListExclusive				= cstCustomChild.Date1.OptionListExclusive;
		pCustomChild.Date1.Mandatory				= cstCustomChild.Date1.Mandatory;
		pCustomChild.Date1.OptionListId			= cstCustomChild.Date1.OptionListId;
		pCustomChild.Date1.ResourceId			= cstCustomChild.Date1.ResourceId;
		pCustomChild.Date1.Modifiable			= cstCustomChild.Date1.Modifiable;
		pCustomChild.Date1.FieldLabel			= cstCustomChild.Date1.FieldLabel;
		pCustomChild.Date1.FieldName				= cstCustomChild.Date1.FieldName;
		pCustomChild.Date1.Tag					= cstCustomChild.Date1.Tag;
		pCustomChild.Date2.NullPossible			= cstCustomChild.Date2.NullPossible;
		pCustomChild.Date2.TimeValue			= cstCustomChild.Date2.TimeValue;
		pCustomChild.Date2.DateValue			= cstCustomChild.Date2.DateValue;
		pCustomChild.Date2.Value			= cstCustomChild.Date2.Value;
		pCustomChild.Date2.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.Date2.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.Date2.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.Date2.Key				= cstCustomChild.Date2.Key;
		pCustomChild.Date2.OptionListDefined				= cstCustomChild.Date2.OptionListDefined;
		pCustomChild.Date2.OptionListExclusive				= cstCustomChild.Date2.OptionListExclusive;
		pCustomChild.Date2.Mandatory				= cstCustomChild.Date2.Mandatory;
		pCustomChild.Date2.OptionListId			= cstCustomChild.Date2.OptionListId;
		pCustomChild.Date2.ResourceId			= cstCustomChild.Date2.ResourceId;
		pCustomChild.Date2.Modifiable			= cstCustomChild.Date2.Modifiable;
		pCustomChild.Date2.FieldLabel			= cstCustomChild.Date2.FieldLabel;
		pCustomChild.Date2.FieldName				= cstCustomChild.Date2.FieldName;
		pCustomChild.Date2.Tag					= cstCustomChild.Date2.Tag;
		pCustomChild.Date3.NullPossible			= cstCustomChild.Date3.NullPossible;
		pCustomChild.Date3.TimeValue			= cstCustomChild.Date3.TimeValue;
		pCustomChild.Date3.DateValue			= cstCustomChild.Date3.DateValue;
		pCustomChild.Date3.Value			= cstCustomChild.Date3.Value;
		pCustomChild.Date3.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.Date3.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.Date3.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.Date3.Key				= cstCustomChild.Date3.Key;
		pCustomChild.Date3.OptionListDefined				= cstCustomChild.Date3.OptionListDefined;
		pCustomChild.Date3.OptionListExclusive				= cstCustomChild.Date3.OptionListExclusive;
		pCustomChild.Date3.Mandatory				= cstCustomChild.Date3.Mandatory;
		pCustomChild.Date3.OptionListId			= cstCustomChild.Date3.OptionListId;
		pCustomChild.Date3.ResourceId			= cstCustomChild.Date3.ResourceId;
		pCustomChild.Date3.Modifiable			= cstCustomChild.Date3.Modifiable;
		pCustomChild.Date3.FieldLabel			= cstCustomChild.Date3.FieldLabel;
		pCustomChild.Date3.FieldName				= cstCustomChild.Date3.FieldName;
		pCustomChild.Date3.Tag					= cstCustomChild.Date3.Tag;
		pCustomChild.Date4.NullPossible			= cstCustomChild.Date4.NullPossible;
		pCustomChild.Date4.TimeValue			= cstCustomChild.Date4.TimeValue;
		pCustomChild.Date4.DateValue			= cstCustomChild.Date4.DateValue;
		pCustomChild.Date4.Value			= cstCustomChild.Date4.Value;
		pCustomChild.Date4.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.Date4.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.Date4.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.Date4.Key				= cstCustomChild.Date4.Key;
		pCustomChild.Date4.OptionListDefined				= cstCustomChild.Date4.OptionListDefined;
		pCustomChild.Date4.OptionListExclusive				= cstCustomChild.Date4.OptionListExclusive;
		pCustomChild.Date4.Mandatory				= cstCustomChild.Date4.Mandatory;
		pCustomChild.Date4.OptionListId			= cstCustomChild.Date4.OptionListId;
		pCustomChild.Date4.ResourceId			= cstCustomChild.Date4.ResourceId;
		pCustomChild.Date4.Modifiable			= cstCustomChild.Date4.Modifiable;
		pCustomChild.Date4.FieldLabel			= cstCustomChild.Date4.FieldLabel;
		pCustomChild.Date4.FieldName				= cstCustomChild.Date4.FieldName;
		pCustomChild.Date4.Tag					= cstCustomChild.Date4.Tag;
		// Currency fields add DecimalPlaces to the numeric group, giving fourteen properties each.
		pCustomChild.Currency1.DecimalPlaces			= cstCustomChild.Currency1.DecimalPlaces;
		pCustomChild.Currency1.MaximumValue			= cstCustomChild.Currency1.MaximumValue;
		pCustomChild.Currency1.MinimumValue			= cstCustomChild.Currency1.MinimumValue;
		pCustomChild.Currency1.Value					= cstCustomChild.Currency1.Value;
		pCustomChild.Currency1.Key					= cstCustomChild.Currency1.Key;
		pCustomChild.Currency1.OptionListDefined					= cstCustomChild.Currency1.OptionListDefined;
		pCustomChild.Currency1.OptionListExclusive				= cstCustomChild.Currency1.OptionListExclusive;
		pCustomChild.Currency1.Mandatory					= cstCustomChild.Currency1.Mandatory;
		pCustomChild.Currency1.OptionListId				= cstCustomChild.Currency1.OptionListId;
		pCustomChild.Currency1.ResourceId					= cstCustomChild.Currency1.ResourceId;
		pCustomChild.Currency1.Modifiable					= cstCustomChild.Currency1.Modifiable;
		pCustomChild.Currency1.FieldLabel					= cstCustomChild.Currency1.FieldLabel;
		pCustomChild.Currency1.FieldName					= cstCustomChild.Currency1.FieldName;
		pCustomChild.Currency1.Tag						= cstCustomChild.Currency1.Tag;
		pCustomChild.Currency2.DecimalPlaces			= cstCustomChild.Currency2.DecimalPlaces;
		pCustomChild.Currency2.MaximumValue			= cstCustomChild.Currency2.MaximumValue;
		pCustomChild.Currency2.MinimumValue			= cstCustomChild.Currency2.MinimumValue;
		pCustomChild.Currency2.Value					= cstCustomChild.Currency2.Value;
		pCustomChild.Currency2.Key					= cstCustomChild.Currency2.Key;
		pCustomChild.Currency2.OptionListDefined					= cstCustomChild.Currency2.OptionListDefined;
		pCustomChild.Currency2.OptionListExclusive				= cstCustomChild.Currency2.OptionListExclusive;
		pCustomChild.Currency2.Mandatory					= cstCustomChild.Currency2.Mandatory;
		pCustomChild.Currency2.OptionListId				= cstCustomChild.Currency2.OptionListId;
		pCustomChild.Currency2.ResourceId					= cstCustomChild.Currency2.ResourceId;
		pCustomChild.Currency2.Modifiable					= cstCustomChild.Currency2.Modifiable;
		pCustomChild.Currency2.FieldLabel					= cstCustomChild.Currency2.FieldLabel;
		pCustomChild.Currency2.FieldName					= cstCustomChild.Currency2.FieldName;
		pCustomChild.Currency2.Tag						= cstCustomChild.Currency2.Tag;
		pCustomChild.Currency3.DecimalPlaces			= cstCustomChild.Currency3.DecimalPlaces;
		pCustomChild.Currency3.MaximumValue			= cstCustomChild.Currency3.MaximumValue;
		pCustomChild.Currency3.MinimumValue			= cstCustomChild.Currency3.MinimumValue;
		pCustomChild.Currency3.Value					= cstCustomChild.Currency3.Value;
		pCustomChild.Currency3.Key					= cstCustomChild.Currency3.Key;
		pCustomChild.Currency3.OptionListDefined					= cstCustomChild.Currency3.OptionListDefined;
		pCustomChild.Currency3.OptionListExclusive				= cstCustomChild.Currency3.OptionListExclusive;
		pCustomChild.Currency3.Mandatory					= cstCustomChild.Currency3.Mandatory;
		pCustomChild.Currency3.OptionListId				= cstCustomChild.Currency3.OptionListId;
		pCustomChild.Currency3.ResourceId					= cstCustomChild.Currency3.ResourceId;
		pCustomChild.Currency3.Modifiable					= cstCustomChild.Currency3.Modifiable;
		pCustomChild.Currency3.FieldLabel					= cstCustomChild.Currency3.FieldLabel;
		pCustomChild.Currency3.FieldName					= cstCustomChild.Currency3.FieldName;
		pCustomChild.Currency3.Tag						= cstCustomChild.Currency3.Tag;
		pCustomChild.Currency4.DecimalPlaces			= cstCustomChild.Currency4.DecimalPlaces;
		pCustomChild.Currency4.MaximumValue			= cstCustomChild.Currency4.MaximumValue;
		pCustomChild.Currency4.MinimumValue			= cstCustomChild.Currency4.MinimumValue;
		pCustomChild.Currency4.Value					= cstCustomChild.Currency4.Value;
		pCustomChild.Currency4.Key					= cstCustomChild.Currency4.Key;
		pCustomChild.Currency4.OptionListDefined					= cstCustomChild.Currency4.OptionListDefined;
		pCustomChild.Currency4.OptionListExclusive				= cstCustomChild.Currency4.OptionListExclusive;
		pCustomChild.Currency4.Mandatory					= cstCustomChild.Currency4.Mandatory;
		pCustomChild.Currency4.OptionListId				= cstCustomChild.Currency4.OptionListId;
		pCustomChild.Currency4.ResourceId					= cstCustomChild.Currency4.ResourceId;
		pCustomChild.Currency4.Modifiable					= cstCustomChild.Currency4.Modifiable;
		pCustomChild.Currency4.FieldLabel					= cstCustomChild.Currency4.FieldLabel;
		pCustomChild.Currency4.FieldName					= cstCustomChild.Currency4.FieldName;
		pCustomChild.Currency4.Tag						= cstCustomChild.Currency4.Tag;
		// ModifiedBy copy-back, the text-style fifteen-property group.
		pCustomChild.ModifiedBy.MustBeUserOrGroupKey	= cstCustomChild.ModifiedBy.MustBeUserOrGroupKey;
		pCustomChild.ModifiedBy.MustBeUserKey			= cstCustomChild.ModifiedBy.MustBeUserKey;
		pCustomChild.ModifiedBy.MaximumCharacters		= cstCustomChild.ModifiedBy.MaximumCharacters;
		pCustomChild.ModifiedBy.MinimumCharacters		= cstCustomChild.ModifiedBy.MinimumCharacters;
		pCustomChild.ModifiedBy.Value					= cstCustomChild.ModifiedBy.Value;
		pCustomChild.ModifiedBy.Key					= cstCustomChild.ModifiedBy.Key;
		pCustomChild.ModifiedBy.OptionListDefined				= cstCustomChild.ModifiedBy.OptionListDefined;
		pCustomChild.ModifiedBy.OptionListExclusive				= cstCustomChild.ModifiedBy.OptionListExclusive;
		pCustomChild.ModifiedBy.Mandatory				= cstCustomChild.ModifiedBy.Mandatory;
		pCustomChild.ModifiedBy.OptionListId			= cstCustomChild.ModifiedBy.OptionListId;
		pCustomChild.ModifiedBy.ResourceId			= cstCustomChild.ModifiedBy.ResourceId;
		pCustomChild.ModifiedBy.Modifiable			= cstCustomChild.ModifiedBy.Modifiable;
		pCustomChild.ModifiedBy.FieldLabel				= cstCustomChild.ModifiedBy.FieldLabel;
		pCustomChild.ModifiedBy.FieldName					= cstCustomChild.ModifiedBy.FieldName;
		pCustomChild.ModifiedBy.Tag						= cstCustomChild.ModifiedBy.Tag;
		// LastModifyDate copy-back, the same seventeen-property date group.
		pCustomChild.LastModifyDate.NullPossible			= cstCustomChild.LastModifyDate.NullPossible;
		pCustomChild.LastModifyDate.TimeValue				= cstCustomChild.LastModifyDate.TimeValue;
		pCustomChild.LastModifyDate.DateValue				= cstCustomChild.LastModifyDate.DateValue;
		pCustomChild.LastModifyDate.Value				= cstCustomChild.LastModifyDate.Value;
		pCustomChild.LastModifyDate.MxTimePattern		= Valraria.Data.MxDateTime.MxTimePattern;
		pCustomChild.LastModifyDate.MxDatePattern		= Valraria.Data.MxDateTime.MxDatePattern;
		pCustomChild.LastModifyDate.MxDateTimePattern	= Valraria.Data.MxDateTime.MxDateTimePattern;
		pCustomChild.LastModifyDate.Key					= cstCustomChild.LastModifyDate.Key;
		pCustomChild.LastModifyDate.OptionListDefined					= cstCustomChild.LastModifyDate.OptionListDefined;
		pCustomChild.LastModifyDate.OptionListExclusive				= cstCustomChild.LastModifyDate.OptionListExclusive;
		pCustomChild.LastModifyDate.Mandatory					= cstCustomChild.LastModifyDate.Mandatory;
		pCustomChild.LastModifyDate.OptionListId				= cstCustomChild.LastModifyDate.OptionListId;
		pCustomChild.LastModifyDate.ResourceId				= cstCustomChild.LastModifyDate.ResourceId;
		pCustomChild.LastModifyDate.Modifiable				= cstCustomChild.LastModifyDate.Modifiable;
		pCustomChild.LastModifyDate.FieldLabel				= cstCustomChild.LastModifyDate.FieldLabel;
		pCustomChild.LastModifyDate.FieldName				= cstCustomChild.LastModifyDate.FieldName;
		pCustomChild.LastModifyDate.Tag						= cstCustomChild.LastModifyDate.Tag;
		// Copied back without a null check, so a null OwnerAddressBook on the record replaces
		// whatever the caller sent.
		pCustomChild.OwnerAddressBook					= cstCustomChild.OwnerAddressBook;
		// The record Key is the last item copied back. A caller that sent no key can read here the
		// key the record holds after Update.
		pCustomChild.Key							= cstCustomChild.Key;

	}
	catch (MxException MxErr)
	{
		// A false result does not say at which step the exception arose. If it came during
		// copy-back, Update had already returned, so a false result alone does not show that
		// Update never ran.
		bRetval							= false;
		// An ErrorMessage is created only here, so a non-null errMsg always comes with a false
		// return.
		errMsg							= new ErrorMessage();
		// Both the detail and the message come from the backend exception. The message text is
		// decided by Valraria.Data, not by this service.
		errMsg.Detail					= MxErr.ErrorDetail;
		errMsg.Message					= MxErr.ErrorMessage;
	}
	// Single exit point: true after a complete try block, false after a caught MxException.
	return bRetval;
}
} // End ValrariaWebServiceData.
