/*
 * Two web methods give callers a new coloring rule and a new coloring rule data object, each
 * filled with the defaults of the matching Valraria.Data type. Each method builds the Data library
 * object and lets its constructor supply default values and field metadata. It then copies every
 * field's value and metadata, property by property, onto the object returned to the caller.
 * Results come back through out parameters, and the bool return tells whether they succeeded. An
 * MxException from the Data library is turned into an ErrorMessage rather than escaping the call.
 * The two methods share no state and can be called in any order.
 */
using System.Web.Services;
using Valraria.Data;

// <summary>
// ValrariaWebServiceData provides XML Web Service	wrapper around Data library
// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region Methods

	/// <summary>
	/// Exposed as an XML Web Service operation; out parameters travel back to the caller alongside
	/// the bool return value.
	/// </summary>
	[WebMethod]
	public bool CreateNewColoringRule(out ColoringRule NewColoringRule,out ErrorMessage errMsg)
	{
		// Only the MxException handler sets this to false, so any path that completes the copying
		// reports success.
		bool result = true;
		// Out parameters must be assigned before any return; starting both at null means a failure
		// in the constructor returns a null rule, and a success returns a null errMsg.
		NewColoringRule = null;
		errMsg = null;
		try
		{
			// The Data library constructor is the sole source of defaults here; if it throws
			// MxException, control jumps to the handler before NewColoringRule is created, so it
			// stays null.
			Valraria.Data.ColoringRule ser = new Valraria.Data.ColoringRule();
			// The copying below reads and writes sub-objects such as Name and Creator directly, so
			// both constructors must create them; a NullReferenceException is not an MxException
			// and would not be caught.
			NewColoringRule=new ColoringRule();
			// Character-based fields carry fifteen properties: user or group key rules, length
			// bounds, value, key, option list settings, mandatory and modifiable flags, resource
			// id, label, name and tag. A property added to the field type is not copied unless a
			// line is added for it here and for each similar field.
			NewColoringRule.Name.MustBeUserOrGroupKey=ser.Name.MustBeUserOrGroupKey;
			NewColoringRule.Name.MustBeUserKey=ser.Name.MustBeUserKey;
			NewColoringRule.Name.MaximumCharacters=ser.Name.MaximumCharacters;
			NewColoringRule.Name.MinimumCharacters=ser.Name.MinimumCharacters;
			NewColoringRule.Name.Value=ser.Name.Value;
			NewColoringRule.Name.Key=ser.Name.Key;
			NewColoringRule.Name.OptionListDefined=ser.Name.OptionListDefined;
			NewColoringRule.Name.OptionListExclusive=ser.Name.OptionListExclusive;
			NewColoringRule.Name.Mandatory=ser.Name.Mandatory;
			NewColoringRule.Name.OptionListId=ser.Name.OptionListId;
			NewColoringRule.Name.ResourceId=ser.Name.ResourceId;
			NewColoringRule.Name.Modifiable=ser.Name.Modifiable;
			NewColoringRule.Name.FieldLabel=ser.Name.FieldLabel;
			NewColoringRule.Name.FieldName=ser.Name.FieldName;
			NewColoringRule.Name.Tag=ser.Name.Tag;
			// Creator uses the same fifteen-property set as Name.
			NewColoringRule.Creator.MustBeUserOrGroupKey=ser.Creator.MustBeUserOrGroupKey;
			NewColoringRule.Creator.MustBeUserKey=ser.Creator.MustBeUserKey;
			NewColoringRule.Creator.MaximumCharacters=ser.Creator.MaximumCharacters;
			NewColoringRule.Creator.MinimumCharacters=ser.Creator.MinimumCharacters;
			NewColoringRule.Creator.Value=ser.Creator.Value;
			NewColoringRule.Creator.Key=ser.Creator.Key;
			NewColoringRule.Creator.OptionListDefined=ser.Creator.OptionListDefined;
			NewColoringRule.Creator.OptionListExclusive=ser.Creator.OptionListExclusive;
			NewColoringRule.Creator.Mandatory=ser.Creator.Mandatory;
			NewColoringRule.Creator.OptionListId=ser.Creator.OptionListId;
			NewColoringRule.Creator.ResourceId=ser.Creator.ResourceId;
			NewColoringRule.Creator.Modifiable=ser.Creator.Modifiable;
			NewColoringRule.Creator.FieldLabel=ser.Creator.FieldLabel;
			NewColoringRule.Creator.FieldName=ser.Creator.FieldName;
			NewColoringRule.Creator.Tag=ser.Creator.Tag;
			// ObjectType is copied with MaximumValue and MinimumValue in place of character
			// bounds, and with no user or group key flags, so it is a value-ranged field rather
			// than a text one.
			NewColoringRule.ObjectType.Value=ser.ObjectType.Value;
			NewColoringRule.ObjectType.MaximumValue=ser.ObjectType.MaximumValue;
			NewColoringRule.ObjectType.MinimumValue=ser.ObjectType.MinimumValue;
			NewColoringRule.ObjectType.Key=ser.ObjectType.Key;
			NewColoringRule.ObjectType.OptionListDefined=ser.ObjectType.OptionListDefined;
			NewColoringRule.ObjectType.OptionListExclusive=ser.ObjectType.OptionListExclusive;
			NewColoringRule.ObjectType.Mandatory=ser.ObjectType.Mandatory;
			NewColoringRule.ObjectType.OptionListId=ser.ObjectType.OptionListId;
			NewColoringRule.ObjectType.ResourceId=ser.ObjectType.ResourceId;
			NewColoringRule.ObjectType.Modifiable=ser.ObjectType.Modifiable;
			NewColoringRule.ObjectType.FieldLabel=ser.ObjectType.FieldLabel;
			NewColoringRule.ObjectType.FieldName=ser.ObjectType.FieldName;
			NewColoringRule.ObjectType.Tag=ser.ObjectType.Tag;
			// Owner follows the same character-field pattern as Name and Creator.
			NewColoringRule.Owner.MustBeUserOrGroupKey=ser.Owner.MustBeUserOrGroupKey;
			NewColoringRule.Owner.MustBeUserKey=ser.Owner.MustBeUserKey;
			NewColoringRule.Owner.MaximumCharacters=ser.Owner.MaximumCharacters;
			NewColoringRule.Owner.MinimumCharacters=ser.Owner.MinimumCharacters;
			NewColoringRule.Owner.Value=ser.Owner.Value;
			NewColoringRule.Owner.Key=ser.Owner.Key;
			NewColoringRule.Owner.OptionListDefined=ser.Owner.OptionListDefined;
			NewColoringRule.Owner.OptionListExclusive=ser.Owner.OptionListExclusive;
			NewColoringRule.Owner.Mandatory=ser.Owner.Mandatory;
			NewColoringRule.Owner.OptionListId=ser.Owner.OptionListId;
			NewColoringRule.Owner.ResourceId=ser.Owner.ResourceId;
			NewColoringRule.Owner.Modifiable=ser.Owner.Modifiable;
			NewColoringRule.Owner.FieldLabel=ser.Owner.FieldLabel;
			NewColoringRule.Owner.FieldName=ser.Owner.FieldName;
			NewColoringRule.Owner.Tag=ser.Owner.Tag;
			// ReadAccess is also copied as a character field with user or group key restrictions.
			NewColoringRule.ReadAccess.MustBeUserOrGroupKey=ser.ReadAccess.MustBeUserOrGroupKey;
			NewColoringRule.ReadAccess.MustBeUserKey=ser.ReadAccess.MustBeUserKey;
			NewColoringRule.ReadAccess.MaximumCharacters=ser.ReadAccess.MaximumCharacters;
			NewColoringRule.ReadAccess.MinimumCharacters=ser.ReadAccess.MinimumCharacters;
			NewColoringRule.ReadAccess.Value=ser.ReadAccess.Value;
			NewColoringRule.ReadAccess.Key=ser.ReadAccess.Key;
			NewColoringRule.ReadAccess.OptionListDefined=ser.ReadAccess.OptionListDefined;
			NewColoringRule.ReadAccess.OptionListExclusive=ser.ReadAccess.OptionListExclusive;
			NewColoringRule.ReadAccess.Mandatory=ser.ReadAccess.Mandatory;
			NewColoringRule.ReadAccess.OptionListId=ser.ReadAccess.OptionListId;
			NewColoringRule.ReadAccess.ResourceId=ser.ReadAccess.ResourceId;
			NewColoringRule.ReadAccess.Modifiable=ser.ReadAccess.Modifiable;
			NewColoringRule.ReadAccess.FieldLabel=ser.ReadAccess.FieldLabel;
			NewColoringRule.ReadAccess.FieldName=ser.ReadAccess.FieldName;
			NewColoringRule.ReadAccess.Tag=ser.ReadAccess.Tag;
			// IsPrivate copies only the value and the metadata common to all fields, with no
			// bounds of either kind.
			NewColoringRule.IsPrivate.Value=ser.IsPrivate.Value;
			NewColoringRule.IsPrivate.Key=ser.IsPrivate.Key;
			NewColoringRule.IsPrivate.OptionListDefined=ser.IsPrivate.OptionListDefined;
			NewColoringRule.IsPrivate.OptionListExclusive=ser.IsPrivate.OptionListExclusive;
			NewColoringRule.IsPrivate.Mandatory=ser.IsPrivate.Mandatory;
			NewColoringRule.IsPrivate.OptionListId=ser.IsPrivate.OptionListId;
			NewColoringRule.IsPrivate.ResourceId=ser.IsPrivate.ResourceId;
			NewColoringRule.IsPrivate.Modifiable=ser.IsPrivate.Modifiable;
			NewColoringRule.IsPrivate.FieldLabel=ser.IsPrivate.FieldLabel;
			NewColoringRule.IsPrivate.FieldName=ser.IsPrivate.FieldName;
			NewColoringRule.IsPrivate.Tag=ser.IsPrivate.Tag;
			// Date fields copy NullPossible, the separate time and date parts and the combined
			// Value, all read from the Data object.
			NewColoringRule.CreationDate.NullPossible=ser.CreationDate.NullPossible;
			NewColoringRule.CreationDate.TimeValue=ser.CreationDate.TimeValue;
			NewColoringRule.CreationDate.DateValue=ser.CreationDate.DateValue;
			NewColoringRule.CreationDate.Value=ser.CreationDate.Value;
			// The three patterns are read from static members of Valraria.Data.MxDateTime, not
			// from the Data object, so every returned date field gets the same patterns whatever
			// the instance holds.
			NewColoringRule.CreationDate.MxTimePattern=Valraria.Data.MxDateTime.MxTimePattern;
			NewColoringRule.CreationDate.MxDatePattern=Valraria.Data.MxDateTime.MxDatePattern;
			NewColoringRule.CreationDate.MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
			NewColoringRule.CreationDate.Key=ser.CreationDate.Key;
			NewColoringRule.CreationDate.OptionListDefined=ser.CreationDate.OptionListDefined;
			NewColoringRule.CreationDate.OptionListExclusive=ser.CreationDate.OptionListExclusive;
			NewColoringRule.CreationDate.Mandatory=ser.CreationDate.Mandatory;
			NewColoringRule.CreationDate.OptionListId=ser.CreationDate.OptionListId;
			NewColoringRule.CreationDate.ResourceId=ser.CreationDate.ResourceId;
			NewColoringRule.CreationDate.Modifiable=ser.CreationDate.Modifiable;
			NewColoringRule.CreationDate.FieldLabel=ser.CreationDate.FieldLabel;
			NewColoringRule.CreationDate.FieldName=ser.CreationDate.FieldName;
			NewColoringRule.CreationDate.Tag=ser.CreationDate.Tag;
			NewColoringRule.ModifiedBy.MustBeUserOrGroupKey=ser.ModifiedBy.MustBeUserOrGroupKey;
			NewColoringRule.ModifiedBy.MustBeUserKey=ser.ModifiedBy.MustBeUserKey;
			NewColoringRule.ModifiedBy.MaximumCharacters=ser.ModifiedBy.MaximumCharacters;
			NewColoringRule.ModifiedBy.MinimumCharacters=ser.ModifiedBy.MinimumCharacters;
			NewColoringRule.ModifiedBy.Value=ser.ModifiedBy.Value;
			NewColoringRule.ModifiedBy.Key=ser.ModifiedBy.Key;
			NewColoringRule.ModifiedBy.OptionListDefined=ser.ModifiedBy.OptionListDefined;
			NewColoringRule.ModifiedBy.OptionListExclusive=ser.ModifiedBy.OptionListExclusive;
			NewColoringRule.ModifiedBy.Mandatory=ser.ModifiedBy.Mandatory;
			NewColoringRule.ModifiedBy.OptionListId=ser.ModifiedBy.OptionListId;
			NewColoringRule.ModifiedBy.ResourceId=ser.ModifiedBy.ResourceId;
			NewColoringRule.ModifiedBy.Modifiable=ser.ModifiedBy.Modifiable;
			NewColoringRule.ModifiedBy.FieldLabel=ser.ModifiedBy.FieldLabel;
			NewColoringRule.ModifiedBy.FieldName=ser.ModifiedBy.FieldName;
			NewColoringRule.ModifiedBy.Tag=ser.ModifiedBy.Tag;
			// LastModifyDate is copied exactly like CreationDate, including the static MxDateTime
			// patterns.
			NewColoringRule.LastModifyDate.NullPossible=ser.LastModifyDate.NullPossible;
			NewColoringRule.LastModifyDate.TimeValue=ser.LastModifyDate.TimeValue;
			NewColoringRule.LastModifyDate.DateValue=ser.LastModifyDate.DateValue;
			NewColoringRule.LastModifyDate.Value=ser.LastModifyDate.Value;
			NewColoringRule.LastModifyDate.MxTimePattern=Valraria.Data.MxDateTime.MxTimePattern;
			NewColoringRule.LastModifyDate.MxDatePattern=Valraria.Data.MxDateTime.MxDatePattern;
			NewColoringRule.LastModifyDate.MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
			NewColoringRule.LastModifyDate.Key=ser.LastModifyDate.Key;
			NewColoringRule.LastModifyDate.OptionListDefined=ser.LastModifyDate.OptionListDefined;
			NewColoringRule.LastModifyDate.OptionListExclusive=ser.LastModifyDate.OptionListExclusive;
			NewColoringRule.LastModifyDate.Mandatory=ser.LastModifyDate.Mandatory;
			NewColoringRule.LastModifyDate.OptionListId=ser.LastModifyDate.OptionListId;
			NewColoringRule.LastModifyDate.ResourceId=ser.LastModifyDate.ResourceId;
			NewColoringRule.LastModifyDate.Modifiable=ser.LastModifyDate.Modifiable;
			NewColoringRule.LastModifyDate.FieldLabel=ser.LastModifyDate.FieldLabel;
			NewColoringRule.LastModifyDate.FieldName=ser.LastModifyDate.FieldName;
			NewColoringRule.LastModifyDate.Tag=ser.LastModifyDate.Tag;
			// OwnerAddressBook and Key are assigned whole at the object level instead of property
			// by property.
			NewColoringRule.OwnerAddressBook=ser.OwnerAddressBook;
			NewColoringRule.Key=ser.Key;
		}
		catch(Valraria.Data.MxException ex)
		{
			// Any MxException raised after NewColoringRule was assigned leaves it non-null but
			// only partly filled, so callers should rely on this false return and not on
			// NewColoringRule being non-null.
			result = false;
			// The exception's ErrorDetail and ErrorMessage are passed on in an ErrorMessage
			// object, so the caller gets the Data library's error text instead of a service fault.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// True together with a filled rule and a null errMsg, or false together with errMsg set.
		return result;
	}
	/// <summary>
	/// Same pattern as CreateNewColoringRule, applied to the data part of a coloring rule, which
	/// has only three value-ranged fields.
	/// </summary>
	[WebMethod]
	public bool CreateNewColoringRuleData(out ColoringRuleData NewColoringRuleData,out ErrorMessage errMsg)
	{
		// As above, only the MxException handler turns this to false.
		bool result = true;
		// Both out parameters are set at once so that every exit path has assigned them.
		NewColoringRuleData = null;
		errMsg = null;
		try
		{
			// Defaults for the colors and the priority come entirely from this constructor.
			Valraria.Data.ColoringRuleData ser = new Valraria.Data.ColoringRuleData();
			NewColoringRuleData=new ColoringRuleData();
			// TextColor is copied as a value-ranged field, with MaximumValue and MinimumValue and
			// the common metadata.
			NewColoringRuleData.TextColor.Value=ser.TextColor.Value;
			NewColoringRuleData.TextColor.MaximumValue=ser.TextColor.MaximumValue;
			NewColoringRuleData.TextColor.MinimumValue=ser.TextColor.MinimumValue;
			NewColoringRuleData.TextColor.Key=ser.TextColor.Key;
			NewColoringRuleData.TextColor.OptionListDefined=ser.TextColor.OptionListDefined;
			NewColoringRuleData.TextColor.OptionListExclusive=ser.TextColor.OptionListExclusive;
			NewColoringRuleData.TextColor.Mandatory=ser.TextColor.Mandatory;
			NewColoringRuleData.TextColor.OptionListId=ser.TextColor.OptionListId;
			NewColoringRuleData.TextColor.ResourceId=ser.TextColor.ResourceId;
			NewColoringRuleData.TextColor.Modifiable=ser.TextColor.Modifiable;
			NewColoringRuleData.TextColor.FieldLabel=ser.TextColor.FieldLabel;
			NewColoringRuleData.TextColor.FieldName=ser.TextColor.FieldName;
			NewColoringRuleData.TextColor.Tag=ser.TextColor.Tag;
			// BackColor has the same properties as TextColor.
			NewColoringRuleData.BackColor.Value=ser.BackColor.Value;
			NewColoringRuleData.BackColor.MaximumValue=ser.BackColor.MaximumValue;
			NewColoringRuleData.BackColor.MinimumValue=ser.BackColor.MinimumValue;
			NewColoringRuleData.BackColor.Key=ser.BackColor.Key;
			NewColoringRuleData.BackColor.OptionListDefined=ser.BackColor.OptionListDefined;
			NewColoringRuleData.BackColor.OptionListExclusive=ser.BackColor.OptionListExclusive;
			NewColoringRuleData.BackColor.Mandatory=ser.BackColor.Mandatory;
			NewColoringRuleData.BackColor.OptionListId=ser.BackColor.OptionListId;
			NewColoringRuleData.BackColor.ResourceId=ser.BackColor.ResourceId;
			NewColoringRuleData.BackColor.Modifiable=ser.BackColor.Modifiable;
			NewColoringRuleData.BackColor.FieldLabel=ser.BackColor.FieldLabel;
			NewColoringRuleData.BackColor.FieldName=ser.BackColor.FieldName;
			NewColoringRuleData.BackColor.Tag=ser.BackColor.Tag;
			// Priority is copied with the same value-ranged properties; its bounds are taken from
			// the Data object, not checked here.
			NewColoringRuleData.Priority.Value=ser.Priority.Value;
			NewColoringRuleData.Priority.MaximumValue=ser.Priority.MaximumValue;
			NewColoringRuleData.Priority.MinimumValue=ser.Priority.MinimumValue;
			NewColoringRuleData.Priority.Key=ser.Priority.Key;
			NewColoringRuleData.Priority.OptionListDefined=ser.Priority.OptionListDefined;
			NewColoringRuleData.Priority.OptionListExclusive=ser.Priority.OptionListExclusive;
			NewColoringRuleData.Priority.Mandatory=ser.Priority.Mandatory;
			NewColoringRuleData.Priority.OptionListId=ser.Priority.OptionListId;
			NewColoringRuleData.Priority.ResourceId=ser.Priority.ResourceId;
			NewColoringRuleData.Priority.Modifiable=ser.Priority.Modifiable;
			NewColoringRuleData.Priority.FieldLabel=ser.Priority.FieldLabel;
			NewColoringRuleData.Priority.FieldName=ser.Priority.FieldName;
			NewColoringRuleData.Priority.Tag=ser.Priority.Tag;
			// As in CreateNewColoringRule, the owner address book and the key are assigned whole.
			NewColoringRuleData.OwnerAddressBook=ser.OwnerAddressBook;
			NewColoringRuleData.Key=ser.Key;
		}
		catch(Valraria.Data.MxException ex)
		{
			// NewColoringRuleData may already be assigned and partly filled when this runs, so the
			// false return is the signal to check.
			result = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// Same contract as CreateNewColoringRule: a filled object with a null errMsg on success,
		// otherwise false with errMsg set.
		return result;
	}
	#endregion
}
