/*
 * Turns the search history tied to a login, read through a SearchCatalogAccess, into an array of
 * the service's SearchCatalog objects for a web-service client. The single method gets the master,
 * creates the access object, turns off field labels, reads the history, and copies every setting
 * of every entry member by member in list order. Settings fall into three kinds: text-style groups
 * with character limits, value-style groups with value bounds, and flag groups. Each kind has its
 * own fixed list of copied members. An MxException at any step becomes a false result with an
 * ErrorMessage.
 */
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// Web method that returns every entry of the caller's recent address-book search history. The
	/// bool result is the success flag: true means ReturnValue holds the history, false means
	/// errMsg holds the data-layer error. ReturnValue is passed by ref, so whatever the client
	/// sends is replaced once the read succeeds.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessReadABLastSearchHistory(string sLoginString, ref SearchCatalog[] ReturnValue, out ErrorMessage errMsg)
	{
		// Stays true unless the MxException handler runs. Exceptions of any other type are not
		// caught here, so they leave the method instead of turning into a false result.
		bool errorFree = true;
		// An out parameter must be assigned on every path before the method returns. Null is what
		// a caller sees on success, so a non-null errMsg is itself a sign of failure.
		errMsg = null;
		// Everything from getting the master to the last copied member sits inside this one try.
		// An MxException from any step is handled the same way, so the caller cannot tell which
		// step failed.
		try
		{
			// All data access goes through this master object. If getting it throws an
			// MxException, ReturnValue is left exactly as the caller sent it.
			AddressBookMaster amm = this.GetAddressBookMaster();
			// The access object is created for this login string, so the history read below is the
			// one tied to that login.
			SearchCatalogAccess sc = amm.CreateSearchCatalogAccess(sLoginString);
			// This is set on the same object that performs the read, so it has to come before
			// ReadABLastSearchHistory to have any effect. The FieldLabel values copied below are
			// whatever the read returns under this setting.
			sc.PopulateFieldLabels = false;
			// If this call throws an MxException, ReturnValue has not been replaced yet and still
			// holds the caller's array.
			SearchCatalogList scls = sc.ReadABLastSearchHistory();
			// The array is sized exactly to the history count. An empty history gives a
			// zero-length array, not null, with errorFree still true.
			ReturnValue = new SearchCatalog[scls.Count];
			// Indexes map one to one, so ReturnValue[i] always describes scls[i] and the history
			// order is kept.
			for (int i = 0; i < scls.Count; i++)
			{
				// Each entry is a new SearchCatalog that is filled member by member; the
				// data-layer object is never handed out directly. The assignments below write
				// straight into Owner, ReadAccess and the other nested members of this new
				// instance, so those members must already exist once the constructor has run. A
				// member that is not copied in this loop goes to the client with whatever value
				// the constructor gave it. If a member is added to the type, it needs a matching
				// line here.
				ReturnValue[i] = new SearchCatalog();
				// Owner, ReadAccess, Name and AssociatedColumnSetup are text-style settings. Each
				// one carries the user or group key rules, minimum and maximum character limits,
				// option-list data, label, name and tag, and all of these are copied.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = scls[i].Owner.MustBeUserOrGroupKey;
				// MustBeUserOrGroupKey and MustBeUserKey are copied independently. This method
				// does not check whether both are set at once.
				ReturnValue[i].Owner.MustBeUserKey = scls[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = scls[i].Owner.MaximumCharacters;
				// The character limits are passed through as read and are not applied to Value
				// here. A Value longer than MaximumCharacters still reaches the client unchanged.
				ReturnValue[i].Owner.MinimumCharacters = scls[i].Owner.MinimumCharacters;
				// Value and Key are independent assignments. This Key belongs to the Owner setting
				// and is separate from the entry Key copied at the end of the loop.
				ReturnValue[i].Owner.Value = scls[i].Owner.Value;
				ReturnValue[i].Owner.Key = scls[i].Owner.Key;
				// OptionListDefined, OptionListExclusive and OptionListId are copied as read. No
				// consistency between them is checked here.
				ReturnValue[i].Owner.OptionListDefined = scls[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = scls[i].Owner.OptionListExclusive;
				// Mandatory is only copied. Nothing here checks that a mandatory setting actually
				// has a Value.
				ReturnValue[i].Owner.Mandatory = scls[i].Owner.Mandatory;
				// Only the option list's id is sent. The list's entries themselves are neither
				// read nor copied by this method.
				ReturnValue[i].Owner.OptionListId = scls[i].Owner.OptionListId;
				// ResourceId is copied as a plain value. This method does not look it up or
				// resolve it.
				ReturnValue[i].Owner.ResourceId = scls[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = scls[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = scls[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = scls[i].Owner.FieldName;
				// Tag is copied as the last member of the group and is never read by this method.
				ReturnValue[i].Owner.Tag = scls[i].Owner.Tag;
				// ReadAccess uses the same fifteen members as Owner, copied in the same order.
				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = scls[i].ReadAccess.MustBeUserOrGroupKey;
				// The source side has the same need as the new object: scls[i].ReadAccess must be
				// non-null. Otherwise the runtime throws NullReferenceException, which the
				// MxException handler does not catch, so the whole call ends with an unhandled
				// exception instead of a false result.
				ReturnValue[i].ReadAccess.MustBeUserKey = scls[i].ReadAccess.MustBeUserKey;
				ReturnValue[i].ReadAccess.MaximumCharacters = scls[i].ReadAccess.MaximumCharacters;
				ReturnValue[i].ReadAccess.MinimumCharacters = scls[i].ReadAccess.MinimumCharacters;
				ReturnValue[i].ReadAccess.Value = scls[i].ReadAccess.Value;
				ReturnValue[i].ReadAccess.Key = scls[i].ReadAccess.Key;
				ReturnValue[i].ReadAccess.OptionListDefined = scls[i].ReadAccess.OptionListDefined;
				ReturnValue[i].ReadAccess.OptionListExclusive = scls[i].ReadAccess.OptionListExclusive;
				ReturnValue[i].ReadAccess.Mandatory = scls[i].ReadAccess.Mandatory;
				ReturnValue[i].ReadAccess.OptionListId = scls[i].ReadAccess.OptionListId;
				ReturnValue[i].ReadAccess.ResourceId = scls[i].ReadAccess.ResourceId;
				ReturnValue[i].ReadAccess.Modifiable = scls[i].ReadAccess.Modifiable;
				ReturnValue[i].ReadAccess.FieldLabel = scls[i].ReadAccess.FieldLabel;
				ReturnValue[i].ReadAccess.FieldName = scls[i].ReadAccess.FieldName;
				ReturnValue[i].ReadAccess.Tag = scls[i].ReadAccess.Tag;
				// Name uses the same member set as Owner.
				ReturnValue[i].Name.MustBeUserOrGroupKey = scls[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = scls[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = scls[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = scls[i].Name.MinimumCharacters;
				// Name.Value is copied here, while DisplayName, a separate plain member, is copied
				// near the end. The two are independent and may differ.
				ReturnValue[i].Name.Value = scls[i].Name.Value;
				ReturnValue[i].Name.Key = scls[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = scls[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = scls[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = scls[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = scls[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = scls[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = scls[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = scls[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = scls[i].Name.FieldName;
				ReturnValue[i].Name.Tag = scls[i].Name.Tag;
				// MaximumNumberOfRecords and ModifyCurrentListOption are value-style settings.
				// They carry MinimumValue and MaximumValue instead of character limits and have no
				// user or group key members, so their blocks are shorter.
				ReturnValue[i].MaximumNumberOfRecords.Value = scls[i].MaximumNumberOfRecords.Value;
				// The bounds are copied after Value, and Value is not clamped to them. For
				// example, a Value of 500 with a MaximumValue of 100 reaches the client as 500.
				ReturnValue[i].MaximumNumberOfRecords.MaximumValue = scls[i].MaximumNumberOfRecords.MaximumValue;
				ReturnValue[i].MaximumNumberOfRecords.MinimumValue = scls[i].MaximumNumberOfRecords.MinimumValue;
				ReturnValue[i].MaximumNumberOfRecords.Key = scls[i].MaximumNumberOfRecords.Key;
				ReturnValue[i].MaximumNumberOfRecords.OptionListDefined = scls[i].MaximumNumberOfRecords.OptionListDefined;
				ReturnValue[i].MaximumNumberOfRecords.OptionListExclusive = scls[i].MaximumNumberOfRecords.OptionListExclusive;
				ReturnValue[i].MaximumNumberOfRecords.Mandatory = scls[i].MaximumNumberOfRecords.Mandatory;
				ReturnValue[i].MaximumNumberOfRecords.OptionListId = scls[i].MaximumNumberOfRecords.OptionListId;
				ReturnValue[i].MaximumNumberOfRecords.ResourceId = scls[i].MaximumNumberOfRecords.ResourceId;
				ReturnValue[i].MaximumNumberOfRecords.Modifiable = scls[i].MaximumNumberOfRecords.Modifiable;
				ReturnValue[i].MaximumNumberOfRecords.FieldLabel = scls[i].MaximumNumberOfRecords.FieldLabel;
				ReturnValue[i].MaximumNumberOfRecords.FieldName = scls[i].MaximumNumberOfRecords.FieldName;
				ReturnValue[i].MaximumNumberOfRecords.Tag = scls[i].MaximumNumberOfRecords.Tag;
				// Same member set as MaximumNumberOfRecords.
				ReturnValue[i].ModifyCurrentListOption.Value = scls[i].ModifyCurrentListOption.Value;
				// Like MaximumNumberOfRecords, this carries both ends of its range, and both are
				// passed on unchanged.
				ReturnValue[i].ModifyCurrentListOption.MaximumValue = scls[i].ModifyCurrentListOption.MaximumValue;
				ReturnValue[i].ModifyCurrentListOption.MinimumValue = scls[i].ModifyCurrentListOption.MinimumValue;
				ReturnValue[i].ModifyCurrentListOption.Key = scls[i].ModifyCurrentListOption.Key;
				ReturnValue[i].ModifyCurrentListOption.OptionListDefined = scls[i].ModifyCurrentListOption.OptionListDefined;
				ReturnValue[i].ModifyCurrentListOption.OptionListExclusive = scls[i].ModifyCurrentListOption.OptionListExclusive;
				ReturnValue[i].ModifyCurrentListOption.Mandatory = scls[i].ModifyCurrentListOption.Mandatory;
				ReturnValue[i].ModifyCurrentListOption.OptionListId = scls[i].ModifyCurrentListOption.OptionListId;
				ReturnValue[i].ModifyCurrentListOption.ResourceId = scls[i].ModifyCurrentListOption.ResourceId;
				ReturnValue[i].ModifyCurrentListOption.Modifiable = scls[i].ModifyCurrentListOption.Modifiable;
				ReturnValue[i].ModifyCurrentListOption.FieldLabel = scls[i].ModifyCurrentListOption.FieldLabel;
				ReturnValue[i].ModifyCurrentListOption.FieldName = scls[i].ModifyCurrentListOption.FieldName;
				ReturnValue[i].ModifyCurrentListOption.Tag = scls[i].ModifyCurrentListOption.Tag;
				// The Property… flags have neither character limits nor value ranges, only Value,
				// Key, option-list data, Mandatory, Modifiable, ResourceId, label, name and tag.
				// Each assignment stands alone, so the order within a block does not matter.
				ReturnValue[i].PropertyAbEntryOr.Modifiable = scls[i].PropertyAbEntryOr.Modifiable;
				// The flag's Value is copied as read, with no translation or default applied when
				// it is unset.
				ReturnValue[i].PropertyAbEntryOr.Value = scls[i].PropertyAbEntryOr.Value;
				ReturnValue[i].PropertyAbEntryOr.Key = scls[i].PropertyAbEntryOr.Key;
				ReturnValue[i].PropertyAbEntryOr.OptionListDefined = scls[i].PropertyAbEntryOr.OptionListDefined;
				ReturnValue[i].PropertyAbEntryOr.OptionListExclusive = scls[i].PropertyAbEntryOr.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryOr.Mandatory = scls[i].PropertyAbEntryOr.Mandatory;
				ReturnValue[i].PropertyAbEntryOr.OptionListId = scls[i].PropertyAbEntryOr.OptionListId;
				ReturnValue[i].PropertyAbEntryOr.ResourceId = scls[i].PropertyAbEntryOr.ResourceId;
				ReturnValue[i].PropertyAbEntryOr.FieldLabel = scls[i].PropertyAbEntryOr.FieldLabel;
				ReturnValue[i].PropertyAbEntryOr.FieldName = scls[i].PropertyAbEntryOr.FieldName;
				ReturnValue[i].PropertyAbEntryOr.Tag = scls[i].PropertyAbEntryOr.Tag;
				// From here on the Property… blocks copy the same eleven members for each
				// address-book, opportunity, campaign and case flag.
				ReturnValue[i].PropertyAbEntryPromptValues.Modifiable = scls[i].PropertyAbEntryPromptValues.Modifiable;
				ReturnValue[i].PropertyAbEntryPromptValues.Value = scls[i].PropertyAbEntryPromptValues.Value;
				ReturnValue[i].PropertyAbEntryPromptValues.Key = scls[i].PropertyAbEntryPromptValues.Key;
				ReturnValue[i].PropertyAbEntryPromptValues.OptionListDefined = scls[i].PropertyAbEntryPromptValues.OptionListDefined;
				ReturnValue[i].PropertyAbEntryPromptValues.OptionListExclusive = scls[i].PropertyAbEntryPromptValues.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryPromptValues.Mandatory = scls[i].PropertyAbEntryPromptValues.Mandatory;
				ReturnValue[i].PropertyAbEntryPromptValues.OptionListId = scls[i].PropertyAbEntryPromptValues.OptionListId;
				ReturnValue[i].PropertyAbEntryPromptValues.ResourceId = scls[i].PropertyAbEntryPromptValues.ResourceId;
				ReturnValue[i].PropertyAbEntryPromptValues.FieldLabel = scls[i].PropertyAbEntryPromptValues.FieldLabel;
				ReturnValue[i].PropertyAbEntryPromptValues.FieldName = scls[i].PropertyAbEntryPromptValues.FieldName;
				ReturnValue[i].PropertyAbEntryPromptValues.Tag = scls[i].PropertyAbEntryPromptValues.Tag;
				// Contact, Individual and Company are three separate flags copied one after
				// another. This method enforces no relation between their values, such as only one
				// being set.
				ReturnValue[i].PropertyAbEntryContact.Modifiable = scls[i].PropertyAbEntryContact.Modifiable;
				ReturnValue[i].PropertyAbEntryContact.Value = scls[i].PropertyAbEntryContact.Value;
				ReturnValue[i].PropertyAbEntryContact.Key = scls[i].PropertyAbEntryContact.Key;
				ReturnValue[i].PropertyAbEntryContact.OptionListDefined = scls[i].PropertyAbEntryContact.OptionListDefined;
				ReturnValue[i].PropertyAbEntryContact.OptionListExclusive = scls[i].PropertyAbEntryContact.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryContact.Mandatory = scls[i].PropertyAbEntryContact.Mandatory;
				ReturnValue[i].PropertyAbEntryContact.OptionListId = scls[i].PropertyAbEntryContact.OptionListId;
				ReturnValue[i].PropertyAbEntryContact.ResourceId = scls[i].PropertyAbEntryContact.ResourceId;
				ReturnValue[i].PropertyAbEntryContact.FieldLabel = scls[i].PropertyAbEntryContact.FieldLabel;
				ReturnValue[i].PropertyAbEntryContact.FieldName = scls[i].PropertyAbEntryContact.FieldName;
				ReturnValue[i].PropertyAbEntryContact.Tag = scls[i].PropertyAbEntryContact.Tag;
				ReturnValue[i].PropertyAbEntryIndividual.Modifiable = scls[i].PropertyAbEntryIndividual.Modifiable;
				ReturnValue[i].PropertyAbEntryIndividual.Value = scls[i].PropertyAbEntryIndividual.Value;
				ReturnValue[i].PropertyAbEntryIndividual.Key = scls[i].PropertyAbEntryIndividual.Key;
				ReturnValue[i].PropertyAbEntryIndividual.OptionListDefined = scls[i].PropertyAbEntryIndividual.OptionListDefined;
				ReturnValue[i].PropertyAbEntryIndividual.OptionListExclusive = scls[i].PropertyAbEntryIndividual.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryIndividual.Mandatory = scls[i].PropertyAbEntryIndividual.Mandatory;
				ReturnValue[i].PropertyAbEntryIndividual.OptionListId = scls[i].PropertyAbEntryIndividual.OptionListId;
				ReturnValue[i].PropertyAbEntryIndividual.ResourceId = scls[i].PropertyAbEntryIndividual.ResourceId;
				ReturnValue[i].PropertyAbEntryIndividual.FieldLabel = scls[i].PropertyAbEntryIndividual.FieldLabel;
				ReturnValue[i].PropertyAbEntryIndividual.FieldName = scls[i].PropertyAbEntryIndividual.FieldName;
				ReturnValue[i].PropertyAbEntryIndividual.Tag = scls[i].PropertyAbEntryIndividual.Tag;
				ReturnValue[i].PropertyAbEntryCompany.Modifiable = scls[i].PropertyAbEntryCompany.Modifiable;
				ReturnValue[i].PropertyAbEntryCompany.Value = scls[i].PropertyAbEntryCompany.Value;
				ReturnValue[i].PropertyAbEntryCompany.Key = scls[i].PropertyAbEntryCompany.Key;
				ReturnValue[i].PropertyAbEntryCompany.OptionListDefined = scls[i].PropertyAbEntryCompany.OptionListDefined;
				ReturnValue[i].PropertyAbEntryCompany.OptionListExclusive = scls[i].PropertyAbEntryCompany.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryCompany.Mandatory = scls[i].PropertyAbEntryCompany.Mandatory;
				ReturnValue[i].PropertyAbEntryCompany.OptionListId = scls[i].PropertyAbEntryCompany.OptionListId;
				ReturnValue[i].PropertyAbEntryCompany.ResourceId = scls[i].PropertyAbEntryCompany.ResourceId;
				ReturnValue[i].PropertyAbEntryCompany.FieldLabel = scls[i].PropertyAbEntryCompany.FieldLabel;
				ReturnValue[i].PropertyAbEntryCompany.FieldName = scls[i].PropertyAbEntryCompany.FieldName;
				ReturnValue[i].PropertyAbEntryCompany.Tag = scls[i].PropertyAbEntryCompany.Tag;
				// NotLeadsOnly, LeadsOnly and MyLeadsOnly are likewise independent blocks.
				// Whatever combination of values the history entry holds reaches the client as it
				// is.
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.Modifiable = scls[i].PropertyAbEntryNotLeadsOnly.Modifiable;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.Value = scls[i].PropertyAbEntryNotLeadsOnly.Value;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.Key = scls[i].PropertyAbEntryNotLeadsOnly.Key;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListDefined = scls[i].PropertyAbEntryNotLeadsOnly.OptionListDefined;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive = scls[i].PropertyAbEntryNotLeadsOnly.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.Mandatory = scls[i].PropertyAbEntryNotLeadsOnly.Mandatory;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.OptionListId = scls[i].PropertyAbEntryNotLeadsOnly.OptionListId;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.ResourceId = scls[i].PropertyAbEntryNotLeadsOnly.ResourceId;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldLabel = scls[i].PropertyAbEntryNotLeadsOnly.FieldLabel;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.FieldName = scls[i].PropertyAbEntryNotLeadsOnly.FieldName;
				ReturnValue[i].PropertyAbEntryNotLeadsOnly.Tag = scls[i].PropertyAbEntryNotLeadsOnly.Tag;
				ReturnValue[i].PropertyAbEntryLeadsOnly.Modifiable = scls[i].PropertyAbEntryLeadsOnly.Modifiable;
				ReturnValue[i].PropertyAbEntryLeadsOnly.Value = scls[i].PropertyAbEntryLeadsOnly.Value;
				ReturnValue[i].PropertyAbEntryLeadsOnly.Key = scls[i].PropertyAbEntryLeadsOnly.Key;
				ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListDefined = scls[i].PropertyAbEntryLeadsOnly.OptionListDefined;
				ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListExclusive = scls[i].PropertyAbEntryLeadsOnly.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryLeadsOnly.Mandatory = scls[i].PropertyAbEntryLeadsOnly.Mandatory;
				ReturnValue[i].PropertyAbEntryLeadsOnly.OptionListId = scls[i].PropertyAbEntryLeadsOnly.OptionListId;
				ReturnValue[i].PropertyAbEntryLeadsOnly.ResourceId = scls[i].PropertyAbEntryLeadsOnly.ResourceId;
				ReturnValue[i].PropertyAbEntryLeadsOnly.FieldLabel = scls[i].PropertyAbEntryLeadsOnly.FieldLabel;
				ReturnValue[i].PropertyAbEntryLeadsOnly.FieldName = scls[i].PropertyAbEntryLeadsOnly.FieldName;
				ReturnValue[i].PropertyAbEntryLeadsOnly.Tag = scls[i].PropertyAbEntryLeadsOnly.Tag;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.Modifiable = scls[i].PropertyAbEntryMyLeadsOnly.Modifiable;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.Value = scls[i].PropertyAbEntryMyLeadsOnly.Value;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.Key = scls[i].PropertyAbEntryMyLeadsOnly.Key;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListDefined = scls[i].PropertyAbEntryMyLeadsOnly.OptionListDefined;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive = scls[i].PropertyAbEntryMyLeadsOnly.OptionListExclusive;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.Mandatory = scls[i].PropertyAbEntryMyLeadsOnly.Mandatory;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.OptionListId = scls[i].PropertyAbEntryMyLeadsOnly.OptionListId;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.ResourceId = scls[i].PropertyAbEntryMyLeadsOnly.ResourceId;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldLabel = scls[i].PropertyAbEntryMyLeadsOnly.FieldLabel;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.FieldName = scls[i].PropertyAbEntryMyLeadsOnly.FieldName;
				ReturnValue[i].PropertyAbEntryMyLeadsOnly.Tag = scls[i].PropertyAbEntryMyLeadsOnly.Tag;
				// The opportunity flags follow the same pattern as the address-book flags above.
				ReturnValue[i].PropertyOpportunityOr.Modifiable = scls[i].PropertyOpportunityOr.Modifiable;
				ReturnValue[i].PropertyOpportunityOr.Value = scls[i].PropertyOpportunityOr.Value;
				ReturnValue[i].PropertyOpportunityOr.Key = scls[i].PropertyOpportunityOr.Key;
				ReturnValue[i].PropertyOpportunityOr.OptionListDefined = scls[i].PropertyOpportunityOr.OptionListDefined;
				ReturnValue[i].PropertyOpportunityOr.OptionListExclusive = scls[i].PropertyOpportunityOr.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityOr.Mandatory = scls[i].PropertyOpportunityOr.Mandatory;
				ReturnValue[i].PropertyOpportunityOr.OptionListId = scls[i].PropertyOpportunityOr.OptionListId;
				ReturnValue[i].PropertyOpportunityOr.ResourceId = scls[i].PropertyOpportunityOr.ResourceId;
				ReturnValue[i].PropertyOpportunityOr.FieldLabel = scls[i].PropertyOpportunityOr.FieldLabel;
				ReturnValue[i].PropertyOpportunityOr.FieldName = scls[i].PropertyOpportunityOr.FieldName;
				ReturnValue[i].PropertyOpportunityOr.Tag = scls[i].PropertyOpportunityOr.Tag;
				// Each PromptValues member, for address-book entries, opportunities, campaigns and
				// cases, is copied only from its own counterpart on scls[i], never from another
				// group.
				ReturnValue[i].PropertyOpportunityPromptValues.Modifiable = scls[i].PropertyOpportunityPromptValues.Modifiable;
				ReturnValue[i].PropertyOpportunityPromptValues.Value = scls[i].PropertyOpportunityPromptValues.Value;
				ReturnValue[i].PropertyOpportunityPromptValues.Key = scls[i].PropertyOpportunityPromptValues.Key;
				ReturnValue[i].PropertyOpportunityPromptValues.OptionListDefined = scls[i].PropertyOpportunityPromptValues.OptionListDefined;
				ReturnValue[i].PropertyOpportunityPromptValues.OptionListExclusive = scls[i].PropertyOpportunityPromptValues.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityPromptValues.Mandatory = scls[i].PropertyOpportunityPromptValues.Mandatory;
				ReturnValue[i].PropertyOpportunityPromptValues.OptionListId = scls[i].PropertyOpportunityPromptValues.OptionListId;
				ReturnValue[i].PropertyOpportunityPromptValues.ResourceId = scls[i].PropertyOpportunityPromptValues.ResourceId;
				ReturnValue[i].PropertyOpportunityPromptValues.FieldLabel = scls[i].PropertyOpportunityPromptValues.FieldLabel;
				ReturnValue[i].PropertyOpportunityPromptValues.FieldName = scls[i].PropertyOpportunityPromptValues.FieldName;
				ReturnValue[i].PropertyOpportunityPromptValues.Tag = scls[i].PropertyOpportunityPromptValues.Tag;
				// The opportunity status flags New, InProgress, Won, Lost, Abandoned and Suspended
				// each get their own block. None of them is derived from another here.
				ReturnValue[i].PropertyOpportunityNew.Modifiable = scls[i].PropertyOpportunityNew.Modifiable;
				ReturnValue[i].PropertyOpportunityNew.Value = scls[i].PropertyOpportunityNew.Value;
				ReturnValue[i].PropertyOpportunityNew.Key = scls[i].PropertyOpportunityNew.Key;
				ReturnValue[i].PropertyOpportunityNew.OptionListDefined = scls[i].PropertyOpportunityNew.OptionListDefined;
				ReturnValue[i].PropertyOpportunityNew.OptionListExclusive = scls[i].PropertyOpportunityNew.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityNew.Mandatory = scls[i].PropertyOpportunityNew.Mandatory;
				ReturnValue[i].PropertyOpportunityNew.OptionListId = scls[i].PropertyOpportunityNew.OptionListId;
				ReturnValue[i].PropertyOpportunityNew.ResourceId = scls[i].PropertyOpportunityNew.ResourceId;
				ReturnValue[i].PropertyOpportunityNew.FieldLabel = scls[i].PropertyOpportunityNew.FieldLabel;
				ReturnValue[i].PropertyOpportunityNew.FieldName = scls[i].PropertyOpportunityNew.FieldName;
				ReturnValue[i].PropertyOpportunityNew.Tag = scls[i].PropertyOpportunityNew.Tag;
				ReturnValue[i].PropertyOpportunityInProgress.Modifiable = scls[i].PropertyOpportunityInProgress.Modifiable;
				ReturnValue[i].PropertyOpportunityInProgress.Value = scls[i].PropertyOpportunityInProgress.Value;
				ReturnValue[i].PropertyOpportunityInProgress.Key = scls[i].PropertyOpportunityInProgress.Key;
				ReturnValue[i].PropertyOpportunityInProgress.OptionListDefined = scls[i].PropertyOpportunityInProgress.OptionListDefined;
				ReturnValue[i].PropertyOpportunityInProgress.OptionListExclusive = scls[i].PropertyOpportunityInProgress.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityInProgress.Mandatory = scls[i].PropertyOpportunityInProgress.Mandatory;
				ReturnValue[i].PropertyOpportunityInProgress.OptionListId = scls[i].PropertyOpportunityInProgress.OptionListId;
				ReturnValue[i].PropertyOpportunityInProgress.ResourceId = scls[i].PropertyOpportunityInProgress.ResourceId;
				ReturnValue[i].PropertyOpportunityInProgress.FieldLabel = scls[i].PropertyOpportunityInProgress.FieldLabel;
				ReturnValue[i].PropertyOpportunityInProgress.FieldName = scls[i].PropertyOpportunityInProgress.FieldName;
				ReturnValue[i].PropertyOpportunityInProgress.Tag = scls[i].PropertyOpportunityInProgress.Tag;
				ReturnValue[i].PropertyOpportunityWon.Modifiable = scls[i].PropertyOpportunityWon.Modifiable;
				ReturnValue[i].PropertyOpportunityWon.Value = scls[i].PropertyOpportunityWon.Value;
				ReturnValue[i].PropertyOpportunityWon.Key = scls[i].PropertyOpportunityWon.Key;
				ReturnValue[i].PropertyOpportunityWon.OptionListDefined = scls[i].PropertyOpportunityWon.OptionListDefined;
				ReturnValue[i].PropertyOpportunityWon.OptionListExclusive = scls[i].PropertyOpportunityWon.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityWon.Mandatory = scls[i].PropertyOpportunityWon.Mandatory;
				ReturnValue[i].PropertyOpportunityWon.OptionListId = scls[i].PropertyOpportunityWon.OptionListId;
				ReturnValue[i].PropertyOpportunityWon.ResourceId = scls[i].PropertyOpportunityWon.ResourceId;
				ReturnValue[i].PropertyOpportunityWon.FieldLabel = scls[i].PropertyOpportunityWon.FieldLabel;
				ReturnValue[i].PropertyOpportunityWon.FieldName = scls[i].PropertyOpportunityWon.FieldName;
				ReturnValue[i].PropertyOpportunityWon.Tag = scls[i].PropertyOpportunityWon.Tag;
				ReturnValue[i].PropertyOpportunityLost.Modifiable = scls[i].PropertyOpportunityLost.Modifiable;
				ReturnValue[i].PropertyOpportunityLost.Value = scls[i].PropertyOpportunityLost.Value;
				ReturnValue[i].PropertyOpportunityLost.Key = scls[i].PropertyOpportunityLost.Key;
				ReturnValue[i].PropertyOpportunityLost.OptionListDefined = scls[i].PropertyOpportunityLost.OptionListDefined;
				ReturnValue[i].PropertyOpportunityLost.OptionListExclusive = scls[i].PropertyOpportunityLost.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityLost.Mandatory = scls[i].PropertyOpportunityLost.Mandatory;
				ReturnValue[i].PropertyOpportunityLost.OptionListId = scls[i].PropertyOpportunityLost.OptionListId;
				ReturnValue[i].PropertyOpportunityLost.ResourceId = scls[i].PropertyOpportunityLost.ResourceId;
				ReturnValue[i].PropertyOpportunityLost.FieldLabel = scls[i].PropertyOpportunityLost.FieldLabel;
				ReturnValue[i].PropertyOpportunityLost.FieldName = scls[i].PropertyOpportunityLost.FieldName;
				ReturnValue[i].PropertyOpportunityLost.Tag = scls[i].PropertyOpportunityLost.Tag;
				ReturnValue[i].PropertyOpportunityAbandoned.Modifiable = scls[i].PropertyOpportunityAbandoned.Modifiable;
				ReturnValue[i].PropertyOpportunityAbandoned.Value = scls[i].PropertyOpportunityAbandoned.Value;
				ReturnValue[i].PropertyOpportunityAbandoned.Key = scls[i].PropertyOpportunityAbandoned.Key;
				ReturnValue[i].PropertyOpportunityAbandoned.OptionListDefined = scls[i].PropertyOpportunityAbandoned.OptionListDefined;
				ReturnValue[i].PropertyOpportunityAbandoned.OptionListExclusive = scls[i].PropertyOpportunityAbandoned.OptionListExclusive;
				ReturnValue[i].PropertyOpportunityAbandoned.Mandatory = scls[i].PropertyOpportunityAbandoned.Mandatory;
				ReturnValue[i].PropertyOpportunityAbandoned.OptionListId = scls[i].PropertyOpportunityAbandoned.OptionListId;
				ReturnValue[i].PropertyOpportunityAbandoned.ResourceId = scls[i].PropertyOpportunityAbandoned.ResourceId;
				ReturnValue[i].PropertyOpportunityAbandoned.FieldLabel = scls[i].PropertyOpportunityAbandoned.FieldLabel;
				ReturnValue[i].PropertyOpportunityAbandoned.FieldName = scls[i].PropertyOpportunityAbandoned.FieldName;
				ReturnValue[i].PropertyOpportunityAbandoned.Tag = scls[i].PropertyOpportunityAbandoned.Tag;
				ReturnValue[i].PropertyOpportunitySuspended.Modifiable = scls[i].PropertyOpportunitySuspended.Modifiable;
				ReturnValue[i].PropertyOpportunitySuspended.Value = scls[i].PropertyOpportunitySuspended.Value;
				ReturnValue[i].PropertyOpportunitySuspended.Key = scls[i].PropertyOpportunitySuspended.Key;
				ReturnValue[i].PropertyOpportunitySuspended.OptionListDefined = scls[i].PropertyOpportunitySuspended.OptionListDefined;
				ReturnValue[i].PropertyOpportunitySuspended.OptionListExclusive = scls[i].PropertyOpportunitySuspended.OptionListExclusive;
				ReturnValue[i].PropertyOpportunitySuspended.Mandatory = scls[i].PropertyOpportunitySuspended.Mandatory;
				ReturnValue[i].PropertyOpportunitySuspended.OptionListId = scls[i].PropertyOpportunitySuspended.OptionListId;
				ReturnValue[i].PropertyOpportunitySuspended.ResourceId = scls[i].PropertyOpportunitySuspended.ResourceId;
				ReturnValue[i].PropertyOpportunitySuspended.FieldLabel = scls[i].PropertyOpportunitySuspended.FieldLabel;
				ReturnValue[i].PropertyOpportunitySuspended.FieldName = scls[i].PropertyOpportunitySuspended.FieldName;
				ReturnValue[i].PropertyOpportunitySuspended.Tag = scls[i].PropertyOpportunitySuspended.Tag;
				// The campaign flags follow the same pattern.
				ReturnValue[i].PropertyCampaignOr.Modifiable = scls[i].PropertyCampaignOr.Modifiable;
				ReturnValue[i].PropertyCampaignOr.Value = scls[i].PropertyCampaignOr.Value;
				ReturnValue[i].PropertyCampaignOr.Key = scls[i].PropertyCampaignOr.Key;
				ReturnValue[i].PropertyCampaignOr.OptionListDefined = scls[i].PropertyCampaignOr.OptionListDefined;
				ReturnValue[i].PropertyCampaignOr.OptionListExclusive = scls[i].PropertyCampaignOr.OptionListExclusive;
				ReturnValue[i].PropertyCampaignOr.Mandatory = scls[i].PropertyCampaignOr.Mandatory;
				ReturnValue[i].PropertyCampaignOr.OptionListId = scls[i].PropertyCampaignOr.OptionListId;
				ReturnValue[i].PropertyCampaignOr.ResourceId = scls[i].PropertyCampaignOr.ResourceId;
				ReturnValue[i].PropertyCampaignOr.FieldLabel = scls[i].PropertyCampaignOr.FieldLabel;
				ReturnValue[i].PropertyCampaignOr.FieldName = scls[i].PropertyCampaignOr.FieldName;
				ReturnValue[i].PropertyCampaignOr.Tag = scls[i].PropertyCampaignOr.Tag;
				ReturnValue[i].PropertyCampaignPromptValues.Modifiable = scls[i].PropertyCampaignPromptValues.Modifiable;
				ReturnValue[i].PropertyCampaignPromptValues.Value = scls[i].PropertyCampaignPromptValues.Value;
				ReturnValue[i].PropertyCampaignPromptValues.Key = scls[i].PropertyCampaignPromptValues.Key;
				ReturnValue[i].PropertyCampaignPromptValues.OptionListDefined = scls[i].PropertyCampaignPromptValues.OptionListDefined;
				ReturnValue[i].PropertyCampaignPromptValues.OptionListExclusive = scls[i].PropertyCampaignPromptValues.OptionListExclusive;
				ReturnValue[i].PropertyCampaignPromptValues.Mandatory = scls[i].PropertyCampaignPromptValues.Mandatory;
				ReturnValue[i].PropertyCampaignPromptValues.OptionListId = scls[i].PropertyCampaignPromptValues.OptionListId;
				ReturnValue[i].PropertyCampaignPromptValues.ResourceId = scls[i].PropertyCampaignPromptValues.ResourceId;
				ReturnValue[i].PropertyCampaignPromptValues.FieldLabel = scls[i].PropertyCampaignPromptValues.FieldLabel;
				ReturnValue[i].PropertyCampaignPromptValues.FieldName = scls[i].PropertyCampaignPromptValues.FieldName;
				ReturnValue[i].PropertyCampaignPromptValues.Tag = scls[i].PropertyCampaignPromptValues.Tag;
				// The campaign status flags are New, InProgress, Completed, Abandoned and
				// Suspended. Unlike the opportunity set, there is no Won or Lost block.
				ReturnValue[i].PropertyCampaignNew.Modifiable = scls[i].PropertyCampaignNew.Modifiable;
				ReturnValue[i].PropertyCampaignNew.Value = scls[i].PropertyCampaignNew.Value;
				ReturnValue[i].PropertyCampaignNew.Key = scls[i].PropertyCampaignNew.Key;
				ReturnValue[i].PropertyCampaignNew.OptionListDefined = scls[i].PropertyCampaignNew.OptionListDefined;
				ReturnValue[i].PropertyCampaignNew.OptionListExclusive = scls[i].PropertyCampaignNew.OptionListExclusive;
				ReturnValue[i].PropertyCampaignNew.Mandatory = scls[i].PropertyCampaignNew.Mandatory;
				ReturnValue[i].PropertyCampaignNew.OptionListId = scls[i].PropertyCampaignNew.OptionListId;
				ReturnValue[i].PropertyCampaignNew.ResourceId = scls[i].PropertyCampaignNew.ResourceId;
				ReturnValue[i].PropertyCampaignNew.FieldLabel = scls[i].PropertyCampaignNew.FieldLabel;
				ReturnValue[i].PropertyCampaignNew.FieldName = scls[i].PropertyCampaignNew.FieldName;
				ReturnValue[i].PropertyCampaignNew.Tag = scls[i].PropertyCampaignNew.Tag;
				ReturnValue[i].PropertyCampaignInProgress.Modifiable = scls[i].PropertyCampaignInProgress.Modifiable;
				ReturnValue[i].PropertyCampaignInProgress.Value = scls[i].PropertyCampaignInProgress.Value;
				ReturnValue[i].PropertyCampaignInProgress.Key = scls[i].PropertyCampaignInProgress.Key;
				ReturnValue[i].PropertyCampaignInProgress.OptionListDefined = scls[i].PropertyCampaignInProgress.OptionListDefined;
				ReturnValue[i].PropertyCampaignInProgress.OptionListExclusive = scls[i].PropertyCampaignInProgress.OptionListExclusive;
				ReturnValue[i].PropertyCampaignInProgress.Mandatory = scls[i].PropertyCampaignInProgress.Mandatory;
				ReturnValue[i].PropertyCampaignInProgress.OptionListId = scls[i].PropertyCampaignInProgress.OptionListId;
				ReturnValue[i].PropertyCampaignInProgress.ResourceId = scls[i].PropertyCampaignInProgress.ResourceId;
				ReturnValue[i].PropertyCampaignInProgress.FieldLabel = scls[i].PropertyCampaignInProgress.FieldLabel;
				ReturnValue[i].PropertyCampaignInProgress.FieldName = scls[i].PropertyCampaignInProgress.FieldName;
				ReturnValue[i].PropertyCampaignInProgress.Tag = scls[i].PropertyCampaignInProgress.Tag;
				ReturnValue[i].PropertyCampaignCompleted.Modifiable = scls[i].PropertyCampaignCompleted.Modifiable;
				ReturnValue[i].PropertyCampaignCompleted.Value = scls[i].PropertyCampaignCompleted.Value;
				ReturnValue[i].PropertyCampaignCompleted.Key = scls[i].PropertyCampaignCompleted.Key;
				ReturnValue[i].PropertyCampaignCompleted.OptionListDefined = scls[i].PropertyCampaignCompleted.OptionListDefined;
				ReturnValue[i].PropertyCampaignCompleted.OptionListExclusive = scls[i].PropertyCampaignCompleted.OptionListExclusive;
				ReturnValue[i].PropertyCampaignCompleted.Mandatory = scls[i].PropertyCampaignCompleted.Mandatory;
				ReturnValue[i].PropertyCampaignCompleted.OptionListId = scls[i].PropertyCampaignCompleted.OptionListId;
				ReturnValue[i].PropertyCampaignCompleted.ResourceId = scls[i].PropertyCampaignCompleted.ResourceId;
				ReturnValue[i].PropertyCampaignCompleted.FieldLabel = scls[i].PropertyCampaignCompleted.FieldLabel;
				ReturnValue[i].PropertyCampaignCompleted.FieldName = scls[i].PropertyCampaignCompleted.FieldName;
				ReturnValue[i].PropertyCampaignCompleted.Tag = scls[i].PropertyCampaignCompleted.Tag;
				ReturnValue[i].PropertyCampaignAbandoned.Modifiable = scls[i].PropertyCampaignAbandoned.Modifiable;
				ReturnValue[i].PropertyCampaignAbandoned.Value = scls[i].PropertyCampaignAbandoned.Value;
				ReturnValue[i].PropertyCampaignAbandoned.Key = scls[i].PropertyCampaignAbandoned.Key;
				ReturnValue[i].PropertyCampaignAbandoned.OptionListDefined = scls[i].PropertyCampaignAbandoned.OptionListDefined;
				ReturnValue[i].PropertyCampaignAbandoned.OptionListExclusive = scls[i].PropertyCampaignAbandoned.OptionListExclusive;
				ReturnValue[i].PropertyCampaignAbandoned.Mandatory = scls[i].PropertyCampaignAbandoned.Mandatory;
				ReturnValue[i].PropertyCampaignAbandoned.OptionListId = scls[i].PropertyCampaignAbandoned.OptionListId;
				ReturnValue[i].PropertyCampaignAbandoned.ResourceId = scls[i].PropertyCampaignAbandoned.ResourceId;
				ReturnValue[i].PropertyCampaignAbandoned.FieldLabel = scls[i].PropertyCampaignAbandoned.FieldLabel;
				ReturnValue[i].PropertyCampaignAbandoned.FieldName = scls[i].PropertyCampaignAbandoned.FieldName;
				ReturnValue[i].PropertyCampaignAbandoned.Tag = scls[i].PropertyCampaignAbandoned.Tag;
				ReturnValue[i].PropertyCampaignSuspended.Modifiable = scls[i].PropertyCampaignSuspended.Modifiable;
				ReturnValue[i].PropertyCampaignSuspended.Value = scls[i].PropertyCampaignSuspended.Value;
				ReturnValue[i].PropertyCampaignSuspended.Key = scls[i].PropertyCampaignSuspended.Key;
				ReturnValue[i].PropertyCampaignSuspended.OptionListDefined = scls[i].PropertyCampaignSuspended.OptionListDefined;
				ReturnValue[i].PropertyCampaignSuspended.OptionListExclusive = scls[i].PropertyCampaignSuspended.OptionListExclusive;
				ReturnValue[i].PropertyCampaignSuspended.Mandatory = scls[i].PropertyCampaignSuspended.Mandatory;
				ReturnValue[i].PropertyCampaignSuspended.OptionListId = scls[i].PropertyCampaignSuspended.OptionListId;
				ReturnValue[i].PropertyCampaignSuspended.ResourceId = scls[i].PropertyCampaignSuspended.ResourceId;
				ReturnValue[i].PropertyCampaignSuspended.FieldLabel = scls[i].PropertyCampaignSuspended.FieldLabel;
				ReturnValue[i].PropertyCampaignSuspended.FieldName = scls[i].PropertyCampaignSuspended.FieldName;
				ReturnValue[i].PropertyCampaignSuspended.Tag = scls[i].PropertyCampaignSuspended.Tag;
				// The case flags follow the same pattern.
				ReturnValue[i].PropertyCSCaseOr.Modifiable = scls[i].PropertyCSCaseOr.Modifiable;
				ReturnValue[i].PropertyCSCaseOr.Value = scls[i].PropertyCSCaseOr.Value;
				ReturnValue[i].PropertyCSCaseOr.Key = scls[i].PropertyCSCaseOr.Key;
				ReturnValue[i].PropertyCSCaseOr.OptionListDefined = scls[i].PropertyCSCaseOr.OptionListDefined;
				ReturnValue[i].PropertyCSCaseOr.OptionListExclusive = scls[i].PropertyCSCaseOr.OptionListExclusive;
				ReturnValue[i].PropertyCSCaseOr.Mandatory = scls[i].PropertyCSCaseOr.Mandatory;
				ReturnValue[i].PropertyCSCaseOr.OptionListId = scls[i].PropertyCSCaseOr.OptionListId;
				ReturnValue[i].PropertyCSCaseOr.ResourceId = scls[i].PropertyCSCaseOr.ResourceId;
				ReturnValue[i].PropertyCSCaseOr.FieldLabel = scls[i].PropertyCSCaseOr.FieldLabel;
				ReturnValue[i].PropertyCSCaseOr.FieldName = scls[i].PropertyCSCaseOr.FieldName;
				ReturnValue[i].PropertyCSCaseOr.Tag = scls[i].PropertyCSCaseOr.Tag;
				// Only two case blocks are copied, Or and PromptValues. This method copies no case
				// status flags.
				ReturnValue[i].PropertyCSCasePromptValues.Modifiable = scls[i].PropertyCSCasePromptValues.Modifiable;
				ReturnValue[i].PropertyCSCasePromptValues.Value = scls[i].PropertyCSCasePromptValues.Value;
				ReturnValue[i].PropertyCSCasePromptValues.Key = scls[i].PropertyCSCasePromptValues.Key;
				ReturnValue[i].PropertyCSCasePromptValues.OptionListDefined = scls[i].PropertyCSCasePromptValues.OptionListDefined;
				ReturnValue[i].PropertyCSCasePromptValues.OptionListExclusive = scls[i].PropertyCSCasePromptValues.OptionListExclusive;
				ReturnValue[i].PropertyCSCasePromptValues.Mandatory = scls[i].PropertyCSCasePromptValues.Mandatory;
				ReturnValue[i].PropertyCSCasePromptValues.OptionListId = scls[i].PropertyCSCasePromptValues.OptionListId;
				ReturnValue[i].PropertyCSCasePromptValues.ResourceId = scls[i].PropertyCSCasePromptValues.ResourceId;
				ReturnValue[i].PropertyCSCasePromptValues.FieldLabel = scls[i].PropertyCSCasePromptValues.FieldLabel;
				ReturnValue[i].PropertyCSCasePromptValues.FieldName = scls[i].PropertyCSCasePromptValues.FieldName;
				ReturnValue[i].PropertyCSCasePromptValues.Tag = scls[i].PropertyCSCasePromptValues.Tag;
				// AssociatedColumnSetup uses the full text-style member set, like Owner.
				// AssociatedColumnSetupName is copied separately just below.
				ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = scls[i].AssociatedColumnSetup.MustBeUserOrGroupKey;
				ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = scls[i].AssociatedColumnSetup.MustBeUserKey;
				// AssociatedColumnSetup's own Value and the separate AssociatedColumnSetupName are
				// independent copies. Nothing here checks that they refer to the same column
				// setup.
				ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = scls[i].AssociatedColumnSetup.MaximumCharacters;
				ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = scls[i].AssociatedColumnSetup.MinimumCharacters;
				ReturnValue[i].AssociatedColumnSetup.Value = scls[i].AssociatedColumnSetup.Value;
				ReturnValue[i].AssociatedColumnSetup.Key = scls[i].AssociatedColumnSetup.Key;
				ReturnValue[i].AssociatedColumnSetup.OptionListDefined = scls[i].AssociatedColumnSetup.OptionListDefined;
				ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = scls[i].AssociatedColumnSetup.OptionListExclusive;
				ReturnValue[i].AssociatedColumnSetup.Mandatory = scls[i].AssociatedColumnSetup.Mandatory;
				ReturnValue[i].AssociatedColumnSetup.OptionListId = scls[i].AssociatedColumnSetup.OptionListId;
				ReturnValue[i].AssociatedColumnSetup.ResourceId = scls[i].AssociatedColumnSetup.ResourceId;
				ReturnValue[i].AssociatedColumnSetup.Modifiable = scls[i].AssociatedColumnSetup.Modifiable;
				ReturnValue[i].AssociatedColumnSetup.FieldLabel = scls[i].AssociatedColumnSetup.FieldLabel;
				ReturnValue[i].AssociatedColumnSetup.FieldName = scls[i].AssociatedColumnSetup.FieldName;
				ReturnValue[i].AssociatedColumnSetup.Tag = scls[i].AssociatedColumnSetup.Tag;
				// These last members are plain values on the catalog entry itself, so they are
				// assigned directly rather than member by member.
				ReturnValue[i].AssociatedColumnSetupName = scls[i].AssociatedColumnSetupName;
				// DisplayName is a plain member of the entry and is separate from Name.Value. Both
				// are sent, each as read.
				ReturnValue[i].DisplayName = scls[i].DisplayName;
				// The entry's OwnerAddressBook is copied directly and is distinct from the Owner
				// setting copied at the start of the loop.
				ReturnValue[i].OwnerAddressBook = scls[i].OwnerAddressBook;
				// Key is copied last and identifies the search entry. Clients need it to refer
				// back to this entry in later calls.
				ReturnValue[i].Key = scls[i].Key;
			}
		}
		catch (MxException exp)
		{
			// Only MxException is turned into an error result. If it is thrown partway through the
			// loop, ReturnValue already has its new length, and only the entries before the
			// failing one are filled in.
			errorFree = false;
			// A new ErrorMessage is built from the exception, so the client gets the data layer's
			// detail and message text rather than a SOAP fault.
			errMsg = new ErrorMessage();
			// ErrorDetail goes to Detail and ErrorMessage goes to Message. No other data from the
			// exception, such as its stack trace, is sent to the client.
			errMsg.Detail = exp.ErrorDetail;
			errMsg.Message = exp.ErrorMessage;
		}
		// True only when no MxException was caught. False always comes with errMsg set.
		return errorFree;
	}
}
