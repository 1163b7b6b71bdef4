using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region OpportunitySuccessFactor Methods

	#region CreateNewOpportunitySuccessFactor Method

    /// <summary>
    /// Exposed as a SOAP operation. The bool return and both out parameters together form the
    /// reply. On success the factor is filled and errMsg stays null. On a data-layer failure the
    /// result is false and errMsg carries the message and detail.
    /// </summary>
    [WebMethod]
	public bool CreateNewOpportunitySuccessFactor(out OpportunitySuccessFactor NewOpportunitySuccessFactor, out ErrorMessage errMsg )
	{				
		// Success is the default. Only the MxException handler sets this to false; any other
		// exception type is not caught here and leaves the method without a return value.
		bool retVal = true;
		// C# requires every out parameter to be assigned before any return. Starting both as null
		// means the error path never exposes an unset value.
		NewOpportunitySuccessFactor = null;
		errMsg = null;
		
		try
		{
			// A new data-layer factor is built only to read its defaults and field settings.
			// Nothing here saves it or passes it on. Building it is the step that can raise
			// MxException.
			Valraria.Data.OpportunitySuccessFactor tempNewOpportunitySuccessFactor = new Valraria.Data.OpportunitySuccessFactor();
			// Only the MxException catch below resets the result, so an error from here on can
			// leave NewOpportunitySuccessFactor partly filled even though the method returns
			// false. Callers should read the factor only when the return value is true.
			NewOpportunitySuccessFactor = new OpportunitySuccessFactor();
			// Each field setting is copied member by member from the data-layer type to the
			// service's own reply type, because the two are separate classes. This block assumes
			// the reply constructor has already created Name, Description, Weight, DisplayScore
			// and SpecialType. If any of them were null, the resulting NullReferenceException is
			// not an MxException and would escape the catch below.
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
			// Description gets the same text-field settings as Name. When a property is added to
			// the reply type, it must be added to every block like this, or its default will not
			// reach clients.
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
			// Weight is copied with MaximumValue and MinimumValue instead of the character limits
			// and user-key flags that the text fields use. These bounds come straight from the
			// data layer and are not checked here.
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
			// DisplayScore is copied with the text-field set of settings, including the character
			// limits, not the numeric bounds used for Weight.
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
			// SpecialType uses the numeric set of settings, the same as Weight.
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
			// The reply array is sized from the data-layer Standings count, and standings keep
			// their order. The loop relies on the same index meaning the same standing on both
			// sides. A count of zero gives an empty array, not null, so clients can iterate
			// without a null check.
			NewOpportunitySuccessFactor.Standings = new OpportunityStanding[tempNewOpportunitySuccessFactor.Standings.Count];
			for (int tempIndex01 = 0; tempIndex01 < tempNewOpportunitySuccessFactor.Standings.Count; tempIndex01++)
			{
			    // Each element has to be constructed before its members are set, because the array
			    // starts out holding nulls. The nested Name, Score, Selected and SpecialType
			    // objects are taken to be created by the OpportunityStanding constructor.
			    NewOpportunitySuccessFactor.Standings[tempIndex01] = new OpportunityStanding();
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.MustBeUserOrGroupKey = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.MustBeUserOrGroupKey;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.MustBeUserKey = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.MustBeUserKey;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.MaximumCharacters = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.MaximumCharacters;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.MinimumCharacters = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.MinimumCharacters;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.Value = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.Value;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.Key = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.Key;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.Mandatory = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.Mandatory;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.OptionListId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.ResourceId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.ResourceId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.Modifiable = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.Modifiable;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.FieldLabel = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.FieldName = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.FieldName;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Name.Tag = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Name.Tag;
			    // Score takes numeric bounds, the same as the factor's Weight.
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.Value = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.Value;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.MaximumValue = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.MaximumValue;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.MinimumValue = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.MinimumValue;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.Key = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.Key;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.Mandatory = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.Mandatory;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.OptionListId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.ResourceId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.ResourceId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.Modifiable = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.Modifiable;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.FieldLabel = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.FieldName = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.FieldName;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Score.Tag = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Score.Tag;
			    // Selected has neither character limits nor numeric bounds. Only its value and the
			    // common field settings are copied.
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Value = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Value;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Key = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Key;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Mandatory = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Mandatory;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.OptionListId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.ResourceId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.ResourceId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Modifiable = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Modifiable;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.FieldLabel = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.FieldName = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.FieldName;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Tag = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Selected.Tag;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Value = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Value;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.MaximumValue = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.MaximumValue;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.MinimumValue = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.MinimumValue;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Key = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Key;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListDefined = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListDefined;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListExclusive = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListExclusive;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Mandatory = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Mandatory;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.OptionListId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.ResourceId = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.ResourceId;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Modifiable = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Modifiable;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.FieldLabel = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.FieldLabel;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.FieldName = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.FieldName;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Tag = tempNewOpportunitySuccessFactor.Standings[tempIndex01].SpecialType.Tag;
			    // The standing's own owner address book and key are copied after its fields. The
			    // copy order has no effect on the result, since every value is read from the
			    // untouched data-layer object.
			    NewOpportunitySuccessFactor.Standings[tempIndex01].OwnerAddressBook = tempNewOpportunitySuccessFactor.Standings[tempIndex01].OwnerAddressBook;
			    NewOpportunitySuccessFactor.Standings[tempIndex01].Key = tempNewOpportunitySuccessFactor.Standings[tempIndex01].Key;
			}
			// The factor-level owner address book and key are copied after all standings. If a
			// standing copy fails, these two are left at the reply type's defaults.
			NewOpportunitySuccessFactor.OwnerAddressBook = tempNewOpportunitySuccessFactor.OwnerAddressBook;
			NewOpportunitySuccessFactor.Key = tempNewOpportunitySuccessFactor.Key;
		}
		catch (Valraria.Data.MxException e)
		{
			// The failure path reports through errMsg rather than a SOAP fault, so the client
			// still gets a normal reply and must check the bool.
			retVal = false;
			// A new ErrorMessage is created only on failure, which keeps errMsg null whenever the
			// call succeeds.
			errMsg = new ErrorMessage();
			// Detail and Message are taken from the MxException as they stand, with no changes or
			// trimming.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		
		// The method reaches this point either after a full copy with true, or after an
		// MxException with false and errMsg set.
		return retVal;
	}	

    #endregion
	
	#endregion

}
