/*
 * Exposes three SOAP web methods that each get the address book master, create an access object
 * from the caller's login string, set PopulateFieldLabels to false, and make one library call.
 * Results go back through ref parameters, and the bool return reports success. An MxException
 * becomes an ErrorMessage and a false return; any other exception propagates. The stage insert
 * copies the caller's stage into a library stage, inserts it, then copies every field's value and
 * metadata back so the client sees the stage as it stands after the insert.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the Q1 end date for fiscalYear as a string through ReturnValue; on an MxException,
    /// ReturnValue keeps whatever the caller passed in because it is a ref parameter.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        // An out parameter must be assigned on every path, so it starts as null, which callers can
        // read as "no error" when the method returns true.
        errMsg = null;
        try
        {
            AddressBookMaster aABMaster = this.GetAddressBookMaster();
            NoteAccess aNoteAccess = aABMaster.CreateNoteAccess(sLoginString);
            // Set before the access object is used; all three methods configure it the same way.
            aNoteAccess.PopulateFieldLabels = false;
            ReturnValue = aNoteAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException err)
        {
            // Only MxException is converted here; other exception types escape to the ASMX
            // pipeline, which reports them to the client as a SOAP fault instead of a false
            // return.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
    
    /// <summary>
    /// Same flow as the Q1 method, calling GetQ3StartDate on a territory access object instead.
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
    
    /// <summary>
    /// On success pStage is overwritten with the stored stage, including its key; on an MxException
    /// pStage keeps the caller's values if the failure happens before the copy-back starts.
    /// </summary>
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
            Valraria.Data.OpportunityStage mxStage = new Valraria.Data.OpportunityStage();
            // A null or empty key is skipped, so the new library object keeps its own default key;
            // for example, Key "" leaves ResetKey uncalled. A null pStage throws
            // NullReferenceException here, which is not caught.
            if ((pStage.Key != null) && (pStage.Key.Length > 0))
            {
                mxStage.ResetKey(pStage.Key);
            }
            // Each field is copied only when the fresh library object reports it modifiable; a
            // non-modifiable field keeps the library default and ignores the caller's value.
            if ((mxStage.Name.Modifiable == true))
            {
                // Name.Value is copied only when non-null, so a null name leaves the library
                // default in place, while Tag is copied regardless. From, To, Order and
                // IsSystemStage copy their values unconditionally.
                if ((pStage.Name.Value != null))
                {
                    mxStage.Name.Value = pStage.Name.Value;
                }
                mxStage.Name.Tag = pStage.Name.Tag;
            }
            if ((mxStage.From.Modifiable == true))
            {
                mxStage.From.Value = pStage.From.Value;
                mxStage.From.Tag = pStage.From.Tag;
            }
            if ((mxStage.To.Modifiable == true))
            {
                mxStage.To.Value = pStage.To.Value;
                mxStage.To.Tag = pStage.To.Tag;
            }
            if ((mxStage.Order.Modifiable == true))
            {
                mxStage.Order.Value = pStage.Order.Value;
                mxStage.Order.Tag = pStage.Order.Tag;
            }
            if ((mxStage.IsSystemStage.Modifiable == true))
            {
                mxStage.IsSystemStage.Value = pStage.IsSystemStage.Value;
                mxStage.IsSystemStage.Tag = pStage.IsSystemStage.Tag;
            }
            // The owner is overwritten only when the caller supplies one; otherwise the library
            // object's own value stands.
            if ((pStage.OwnerAddressBook != null))
            {
                mxStage.OwnerAddressBook = pStage.OwnerAddressBook;
            }
            // The copy-back below runs only if this call returns normally, so mxStage already
            // holds any values the insert changed.
            aSvc.InsertOpportunityStage(mxStage);
            // Name returns character-length and user/group-key constraints, From, To and Order
            // return minimum and maximum values, and IsSystemStage returns neither, matching what
            // each field type exposes.
            pStage.Name.MustBeUserOrGroupKey = mxStage.Name.MustBeUserOrGroupKey;
            pStage.Name.MustBeUserKey = mxStage.Name.MustBeUserKey;
            pStage.Name.MaximumCharacters = mxStage.Name.MaximumCharacters;
            pStage.Name.MinimumCharacters = mxStage.Name.MinimumCharacters;
            pStage.Name.Value = mxStage.Name.Value;
            pStage.Name.Key = mxStage.Name.Key;
            pStage.Name.OptionListDefined = mxStage.Name.OptionListDefined;
            pStage.Name.OptionListExclusive = mxStage.Name.OptionListExclusive;
            pStage.Name.Mandatory = mxStage.Name.Mandatory;
            pStage.Name.OptionListId = mxStage.Name.OptionListId;
            pStage.Name.ResourceId = mxStage.Name.ResourceId;
            pStage.Name.Modifiable = mxStage.Name.Modifiable;
            pStage.Name.FieldLabel = mxStage.Name.FieldLabel;
            pStage.Name.FieldName = mxStage.Name.FieldName;
            pStage.Name.Tag = mxStage.Name.Tag;
            pStage.From.Value = mxStage.From.Value;
            pStage.From.MaximumValue = mxStage.From.MaximumValue;
            pStage.From.MinimumValue = mxStage.From.MinimumValue;
            pStage.From.Key = mxStage.From.Key;
            pStage.From.OptionListDefined = mxStage.From.OptionListDefined;
            pStage.From.OptionListExclusive = mxStage.From.OptionListExclusive;
            pStage.From.Mandatory = mxStage.From.Mandatory;
            pStage.From.OptionListId = mxStage.From.OptionListId;
            pStage.From.ResourceId = mxStage.From.ResourceId;
            pStage.From.Modifiable = mxStage.From.Modifiable;
            pStage.From.FieldLabel = mxStage.From.FieldLabel;
            pStage.From.FieldName = mxStage.From.FieldName;
            pStage.From.Tag = mxStage.From.Tag;
            pStage.To.Value = mxStage.To.Value;
            pStage.To.MaximumValue = mxStage.To.MaximumValue;
            pStage.To.MinimumValue = mxStage.To.MinimumValue;
            pStage.To.Key = mxStage.To.Key;
            pStage.To.OptionListDefined = mxStage.To.OptionListDefined;
            pStage.To.OptionListExclusive = mxStage.To.OptionListExclusive;
            pStage.To.Mandatory = mxStage.To.Mandatory;
            pStage.To.OptionListId = mxStage.To.OptionListId;
            pStage.To.ResourceId = mxStage.To.ResourceId;
            pStage.To.Modifiable = mxStage.To.Modifiable;
            pStage.To.FieldLabel = mxStage.To.FieldLabel;
            pStage.To.FieldName = mxStage.To.FieldName;
            pStage.To.Tag = mxStage.To.Tag;
            pStage.Order.Value = mxStage.Order.Value;
            pStage.Order.MaximumValue = mxStage.Order.MaximumValue;
            pStage.Order.MinimumValue = mxStage.Order.MinimumValue;
            pStage.Order.Key = mxStage.Order.Key;
            pStage.Order.OptionListDefined = mxStage.Order.OptionListDefined;
            pStage.Order.OptionListExclusive = mxStage.Order.OptionListExclusive;
            pStage.Order.Mandatory = mxStage.Order.Mandatory;
            pStage.Order.OptionListId = mxStage.Order.OptionListId;
            pStage.Order.ResourceId = mxStage.Order.ResourceId;
            pStage.Order.Modifiable = mxStage.Order.Modifiable;
            pStage.Order.FieldLabel = mxStage.Order.FieldLabel;
            pStage.Order.FieldName = mxStage.Order.FieldName;
            pStage.Order.Tag = mxStage.Order.Tag;
            pStage.IsSystemStage.Value = mxStage.IsSystemStage.Value;
            pStage.IsSystemStage.Key = mxStage.IsSystemStage.Key;
            pStage.IsSystemStage.OptionListDefined = mxStage.IsSystemStage.OptionListDefined;
            pStage.IsSystemStage.OptionListExclusive = mxStage.IsSystemStage.OptionListExclusive;
            pStage.IsSystemStage.Mandatory = mxStage.IsSystemStage.Mandatory;
            pStage.IsSystemStage.OptionListId = mxStage.IsSystemStage.OptionListId;
            pStage.IsSystemStage.ResourceId = mxStage.IsSystemStage.ResourceId;
            pStage.IsSystemStage.Modifiable = mxStage.IsSystemStage.Modifiable;
            pStage.IsSystemStage.FieldLabel = mxStage.IsSystemStage.FieldLabel;
            pStage.IsSystemStage.FieldName = mxStage.IsSystemStage.FieldName;
            pStage.IsSystemStage.Tag = mxStage.IsSystemStage.Tag;
            // IsOverlapping is only read back and is never sent in, so whatever the client sets on
            // it before the call is ignored.
            pStage.IsOverlapping = mxStage.IsOverlapping;
            pStage.OwnerAddressBook = mxStage.OwnerAddressBook;
            // The key comes back last; after a successful insert it identifies the stored stage
            // for later calls.
            pStage.Key = mxStage.Key;
        }
        catch (MxException err)
        {
            // Detail and Message are copied from the exception so the client gets both through the
            // out parameter alongside the false return.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return returnValue;
    }
}
