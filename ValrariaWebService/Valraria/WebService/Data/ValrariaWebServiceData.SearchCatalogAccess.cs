/*
 * Applies a new search string to a saved search that a client sends as a SearchCatalog and hands
 * back the server's view of that search. The work runs in three steps inside one try block. First,
 * the caller's field values are imported onto a freshly built server-side SearchCatalog. Next, a
 * SearchCatalogAccess created for the caller's login string runs SetSearchString on that object.
 * Finally, every member is exported back into the by-reference parameter. Only Value and Tag
 * travel inward, and only for fields the server-side object reports as modifiable, while the
 * outcome comes back as a bool plus an ErrorMessage filled from an MxException.
 */
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using Valraria.Data;

namespace Valraria.WebService.Data
{
	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
		/// <summary>
		/// Updates the search text of a saved search. The caller's editable settings are copied
		/// onto a fresh SearchCatalog, SetSearchString is run on that copy, and every field's
		/// resulting state is written back into pSearchCatalog. Returns false with errMsg filled
		/// only when an MxException is thrown. Any other exception leaves this method uncaught.
		/// </summary>
		[WebMethod]
		public bool SearchCatalogAccessSetSearchString(string sLoginString, 
			ref SearchCatalog pSearchCatalog,
			string sSearchString,
			out ErrorMessage errMsg)
		{
			// Stays true unless the MxException handler runs.
			bool bResult = true;
			// On success errMsg is null; it is only set in the handler.
			errMsg = null;
			// Getting the master, creating the access object, the import, the search-string call
			// and the export all share this one try, so a single handler covers them all. A
			// failure at any step skips everything after it in the block. A null pSearchCatalog,
			// or a null field object on it, raises an exception that this handler does not catch.
			try
			{
				// The master is fetched on every call and used here only to create the access
				// object; nothing else in this method reads it. If this call throws an
				// MxException, control reaches the handler with pSearchCatalog still exactly as
				// the caller sent it.
				AddressBookMaster pABMaster = GetAddressBookMaster();		
				// The access object is tied to the caller's login string. If its creation throws
				// an MxException, that is reported through errMsg like any other failure.
				Valraria.Data.SearchCatalogAccess pSearchCatalogAccess = pABMaster.CreateSearchCatalogAccess(sLoginString);			
				// Labels are not filled here, so the FieldLabel values exported below carry
				// whatever the agent holds without this population.
				pSearchCatalogAccess.PopulateFieldLabels = false ; // ws client will take care of populating these	
				// This is a new object, not loaded from the caller's data. Everything it holds
				// besides the imported values comes from its own construction and from
				// SetSearchString.
				Valraria.Data.SearchCatalog pSearchCatalogAgent = new Valraria.Data.SearchCatalog();
				#region importing all values from what is passed
				// The key is reset only for a non-empty caller key. With a null or empty key, the
				// agent keeps the key it was created with.
				if((pSearchCatalog.Key!=null) && (pSearchCatalog.Key.Length>0)) pSearchCatalogAgent.ResetKey(pSearchCatalog.Key);
				// Modifiable is read from the fresh agent, not from the caller's copy. A client
				// cannot make a field writable by sending Modifiable = true, because the agent's
				// own setting decides.
				if(pSearchCatalogAgent.Owner.Modifiable)
				{
					// A null Value keeps the agent's value. Tag is copied even when null, so a
					// caller that sends no Tag clears it on the agent.
					if(pSearchCatalog.Owner.Value!=null) pSearchCatalogAgent.Owner.Value=pSearchCatalog.Owner.Value;
					// Worked case: Owner arrives with Value "abc" and Tag "t1" and the agent's
					// Owner is modifiable, so both land on the agent. Had the agent's Owner not
					// been modifiable, neither would, and the export would return the agent's own
					// Value and Tag in their place.
					pSearchCatalogAgent.Owner.Tag=pSearchCatalog.Owner.Tag;
				}
				// The caller's ReadAccess object is read only inside this block. When the agent's
				// field is not modifiable, a missing caller-side ReadAccess is not touched here,
				// but the export later assigns into it unconditionally.
				if(pSearchCatalogAgent.ReadAccess.Modifiable)
				{
					// Only null is treated as absent. Any other value the caller sends replaces
					// the agent's, and this method makes no length or format check on it first.
					if(pSearchCatalog.ReadAccess.Value!=null) pSearchCatalogAgent.ReadAccess.Value=pSearchCatalog.ReadAccess.Value;
					// The caller's Tag overwrites the agent's whenever the field is modifiable,
					// whether or not a Value was accepted on the line above. Value and Tag can
					// therefore come from different sources: with a null sent Value, the agent
					// keeps its own Value but takes the caller's Tag.
					pSearchCatalogAgent.ReadAccess.Tag=pSearchCatalog.ReadAccess.Tag;
				}
				// Name is the third field whose Value is null-checked on import. Together with
				// Owner, ReadAccess and AssociatedColumnSetup, these four are the only fields
				// where a missing caller value falls back to the agent's.
				if(pSearchCatalogAgent.Name.Modifiable)
				{
					// The caller's name reaches SetSearchString only through this assignment. It
					// is not compared against MinimumCharacters or MaximumCharacters anywhere in
					// this method before it is placed on the agent.
					if(pSearchCatalog.Name.Value!=null) pSearchCatalogAgent.Name.Value=pSearchCatalog.Name.Value;
					pSearchCatalogAgent.Name.Tag=pSearchCatalog.Name.Tag;
				}
				// MaximumNumberOfRecords is exported later with MaximumValue and MinimumValue, but
				// those limits are not consulted on import. When the field is modifiable, the
				// caller's count is placed on the agent exactly as sent.
				if(pSearchCatalogAgent.MaximumNumberOfRecords.Modifiable)
				{
					// Unlike the text fields above, this Value has no null check. When the field
					// is modifiable, the caller's value always replaces the agent's.
					pSearchCatalogAgent.MaximumNumberOfRecords.Value=pSearchCatalog.MaximumNumberOfRecords.Value;
					pSearchCatalogAgent.MaximumNumberOfRecords.Tag=pSearchCatalog.MaximumNumberOfRecords.Tag;
				}
				// From here through PropertyCSCasePromptValues, every block has the same shape: a
				// gate on the agent's Modifiable flag, then an unconditional copy of Value and
				// Tag. Whatever the caller's object holds, including a value it never set,
				// replaces what the agent was constructed with.
				if(pSearchCatalogAgent.ModifyCurrentListOption.Modifiable)
				{
					// ModifyCurrentListOption is paired with MaximumNumberOfRecords in the export,
					// where both carry numeric limits. Like that field, it has no null fallback on
					// import.
					pSearchCatalogAgent.ModifyCurrentListOption.Value=pSearchCatalog.ModifyCurrentListOption.Value;
					pSearchCatalogAgent.ModifyCurrentListOption.Tag=pSearchCatalog.ModifyCurrentListOption.Tag;
				}
				// The property options come in groups named AbEntry, Opportunity, Campaign and
				// CSCase, and each group opens with an Or entry and a PromptValues entry. Each
				// block reads only its own field on both objects, and nothing in this method
				// checks whether the combination of values the caller chose is consistent.
				if(pSearchCatalogAgent.PropertyAbEntryOr.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryOr.Value=pSearchCatalog.PropertyAbEntryOr.Value;
					pSearchCatalogAgent.PropertyAbEntryOr.Tag=pSearchCatalog.PropertyAbEntryOr.Tag;
				}
				// PromptValues is imported like the Or entry, gated on its own flag. A caller can
				// therefore change one of the two while the agent refuses the other.
				if(pSearchCatalogAgent.PropertyAbEntryPromptValues.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryPromptValues.Value=pSearchCatalog.PropertyAbEntryPromptValues.Value;
					pSearchCatalogAgent.PropertyAbEntryPromptValues.Tag=pSearchCatalog.PropertyAbEntryPromptValues.Tag;
				}
				// Contact, Individual and Company are each gated on their own Modifiable flag. The
				// agent may accept some of them and refuse others in one request, in which case
				// the reply returns a mix of caller values and agent values across the three.
				if(pSearchCatalogAgent.PropertyAbEntryContact.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryContact.Value=pSearchCatalog.PropertyAbEntryContact.Value;
					pSearchCatalogAgent.PropertyAbEntryContact.Tag=pSearchCatalog.PropertyAbEntryContact.Tag;
				}
				// Individual follows the same rule. If only this entry is modifiable on the agent,
				// only this entry's Value and Tag from the caller have any effect.
				if(pSearchCatalogAgent.PropertyAbEntryIndividual.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryIndividual.Value=pSearchCatalog.PropertyAbEntryIndividual.Value;
					pSearchCatalogAgent.PropertyAbEntryIndividual.Tag=pSearchCatalog.PropertyAbEntryIndividual.Tag;
				}
				// Company closes the first three specific AbEntry entries. Its import is
				// independent of Contact and Individual, so setting all three is passed through
				// unchanged.
				if(pSearchCatalogAgent.PropertyAbEntryCompany.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryCompany.Value=pSearchCatalog.PropertyAbEntryCompany.Value;
					pSearchCatalogAgent.PropertyAbEntryCompany.Tag=pSearchCatalog.PropertyAbEntryCompany.Tag;
				}
				// NotLeadsOnly, LeadsOnly and MyLeadsOnly are imported independently. If the
				// caller sets more than one of them, each modifiable one is copied, and this
				// method does nothing to choose between them.
				if(pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Value=pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;
					pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Tag=pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;
				}
				// LeadsOnly uses the same gate-and-copy pattern. Its value on the agent before
				// SetSearchString is the caller's only when the agent reports it as modifiable.
				if(pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Value=pSearchCatalog.PropertyAbEntryLeadsOnly.Value;
					pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Tag=pSearchCatalog.PropertyAbEntryLeadsOnly.Tag;
				}
				// MyLeadsOnly is the last AbEntry entry imported. Its export later returns the
				// same eleven members as the other property fields.
				if(pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Modifiable)
				{
					pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Value=pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;
					pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Tag=pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;
				}
				// The Opportunity group starts here with its Or entry and runs through Suspended.
				// Every block in it has the same gate-and-copy form as the AbEntry blocks.
				if(pSearchCatalogAgent.PropertyOpportunityOr.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityOr.Value=pSearchCatalog.PropertyOpportunityOr.Value;
					pSearchCatalogAgent.PropertyOpportunityOr.Tag=pSearchCatalog.PropertyOpportunityOr.Tag;
				}
				// The Opportunity PromptValues entry is imported apart from the Or entry above it.
				// Neither block reads the other's state.
				if(pSearchCatalogAgent.PropertyOpportunityPromptValues.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityPromptValues.Value=pSearchCatalog.PropertyOpportunityPromptValues.Value;
					pSearchCatalogAgent.PropertyOpportunityPromptValues.Tag=pSearchCatalog.PropertyOpportunityPromptValues.Tag;
				}
				// The status entries New, InProgress, Won, Lost, Abandoned and Suspended are each
				// copied on their own. If the caller sends several of them together, all the
				// modifiable ones reach the agent unchanged.
				if(pSearchCatalogAgent.PropertyOpportunityNew.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityNew.Value=pSearchCatalog.PropertyOpportunityNew.Value;
					pSearchCatalogAgent.PropertyOpportunityNew.Tag=pSearchCatalog.PropertyOpportunityNew.Tag;
				}
				if(pSearchCatalogAgent.PropertyOpportunityInProgress.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityInProgress.Value=pSearchCatalog.PropertyOpportunityInProgress.Value;
					pSearchCatalogAgent.PropertyOpportunityInProgress.Tag=pSearchCatalog.PropertyOpportunityInProgress.Tag;
				}
				if(pSearchCatalogAgent.PropertyOpportunityWon.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityWon.Value=pSearchCatalog.PropertyOpportunityWon.Value;
					pSearchCatalogAgent.PropertyOpportunityWon.Tag=pSearchCatalog.PropertyOpportunityWon.Tag;
				}
				if(pSearchCatalogAgent.PropertyOpportunityLost.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityLost.Value=pSearchCatalog.PropertyOpportunityLost.Value;
					pSearchCatalogAgent.PropertyOpportunityLost.Tag=pSearchCatalog.PropertyOpportunityLost.Tag;
				}
				// Abandoned and Suspended close the Opportunity group. The Campaign group that
				// follows reuses both names on separate Campaign fields.
				if(pSearchCatalogAgent.PropertyOpportunityAbandoned.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunityAbandoned.Value=pSearchCatalog.PropertyOpportunityAbandoned.Value;
					pSearchCatalogAgent.PropertyOpportunityAbandoned.Tag=pSearchCatalog.PropertyOpportunityAbandoned.Tag;
				}
				if(pSearchCatalogAgent.PropertyOpportunitySuspended.Modifiable)
				{
					pSearchCatalogAgent.PropertyOpportunitySuspended.Value=pSearchCatalog.PropertyOpportunitySuspended.Value;
					pSearchCatalogAgent.PropertyOpportunitySuspended.Tag=pSearchCatalog.PropertyOpportunitySuspended.Tag;
				}
				// The Campaign group has New, InProgress, Completed, Abandoned and Suspended as
				// its status entries, with Completed where the Opportunity group has Won and Lost.
				// Otherwise its blocks match the Opportunity ones.
				if(pSearchCatalogAgent.PropertyCampaignOr.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignOr.Value=pSearchCatalog.PropertyCampaignOr.Value;
					pSearchCatalogAgent.PropertyCampaignOr.Tag=pSearchCatalog.PropertyCampaignOr.Tag;
				}
				if(pSearchCatalogAgent.PropertyCampaignPromptValues.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignPromptValues.Value=pSearchCatalog.PropertyCampaignPromptValues.Value;
					pSearchCatalogAgent.PropertyCampaignPromptValues.Tag=pSearchCatalog.PropertyCampaignPromptValues.Tag;
				}
				if(pSearchCatalogAgent.PropertyCampaignNew.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignNew.Value=pSearchCatalog.PropertyCampaignNew.Value;
					pSearchCatalogAgent.PropertyCampaignNew.Tag=pSearchCatalog.PropertyCampaignNew.Tag;
				}
				if(pSearchCatalogAgent.PropertyCampaignInProgress.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignInProgress.Value=pSearchCatalog.PropertyCampaignInProgress.Value;
					pSearchCatalogAgent.PropertyCampaignInProgress.Tag=pSearchCatalog.PropertyCampaignInProgress.Tag;
				}
				// Completed exists only in the Campaign group. It is imported under the same
				// Modifiable gate as its neighbours.
				if(pSearchCatalogAgent.PropertyCampaignCompleted.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignCompleted.Value=pSearchCatalog.PropertyCampaignCompleted.Value;
					pSearchCatalogAgent.PropertyCampaignCompleted.Tag=pSearchCatalog.PropertyCampaignCompleted.Tag;
				}
				if(pSearchCatalogAgent.PropertyCampaignAbandoned.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignAbandoned.Value=pSearchCatalog.PropertyCampaignAbandoned.Value;
					pSearchCatalogAgent.PropertyCampaignAbandoned.Tag=pSearchCatalog.PropertyCampaignAbandoned.Tag;
				}
				if(pSearchCatalogAgent.PropertyCampaignSuspended.Modifiable)
				{
					pSearchCatalogAgent.PropertyCampaignSuspended.Value=pSearchCatalog.PropertyCampaignSuspended.Value;
					pSearchCatalogAgent.PropertyCampaignSuspended.Tag=pSearchCatalog.PropertyCampaignSuspended.Tag;
				}
				// CSCase has only an Or entry and a PromptValues entry in this method, and no
				// status entries are imported or exported for it.
				if(pSearchCatalogAgent.PropertyCSCaseOr.Modifiable)
				{
					pSearchCatalogAgent.PropertyCSCaseOr.Value=pSearchCatalog.PropertyCSCaseOr.Value;
					pSearchCatalogAgent.PropertyCSCaseOr.Tag=pSearchCatalog.PropertyCSCaseOr.Tag;
				}
				if(pSearchCatalogAgent.PropertyCSCasePromptValues.Modifiable)
				{
					pSearchCatalogAgent.PropertyCSCasePromptValues.Value=pSearchCatalog.PropertyCSCasePromptValues.Value;
					pSearchCatalogAgent.PropertyCSCasePromptValues.Tag=pSearchCatalog.PropertyCSCasePromptValues.Tag;
				}
				// AssociatedColumnSetup returns to the null-checked form used for Owner,
				// ReadAccess and Name. Its companion member AssociatedColumnSetupName is never
				// imported; only the export writes it, from the agent.
				if(pSearchCatalogAgent.AssociatedColumnSetup.Modifiable)
				{
					// Worked case: with the agent's field modifiable and a caller Value of null,
					// the agent keeps its own setup value, and the export returns that value to
					// the caller.
					if(pSearchCatalog.AssociatedColumnSetup.Value!=null) pSearchCatalogAgent.AssociatedColumnSetup.Value=pSearchCatalog.AssociatedColumnSetup.Value;
					pSearchCatalogAgent.AssociatedColumnSetup.Tag=pSearchCatalog.AssociatedColumnSetup.Tag;
				}
				// This is not gated by Modifiable. A non-null address book from the caller always
				// replaces the agent's, and null keeps the agent's.
				if(pSearchCatalog.OwnerAddressBook!=null) pSearchCatalogAgent.OwnerAddressBook=pSearchCatalog.OwnerAddressBook;
				#endregion


				// This must run after the import so it sees the caller's settings, and before the
				// export so the returned state includes its effects.
				pSearchCatalogAccess.SetSearchString(pSearchCatalogAgent,sSearchString);
	
				#region exporting all values back
				// The export overwrites every member, including Modifiable, the limits and Value.
				// For a field that was not modifiable, the caller's sent Value is replaced by the
				// agent's, so the client always ends with the server's view.
				pSearchCatalog.Owner.Modifiable=pSearchCatalogAgent.Owner.Modifiable;
				// The export also writes members the import never read: key rules, character
				// limits, option-list details, the mandatory flag, the identifiers and the names.
				// These come entirely from the agent, so a caller sending an
				// Owner.MaximumCharacters of 5 gets back the agent's figure instead. The
				// assignments go into the caller's existing field objects without replacing them,
				// so any member not listed keeps what the caller sent.
				pSearchCatalog.Owner.MustBeUserOrGroupKey=pSearchCatalogAgent.Owner.MustBeUserOrGroupKey;
				pSearchCatalog.Owner.MustBeUserKey=pSearchCatalogAgent.Owner.MustBeUserKey;
				pSearchCatalog.Owner.MaximumCharacters=pSearchCatalogAgent.Owner.MaximumCharacters;
				pSearchCatalog.Owner.MinimumCharacters=pSearchCatalogAgent.Owner.MinimumCharacters;
				// Owner.Value now reflects the agent after SetSearchString. That is the caller's
				// value if it was accepted on import and left unchanged since, and otherwise the
				// agent's own.
				pSearchCatalog.Owner.Value=pSearchCatalogAgent.Owner.Value;
				// Each field object has its own Key, separate from the catalog-level Key exported
				// at the end. The import never sets it, so the caller always receives the agent's.
				pSearchCatalog.Owner.Key=pSearchCatalogAgent.Owner.Key;
				pSearchCatalog.Owner.OptionListDefined=pSearchCatalogAgent.Owner.OptionListDefined;
				pSearchCatalog.Owner.OptionListExclusive=pSearchCatalogAgent.Owner.OptionListExclusive;
				// Mandatory is reported but never checked here. A mandatory field sent with a null
				// Value simply keeps the agent's value; no error is raised.
				pSearchCatalog.Owner.Mandatory=pSearchCatalogAgent.Owner.Mandatory;
				// The option-list members are exported from the agent, but the import does not
				// match the caller's Value against any option list.
				pSearchCatalog.Owner.OptionListId=pSearchCatalogAgent.Owner.OptionListId;
				pSearchCatalog.Owner.ResourceId=pSearchCatalogAgent.Owner.ResourceId;
				pSearchCatalog.Owner.FieldLabel=pSearchCatalogAgent.Owner.FieldLabel;
				pSearchCatalog.Owner.FieldName=pSearchCatalogAgent.Owner.FieldName;
				pSearchCatalog.Owner.Tag=pSearchCatalogAgent.Owner.Tag;
				// ReadAccess exports the same fifteen members as Owner, in the same order.
				pSearchCatalog.ReadAccess.Modifiable=pSearchCatalogAgent.ReadAccess.Modifiable;
				pSearchCatalog.ReadAccess.MustBeUserOrGroupKey=pSearchCatalogAgent.ReadAccess.MustBeUserOrGroupKey;
				pSearchCatalog.ReadAccess.MustBeUserKey=pSearchCatalogAgent.ReadAccess.MustBeUserKey;
				pSearchCatalog.ReadAccess.MaximumCharacters=pSearchCatalogAgent.ReadAccess.MaximumCharacters;
				pSearchCatalog.ReadAccess.MinimumCharacters=pSearchCatalogAgent.ReadAccess.MinimumCharacters;
				// If the caller sent null for ReadAccess.Value, the import left the agent's value
				// in place, and this line hands it back. A client that omits the value receives
				// the current one in the reply.
				pSearchCatalog.ReadAccess.Value=pSearchCatalogAgent.ReadAccess.Value;
				pSearchCatalog.ReadAccess.Key=pSearchCatalogAgent.ReadAccess.Key;
				pSearchCatalog.ReadAccess.OptionListDefined=pSearchCatalogAgent.ReadAccess.OptionListDefined;
				pSearchCatalog.ReadAccess.OptionListExclusive=pSearchCatalogAgent.ReadAccess.OptionListExclusive;
				pSearchCatalog.ReadAccess.Mandatory=pSearchCatalogAgent.ReadAccess.Mandatory;
				pSearchCatalog.ReadAccess.OptionListId=pSearchCatalogAgent.ReadAccess.OptionListId;
				pSearchCatalog.ReadAccess.ResourceId=pSearchCatalogAgent.ReadAccess.ResourceId;
				pSearchCatalog.ReadAccess.FieldLabel=pSearchCatalogAgent.ReadAccess.FieldLabel;
				pSearchCatalog.ReadAccess.FieldName=pSearchCatalogAgent.ReadAccess.FieldName;
				pSearchCatalog.ReadAccess.Tag=pSearchCatalogAgent.ReadAccess.Tag;
				// Name carries the same fifteen members. Its Value reaches the client after
				// SetSearchString has run, so any change that call makes to the name is visible
				// here.
				pSearchCatalog.Name.Modifiable=pSearchCatalogAgent.Name.Modifiable;
				pSearchCatalog.Name.MustBeUserOrGroupKey=pSearchCatalogAgent.Name.MustBeUserOrGroupKey;
				pSearchCatalog.Name.MustBeUserKey=pSearchCatalogAgent.Name.MustBeUserKey;
				pSearchCatalog.Name.MaximumCharacters=pSearchCatalogAgent.Name.MaximumCharacters;
				pSearchCatalog.Name.MinimumCharacters=pSearchCatalogAgent.Name.MinimumCharacters;
				pSearchCatalog.Name.Value=pSearchCatalogAgent.Name.Value;
				pSearchCatalog.Name.Key=pSearchCatalogAgent.Name.Key;
				pSearchCatalog.Name.OptionListDefined=pSearchCatalogAgent.Name.OptionListDefined;
				pSearchCatalog.Name.OptionListExclusive=pSearchCatalogAgent.Name.OptionListExclusive;
				pSearchCatalog.Name.Mandatory=pSearchCatalogAgent.Name.Mandatory;
				pSearchCatalog.Name.OptionListId=pSearchCatalogAgent.Name.OptionListId;
				pSearchCatalog.Name.ResourceId=pSearchCatalogAgent.Name.ResourceId;
				pSearchCatalog.Name.FieldLabel=pSearchCatalogAgent.Name.FieldLabel;
				pSearchCatalog.Name.FieldName=pSearchCatalogAgent.Name.FieldName;
				pSearchCatalog.Name.Tag=pSearchCatalogAgent.Name.Tag;
				// MaximumNumberOfRecords exports thirteen members. Its two numeric limits take the
				// place of the four text rules, which makes the list two shorter than Owner's
				// fifteen.
				pSearchCatalog.MaximumNumberOfRecords.Modifiable=pSearchCatalogAgent.MaximumNumberOfRecords.Modifiable;
				// Numeric fields export MaximumValue and MinimumValue in place of character limits
				// and user-key rules.
				pSearchCatalog.MaximumNumberOfRecords.Value=pSearchCatalogAgent.MaximumNumberOfRecords.Value;
				// Both limits come from the agent only. This method never compares the count the
				// caller sent against MinimumValue or MaximumValue.
				pSearchCatalog.MaximumNumberOfRecords.MaximumValue=pSearchCatalogAgent.MaximumNumberOfRecords.MaximumValue;
				pSearchCatalog.MaximumNumberOfRecords.MinimumValue=pSearchCatalogAgent.MaximumNumberOfRecords.MinimumValue;
				pSearchCatalog.MaximumNumberOfRecords.Key=pSearchCatalogAgent.MaximumNumberOfRecords.Key;
				pSearchCatalog.MaximumNumberOfRecords.OptionListDefined=pSearchCatalogAgent.MaximumNumberOfRecords.OptionListDefined;
				pSearchCatalog.MaximumNumberOfRecords.OptionListExclusive=pSearchCatalogAgent.MaximumNumberOfRecords.OptionListExclusive;
				pSearchCatalog.MaximumNumberOfRecords.Mandatory=pSearchCatalogAgent.MaximumNumberOfRecords.Mandatory;
				pSearchCatalog.MaximumNumberOfRecords.OptionListId=pSearchCatalogAgent.MaximumNumberOfRecords.OptionListId;
				pSearchCatalog.MaximumNumberOfRecords.ResourceId=pSearchCatalogAgent.MaximumNumberOfRecords.ResourceId;
				pSearchCatalog.MaximumNumberOfRecords.FieldLabel=pSearchCatalogAgent.MaximumNumberOfRecords.FieldLabel;
				pSearchCatalog.MaximumNumberOfRecords.FieldName=pSearchCatalogAgent.MaximumNumberOfRecords.FieldName;
				pSearchCatalog.MaximumNumberOfRecords.Tag=pSearchCatalogAgent.MaximumNumberOfRecords.Tag;
				// ModifyCurrentListOption is exported with the same thirteen members as
				// MaximumNumberOfRecords, including MaximumValue and MinimumValue.
				pSearchCatalog.ModifyCurrentListOption.Modifiable=pSearchCatalogAgent.ModifyCurrentListOption.Modifiable;
				pSearchCatalog.ModifyCurrentListOption.Value=pSearchCatalogAgent.ModifyCurrentListOption.Value;
				pSearchCatalog.ModifyCurrentListOption.MaximumValue=pSearchCatalogAgent.ModifyCurrentListOption.MaximumValue;
				pSearchCatalog.ModifyCurrentListOption.MinimumValue=pSearchCatalogAgent.ModifyCurrentListOption.MinimumValue;
				pSearchCatalog.ModifyCurrentListOption.Key=pSearchCatalogAgent.ModifyCurrentListOption.Key;
				pSearchCatalog.ModifyCurrentListOption.OptionListDefined=pSearchCatalogAgent.ModifyCurrentListOption.OptionListDefined;
				pSearchCatalog.ModifyCurrentListOption.OptionListExclusive=pSearchCatalogAgent.ModifyCurrentListOption.OptionListExclusive;
				pSearchCatalog.ModifyCurrentListOption.Mandatory=pSearchCatalogAgent.ModifyCurrentListOption.Mandatory;
				pSearchCatalog.ModifyCurrentListOption.OptionListId=pSearchCatalogAgent.ModifyCurrentListOption.OptionListId;
				pSearchCatalog.ModifyCurrentListOption.ResourceId=pSearchCatalogAgent.ModifyCurrentListOption.ResourceId;
				pSearchCatalog.ModifyCurrentListOption.FieldLabel=pSearchCatalogAgent.ModifyCurrentListOption.FieldLabel;
				pSearchCatalog.ModifyCurrentListOption.FieldName=pSearchCatalogAgent.ModifyCurrentListOption.FieldName;
				pSearchCatalog.ModifyCurrentListOption.Tag=pSearchCatalogAgent.ModifyCurrentListOption.Tag;
				// These property fields export no character limits, value limits or user-key
				// rules. Only the option-list, mandatory, label and tag members are carried.
				pSearchCatalog.PropertyAbEntryOr.Modifiable=pSearchCatalogAgent.PropertyAbEntryOr.Modifiable;
				// Value here is what the agent holds after SetSearchString. If the agent's field
				// was modifiable, it started as the caller's value with no null fallback, because
				// the property fields copy Value unconditionally on import.
				pSearchCatalog.PropertyAbEntryOr.Value=pSearchCatalogAgent.PropertyAbEntryOr.Value;
				// The property fields also return a per-field Key that the import never set, so it
				// always originates with the agent.
				pSearchCatalog.PropertyAbEntryOr.Key=pSearchCatalogAgent.PropertyAbEntryOr.Key;
				pSearchCatalog.PropertyAbEntryOr.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryOr.OptionListDefined;
				pSearchCatalog.PropertyAbEntryOr.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryOr.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryOr.Mandatory=pSearchCatalogAgent.PropertyAbEntryOr.Mandatory;
				pSearchCatalog.PropertyAbEntryOr.OptionListId=pSearchCatalogAgent.PropertyAbEntryOr.OptionListId;
				pSearchCatalog.PropertyAbEntryOr.ResourceId=pSearchCatalogAgent.PropertyAbEntryOr.ResourceId;
				pSearchCatalog.PropertyAbEntryOr.FieldLabel=pSearchCatalogAgent.PropertyAbEntryOr.FieldLabel;
				pSearchCatalog.PropertyAbEntryOr.FieldName=pSearchCatalogAgent.PropertyAbEntryOr.FieldName;
				pSearchCatalog.PropertyAbEntryOr.Tag=pSearchCatalogAgent.PropertyAbEntryOr.Tag;
				// Every property field from here to PropertyCSCasePromptValues exports the same
				// eleven members in the same order, each read from the agent and written into the
				// caller's existing object.
				pSearchCatalog.PropertyAbEntryPromptValues.Modifiable=pSearchCatalogAgent.PropertyAbEntryPromptValues.Modifiable;
				pSearchCatalog.PropertyAbEntryPromptValues.Value=pSearchCatalogAgent.PropertyAbEntryPromptValues.Value;
				pSearchCatalog.PropertyAbEntryPromptValues.Key=pSearchCatalogAgent.PropertyAbEntryPromptValues.Key;
				pSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryPromptValues.OptionListDefined;
				pSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryPromptValues.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryPromptValues.Mandatory=pSearchCatalogAgent.PropertyAbEntryPromptValues.Mandatory;
				pSearchCatalog.PropertyAbEntryPromptValues.OptionListId=pSearchCatalogAgent.PropertyAbEntryPromptValues.OptionListId;
				pSearchCatalog.PropertyAbEntryPromptValues.ResourceId=pSearchCatalogAgent.PropertyAbEntryPromptValues.ResourceId;
				pSearchCatalog.PropertyAbEntryPromptValues.FieldLabel=pSearchCatalogAgent.PropertyAbEntryPromptValues.FieldLabel;
				pSearchCatalog.PropertyAbEntryPromptValues.FieldName=pSearchCatalogAgent.PropertyAbEntryPromptValues.FieldName;
				pSearchCatalog.PropertyAbEntryPromptValues.Tag=pSearchCatalogAgent.PropertyAbEntryPromptValues.Tag;
				// Contact, Individual and Company are returned separately. The reply shows each
				// one's value as the agent holds it, including the entries whose caller values
				// were refused.
				pSearchCatalog.PropertyAbEntryContact.Modifiable=pSearchCatalogAgent.PropertyAbEntryContact.Modifiable;
				pSearchCatalog.PropertyAbEntryContact.Value=pSearchCatalogAgent.PropertyAbEntryContact.Value;
				pSearchCatalog.PropertyAbEntryContact.Key=pSearchCatalogAgent.PropertyAbEntryContact.Key;
				pSearchCatalog.PropertyAbEntryContact.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryContact.OptionListDefined;
				pSearchCatalog.PropertyAbEntryContact.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryContact.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryContact.Mandatory=pSearchCatalogAgent.PropertyAbEntryContact.Mandatory;
				pSearchCatalog.PropertyAbEntryContact.OptionListId=pSearchCatalogAgent.PropertyAbEntryContact.OptionListId;
				pSearchCatalog.PropertyAbEntryContact.ResourceId=pSearchCatalogAgent.PropertyAbEntryContact.ResourceId;
				pSearchCatalog.PropertyAbEntryContact.FieldLabel=pSearchCatalogAgent.PropertyAbEntryContact.FieldLabel;
				pSearchCatalog.PropertyAbEntryContact.FieldName=pSearchCatalogAgent.PropertyAbEntryContact.FieldName;
				pSearchCatalog.PropertyAbEntryContact.Tag=pSearchCatalogAgent.PropertyAbEntryContact.Tag;
				pSearchCatalog.PropertyAbEntryIndividual.Modifiable=pSearchCatalogAgent.PropertyAbEntryIndividual.Modifiable;
				pSearchCatalog.PropertyAbEntryIndividual.Value=pSearchCatalogAgent.PropertyAbEntryIndividual.Value;
				pSearchCatalog.PropertyAbEntryIndividual.Key=pSearchCatalogAgent.PropertyAbEntryIndividual.Key;
				pSearchCatalog.PropertyAbEntryIndividual.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryIndividual.OptionListDefined;
				pSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryIndividual.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryIndividual.Mandatory=pSearchCatalogAgent.PropertyAbEntryIndividual.Mandatory;
				pSearchCatalog.PropertyAbEntryIndividual.OptionListId=pSearchCatalogAgent.PropertyAbEntryIndividual.OptionListId;
				pSearchCatalog.PropertyAbEntryIndividual.ResourceId=pSearchCatalogAgent.PropertyAbEntryIndividual.ResourceId;
				pSearchCatalog.PropertyAbEntryIndividual.FieldLabel=pSearchCatalogAgent.PropertyAbEntryIndividual.FieldLabel;
				pSearchCatalog.PropertyAbEntryIndividual.FieldName=pSearchCatalogAgent.PropertyAbEntryIndividual.FieldName;
				pSearchCatalog.PropertyAbEntryIndividual.Tag=pSearchCatalogAgent.PropertyAbEntryIndividual.Tag;
				pSearchCatalog.PropertyAbEntryCompany.Modifiable=pSearchCatalogAgent.PropertyAbEntryCompany.Modifiable;
				pSearchCatalog.PropertyAbEntryCompany.Value=pSearchCatalogAgent.PropertyAbEntryCompany.Value;
				pSearchCatalog.PropertyAbEntryCompany.Key=pSearchCatalogAgent.PropertyAbEntryCompany.Key;
				pSearchCatalog.PropertyAbEntryCompany.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryCompany.OptionListDefined;
				pSearchCatalog.PropertyAbEntryCompany.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryCompany.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryCompany.Mandatory=pSearchCatalogAgent.PropertyAbEntryCompany.Mandatory;
				pSearchCatalog.PropertyAbEntryCompany.OptionListId=pSearchCatalogAgent.PropertyAbEntryCompany.OptionListId;
				pSearchCatalog.PropertyAbEntryCompany.ResourceId=pSearchCatalogAgent.PropertyAbEntryCompany.ResourceId;
				pSearchCatalog.PropertyAbEntryCompany.FieldLabel=pSearchCatalogAgent.PropertyAbEntryCompany.FieldLabel;
				pSearchCatalog.PropertyAbEntryCompany.FieldName=pSearchCatalogAgent.PropertyAbEntryCompany.FieldName;
				pSearchCatalog.PropertyAbEntryCompany.Tag=pSearchCatalogAgent.PropertyAbEntryCompany.Tag;
				// The three leads entries come back independently, so a client can see whether the
				// agent kept any of them in a state other than the one sent.
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Modifiable;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.Value=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Value;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.Key=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Key;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.OptionListDefined;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Mandatory;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.OptionListId;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.ResourceId;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.FieldLabel;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.FieldName;
				pSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag=pSearchCatalogAgent.PropertyAbEntryNotLeadsOnly.Tag;
				pSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Modifiable;
				pSearchCatalog.PropertyAbEntryLeadsOnly.Value=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Value;
				pSearchCatalog.PropertyAbEntryLeadsOnly.Key=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Key;
				pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.OptionListDefined;
				pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Mandatory;
				pSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.OptionListId;
				pSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.ResourceId;
				pSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.FieldLabel;
				pSearchCatalog.PropertyAbEntryLeadsOnly.FieldName=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.FieldName;
				pSearchCatalog.PropertyAbEntryLeadsOnly.Tag=pSearchCatalogAgent.PropertyAbEntryLeadsOnly.Tag;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Modifiable;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.Value=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Value;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.Key=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Key;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.OptionListDefined;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.OptionListExclusive;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Mandatory;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.OptionListId;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.ResourceId;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.FieldLabel;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.FieldName;
				pSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag=pSearchCatalogAgent.PropertyAbEntryMyLeadsOnly.Tag;
				// The Opportunity entries are exported with the same eleven members as the AbEntry
				// ones. A field that was not modifiable on import returns the agent's value over
				// the one the caller sent.
				pSearchCatalog.PropertyOpportunityOr.Modifiable=pSearchCatalogAgent.PropertyOpportunityOr.Modifiable;
				pSearchCatalog.PropertyOpportunityOr.Value=pSearchCatalogAgent.PropertyOpportunityOr.Value;
				pSearchCatalog.PropertyOpportunityOr.Key=pSearchCatalogAgent.PropertyOpportunityOr.Key;
				pSearchCatalog.PropertyOpportunityOr.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityOr.OptionListDefined;
				pSearchCatalog.PropertyOpportunityOr.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityOr.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityOr.Mandatory=pSearchCatalogAgent.PropertyOpportunityOr.Mandatory;
				pSearchCatalog.PropertyOpportunityOr.OptionListId=pSearchCatalogAgent.PropertyOpportunityOr.OptionListId;
				pSearchCatalog.PropertyOpportunityOr.ResourceId=pSearchCatalogAgent.PropertyOpportunityOr.ResourceId;
				pSearchCatalog.PropertyOpportunityOr.FieldLabel=pSearchCatalogAgent.PropertyOpportunityOr.FieldLabel;
				pSearchCatalog.PropertyOpportunityOr.FieldName=pSearchCatalogAgent.PropertyOpportunityOr.FieldName;
				pSearchCatalog.PropertyOpportunityOr.Tag=pSearchCatalogAgent.PropertyOpportunityOr.Tag;
				pSearchCatalog.PropertyOpportunityPromptValues.Modifiable=pSearchCatalogAgent.PropertyOpportunityPromptValues.Modifiable;
				pSearchCatalog.PropertyOpportunityPromptValues.Value=pSearchCatalogAgent.PropertyOpportunityPromptValues.Value;
				pSearchCatalog.PropertyOpportunityPromptValues.Key=pSearchCatalogAgent.PropertyOpportunityPromptValues.Key;
				pSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityPromptValues.OptionListDefined;
				pSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityPromptValues.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityPromptValues.Mandatory=pSearchCatalogAgent.PropertyOpportunityPromptValues.Mandatory;
				pSearchCatalog.PropertyOpportunityPromptValues.OptionListId=pSearchCatalogAgent.PropertyOpportunityPromptValues.OptionListId;
				pSearchCatalog.PropertyOpportunityPromptValues.ResourceId=pSearchCatalogAgent.PropertyOpportunityPromptValues.ResourceId;
				pSearchCatalog.PropertyOpportunityPromptValues.FieldLabel=pSearchCatalogAgent.PropertyOpportunityPromptValues.FieldLabel;
				pSearchCatalog.PropertyOpportunityPromptValues.FieldName=pSearchCatalogAgent.PropertyOpportunityPromptValues.FieldName;
				pSearchCatalog.PropertyOpportunityPromptValues.Tag=pSearchCatalogAgent.PropertyOpportunityPromptValues.Tag;
				// The Opportunity status entries are returned one by one. Any change
				// SetSearchString made to them shows up here, because the export reads the agent
				// only after that call.
				pSearchCatalog.PropertyOpportunityNew.Modifiable=pSearchCatalogAgent.PropertyOpportunityNew.Modifiable;
				pSearchCatalog.PropertyOpportunityNew.Value=pSearchCatalogAgent.PropertyOpportunityNew.Value;
				pSearchCatalog.PropertyOpportunityNew.Key=pSearchCatalogAgent.PropertyOpportunityNew.Key;
				pSearchCatalog.PropertyOpportunityNew.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityNew.OptionListDefined;
				pSearchCatalog.PropertyOpportunityNew.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityNew.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityNew.Mandatory=pSearchCatalogAgent.PropertyOpportunityNew.Mandatory;
				pSearchCatalog.PropertyOpportunityNew.OptionListId=pSearchCatalogAgent.PropertyOpportunityNew.OptionListId;
				pSearchCatalog.PropertyOpportunityNew.ResourceId=pSearchCatalogAgent.PropertyOpportunityNew.ResourceId;
				pSearchCatalog.PropertyOpportunityNew.FieldLabel=pSearchCatalogAgent.PropertyOpportunityNew.FieldLabel;
				pSearchCatalog.PropertyOpportunityNew.FieldName=pSearchCatalogAgent.PropertyOpportunityNew.FieldName;
				pSearchCatalog.PropertyOpportunityNew.Tag=pSearchCatalogAgent.PropertyOpportunityNew.Tag;
				pSearchCatalog.PropertyOpportunityInProgress.Modifiable=pSearchCatalogAgent.PropertyOpportunityInProgress.Modifiable;
				pSearchCatalog.PropertyOpportunityInProgress.Value=pSearchCatalogAgent.PropertyOpportunityInProgress.Value;
				pSearchCatalog.PropertyOpportunityInProgress.Key=pSearchCatalogAgent.PropertyOpportunityInProgress.Key;
				pSearchCatalog.PropertyOpportunityInProgress.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityInProgress.OptionListDefined;
				pSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityInProgress.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityInProgress.Mandatory=pSearchCatalogAgent.PropertyOpportunityInProgress.Mandatory;
				pSearchCatalog.PropertyOpportunityInProgress.OptionListId=pSearchCatalogAgent.PropertyOpportunityInProgress.OptionListId;
				pSearchCatalog.PropertyOpportunityInProgress.ResourceId=pSearchCatalogAgent.PropertyOpportunityInProgress.ResourceId;
				pSearchCatalog.PropertyOpportunityInProgress.FieldLabel=pSearchCatalogAgent.PropertyOpportunityInProgress.FieldLabel;
				pSearchCatalog.PropertyOpportunityInProgress.FieldName=pSearchCatalogAgent.PropertyOpportunityInProgress.FieldName;
				pSearchCatalog.PropertyOpportunityInProgress.Tag=pSearchCatalogAgent.PropertyOpportunityInProgress.Tag;
				pSearchCatalog.PropertyOpportunityWon.Modifiable=pSearchCatalogAgent.PropertyOpportunityWon.Modifiable;
				pSearchCatalog.PropertyOpportunityWon.Value=pSearchCatalogAgent.PropertyOpportunityWon.Value;
				pSearchCatalog.PropertyOpportunityWon.Key=pSearchCatalogAgent.PropertyOpportunityWon.Key;
				pSearchCatalog.PropertyOpportunityWon.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityWon.OptionListDefined;
				pSearchCatalog.PropertyOpportunityWon.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityWon.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityWon.Mandatory=pSearchCatalogAgent.PropertyOpportunityWon.Mandatory;
				pSearchCatalog.PropertyOpportunityWon.OptionListId=pSearchCatalogAgent.PropertyOpportunityWon.OptionListId;
				pSearchCatalog.PropertyOpportunityWon.ResourceId=pSearchCatalogAgent.PropertyOpportunityWon.ResourceId;
				pSearchCatalog.PropertyOpportunityWon.FieldLabel=pSearchCatalogAgent.PropertyOpportunityWon.FieldLabel;
				pSearchCatalog.PropertyOpportunityWon.FieldName=pSearchCatalogAgent.PropertyOpportunityWon.FieldName;
				pSearchCatalog.PropertyOpportunityWon.Tag=pSearchCatalogAgent.PropertyOpportunityWon.Tag;
				pSearchCatalog.PropertyOpportunityLost.Modifiable=pSearchCatalogAgent.PropertyOpportunityLost.Modifiable;
				pSearchCatalog.PropertyOpportunityLost.Value=pSearchCatalogAgent.PropertyOpportunityLost.Value;
				pSearchCatalog.PropertyOpportunityLost.Key=pSearchCatalogAgent.PropertyOpportunityLost.Key;
				pSearchCatalog.PropertyOpportunityLost.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityLost.OptionListDefined;
				pSearchCatalog.PropertyOpportunityLost.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityLost.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityLost.Mandatory=pSearchCatalogAgent.PropertyOpportunityLost.Mandatory;
				pSearchCatalog.PropertyOpportunityLost.OptionListId=pSearchCatalogAgent.PropertyOpportunityLost.OptionListId;
				pSearchCatalog.PropertyOpportunityLost.ResourceId=pSearchCatalogAgent.PropertyOpportunityLost.ResourceId;
				pSearchCatalog.PropertyOpportunityLost.FieldLabel=pSearchCatalogAgent.PropertyOpportunityLost.FieldLabel;
				pSearchCatalog.PropertyOpportunityLost.FieldName=pSearchCatalogAgent.PropertyOpportunityLost.FieldName;
				pSearchCatalog.PropertyOpportunityLost.Tag=pSearchCatalogAgent.PropertyOpportunityLost.Tag;
				pSearchCatalog.PropertyOpportunityAbandoned.Modifiable=pSearchCatalogAgent.PropertyOpportunityAbandoned.Modifiable;
				pSearchCatalog.PropertyOpportunityAbandoned.Value=pSearchCatalogAgent.PropertyOpportunityAbandoned.Value;
				pSearchCatalog.PropertyOpportunityAbandoned.Key=pSearchCatalogAgent.PropertyOpportunityAbandoned.Key;
				pSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined=pSearchCatalogAgent.PropertyOpportunityAbandoned.OptionListDefined;
				pSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunityAbandoned.OptionListExclusive;
				pSearchCatalog.PropertyOpportunityAbandoned.Mandatory=pSearchCatalogAgent.PropertyOpportunityAbandoned.Mandatory;
				pSearchCatalog.PropertyOpportunityAbandoned.OptionListId=pSearchCatalogAgent.PropertyOpportunityAbandoned.OptionListId;
				pSearchCatalog.PropertyOpportunityAbandoned.ResourceId=pSearchCatalogAgent.PropertyOpportunityAbandoned.ResourceId;
				pSearchCatalog.PropertyOpportunityAbandoned.FieldLabel=pSearchCatalogAgent.PropertyOpportunityAbandoned.FieldLabel;
				pSearchCatalog.PropertyOpportunityAbandoned.FieldName=pSearchCatalogAgent.PropertyOpportunityAbandoned.FieldName;
				pSearchCatalog.PropertyOpportunityAbandoned.Tag=pSearchCatalogAgent.PropertyOpportunityAbandoned.Tag;
				pSearchCatalog.PropertyOpportunitySuspended.Modifiable=pSearchCatalogAgent.PropertyOpportunitySuspended.Modifiable;
				pSearchCatalog.PropertyOpportunitySuspended.Value=pSearchCatalogAgent.PropertyOpportunitySuspended.Value;
				pSearchCatalog.PropertyOpportunitySuspended.Key=pSearchCatalogAgent.PropertyOpportunitySuspended.Key;
				pSearchCatalog.PropertyOpportunitySuspended.OptionListDefined=pSearchCatalogAgent.PropertyOpportunitySuspended.OptionListDefined;
				pSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive=pSearchCatalogAgent.PropertyOpportunitySuspended.OptionListExclusive;
				pSearchCatalog.PropertyOpportunitySuspended.Mandatory=pSearchCatalogAgent.PropertyOpportunitySuspended.Mandatory;
				pSearchCatalog.PropertyOpportunitySuspended.OptionListId=pSearchCatalogAgent.PropertyOpportunitySuspended.OptionListId;
				pSearchCatalog.PropertyOpportunitySuspended.ResourceId=pSearchCatalogAgent.PropertyOpportunitySuspended.ResourceId;
				pSearchCatalog.PropertyOpportunitySuspended.FieldLabel=pSearchCatalogAgent.PropertyOpportunitySuspended.FieldLabel;
				pSearchCatalog.PropertyOpportunitySuspended.FieldName=pSearchCatalogAgent.PropertyOpportunitySuspended.FieldName;
				pSearchCatalog.PropertyOpportunitySuspended.Tag=pSearchCatalogAgent.PropertyOpportunitySuspended.Tag;
				// The Campaign entries follow the same eleven-member export, in the same order as
				// their import.
				pSearchCatalog.PropertyCampaignOr.Modifiable=pSearchCatalogAgent.PropertyCampaignOr.Modifiable;
				pSearchCatalog.PropertyCampaignOr.Value=pSearchCatalogAgent.PropertyCampaignOr.Value;
				pSearchCatalog.PropertyCampaignOr.Key=pSearchCatalogAgent.PropertyCampaignOr.Key;
				pSearchCatalog.PropertyCampaignOr.OptionListDefined=pSearchCatalogAgent.PropertyCampaignOr.OptionListDefined;
				pSearchCatalog.PropertyCampaignOr.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignOr.OptionListExclusive;
				pSearchCatalog.PropertyCampaignOr.Mandatory=pSearchCatalogAgent.PropertyCampaignOr.Mandatory;
				pSearchCatalog.PropertyCampaignOr.OptionListId=pSearchCatalogAgent.PropertyCampaignOr.OptionListId;
				pSearchCatalog.PropertyCampaignOr.ResourceId=pSearchCatalogAgent.PropertyCampaignOr.ResourceId;
				pSearchCatalog.PropertyCampaignOr.FieldLabel=pSearchCatalogAgent.PropertyCampaignOr.FieldLabel;
				pSearchCatalog.PropertyCampaignOr.FieldName=pSearchCatalogAgent.PropertyCampaignOr.FieldName;
				pSearchCatalog.PropertyCampaignOr.Tag=pSearchCatalogAgent.PropertyCampaignOr.Tag;
				pSearchCatalog.PropertyCampaignPromptValues.Modifiable=pSearchCatalogAgent.PropertyCampaignPromptValues.Modifiable;
				pSearchCatalog.PropertyCampaignPromptValues.Value=pSearchCatalogAgent.PropertyCampaignPromptValues.Value;
				pSearchCatalog.PropertyCampaignPromptValues.Key=pSearchCatalogAgent.PropertyCampaignPromptValues.Key;
				pSearchCatalog.PropertyCampaignPromptValues.OptionListDefined=pSearchCatalogAgent.PropertyCampaignPromptValues.OptionListDefined;
				pSearchCatalog.PropertyCampaignPromptValues.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignPromptValues.OptionListExclusive;
				pSearchCatalog.PropertyCampaignPromptValues.Mandatory=pSearchCatalogAgent.PropertyCampaignPromptValues.Mandatory;
				pSearchCatalog.PropertyCampaignPromptValues.OptionListId=pSearchCatalogAgent.PropertyCampaignPromptValues.OptionListId;
				pSearchCatalog.PropertyCampaignPromptValues.ResourceId=pSearchCatalogAgent.PropertyCampaignPromptValues.ResourceId;
				pSearchCatalog.PropertyCampaignPromptValues.FieldLabel=pSearchCatalogAgent.PropertyCampaignPromptValues.FieldLabel;
				pSearchCatalog.PropertyCampaignPromptValues.FieldName=pSearchCatalogAgent.PropertyCampaignPromptValues.FieldName;
				pSearchCatalog.PropertyCampaignPromptValues.Tag=pSearchCatalogAgent.PropertyCampaignPromptValues.Tag;
				pSearchCatalog.PropertyCampaignNew.Modifiable=pSearchCatalogAgent.PropertyCampaignNew.Modifiable;
				pSearchCatalog.PropertyCampaignNew.Value=pSearchCatalogAgent.PropertyCampaignNew.Value;
				pSearchCatalog.PropertyCampaignNew.Key=pSearchCatalogAgent.PropertyCampaignNew.Key;
				pSearchCatalog.PropertyCampaignNew.OptionListDefined=pSearchCatalogAgent.PropertyCampaignNew.OptionListDefined;
				pSearchCatalog.PropertyCampaignNew.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignNew.OptionListExclusive;
				pSearchCatalog.PropertyCampaignNew.Mandatory=pSearchCatalogAgent.PropertyCampaignNew.Mandatory;
				pSearchCatalog.PropertyCampaignNew.OptionListId=pSearchCatalogAgent.PropertyCampaignNew.OptionListId;
				pSearchCatalog.PropertyCampaignNew.ResourceId=pSearchCatalogAgent.PropertyCampaignNew.ResourceId;
				pSearchCatalog.PropertyCampaignNew.FieldLabel=pSearchCatalogAgent.PropertyCampaignNew.FieldLabel;
				pSearchCatalog.PropertyCampaignNew.FieldName=pSearchCatalogAgent.PropertyCampaignNew.FieldName;
				pSearchCatalog.PropertyCampaignNew.Tag=pSearchCatalogAgent.PropertyCampaignNew.Tag;
				pSearchCatalog.PropertyCampaignInProgress.Modifiable=pSearchCatalogAgent.PropertyCampaignInProgress.Modifiable;
				pSearchCatalog.PropertyCampaignInProgress.Value=pSearchCatalogAgent.PropertyCampaignInProgress.Value;
				pSearchCatalog.PropertyCampaignInProgress.Key=pSearchCatalogAgent.PropertyCampaignInProgress.Key;
				pSearchCatalog.PropertyCampaignInProgress.OptionListDefined=pSearchCatalogAgent.PropertyCampaignInProgress.OptionListDefined;
				pSearchCatalog.PropertyCampaignInProgress.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignInProgress.OptionListExclusive;
				pSearchCatalog.PropertyCampaignInProgress.Mandatory=pSearchCatalogAgent.PropertyCampaignInProgress.Mandatory;
				pSearchCatalog.PropertyCampaignInProgress.OptionListId=pSearchCatalogAgent.PropertyCampaignInProgress.OptionListId;
				pSearchCatalog.PropertyCampaignInProgress.ResourceId=pSearchCatalogAgent.PropertyCampaignInProgress.ResourceId;
				pSearchCatalog.PropertyCampaignInProgress.FieldLabel=pSearchCatalogAgent.PropertyCampaignInProgress.FieldLabel;
				pSearchCatalog.PropertyCampaignInProgress.FieldName=pSearchCatalogAgent.PropertyCampaignInProgress.FieldName;
				pSearchCatalog.PropertyCampaignInProgress.Tag=pSearchCatalogAgent.PropertyCampaignInProgress.Tag;
				// Completed, the Campaign-only entry, is returned like its neighbours, with its
				// metadata taken from the agent.
				pSearchCatalog.PropertyCampaignCompleted.Modifiable=pSearchCatalogAgent.PropertyCampaignCompleted.Modifiable;
				pSearchCatalog.PropertyCampaignCompleted.Value=pSearchCatalogAgent.PropertyCampaignCompleted.Value;
				pSearchCatalog.PropertyCampaignCompleted.Key=pSearchCatalogAgent.PropertyCampaignCompleted.Key;
				pSearchCatalog.PropertyCampaignCompleted.OptionListDefined=pSearchCatalogAgent.PropertyCampaignCompleted.OptionListDefined;
				pSearchCatalog.PropertyCampaignCompleted.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignCompleted.OptionListExclusive;
				pSearchCatalog.PropertyCampaignCompleted.Mandatory=pSearchCatalogAgent.PropertyCampaignCompleted.Mandatory;
				pSearchCatalog.PropertyCampaignCompleted.OptionListId=pSearchCatalogAgent.PropertyCampaignCompleted.OptionListId;
				pSearchCatalog.PropertyCampaignCompleted.ResourceId=pSearchCatalogAgent.PropertyCampaignCompleted.ResourceId;
				pSearchCatalog.PropertyCampaignCompleted.FieldLabel=pSearchCatalogAgent.PropertyCampaignCompleted.FieldLabel;
				pSearchCatalog.PropertyCampaignCompleted.FieldName=pSearchCatalogAgent.PropertyCampaignCompleted.FieldName;
				pSearchCatalog.PropertyCampaignCompleted.Tag=pSearchCatalogAgent.PropertyCampaignCompleted.Tag;
				pSearchCatalog.PropertyCampaignAbandoned.Modifiable=pSearchCatalogAgent.PropertyCampaignAbandoned.Modifiable;
				pSearchCatalog.PropertyCampaignAbandoned.Value=pSearchCatalogAgent.PropertyCampaignAbandoned.Value;
				pSearchCatalog.PropertyCampaignAbandoned.Key=pSearchCatalogAgent.PropertyCampaignAbandoned.Key;
				pSearchCatalog.PropertyCampaignAbandoned.OptionListDefined=pSearchCatalogAgent.PropertyCampaignAbandoned.OptionListDefined;
				pSearchCatalog.PropertyCampaignAbandoned.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignAbandoned.OptionListExclusive;
				pSearchCatalog.PropertyCampaignAbandoned.Mandatory=pSearchCatalogAgent.PropertyCampaignAbandoned.Mandatory;
				pSearchCatalog.PropertyCampaignAbandoned.OptionListId=pSearchCatalogAgent.PropertyCampaignAbandoned.OptionListId;
				pSearchCatalog.PropertyCampaignAbandoned.ResourceId=pSearchCatalogAgent.PropertyCampaignAbandoned.ResourceId;
				pSearchCatalog.PropertyCampaignAbandoned.FieldLabel=pSearchCatalogAgent.PropertyCampaignAbandoned.FieldLabel;
				pSearchCatalog.PropertyCampaignAbandoned.FieldName=pSearchCatalogAgent.PropertyCampaignAbandoned.FieldName;
				pSearchCatalog.PropertyCampaignAbandoned.Tag=pSearchCatalogAgent.PropertyCampaignAbandoned.Tag;
				pSearchCatalog.PropertyCampaignSuspended.Modifiable=pSearchCatalogAgent.PropertyCampaignSuspended.Modifiable;
				pSearchCatalog.PropertyCampaignSuspended.Value=pSearchCatalogAgent.PropertyCampaignSuspended.Value;
				pSearchCatalog.PropertyCampaignSuspended.Key=pSearchCatalogAgent.PropertyCampaignSuspended.Key;
				pSearchCatalog.PropertyCampaignSuspended.OptionListDefined=pSearchCatalogAgent.PropertyCampaignSuspended.OptionListDefined;
				pSearchCatalog.PropertyCampaignSuspended.OptionListExclusive=pSearchCatalogAgent.PropertyCampaignSuspended.OptionListExclusive;
				pSearchCatalog.PropertyCampaignSuspended.Mandatory=pSearchCatalogAgent.PropertyCampaignSuspended.Mandatory;
				pSearchCatalog.PropertyCampaignSuspended.OptionListId=pSearchCatalogAgent.PropertyCampaignSuspended.OptionListId;
				pSearchCatalog.PropertyCampaignSuspended.ResourceId=pSearchCatalogAgent.PropertyCampaignSuspended.ResourceId;
				pSearchCatalog.PropertyCampaignSuspended.FieldLabel=pSearchCatalogAgent.PropertyCampaignSuspended.FieldLabel;
				pSearchCatalog.PropertyCampaignSuspended.FieldName=pSearchCatalogAgent.PropertyCampaignSuspended.FieldName;
				pSearchCatalog.PropertyCampaignSuspended.Tag=pSearchCatalogAgent.PropertyCampaignSuspended.Tag;
				// CSCase exports only its Or and PromptValues entries, matching the two entries
				// imported for it.
				pSearchCatalog.PropertyCSCaseOr.Modifiable=pSearchCatalogAgent.PropertyCSCaseOr.Modifiable;
				pSearchCatalog.PropertyCSCaseOr.Value=pSearchCatalogAgent.PropertyCSCaseOr.Value;
				pSearchCatalog.PropertyCSCaseOr.Key=pSearchCatalogAgent.PropertyCSCaseOr.Key;
				pSearchCatalog.PropertyCSCaseOr.OptionListDefined=pSearchCatalogAgent.PropertyCSCaseOr.OptionListDefined;
				pSearchCatalog.PropertyCSCaseOr.OptionListExclusive=pSearchCatalogAgent.PropertyCSCaseOr.OptionListExclusive;
				pSearchCatalog.PropertyCSCaseOr.Mandatory=pSearchCatalogAgent.PropertyCSCaseOr.Mandatory;
				pSearchCatalog.PropertyCSCaseOr.OptionListId=pSearchCatalogAgent.PropertyCSCaseOr.OptionListId;
				pSearchCatalog.PropertyCSCaseOr.ResourceId=pSearchCatalogAgent.PropertyCSCaseOr.ResourceId;
				pSearchCatalog.PropertyCSCaseOr.FieldLabel=pSearchCatalogAgent.PropertyCSCaseOr.FieldLabel;
				pSearchCatalog.PropertyCSCaseOr.FieldName=pSearchCatalogAgent.PropertyCSCaseOr.FieldName;
				pSearchCatalog.PropertyCSCaseOr.Tag=pSearchCatalogAgent.PropertyCSCaseOr.Tag;
				pSearchCatalog.PropertyCSCasePromptValues.Modifiable=pSearchCatalogAgent.PropertyCSCasePromptValues.Modifiable;
				pSearchCatalog.PropertyCSCasePromptValues.Value=pSearchCatalogAgent.PropertyCSCasePromptValues.Value;
				pSearchCatalog.PropertyCSCasePromptValues.Key=pSearchCatalogAgent.PropertyCSCasePromptValues.Key;
				pSearchCatalog.PropertyCSCasePromptValues.OptionListDefined=pSearchCatalogAgent.PropertyCSCasePromptValues.OptionListDefined;
				pSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive=pSearchCatalogAgent.PropertyCSCasePromptValues.OptionListExclusive;
				pSearchCatalog.PropertyCSCasePromptValues.Mandatory=pSearchCatalogAgent.PropertyCSCasePromptValues.Mandatory;
				pSearchCatalog.PropertyCSCasePromptValues.OptionListId=pSearchCatalogAgent.PropertyCSCasePromptValues.OptionListId;
				pSearchCatalog.PropertyCSCasePromptValues.ResourceId=pSearchCatalogAgent.PropertyCSCasePromptValues.ResourceId;
				pSearchCatalog.PropertyCSCasePromptValues.FieldLabel=pSearchCatalogAgent.PropertyCSCasePromptValues.FieldLabel;
				pSearchCatalog.PropertyCSCasePromptValues.FieldName=pSearchCatalogAgent.PropertyCSCasePromptValues.FieldName;
				pSearchCatalog.PropertyCSCasePromptValues.Tag=pSearchCatalogAgent.PropertyCSCasePromptValues.Tag;
				// AssociatedColumnSetup exports the same members as the text fields above.
				// Modifiable is placed later in the list, and since each line is an independent
				// assignment, the order has no effect.
				pSearchCatalog.AssociatedColumnSetup.MustBeUserOrGroupKey=pSearchCatalogAgent.AssociatedColumnSetup.MustBeUserOrGroupKey;
				pSearchCatalog.AssociatedColumnSetup.MustBeUserKey=pSearchCatalogAgent.AssociatedColumnSetup.MustBeUserKey;
				pSearchCatalog.AssociatedColumnSetup.MaximumCharacters=pSearchCatalogAgent.AssociatedColumnSetup.MaximumCharacters;
				pSearchCatalog.AssociatedColumnSetup.MinimumCharacters=pSearchCatalogAgent.AssociatedColumnSetup.MinimumCharacters;
				// With a null caller Value, the import kept the agent's setup value. The reply
				// returns that value, unchanged unless SetSearchString altered it.
				pSearchCatalog.AssociatedColumnSetup.Value=pSearchCatalogAgent.AssociatedColumnSetup.Value;
				pSearchCatalog.AssociatedColumnSetup.Key=pSearchCatalogAgent.AssociatedColumnSetup.Key;
				pSearchCatalog.AssociatedColumnSetup.OptionListDefined=pSearchCatalogAgent.AssociatedColumnSetup.OptionListDefined;
				pSearchCatalog.AssociatedColumnSetup.OptionListExclusive=pSearchCatalogAgent.AssociatedColumnSetup.OptionListExclusive;
				pSearchCatalog.AssociatedColumnSetup.Mandatory=pSearchCatalogAgent.AssociatedColumnSetup.Mandatory;
				pSearchCatalog.AssociatedColumnSetup.OptionListId=pSearchCatalogAgent.AssociatedColumnSetup.OptionListId;
				pSearchCatalog.AssociatedColumnSetup.ResourceId=pSearchCatalogAgent.AssociatedColumnSetup.ResourceId;
				pSearchCatalog.AssociatedColumnSetup.Modifiable=pSearchCatalogAgent.AssociatedColumnSetup.Modifiable;
				pSearchCatalog.AssociatedColumnSetup.FieldLabel=pSearchCatalogAgent.AssociatedColumnSetup.FieldLabel;
				pSearchCatalog.AssociatedColumnSetup.FieldName=pSearchCatalogAgent.AssociatedColumnSetup.FieldName;
				pSearchCatalog.AssociatedColumnSetup.Tag=pSearchCatalogAgent.AssociatedColumnSetup.Tag;
				// These three members have no import counterpart except OwnerAddressBook. They are
				// taken from the agent as SetSearchString left them.
				pSearchCatalog.AssociatedColumnSetupName=pSearchCatalogAgent.AssociatedColumnSetupName;
				// Worked case: a client holding DisplayName "A" gets back whatever the agent holds
				// after SetSearchString, and nothing of "A" is kept.
				pSearchCatalog.DisplayName=pSearchCatalogAgent.DisplayName;
				// A non-null OwnerAddressBook from the caller went onto the agent before
				// SetSearchString, and a null one left the agent's in place. Either way this line
				// returns the agent's current value, so a caller that sent null can receive a
				// non-null value back.
				pSearchCatalog.OwnerAddressBook=pSearchCatalogAgent.OwnerAddressBook;
				// Key is exported last, from the agent after SetSearchString, so the caller
				// receives the agent's key. This can differ from the one sent, for example when
				// none was sent.
				pSearchCatalog.Key=pSearchCatalogAgent.Key;
				#endregion

			}
			catch(MxException e)
			{
				// If the exception occurs before or inside SetSearchString, no export line has run
				// and pSearchCatalog keeps what the caller sent. Callers should check the return
				// value before trusting it.
				bResult = false;
				// Because pSearchCatalog is a ref parameter and the handler returns normally, its
				// current state still goes back to the client alongside errMsg. An MxException
				// raised partway through the export leaves the members before it exported and the
				// rest as the caller sent them.
				errMsg = new ErrorMessage();
				// Detail and message are copied from the MxException. No other exception
				// information reaches the client.
				errMsg.Detail = e.ErrorDetail;
				errMsg.Message = e.ErrorMessage;
			}		
			// The result always pairs with errMsg: true comes with errMsg null, and false comes
			// with a filled ErrorMessage, because both are set together only in the handler.
			return bResult;
		}

   }
}
