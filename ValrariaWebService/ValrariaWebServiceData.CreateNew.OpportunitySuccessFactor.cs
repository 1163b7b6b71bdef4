/*
 * Builds a blank opportunity success factor for a web service caller without saving anything. It
 * constructs a Valraria.Data.OpportunitySuccessFactor and copies its field metadata and values
 * member by member into the OpportunitySuccessFactor declared by the out parameter. That includes
 * one OpportunityStanding per entry in the data-layer Standings collection. The bool result
 * reports success. On an MxException the caller gets false and an ErrorMessage built from the
 * exception's detail and message. The method keeps no state between calls, so each request builds
 * its own pair of objects.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region OpportunitySuccessFactor Methods

	#region CreateNewOpportunitySuccessFactor Method

    /// <summary>
    /// Exposed as an ASMX web operation, so callers receive the bool result and both out parameters
    /// in one response. The new object goes through the out parameter rather than the return value
    /// because the return value carries the success flag.
    /// </summary>
    [WebMethod]
	public bool CreateNewOpportunitySuccessFactor(out OpportunitySuccessFactor NewOpportunitySuccessFactor, out ErrorMessage errMsg )
	{				
		// Starts as success and is cleared only in the MxException handler. Any path that finishes
		// the copy without that exception returns true.
		bool retVal = true;
		// Both out parameters must be assigned before any exit. Setting them to null first means a
		// failure inside the data-layer constructor leaves the caller with a null object and the
		// errMsg filled in by the catch.
		NewOpportunitySuccessFactor = null;
		errMsg = null;
		
		try
		{
			// The data-layer object is the only source of values here. Every field copied below is
			// whatever this parameterless constructor leaves in place, and nothing is read from
			// the caller.
			Valraria.Data.OpportunitySuccessFactor tempNewOpportunitySuccessFactor = new Valraria.Data.OpportunitySuccessFactor();
			// The result object is created before any copying. If an MxException is thrown partway
			// through the copy, the caller gets false plus a non-null object whose later fields
			// are still at their own defaults. For example, a failure while reading the third
			// standing leaves Name, Description, Weight, DisplayScore and SpecialType filled in
			// but the remaining array slots null.
			NewOpportunitySuccessFactor = new OpportunitySuccessFactor();
			// Each assignment writes into a sub-object the target's constructor must already have
			// created; a null sub-object would raise an exception the MxException handler below
			// would not catch. Name carries the full set of text-field members: user and group key
			// flags, character limits, value, key, option list flags and id, mandatory, resource
			// id, modifiable, label, field name and tag.
			NewOpportunitySuccessFactor.Name.MustBeUserOrGroupKey = tempNewOpportunitySuccessFactor.Name.MustBeUserOrGroupKey;
			NewOpportunitySuccessFactor.Name.MustBeUserKey = tempNewOpportunitySuccessFactor.Name.MustBeUserKey;
			NewOpportunitySuccessFactor.Name.MaximumCharacters = tempNewOpportunitySuccessFactor.Name.MaximumCharacters;
			NewOpportunitySuccessFactor.Name.MinimumCharacters = tempNewOpportunitySuccessFactor.Name.MinimumCharacters;
			NewOpportunitySuccessFactor.Name.Value = tempNewOpportunitySuccessFactor.Name.Value;
			NewOpportunitySuccessFactor.Name.Key = tempNewOpportunitySuccessFactor.Name.Key;
			NewOpportunitySuccessFactor.Name.OptionListDefined = tempNewOpportunitySuccessFactor.Name.OptionListDefined;
			NewOpportunitySuccessFactor.Name.OptionListExclusive = tempNewOpportunitySuccessFactor.Name.OptionListExclusive;
			NewOpportunitySuccessFactor.Name.Mandatory = tempNewOpportunitySuccessFactor.Name.Mandatory;
			NewOpportunitySuccessFactor.Name.OptionListId = tempNewOpportunitySuccessFactor.Name.OptionListId;
			NewOpportunitySuccessFactor.Name.ResourceId = tempNewOpportunitySuccessFactor.Name.ResourceId;
			NewOpportunitySuccessFactor.Name.Modifiable = tempNewOpportunitySuccessFactor.Name.Modifiable;
			NewOpportunitySuccessFactor.Name.FieldLabel = tempNewOpportunitySuccessFactor.Name.FieldLabel;
			NewOpportunitySuccessFactor.Name.FieldName = tempNewOpportunitySuccessFactor.Name.FieldName;
			NewOpportunitySuccessFactor.Name.Tag = tempNewOpportunitySuccessFactor.Name.Tag;
			// Description gets the same member set as Name, in the same order. Adding a member to
			// the text-field type means adding a line to each such block here and inside the
			// standings loop.
			NewOpportunitySuccessFactor.Description.MustBeUserOrGroupKey = tempNewOpportunitySuccessFactor.Description.MustBeUserOrGroupKey;
			NewOpportunitySuccessFactor.Description.MustBeUserKey = tempNewOpportunitySuccessFactor.Description.MustBeUserKey;
			NewOpportunitySuccessFactor.Description.MaximumCharacters = tempNewOpportunitySuccessFactor.Description.MaximumCharacters;
			NewOpportunitySuccessFactor.Description.MinimumCharacters = tempNewOpportunitySuccessFactor.Description.MinimumCharacters;
			NewOpportunitySuccessFactor.Description.Value = tempNewOpportunitySuccessFactor.Description.Value;
			NewOpportunitySuccessFactor.Description.Key = tempNewOpportunitySuccessFactor.Description.Key;
			NewOpportunitySuccessFactor.Description.OptionListDefined = tempNewOpportunitySuccessFactor.Description.OptionListDefined;
			NewOpportunitySuccessFactor.Description.OptionListExclusive = tempNewOpportunitySuccessFactor.Description.OptionListExclusive;
			NewOpportunitySuccessFactor.Description.Mandatory = tempNewOpportunitySuccessFactor.Description.Mandatory;
			NewOpportunitySuccessFactor.Description.OptionListId = tempNewOpportunitySuccessFactor.Description.OptionListId;
			NewOpportunitySuccessFactor.Description.ResourceId = tempNewOpportunitySuccessFactor.Description.ResourceId;
			NewOpportunitySuccessFactor.Description.Modifiable = tempNewOpportunitySuccessFactor.Description.Modifiable;
			NewOpportunitySuccessFactor.Description.FieldLabel = tempNewOpportunitySuccessFactor.Description.FieldLabel;
			NewOpportunitySuccessFactor.Description.FieldName = tempNewOpportunitySuccessFactor.Description.FieldName;
			NewOpportunitySuccessFactor.Description.Tag = tempNewOpportunitySuccessFactor.Description.Tag;
			// Weight is copied with minimum and maximum values instead of character limits and
			// user-key flags, matching the numeric-style members it exposes. The range bounds
			// travel alongside the value so a client can check input against them.
			NewOpportunitySuccessFactor.Weight.Value = tempNewOpportunitySuccessFactor.Weight.Value;
			NewOpportunitySuccessFactor.Weight.MaximumValue = tempNewOpportunitySuccessFactor.Weight.MaximumValue;
			NewOpportunitySuccessFactor.Weight.MinimumValue = tempNewOpportunitySuccessFactor.Weight.MinimumValue;
			NewOpportunitySuccessFactor.Weight.Key = tempNewOpportunitySuccessFactor.Weight.Key;
			NewOpportunitySuccessFactor.Weight.OptionListDefined = tempNewOpportunitySuccessFactor.Weight.OptionListDefined;
			NewOpportunitySuccessFactor.Weight.OptionListExclusive = tempNewOpportunitySuccessFactor.Weight.OptionListExclusive;
			NewOpportunitySuccessFactor.Weight.Mandatory = tempNewOpportunitySuccessFactor.Weight.Mandatory;
			NewOpportunitySuccessFactor.Weight.OptionListId = tempNewOpportunitySuccessFactor.Weight.OptionListId;
			NewOpportunitySuccessFactor.Weight.ResourceId = tempNewOpportunitySuccessFactor.Weight.ResourceId;
			NewOpportunitySuccessFactor.Weight.Modifiable = tempNewOpportunitySuccessFactor.Weight.Modifiable;
			NewOpportunitySuccessFactor.Weight.FieldLabel = tempNewOpportunitySuccessFactor.Weight.FieldLabel;
			NewOpportunitySuccessFactor.Weight.FieldName = tempNewOpportunitySuccessFactor.Weight.FieldName;
			NewOpportunitySuccessFactor.Weight.Tag = tempNewOpportunitySuccessFactor.Weight.Tag;
			// DisplayScore is copied with the text-field member set, the same as Name and
			// Description, not the numeric set used for Weight.
			NewOpportunitySuccessFactor.DisplayScore.MustBeUserOrGroupKey = tempNewOpportunitySuccessFactor.DisplayScore.MustBeUserOrGroupKey;
			NewOpportunitySuccessFactor.DisplayScore.MustBeUserKey = tempNewOpportunitySuccessFactor.DisplayScore.MustBeUserKey;
			NewOpportunitySuccessFactor.DisplayScore.MaximumCharacters = tempNewOpportunitySuccessFactor.DisplayScore.MaximumCharacters;
			NewOpportunitySuccessFactor.DisplayScore.MinimumCharacters = tempNewOpportunitySuccessFactor.DisplayScore.MinimumCharacters;
			NewOpportunitySuccessFactor.DisplayScore.Value = tempNewOpportunitySuccessFactor.DisplayScore.Value;
			NewOpportunitySuccessFactor.DisplayScore.Key = tempNewOpportunitySuccessFactor.DisplayScore.Key;
			NewOpportunitySuccessFactor.DisplayScore.OptionListDefined = tempNewOpportunitySuccessFactor.DisplayScore.OptionListDefined;
			NewOpportunitySuccessFactor.DisplayScore.OptionListExclusive = tempNewOpportunitySuccessFactor.DisplayScore.OptionListExclusive;
			NewOpportunitySuccessFactor.DisplayScore.Mandatory = tempNewOpportunitySuccessFactor.DisplayScore.Mandatory;
			NewOpportunitySuccessFactor.DisplayScore.OptionListId = tempNewOpportunitySuccessFactor.DisplayScore.OptionListId;
			NewOpportunitySuccessFactor.DisplayScore.ResourceId = tempNewOpportunitySuccessFactor.DisplayScore.ResourceId;
			NewOpportunitySuccessFactor.DisplayScore.Modifiable = tempNewOpportunitySuccessFactor.DisplayScore.Modifiable;
			NewOpportunitySuccessFactor.DisplayScore.FieldLabel = tempNewOpportunitySuccessFactor.DisplayScore.FieldLabel;
			NewOpportunitySuccessFactor.DisplayScore.FieldName = tempNewOpportunitySuccessFactor.DisplayScore.FieldName;
			NewOpportunitySuccessFactor.DisplayScore.Tag = tempNewOpportunitySuccessFactor.DisplayScore.Tag;
			// SpecialType on the factor itself uses the numeric member set: value, maximum and
			// minimum, then the shared key, option list, mandatory, resource, modifiable, label,
			// field name and tag members.
			NewOpportunitySuccessFactor.SpecialType.Value = tempNewOpportunitySuccessFactor.SpecialType.Value;
			NewOpportunitySuccessFactor.SpecialType.MaximumValue = tempNewOpportunitySuccessFactor.SpecialType.MaximumValue;
			NewOpportunitySuccessFactor.SpecialType.MinimumValue = tempNewOpportunitySuccessFactor.SpecialType.MinimumValue;
			NewOpportunitySuccessFactor.SpecialType.Key = tempNewOpportunitySuccessFactor.SpecialType.Key;
			NewOpportunitySuccessFactor.SpecialType.OptionListDefined = tempNewOpportunitySuccessFactor.SpecialType.OptionListDefined;
			NewOpportunitySuccessFactor.SpecialType.OptionListExclusive = tempNewOpportunitySuccessFactor.SpecialType.OptionListExclusive;
			NewOpportunitySuccessFactor.SpecialType.Mandatory = tempNewOpportunitySuccessFactor.SpecialType.Mandatory;
			NewOpportunitySuccessFactor.SpecialType.OptionListId = tempNewOpportunitySuccessFactor.SpecialType.OptionListId;
			NewOpportunitySuccessFactor.SpecialType.ResourceId = tempNewOpportunitySuccessFactor.SpecialType.ResourceId;
			NewOpportunitySuccessFactor.SpecialType.Modifiable = tempNewOpportunitySuccessFactor.SpecialType.Modifiable;
			NewOpportunitySuccessFactor.SpecialType.FieldLabel = tempNewOpportunitySuccessFactor.SpecialType.FieldLabel;
			NewOpportunitySuccessFactor.SpecialType.FieldName = tempNewOpportunitySuccessFactor.SpecialType.FieldName;
			NewOpportunitySuccessFactor.SpecialType.Tag = tempNewOpportunitySuccessFactor.SpecialType.Tag;
			// The output array is sized from the data-layer collection's Count, so the result
			// always has exactly as many standings as the freshly constructed data object. If
			// Count is zero the array is empty and the loop below does not run.
			NewOpportunitySuccessFactor.Standings = new OpportunityStanding[tempNewOpportunitySuccessFactor.Standings.Count];
			// Reading Count on every pass ties the loop bound to the same collection used to size
			// the array. Each index therefore lands inside the array as long as the collection is
			// not changed during the copy.
			for (int standingIndex = 0; standingIndex < tempNewOpportunitySuccessFactor.Standings.Count; standingIndex++)
			{
			    // Array slots start null, so each standing is constructed before its members are
			    // assigned. The assignments that follow rely on this constructor creating the
			    // Name, Score, Selected and SpecialType sub-objects.
			    NewOpportunitySuccessFactor.Standings[standingIndex] = new OpportunityStanding();
			    // A standing's Name is copied with the text-field member set, matching the
			    // factor's own Name block.
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.MustBeUserOrGroupKey = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.MustBeUserOrGroupKey;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.MustBeUserKey = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.MustBeUserKey;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.MaximumCharacters = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.MaximumCharacters;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.MinimumCharacters = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.MinimumCharacters;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.Value = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.Value;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.Key = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.Key;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.Mandatory = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.Mandatory;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.OptionListId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.ResourceId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.ResourceId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.Modifiable = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.Modifiable;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.FieldLabel = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.FieldName = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.FieldName;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Name.Tag = tempNewOpportunitySuccessFactor.Standings[standingIndex].Name.Tag;
			    // Score uses the numeric member set with minimum and maximum values, like the
			    // factor's Weight.
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.Value = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.Value;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.MaximumValue = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.MaximumValue;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.MinimumValue = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.MinimumValue;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.Key = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.Key;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.Mandatory = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.Mandatory;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.OptionListId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.ResourceId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.ResourceId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.Modifiable = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.Modifiable;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.FieldLabel = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.FieldName = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.FieldName;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Score.Tag = tempNewOpportunitySuccessFactor.Standings[standingIndex].Score.Tag;
			    // Selected is copied without character limits, range bounds or user-key flags:
			    // only value, key, option list flags and id, mandatory, resource id, modifiable,
			    // label, field name and tag.
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.Value = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.Value;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.Key = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.Key;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.Mandatory = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.Mandatory;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.OptionListId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.ResourceId = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.ResourceId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.Modifiable = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.Modifiable;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.FieldLabel = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.FieldName = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.FieldName;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Selected.Tag = tempNewOpportunitySuccessFactor.Standings[standingIndex].Selected.Tag;
			    // Each standing carries its own SpecialType, copied with the numeric member set
			    // independently of the factor-level SpecialType above.
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Value = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Value;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.MaximumValue = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.MaximumValue;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.MinimumValue = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.MinimumValue;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Key = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Key;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Mandatory = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Mandatory;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListId = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.OptionListId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.ResourceId = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.ResourceId;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Modifiable = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Modifiable;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.FieldLabel = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.FieldName = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.FieldName;
			    NewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Tag = tempNewOpportunitySuccessFactor.Standings[standingIndex].SpecialType.Tag;
			    // OwnerAddressBook and Key are copied for each standing after its field blocks, so
			    // a standing interrupted by an exception may lack these two values.
			    NewOpportunitySuccessFactor.Standings[standingIndex].OwnerAddressBook = tempNewOpportunitySuccessFactor.Standings[standingIndex].OwnerAddressBook;
			    NewOpportunitySuccessFactor.Standings[standingIndex].Key = tempNewOpportunitySuccessFactor.Standings[standingIndex].Key;
			}
			// The factor's own OwnerAddressBook and Key are assigned only after every standing is
			// copied. A caller that receives true can therefore expect both to be set from the
			// data-layer object.
			NewOpportunitySuccessFactor.OwnerAddressBook = tempNewOpportunitySuccessFactor.OwnerAddressBook;
			// Key is the last assignment in the try block. Reaching it without an MxException is
			// what leaves retVal at true.
			NewOpportunitySuccessFactor.Key = tempNewOpportunitySuccessFactor.Key;
		}
		catch (Valraria.Data.MxException e)
		{
			// Only Valraria.Data.MxException is handled here. Any other exception type leaves the
			// method without a return value and surfaces to the web service caller as a fault
			// rather than as an ErrorMessage.
			retVal = false;
			// errMsg is created only on this path, so a caller can use a non-null errMsg and a
			// false result together as the failure signal. On success errMsg stays null from the
			// initial assignment.
			errMsg = new ErrorMessage();
			// The exception's ErrorDetail and ErrorMessage are moved into the serializable
			// ErrorMessage object so the failure reaches the caller as data in the response rather
			// than as a thrown exception.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		
		// True means the whole copy finished. False means an MxException occurred, errMsg is set,
		// and NewOpportunitySuccessFactor is either null, if the failure came from the data-layer
		// constructor, or partly populated, if it came later.
		return retVal;
	}	

    #endregion
	
	#endregion

}
