/*
 * Exposes data operations from Valraria.Data as SOAP web methods on a shared partial web service
 * class. Most methods get an AddressBookMaster from GetAddressBookMaster, ask it for an access
 * object tied to the caller's login string, and turn off that object's PopulateFieldLabels. Each
 * then makes one call and hands the result back through a ref parameter. Two methods skip the
 * login step: one reads a static value, and one asks the master directly. Each method is
 * independent, and no call depends on another having run first.
 */
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;

/// <remarks/>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <remarks/>
    [WebMethod()]
    public bool EntityRightsAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        // All five methods follow the same contract. They return true and leave errMsg null on
        // success. They return false and fill errMsg only when a Valraria.Data.MxException is
        // thrown. Any other exception is not caught, so it reaches the client as a SOAP fault.
        bool callSucceeded = true;
        // errMsg is an out parameter, so C# requires a value on every path before return; setting
        // null up front covers the success path, and the catch block covers the failure path.
        errMsg = null;
        
        try
        {
            // A fresh access object is built on each call from the master and the caller's login
            // string, so no per-user state is kept between web method calls.
            Valraria.Data.AddressBookMaster adrbookmaster = this.GetAddressBookMaster();
            Valraria.Data.EntityRightsAccess erra = adrbookmaster.CreateEntityRightsAccess(sLoginString);
            // The flag is switched off on the access object before its one data call runs.
            erra.PopulateFieldLabels = false;

            // ReturnValue is ref, so if GetCurrentFiscalMonth throws, the caller gets back the
            // same int it sent.
            ReturnValue = erra.GetCurrentFiscalMonth();
        }
        catch(Valraria.Data.MxException ex)
        {
            callSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Reached on both paths, because the catch handles the MxException and does not rethrow
        // it.
        return callSucceeded;
    }
    
    /// <remarks/>
    [WebMethod()]
    public bool MxSearchStringGetDateYesterdayCode(ref string ReturnValue, out ErrorMessage errMsg) {
        bool callSucceeded = true;
        errMsg = null;
        
        try
        {
            // Reads a static member of MxSearchString, so no login string or address book master
            // is involved; the catch only matters if reading that member throws an MxException.
            ReturnValue = Valraria.Data.MxSearchString.DateYesterdayCode;
        }
        catch(Valraria.Data.MxException ex)
        {
            callSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return callSucceeded;
    }
    
    /// <remarks/>
    [WebMethod()]
    public bool CompanyLibAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool callSucceeded = true;
        errMsg = null;
        
        try
        {
            // Same setup as the fiscal month method, but it creates a company library access
            // object instead.
            Valraria.Data.AddressBookMaster adrbookmaster = this.GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess completelibraccess = adrbookmaster.CreateCompanyLibAccess(sLoginString);
            completelibraccess.PopulateFieldLabels = false;

            // The login string is used twice: once to create the access object and again as the
            // argument that selects the user whose groups are listed.
            Valraria.Data.GroupList TempReturnValue = completelibraccess.GetGroupListForLoggedInUser(sLoginString);

            // ReturnValue is replaced here, before the loop, so a count of zero returns an empty
            // array, not null. If an MxException is thrown partway through the loop, the caller
            // receives this array with later slots still null, together with false.
            ReturnValue = new Group[TempReturnValue.Count];
            // Each pass fills one slot at the same index as the source list. For example, a count
            // of 3 fills indices 0, 1 and 2. Each pass makes 47 assignments: 15 fields for each of
            // InternalGroupId, Name and Id, plus OwnerAddressBook and Key.
            for (int count = 0; count < TempReturnValue.Count; ++count)
            {
                ReturnValue[count] = new Group();
                // Every Group field is copied one by one because Group is this service's own SOAP
                // type, separate from Valraria.Data.Group. Each Group is built with new Group(),
                // so the copy assumes that constructor creates InternalGroupId, Name and Id, or
                // these writes fail with a NullReferenceException.
                ReturnValue[count].InternalGroupId.MustBeUserOrGroupKey = TempReturnValue[count].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[count].InternalGroupId.MustBeUserKey = TempReturnValue[count].InternalGroupId.MustBeUserKey;
                ReturnValue[count].InternalGroupId.MaximumCharacters = TempReturnValue[count].InternalGroupId.MaximumCharacters;
                ReturnValue[count].InternalGroupId.MinimumCharacters = TempReturnValue[count].InternalGroupId.MinimumCharacters;
                ReturnValue[count].InternalGroupId.Value = TempReturnValue[count].InternalGroupId.Value;
                ReturnValue[count].InternalGroupId.Key = TempReturnValue[count].InternalGroupId.Key;
                ReturnValue[count].InternalGroupId.OptionListDefined = TempReturnValue[count].InternalGroupId.OptionListDefined;
                ReturnValue[count].InternalGroupId.OptionListExclusive = TempReturnValue[count].InternalGroupId.OptionListExclusive;
                ReturnValue[count].InternalGroupId.Mandatory = TempReturnValue[count].InternalGroupId.Mandatory;
                ReturnValue[count].InternalGroupId.OptionListId = TempReturnValue[count].InternalGroupId.OptionListId;
                ReturnValue[count].InternalGroupId.ResourceId = TempReturnValue[count].InternalGroupId.ResourceId;
                ReturnValue[count].InternalGroupId.Modifiable = TempReturnValue[count].InternalGroupId.Modifiable;
                ReturnValue[count].InternalGroupId.FieldLabel = TempReturnValue[count].InternalGroupId.FieldLabel;
                ReturnValue[count].InternalGroupId.FieldName = TempReturnValue[count].InternalGroupId.FieldName;
                ReturnValue[count].InternalGroupId.Tag = TempReturnValue[count].InternalGroupId.Tag;
                ReturnValue[count].Name.MustBeUserOrGroupKey = TempReturnValue[count].Name.MustBeUserOrGroupKey;
                ReturnValue[count].Name.MustBeUserKey = TempReturnValue[count].Name.MustBeUserKey;
                ReturnValue[count].Name.MaximumCharacters = TempReturnValue[count].Name.MaximumCharacters;
                ReturnValue[count].Name.MinimumCharacters = TempReturnValue[count].Name.MinimumCharacters;
                ReturnValue[count].Name.Value = TempReturnValue[count].Name.Value;
                ReturnValue[count].Name.Key = TempReturnValue[count].Name.Key;
                ReturnValue[count].Name.OptionListDefined = TempReturnValue[count].Name.OptionListDefined;
                ReturnValue[count].Name.OptionListExclusive = TempReturnValue[count].Name.OptionListExclusive;
                ReturnValue[count].Name.Mandatory = TempReturnValue[count].Name.Mandatory;
                ReturnValue[count].Name.OptionListId = TempReturnValue[count].Name.OptionListId;
                ReturnValue[count].Name.ResourceId = TempReturnValue[count].Name.ResourceId;
                ReturnValue[count].Name.Modifiable = TempReturnValue[count].Name.Modifiable;
                ReturnValue[count].Name.FieldLabel = TempReturnValue[count].Name.FieldLabel;
                ReturnValue[count].Name.FieldName = TempReturnValue[count].Name.FieldName;
                ReturnValue[count].Name.Tag = TempReturnValue[count].Name.Tag;
                ReturnValue[count].Id.MustBeUserOrGroupKey = TempReturnValue[count].Id.MustBeUserOrGroupKey;
                ReturnValue[count].Id.MustBeUserKey = TempReturnValue[count].Id.MustBeUserKey;
                ReturnValue[count].Id.MaximumCharacters = TempReturnValue[count].Id.MaximumCharacters;
                ReturnValue[count].Id.MinimumCharacters = TempReturnValue[count].Id.MinimumCharacters;
                ReturnValue[count].Id.Value = TempReturnValue[count].Id.Value;
                ReturnValue[count].Id.Key = TempReturnValue[count].Id.Key;
                ReturnValue[count].Id.OptionListDefined = TempReturnValue[count].Id.OptionListDefined;
                ReturnValue[count].Id.OptionListExclusive = TempReturnValue[count].Id.OptionListExclusive;
                ReturnValue[count].Id.Mandatory = TempReturnValue[count].Id.Mandatory;
                ReturnValue[count].Id.OptionListId = TempReturnValue[count].Id.OptionListId;
                ReturnValue[count].Id.ResourceId = TempReturnValue[count].Id.ResourceId;
                ReturnValue[count].Id.Modifiable = TempReturnValue[count].Id.Modifiable;
                ReturnValue[count].Id.FieldLabel = TempReturnValue[count].Id.FieldLabel;
                ReturnValue[count].Id.FieldName = TempReturnValue[count].Id.FieldName;
                ReturnValue[count].Id.Tag = TempReturnValue[count].Id.Tag;
                // These two members are assigned directly rather than field by field.
                ReturnValue[count].OwnerAddressBook = TempReturnValue[count].OwnerAddressBook;
                ReturnValue[count].Key = TempReturnValue[count].Key;
            }
        }
        catch(Valraria.Data.MxException ex)
        {
            callSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return callSucceeded;
    }
    
    /// <remarks/>
    [WebMethod()]
    public bool AddressBookMasterGetCurrentAddressBookName(ref string ReturnValue, out ErrorMessage errMsg) {
        bool callSucceeded = true;
        errMsg = null;
        
        try
        {
            // No access object or login string is needed here; the name comes straight from the
            // master.
            Valraria.Data.AddressBookMaster adrbookmaster = this.GetAddressBookMaster();

            // As with the other ref results, ReturnValue keeps the caller's string if this call
            // throws.
            ReturnValue = adrbookmaster.GetCurrentAddressBookName();
        }
        catch(Valraria.Data.MxException ex)
        {
            callSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return callSucceeded;
    }
    
    /// <remarks/>
    [WebMethod()]
    public bool UdfAccessSaveDependencies(string sLoginString, string MasterItemKey, System.Collections.ArrayList DependentItems, out ErrorMessage errMsg) {
        bool callSucceeded = true;
        errMsg = null;
        
        try
        {
            Valraria.Data.AddressBookMaster adrbookmaster = this.GetAddressBookMaster();
            // Follows the same create-and-configure order as the other access objects: create from
            // the login string, then set the flag before the save call.
            Valraria.Data.UdfAccess udfaccess = adrbookmaster.CreateUdfAccess(sLoginString);
            udfaccess.PopulateFieldLabels = false;
            
            // DependentItems is passed through unchanged, with no conversion of its elements. This
            // method has no ReturnValue, so the bool result and errMsg are the only outcome the
            // caller sees.
            udfaccess.SaveDependencies(MasterItemKey, DependentItems);
        }
        catch(Valraria.Data.MxException ex)
        {
            // On failure errMsg carries ErrorDetail and ErrorMessage from the exception, so the
            // client can tell a failed save from a successful one that returned nothing.
            callSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return callSucceeded;
    }
}
