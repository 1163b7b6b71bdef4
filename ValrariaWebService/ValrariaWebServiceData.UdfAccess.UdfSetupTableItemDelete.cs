/*
 * Exposes web methods over a shared data layer. Each call gets the address book master, opens an
 * access object bound to the caller's login string, turns off field label population and then runs
 * one operation. Results come back through ref parameters, and the bool return reports success.
 * Only MxException is caught and turned into an ErrorMessage carrying its detail and message, so
 * other exceptions reach the web service runtime unhandled. In each method the access object is
 * created from the login string and PopulateFieldLabels is set before the operation runs.
 */
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Deletes the setup table item named by the key. Nothing is returned besides the status, so
    /// callers learn of failure only through false and errMsg.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool UdfAccessUdfSetupTableItemDelete(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
      // Starts true and is set to false only in the catch block, so any path that completes the
      // try reports success.
      bool iRetValue = true;
      // An out parameter must be assigned on every path; null here tells the client that no error
      // occurred.
      errMsg = null;
      try{
        AddressBookMaster db = this.GetAddressBookMaster();
        UdfAccess udf = db.CreateUdfAccess(sLoginString);
        // Labels are switched off before the operation; every method in this class sets this on
        // its access object in the same place.
        udf.PopulateFieldLabels = false;
        udf.UdfSetupTableItemDelete(udfSetupTableItemKey);
      }catch(MxException ex){
        // Only MxException is translated here: its ErrorDetail and ErrorMessage go into a new
        // ErrorMessage, while any other exception type escapes the method.
        iRetValue = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      return iRetValue;
    }
    
    
    [System.Web.Services.WebMethod]
    public bool OpportunityAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
      bool iRetValue = true;
      errMsg = null;
      try{
        AddressBookMaster db = this.GetAddressBookMaster();
        OpportunityAccess opp = db.CreateOpportunityAccess(sLoginString);
        opp.PopulateFieldLabels = false;
        // ReturnValue is assigned only after GetLoggedInUserKey returns, so on an MxException the
        // caller's ref string keeps whatever value it passed in.
        ReturnValue = opp.GetLoggedInUserKey();
      }catch(MxException ex){
        iRetValue = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      return iRetValue;
    }
    
    
    /// <summary>
    /// Reads the prefix for the given currency key through a news item access object. ReturnValue
    /// stays untouched if the read throws.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool NewsItemAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
      bool iRetValue = true;
      errMsg = null;
      try{
        AddressBookMaster db = this.GetAddressBookMaster();
        NewsItemAccess nw = db.CreateNewsItemAccess(sLoginString);
        nw.PopulateFieldLabels = false;
        ReturnValue = nw.ReadCurrencyPrefix(sCurrencyKey);
      }catch(MxException ex){
        iRetValue = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      return iRetValue;
    }
    
    
    /// <summary>
    /// Returns the database server of the logged-in session through ReturnValue, with the same
    /// try/catch shape as the methods above.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool ArticleAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
      bool iRetValue = true;
      errMsg = null;
      try{
        AddressBookMaster db = this.GetAddressBookMaster();
        ArticleAccess art = db.CreateArticleAccess(sLoginString);
        art.PopulateFieldLabels = false;
        ReturnValue = art.GetLoggedInDbServer();
      }catch(MxException ex){
        iRetValue = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      return iRetValue;
    }
    
    
    [System.Web.Services.WebMethod]
    public bool EntityRightsAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
      bool iRetValue = true;
      errMsg = null;
      try{
        AddressBookMaster db = this.GetAddressBookMaster();
        EntityRightsAccess ent = db.CreateEntityRightsAccess(sLoginString);
        ent.PopulateFieldLabels = false;
        // The login string is used twice: once to create the access object and again as the
        // argument to GetGroupListForLoggedInUser.
        GroupList grpList = ent.GetGroupListForLoggedInUser(sLoginString);
        // The array is sized from grpList.Count and assigned to ReturnValue before copying starts.
        // A count of 0 gives an empty array and a true result, while an exception inside the loop
        // leaves the caller holding a partly filled array.
        ReturnValue = new Group[grpList.Count];
        for(int i=0; i < grpList.Count; i++){
          // Each Group is rebuilt property by property: InternalGroupId, Name and Id each get the
          // same fifteen settings copied, then OwnerAddressBook and Key. A property added to these
          // types is not carried over unless a line for it is added here.
          ReturnValue[i] = new Group();ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = grpList[i].InternalGroupId.MustBeUserOrGroupKey;
          ReturnValue[i].InternalGroupId.MustBeUserKey = grpList[i].InternalGroupId.MustBeUserKey;
          ReturnValue[i].InternalGroupId.MaximumCharacters = grpList[i].InternalGroupId.MaximumCharacters;
          ReturnValue[i].InternalGroupId.MinimumCharacters = grpList[i].InternalGroupId.MinimumCharacters;
          ReturnValue[i].InternalGroupId.Value = grpList[i].InternalGroupId.Value;
          ReturnValue[i].InternalGroupId.Key = grpList[i].InternalGroupId.Key;
          ReturnValue[i].InternalGroupId.OptionListDefined = grpList[i].InternalGroupId.OptionListDefined;
          ReturnValue[i].InternalGroupId.OptionListExclusive = grpList[i].InternalGroupId.OptionListExclusive;
          ReturnValue[i].InternalGroupId.Mandatory = grpList[i].InternalGroupId.Mandatory;
          ReturnValue[i].InternalGroupId.OptionListId = grpList[i].InternalGroupId.OptionListId;
          ReturnValue[i].InternalGroupId.ResourceId = grpList[i].InternalGroupId.ResourceId;
          ReturnValue[i].InternalGroupId.Modifiable = grpList[i].InternalGroupId.Modifiable;
          ReturnValue[i].InternalGroupId.FieldLabel = grpList[i].InternalGroupId.FieldLabel;
          ReturnValue[i].InternalGroupId.FieldName = grpList[i].InternalGroupId.FieldName;
          ReturnValue[i].InternalGroupId.Tag = grpList[i].InternalGroupId.Tag;
          ReturnValue[i].Name.MustBeUserOrGroupKey = grpList[i].Name.MustBeUserOrGroupKey;
          ReturnValue[i].Name.MustBeUserKey = grpList[i].Name.MustBeUserKey;
          ReturnValue[i].Name.MaximumCharacters = grpList[i].Name.MaximumCharacters;
          ReturnValue[i].Name.MinimumCharacters = grpList[i].Name.MinimumCharacters;
          ReturnValue[i].Name.Value = grpList[i].Name.Value;
          ReturnValue[i].Name.Key = grpList[i].Name.Key;
          ReturnValue[i].Name.OptionListDefined = grpList[i].Name.OptionListDefined;
          ReturnValue[i].Name.OptionListExclusive = grpList[i].Name.OptionListExclusive;
          ReturnValue[i].Name.Mandatory = grpList[i].Name.Mandatory;
          ReturnValue[i].Name.OptionListId = grpList[i].Name.OptionListId;
          ReturnValue[i].Name.ResourceId = grpList[i].Name.ResourceId;
          ReturnValue[i].Name.Modifiable = grpList[i].Name.Modifiable;
          ReturnValue[i].Name.FieldLabel = grpList[i].Name.FieldLabel;
          ReturnValue[i].Name.FieldName = grpList[i].Name.FieldName;
          ReturnValue[i].Name.Tag = grpList[i].Name.Tag;
          ReturnValue[i].Id.MustBeUserOrGroupKey = grpList[i].Id.MustBeUserOrGroupKey;
          ReturnValue[i].Id.MustBeUserKey = grpList[i].Id.MustBeUserKey;
          ReturnValue[i].Id.MaximumCharacters = grpList[i].Id.MaximumCharacters;
          ReturnValue[i].Id.MinimumCharacters = grpList[i].Id.MinimumCharacters;
          ReturnValue[i].Id.Value = grpList[i].Id.Value;
          ReturnValue[i].Id.Key = grpList[i].Id.Key;
          ReturnValue[i].Id.OptionListDefined = grpList[i].Id.OptionListDefined;
          ReturnValue[i].Id.OptionListExclusive = grpList[i].Id.OptionListExclusive;
          ReturnValue[i].Id.Mandatory = grpList[i].Id.Mandatory;
          ReturnValue[i].Id.OptionListId = grpList[i].Id.OptionListId;
          ReturnValue[i].Id.ResourceId = grpList[i].Id.ResourceId;
          ReturnValue[i].Id.Modifiable = grpList[i].Id.Modifiable;
          ReturnValue[i].Id.FieldLabel = grpList[i].Id.FieldLabel;
          ReturnValue[i].Id.FieldName = grpList[i].Id.FieldName;
          ReturnValue[i].Id.Tag = grpList[i].Id.Tag;
          // OwnerAddressBook and Key are assigned directly instead of being copied one property at
          // a time.
          ReturnValue[i].OwnerAddressBook = grpList[i].OwnerAddressBook;
          ReturnValue[i].Key = grpList[i].Key;
        }
      }catch(MxException ex){
        iRetValue = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }
      // False only when an MxException was caught; in that case errMsg holds its detail and
      // message.
      return iRetValue;
    }
}
