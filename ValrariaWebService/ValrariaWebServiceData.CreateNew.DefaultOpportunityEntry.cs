/*
 * Builds a new opportunity entry through the data library and returns its default values and field
 * settings to web-service callers through out parameters. The one web method creates a library
 * Valraria.Data.DefaultOpportunityEntry, then a service-side DefaultOpportunityEntry, and assigns
 * each library field's value, limits and shared settings onto the matching service field, one
 * property at a time. Date fields take their format patterns from static MxDateTime members, and
 * four entry-level members are passed over whole at the end. An MxException anywhere in that
 * sequence stops the assignments where it occurs and becomes an ErrorMessage with a false result.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // Factory methods + other methods


    #region DefaultOpportunityEntry
	[WebMethod]

	public bool CreateNewDefaultOpportunityEntry(out DefaultOpportunityEntry NewDefaultOpportunityEntry, out ErrorMessage errMsg) {

		// Returns Error (see errMsg)
		bool success = true;
		// Out parameters must be assigned on every path, so both start as null. A caller that gets
		// false back can rely on errMsg, not on the entry.
		NewDefaultOpportunityEntry = null;
		// errMsg stays null whenever the method returns true. Callers can test it instead of the
		// return value.
		errMsg = null;
		
		// Only MxException is caught below. Any other exception escapes the method and reaches the
		// caller as a SOAP fault instead of as an ErrorMessage.
		try {

			// The library entry is built only to read its defaults, limits and labels. It is never
			// saved or handed out, and its constructor can raise MxException like any later
			// property read.
			Valraria.Data.DefaultOpportunityEntry tmpNewDefaultOpportunityEntry = new Valraria.Data.DefaultOpportunityEntry();	
			// This is the service's own DefaultOpportunityEntry type, not the library one, and it
			// is what the web method serializes to the caller. Every value the caller should see
			// must be copied onto it field by field below.
			NewDefaultOpportunityEntry = new DefaultOpportunityEntry();	


			//ClientId [Opportunity field]
			NewDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey;
			// Text fields carry two key rules and a character-length range next to their value.
			// All four come from the library so a client can check input before sending it.
			NewDefaultOpportunityEntry.ClientId.MustBeUserKey = tmpNewDefaultOpportunityEntry.ClientId.MustBeUserKey;
			// MaximumCharacters and MinimumCharacters form the length range a client should
			// enforce for ClientId.
			NewDefaultOpportunityEntry.ClientId.MaximumCharacters = tmpNewDefaultOpportunityEntry.ClientId.MaximumCharacters;
			// MinimumCharacters is read separately from MaximumCharacters, so the pair reaches the
			// client exactly as the library reports it. A library range of 1 to 20 arrives as 1
			// and 20, and a 25-character ClientId would then fall outside it.
			NewDefaultOpportunityEntry.ClientId.MinimumCharacters = tmpNewDefaultOpportunityEntry.ClientId.MinimumCharacters;
			// Value holds whatever default the library gives a new entry for this field.
			NewDefaultOpportunityEntry.ClientId.Value = tmpNewDefaultOpportunityEntry.ClientId.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ClientId.Key = tmpNewDefaultOpportunityEntry.ClientId.Key;
			// The MxField block is the same for every field: key, option-list settings, mandatory
			// and modifiable flags, resource id, label, name and tag.
			NewDefaultOpportunityEntry.ClientId.OptionListDefined = tmpNewDefaultOpportunityEntry.ClientId.OptionListDefined;
			// OptionListExclusive only matters together with OptionListDefined and OptionListId,
			// so all three are copied as a set.
			NewDefaultOpportunityEntry.ClientId.OptionListExclusive = tmpNewDefaultOpportunityEntry.ClientId.OptionListExclusive;
			// Mandatory and Modifiable let a client mark required and read-only inputs without
			// asking the library again.
			NewDefaultOpportunityEntry.ClientId.Mandatory = tmpNewDefaultOpportunityEntry.ClientId.Mandatory;
			// If reading any library property in this block raises MxException, every line after
			// it is skipped. A returned ClientId can then hold an OptionListId while ResourceId,
			// Modifiable and the rest keep whatever the new service object started with.
			NewDefaultOpportunityEntry.ClientId.OptionListId = tmpNewDefaultOpportunityEntry.ClientId.OptionListId;
			// ResourceId is passed on as an identifier only. The method resolves nothing from it,
			// and FieldLabel below is assigned on its own rather than derived from it.
			NewDefaultOpportunityEntry.ClientId.ResourceId = tmpNewDefaultOpportunityEntry.ClientId.ResourceId;
			// Modifiable is only reported. Nothing in this method reads it back or acts on it.
			NewDefaultOpportunityEntry.ClientId.Modifiable = tmpNewDefaultOpportunityEntry.ClientId.Modifiable;
			// FieldLabel is the display text and FieldName the internal name. Both are passed on
			// as the library reports them.
			NewDefaultOpportunityEntry.ClientId.FieldLabel = tmpNewDefaultOpportunityEntry.ClientId.FieldLabel;
			// FieldName is assigned in the same place in every block, just before Tag, so blocks
			// can be compared line by line to spot a property that has dropped out.
			NewDefaultOpportunityEntry.ClientId.FieldName = tmpNewDefaultOpportunityEntry.ClientId.FieldName;
			// Tag ends the shared-settings block for ClientId. Each later field repeats this
			// block, so a new shared property must be added to every block, or it reaches the
			// client holding the value the service object had after construction.
			NewDefaultOpportunityEntry.ClientId.Tag = tmpNewDefaultOpportunityEntry.ClientId.Tag;

			//ContactNumber [Opportunity field]
			NewDefaultOpportunityEntry.ContactNumber.Value = tmpNewDefaultOpportunityEntry.ContactNumber.Value;
			// Integer-style fields carry a MinimumValue and MaximumValue instead of character
			// limits. A client should keep Value within that range.
			NewDefaultOpportunityEntry.ContactNumber.MaximumValue = tmpNewDefaultOpportunityEntry.ContactNumber.MaximumValue;
			// MinimumValue completes the ContactNumber range. The three numbers are passed on
			// independently: with a library range of 0 to 10 and a default Value of 0, the client
			// receives 0, 10 and 0 and must do any range check itself.
			NewDefaultOpportunityEntry.ContactNumber.MinimumValue = tmpNewDefaultOpportunityEntry.ContactNumber.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.ContactNumber.Key = tmpNewDefaultOpportunityEntry.ContactNumber.Key;
			// The option-list settings are copied for numeric fields too, so a numeric field can
			// still be shown as a pick list.
			NewDefaultOpportunityEntry.ContactNumber.OptionListDefined = tmpNewDefaultOpportunityEntry.ContactNumber.OptionListDefined;
			// OptionListExclusive is carried for numeric fields exactly as for text fields, so one
			// client routine can read the option-list settings from any field type.
			NewDefaultOpportunityEntry.ContactNumber.OptionListExclusive = tmpNewDefaultOpportunityEntry.ContactNumber.OptionListExclusive;
			// Mandatory is set per field. This method has no rule that makes fields required as a
			// group, for example ContactNumber together with ContactKey.
			NewDefaultOpportunityEntry.ContactNumber.Mandatory = tmpNewDefaultOpportunityEntry.ContactNumber.Mandatory;
			NewDefaultOpportunityEntry.ContactNumber.OptionListId = tmpNewDefaultOpportunityEntry.ContactNumber.OptionListId;
			NewDefaultOpportunityEntry.ContactNumber.ResourceId = tmpNewDefaultOpportunityEntry.ContactNumber.ResourceId;
			NewDefaultOpportunityEntry.ContactNumber.Modifiable = tmpNewDefaultOpportunityEntry.ContactNumber.Modifiable;
			// ContactNumber's FieldLabel comes from the library object just like its Value, so
			// whatever label the library sets on construction is what the client receives.
			NewDefaultOpportunityEntry.ContactNumber.FieldLabel = tmpNewDefaultOpportunityEntry.ContactNumber.FieldLabel;
			NewDefaultOpportunityEntry.ContactNumber.FieldName = tmpNewDefaultOpportunityEntry.ContactNumber.FieldName;
			// Tag is the last property assigned for ContactNumber. Its contents are passed on
			// untouched and never interpreted here.
			NewDefaultOpportunityEntry.ContactNumber.Tag = tmpNewDefaultOpportunityEntry.ContactNumber.Tag;

			//OpportunityId [Opportunity field]
			NewDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey;
			// OpportunityId uses the same text-field shape as ClientId, including both user-key
			// rules.
			NewDefaultOpportunityEntry.OpportunityId.MustBeUserKey = tmpNewDefaultOpportunityEntry.OpportunityId.MustBeUserKey;
			// MaximumCharacters is read from the library field rather than fixed here, so a change
			// to the limit in the library reaches clients without any edit to this method.
			NewDefaultOpportunityEntry.OpportunityId.MaximumCharacters = tmpNewDefaultOpportunityEntry.OpportunityId.MaximumCharacters;
			// With a library range of 5 to 12, an 8-character OpportunityId fits, while 4 or 13
			// characters fall outside. The method forwards the limits but applies neither.
			NewDefaultOpportunityEntry.OpportunityId.MinimumCharacters = tmpNewDefaultOpportunityEntry.OpportunityId.MinimumCharacters;
			// The method generates no identifier of its own, so whatever the library constructor
			// left in OpportunityId is what the client gets.
			NewDefaultOpportunityEntry.OpportunityId.Value = tmpNewDefaultOpportunityEntry.OpportunityId.Value;

			//[MxField]
			NewDefaultOpportunityEntry.OpportunityId.Key = tmpNewDefaultOpportunityEntry.OpportunityId.Key;
			// OptionListDefined is assigned even for an identifier field. The method never skips
			// the option-list settings, whatever their values.
			NewDefaultOpportunityEntry.OpportunityId.OptionListDefined = tmpNewDefaultOpportunityEntry.OpportunityId.OptionListDefined;
			// OptionListExclusive is passed on even when OptionListDefined is false. The method
			// does not clear it to match.
			NewDefaultOpportunityEntry.OpportunityId.OptionListExclusive = tmpNewDefaultOpportunityEntry.OpportunityId.OptionListExclusive;
			NewDefaultOpportunityEntry.OpportunityId.Mandatory = tmpNewDefaultOpportunityEntry.OpportunityId.Mandatory;
			// OptionListId is forwarded whether or not a list is defined, so a client has to
			// consult OptionListDefined before using it.
			NewDefaultOpportunityEntry.OpportunityId.OptionListId = tmpNewDefaultOpportunityEntry.OpportunityId.OptionListId;
			NewDefaultOpportunityEntry.OpportunityId.ResourceId = tmpNewDefaultOpportunityEntry.OpportunityId.ResourceId;
			NewDefaultOpportunityEntry.OpportunityId.Modifiable = tmpNewDefaultOpportunityEntry.OpportunityId.Modifiable;
			NewDefaultOpportunityEntry.OpportunityId.FieldLabel = tmpNewDefaultOpportunityEntry.OpportunityId.FieldLabel;
			NewDefaultOpportunityEntry.OpportunityId.FieldName = tmpNewDefaultOpportunityEntry.OpportunityId.FieldName;
			// Each block finishes with Tag, and the next block starts on a different field of both
			// objects. No value is shared or reused between blocks.
			NewDefaultOpportunityEntry.OpportunityId.Tag = tmpNewDefaultOpportunityEntry.OpportunityId.Tag;

			//ParentName [Opportunity field]
			NewDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey;
			// MustBeUserKey is assigned separately from MustBeUserOrGroupKey. The method does not
			// combine or reconcile the two rules, so both reach the client as set.
			NewDefaultOpportunityEntry.ParentName.MustBeUserKey = tmpNewDefaultOpportunityEntry.ParentName.MustBeUserKey;
			NewDefaultOpportunityEntry.ParentName.MaximumCharacters = tmpNewDefaultOpportunityEntry.ParentName.MaximumCharacters;
			NewDefaultOpportunityEntry.ParentName.MinimumCharacters = tmpNewDefaultOpportunityEntry.ParentName.MinimumCharacters;
			// ParentName's Value is passed on as text. ParentKey, assigned whole near the end of
			// the method, is not looked up from it or checked against it.
			NewDefaultOpportunityEntry.ParentName.Value = tmpNewDefaultOpportunityEntry.ParentName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ParentName.Key = tmpNewDefaultOpportunityEntry.ParentName.Key;
			NewDefaultOpportunityEntry.ParentName.OptionListDefined = tmpNewDefaultOpportunityEntry.ParentName.OptionListDefined;
			NewDefaultOpportunityEntry.ParentName.OptionListExclusive = tmpNewDefaultOpportunityEntry.ParentName.OptionListExclusive;
			NewDefaultOpportunityEntry.ParentName.Mandatory = tmpNewDefaultOpportunityEntry.ParentName.Mandatory;
			NewDefaultOpportunityEntry.ParentName.OptionListId = tmpNewDefaultOpportunityEntry.ParentName.OptionListId;
			// ResourceId and FieldLabel are not checked for emptiness or matched against each
			// other. Both go out as they were read.
			NewDefaultOpportunityEntry.ParentName.ResourceId = tmpNewDefaultOpportunityEntry.ParentName.ResourceId;
			NewDefaultOpportunityEntry.ParentName.Modifiable = tmpNewDefaultOpportunityEntry.ParentName.Modifiable;
			NewDefaultOpportunityEntry.ParentName.FieldLabel = tmpNewDefaultOpportunityEntry.ParentName.FieldLabel;
			NewDefaultOpportunityEntry.ParentName.FieldName = tmpNewDefaultOpportunityEntry.ParentName.FieldName;
			NewDefaultOpportunityEntry.ParentName.Tag = tmpNewDefaultOpportunityEntry.ParentName.Tag;

			//StrategyName [Opportunity field]
			NewDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.StrategyName.MustBeUserKey = tmpNewDefaultOpportunityEntry.StrategyName.MustBeUserKey;
			NewDefaultOpportunityEntry.StrategyName.MaximumCharacters = tmpNewDefaultOpportunityEntry.StrategyName.MaximumCharacters;
			NewDefaultOpportunityEntry.StrategyName.MinimumCharacters = tmpNewDefaultOpportunityEntry.StrategyName.MinimumCharacters;
			// StrategyName and Strategy further down are two separate text fields. Each gets its
			// own value from the library, and nothing here keeps them in step.
			NewDefaultOpportunityEntry.StrategyName.Value = tmpNewDefaultOpportunityEntry.StrategyName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.StrategyName.Key = tmpNewDefaultOpportunityEntry.StrategyName.Key;
			NewDefaultOpportunityEntry.StrategyName.OptionListDefined = tmpNewDefaultOpportunityEntry.StrategyName.OptionListDefined;
			NewDefaultOpportunityEntry.StrategyName.OptionListExclusive = tmpNewDefaultOpportunityEntry.StrategyName.OptionListExclusive;
			// A false Mandatory from the library is passed on as false. No field is forced to be
			// required in this method.
			NewDefaultOpportunityEntry.StrategyName.Mandatory = tmpNewDefaultOpportunityEntry.StrategyName.Mandatory;
			NewDefaultOpportunityEntry.StrategyName.OptionListId = tmpNewDefaultOpportunityEntry.StrategyName.OptionListId;
			NewDefaultOpportunityEntry.StrategyName.ResourceId = tmpNewDefaultOpportunityEntry.StrategyName.ResourceId;
			NewDefaultOpportunityEntry.StrategyName.Modifiable = tmpNewDefaultOpportunityEntry.StrategyName.Modifiable;
			NewDefaultOpportunityEntry.StrategyName.FieldLabel = tmpNewDefaultOpportunityEntry.StrategyName.FieldLabel;
			NewDefaultOpportunityEntry.StrategyName.FieldName = tmpNewDefaultOpportunityEntry.StrategyName.FieldName;
			NewDefaultOpportunityEntry.StrategyName.Tag = tmpNewDefaultOpportunityEntry.StrategyName.Tag;

			//TeamName [Opportunity field]
			NewDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.TeamName.MustBeUserKey = tmpNewDefaultOpportunityEntry.TeamName.MustBeUserKey;
			NewDefaultOpportunityEntry.TeamName.MaximumCharacters = tmpNewDefaultOpportunityEntry.TeamName.MaximumCharacters;
			NewDefaultOpportunityEntry.TeamName.MinimumCharacters = tmpNewDefaultOpportunityEntry.TeamName.MinimumCharacters;
			// TeamName, Team and TeamLeader are each filled from their own library field. The
			// method builds no relation between them.
			NewDefaultOpportunityEntry.TeamName.Value = tmpNewDefaultOpportunityEntry.TeamName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.TeamName.Key = tmpNewDefaultOpportunityEntry.TeamName.Key;
			NewDefaultOpportunityEntry.TeamName.OptionListDefined = tmpNewDefaultOpportunityEntry.TeamName.OptionListDefined;
			NewDefaultOpportunityEntry.TeamName.OptionListExclusive = tmpNewDefaultOpportunityEntry.TeamName.OptionListExclusive;
			NewDefaultOpportunityEntry.TeamName.Mandatory = tmpNewDefaultOpportunityEntry.TeamName.Mandatory;
			NewDefaultOpportunityEntry.TeamName.OptionListId = tmpNewDefaultOpportunityEntry.TeamName.OptionListId;
			NewDefaultOpportunityEntry.TeamName.ResourceId = tmpNewDefaultOpportunityEntry.TeamName.ResourceId;
			NewDefaultOpportunityEntry.TeamName.Modifiable = tmpNewDefaultOpportunityEntry.TeamName.Modifiable;
			NewDefaultOpportunityEntry.TeamName.FieldLabel = tmpNewDefaultOpportunityEntry.TeamName.FieldLabel;
			NewDefaultOpportunityEntry.TeamName.FieldName = tmpNewDefaultOpportunityEntry.TeamName.FieldName;
			// Tag is assigned last, so any failed read earlier in this block leaves Tag unset as
			// well.
			NewDefaultOpportunityEntry.TeamName.Tag = tmpNewDefaultOpportunityEntry.TeamName.Tag;

			//Objective [Opportunity field]
			NewDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Objective.MustBeUserKey = tmpNewDefaultOpportunityEntry.Objective.MustBeUserKey;
			NewDefaultOpportunityEntry.Objective.MaximumCharacters = tmpNewDefaultOpportunityEntry.Objective.MaximumCharacters;
			// With a minimum of 3 and a maximum of 10, a 2-character Objective falls short and an
			// 11-character one runs over. Only the client can apply this, because the method only
			// forwards the numbers.
			NewDefaultOpportunityEntry.Objective.MinimumCharacters = tmpNewDefaultOpportunityEntry.Objective.MinimumCharacters;
			NewDefaultOpportunityEntry.Objective.Value = tmpNewDefaultOpportunityEntry.Objective.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Objective.Key = tmpNewDefaultOpportunityEntry.Objective.Key;
			NewDefaultOpportunityEntry.Objective.OptionListDefined = tmpNewDefaultOpportunityEntry.Objective.OptionListDefined;
			NewDefaultOpportunityEntry.Objective.OptionListExclusive = tmpNewDefaultOpportunityEntry.Objective.OptionListExclusive;
			NewDefaultOpportunityEntry.Objective.Mandatory = tmpNewDefaultOpportunityEntry.Objective.Mandatory;
			NewDefaultOpportunityEntry.Objective.OptionListId = tmpNewDefaultOpportunityEntry.Objective.OptionListId;
			NewDefaultOpportunityEntry.Objective.ResourceId = tmpNewDefaultOpportunityEntry.Objective.ResourceId;
			NewDefaultOpportunityEntry.Objective.Modifiable = tmpNewDefaultOpportunityEntry.Objective.Modifiable;
			NewDefaultOpportunityEntry.Objective.FieldLabel = tmpNewDefaultOpportunityEntry.Objective.FieldLabel;
			NewDefaultOpportunityEntry.Objective.FieldName = tmpNewDefaultOpportunityEntry.Objective.FieldName;
			// The Objective block ends here. All of its reads and writes run inside the same try,
			// so a failure here is reported the same way as one in ClientId.
			NewDefaultOpportunityEntry.Objective.Tag = tmpNewDefaultOpportunityEntry.Objective.Tag;

			//Comment [Opportunity field]
			NewDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Comment.MustBeUserKey = tmpNewDefaultOpportunityEntry.Comment.MustBeUserKey;
			// Comment gets a character range just like the short key fields. Whatever maximum the
			// library gives is passed on, and this method never truncates a value to fit it.
			NewDefaultOpportunityEntry.Comment.MaximumCharacters = tmpNewDefaultOpportunityEntry.Comment.MaximumCharacters;
			NewDefaultOpportunityEntry.Comment.MinimumCharacters = tmpNewDefaultOpportunityEntry.Comment.MinimumCharacters;
			NewDefaultOpportunityEntry.Comment.Value = tmpNewDefaultOpportunityEntry.Comment.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Comment.Key = tmpNewDefaultOpportunityEntry.Comment.Key;
			// For free text like Comment, the option-list settings still arrive. A client decides
			// from OptionListDefined whether to offer a list at all.
			NewDefaultOpportunityEntry.Comment.OptionListDefined = tmpNewDefaultOpportunityEntry.Comment.OptionListDefined;
			NewDefaultOpportunityEntry.Comment.OptionListExclusive = tmpNewDefaultOpportunityEntry.Comment.OptionListExclusive;
			// Comment's Mandatory flag is forwarded as is, so a client marking required inputs
			// treats it like any other field.
			NewDefaultOpportunityEntry.Comment.Mandatory = tmpNewDefaultOpportunityEntry.Comment.Mandatory;
			NewDefaultOpportunityEntry.Comment.OptionListId = tmpNewDefaultOpportunityEntry.Comment.OptionListId;
			NewDefaultOpportunityEntry.Comment.ResourceId = tmpNewDefaultOpportunityEntry.Comment.ResourceId;
			NewDefaultOpportunityEntry.Comment.Modifiable = tmpNewDefaultOpportunityEntry.Comment.Modifiable;
			NewDefaultOpportunityEntry.Comment.FieldLabel = tmpNewDefaultOpportunityEntry.Comment.FieldLabel;
			NewDefaultOpportunityEntry.Comment.FieldName = tmpNewDefaultOpportunityEntry.Comment.FieldName;
			NewDefaultOpportunityEntry.Comment.Tag = tmpNewDefaultOpportunityEntry.Comment.Tag;

			//Creator [Opportunity field]
			NewDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey;
			// MustBeUserKey is the rule a client would check before putting a value into Creator.
			// This method reports it but never applies it.
			NewDefaultOpportunityEntry.Creator.MustBeUserKey = tmpNewDefaultOpportunityEntry.Creator.MustBeUserKey;
			NewDefaultOpportunityEntry.Creator.MaximumCharacters = tmpNewDefaultOpportunityEntry.Creator.MaximumCharacters;
			NewDefaultOpportunityEntry.Creator.MinimumCharacters = tmpNewDefaultOpportunityEntry.Creator.MinimumCharacters;
			// Creator's Value is the library's default for a new entry. The method fills in no
			// user of its own.
			NewDefaultOpportunityEntry.Creator.Value = tmpNewDefaultOpportunityEntry.Creator.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Creator.Key = tmpNewDefaultOpportunityEntry.Creator.Key;
			NewDefaultOpportunityEntry.Creator.OptionListDefined = tmpNewDefaultOpportunityEntry.Creator.OptionListDefined;
			NewDefaultOpportunityEntry.Creator.OptionListExclusive = tmpNewDefaultOpportunityEntry.Creator.OptionListExclusive;
			NewDefaultOpportunityEntry.Creator.Mandatory = tmpNewDefaultOpportunityEntry.Creator.Mandatory;
			NewDefaultOpportunityEntry.Creator.OptionListId = tmpNewDefaultOpportunityEntry.Creator.OptionListId;
			NewDefaultOpportunityEntry.Creator.ResourceId = tmpNewDefaultOpportunityEntry.Creator.ResourceId;
			// Modifiable is passed on for Creator as for any other field. Whether the field can be
			// edited is decided by the library's flag, not by anything in this method.
			NewDefaultOpportunityEntry.Creator.Modifiable = tmpNewDefaultOpportunityEntry.Creator.Modifiable;
			NewDefaultOpportunityEntry.Creator.FieldLabel = tmpNewDefaultOpportunityEntry.Creator.FieldLabel;
			NewDefaultOpportunityEntry.Creator.FieldName = tmpNewDefaultOpportunityEntry.Creator.FieldName;
			NewDefaultOpportunityEntry.Creator.Tag = tmpNewDefaultOpportunityEntry.Creator.Tag;

			//ModifiedBy [Opportunity field]
			NewDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ModifiedBy.MustBeUserKey = tmpNewDefaultOpportunityEntry.ModifiedBy.MustBeUserKey;
			NewDefaultOpportunityEntry.ModifiedBy.MaximumCharacters = tmpNewDefaultOpportunityEntry.ModifiedBy.MaximumCharacters;
			NewDefaultOpportunityEntry.ModifiedBy.MinimumCharacters = tmpNewDefaultOpportunityEntry.ModifiedBy.MinimumCharacters;
			// ModifiedBy follows the same pattern as Creator. The default Value comes from the
			// library, and nothing here records who made a change.
			NewDefaultOpportunityEntry.ModifiedBy.Value = tmpNewDefaultOpportunityEntry.ModifiedBy.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ModifiedBy.Key = tmpNewDefaultOpportunityEntry.ModifiedBy.Key;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListDefined = tmpNewDefaultOpportunityEntry.ModifiedBy.OptionListDefined;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListExclusive = tmpNewDefaultOpportunityEntry.ModifiedBy.OptionListExclusive;
			NewDefaultOpportunityEntry.ModifiedBy.Mandatory = tmpNewDefaultOpportunityEntry.ModifiedBy.Mandatory;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListId = tmpNewDefaultOpportunityEntry.ModifiedBy.OptionListId;
			NewDefaultOpportunityEntry.ModifiedBy.ResourceId = tmpNewDefaultOpportunityEntry.ModifiedBy.ResourceId;
			NewDefaultOpportunityEntry.ModifiedBy.Modifiable = tmpNewDefaultOpportunityEntry.ModifiedBy.Modifiable;
			NewDefaultOpportunityEntry.ModifiedBy.FieldLabel = tmpNewDefaultOpportunityEntry.ModifiedBy.FieldLabel;
			NewDefaultOpportunityEntry.ModifiedBy.FieldName = tmpNewDefaultOpportunityEntry.ModifiedBy.FieldName;
			NewDefaultOpportunityEntry.ModifiedBy.Tag = tmpNewDefaultOpportunityEntry.ModifiedBy.Tag;

			//CompletionComment [Opportunity field]
			NewDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.CompletionComment.MustBeUserKey = tmpNewDefaultOpportunityEntry.CompletionComment.MustBeUserKey;
			// CompletionComment carries its own character limits. They are read from its own
			// library field and are not shared with Comment, even though both hold comment text.
			NewDefaultOpportunityEntry.CompletionComment.MaximumCharacters = tmpNewDefaultOpportunityEntry.CompletionComment.MaximumCharacters;
			NewDefaultOpportunityEntry.CompletionComment.MinimumCharacters = tmpNewDefaultOpportunityEntry.CompletionComment.MinimumCharacters;
			NewDefaultOpportunityEntry.CompletionComment.Value = tmpNewDefaultOpportunityEntry.CompletionComment.Value;

			//[MxField]
			NewDefaultOpportunityEntry.CompletionComment.Key = tmpNewDefaultOpportunityEntry.CompletionComment.Key;
			NewDefaultOpportunityEntry.CompletionComment.OptionListDefined = tmpNewDefaultOpportunityEntry.CompletionComment.OptionListDefined;
			NewDefaultOpportunityEntry.CompletionComment.OptionListExclusive = tmpNewDefaultOpportunityEntry.CompletionComment.OptionListExclusive;
			NewDefaultOpportunityEntry.CompletionComment.Mandatory = tmpNewDefaultOpportunityEntry.CompletionComment.Mandatory;
			NewDefaultOpportunityEntry.CompletionComment.OptionListId = tmpNewDefaultOpportunityEntry.CompletionComment.OptionListId;
			NewDefaultOpportunityEntry.CompletionComment.ResourceId = tmpNewDefaultOpportunityEntry.CompletionComment.ResourceId;
			NewDefaultOpportunityEntry.CompletionComment.Modifiable = tmpNewDefaultOpportunityEntry.CompletionComment.Modifiable;
			NewDefaultOpportunityEntry.CompletionComment.FieldLabel = tmpNewDefaultOpportunityEntry.CompletionComment.FieldLabel;
			NewDefaultOpportunityEntry.CompletionComment.FieldName = tmpNewDefaultOpportunityEntry.CompletionComment.FieldName;
			// This is the last text field before the numeric Status block. From here on the blocks
			// alternate between text, numeric, decimal and date shapes, so their first lines
			// differ while the shared-settings part stays the same.
			NewDefaultOpportunityEntry.CompletionComment.Tag = tmpNewDefaultOpportunityEntry.CompletionComment.Tag;

			//Status [Opportunity field]
			NewDefaultOpportunityEntry.Status.Value = tmpNewDefaultOpportunityEntry.Status.Value;
			// Status is a numeric field with its own range. StatusName further down is the
			// matching text field.
			NewDefaultOpportunityEntry.Status.MaximumValue = tmpNewDefaultOpportunityEntry.Status.MaximumValue;
			// Status's range and value are passed as three separate numbers. With a library range
			// of 1 to 5, a client offering Status 3 stays inside and 6 falls outside. Nothing here
			// checks the default Value against the range.
			NewDefaultOpportunityEntry.Status.MinimumValue = tmpNewDefaultOpportunityEntry.Status.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.Status.Key = tmpNewDefaultOpportunityEntry.Status.Key;
			// An option list on Status would let a client offer choices within the numeric range.
			// This method forwards the settings but builds no list.
			NewDefaultOpportunityEntry.Status.OptionListDefined = tmpNewDefaultOpportunityEntry.Status.OptionListDefined;
			NewDefaultOpportunityEntry.Status.OptionListExclusive = tmpNewDefaultOpportunityEntry.Status.OptionListExclusive;
			// Status, like every numeric field, still gets a Mandatory flag. A required field with
			// a range lets a client refuse both a missing value and one outside the range.
			NewDefaultOpportunityEntry.Status.Mandatory = tmpNewDefaultOpportunityEntry.Status.Mandatory;
			NewDefaultOpportunityEntry.Status.OptionListId = tmpNewDefaultOpportunityEntry.Status.OptionListId;
			NewDefaultOpportunityEntry.Status.ResourceId = tmpNewDefaultOpportunityEntry.Status.ResourceId;
			NewDefaultOpportunityEntry.Status.Modifiable = tmpNewDefaultOpportunityEntry.Status.Modifiable;
			NewDefaultOpportunityEntry.Status.FieldLabel = tmpNewDefaultOpportunityEntry.Status.FieldLabel;
			NewDefaultOpportunityEntry.Status.FieldName = tmpNewDefaultOpportunityEntry.Status.FieldName;
			// Status and StatusName are assigned in separate blocks far apart. If a failure stops
			// the method between them, the caller can receive a filled-in Status while StatusName
			// still holds its starting values.
			NewDefaultOpportunityEntry.Status.Tag = tmpNewDefaultOpportunityEntry.Status.Tag;

			//Reason [Opportunity field]
			NewDefaultOpportunityEntry.Reason.Value = tmpNewDefaultOpportunityEntry.Reason.Value;
			// Reason is numeric like Status. ReasonName below is the text counterpart.
			NewDefaultOpportunityEntry.Reason.MaximumValue = tmpNewDefaultOpportunityEntry.Reason.MaximumValue;
			// With a library range of 0 to 9, a client would expect Reason's default Value to lie
			// inside it. The method passes the three numbers on without comparing them.
			NewDefaultOpportunityEntry.Reason.MinimumValue = tmpNewDefaultOpportunityEntry.Reason.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.Reason.Key = tmpNewDefaultOpportunityEntry.Reason.Key;
			NewDefaultOpportunityEntry.Reason.OptionListDefined = tmpNewDefaultOpportunityEntry.Reason.OptionListDefined;
			NewDefaultOpportunityEntry.Reason.OptionListExclusive = tmpNewDefaultOpportunityEntry.Reason.OptionListExclusive;
			NewDefaultOpportunityEntry.Reason.Mandatory = tmpNewDefaultOpportunityEntry.Reason.Mandatory;
			NewDefaultOpportunityEntry.Reason.OptionListId = tmpNewDefaultOpportunityEntry.Reason.OptionListId;
			NewDefaultOpportunityEntry.Reason.ResourceId = tmpNewDefaultOpportunityEntry.Reason.ResourceId;
			NewDefaultOpportunityEntry.Reason.Modifiable = tmpNewDefaultOpportunityEntry.Reason.Modifiable;
			NewDefaultOpportunityEntry.Reason.FieldLabel = tmpNewDefaultOpportunityEntry.Reason.FieldLabel;
			NewDefaultOpportunityEntry.Reason.FieldName = tmpNewDefaultOpportunityEntry.Reason.FieldName;
			// ReasonName, much further down, is filled from its own library field. This block does
			// not look it up from Reason.
			NewDefaultOpportunityEntry.Reason.Tag = tmpNewDefaultOpportunityEntry.Reason.Tag;

			//Cost [Opportunity field]
			NewDefaultOpportunityEntry.Cost.DecimalPlaces = tmpNewDefaultOpportunityEntry.Cost.DecimalPlaces;
			// Cost limits are copied as the library reports them. No check here that the minimum
			// is below the maximum.
			NewDefaultOpportunityEntry.Cost.MaximumValue = tmpNewDefaultOpportunityEntry.Cost.MaximumValue;
			// MinimumValue is read after MaximumValue and before Value. A library range of 0 to
			// 1000000 would reach the client as those two numbers, whatever DecimalPlaces says.
			NewDefaultOpportunityEntry.Cost.MinimumValue = tmpNewDefaultOpportunityEntry.Cost.MinimumValue;
			// Cost's default Value is passed on as the library reports it. The method neither
			// rounds it to DecimalPlaces nor clamps it to the range, so a value such as 12.345
			// with DecimalPlaces 2 would be handed on unchanged.
			NewDefaultOpportunityEntry.Cost.Value = tmpNewDefaultOpportunityEntry.Cost.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Cost.Key = tmpNewDefaultOpportunityEntry.Cost.Key;
			// Option-list settings are sent for decimal fields too, so Cost follows the same
			// shared block as every other field.
			NewDefaultOpportunityEntry.Cost.OptionListDefined = tmpNewDefaultOpportunityEntry.Cost.OptionListDefined;
			NewDefaultOpportunityEntry.Cost.OptionListExclusive = tmpNewDefaultOpportunityEntry.Cost.OptionListExclusive;
			NewDefaultOpportunityEntry.Cost.Mandatory = tmpNewDefaultOpportunityEntry.Cost.Mandatory;
			NewDefaultOpportunityEntry.Cost.OptionListId = tmpNewDefaultOpportunityEntry.Cost.OptionListId;
			NewDefaultOpportunityEntry.Cost.ResourceId = tmpNewDefaultOpportunityEntry.Cost.ResourceId;
			NewDefaultOpportunityEntry.Cost.Modifiable = tmpNewDefaultOpportunityEntry.Cost.Modifiable;
			NewDefaultOpportunityEntry.Cost.FieldLabel = tmpNewDefaultOpportunityEntry.Cost.FieldLabel;
			NewDefaultOpportunityEntry.Cost.FieldName = tmpNewDefaultOpportunityEntry.Cost.FieldName;
			NewDefaultOpportunityEntry.Cost.Tag = tmpNewDefaultOpportunityEntry.Cost.Tag;

			//ActualRevenue [Opportunity field]
			NewDefaultOpportunityEntry.ActualRevenue.DecimalPlaces = tmpNewDefaultOpportunityEntry.ActualRevenue.DecimalPlaces;
			// ActualRevenue repeats Cost's decimal shape: DecimalPlaces, then MaximumValue,
			// MinimumValue and Value, each read on its own from the library field.
			NewDefaultOpportunityEntry.ActualRevenue.MaximumValue = tmpNewDefaultOpportunityEntry.ActualRevenue.MaximumValue;
			NewDefaultOpportunityEntry.ActualRevenue.MinimumValue = tmpNewDefaultOpportunityEntry.ActualRevenue.MinimumValue;
			// The revenue Value is not linked to RevenueCurrencyKey here. The currency key is
			// assigned in its own block later, and no conversion happens in this method.
			NewDefaultOpportunityEntry.ActualRevenue.Value = tmpNewDefaultOpportunityEntry.ActualRevenue.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ActualRevenue.Key = tmpNewDefaultOpportunityEntry.ActualRevenue.Key;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListDefined = tmpNewDefaultOpportunityEntry.ActualRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListExclusive = tmpNewDefaultOpportunityEntry.ActualRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.ActualRevenue.Mandatory = tmpNewDefaultOpportunityEntry.ActualRevenue.Mandatory;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListId = tmpNewDefaultOpportunityEntry.ActualRevenue.OptionListId;
			NewDefaultOpportunityEntry.ActualRevenue.ResourceId = tmpNewDefaultOpportunityEntry.ActualRevenue.ResourceId;
			NewDefaultOpportunityEntry.ActualRevenue.Modifiable = tmpNewDefaultOpportunityEntry.ActualRevenue.Modifiable;
			NewDefaultOpportunityEntry.ActualRevenue.FieldLabel = tmpNewDefaultOpportunityEntry.ActualRevenue.FieldLabel;
			NewDefaultOpportunityEntry.ActualRevenue.FieldName = tmpNewDefaultOpportunityEntry.ActualRevenue.FieldName;
			NewDefaultOpportunityEntry.ActualRevenue.Tag = tmpNewDefaultOpportunityEntry.ActualRevenue.Tag;

			//ForecastRevenue [Opportunity field]
			NewDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces = tmpNewDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces;
			// ForecastRevenue's limits are independent of ActualRevenue's. Each is read from its
			// own library field, so a client cannot assume the two share a range.
			NewDefaultOpportunityEntry.ForecastRevenue.MaximumValue = tmpNewDefaultOpportunityEntry.ForecastRevenue.MaximumValue;
			NewDefaultOpportunityEntry.ForecastRevenue.MinimumValue = tmpNewDefaultOpportunityEntry.ForecastRevenue.MinimumValue;
			NewDefaultOpportunityEntry.ForecastRevenue.Value = tmpNewDefaultOpportunityEntry.ForecastRevenue.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ForecastRevenue.Key = tmpNewDefaultOpportunityEntry.ForecastRevenue.Key;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListDefined = tmpNewDefaultOpportunityEntry.ForecastRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive = tmpNewDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive;
			// Mandatory for a forecast figure is forwarded unchanged. A client that requires the
			// field still has to respect the decimal range above.
			NewDefaultOpportunityEntry.ForecastRevenue.Mandatory = tmpNewDefaultOpportunityEntry.ForecastRevenue.Mandatory;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListId = tmpNewDefaultOpportunityEntry.ForecastRevenue.OptionListId;
			NewDefaultOpportunityEntry.ForecastRevenue.ResourceId = tmpNewDefaultOpportunityEntry.ForecastRevenue.ResourceId;
			NewDefaultOpportunityEntry.ForecastRevenue.Modifiable = tmpNewDefaultOpportunityEntry.ForecastRevenue.Modifiable;
			NewDefaultOpportunityEntry.ForecastRevenue.FieldLabel = tmpNewDefaultOpportunityEntry.ForecastRevenue.FieldLabel;
			NewDefaultOpportunityEntry.ForecastRevenue.FieldName = tmpNewDefaultOpportunityEntry.ForecastRevenue.FieldName;
			NewDefaultOpportunityEntry.ForecastRevenue.Tag = tmpNewDefaultOpportunityEntry.ForecastRevenue.Tag;

			//ProbabilityClosing [Opportunity field]
			NewDefaultOpportunityEntry.ProbabilityClosing.Value = tmpNewDefaultOpportunityEntry.ProbabilityClosing.Value;
			// ProbabilityClosing uses the numeric range shape, not the decimal one, so no
			// DecimalPlaces is sent for it. If the library range were 0 to 100, a client entering
			// 75 would stay inside and 120 would fall outside.
			NewDefaultOpportunityEntry.ProbabilityClosing.MaximumValue = tmpNewDefaultOpportunityEntry.ProbabilityClosing.MaximumValue;
			// As in the other numeric blocks, the minimum is read after the maximum. The order
			// only matters for which of the two is already assigned if a read fails.
			NewDefaultOpportunityEntry.ProbabilityClosing.MinimumValue = tmpNewDefaultOpportunityEntry.ProbabilityClosing.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.ProbabilityClosing.Key = tmpNewDefaultOpportunityEntry.ProbabilityClosing.Key;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined = tmpNewDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive = tmpNewDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive;
			NewDefaultOpportunityEntry.ProbabilityClosing.Mandatory = tmpNewDefaultOpportunityEntry.ProbabilityClosing.Mandatory;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListId = tmpNewDefaultOpportunityEntry.ProbabilityClosing.OptionListId;
			NewDefaultOpportunityEntry.ProbabilityClosing.ResourceId = tmpNewDefaultOpportunityEntry.ProbabilityClosing.ResourceId;
			NewDefaultOpportunityEntry.ProbabilityClosing.Modifiable = tmpNewDefaultOpportunityEntry.ProbabilityClosing.Modifiable;
			NewDefaultOpportunityEntry.ProbabilityClosing.FieldLabel = tmpNewDefaultOpportunityEntry.ProbabilityClosing.FieldLabel;
			NewDefaultOpportunityEntry.ProbabilityClosing.FieldName = tmpNewDefaultOpportunityEntry.ProbabilityClosing.FieldName;
			// Tag ends the last numeric block before the date fields begin.
			NewDefaultOpportunityEntry.ProbabilityClosing.Tag = tmpNewDefaultOpportunityEntry.ProbabilityClosing.Tag;

			//StartDate [Opportunity field]
			NewDefaultOpportunityEntry.StartDate.NullPossible = tmpNewDefaultOpportunityEntry.StartDate.NullPossible;
			// Date fields copy NullPossible with the separate time, date and combined values. A
			// client can then tell whether the field may be left empty.
			NewDefaultOpportunityEntry.StartDate.TimeValue = tmpNewDefaultOpportunityEntry.StartDate.TimeValue;
			// DateValue is assigned apart from TimeValue and Value. The method does not build
			// Value from the two parts, so all three reach the client as the library holds them.
			NewDefaultOpportunityEntry.StartDate.DateValue = tmpNewDefaultOpportunityEntry.StartDate.DateValue;
			// StartDate's Value is the default a new library entry starts with. The method
			// supplies no date of its own, such as the current time.
			NewDefaultOpportunityEntry.StartDate.Value = tmpNewDefaultOpportunityEntry.StartDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			// MxDatePattern is the shared date format for all date fields in this entry.
			NewDefaultOpportunityEntry.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			// Unlike every other assignment in the method, the three pattern lines read static
			// members of MxDateTime, not the temporary entry. Every date field therefore gets the
			// same pattern strings.
			NewDefaultOpportunityEntry.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.StartDate.Key = tmpNewDefaultOpportunityEntry.StartDate.Key;
			// Date fields get the option-list settings as well. None of the blocks in this method
			// is shortened for a particular field type.
			NewDefaultOpportunityEntry.StartDate.OptionListDefined = tmpNewDefaultOpportunityEntry.StartDate.OptionListDefined;
			NewDefaultOpportunityEntry.StartDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.StartDate.OptionListExclusive;
			// Mandatory and NullPossible both bear on whether a date may be missing, and both come
			// from the library. This method does not compare or reconcile them.
			NewDefaultOpportunityEntry.StartDate.Mandatory = tmpNewDefaultOpportunityEntry.StartDate.Mandatory;
			NewDefaultOpportunityEntry.StartDate.OptionListId = tmpNewDefaultOpportunityEntry.StartDate.OptionListId;
			NewDefaultOpportunityEntry.StartDate.ResourceId = tmpNewDefaultOpportunityEntry.StartDate.ResourceId;
			NewDefaultOpportunityEntry.StartDate.Modifiable = tmpNewDefaultOpportunityEntry.StartDate.Modifiable;
			NewDefaultOpportunityEntry.StartDate.FieldLabel = tmpNewDefaultOpportunityEntry.StartDate.FieldLabel;
			NewDefaultOpportunityEntry.StartDate.FieldName = tmpNewDefaultOpportunityEntry.StartDate.FieldName;
			NewDefaultOpportunityEntry.StartDate.Tag = tmpNewDefaultOpportunityEntry.StartDate.Tag;

			//CloseDate [Opportunity field]
			NewDefaultOpportunityEntry.CloseDate.NullPossible = tmpNewDefaultOpportunityEntry.CloseDate.NullPossible;
			// CloseDate uses the same date-field shape as StartDate.
			NewDefaultOpportunityEntry.CloseDate.TimeValue = tmpNewDefaultOpportunityEntry.CloseDate.TimeValue;
			// CloseDate's DateValue and TimeValue are assigned independently of StartDate's.
			// Nothing here orders the dates, so this method does not keep the close date after the
			// start date.
			NewDefaultOpportunityEntry.CloseDate.DateValue = tmpNewDefaultOpportunityEntry.CloseDate.DateValue;
			NewDefaultOpportunityEntry.CloseDate.Value = tmpNewDefaultOpportunityEntry.CloseDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.CloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			// CloseDate gets the same static patterns as StartDate.
			NewDefaultOpportunityEntry.CloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			// CloseDate's MxDateTimePattern matches StartDate's, since both read the same static
			// member.
			NewDefaultOpportunityEntry.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.CloseDate.Key = tmpNewDefaultOpportunityEntry.CloseDate.Key;
			NewDefaultOpportunityEntry.CloseDate.OptionListDefined = tmpNewDefaultOpportunityEntry.CloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.CloseDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.CloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.CloseDate.Mandatory = tmpNewDefaultOpportunityEntry.CloseDate.Mandatory;
			NewDefaultOpportunityEntry.CloseDate.OptionListId = tmpNewDefaultOpportunityEntry.CloseDate.OptionListId;
			NewDefaultOpportunityEntry.CloseDate.ResourceId = tmpNewDefaultOpportunityEntry.CloseDate.ResourceId;
			NewDefaultOpportunityEntry.CloseDate.Modifiable = tmpNewDefaultOpportunityEntry.CloseDate.Modifiable;
			NewDefaultOpportunityEntry.CloseDate.FieldLabel = tmpNewDefaultOpportunityEntry.CloseDate.FieldLabel;
			NewDefaultOpportunityEntry.CloseDate.FieldName = tmpNewDefaultOpportunityEntry.CloseDate.FieldName;
			NewDefaultOpportunityEntry.CloseDate.Tag = tmpNewDefaultOpportunityEntry.CloseDate.Tag;

			//EstimatedCloseDate [Opportunity field]
			NewDefaultOpportunityEntry.EstimatedCloseDate.NullPossible = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.NullPossible;
			// EstimatedCloseDate uses the same date-field shape as StartDate.
			NewDefaultOpportunityEntry.EstimatedCloseDate.TimeValue = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.TimeValue;
			// EstimatedCloseDate and CloseDate are separate date fields. Each gets its own default
			// parts from the library, and neither is derived from the other here.
			NewDefaultOpportunityEntry.EstimatedCloseDate.DateValue = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.DateValue;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Value = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.EstimatedCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			// The date pattern is read again for this field rather than reused from a local
			// variable. Each field's pattern is whatever MxDateTime holds at the moment its line
			// runs.
			NewDefaultOpportunityEntry.EstimatedCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewDefaultOpportunityEntry.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.EstimatedCloseDate.Key = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.Key;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Mandatory = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.Mandatory;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListId = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListId;
			NewDefaultOpportunityEntry.EstimatedCloseDate.ResourceId = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.ResourceId;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Modifiable = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.Modifiable;
			NewDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel;
			NewDefaultOpportunityEntry.EstimatedCloseDate.FieldName = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.FieldName;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Tag = tmpNewDefaultOpportunityEntry.EstimatedCloseDate.Tag;

			//DisplayCloseDate [Opportunity field]
			NewDefaultOpportunityEntry.DisplayCloseDate.NullPossible = tmpNewDefaultOpportunityEntry.DisplayCloseDate.NullPossible;
			// DisplayCloseDate uses the same date-field shape as StartDate.
			NewDefaultOpportunityEntry.DisplayCloseDate.TimeValue = tmpNewDefaultOpportunityEntry.DisplayCloseDate.TimeValue;
			// DisplayCloseDate gets its own date and time parts from the library. The method does
			// not pick between CloseDate and EstimatedCloseDate to fill it.
			NewDefaultOpportunityEntry.DisplayCloseDate.DateValue = tmpNewDefaultOpportunityEntry.DisplayCloseDate.DateValue;
			NewDefaultOpportunityEntry.DisplayCloseDate.Value = tmpNewDefaultOpportunityEntry.DisplayCloseDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.DisplayCloseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewDefaultOpportunityEntry.DisplayCloseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			// All three patterns are set on every date field, even though they are the same static
			// values, so each serialized date field carries the formats itself.
			NewDefaultOpportunityEntry.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.DisplayCloseDate.Key = tmpNewDefaultOpportunityEntry.DisplayCloseDate.Key;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined = tmpNewDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.DisplayCloseDate.Mandatory = tmpNewDefaultOpportunityEntry.DisplayCloseDate.Mandatory;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListId = tmpNewDefaultOpportunityEntry.DisplayCloseDate.OptionListId;
			NewDefaultOpportunityEntry.DisplayCloseDate.ResourceId = tmpNewDefaultOpportunityEntry.DisplayCloseDate.ResourceId;
			NewDefaultOpportunityEntry.DisplayCloseDate.Modifiable = tmpNewDefaultOpportunityEntry.DisplayCloseDate.Modifiable;
			NewDefaultOpportunityEntry.DisplayCloseDate.FieldLabel = tmpNewDefaultOpportunityEntry.DisplayCloseDate.FieldLabel;
			NewDefaultOpportunityEntry.DisplayCloseDate.FieldName = tmpNewDefaultOpportunityEntry.DisplayCloseDate.FieldName;
			NewDefaultOpportunityEntry.DisplayCloseDate.Tag = tmpNewDefaultOpportunityEntry.DisplayCloseDate.Tag;

			//CreationDate [Opportunity field]
			NewDefaultOpportunityEntry.CreationDate.NullPossible = tmpNewDefaultOpportunityEntry.CreationDate.NullPossible;
			// CreationDate uses the same date-field shape as StartDate.
			NewDefaultOpportunityEntry.CreationDate.TimeValue = tmpNewDefaultOpportunityEntry.CreationDate.TimeValue;
			// CreationDate's parts come from the new library entry. The method stamps no creation
			// time of its own.
			NewDefaultOpportunityEntry.CreationDate.DateValue = tmpNewDefaultOpportunityEntry.CreationDate.DateValue;
			NewDefaultOpportunityEntry.CreationDate.Value = tmpNewDefaultOpportunityEntry.CreationDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewDefaultOpportunityEntry.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewDefaultOpportunityEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.CreationDate.Key = tmpNewDefaultOpportunityEntry.CreationDate.Key;
			NewDefaultOpportunityEntry.CreationDate.OptionListDefined = tmpNewDefaultOpportunityEntry.CreationDate.OptionListDefined;
			NewDefaultOpportunityEntry.CreationDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.CreationDate.OptionListExclusive;
			// NullPossible and Mandatory for CreationDate come from the library like any date
			// field. The method treats this field no differently from StartDate.
			NewDefaultOpportunityEntry.CreationDate.Mandatory = tmpNewDefaultOpportunityEntry.CreationDate.Mandatory;
			NewDefaultOpportunityEntry.CreationDate.OptionListId = tmpNewDefaultOpportunityEntry.CreationDate.OptionListId;
			NewDefaultOpportunityEntry.CreationDate.ResourceId = tmpNewDefaultOpportunityEntry.CreationDate.ResourceId;
			NewDefaultOpportunityEntry.CreationDate.Modifiable = tmpNewDefaultOpportunityEntry.CreationDate.Modifiable;
			NewDefaultOpportunityEntry.CreationDate.FieldLabel = tmpNewDefaultOpportunityEntry.CreationDate.FieldLabel;
			NewDefaultOpportunityEntry.CreationDate.FieldName = tmpNewDefaultOpportunityEntry.CreationDate.FieldName;
			NewDefaultOpportunityEntry.CreationDate.Tag = tmpNewDefaultOpportunityEntry.CreationDate.Tag;

			//LastModifyDate [Opportunity field]
			NewDefaultOpportunityEntry.LastModifyDate.NullPossible = tmpNewDefaultOpportunityEntry.LastModifyDate.NullPossible;
			// LastModifyDate uses the same date-field shape as StartDate.
			NewDefaultOpportunityEntry.LastModifyDate.TimeValue = tmpNewDefaultOpportunityEntry.LastModifyDate.TimeValue;
			// LastModifyDate is handled exactly like CreationDate, and no modification time is set
			// here.
			NewDefaultOpportunityEntry.LastModifyDate.DateValue = tmpNewDefaultOpportunityEntry.LastModifyDate.DateValue;
			NewDefaultOpportunityEntry.LastModifyDate.Value = tmpNewDefaultOpportunityEntry.LastModifyDate.Value;

			//[MxDateTime]
			NewDefaultOpportunityEntry.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewDefaultOpportunityEntry.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewDefaultOpportunityEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

			//[MxField]
			NewDefaultOpportunityEntry.LastModifyDate.Key = tmpNewDefaultOpportunityEntry.LastModifyDate.Key;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListDefined = tmpNewDefaultOpportunityEntry.LastModifyDate.OptionListDefined;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListExclusive = tmpNewDefaultOpportunityEntry.LastModifyDate.OptionListExclusive;
			NewDefaultOpportunityEntry.LastModifyDate.Mandatory = tmpNewDefaultOpportunityEntry.LastModifyDate.Mandatory;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListId = tmpNewDefaultOpportunityEntry.LastModifyDate.OptionListId;
			NewDefaultOpportunityEntry.LastModifyDate.ResourceId = tmpNewDefaultOpportunityEntry.LastModifyDate.ResourceId;
			// Modifiable for LastModifyDate is forwarded unchanged. The method itself never writes
			// a new time into the field.
			NewDefaultOpportunityEntry.LastModifyDate.Modifiable = tmpNewDefaultOpportunityEntry.LastModifyDate.Modifiable;
			NewDefaultOpportunityEntry.LastModifyDate.FieldLabel = tmpNewDefaultOpportunityEntry.LastModifyDate.FieldLabel;
			NewDefaultOpportunityEntry.LastModifyDate.FieldName = tmpNewDefaultOpportunityEntry.LastModifyDate.FieldName;
			// LastModifyDate is the last date field. After it the blocks go back to the text
			// shape.
			NewDefaultOpportunityEntry.LastModifyDate.Tag = tmpNewDefaultOpportunityEntry.LastModifyDate.Tag;

			//Rating [Opportunity field]
			NewDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey;
			// Rating is handled as a text field with character limits, not as a numeric range.
			NewDefaultOpportunityEntry.Rating.MustBeUserKey = tmpNewDefaultOpportunityEntry.Rating.MustBeUserKey;
			// Rating's character limits come from the library. With a maximum of 1, for example, a
			// client would accept a one-letter rating and refuse anything longer.
			NewDefaultOpportunityEntry.Rating.MaximumCharacters = tmpNewDefaultOpportunityEntry.Rating.MaximumCharacters;
			NewDefaultOpportunityEntry.Rating.MinimumCharacters = tmpNewDefaultOpportunityEntry.Rating.MinimumCharacters;
			NewDefaultOpportunityEntry.Rating.Value = tmpNewDefaultOpportunityEntry.Rating.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Rating.Key = tmpNewDefaultOpportunityEntry.Rating.Key;
			NewDefaultOpportunityEntry.Rating.OptionListDefined = tmpNewDefaultOpportunityEntry.Rating.OptionListDefined;
			NewDefaultOpportunityEntry.Rating.OptionListExclusive = tmpNewDefaultOpportunityEntry.Rating.OptionListExclusive;
			NewDefaultOpportunityEntry.Rating.Mandatory = tmpNewDefaultOpportunityEntry.Rating.Mandatory;
			NewDefaultOpportunityEntry.Rating.OptionListId = tmpNewDefaultOpportunityEntry.Rating.OptionListId;
			NewDefaultOpportunityEntry.Rating.ResourceId = tmpNewDefaultOpportunityEntry.Rating.ResourceId;
			NewDefaultOpportunityEntry.Rating.Modifiable = tmpNewDefaultOpportunityEntry.Rating.Modifiable;
			NewDefaultOpportunityEntry.Rating.FieldLabel = tmpNewDefaultOpportunityEntry.Rating.FieldLabel;
			NewDefaultOpportunityEntry.Rating.FieldName = tmpNewDefaultOpportunityEntry.Rating.FieldName;
			NewDefaultOpportunityEntry.Rating.Tag = tmpNewDefaultOpportunityEntry.Rating.Tag;

			//TeamLeader [Opportunity field]
			NewDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey;
			// TeamLeader carries the user-key rules. A client should respect them when choosing a
			// value.
			NewDefaultOpportunityEntry.TeamLeader.MustBeUserKey = tmpNewDefaultOpportunityEntry.TeamLeader.MustBeUserKey;
			// TeamLeader's length limits sit beside its key rules. A value chosen to satisfy
			// MustBeUserKey must still fit between MinimumCharacters and MaximumCharacters.
			NewDefaultOpportunityEntry.TeamLeader.MaximumCharacters = tmpNewDefaultOpportunityEntry.TeamLeader.MaximumCharacters;
			NewDefaultOpportunityEntry.TeamLeader.MinimumCharacters = tmpNewDefaultOpportunityEntry.TeamLeader.MinimumCharacters;
			// The default TeamLeader value comes from the library entry. The method does not fill
			// in the calling user.
			NewDefaultOpportunityEntry.TeamLeader.Value = tmpNewDefaultOpportunityEntry.TeamLeader.Value;

			//[MxField]
			NewDefaultOpportunityEntry.TeamLeader.Key = tmpNewDefaultOpportunityEntry.TeamLeader.Key;
			NewDefaultOpportunityEntry.TeamLeader.OptionListDefined = tmpNewDefaultOpportunityEntry.TeamLeader.OptionListDefined;
			NewDefaultOpportunityEntry.TeamLeader.OptionListExclusive = tmpNewDefaultOpportunityEntry.TeamLeader.OptionListExclusive;
			NewDefaultOpportunityEntry.TeamLeader.Mandatory = tmpNewDefaultOpportunityEntry.TeamLeader.Mandatory;
			NewDefaultOpportunityEntry.TeamLeader.OptionListId = tmpNewDefaultOpportunityEntry.TeamLeader.OptionListId;
			NewDefaultOpportunityEntry.TeamLeader.ResourceId = tmpNewDefaultOpportunityEntry.TeamLeader.ResourceId;
			NewDefaultOpportunityEntry.TeamLeader.Modifiable = tmpNewDefaultOpportunityEntry.TeamLeader.Modifiable;
			NewDefaultOpportunityEntry.TeamLeader.FieldLabel = tmpNewDefaultOpportunityEntry.TeamLeader.FieldLabel;
			NewDefaultOpportunityEntry.TeamLeader.FieldName = tmpNewDefaultOpportunityEntry.TeamLeader.FieldName;
			NewDefaultOpportunityEntry.TeamLeader.Tag = tmpNewDefaultOpportunityEntry.TeamLeader.Tag;

			//Strategy [Opportunity field]
			NewDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey;
			// Strategy's rules are read separately from StrategyName's, so a client must check
			// each field against its own limits.
			NewDefaultOpportunityEntry.Strategy.MustBeUserKey = tmpNewDefaultOpportunityEntry.Strategy.MustBeUserKey;
			NewDefaultOpportunityEntry.Strategy.MaximumCharacters = tmpNewDefaultOpportunityEntry.Strategy.MaximumCharacters;
			NewDefaultOpportunityEntry.Strategy.MinimumCharacters = tmpNewDefaultOpportunityEntry.Strategy.MinimumCharacters;
			NewDefaultOpportunityEntry.Strategy.Value = tmpNewDefaultOpportunityEntry.Strategy.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Strategy.Key = tmpNewDefaultOpportunityEntry.Strategy.Key;
			NewDefaultOpportunityEntry.Strategy.OptionListDefined = tmpNewDefaultOpportunityEntry.Strategy.OptionListDefined;
			NewDefaultOpportunityEntry.Strategy.OptionListExclusive = tmpNewDefaultOpportunityEntry.Strategy.OptionListExclusive;
			NewDefaultOpportunityEntry.Strategy.Mandatory = tmpNewDefaultOpportunityEntry.Strategy.Mandatory;
			NewDefaultOpportunityEntry.Strategy.OptionListId = tmpNewDefaultOpportunityEntry.Strategy.OptionListId;
			NewDefaultOpportunityEntry.Strategy.ResourceId = tmpNewDefaultOpportunityEntry.Strategy.ResourceId;
			NewDefaultOpportunityEntry.Strategy.Modifiable = tmpNewDefaultOpportunityEntry.Strategy.Modifiable;
			NewDefaultOpportunityEntry.Strategy.FieldLabel = tmpNewDefaultOpportunityEntry.Strategy.FieldLabel;
			NewDefaultOpportunityEntry.Strategy.FieldName = tmpNewDefaultOpportunityEntry.Strategy.FieldName;
			NewDefaultOpportunityEntry.Strategy.Tag = tmpNewDefaultOpportunityEntry.Strategy.Tag;

			//StatusName [Opportunity field]
			NewDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey;
			// StatusName is the text partner of the numeric Status. Each has its own limits, and
			// this method does not derive one from the other.
			NewDefaultOpportunityEntry.StatusName.MustBeUserKey = tmpNewDefaultOpportunityEntry.StatusName.MustBeUserKey;
			NewDefaultOpportunityEntry.StatusName.MaximumCharacters = tmpNewDefaultOpportunityEntry.StatusName.MaximumCharacters;
			NewDefaultOpportunityEntry.StatusName.MinimumCharacters = tmpNewDefaultOpportunityEntry.StatusName.MinimumCharacters;
			// The default StatusName is taken as the library sets it. No name is looked up from
			// Status's default Value.
			NewDefaultOpportunityEntry.StatusName.Value = tmpNewDefaultOpportunityEntry.StatusName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.StatusName.Key = tmpNewDefaultOpportunityEntry.StatusName.Key;
			NewDefaultOpportunityEntry.StatusName.OptionListDefined = tmpNewDefaultOpportunityEntry.StatusName.OptionListDefined;
			NewDefaultOpportunityEntry.StatusName.OptionListExclusive = tmpNewDefaultOpportunityEntry.StatusName.OptionListExclusive;
			NewDefaultOpportunityEntry.StatusName.Mandatory = tmpNewDefaultOpportunityEntry.StatusName.Mandatory;
			NewDefaultOpportunityEntry.StatusName.OptionListId = tmpNewDefaultOpportunityEntry.StatusName.OptionListId;
			NewDefaultOpportunityEntry.StatusName.ResourceId = tmpNewDefaultOpportunityEntry.StatusName.ResourceId;
			NewDefaultOpportunityEntry.StatusName.Modifiable = tmpNewDefaultOpportunityEntry.StatusName.Modifiable;
			NewDefaultOpportunityEntry.StatusName.FieldLabel = tmpNewDefaultOpportunityEntry.StatusName.FieldLabel;
			NewDefaultOpportunityEntry.StatusName.FieldName = tmpNewDefaultOpportunityEntry.StatusName.FieldName;
			NewDefaultOpportunityEntry.StatusName.Tag = tmpNewDefaultOpportunityEntry.StatusName.Tag;

			//ReasonName [Opportunity field]
			NewDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ReasonName.MustBeUserKey = tmpNewDefaultOpportunityEntry.ReasonName.MustBeUserKey;
			NewDefaultOpportunityEntry.ReasonName.MaximumCharacters = tmpNewDefaultOpportunityEntry.ReasonName.MaximumCharacters;
			NewDefaultOpportunityEntry.ReasonName.MinimumCharacters = tmpNewDefaultOpportunityEntry.ReasonName.MinimumCharacters;
			// ReasonName's default is read from its own library field, not built from Reason's
			// Value.
			NewDefaultOpportunityEntry.ReasonName.Value = tmpNewDefaultOpportunityEntry.ReasonName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ReasonName.Key = tmpNewDefaultOpportunityEntry.ReasonName.Key;
			NewDefaultOpportunityEntry.ReasonName.OptionListDefined = tmpNewDefaultOpportunityEntry.ReasonName.OptionListDefined;
			NewDefaultOpportunityEntry.ReasonName.OptionListExclusive = tmpNewDefaultOpportunityEntry.ReasonName.OptionListExclusive;
			NewDefaultOpportunityEntry.ReasonName.Mandatory = tmpNewDefaultOpportunityEntry.ReasonName.Mandatory;
			NewDefaultOpportunityEntry.ReasonName.OptionListId = tmpNewDefaultOpportunityEntry.ReasonName.OptionListId;
			NewDefaultOpportunityEntry.ReasonName.ResourceId = tmpNewDefaultOpportunityEntry.ReasonName.ResourceId;
			NewDefaultOpportunityEntry.ReasonName.Modifiable = tmpNewDefaultOpportunityEntry.ReasonName.Modifiable;
			NewDefaultOpportunityEntry.ReasonName.FieldLabel = tmpNewDefaultOpportunityEntry.ReasonName.FieldLabel;
			NewDefaultOpportunityEntry.ReasonName.FieldName = tmpNewDefaultOpportunityEntry.ReasonName.FieldName;
			NewDefaultOpportunityEntry.ReasonName.Tag = tmpNewDefaultOpportunityEntry.ReasonName.Tag;

			//ContactKey [Opportunity field]
			NewDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey;
			// ContactKey is a text field with character limits like the other key fields.
			NewDefaultOpportunityEntry.ContactKey.MustBeUserKey = tmpNewDefaultOpportunityEntry.ContactKey.MustBeUserKey;
			// ContactKey, ContactName and ContactNumber are three separate fields. Each block
			// reads its own library field, and nothing here checks that the three agree.
			NewDefaultOpportunityEntry.ContactKey.MaximumCharacters = tmpNewDefaultOpportunityEntry.ContactKey.MaximumCharacters;
			NewDefaultOpportunityEntry.ContactKey.MinimumCharacters = tmpNewDefaultOpportunityEntry.ContactKey.MinimumCharacters;
			NewDefaultOpportunityEntry.ContactKey.Value = tmpNewDefaultOpportunityEntry.ContactKey.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ContactKey.Key = tmpNewDefaultOpportunityEntry.ContactKey.Key;
			NewDefaultOpportunityEntry.ContactKey.OptionListDefined = tmpNewDefaultOpportunityEntry.ContactKey.OptionListDefined;
			NewDefaultOpportunityEntry.ContactKey.OptionListExclusive = tmpNewDefaultOpportunityEntry.ContactKey.OptionListExclusive;
			// Mandatory for ContactKey is forwarded as the library sets it. This method itself
			// does not require a contact on a new entry.
			NewDefaultOpportunityEntry.ContactKey.Mandatory = tmpNewDefaultOpportunityEntry.ContactKey.Mandatory;
			NewDefaultOpportunityEntry.ContactKey.OptionListId = tmpNewDefaultOpportunityEntry.ContactKey.OptionListId;
			NewDefaultOpportunityEntry.ContactKey.ResourceId = tmpNewDefaultOpportunityEntry.ContactKey.ResourceId;
			NewDefaultOpportunityEntry.ContactKey.Modifiable = tmpNewDefaultOpportunityEntry.ContactKey.Modifiable;
			NewDefaultOpportunityEntry.ContactKey.FieldLabel = tmpNewDefaultOpportunityEntry.ContactKey.FieldLabel;
			NewDefaultOpportunityEntry.ContactKey.FieldName = tmpNewDefaultOpportunityEntry.ContactKey.FieldName;
			NewDefaultOpportunityEntry.ContactKey.Tag = tmpNewDefaultOpportunityEntry.ContactKey.Tag;

			//NextAction [Opportunity field]
			NewDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.NextAction.MustBeUserKey = tmpNewDefaultOpportunityEntry.NextAction.MustBeUserKey;
			NewDefaultOpportunityEntry.NextAction.MaximumCharacters = tmpNewDefaultOpportunityEntry.NextAction.MaximumCharacters;
			NewDefaultOpportunityEntry.NextAction.MinimumCharacters = tmpNewDefaultOpportunityEntry.NextAction.MinimumCharacters;
			// NextAction's default Value is the library's. The method sets no text of its own.
			NewDefaultOpportunityEntry.NextAction.Value = tmpNewDefaultOpportunityEntry.NextAction.Value;

			//[MxField]
			NewDefaultOpportunityEntry.NextAction.Key = tmpNewDefaultOpportunityEntry.NextAction.Key;
			NewDefaultOpportunityEntry.NextAction.OptionListDefined = tmpNewDefaultOpportunityEntry.NextAction.OptionListDefined;
			NewDefaultOpportunityEntry.NextAction.OptionListExclusive = tmpNewDefaultOpportunityEntry.NextAction.OptionListExclusive;
			NewDefaultOpportunityEntry.NextAction.Mandatory = tmpNewDefaultOpportunityEntry.NextAction.Mandatory;
			NewDefaultOpportunityEntry.NextAction.OptionListId = tmpNewDefaultOpportunityEntry.NextAction.OptionListId;
			NewDefaultOpportunityEntry.NextAction.ResourceId = tmpNewDefaultOpportunityEntry.NextAction.ResourceId;
			NewDefaultOpportunityEntry.NextAction.Modifiable = tmpNewDefaultOpportunityEntry.NextAction.Modifiable;
			NewDefaultOpportunityEntry.NextAction.FieldLabel = tmpNewDefaultOpportunityEntry.NextAction.FieldLabel;
			NewDefaultOpportunityEntry.NextAction.FieldName = tmpNewDefaultOpportunityEntry.NextAction.FieldName;
			NewDefaultOpportunityEntry.NextAction.Tag = tmpNewDefaultOpportunityEntry.NextAction.Tag;

			//EstimatedNextAction [Opportunity field]
			NewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey;
			// EstimatedNextAction is a text field, not a date, so it carries character limits and
			// no date patterns.
			NewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey = tmpNewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey;
			NewDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters = tmpNewDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters;
			NewDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters = tmpNewDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters;
			NewDefaultOpportunityEntry.EstimatedNextAction.Value = tmpNewDefaultOpportunityEntry.EstimatedNextAction.Value;

			//[MxField]
			NewDefaultOpportunityEntry.EstimatedNextAction.Key = tmpNewDefaultOpportunityEntry.EstimatedNextAction.Key;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined = tmpNewDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive = tmpNewDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive;
			NewDefaultOpportunityEntry.EstimatedNextAction.Mandatory = tmpNewDefaultOpportunityEntry.EstimatedNextAction.Mandatory;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListId = tmpNewDefaultOpportunityEntry.EstimatedNextAction.OptionListId;
			NewDefaultOpportunityEntry.EstimatedNextAction.ResourceId = tmpNewDefaultOpportunityEntry.EstimatedNextAction.ResourceId;
			NewDefaultOpportunityEntry.EstimatedNextAction.Modifiable = tmpNewDefaultOpportunityEntry.EstimatedNextAction.Modifiable;
			NewDefaultOpportunityEntry.EstimatedNextAction.FieldLabel = tmpNewDefaultOpportunityEntry.EstimatedNextAction.FieldLabel;
			NewDefaultOpportunityEntry.EstimatedNextAction.FieldName = tmpNewDefaultOpportunityEntry.EstimatedNextAction.FieldName;
			NewDefaultOpportunityEntry.EstimatedNextAction.Tag = tmpNewDefaultOpportunityEntry.EstimatedNextAction.Tag;

			//LostTo [Opportunity field]
			NewDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.LostTo.MustBeUserKey = tmpNewDefaultOpportunityEntry.LostTo.MustBeUserKey;
			NewDefaultOpportunityEntry.LostTo.MaximumCharacters = tmpNewDefaultOpportunityEntry.LostTo.MaximumCharacters;
			NewDefaultOpportunityEntry.LostTo.MinimumCharacters = tmpNewDefaultOpportunityEntry.LostTo.MinimumCharacters;
			// LostTo's default is whatever a new library entry holds. The method does not tie it
			// to Status or Reason.
			NewDefaultOpportunityEntry.LostTo.Value = tmpNewDefaultOpportunityEntry.LostTo.Value;

			//[MxField]
			NewDefaultOpportunityEntry.LostTo.Key = tmpNewDefaultOpportunityEntry.LostTo.Key;
			NewDefaultOpportunityEntry.LostTo.OptionListDefined = tmpNewDefaultOpportunityEntry.LostTo.OptionListDefined;
			NewDefaultOpportunityEntry.LostTo.OptionListExclusive = tmpNewDefaultOpportunityEntry.LostTo.OptionListExclusive;
			NewDefaultOpportunityEntry.LostTo.Mandatory = tmpNewDefaultOpportunityEntry.LostTo.Mandatory;
			NewDefaultOpportunityEntry.LostTo.OptionListId = tmpNewDefaultOpportunityEntry.LostTo.OptionListId;
			NewDefaultOpportunityEntry.LostTo.ResourceId = tmpNewDefaultOpportunityEntry.LostTo.ResourceId;
			NewDefaultOpportunityEntry.LostTo.Modifiable = tmpNewDefaultOpportunityEntry.LostTo.Modifiable;
			NewDefaultOpportunityEntry.LostTo.FieldLabel = tmpNewDefaultOpportunityEntry.LostTo.FieldLabel;
			NewDefaultOpportunityEntry.LostTo.FieldName = tmpNewDefaultOpportunityEntry.LostTo.FieldName;
			NewDefaultOpportunityEntry.LostTo.Tag = tmpNewDefaultOpportunityEntry.LostTo.Tag;

			//ContactName [Opportunity field]
			NewDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ContactName.MustBeUserKey = tmpNewDefaultOpportunityEntry.ContactName.MustBeUserKey;
			NewDefaultOpportunityEntry.ContactName.MaximumCharacters = tmpNewDefaultOpportunityEntry.ContactName.MaximumCharacters;
			NewDefaultOpportunityEntry.ContactName.MinimumCharacters = tmpNewDefaultOpportunityEntry.ContactName.MinimumCharacters;
			// ContactName's Value comes straight from the library field, not from a lookup on
			// ContactKey.
			NewDefaultOpportunityEntry.ContactName.Value = tmpNewDefaultOpportunityEntry.ContactName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ContactName.Key = tmpNewDefaultOpportunityEntry.ContactName.Key;
			NewDefaultOpportunityEntry.ContactName.OptionListDefined = tmpNewDefaultOpportunityEntry.ContactName.OptionListDefined;
			NewDefaultOpportunityEntry.ContactName.OptionListExclusive = tmpNewDefaultOpportunityEntry.ContactName.OptionListExclusive;
			NewDefaultOpportunityEntry.ContactName.Mandatory = tmpNewDefaultOpportunityEntry.ContactName.Mandatory;
			NewDefaultOpportunityEntry.ContactName.OptionListId = tmpNewDefaultOpportunityEntry.ContactName.OptionListId;
			NewDefaultOpportunityEntry.ContactName.ResourceId = tmpNewDefaultOpportunityEntry.ContactName.ResourceId;
			NewDefaultOpportunityEntry.ContactName.Modifiable = tmpNewDefaultOpportunityEntry.ContactName.Modifiable;
			NewDefaultOpportunityEntry.ContactName.FieldLabel = tmpNewDefaultOpportunityEntry.ContactName.FieldLabel;
			NewDefaultOpportunityEntry.ContactName.FieldName = tmpNewDefaultOpportunityEntry.ContactName.FieldName;
			NewDefaultOpportunityEntry.ContactName.Tag = tmpNewDefaultOpportunityEntry.ContactName.Tag;

			//Team [Opportunity field]
			NewDefaultOpportunityEntry.Team.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.Team.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Team.MustBeUserKey = tmpNewDefaultOpportunityEntry.Team.MustBeUserKey;
			NewDefaultOpportunityEntry.Team.MaximumCharacters = tmpNewDefaultOpportunityEntry.Team.MaximumCharacters;
			NewDefaultOpportunityEntry.Team.MinimumCharacters = tmpNewDefaultOpportunityEntry.Team.MinimumCharacters;
			// Team is filled from its own library field, separately from TeamName above.
			NewDefaultOpportunityEntry.Team.Value = tmpNewDefaultOpportunityEntry.Team.Value;

			//[MxField]
			NewDefaultOpportunityEntry.Team.Key = tmpNewDefaultOpportunityEntry.Team.Key;
			NewDefaultOpportunityEntry.Team.OptionListDefined = tmpNewDefaultOpportunityEntry.Team.OptionListDefined;
			NewDefaultOpportunityEntry.Team.OptionListExclusive = tmpNewDefaultOpportunityEntry.Team.OptionListExclusive;
			NewDefaultOpportunityEntry.Team.Mandatory = tmpNewDefaultOpportunityEntry.Team.Mandatory;
			NewDefaultOpportunityEntry.Team.OptionListId = tmpNewDefaultOpportunityEntry.Team.OptionListId;
			NewDefaultOpportunityEntry.Team.ResourceId = tmpNewDefaultOpportunityEntry.Team.ResourceId;
			NewDefaultOpportunityEntry.Team.Modifiable = tmpNewDefaultOpportunityEntry.Team.Modifiable;
			NewDefaultOpportunityEntry.Team.FieldLabel = tmpNewDefaultOpportunityEntry.Team.FieldLabel;
			NewDefaultOpportunityEntry.Team.FieldName = tmpNewDefaultOpportunityEntry.Team.FieldName;
			NewDefaultOpportunityEntry.Team.Tag = tmpNewDefaultOpportunityEntry.Team.Tag;

			//RevenueCurrencyKey [Opportunity field]
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey;
			// RevenueCurrencyKey is a text field. Its length limits come from the library.
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey;
			// RevenueCurrencyKey's maximum and minimum character counts are read from the library
			// like any text field's. The method does not check the key against any list of
			// currencies.
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters;
			// The default currency key is passed on as is. The revenue values above and below are
			// not converted or checked against it.
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Value = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.Value;

			//[MxField]
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Key = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.Key;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.FieldName = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.FieldName;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Tag = tmpNewDefaultOpportunityEntry.RevenueCurrencyKey.Tag;

			//CorporateActualRevenue [Opportunity field]
			NewDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces;
			// The corporate revenue fields carry their own decimal ranges, read from their own
			// library fields rather than from ActualRevenue's.
			NewDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue;
			NewDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue;
			// CorporateActualRevenue's Value is not computed here from ActualRevenue and
			// RevenueCurrencyKey. The method passes on the library's own default.
			NewDefaultOpportunityEntry.CorporateActualRevenue.Value = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.Value;

			//[MxField]
			NewDefaultOpportunityEntry.CorporateActualRevenue.Key = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.Key;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Mandatory = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.Mandatory;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListId = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListId;
			NewDefaultOpportunityEntry.CorporateActualRevenue.ResourceId = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.ResourceId;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Modifiable = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.Modifiable;
			NewDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel;
			NewDefaultOpportunityEntry.CorporateActualRevenue.FieldName = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.FieldName;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Tag = tmpNewDefaultOpportunityEntry.CorporateActualRevenue.Tag;

			//CorporateForecastRevenue [Opportunity field]
			NewDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue;
			// As with the other corporate figure, the default Value comes from the library field
			// and is not derived from ForecastRevenue.
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Value = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.Value;

			//[MxField]
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Key = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.Key;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.FieldName = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.FieldName;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Tag = tmpNewDefaultOpportunityEntry.CorporateForecastRevenue.Tag;

			//CompetitorAssigned [Opportunity field]
			NewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey;
			// CompetitorAssigned keeps both user-key rules like every text field. Whether either
			// rule is set is decided by the library.
			NewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey = tmpNewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey;
			NewDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters = tmpNewDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters;
			NewDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters = tmpNewDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters;
			NewDefaultOpportunityEntry.CompetitorAssigned.Value = tmpNewDefaultOpportunityEntry.CompetitorAssigned.Value;

			//[MxField]
			NewDefaultOpportunityEntry.CompetitorAssigned.Key = tmpNewDefaultOpportunityEntry.CompetitorAssigned.Key;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined = tmpNewDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive = tmpNewDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive;
			NewDefaultOpportunityEntry.CompetitorAssigned.Mandatory = tmpNewDefaultOpportunityEntry.CompetitorAssigned.Mandatory;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListId = tmpNewDefaultOpportunityEntry.CompetitorAssigned.OptionListId;
			NewDefaultOpportunityEntry.CompetitorAssigned.ResourceId = tmpNewDefaultOpportunityEntry.CompetitorAssigned.ResourceId;
			NewDefaultOpportunityEntry.CompetitorAssigned.Modifiable = tmpNewDefaultOpportunityEntry.CompetitorAssigned.Modifiable;
			NewDefaultOpportunityEntry.CompetitorAssigned.FieldLabel = tmpNewDefaultOpportunityEntry.CompetitorAssigned.FieldLabel;
			NewDefaultOpportunityEntry.CompetitorAssigned.FieldName = tmpNewDefaultOpportunityEntry.CompetitorAssigned.FieldName;
			NewDefaultOpportunityEntry.CompetitorAssigned.Tag = tmpNewDefaultOpportunityEntry.CompetitorAssigned.Tag;

			//PartnerAssigned [Opportunity field]
			NewDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey = tmpNewDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey;
			NewDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters = tmpNewDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters;
			NewDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters = tmpNewDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters;
			// PartnerAssigned's default Value comes from the library. No partner is assigned by
			// this method.
			NewDefaultOpportunityEntry.PartnerAssigned.Value = tmpNewDefaultOpportunityEntry.PartnerAssigned.Value;

			//[MxField]
			NewDefaultOpportunityEntry.PartnerAssigned.Key = tmpNewDefaultOpportunityEntry.PartnerAssigned.Key;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListDefined = tmpNewDefaultOpportunityEntry.PartnerAssigned.OptionListDefined;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive = tmpNewDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive;
			NewDefaultOpportunityEntry.PartnerAssigned.Mandatory = tmpNewDefaultOpportunityEntry.PartnerAssigned.Mandatory;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListId = tmpNewDefaultOpportunityEntry.PartnerAssigned.OptionListId;
			NewDefaultOpportunityEntry.PartnerAssigned.ResourceId = tmpNewDefaultOpportunityEntry.PartnerAssigned.ResourceId;
			NewDefaultOpportunityEntry.PartnerAssigned.Modifiable = tmpNewDefaultOpportunityEntry.PartnerAssigned.Modifiable;
			NewDefaultOpportunityEntry.PartnerAssigned.FieldLabel = tmpNewDefaultOpportunityEntry.PartnerAssigned.FieldLabel;
			NewDefaultOpportunityEntry.PartnerAssigned.FieldName = tmpNewDefaultOpportunityEntry.PartnerAssigned.FieldName;
			NewDefaultOpportunityEntry.PartnerAssigned.Tag = tmpNewDefaultOpportunityEntry.PartnerAssigned.Tag;

			//Category [Opportunity field]
			NewDefaultOpportunityEntry.Category.Value = tmpNewDefaultOpportunityEntry.Category.Value;
			// Category is numeric with a range. CategoryName below is the text counterpart.
			NewDefaultOpportunityEntry.Category.MaximumValue = tmpNewDefaultOpportunityEntry.Category.MaximumValue;
			// Category's MinimumValue closes its range. With a library range of 1 to 20, a client
			// picking 21 would fall outside it, and this method does no such check itself.
			NewDefaultOpportunityEntry.Category.MinimumValue = tmpNewDefaultOpportunityEntry.Category.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.Category.Key = tmpNewDefaultOpportunityEntry.Category.Key;
			NewDefaultOpportunityEntry.Category.OptionListDefined = tmpNewDefaultOpportunityEntry.Category.OptionListDefined;
			NewDefaultOpportunityEntry.Category.OptionListExclusive = tmpNewDefaultOpportunityEntry.Category.OptionListExclusive;
			NewDefaultOpportunityEntry.Category.Mandatory = tmpNewDefaultOpportunityEntry.Category.Mandatory;
			NewDefaultOpportunityEntry.Category.OptionListId = tmpNewDefaultOpportunityEntry.Category.OptionListId;
			NewDefaultOpportunityEntry.Category.ResourceId = tmpNewDefaultOpportunityEntry.Category.ResourceId;
			NewDefaultOpportunityEntry.Category.Modifiable = tmpNewDefaultOpportunityEntry.Category.Modifiable;
			NewDefaultOpportunityEntry.Category.FieldLabel = tmpNewDefaultOpportunityEntry.Category.FieldLabel;
			NewDefaultOpportunityEntry.Category.FieldName = tmpNewDefaultOpportunityEntry.Category.FieldName;
			NewDefaultOpportunityEntry.Category.Tag = tmpNewDefaultOpportunityEntry.Category.Tag;

			//Product [Opportunity field]
			NewDefaultOpportunityEntry.Product.Value = tmpNewDefaultOpportunityEntry.Product.Value;
			// Product is numeric with a range. ProductName below is the text counterpart.
			NewDefaultOpportunityEntry.Product.MaximumValue = tmpNewDefaultOpportunityEntry.Product.MaximumValue;
			// Product's range is separate from Category's. Each is read from its own library
			// field.
			NewDefaultOpportunityEntry.Product.MinimumValue = tmpNewDefaultOpportunityEntry.Product.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.Product.Key = tmpNewDefaultOpportunityEntry.Product.Key;
			NewDefaultOpportunityEntry.Product.OptionListDefined = tmpNewDefaultOpportunityEntry.Product.OptionListDefined;
			NewDefaultOpportunityEntry.Product.OptionListExclusive = tmpNewDefaultOpportunityEntry.Product.OptionListExclusive;
			NewDefaultOpportunityEntry.Product.Mandatory = tmpNewDefaultOpportunityEntry.Product.Mandatory;
			NewDefaultOpportunityEntry.Product.OptionListId = tmpNewDefaultOpportunityEntry.Product.OptionListId;
			NewDefaultOpportunityEntry.Product.ResourceId = tmpNewDefaultOpportunityEntry.Product.ResourceId;
			NewDefaultOpportunityEntry.Product.Modifiable = tmpNewDefaultOpportunityEntry.Product.Modifiable;
			NewDefaultOpportunityEntry.Product.FieldLabel = tmpNewDefaultOpportunityEntry.Product.FieldLabel;
			NewDefaultOpportunityEntry.Product.FieldName = tmpNewDefaultOpportunityEntry.Product.FieldName;
			NewDefaultOpportunityEntry.Product.Tag = tmpNewDefaultOpportunityEntry.Product.Tag;

			//ProductName [Opportunity field]
			NewDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ProductName.MustBeUserKey = tmpNewDefaultOpportunityEntry.ProductName.MustBeUserKey;
			NewDefaultOpportunityEntry.ProductName.MaximumCharacters = tmpNewDefaultOpportunityEntry.ProductName.MaximumCharacters;
			NewDefaultOpportunityEntry.ProductName.MinimumCharacters = tmpNewDefaultOpportunityEntry.ProductName.MinimumCharacters;
			// ProductName's default is read from its own library field, not looked up from
			// Product's Value.
			NewDefaultOpportunityEntry.ProductName.Value = tmpNewDefaultOpportunityEntry.ProductName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.ProductName.Key = tmpNewDefaultOpportunityEntry.ProductName.Key;
			NewDefaultOpportunityEntry.ProductName.OptionListDefined = tmpNewDefaultOpportunityEntry.ProductName.OptionListDefined;
			NewDefaultOpportunityEntry.ProductName.OptionListExclusive = tmpNewDefaultOpportunityEntry.ProductName.OptionListExclusive;
			NewDefaultOpportunityEntry.ProductName.Mandatory = tmpNewDefaultOpportunityEntry.ProductName.Mandatory;
			NewDefaultOpportunityEntry.ProductName.OptionListId = tmpNewDefaultOpportunityEntry.ProductName.OptionListId;
			NewDefaultOpportunityEntry.ProductName.ResourceId = tmpNewDefaultOpportunityEntry.ProductName.ResourceId;
			NewDefaultOpportunityEntry.ProductName.Modifiable = tmpNewDefaultOpportunityEntry.ProductName.Modifiable;
			NewDefaultOpportunityEntry.ProductName.FieldLabel = tmpNewDefaultOpportunityEntry.ProductName.FieldLabel;
			NewDefaultOpportunityEntry.ProductName.FieldName = tmpNewDefaultOpportunityEntry.ProductName.FieldName;
			NewDefaultOpportunityEntry.ProductName.Tag = tmpNewDefaultOpportunityEntry.ProductName.Tag;

			//CategoryName [Opportunity field]
			NewDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey = tmpNewDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.CategoryName.MustBeUserKey = tmpNewDefaultOpportunityEntry.CategoryName.MustBeUserKey;
			NewDefaultOpportunityEntry.CategoryName.MaximumCharacters = tmpNewDefaultOpportunityEntry.CategoryName.MaximumCharacters;
			NewDefaultOpportunityEntry.CategoryName.MinimumCharacters = tmpNewDefaultOpportunityEntry.CategoryName.MinimumCharacters;
			// CategoryName's Value comes from the library as is. The method does not map
			// Category's number to a name.
			NewDefaultOpportunityEntry.CategoryName.Value = tmpNewDefaultOpportunityEntry.CategoryName.Value;

			//[MxField]
			NewDefaultOpportunityEntry.CategoryName.Key = tmpNewDefaultOpportunityEntry.CategoryName.Key;
			NewDefaultOpportunityEntry.CategoryName.OptionListDefined = tmpNewDefaultOpportunityEntry.CategoryName.OptionListDefined;
			NewDefaultOpportunityEntry.CategoryName.OptionListExclusive = tmpNewDefaultOpportunityEntry.CategoryName.OptionListExclusive;
			NewDefaultOpportunityEntry.CategoryName.Mandatory = tmpNewDefaultOpportunityEntry.CategoryName.Mandatory;
			NewDefaultOpportunityEntry.CategoryName.OptionListId = tmpNewDefaultOpportunityEntry.CategoryName.OptionListId;
			NewDefaultOpportunityEntry.CategoryName.ResourceId = tmpNewDefaultOpportunityEntry.CategoryName.ResourceId;
			NewDefaultOpportunityEntry.CategoryName.Modifiable = tmpNewDefaultOpportunityEntry.CategoryName.Modifiable;
			NewDefaultOpportunityEntry.CategoryName.FieldLabel = tmpNewDefaultOpportunityEntry.CategoryName.FieldLabel;
			NewDefaultOpportunityEntry.CategoryName.FieldName = tmpNewDefaultOpportunityEntry.CategoryName.FieldName;
			// CategoryName's block ends the text fields. NotifyFlag follows, and after it the
			// method passes four entry-level members whole instead of property by property.
			NewDefaultOpportunityEntry.CategoryName.Tag = tmpNewDefaultOpportunityEntry.CategoryName.Tag;

			//NotifyFlag [Opportunity field]
			NewDefaultOpportunityEntry.NotifyFlag.Value = tmpNewDefaultOpportunityEntry.NotifyFlag.Value;
			// NotifyFlag is handled as a numeric range field. Its limits come from the library
			// rather than being fixed here.
			NewDefaultOpportunityEntry.NotifyFlag.MaximumValue = tmpNewDefaultOpportunityEntry.NotifyFlag.MaximumValue;
			// If the library gave NotifyFlag a range of 0 to 1, a client would send only 0 or 1.
			// This method forwards those limits and does not enforce them.
			NewDefaultOpportunityEntry.NotifyFlag.MinimumValue = tmpNewDefaultOpportunityEntry.NotifyFlag.MinimumValue;

			//[MxField]
			NewDefaultOpportunityEntry.NotifyFlag.Key = tmpNewDefaultOpportunityEntry.NotifyFlag.Key;
			NewDefaultOpportunityEntry.NotifyFlag.OptionListDefined = tmpNewDefaultOpportunityEntry.NotifyFlag.OptionListDefined;
			NewDefaultOpportunityEntry.NotifyFlag.OptionListExclusive = tmpNewDefaultOpportunityEntry.NotifyFlag.OptionListExclusive;
			NewDefaultOpportunityEntry.NotifyFlag.Mandatory = tmpNewDefaultOpportunityEntry.NotifyFlag.Mandatory;
			NewDefaultOpportunityEntry.NotifyFlag.OptionListId = tmpNewDefaultOpportunityEntry.NotifyFlag.OptionListId;
			NewDefaultOpportunityEntry.NotifyFlag.ResourceId = tmpNewDefaultOpportunityEntry.NotifyFlag.ResourceId;
			NewDefaultOpportunityEntry.NotifyFlag.Modifiable = tmpNewDefaultOpportunityEntry.NotifyFlag.Modifiable;
			NewDefaultOpportunityEntry.NotifyFlag.FieldLabel = tmpNewDefaultOpportunityEntry.NotifyFlag.FieldLabel;
			NewDefaultOpportunityEntry.NotifyFlag.FieldName = tmpNewDefaultOpportunityEntry.NotifyFlag.FieldName;
			// NotifyFlag is the last field assigned property by property. The lines that follow
			// set MonitoringUsers, ParentKey, OwnerAddressBook and Key in one statement each, so
			// those members are handed over exactly as the library entry holds them.
			NewDefaultOpportunityEntry.NotifyFlag.Tag = tmpNewDefaultOpportunityEntry.NotifyFlag.Tag;

			//MonitoringUsers [Opportunity field]
			NewDefaultOpportunityEntry.MonitoringUsers = tmpNewDefaultOpportunityEntry.MonitoringUsers;

			//ParentKey [Opportunity field]
			NewDefaultOpportunityEntry.ParentKey = tmpNewDefaultOpportunityEntry.ParentKey;

			//OwnerAddressBook  [MxAbObject]
			NewDefaultOpportunityEntry.OwnerAddressBook = tmpNewDefaultOpportunityEntry.OwnerAddressBook;

			//Key  [MxObject]
			NewDefaultOpportunityEntry.Key = tmpNewDefaultOpportunityEntry.Key;
		}
		catch (MxException mxe) {
			// If an MxException happens partway through the copy, NewDefaultOpportunityEntry has
			// already been assigned. It goes back to the caller partly filled, alongside the false
			// result.
			success = false;
			// errMsg is created only here, so it is non-null exactly when success has been set to
			// false.
			errMsg = new ErrorMessage();
			// Detail and Message are taken straight from the library exception, so the caller sees
			// the library's own wording.
			errMsg.Detail = mxe.ErrorDetail;
			// Message is assigned after Detail, and both come from the caught exception. No other
			// exception type reaches this block.
			errMsg.Message = mxe.ErrorMessage;
		}

		// True only when no MxException was raised while building and copying the entry.
		return success;
	}
    #endregion
}
