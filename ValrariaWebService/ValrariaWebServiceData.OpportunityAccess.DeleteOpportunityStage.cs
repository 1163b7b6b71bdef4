/*
 * Publishes three Valraria.Data operations as SOAP web methods on a partial web service class.
 * Each method takes the same path: it gets the AddressBookMaster, creates an access object from
 * the caller's login string, turns PopulateFieldLabels off, makes one data-layer call, and copies
 * the result member by member into its ref parameter. The delete method first copies the caller's
 * stage into a fresh Valraria.Data object and then copies that object back afterwards. An
 * MxException becomes a false return plus an ErrorMessage. Other exceptions are not caught here
 * and leave the web method.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;


/// <summary>
/// This Web Service contains utility classes in the Valraria.Data Assembly
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    


    /// <summary>
    /// Deletes an opportunity stage for the given login. The stage arrives by ref, so the caller
    /// gets back the stage as the data layer left it. Returns true on success with errMsg null.
    /// Returns false with errMsg filled when an MxException is thrown. pStage and each of its field
    /// objects must be non-null, because their members are read without checks.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessDeleteOpportunityStage(string sLoginString, ref OpportunityStage pStage, out ErrorMessage errMsg)
    {
        // Starts as success; only the MxException handler sets it to false. An exception of any
        // other type leaves the method without reaching the return.
        bool ret = true;
        // The out parameter must be assigned on every path, so it is set to null here. A null
        // errMsg together with a true return is the success signal.
        errMsg = null;
        try
        {
            // Each call builds a new access object from the login string. No access object is kept
            // between web method calls.
            AddressBookMaster tAddressBookMaster = GetAddressBookMaster();
            OpportunityAccess tOpportunityAccess = tAddressBookMaster.CreateOpportunityAccess(sLoginString);
            // Set before the delete call, so it is in force for that call and for the field values
            // copied back afterwards.
            tOpportunityAccess.PopulateFieldLabels = false;
            // A fresh data-layer stage is filled from the caller's copy. Its own Modifiable flags,
            // not the caller's, decide which values are taken.
            Valraria.Data.OpportunityStage doStage = new Valraria.Data.OpportunityStage();
					// The key is applied only when it is non-null and has at least one character.
					// A null or zero-length key leaves doStage with whatever key its constructor
					// gave it.
					if (pStage.Key != null&&pStage.Key.Length>0)  { doStage.ResetKey(pStage.Key); }
					// Name is taken only when the fresh object marks it Modifiable. A null Name
					// value is skipped, so doStage keeps its own default, while the Tag is still
					// copied. For example, Name.Value null with Tag "x" gives doStage the default
					// name and Tag "x".
					if (doStage.Name.Modifiable) { if (pStage.Name.Value!=null){ doStage.Name.Value = pStage.Name.Value; } doStage.Name.Tag = pStage.Name.Tag; }
					// From, To, Order and IsSystemStage each follow the same Modifiable check but
					// copy the value without a null test.
					if (doStage.From.Modifiable) { doStage.From.Value = pStage.From.Value; doStage.From.Tag= pStage.From.Tag; } 
					if (doStage.To.Modifiable) { doStage.To.Value = pStage.To.Value; doStage.To.Tag= pStage.To.Tag; } 
					if (doStage.Order.Modifiable) { doStage.Order.Value = pStage.Order.Value; doStage.Order.Tag= pStage.Order.Tag; } 
					if (doStage.IsSystemStage.Modifiable) { doStage.IsSystemStage.Value = pStage.IsSystemStage.Value; doStage.IsSystemStage.Tag= pStage.IsSystemStage.Tag; } 
					// A null OwnerAddressBook from the caller is ignored, so doStage keeps its own
					// value. Only a non-null one replaces it.
					if (pStage.OwnerAddressBook != null) { doStage.OwnerAddressBook = pStage.OwnerAddressBook; } 
        		// If this throws an MxException, none of the copy-back below runs, and pStage
        		// reaches the caller exactly as it was sent.
        		tOpportunityAccess.DeleteOpportunityStage(doStage);
					// From here the whole state of doStage after the delete is written back into
					// pStage. This covers each field's value, Key, tag, limits and option-list
					// metadata, and it overwrites what the caller sent, including Modifiable.
					pStage.Name.Modifiable = doStage.Name.Modifiable;
					// Only the text field Name carries the user/group key rules and character
					// limits. The numeric fields below carry MinimumValue and MaximumValue
					// instead.
					pStage.Name.MustBeUserOrGroupKey = doStage.Name.MustBeUserOrGroupKey;
					pStage.Name.MustBeUserKey = doStage.Name.MustBeUserKey;
					pStage.Name.MaximumCharacters = doStage.Name.MaximumCharacters;
					pStage.Name.MinimumCharacters = doStage.Name.MinimumCharacters;
					pStage.Name.Value = doStage.Name.Value;
					pStage.Name.Key = doStage.Name.Key;
					pStage.Name.OptionListDefined = doStage.Name.OptionListDefined;
					pStage.Name.OptionListExclusive = doStage.Name.OptionListExclusive;
					pStage.Name.Mandatory = doStage.Name.Mandatory;
					pStage.Name.OptionListId = doStage.Name.OptionListId;
					pStage.Name.ResourceId = doStage.Name.ResourceId;
					pStage.Name.FieldLabel = doStage.Name.FieldLabel;
					pStage.Name.FieldName = doStage.Name.FieldName;
					pStage.Name.Tag = doStage.Name.Tag;
					// From gets the same copy-back as Name, except that it uses value limits
					// rather than character limits.
					pStage.From.Modifiable = doStage.From.Modifiable; 
					pStage.From.Value= doStage.From.Value; 
					pStage.From.MaximumValue= doStage.From.MaximumValue; 
					pStage.From.MinimumValue= doStage.From.MinimumValue; 
					pStage.From.Key = doStage.From.Key;
					pStage.From.OptionListDefined = doStage.From.OptionListDefined;
					pStage.From.OptionListExclusive = doStage.From.OptionListExclusive;
					pStage.From.Mandatory = doStage.From.Mandatory;
					pStage.From.OptionListId = doStage.From.OptionListId;
					pStage.From.ResourceId = doStage.From.ResourceId;
					pStage.From.FieldLabel = doStage.From.FieldLabel;
					pStage.From.FieldName = doStage.From.FieldName;
					pStage.From.Tag = doStage.From.Tag;
					pStage.To.Modifiable = doStage.To.Modifiable; 
					pStage.To.Value= doStage.To.Value; 
					pStage.To.MaximumValue= doStage.To.MaximumValue; 
					pStage.To.MinimumValue= doStage.To.MinimumValue; 
					pStage.To.Key = doStage.To.Key;
					pStage.To.OptionListDefined = doStage.To.OptionListDefined;
					pStage.To.OptionListExclusive = doStage.To.OptionListExclusive;
					pStage.To.Mandatory = doStage.To.Mandatory;
					pStage.To.OptionListId = doStage.To.OptionListId;
					pStage.To.ResourceId = doStage.To.ResourceId;
					pStage.To.FieldLabel = doStage.To.FieldLabel;
					pStage.To.FieldName = doStage.To.FieldName;
					pStage.To.Tag = doStage.To.Tag;
					pStage.Order.Modifiable = doStage.Order.Modifiable; 
					pStage.Order.Value= doStage.Order.Value; 
					pStage.Order.MaximumValue= doStage.Order.MaximumValue; 
					pStage.Order.MinimumValue= doStage.Order.MinimumValue; 
					pStage.Order.Key = doStage.Order.Key;
					pStage.Order.OptionListDefined = doStage.Order.OptionListDefined;
					pStage.Order.OptionListExclusive = doStage.Order.OptionListExclusive;
					pStage.Order.Mandatory = doStage.Order.Mandatory;
					pStage.Order.OptionListId = doStage.Order.OptionListId;
					pStage.Order.ResourceId = doStage.Order.ResourceId;
					pStage.Order.FieldLabel = doStage.Order.FieldLabel;
					pStage.Order.FieldName = doStage.Order.FieldName;
					pStage.Order.Tag = doStage.Order.Tag;
					// IsSystemStage copies no limits of either kind, only its value, key, tag,
					// option-list, label and flag members.
					pStage.IsSystemStage.Modifiable = doStage.IsSystemStage.Modifiable;
					pStage.IsSystemStage.Value = doStage.IsSystemStage.Value; 
					pStage.IsSystemStage.Key = doStage.IsSystemStage.Key;
					pStage.IsSystemStage.OptionListDefined = doStage.IsSystemStage.OptionListDefined;
					pStage.IsSystemStage.OptionListExclusive = doStage.IsSystemStage.OptionListExclusive;
					pStage.IsSystemStage.Mandatory = doStage.IsSystemStage.Mandatory;
					pStage.IsSystemStage.OptionListId = doStage.IsSystemStage.OptionListId;
					pStage.IsSystemStage.ResourceId = doStage.IsSystemStage.ResourceId;
					pStage.IsSystemStage.FieldLabel = doStage.IsSystemStage.FieldLabel;
					pStage.IsSystemStage.FieldName = doStage.IsSystemStage.FieldName;
					pStage.IsSystemStage.Tag = doStage.IsSystemStage.Tag;
					// IsOverlapping is only copied back out; the caller's value is never sent into
					// doStage before the delete.
					pStage.IsOverlapping= doStage.IsOverlapping;
					// These overwrite the caller's values unconditionally. A null OwnerAddressBook
					// left in doStage therefore comes back as null even when the caller sent one.
					pStage.OwnerAddressBook = doStage.OwnerAddressBook; 
					pStage.Key= doStage.Key; 
        }
        catch (MxException e)
        {
            // Only MxException is translated. Its ErrorDetail and ErrorMessage become the Detail
            // and Message of a new ErrorMessage returned through errMsg.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True unless the handler above ran.
        return ret;
    }
    

    /// <summary>
    /// Reads the key field definition list named by sKeyFieldListKey for the entry type iEntryType.
    /// The result is copied into ReturnValue. On success it returns true with errMsg null; on an
    /// MxException it returns false with errMsg filled.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadKeyFieldDefinitionList(string sLoginString, string sKeyFieldListKey, int iEntryType, ref KeyFieldDefinitionList ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        // Assigned first so the out parameter is set even when the read fails.
        errMsg = null;
        try
        {
            AddressBookMaster tAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess tDetailFieldAccess = tAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            // Turned off before the read, so the FieldLabel members copied below are whatever the
            // read leaves in them.
            tDetailFieldAccess.PopulateFieldLabels = false;
            Valraria.Data.KeyFieldDefinitionList doReturnValue;
            // If this throws an MxException, ReturnValue is never reassigned and the caller gets
            // back the object it sent.
            doReturnValue = tDetailFieldAccess.ReadKeyFieldDefinitionList(sKeyFieldListKey, iEntryType);
            // The incoming ReturnValue is discarded and replaced. Nothing the caller put in it is
            // read.
            ReturnValue = new KeyFieldDefinitionList( );
            // Owner, Name, Creator, RequestedBy and LastModifiedBy are each copied with the same
            // set of text-field members: key rules, character limits, value, key, option-list
            // data, mandatory and modifiable flags, label, name and tag.
            ReturnValue.Owner.MustBeUserOrGroupKey = doReturnValue.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = doReturnValue.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = doReturnValue.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = doReturnValue.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = doReturnValue.Owner.Value;
            ReturnValue.Owner.Key = doReturnValue.Owner.Key;
            ReturnValue.Owner.OptionListDefined = doReturnValue.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = doReturnValue.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = doReturnValue.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = doReturnValue.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = doReturnValue.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = doReturnValue.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = doReturnValue.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = doReturnValue.Owner.FieldName;
            ReturnValue.Owner.Tag = doReturnValue.Owner.Tag;
            ReturnValue.Name.MustBeUserOrGroupKey = doReturnValue.Name.MustBeUserOrGroupKey;
            ReturnValue.Name.MustBeUserKey = doReturnValue.Name.MustBeUserKey;
            ReturnValue.Name.MaximumCharacters = doReturnValue.Name.MaximumCharacters;
            ReturnValue.Name.MinimumCharacters = doReturnValue.Name.MinimumCharacters;
            ReturnValue.Name.Value = doReturnValue.Name.Value;
            ReturnValue.Name.Key = doReturnValue.Name.Key;
            ReturnValue.Name.OptionListDefined = doReturnValue.Name.OptionListDefined;
            ReturnValue.Name.OptionListExclusive = doReturnValue.Name.OptionListExclusive;
            ReturnValue.Name.Mandatory = doReturnValue.Name.Mandatory;
            ReturnValue.Name.OptionListId = doReturnValue.Name.OptionListId;
            ReturnValue.Name.ResourceId = doReturnValue.Name.ResourceId;
            ReturnValue.Name.Modifiable = doReturnValue.Name.Modifiable;
            ReturnValue.Name.FieldLabel = doReturnValue.Name.FieldLabel;
            ReturnValue.Name.FieldName = doReturnValue.Name.FieldName;
            ReturnValue.Name.Tag = doReturnValue.Name.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = doReturnValue.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = doReturnValue.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = doReturnValue.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = doReturnValue.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = doReturnValue.Creator.Value;
            ReturnValue.Creator.Key = doReturnValue.Creator.Key;
            ReturnValue.Creator.OptionListDefined = doReturnValue.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = doReturnValue.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = doReturnValue.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = doReturnValue.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = doReturnValue.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = doReturnValue.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = doReturnValue.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = doReturnValue.Creator.FieldName;
            ReturnValue.Creator.Tag = doReturnValue.Creator.Tag;
            ReturnValue.RequestedBy.MustBeUserOrGroupKey = doReturnValue.RequestedBy.MustBeUserOrGroupKey;
            ReturnValue.RequestedBy.MustBeUserKey = doReturnValue.RequestedBy.MustBeUserKey;
            ReturnValue.RequestedBy.MaximumCharacters = doReturnValue.RequestedBy.MaximumCharacters;
            ReturnValue.RequestedBy.MinimumCharacters = doReturnValue.RequestedBy.MinimumCharacters;
            ReturnValue.RequestedBy.Value = doReturnValue.RequestedBy.Value;
            ReturnValue.RequestedBy.Key = doReturnValue.RequestedBy.Key;
            ReturnValue.RequestedBy.OptionListDefined = doReturnValue.RequestedBy.OptionListDefined;
            ReturnValue.RequestedBy.OptionListExclusive = doReturnValue.RequestedBy.OptionListExclusive;
            ReturnValue.RequestedBy.Mandatory = doReturnValue.RequestedBy.Mandatory;
            ReturnValue.RequestedBy.OptionListId = doReturnValue.RequestedBy.OptionListId;
            ReturnValue.RequestedBy.ResourceId = doReturnValue.RequestedBy.ResourceId;
            ReturnValue.RequestedBy.Modifiable = doReturnValue.RequestedBy.Modifiable;
            ReturnValue.RequestedBy.FieldLabel = doReturnValue.RequestedBy.FieldLabel;
            ReturnValue.RequestedBy.FieldName = doReturnValue.RequestedBy.FieldName;
            ReturnValue.RequestedBy.Tag = doReturnValue.RequestedBy.Tag;
            // The two date fields copy NullPossible and the separate TimeValue and DateValue along
            // with Value, then their own key, option-list, label and tag members.
            ReturnValue.CreationDate.NullPossible = doReturnValue.CreationDate.NullPossible;
            ReturnValue.CreationDate.TimeValue = doReturnValue.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = doReturnValue.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = doReturnValue.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime, not from
            // the object that was read. Every date field returned by these methods therefore
            // carries the same patterns.
            ReturnValue.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CreationDate.Key = doReturnValue.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = doReturnValue.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = doReturnValue.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = doReturnValue.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = doReturnValue.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = doReturnValue.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = doReturnValue.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = doReturnValue.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = doReturnValue.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = doReturnValue.CreationDate.Tag;
            ReturnValue.LastModifiedDate.NullPossible = doReturnValue.LastModifiedDate.NullPossible;
            ReturnValue.LastModifiedDate.TimeValue = doReturnValue.LastModifiedDate.TimeValue;
            ReturnValue.LastModifiedDate.DateValue = doReturnValue.LastModifiedDate.DateValue;
            ReturnValue.LastModifiedDate.Value = doReturnValue.LastModifiedDate.Value;
            ReturnValue.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            ReturnValue.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            ReturnValue.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifiedDate.Key = doReturnValue.LastModifiedDate.Key;
            ReturnValue.LastModifiedDate.OptionListDefined = doReturnValue.LastModifiedDate.OptionListDefined;
            ReturnValue.LastModifiedDate.OptionListExclusive = doReturnValue.LastModifiedDate.OptionListExclusive;
            ReturnValue.LastModifiedDate.Mandatory = doReturnValue.LastModifiedDate.Mandatory;
            ReturnValue.LastModifiedDate.OptionListId = doReturnValue.LastModifiedDate.OptionListId;
            ReturnValue.LastModifiedDate.ResourceId = doReturnValue.LastModifiedDate.ResourceId;
            ReturnValue.LastModifiedDate.Modifiable = doReturnValue.LastModifiedDate.Modifiable;
            ReturnValue.LastModifiedDate.FieldLabel = doReturnValue.LastModifiedDate.FieldLabel;
            ReturnValue.LastModifiedDate.FieldName = doReturnValue.LastModifiedDate.FieldName;
            ReturnValue.LastModifiedDate.Tag = doReturnValue.LastModifiedDate.Tag;
            ReturnValue.LastModifiedBy.MustBeUserOrGroupKey = doReturnValue.LastModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.LastModifiedBy.MustBeUserKey = doReturnValue.LastModifiedBy.MustBeUserKey;
            ReturnValue.LastModifiedBy.MaximumCharacters = doReturnValue.LastModifiedBy.MaximumCharacters;
            ReturnValue.LastModifiedBy.MinimumCharacters = doReturnValue.LastModifiedBy.MinimumCharacters;
            ReturnValue.LastModifiedBy.Value = doReturnValue.LastModifiedBy.Value;
            ReturnValue.LastModifiedBy.Key = doReturnValue.LastModifiedBy.Key;
            ReturnValue.LastModifiedBy.OptionListDefined = doReturnValue.LastModifiedBy.OptionListDefined;
            ReturnValue.LastModifiedBy.OptionListExclusive = doReturnValue.LastModifiedBy.OptionListExclusive;
            ReturnValue.LastModifiedBy.Mandatory = doReturnValue.LastModifiedBy.Mandatory;
            ReturnValue.LastModifiedBy.OptionListId = doReturnValue.LastModifiedBy.OptionListId;
            ReturnValue.LastModifiedBy.ResourceId = doReturnValue.LastModifiedBy.ResourceId;
            ReturnValue.LastModifiedBy.Modifiable = doReturnValue.LastModifiedBy.Modifiable;
            ReturnValue.LastModifiedBy.FieldLabel = doReturnValue.LastModifiedBy.FieldLabel;
            ReturnValue.LastModifiedBy.FieldName = doReturnValue.LastModifiedBy.FieldName;
            ReturnValue.LastModifiedBy.Tag = doReturnValue.LastModifiedBy.Tag;
            // The list-level members DisplayName, OwnerAddressBook and Key are copied last, after
            // the per-field data.
            ReturnValue.DisplayName = doReturnValue.DisplayName;
            ReturnValue.OwnerAddressBook = doReturnValue.OwnerAddressBook; 
            ReturnValue.Key= doReturnValue.Key; 
        }
        catch (MxException e)
        {
            // Same translation as in the delete method: only MxException is caught, and it is
            // reported through errMsg with a false return.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True unless the handler above ran.
        return ret;
    }
    

    /// <summary>
    /// Loads the current user's hotlist column setup, which the data layer returns as an MxInteger.
    /// The result is copied into ReturnValue. It returns true on success and false with errMsg
    /// filled on an MxException.
    /// </summary>
    [WebMethod]
    public bool UserAccessLoadHotlistColumnSetup(string sLoginString, ref MxInteger ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        // Set first because every path must assign the out parameter.
        errMsg = null;
        try
        {
            AddressBookMaster tAddressBookMaster = GetAddressBookMaster();
            UserAccess tUserAccess = tAddressBookMaster.CreateUserAccess(sLoginString);
            // Turned off before the load, so FieldLabel below holds whatever the load leaves
            // there.
            tUserAccess.PopulateFieldLabels = false;
            Valraria.Data.MxInteger doReturnValue;
            // No argument besides the login string used to create the access object selects whose
            // setup is loaded. If the load throws an MxException, ReturnValue stays as the caller
            // sent it.
            doReturnValue = tUserAccess.LoadHotlistColumnSetup();
            // The caller's ReturnValue is replaced, not updated. Only the members copied below
            // carry data back.
            ReturnValue = new MxInteger( );
            // Value travels with its MinimumValue and MaximumValue, so the client receives the
            // allowed range along with the number.
            ReturnValue.Value = doReturnValue.Value; 
            ReturnValue.MaximumValue = doReturnValue.MaximumValue; 
            ReturnValue.MinimumValue = doReturnValue.MinimumValue; 
            ReturnValue.Key = doReturnValue.Key;
            ReturnValue.OptionListDefined = doReturnValue.OptionListDefined;
            ReturnValue.OptionListExclusive = doReturnValue.OptionListExclusive;
            ReturnValue.Mandatory = doReturnValue.Mandatory;
            ReturnValue.OptionListId = doReturnValue.OptionListId;
            ReturnValue.ResourceId = doReturnValue.ResourceId;
            ReturnValue.Modifiable = doReturnValue.Modifiable;
            ReturnValue.FieldLabel = doReturnValue.FieldLabel;
            ReturnValue.FieldName = doReturnValue.FieldName;
            ReturnValue.Tag = doReturnValue.Tag;
        }
        catch (MxException e)
        {
            // The MxException's ErrorDetail and ErrorMessage become errMsg, and the method reports
            // failure by returning false.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // True unless the handler above ran.
        return ret;
    }
    
}
