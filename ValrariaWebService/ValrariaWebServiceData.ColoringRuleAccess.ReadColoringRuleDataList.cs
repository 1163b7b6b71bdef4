/*
 * Reads coloring rule data for a caller-supplied ColoringRule template and returns it through a
 * web method. It creates a ColoringRuleAccess context from the shared address book master for the
 * caller's login and builds a fresh Valraria.Data.ColoringRule. It copies the caller's modifiable
 * field values into that rule and reads the matching data list. It then writes every field's
 * metadata and value back into the ref template and converts each result into a ColoringRuleData.
 * An MxException at any step gives a false return and a filled errMsg; the language lets any other
 * exception type leave the method uncaught.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// ColoringRuleAccessReadColoringRuleDataList 的摘要说明
/// </summary>
public partial class ValrariaWebServiceData
{
	/// <summary>
	/// Web method that turns the caller's ColoringRule template into a Valraria.Data.ColoringRule,
	/// reads the matching rule data list, and returns one ColoringRuleData per result. The template
	/// is passed by ref so the caller gets back the field metadata and key as the library leaves
	/// them after the read.
	/// </summary>
	[WebMethod]
	public bool ColoringRuleAccessReadColoringRuleDataList(
		string sLoginString,
		ref ColoringRule @ColoringRule,
		ref ColoringRuleData[] @ReturnValue,
		out ErrorMessage @errMsg)
	{
		// ret starts true and only the MxException handler sets it to false, so callers should
		// check the return value before relying on ReturnValue or on the updated template.
		bool @ret = true;
		// errMsg is an out parameter and must be assigned on every path; null here is what a
		// successful call leaves behind.
		@errMsg = null;
		
		try
		{
			// The access context is created on each call from the login string, so each read runs
			// under that login and nothing from the context is kept after the method returns.
			AddressBookMaster @_accountMaster = GetAddressBookMaster();
			ColoringRuleAccess @newscontext = @_accountMaster.CreateColoringRuleAccess(sLoginString);
			// The flag is set before the read so that it applies to the call below; the FieldLabel
			// values copied back later are whatever the library leaves in place.
			@newscontext.PopulateFieldLabels = false;

			// A new library-side rule is built rather than passing the caller's object, because
			// the read takes a Valraria.Data.ColoringRule while the parameter is the web-facing
			// ColoringRule.
			Valraria.Data.ColoringRule @coloringRule = new Valraria.Data.ColoringRule();
		    // The key is reset only for a non-null, non-empty caller key; with null or "" the new
		    // rule keeps the key it was constructed with.
		    if (@ColoringRule.Key!=null && @ColoringRule.Key.Length>0)			@coloringRule.ResetKey(@ColoringRule.Key);
		    
		    // Each field is copied only when the library rule reports it as modifiable; for a
		    // non-modifiable field the caller's Value and Tag are ignored and the library's own
		    // values stay.
		    if (@coloringRule.Name.Modifiable)
		    {
		        // A null Value from the caller is skipped so it cannot overwrite the library
		        // default, but Tag is always copied, even when null.
		        if (@ColoringRule.Name.Value!=null)        @coloringRule.Name.Value = @ColoringRule.Name.Value;
		        @coloringRule.Name.Tag = @ColoringRule.Name.Tag;
		    }
		    
		    if (@coloringRule.Creator.Modifiable)
		    {
		        if (@ColoringRule.Creator.Value!=null)        @coloringRule.Creator.Value = @ColoringRule.Creator.Value;
		        @coloringRule.Creator.Tag = @ColoringRule.Creator.Tag;
		    }
		    
		    if (@coloringRule.ObjectType.Modifiable)
		    {
		        // ObjectType's value is copied with no null check, unlike Name, Creator, Owner and
		        // ReadAccess above.
		        @coloringRule.ObjectType.Value = @ColoringRule.ObjectType.Value;
		        @coloringRule.ObjectType.Tag = @ColoringRule.ObjectType.Tag;
		    }
		    
		    if (@coloringRule.Owner.Modifiable)
		    {
		        if (@ColoringRule.Owner.Value!=null)        @coloringRule.Owner.Value = @ColoringRule.Owner.Value;
		        @coloringRule.Owner.Tag = @ColoringRule.Owner.Tag;
		    }
		    
		    if (@coloringRule.ReadAccess.Modifiable)
		    {
		        if (@ColoringRule.ReadAccess.Value!=null)        @coloringRule.ReadAccess.Value = @ColoringRule.ReadAccess.Value;
		        @coloringRule.ReadAccess.Tag = @ColoringRule.ReadAccess.Tag;
		    }
		    
		    if (@coloringRule.IsPrivate.Modifiable)
		    {
		        // IsPrivate's value is also copied without a null check, so whatever the caller
		        // sent replaces the library's value when the field is modifiable.
		        @coloringRule.IsPrivate.Value = @ColoringRule.IsPrivate.Value;
		        @coloringRule.IsPrivate.Tag = @ColoringRule.IsPrivate.Tag;
		    }
		    
		    if (@coloringRule.CreationDate.Modifiable)
		    {
		        // The date parts are set in the order TimeValue, DateValue, then Value, each only
		        // when non-null, so when a caller sends all three, Value is the last one assigned;
		        // keep this order if it is changed.
		        if (@ColoringRule.CreationDate.TimeValue!=null)        @coloringRule.CreationDate.TimeValue = @ColoringRule.CreationDate.TimeValue;
		        if (@ColoringRule.CreationDate.DateValue!=null)        @coloringRule.CreationDate.DateValue = @ColoringRule.CreationDate.DateValue;
		        if (@ColoringRule.CreationDate.Value!=null)        @coloringRule.CreationDate.Value = @ColoringRule.CreationDate.Value;
		        @coloringRule.CreationDate.Tag = @ColoringRule.CreationDate.Tag;
		    }
		    
		    if (@coloringRule.ModifiedBy.Modifiable)
		    {
		        if (@ColoringRule.ModifiedBy.Value!=null)        @coloringRule.ModifiedBy.Value = @ColoringRule.ModifiedBy.Value;
		        @coloringRule.ModifiedBy.Tag = @ColoringRule.ModifiedBy.Tag;
		    }
		    
		    if (@coloringRule.LastModifyDate.Modifiable)
		    {
		        // LastModifyDate follows the same three-step, null-checked order as CreationDate.
		        if (@ColoringRule.LastModifyDate.TimeValue!=null)        @coloringRule.LastModifyDate.TimeValue = @ColoringRule.LastModifyDate.TimeValue;
		        if (@ColoringRule.LastModifyDate.DateValue!=null)        @coloringRule.LastModifyDate.DateValue = @ColoringRule.LastModifyDate.DateValue;
		        if (@ColoringRule.LastModifyDate.Value!=null)        @coloringRule.LastModifyDate.Value = @ColoringRule.LastModifyDate.Value;
		        @coloringRule.LastModifyDate.Tag = @ColoringRule.LastModifyDate.Tag;
		    }
		    
		    // OwnerAddressBook has no Modifiable check and is taken whenever the caller supplies a
		    // non-null value.
		    if (@ColoringRule.OwnerAddressBook!=null)			@coloringRule.OwnerAddressBook = @ColoringRule.OwnerAddressBook;
		    
			// The read uses the template exactly as filled above; if it throws an MxException,
			// neither ref parameter has been touched yet, so the caller gets back what it sent.
			ColoringRuleDataList @results= @newscontext.ReadColoringRuleDataList(@coloringRule);
			
			
			// From here every field of the library rule is written back into the caller's ref
			// template unconditionally, including nulls, unlike the null-checked copy before the
			// read, so the caller sees limits, option-list ids, mandatory flags and values as they
			// stand after the read.
			@ColoringRule.Name.MustBeUserOrGroupKey = @coloringRule.Name.MustBeUserOrGroupKey;
			@ColoringRule.Name.MustBeUserKey = @coloringRule.Name.MustBeUserKey;
			@ColoringRule.Name.MaximumCharacters = @coloringRule.Name.MaximumCharacters;
			@ColoringRule.Name.MinimumCharacters = @coloringRule.Name.MinimumCharacters;
			@ColoringRule.Name.Value = @coloringRule.Name.Value;
			@ColoringRule.Name.Key = @coloringRule.Name.Key;
			@ColoringRule.Name.OptionListDefined = @coloringRule.Name.OptionListDefined;
			@ColoringRule.Name.OptionListExclusive = @coloringRule.Name.OptionListExclusive;
			@ColoringRule.Name.Mandatory = @coloringRule.Name.Mandatory;
			@ColoringRule.Name.OptionListId = @coloringRule.Name.OptionListId;
			@ColoringRule.Name.ResourceId = @coloringRule.Name.ResourceId;
			@ColoringRule.Name.Modifiable = @coloringRule.Name.Modifiable;
			@ColoringRule.Name.FieldLabel = @coloringRule.Name.FieldLabel;
			@ColoringRule.Name.FieldName = @coloringRule.Name.FieldName;
			@ColoringRule.Name.Tag = @coloringRule.Name.Tag;
			@ColoringRule.Creator.MustBeUserOrGroupKey = @coloringRule.Creator.MustBeUserOrGroupKey;
			@ColoringRule.Creator.MustBeUserKey = @coloringRule.Creator.MustBeUserKey;
			@ColoringRule.Creator.MaximumCharacters = @coloringRule.Creator.MaximumCharacters;
			@ColoringRule.Creator.MinimumCharacters = @coloringRule.Creator.MinimumCharacters;
			@ColoringRule.Creator.Value = @coloringRule.Creator.Value;
			@ColoringRule.Creator.Key = @coloringRule.Creator.Key;
			@ColoringRule.Creator.OptionListDefined = @coloringRule.Creator.OptionListDefined;
			@ColoringRule.Creator.OptionListExclusive = @coloringRule.Creator.OptionListExclusive;
			@ColoringRule.Creator.Mandatory = @coloringRule.Creator.Mandatory;
			@ColoringRule.Creator.OptionListId = @coloringRule.Creator.OptionListId;
			@ColoringRule.Creator.ResourceId = @coloringRule.Creator.ResourceId;
			@ColoringRule.Creator.Modifiable = @coloringRule.Creator.Modifiable;
			@ColoringRule.Creator.FieldLabel = @coloringRule.Creator.FieldLabel;
			@ColoringRule.Creator.FieldName = @coloringRule.Creator.FieldName;
			@ColoringRule.Creator.Tag = @coloringRule.Creator.Tag;
			// ObjectType carries MaximumValue and MinimumValue instead of the user-key and
			// character-limit properties copied for the text-like fields above.
			@ColoringRule.ObjectType.Modifiable = @coloringRule.ObjectType.Modifiable;
			@ColoringRule.ObjectType.Value = @coloringRule.ObjectType.Value;
			@ColoringRule.ObjectType.MaximumValue = @coloringRule.ObjectType.MaximumValue;
			@ColoringRule.ObjectType.MinimumValue = @coloringRule.ObjectType.MinimumValue;
			@ColoringRule.ObjectType.Key = @coloringRule.ObjectType.Key;
			@ColoringRule.ObjectType.OptionListDefined = @coloringRule.ObjectType.OptionListDefined;
			@ColoringRule.ObjectType.OptionListExclusive = @coloringRule.ObjectType.OptionListExclusive;
			@ColoringRule.ObjectType.Mandatory = @coloringRule.ObjectType.Mandatory;
			@ColoringRule.ObjectType.OptionListId = @coloringRule.ObjectType.OptionListId;
			@ColoringRule.ObjectType.ResourceId = @coloringRule.ObjectType.ResourceId;
			@ColoringRule.ObjectType.FieldLabel = @coloringRule.ObjectType.FieldLabel;
			@ColoringRule.ObjectType.FieldName = @coloringRule.ObjectType.FieldName;
			@ColoringRule.ObjectType.Tag = @coloringRule.ObjectType.Tag;
			@ColoringRule.Owner.MustBeUserOrGroupKey = @coloringRule.Owner.MustBeUserOrGroupKey;
			@ColoringRule.Owner.MustBeUserKey = @coloringRule.Owner.MustBeUserKey;
			@ColoringRule.Owner.MaximumCharacters = @coloringRule.Owner.MaximumCharacters;
			@ColoringRule.Owner.MinimumCharacters = @coloringRule.Owner.MinimumCharacters;
			@ColoringRule.Owner.Value = @coloringRule.Owner.Value;
			@ColoringRule.Owner.Key = @coloringRule.Owner.Key;
			@ColoringRule.Owner.OptionListDefined = @coloringRule.Owner.OptionListDefined;
			@ColoringRule.Owner.OptionListExclusive = @coloringRule.Owner.OptionListExclusive;
			@ColoringRule.Owner.Mandatory = @coloringRule.Owner.Mandatory;
			@ColoringRule.Owner.OptionListId = @coloringRule.Owner.OptionListId;
			@ColoringRule.Owner.ResourceId = @coloringRule.Owner.ResourceId;
			@ColoringRule.Owner.Modifiable = @coloringRule.Owner.Modifiable;
			@ColoringRule.Owner.FieldLabel = @coloringRule.Owner.FieldLabel;
			@ColoringRule.Owner.FieldName = @coloringRule.Owner.FieldName;
			@ColoringRule.Owner.Tag = @coloringRule.Owner.Tag;
			@ColoringRule.ReadAccess.MustBeUserOrGroupKey = @coloringRule.ReadAccess.MustBeUserOrGroupKey;
			@ColoringRule.ReadAccess.MustBeUserKey = @coloringRule.ReadAccess.MustBeUserKey;
			@ColoringRule.ReadAccess.MaximumCharacters = @coloringRule.ReadAccess.MaximumCharacters;
			@ColoringRule.ReadAccess.MinimumCharacters = @coloringRule.ReadAccess.MinimumCharacters;
			@ColoringRule.ReadAccess.Value = @coloringRule.ReadAccess.Value;
			@ColoringRule.ReadAccess.Key = @coloringRule.ReadAccess.Key;
			@ColoringRule.ReadAccess.OptionListDefined = @coloringRule.ReadAccess.OptionListDefined;
			@ColoringRule.ReadAccess.OptionListExclusive = @coloringRule.ReadAccess.OptionListExclusive;
			@ColoringRule.ReadAccess.Mandatory = @coloringRule.ReadAccess.Mandatory;
			@ColoringRule.ReadAccess.OptionListId = @coloringRule.ReadAccess.OptionListId;
			@ColoringRule.ReadAccess.ResourceId = @coloringRule.ReadAccess.ResourceId;
			@ColoringRule.ReadAccess.Modifiable = @coloringRule.ReadAccess.Modifiable;
			@ColoringRule.ReadAccess.FieldLabel = @coloringRule.ReadAccess.FieldLabel;
			@ColoringRule.ReadAccess.FieldName = @coloringRule.ReadAccess.FieldName;
			@ColoringRule.ReadAccess.Tag = @coloringRule.ReadAccess.Tag;
			// IsPrivate gets neither character limits nor value bounds back, only its value,
			// flags, option-list data, labels and tag.
			@ColoringRule.IsPrivate.Modifiable = @coloringRule.IsPrivate.Modifiable;
			@ColoringRule.IsPrivate.Value = @coloringRule.IsPrivate.Value;
			@ColoringRule.IsPrivate.Key = @coloringRule.IsPrivate.Key;
			@ColoringRule.IsPrivate.OptionListDefined = @coloringRule.IsPrivate.OptionListDefined;
			@ColoringRule.IsPrivate.OptionListExclusive = @coloringRule.IsPrivate.OptionListExclusive;
			@ColoringRule.IsPrivate.Mandatory = @coloringRule.IsPrivate.Mandatory;
			@ColoringRule.IsPrivate.OptionListId = @coloringRule.IsPrivate.OptionListId;
			@ColoringRule.IsPrivate.ResourceId = @coloringRule.IsPrivate.ResourceId;
			@ColoringRule.IsPrivate.FieldLabel = @coloringRule.IsPrivate.FieldLabel;
			@ColoringRule.IsPrivate.FieldName = @coloringRule.IsPrivate.FieldName;
			@ColoringRule.IsPrivate.Tag = @coloringRule.IsPrivate.Tag;
			// Date fields also return NullPossible, so the client can tell whether an empty date
			// is allowed.
			@ColoringRule.CreationDate.NullPossible = @coloringRule.CreationDate.NullPossible;
			@ColoringRule.CreationDate.TimeValue = @coloringRule.CreationDate.TimeValue;
			@ColoringRule.CreationDate.DateValue = @coloringRule.CreationDate.DateValue;
			@ColoringRule.CreationDate.Value = @coloringRule.CreationDate.Value;
			// The three patterns come from static members of MxDateTime rather than from the rule
			// instance, so every returned date field carries the same patterns.
			@ColoringRule.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			@ColoringRule.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			@ColoringRule.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			@ColoringRule.CreationDate.Key = @coloringRule.CreationDate.Key;
			@ColoringRule.CreationDate.OptionListDefined = @coloringRule.CreationDate.OptionListDefined;
			@ColoringRule.CreationDate.OptionListExclusive = @coloringRule.CreationDate.OptionListExclusive;
			@ColoringRule.CreationDate.Mandatory = @coloringRule.CreationDate.Mandatory;
			@ColoringRule.CreationDate.OptionListId = @coloringRule.CreationDate.OptionListId;
			@ColoringRule.CreationDate.ResourceId = @coloringRule.CreationDate.ResourceId;
			@ColoringRule.CreationDate.Modifiable = @coloringRule.CreationDate.Modifiable;
			@ColoringRule.CreationDate.FieldLabel = @coloringRule.CreationDate.FieldLabel;
			@ColoringRule.CreationDate.FieldName = @coloringRule.CreationDate.FieldName;
			@ColoringRule.CreationDate.Tag = @coloringRule.CreationDate.Tag;
			@ColoringRule.ModifiedBy.MustBeUserOrGroupKey = @coloringRule.ModifiedBy.MustBeUserOrGroupKey;
			@ColoringRule.ModifiedBy.MustBeUserKey = @coloringRule.ModifiedBy.MustBeUserKey;
			@ColoringRule.ModifiedBy.MaximumCharacters = @coloringRule.ModifiedBy.MaximumCharacters;
			@ColoringRule.ModifiedBy.MinimumCharacters = @coloringRule.ModifiedBy.MinimumCharacters;
			@ColoringRule.ModifiedBy.Value = @coloringRule.ModifiedBy.Value;
			@ColoringRule.ModifiedBy.Key = @coloringRule.ModifiedBy.Key;
			@ColoringRule.ModifiedBy.OptionListDefined = @coloringRule.ModifiedBy.OptionListDefined;
			@ColoringRule.ModifiedBy.OptionListExclusive = @coloringRule.ModifiedBy.OptionListExclusive;
			@ColoringRule.ModifiedBy.Mandatory = @coloringRule.ModifiedBy.Mandatory;
			@ColoringRule.ModifiedBy.OptionListId = @coloringRule.ModifiedBy.OptionListId;
			@ColoringRule.ModifiedBy.ResourceId = @coloringRule.ModifiedBy.ResourceId;
			@ColoringRule.ModifiedBy.Modifiable = @coloringRule.ModifiedBy.Modifiable;
			@ColoringRule.ModifiedBy.FieldLabel = @coloringRule.ModifiedBy.FieldLabel;
			@ColoringRule.ModifiedBy.FieldName = @coloringRule.ModifiedBy.FieldName;
			@ColoringRule.ModifiedBy.Tag = @coloringRule.ModifiedBy.Tag;
			@ColoringRule.LastModifyDate.NullPossible = @coloringRule.LastModifyDate.NullPossible;
			@ColoringRule.LastModifyDate.TimeValue = @coloringRule.LastModifyDate.TimeValue;
			@ColoringRule.LastModifyDate.DateValue = @coloringRule.LastModifyDate.DateValue;
			@ColoringRule.LastModifyDate.Value = @coloringRule.LastModifyDate.Value;
			@ColoringRule.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			@ColoringRule.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			@ColoringRule.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			@ColoringRule.LastModifyDate.Key = @coloringRule.LastModifyDate.Key;
			@ColoringRule.LastModifyDate.OptionListDefined = @coloringRule.LastModifyDate.OptionListDefined;
			@ColoringRule.LastModifyDate.OptionListExclusive = @coloringRule.LastModifyDate.OptionListExclusive;
			@ColoringRule.LastModifyDate.Mandatory = @coloringRule.LastModifyDate.Mandatory;
			@ColoringRule.LastModifyDate.OptionListId = @coloringRule.LastModifyDate.OptionListId;
			@ColoringRule.LastModifyDate.ResourceId = @coloringRule.LastModifyDate.ResourceId;
			@ColoringRule.LastModifyDate.Modifiable = @coloringRule.LastModifyDate.Modifiable;
			@ColoringRule.LastModifyDate.FieldLabel = @coloringRule.LastModifyDate.FieldLabel;
			@ColoringRule.LastModifyDate.FieldName = @coloringRule.LastModifyDate.FieldName;
			@ColoringRule.LastModifyDate.Tag = @coloringRule.LastModifyDate.Tag;
			// OwnerAddressBook is copied back even when it is null, replacing anything the caller
			// sent.
			@ColoringRule.OwnerAddressBook = @coloringRule.OwnerAddressBook;
			// The key is copied back last, so the caller ends up with the key as the library left
			// it after the read, which need not match the key that was sent.
			@ColoringRule.Key = @coloringRule.Key;

		    // The array is sized from results.Count; a read that finds nothing yields an empty
		    // array, not null, and the caller's previous array is replaced in either case.
		    @ReturnValue = new ColoringRuleData[@results.Count];
		    
		    for (int i =0;i< @results.Count;i++)
		    {
		        // Each element starts as a new ColoringRuleData, and only TextColor, BackColor,
		        // Priority, OwnerAddressBook and Key are filled, so any other member keeps the
		        // ColoringRuleData default.
		        @ReturnValue[i] = new ColoringRuleData();
		    
		        // Modifiable and the MaximumValue/MinimumValue bounds travel with each color
		        // value, so the client receives the allowed range alongside the value, for example
		        // Value 5 with bounds 0 and 10.
		        @ReturnValue[i].TextColor.Modifiable = @results[i].TextColor.Modifiable;
		        @ReturnValue[i].TextColor.Value = @results[i].TextColor.Value;
		        @ReturnValue[i].TextColor.MaximumValue = @results[i].TextColor.MaximumValue;
		        @ReturnValue[i].TextColor.MinimumValue = @results[i].TextColor.MinimumValue;
		        @ReturnValue[i].TextColor.Key = @results[i].TextColor.Key;
		        @ReturnValue[i].TextColor.OptionListDefined = @results[i].TextColor.OptionListDefined;
		        @ReturnValue[i].TextColor.OptionListExclusive = @results[i].TextColor.OptionListExclusive;
		        @ReturnValue[i].TextColor.Mandatory = @results[i].TextColor.Mandatory;
		        @ReturnValue[i].TextColor.OptionListId = @results[i].TextColor.OptionListId;
		        @ReturnValue[i].TextColor.ResourceId = @results[i].TextColor.ResourceId;
		        @ReturnValue[i].TextColor.FieldLabel = @results[i].TextColor.FieldLabel;
		        @ReturnValue[i].TextColor.FieldName = @results[i].TextColor.FieldName;
		        @ReturnValue[i].TextColor.Tag = @results[i].TextColor.Tag;
		        @ReturnValue[i].BackColor.Modifiable = @results[i].BackColor.Modifiable;
		        @ReturnValue[i].BackColor.Value = @results[i].BackColor.Value;
		        @ReturnValue[i].BackColor.MaximumValue = @results[i].BackColor.MaximumValue;
		        @ReturnValue[i].BackColor.MinimumValue = @results[i].BackColor.MinimumValue;
		        @ReturnValue[i].BackColor.Key = @results[i].BackColor.Key;
		        @ReturnValue[i].BackColor.OptionListDefined = @results[i].BackColor.OptionListDefined;
		        @ReturnValue[i].BackColor.OptionListExclusive = @results[i].BackColor.OptionListExclusive;
		        @ReturnValue[i].BackColor.Mandatory = @results[i].BackColor.Mandatory;
		        @ReturnValue[i].BackColor.OptionListId = @results[i].BackColor.OptionListId;
		        @ReturnValue[i].BackColor.ResourceId = @results[i].BackColor.ResourceId;
		        @ReturnValue[i].BackColor.FieldLabel = @results[i].BackColor.FieldLabel;
		        @ReturnValue[i].BackColor.FieldName = @results[i].BackColor.FieldName;
		        @ReturnValue[i].BackColor.Tag = @results[i].BackColor.Tag;
		        // Priority is copied with the same set of properties as the two color fields.
		        @ReturnValue[i].Priority.Modifiable = @results[i].Priority.Modifiable;
		        @ReturnValue[i].Priority.Value = @results[i].Priority.Value;
		        @ReturnValue[i].Priority.MaximumValue = @results[i].Priority.MaximumValue;
		        @ReturnValue[i].Priority.MinimumValue = @results[i].Priority.MinimumValue;
		        @ReturnValue[i].Priority.Key = @results[i].Priority.Key;
		        @ReturnValue[i].Priority.OptionListDefined = @results[i].Priority.OptionListDefined;
		        @ReturnValue[i].Priority.OptionListExclusive = @results[i].Priority.OptionListExclusive;
		        @ReturnValue[i].Priority.Mandatory = @results[i].Priority.Mandatory;
		        @ReturnValue[i].Priority.OptionListId = @results[i].Priority.OptionListId;
		        @ReturnValue[i].Priority.ResourceId = @results[i].Priority.ResourceId;
		        @ReturnValue[i].Priority.FieldLabel = @results[i].Priority.FieldLabel;
		        @ReturnValue[i].Priority.FieldName = @results[i].Priority.FieldName;
		        @ReturnValue[i].Priority.Tag = @results[i].Priority.Tag;
		    
		        // OwnerAddressBook and Key are copied per result so each returned item can be told
		        // apart from the others.
		        @ReturnValue[i].OwnerAddressBook = @results[i].OwnerAddressBook;
		        @ReturnValue[i].Key =  @results[i].Key;
		    }
		}
		catch (MxException ex)
		{
			// Only MxException is handled; ErrorDetail and ErrorMessage are passed on, and any ref
			// parameter already written before the failure keeps what was written.
			@ret = false;
			@errMsg = new ErrorMessage();
			@errMsg.Detail = ex.ErrorDetail;
			@errMsg.Message = ex.ErrorMessage;
		}


		// A true result with an empty ReturnValue means the read succeeded but matched nothing.
		return @ret;
	}


}
