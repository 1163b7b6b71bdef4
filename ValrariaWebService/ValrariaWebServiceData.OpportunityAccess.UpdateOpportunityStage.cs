/*
 * Exposes Valraria.Data operations as web methods on a partial web service class, each built the
 * same way. A method gets an access object, usually from GetAddressBookMaster and a Create*Access
 * call that takes the caller's login string, turns off PopulateFieldLabels, makes one data call,
 * and copies the result into its ref or out parameters. An MxException becomes an ErrorMessage
 * holding its Message and Detail, and the method returns false; no other exception type is caught.
 * Option lists are copied entry by entry into Option arrays, and the stage update copies editable
 * values in and full field metadata back out.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Updates an opportunity stage from the caller's pStage by building a fresh
    /// Valraria.Data.OpportunityStage and filling it from the input. Client values are copied only
    /// into fields the server-side object reports as modifiable. After the update, every field
    /// attribute, the overlap flag, the owner and the key are copied back into pStage so the caller
    /// sees the stored result.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool OpportunityAccessUpdateOpportunityStage(
        string sLoginString
      , ref OpportunityStage pStage
      , out ErrorMessage errMsg
    ) {
        // Starts as true and is set to false only in the catch block. errMsg is an out parameter,
        // so it must be assigned on every path; null here means no error.
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OpportunityAccess oAccess = oAddressBookMaster.CreateOpportunityAccess(sLoginString);
            // Set on the access object before any data call is made through it.
            oAccess.PopulateFieldLabels = false;
            Valraria.Data.OpportunityStage oMxpOpportunityStage = new Valraria.Data.OpportunityStage();
            // A null or empty key skips ResetKey, so the new object keeps whatever key its
            // constructor gave it. For example, a caller sending Key = "" does not reset the key.
            if( pStage.Key != null && pStage.Key.Length > 0 ) {
                oMxpOpportunityStage.ResetKey( pStage.Key );                
            }      
            // The Modifiable check reads the server-side object, not pStage, so a client cannot
            // force a write into a field the data layer locks. A null Name value leaves the
            // object's default name in place, but the Tag is still copied.
            if( oMxpOpportunityStage.Name.Modifiable ) {
                if( pStage.Name.Value != null ) {
                    oMxpOpportunityStage.Name.Value = pStage.Name.Value;
                }
                oMxpOpportunityStage.Name.Tag = pStage.Name.Tag;
            }
            // Unlike Name, the From, To, Order and IsSystemStage values are copied without a null
            // check whenever the field is modifiable.
            if( oMxpOpportunityStage.From.Modifiable ) {
                oMxpOpportunityStage.From.Value = pStage.From.Value;
                oMxpOpportunityStage.From.Tag = pStage.From.Tag;
            }
            if( oMxpOpportunityStage.To.Modifiable ) {
                oMxpOpportunityStage.To.Value = pStage.To.Value;
                oMxpOpportunityStage.To.Tag = pStage.To.Tag;
            }
            if( oMxpOpportunityStage.Order.Modifiable ) {
                oMxpOpportunityStage.Order.Value = pStage.Order.Value;
                oMxpOpportunityStage.Order.Tag = pStage.Order.Tag;
            }
            if( oMxpOpportunityStage.IsSystemStage.Modifiable ) {
                oMxpOpportunityStage.IsSystemStage.Value = pStage.IsSystemStage.Value;
                oMxpOpportunityStage.IsSystemStage.Tag = pStage.IsSystemStage.Tag;
            }
            // The owner address book is replaced only when the caller supplies one; otherwise the
            // new object's own value stays.
            if( pStage.OwnerAddressBook != null ) {
                oMxpOpportunityStage.OwnerAddressBook = pStage.OwnerAddressBook;
            }
            // If this throws an MxException, none of the copy-back below runs, so pStage returns
            // to the caller holding the values it sent.
            oAccess.UpdateOpportunityStage( oMxpOpportunityStage );   
            //update the attributes of the record
            pStage.Name.Modifiable = oMxpOpportunityStage.Name.Modifiable;
            // Name carries text attributes (MustBeUserOrGroupKey, MustBeUserKey,
            // MinimumCharacters, MaximumCharacters). From, To and Order carry MinimumValue and
            // MaximumValue instead, and IsSystemStage carries neither. Keep these groups matched
            // to each field's type when adding attributes.
            pStage.Name.MustBeUserOrGroupKey = oMxpOpportunityStage.Name.MustBeUserOrGroupKey;
            pStage.Name.MustBeUserKey = oMxpOpportunityStage.Name.MustBeUserKey;
            pStage.Name.MaximumCharacters = oMxpOpportunityStage.Name.MaximumCharacters;
            pStage.Name.MinimumCharacters = oMxpOpportunityStage.Name.MinimumCharacters;
            pStage.Name.Value = oMxpOpportunityStage.Name.Value;
            pStage.Name.Key = oMxpOpportunityStage.Name.Key;
            pStage.Name.OptionListDefined = oMxpOpportunityStage.Name.OptionListDefined;
            pStage.Name.OptionListExclusive = oMxpOpportunityStage.Name.OptionListExclusive;
            pStage.Name.Mandatory = oMxpOpportunityStage.Name.Mandatory;
            pStage.Name.OptionListId = oMxpOpportunityStage.Name.OptionListId;
            pStage.Name.ResourceId = oMxpOpportunityStage.Name.ResourceId;
            pStage.Name.FieldLabel = oMxpOpportunityStage.Name.FieldLabel;
            pStage.Name.FieldName = oMxpOpportunityStage.Name.FieldName;
            pStage.Name.Tag = oMxpOpportunityStage.Name.Tag;
            pStage.From.Modifiable = oMxpOpportunityStage.From.Modifiable;
            pStage.From.Value = oMxpOpportunityStage.From.Value;
            pStage.From.MaximumValue = oMxpOpportunityStage.From.MaximumValue;
            pStage.From.MinimumValue = oMxpOpportunityStage.From.MinimumValue;
            pStage.From.Key = oMxpOpportunityStage.From.Key;
            pStage.From.OptionListDefined = oMxpOpportunityStage.From.OptionListDefined;
            pStage.From.OptionListExclusive = oMxpOpportunityStage.From.OptionListExclusive;
            pStage.From.Mandatory = oMxpOpportunityStage.From.Mandatory;
            pStage.From.OptionListId = oMxpOpportunityStage.From.OptionListId;
            pStage.From.ResourceId = oMxpOpportunityStage.From.ResourceId;
            pStage.From.FieldLabel = oMxpOpportunityStage.From.FieldLabel;
            pStage.From.FieldName = oMxpOpportunityStage.From.FieldName;
            pStage.From.Tag = oMxpOpportunityStage.From.Tag;
            pStage.To.Modifiable = oMxpOpportunityStage.To.Modifiable;
            pStage.To.Value = oMxpOpportunityStage.To.Value;
            pStage.To.MaximumValue = oMxpOpportunityStage.To.MaximumValue;
            pStage.To.MinimumValue = oMxpOpportunityStage.To.MinimumValue;
            pStage.To.Key = oMxpOpportunityStage.To.Key;
            pStage.To.OptionListDefined = oMxpOpportunityStage.To.OptionListDefined;
            pStage.To.OptionListExclusive = oMxpOpportunityStage.To.OptionListExclusive;
            pStage.To.Mandatory = oMxpOpportunityStage.To.Mandatory;
            pStage.To.OptionListId = oMxpOpportunityStage.To.OptionListId;
            pStage.To.ResourceId = oMxpOpportunityStage.To.ResourceId;
            pStage.To.FieldLabel = oMxpOpportunityStage.To.FieldLabel;
            pStage.To.FieldName = oMxpOpportunityStage.To.FieldName;
            pStage.To.Tag = oMxpOpportunityStage.To.Tag;
            pStage.Order.Modifiable = oMxpOpportunityStage.Order.Modifiable;
            pStage.Order.Value = oMxpOpportunityStage.Order.Value;
            pStage.Order.MaximumValue = oMxpOpportunityStage.Order.MaximumValue;
            pStage.Order.MinimumValue = oMxpOpportunityStage.Order.MinimumValue;
            pStage.Order.Key = oMxpOpportunityStage.Order.Key;
            pStage.Order.OptionListDefined = oMxpOpportunityStage.Order.OptionListDefined;
            pStage.Order.OptionListExclusive = oMxpOpportunityStage.Order.OptionListExclusive;
            pStage.Order.Mandatory = oMxpOpportunityStage.Order.Mandatory;
            pStage.Order.OptionListId = oMxpOpportunityStage.Order.OptionListId;
            pStage.Order.ResourceId = oMxpOpportunityStage.Order.ResourceId;
            pStage.Order.FieldLabel = oMxpOpportunityStage.Order.FieldLabel;
            pStage.Order.FieldName = oMxpOpportunityStage.Order.FieldName;
            pStage.Order.Tag = oMxpOpportunityStage.Order.Tag;
            pStage.IsSystemStage.Modifiable = oMxpOpportunityStage.IsSystemStage.Modifiable;
            pStage.IsSystemStage.Value = oMxpOpportunityStage.IsSystemStage.Value;
            pStage.IsSystemStage.Key = oMxpOpportunityStage.IsSystemStage.Key;
            pStage.IsSystemStage.OptionListDefined = oMxpOpportunityStage.IsSystemStage.OptionListDefined;
            pStage.IsSystemStage.OptionListExclusive = oMxpOpportunityStage.IsSystemStage.OptionListExclusive;
            pStage.IsSystemStage.Mandatory = oMxpOpportunityStage.IsSystemStage.Mandatory;
            pStage.IsSystemStage.OptionListId = oMxpOpportunityStage.IsSystemStage.OptionListId;
            pStage.IsSystemStage.ResourceId = oMxpOpportunityStage.IsSystemStage.ResourceId;
            pStage.IsSystemStage.FieldLabel = oMxpOpportunityStage.IsSystemStage.FieldLabel;
            pStage.IsSystemStage.FieldName = oMxpOpportunityStage.IsSystemStage.FieldName;
            pStage.IsSystemStage.Tag = oMxpOpportunityStage.IsSystemStage.Tag;
            // IsOverlapping is only written back; the caller's value is never sent into the
            // update.
            pStage.IsOverlapping = oMxpOpportunityStage.IsOverlapping;
            pStage.OwnerAddressBook = oMxpOpportunityStage.OwnerAddressBook;
            // Copied last so the caller holds the key as it stands after the update. This is how a
            // stage sent with no key learns its key.
            pStage.Key = oMxpOpportunityStage.Key;
        }
        catch (MxException x)
        {
            // Only MxException is caught. The ErrorMessage takes the exception's ErrorDetail and
            // ErrorMessage, and the method reports failure through its return value instead of a
            // fault.
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        // True only if every step in the try block finished without an MxException.
        return HasCompleted;
    }

    /// <summary>
    /// Returns the current fiscal month from the opportunity access object through ReturnValue.
    /// ReturnValue is a ref parameter, so on failure it keeps whatever value the caller passed in.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool OpportunityAccessGetCurrentFiscalMonth(
        string sLoginString
      , ref int ReturnValue
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OpportunityAccess oAccess = oAddressBookMaster.CreateOpportunityAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The integer is passed through as the data layer returns it, with no range check or
            // conversion here.
            ReturnValue = oAccess.GetCurrentFiscalMonth();
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// Clones the contents of one UDF setup folder into another, given their two keys, through a
    /// detail field access object. The bool result and errMsg are the only output. The keys are
    /// passed unchanged, so any checking of them happens in the data layer.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessUdfSetupCloneUserFolderContents(
        string sLoginString
      , string udfSetupFolderKey
      , string udfSetupFolderToCloneKey
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess oAccess = oAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            oAccess.UdfSetupCloneUserFolderContents( udfSetupFolderKey, udfSetupFolderToCloneKey );
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// Returns the end date of the current quarter as the string the option access object produces.
    /// No parsing or formatting is applied here.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool OptionAccessGetThisQuarterEndDate(
        string sLoginString
      , ref string ReturnValue
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OptionAccess oAccess = oAddressBookMaster.CreateOptionAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // On an MxException, ReturnValue is not assigned and keeps the caller's value.
            ReturnValue = oAccess.GetThisQuarterEndDate();
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// Reads the UDF names for the object identified by sObjectKey and returns them as an Option
    /// array.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool OptionAccessReadUdfNames(
        string sLoginString
      , string sObjectKey
      , ref Option[] ReturnValue
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OptionAccess oAccess = oAddressBookMaster.CreateOptionAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            Valraria.Data.OptionList temp = oAccess.ReadUdfNames(sObjectKey);
            // The array is sized to the list count, so an empty list gives a zero-length array
            // rather than null. For example, with three entries the loop fills indices 0, 1 and 2.
            ReturnValue = new Option[temp.Count];
            for (int nCounter = 0; nCounter < temp.Count; nCounter++)
            {
                // A new Option is built for each entry and its ten properties are copied one by
                // one, so the returned array holds its own Option instances rather than the list's
                // entries. A property added to Option must also be added to this copy and to the
                // matching one in OpportunityAccessGetReasonListForStatus.
                ReturnValue[nCounter] = new Option();
                ReturnValue[nCounter].Tag = temp[nCounter].Tag;
                ReturnValue[nCounter].Default = temp[nCounter].Default;
                ReturnValue[nCounter].Inactive = temp[nCounter].Inactive;
                ReturnValue[nCounter].AlternateSortValue = temp[nCounter].AlternateSortValue;
                ReturnValue[nCounter].FieldValue = temp[nCounter].FieldValue;
                ReturnValue[nCounter].DisplayValue = temp[nCounter].DisplayValue;
                ReturnValue[nCounter].InternalOptionListId = temp[nCounter].InternalOptionListId;
                ReturnValue[nCounter].OptionListId = temp[nCounter].OptionListId;
                ReturnValue[nCounter].OwnerAddressBook = temp[nCounter].OwnerAddressBook;
                ReturnValue[nCounter].Key = temp[nCounter].Key;
            }
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// The only method here that takes no login string. It constructs MxAbAccess directly instead
    /// of going through GetAddressBookMaster, then reads the prefix for the currency key.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool MxAbAccessReadCurrencyPrefix(
        string sCurrencyKey
      , ref string ReturnValue
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            MxAbAccess oAccess = null;
            oAccess = new MxAbAccess();
            oAccess.PopulateFieldLabels = false;
            ReturnValue = oAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// Saves the fiscal year start month through a coloring rule access object and returns the
    /// saved value through the same ref parameter.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool ColoringRuleAccessSaveFiscalYearStartMonth(
        string sLoginString
      , ref FiscalYearStartMonth startMonth
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            ColoringRuleAccess oAccess = oAddressBookMaster.CreateColoringRuleAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            // The parameter is assigned to a Valraria.Data.FiscalYearStartMonth local and passed
            // to the save. Afterwards the local is assigned back to startMonth, so the caller
            // receives whatever the save leaves in it.
            Valraria.Data.FiscalYearStartMonth oInternalStartMonth = startMonth;
            oAccess.SaveFiscalYearStartMonth(oInternalStartMonth);
            // Skipped if the save throws, so startMonth then keeps the caller's input.
            startMonth = oInternalStartMonth;
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }

    /// <summary>
    /// Returns the reason options for an opportunity status. The status integer is passed to the
    /// data layer unchanged.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool OpportunityAccessGetReasonListForStatus(
        string sLoginString
      , int status
      , ref Option[] ReturnValue
      , out ErrorMessage errMsg
    ) {
        bool HasCompleted = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            OpportunityAccess oAccess = oAddressBookMaster.CreateOpportunityAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;
            Valraria.Data.OptionList temp = oAccess.GetReasonListForStatus(status);
            // The same entry-by-entry copy as in OptionAccessReadUdfNames. An empty list gives a
            // zero-length array, and the array is left unassigned if the read throws.
            ReturnValue = new Option[temp.Count];
            for (int nCounter = 0; nCounter < temp.Count; nCounter++)
            {
                ReturnValue[nCounter] = new Option();
                ReturnValue[nCounter].Tag = temp[nCounter].Tag;
                ReturnValue[nCounter].Default = temp[nCounter].Default;
                ReturnValue[nCounter].Inactive = temp[nCounter].Inactive;
                ReturnValue[nCounter].AlternateSortValue = temp[nCounter].AlternateSortValue;
                ReturnValue[nCounter].FieldValue = temp[nCounter].FieldValue;
                ReturnValue[nCounter].DisplayValue = temp[nCounter].DisplayValue;
                ReturnValue[nCounter].InternalOptionListId = temp[nCounter].InternalOptionListId;
                ReturnValue[nCounter].OptionListId = temp[nCounter].OptionListId;
                ReturnValue[nCounter].OwnerAddressBook = temp[nCounter].OwnerAddressBook;
                ReturnValue[nCounter].Key = temp[nCounter].Key;
            }
        }
        catch (MxException x)
        {
            HasCompleted = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        
        return HasCompleted;
    }
}
