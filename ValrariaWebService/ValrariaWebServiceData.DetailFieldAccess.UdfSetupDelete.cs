using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region OpportunityAccess
    
    /// <summary>
    /// Every web method here follows one contract. The bool result is true unless an MxException is
    /// caught. On failure, errMsg carries the exception's ErrorMessage and ErrorDetail. On success,
    /// errMsg is null. Other exception types are not caught and pass to the ASMX runtime.
    /// </summary>
    [WebMethod()]
    public bool OpportunityAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

        	AddressBookMaster masterAB = this.GetAddressBookMaster();
        	OpportunityAccess access = masterAB.CreateOpportunityAccess(sLoginString);
        	// Turned off before the data call, so field labels are not loaded for this call. Only
        	// the returned value is sent back.
        	access.PopulateFieldLabels = false; 

        	// ReturnValue is a ref parameter and is set only on success. After an MxException, the
        	// caller keeps whatever value it passed in.
        	ReturnValue = access.GetNextQuarterStartDate();
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            // A handled failure is reported through the return value and errMsg, not as a SOAP
            // fault.
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
    
    #region CampaignAccountAccess
    
    /// <summary>
    /// The fiscal year is passed straight through to GetQ3EndDate. Its range is not checked here,
    /// so an invalid year only shows up as an MxException from that call.
    /// </summary>
    [WebMethod()]
    public bool CampaignAccountAccessGetQ3EndDate(string sLoginString, int fiscalYear,  ref string ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

        	AddressBookMaster masterAB = this.GetAddressBookMaster();
        	CampaignAccountAccess access = masterAB.CreateCampaignAccountAccess(sLoginString);
        	access.PopulateFieldLabels = false; 

        	// The date comes back as a string in whatever format the access object produces. It is
        	// not reformatted here.
        	ReturnValue = access.GetQ3EndDate(fiscalYear);
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
    
    #region MECISyncScheduleAccess
    
    /// <summary>
    /// Reports which database server the access object created from this login string is using.
    /// </summary>
    [WebMethod()]
    public bool MECISyncScheduleAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

            AddressBookMaster masterAB = this.GetAddressBookMaster();
            MECISyncScheduleAccess access = masterAB.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false; 

            // As in the other methods, ReturnValue stays unchanged if the call throws an
            // MxException.
            ReturnValue = access.GetLoggedInDbServer();
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
    
    #region QuotaAccess
    
    [WebMethod()]
    public bool QuotaAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

            AddressBookMaster masterAB = this.GetAddressBookMaster();
            QuotaAccess access = masterAB.CreateQuotaAccess(sLoginString);
            access.PopulateFieldLabels = false; 

            // The login string is passed again here, even though the access object was already
            // created from it.
            GroupList returnGroupList1 = access.GetGroupListForLoggedInUser(sLoginString);
            // The array size comes from the list's Count, so an empty group list gives an empty
            // array, not null, and the call still reports success.
            ReturnValue = new Group[returnGroupList1.Count];
            for (int i = 0 ; i < returnGroupList1.Count ; i++) {
              ReturnValue[i] = new Group();
              ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = returnGroupList1[i].InternalGroupId.MustBeUserOrGroupKey;
              ReturnValue[i].InternalGroupId.MustBeUserKey = returnGroupList1[i].InternalGroupId.MustBeUserKey;
              ReturnValue[i].InternalGroupId.MaximumCharacters = returnGroupList1[i].InternalGroupId.MaximumCharacters;
              ReturnValue[i].InternalGroupId.MinimumCharacters = returnGroupList1[i].InternalGroupId.MinimumCharacters;
              ReturnValue[i].InternalGroupId.Value = returnGroupList1[i].InternalGroupId.Value;
              ReturnValue[i].InternalGroupId.Key = returnGroupList1[i].InternalGroupId.Key;
              ReturnValue[i].InternalGroupId.OptionListDefined = returnGroupList1[i].InternalGroupId.OptionListDefined;
              ReturnValue[i].InternalGroupId.OptionListExclusive = returnGroupList1[i].InternalGroupId.OptionListExclusive;
              ReturnValue[i].InternalGroupId.Mandatory = returnGroupList1[i].InternalGroupId.Mandatory;
              ReturnValue[i].InternalGroupId.OptionListId = returnGroupList1[i].InternalGroupId.OptionListId;
              ReturnValue[i].InternalGroupId.ResourceId = returnGroupList1[i].InternalGroupId.ResourceId;
              ReturnValue[i].InternalGroupId.Modifiable = returnGroupList1[i].InternalGroupId.Modifiable;
              ReturnValue[i].InternalGroupId.FieldLabel = returnGroupList1[i].InternalGroupId.FieldLabel;
              ReturnValue[i].InternalGroupId.FieldName = returnGroupList1[i].InternalGroupId.FieldName;
              ReturnValue[i].InternalGroupId.Tag = returnGroupList1[i].InternalGroupId.Tag;
              ReturnValue[i].Name.MustBeUserOrGroupKey = returnGroupList1[i].Name.MustBeUserOrGroupKey;
              ReturnValue[i].Name.MustBeUserKey = returnGroupList1[i].Name.MustBeUserKey;
              ReturnValue[i].Name.MaximumCharacters = returnGroupList1[i].Name.MaximumCharacters;
              ReturnValue[i].Name.MinimumCharacters = returnGroupList1[i].Name.MinimumCharacters;
              ReturnValue[i].Name.Value = returnGroupList1[i].Name.Value;
              ReturnValue[i].Name.Key = returnGroupList1[i].Name.Key;
              ReturnValue[i].Name.OptionListDefined = returnGroupList1[i].Name.OptionListDefined;
              ReturnValue[i].Name.OptionListExclusive = returnGroupList1[i].Name.OptionListExclusive;
              ReturnValue[i].Name.Mandatory = returnGroupList1[i].Name.Mandatory;
              ReturnValue[i].Name.OptionListId = returnGroupList1[i].Name.OptionListId;
              ReturnValue[i].Name.ResourceId = returnGroupList1[i].Name.ResourceId;
              ReturnValue[i].Name.Modifiable = returnGroupList1[i].Name.Modifiable;
              ReturnValue[i].Name.FieldLabel = returnGroupList1[i].Name.FieldLabel;
              ReturnValue[i].Name.FieldName = returnGroupList1[i].Name.FieldName;
              ReturnValue[i].Name.Tag = returnGroupList1[i].Name.Tag;
              ReturnValue[i].Id.MustBeUserOrGroupKey = returnGroupList1[i].Id.MustBeUserOrGroupKey;
              ReturnValue[i].Id.MustBeUserKey = returnGroupList1[i].Id.MustBeUserKey;
              ReturnValue[i].Id.MaximumCharacters = returnGroupList1[i].Id.MaximumCharacters;
              ReturnValue[i].Id.MinimumCharacters = returnGroupList1[i].Id.MinimumCharacters;
              ReturnValue[i].Id.Value = returnGroupList1[i].Id.Value;
              ReturnValue[i].Id.Key = returnGroupList1[i].Id.Key;
              ReturnValue[i].Id.OptionListDefined = returnGroupList1[i].Id.OptionListDefined;
              ReturnValue[i].Id.OptionListExclusive = returnGroupList1[i].Id.OptionListExclusive;
              ReturnValue[i].Id.Mandatory = returnGroupList1[i].Id.Mandatory;
              ReturnValue[i].Id.OptionListId = returnGroupList1[i].Id.OptionListId;
              ReturnValue[i].Id.ResourceId = returnGroupList1[i].Id.ResourceId;
              ReturnValue[i].Id.Modifiable = returnGroupList1[i].Id.Modifiable;
              ReturnValue[i].Id.FieldLabel = returnGroupList1[i].Id.FieldLabel;
              ReturnValue[i].Id.FieldName = returnGroupList1[i].Id.FieldName;
              ReturnValue[i].Id.Tag = returnGroupList1[i].Id.Tag;
              ReturnValue[i].OwnerAddressBook = returnGroupList1[i].OwnerAddressBook;
              // Key is copied last, after the Id, Name and InternalGroupId fields, which makes the
              // Group complete before the next one is built.
              ReturnValue[i].Key = returnGroupList1[i].Key;
            }
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
    
    #region DetailFieldAccess
    
    /// <summary>
    /// There is no ReturnValue here. The bool result alone tells whether the delete went through.
    /// The udfSetupKey is not checked here, so an empty or unknown key only fails if UdfSetupDelete
    /// throws an MxException.
    /// </summary>
    [WebMethod()]
    public bool DetailFieldAccessUdfSetupDelete(string sLoginString, string udfSetupKey, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

            AddressBookMaster masterAB = this.GetAddressBookMaster();

        	DetailFieldAccess access = masterAB.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false; 

        	// If this throws an MxException, the result is false and errMsg explains why. Any
        	// other outcome counts as success.
        	access.UdfSetupDelete(udfSetupKey);
        	
            // Method code (end)
            
        }
        catch (MxException e) {
            
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
    
    #region FavoriteListAccess
    
    /// <summary>
    /// Returns the favourite-list groups for the logged-in user, using the same Group copy as
    /// QuotaAccessGetGroupListForLoggedInUser.
    /// </summary>
    [WebMethod()]
    public bool FavoriteListAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

        	AddressBookMaster masterAB = this.GetAddressBookMaster();
        	FavoriteListAccess access = masterAB.CreateFavoriteListAccess(sLoginString);
        	access.PopulateFieldLabels = false; 

        	// Same copy as in the quota method. Keep the two loops in step so quota groups and
        	// favourite groups come back with the same shape.
        	GroupList returnGroupList1 = access.GetGroupListForLoggedInUser(sLoginString);
            // If the list is empty, the caller gets a zero-length array and true.
            ReturnValue = new Group[returnGroupList1.Count];
            for (int i = 0 ; i < returnGroupList1.Count ; i++) {
              ReturnValue[i] = new Group();
              ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = returnGroupList1[i].InternalGroupId.MustBeUserOrGroupKey;
              ReturnValue[i].InternalGroupId.MustBeUserKey = returnGroupList1[i].InternalGroupId.MustBeUserKey;
              ReturnValue[i].InternalGroupId.MaximumCharacters = returnGroupList1[i].InternalGroupId.MaximumCharacters;
              ReturnValue[i].InternalGroupId.MinimumCharacters = returnGroupList1[i].InternalGroupId.MinimumCharacters;
              ReturnValue[i].InternalGroupId.Value = returnGroupList1[i].InternalGroupId.Value;
              ReturnValue[i].InternalGroupId.Key = returnGroupList1[i].InternalGroupId.Key;
              ReturnValue[i].InternalGroupId.OptionListDefined = returnGroupList1[i].InternalGroupId.OptionListDefined;
              ReturnValue[i].InternalGroupId.OptionListExclusive = returnGroupList1[i].InternalGroupId.OptionListExclusive;
              ReturnValue[i].InternalGroupId.Mandatory = returnGroupList1[i].InternalGroupId.Mandatory;
              ReturnValue[i].InternalGroupId.OptionListId = returnGroupList1[i].InternalGroupId.OptionListId;
              ReturnValue[i].InternalGroupId.ResourceId = returnGroupList1[i].InternalGroupId.ResourceId;
              ReturnValue[i].InternalGroupId.Modifiable = returnGroupList1[i].InternalGroupId.Modifiable;
              ReturnValue[i].InternalGroupId.FieldLabel = returnGroupList1[i].InternalGroupId.FieldLabel;
              ReturnValue[i].InternalGroupId.FieldName = returnGroupList1[i].InternalGroupId.FieldName;
              ReturnValue[i].InternalGroupId.Tag = returnGroupList1[i].InternalGroupId.Tag;
              ReturnValue[i].Name.MustBeUserOrGroupKey = returnGroupList1[i].Name.MustBeUserOrGroupKey;
              ReturnValue[i].Name.MustBeUserKey = returnGroupList1[i].Name.MustBeUserKey;
              ReturnValue[i].Name.MaximumCharacters = returnGroupList1[i].Name.MaximumCharacters;
              ReturnValue[i].Name.MinimumCharacters = returnGroupList1[i].Name.MinimumCharacters;
              ReturnValue[i].Name.Value = returnGroupList1[i].Name.Value;
              ReturnValue[i].Name.Key = returnGroupList1[i].Name.Key;
              ReturnValue[i].Name.OptionListDefined = returnGroupList1[i].Name.OptionListDefined;
              ReturnValue[i].Name.OptionListExclusive = returnGroupList1[i].Name.OptionListExclusive;
              ReturnValue[i].Name.Mandatory = returnGroupList1[i].Name.Mandatory;
              ReturnValue[i].Name.OptionListId = returnGroupList1[i].Name.OptionListId;
              ReturnValue[i].Name.ResourceId = returnGroupList1[i].Name.ResourceId;
              ReturnValue[i].Name.Modifiable = returnGroupList1[i].Name.Modifiable;
              ReturnValue[i].Name.FieldLabel = returnGroupList1[i].Name.FieldLabel;
              ReturnValue[i].Name.FieldName = returnGroupList1[i].Name.FieldName;
              ReturnValue[i].Name.Tag = returnGroupList1[i].Name.Tag;
              ReturnValue[i].Id.MustBeUserOrGroupKey = returnGroupList1[i].Id.MustBeUserOrGroupKey;
              ReturnValue[i].Id.MustBeUserKey = returnGroupList1[i].Id.MustBeUserKey;
              ReturnValue[i].Id.MaximumCharacters = returnGroupList1[i].Id.MaximumCharacters;
              ReturnValue[i].Id.MinimumCharacters = returnGroupList1[i].Id.MinimumCharacters;
              ReturnValue[i].Id.Value = returnGroupList1[i].Id.Value;
              ReturnValue[i].Id.Key = returnGroupList1[i].Id.Key;
              ReturnValue[i].Id.OptionListDefined = returnGroupList1[i].Id.OptionListDefined;
              ReturnValue[i].Id.OptionListExclusive = returnGroupList1[i].Id.OptionListExclusive;
              ReturnValue[i].Id.Mandatory = returnGroupList1[i].Id.Mandatory;
              ReturnValue[i].Id.OptionListId = returnGroupList1[i].Id.OptionListId;
              ReturnValue[i].Id.ResourceId = returnGroupList1[i].Id.ResourceId;
              ReturnValue[i].Id.Modifiable = returnGroupList1[i].Id.Modifiable;
              ReturnValue[i].Id.FieldLabel = returnGroupList1[i].Id.FieldLabel;
              ReturnValue[i].Id.FieldName = returnGroupList1[i].Id.FieldName;
              ReturnValue[i].Id.Tag = returnGroupList1[i].Id.Tag;
              ReturnValue[i].OwnerAddressBook = returnGroupList1[i].OwnerAddressBook;
              ReturnValue[i].Key = returnGroupList1[i].Key;
            }
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
}
