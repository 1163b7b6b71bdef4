using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true and leaves errMsg null on success. Only MxException is caught and turned into
    /// false with errMsg filled in; any other exception is not caught here.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster aABMaster = this.GetAddressBookMaster();
            NoteAccess aNoteAccess = aABMaster.CreateNoteAccess(sLoginString);
            // Field labels are switched off on the access object before the call.
            aNoteAccess.PopulateFieldLabels = false;
            // ReturnValue is written only on success; on failure it keeps whatever the caller
            // passed in by ref.
            ReturnValue = aNoteAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
    
    /// <summary>
    /// Follows the same pattern as NoteAccessGetQ1EndDate, but goes through TerritoryAccess and
    /// returns the third quarter's start date.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster aABMaster = this.GetAddressBookMaster();
            TerritoryAccess aTerritoryAccess = aABMaster.CreateTerritoryAccess(sLoginString);
            aTerritoryAccess.PopulateFieldLabels = false;
            ReturnValue = aTerritoryAccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException err)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
    
    [WebMethod]
    public bool OpportunityAccessInsertOpportunityStage(string sLoginString, ref OpportunityStage pStage, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster aABMaster = this.GetAddressBookMaster();
            OpportunityAccess aSvc = aABMaster.CreateOpportunityAccess(sLoginString);
            aSvc.PopulateFieldLabels = false;
            // The service-side OpportunityStage is a separate type from
            // Valraria.Data.OpportunityStage, so the request is copied field by field into a
            // fresh library object rather than passed through.
            Valraria.Data.OpportunityStage aParam1 = new Valraria.Data.OpportunityStage();
            // A null or empty key leaves the new object's own key untouched, so the library
            // decides the key for the new stage.
            if ((pStage.Key != null) && (pStage.Key.Length > 0))
            {
                aParam1.ResetKey(pStage.Key);
            }
            // Each field is copied only when the fresh object reports it as modifiable; a value
            // sent for a non-modifiable field is dropped without any error.
            if ((aParam1.Name.Modifiable == true))
            {
                // A null Name value leaves the library default in place, while its Tag is still
                // copied. From, To, Order and IsSystemStage have no such check, so their values
                // are always copied when modifiable.
                if ((pStage.Name.Value != null))
                {
                    aParam1.Name.Value = pStage.Name.Value;
                }
                aParam1.Name.Tag = pStage.Name.Tag;
            }
            if ((aParam1.From.Modifiable == true))
            {
                aParam1.From.Value = pStage.From.Value;
                aParam1.From.Tag = pStage.From.Tag;
            }
            if ((aParam1.To.Modifiable == true))
            {
                aParam1.To.Value = pStage.To.Value;
                aParam1.To.Tag = pStage.To.Tag;
            }
            if ((aParam1.Order.Modifiable == true))
            {
                aParam1.Order.Value = pStage.Order.Value;
                aParam1.Order.Tag = pStage.Order.Tag;
            }
            if ((aParam1.IsSystemStage.Modifiable == true))
            {
                aParam1.IsSystemStage.Value = pStage.IsSystemStage.Value;
                aParam1.IsSystemStage.Tag = pStage.IsSystemStage.Tag;
            }
            if ((pStage.OwnerAddressBook != null))
            {
                aParam1.OwnerAddressBook = pStage.OwnerAddressBook;
            }
            aSvc.InsertOpportunityStage(aParam1);
            // After the insert, every field and its metadata (limits, option-list settings,
            // mandatory and modifiable flags, labels) are written back into pStage. Because pStage
            // is passed by ref, the caller sees the stored state, including the key, IsOverlapping
            // and OwnerAddressBook as they stand after the insert.
            pStage.Name.MustBeUserOrGroupKey = aParam1.Name.MustBeUserOrGroupKey;
            pStage.Name.MustBeUserKey = aParam1.Name.MustBeUserKey;
            pStage.Name.MaximumCharacters = aParam1.Name.MaximumCharacters;
            pStage.Name.MinimumCharacters = aParam1.Name.MinimumCharacters;
            pStage.Name.Value = aParam1.Name.Value;
            pStage.Name.Key = aParam1.Name.Key;
            pStage.Name.OptionListDefined = aParam1.Name.OptionListDefined;
            pStage.Name.OptionListExclusive = aParam1.Name.OptionListExclusive;
            pStage.Name.Mandatory = aParam1.Name.Mandatory;
            pStage.Name.OptionListId = aParam1.Name.OptionListId;
            pStage.Name.ResourceId = aParam1.Name.ResourceId;
            pStage.Name.Modifiable = aParam1.Name.Modifiable;
            pStage.Name.FieldLabel = aParam1.Name.FieldLabel;
            pStage.Name.FieldName = aParam1.Name.FieldName;
            pStage.Name.Tag = aParam1.Name.Tag;
            pStage.From.Value = aParam1.From.Value;
            pStage.From.MaximumValue = aParam1.From.MaximumValue;
            pStage.From.MinimumValue = aParam1.From.MinimumValue;
            pStage.From.Key = aParam1.From.Key;
            pStage.From.OptionListDefined = aParam1.From.OptionListDefined;
            pStage.From.OptionListExclusive = aParam1.From.OptionListExclusive;
            pStage.From.Mandatory = aParam1.From.Mandatory;
            pStage.From.OptionListId = aParam1.From.OptionListId;
            pStage.From.ResourceId = aParam1.From.ResourceId;
            pStage.From.Modifiable = aParam1.From.Modifiable;
            pStage.From.FieldLabel = aParam1.From.FieldLabel;
            pStage.From.FieldName = aParam1.From.FieldName;
            pStage.From.Tag = aParam1.From.Tag;
            pStage.To.Value = aParam1.To.Value;
            pStage.To.MaximumValue = aParam1.To.MaximumValue;
            pStage.To.MinimumValue = aParam1.To.MinimumValue;
            pStage.To.Key = aParam1.To.Key;
            pStage.To.OptionListDefined = aParam1.To.OptionListDefined;
            pStage.To.OptionListExclusive = aParam1.To.OptionListExclusive;
            pStage.To.Mandatory = aParam1.To.Mandatory;
            pStage.To.OptionListId = aParam1.To.OptionListId;
            pStage.To.ResourceId = aParam1.To.ResourceId;
            pStage.To.Modifiable = aParam1.To.Modifiable;
            pStage.To.FieldLabel = aParam1.To.FieldLabel;
            pStage.To.FieldName = aParam1.To.FieldName;
            pStage.To.Tag = aParam1.To.Tag;
            pStage.Order.Value = aParam1.Order.Value;
            pStage.Order.MaximumValue = aParam1.Order.MaximumValue;
            pStage.Order.MinimumValue = aParam1.Order.MinimumValue;
            pStage.Order.Key = aParam1.Order.Key;
            pStage.Order.OptionListDefined = aParam1.Order.OptionListDefined;
            pStage.Order.OptionListExclusive = aParam1.Order.OptionListExclusive;
            pStage.Order.Mandatory = aParam1.Order.Mandatory;
            pStage.Order.OptionListId = aParam1.Order.OptionListId;
            pStage.Order.ResourceId = aParam1.Order.ResourceId;
            pStage.Order.Modifiable = aParam1.Order.Modifiable;
            pStage.Order.FieldLabel = aParam1.Order.FieldLabel;
            pStage.Order.FieldName = aParam1.Order.FieldName;
            pStage.Order.Tag = aParam1.Order.Tag;
            pStage.IsSystemStage.Value = aParam1.IsSystemStage.Value;
            pStage.IsSystemStage.Key = aParam1.IsSystemStage.Key;
            pStage.IsSystemStage.OptionListDefined = aParam1.IsSystemStage.OptionListDefined;
            pStage.IsSystemStage.OptionListExclusive = aParam1.IsSystemStage.OptionListExclusive;
            pStage.IsSystemStage.Mandatory = aParam1.IsSystemStage.Mandatory;
            pStage.IsSystemStage.OptionListId = aParam1.IsSystemStage.OptionListId;
            pStage.IsSystemStage.ResourceId = aParam1.IsSystemStage.ResourceId;
            pStage.IsSystemStage.Modifiable = aParam1.IsSystemStage.Modifiable;
            pStage.IsSystemStage.FieldLabel = aParam1.IsSystemStage.FieldLabel;
            pStage.IsSystemStage.FieldName = aParam1.IsSystemStage.FieldName;
            pStage.IsSystemStage.Tag = aParam1.IsSystemStage.Tag;
            pStage.IsOverlapping = aParam1.IsOverlapping;
            pStage.OwnerAddressBook = aParam1.OwnerAddressBook;
            // The key is copied back last, so the caller receives whatever key the stage holds
            // after InsertOpportunityStage.
            pStage.Key = aParam1.Key;
        }
        catch (MxException err)
        {
            // If the insert throws, the write-back never runs, so pStage still holds the caller's
            // original values.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
}
