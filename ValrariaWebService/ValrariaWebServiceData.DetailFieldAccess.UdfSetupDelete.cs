/*
 * Exposes five SOAP web methods that each run one operation against the address book for the
 * caller's login string and report the outcome through a bool. Every method follows the same path.
 * It gets the address book master, asks it for a per-call access object built from sLoginString,
 * and sets PopulateFieldLabels to false. It then makes one call and hands the answer back through
 * a ref parameter; the UDF setup delete has no answer to return. An MxException is turned into a
 * false return plus a filled ErrorMessage, while other exceptions are not caught here. The two
 * group-list methods copy each returned GroupList entry, property by property, into a new Group
 * array for the response.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region OpportunityAccess
    
    /// <summary>
    /// Returns the next quarter start date as a string through ReturnValue. If the call throws, the
    /// assignment never runs and the caller's incoming ReturnValue is sent back unchanged.
    /// </summary>
    [WebMethod()]
    public bool OpportunityAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        
        // result starts true and is only cleared in the catch block. errMsg is an out parameter,
        // so it must be assigned on every path, and null here is how callers recognise success.
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

        	AddressBookMaster masterAB = this.GetAddressBookMaster();
        	// A fresh access object is built from the login string on every request, and nothing
        	// is kept on the service between calls.
        	OpportunityAccess access = masterAB.CreateOpportunityAccess(sLoginString);
        	// The flag is switched off before the query runs, so the setting is already in force
        	// when the query executes.
        	access.PopulateFieldLabels = false; 

        	ReturnValue = access.GetNextQuarterStartDate();
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            // Only MxException is handled; any other exception type leaves this method without a
            // bool result or an ErrorMessage.
            result = false;

            // Copies the exception's ErrorDetail and ErrorMessage into an ErrorMessage object that
            // can travel in the SOAP response.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        // The caller gets either true with errMsg null, or false with errMsg filled.
        return result;
    }
    #endregion
    
    #region CampaignAccountAccess
    
    /// <summary>
    /// fiscalYear is passed through unchanged, with no range check at this layer, and any
    /// validation happens inside GetQ3EndDate.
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

        	// ReturnValue is overwritten only when GetQ3EndDate returns normally.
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
    /// Same request and error flow as the other string-returning methods, but with no extra input
    /// beyond the login string.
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

            // The string from GetLoggedInDbServer is returned as-is, without trimming or
            // formatting.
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
    
    /// <summary>
    /// Returns the login's groups as a Group array. The copy into Group objects decouples the SOAP
    /// response type from the GroupList type used internally.
    /// </summary>
    [WebMethod()]
    public bool QuotaAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

            AddressBookMaster masterAB = this.GetAddressBookMaster();
            QuotaAccess access = masterAB.CreateQuotaAccess(sLoginString);
            access.PopulateFieldLabels = false; 

            // sLoginString is used twice: once to create the access object and again as the
            // argument to GetGroupListForLoggedInUser.
            GroupList groupList = access.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from Count, so an empty list yields a zero-length array rather
            // than null. For example, a Count of 3 gives slots 0 to 2, all filled by the loop.
            // ReturnValue is replaced here, before any element is copied.
            ReturnValue = new Group[groupList.Count];
            for (int i = 0 ; i < groupList.Count ; i++) {
              // The members of InternalGroupId, Name and Id are written directly without being
              // created here, so a new Group must already provide those sub-objects.
              ReturnValue[i] = new Group();
              // Fifteen properties are copied for InternalGroupId, and the same fifteen follow for
              // Name and Id. Adding a property to the field type means updating all three blocks,
              // and the identical blocks in the favourite-list method as well.
              ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
              ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
              ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
              ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
              ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
              ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
              ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
              ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
              ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
              ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
              ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
              ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
              ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
              ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
              ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
              ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
              ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
              ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
              ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
              ReturnValue[i].Name.Value = groupList[i].Name.Value;
              ReturnValue[i].Name.Key = groupList[i].Name.Key;
              ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
              ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
              ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
              ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
              ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
              ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
              ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
              ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
              ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
              ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
              ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
              ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
              ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
              ReturnValue[i].Id.Value = groupList[i].Id.Value;
              ReturnValue[i].Id.Key = groupList[i].Id.Key;
              ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
              ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
              ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
              ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
              ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
              ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
              ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
              ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
              ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
              // After the three field blocks, the two top-level members are copied by plain
              // assignment.
              ReturnValue[i].OwnerAddressBook = groupList[i].OwnerAddressBook;
              ReturnValue[i].Key = groupList[i].Key;
            }
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            // If an MxException is thrown partway through the loop, ReturnValue already holds the
            // new array. Slots from the failing index onward are then null or only partly filled
            // when the caller receives it.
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
    /// Has no ReturnValue, so true is the only sign that the delete completed without an
    /// MxException.
    /// </summary>
    [WebMethod()]
    public bool DetailFieldAccessUdfSetupDelete(string sLoginString, string udfSetupKey, out ErrorMessage errMsg) {
        
        bool result = true;
        errMsg = null;

        try {
            
            // Method code (start)

            AddressBookMaster masterAB = this.GetAddressBookMaster();

        	// The access object comes from the same master and login string, exactly as in the
        	// other methods.
        	DetailFieldAccess access = masterAB.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false; 

        	// udfSetupKey is forwarded without a null or format check, so any rejection of it has
        	// to arrive as an MxException to be reported through errMsg.
        	access.UdfSetupDelete(udfSetupKey);
        	
            // Method code (end)
            
        }
        catch (MxException e) {
            
            // Because nothing is returned on success, a false result and its errMsg are all the
            // caller learns about a failed delete.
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
    /// Mirrors the quota group-list method step for step, except that the list comes from a
    /// FavoriteListAccess.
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

        	// The login string is again passed both to the factory and to the query.
        	GroupList groupList = access.GetGroupListForLoggedInUser(sLoginString);
            // The array length follows Count exactly, and ReturnValue is reassigned before the
            // copy starts, with the same partial-result behaviour on failure as the quota version.
            ReturnValue = new Group[groupList.Count];
            for (int i = 0 ; i < groupList.Count ; i++) {
              // Each slot gets its own Group, so no two response entries share an object.
              ReturnValue[i] = new Group();
              // The fifteen-property sequence here must stay identical to the quota method's, or
              // the two endpoints would return differently shaped data for the same group.
              ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
              ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
              ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
              ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
              ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
              ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
              ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
              ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
              ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
              ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
              ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
              ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
              ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
              ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
              ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
              ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
              ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
              ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
              ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
              ReturnValue[i].Name.Value = groupList[i].Name.Value;
              ReturnValue[i].Name.Key = groupList[i].Name.Key;
              ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
              ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
              ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
              ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
              ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
              ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
              ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
              ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
              ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
              ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
              ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
              ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
              ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
              ReturnValue[i].Id.Value = groupList[i].Id.Value;
              ReturnValue[i].Id.Key = groupList[i].Id.Key;
              ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
              ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
              ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
              ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
              ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
              ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
              ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
              ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
              ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
              ReturnValue[i].OwnerAddressBook = groupList[i].OwnerAddressBook;
              ReturnValue[i].Key = groupList[i].Key;
            }
            
            // Method code (end)
            
        }
        catch (MxException e) {
            
            // Error handling matches the other methods: false, plus an ErrorMessage built from the
            // exception's detail and message.
            result = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return result;
    }
    #endregion
}
