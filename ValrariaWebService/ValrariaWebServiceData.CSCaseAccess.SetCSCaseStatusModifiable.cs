/*
 * Exposes data-layer operations as web methods, and every method follows the same sequence. Each
 * one gets the AddressBookMaster, builds the matching access object from the caller's login
 * string, and turns off PopulateFieldLabels. It then makes one data-layer call and hands the
 * result back through a ref parameter. The bool return reports success, and an MxException is
 * turned into an ErrorMessage in the out parameter. Where the data layer returns its own Group or
 * CampaignReason objects, every property is copied by hand into new service-side objects, because
 * the two sets of types are distinct.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

  #region "Sample Web Service Methods"

  /// <summary>
  /// This is the only method here without a ReturnValue parameter. The bool alone tells the caller
  /// whether SetCSCaseStatusModifiable completed without raising an MxException.
  /// </summary>
  [WebMethod]
  public bool CSCaseAccessSetCSCaseStatusModifiable(string sLoginString, bool bStatusModifiable, out ErrorMessage errMsg)
  {
    // Success starts true and only the catch block sets it to false, so any run that reaches the
    // return without an MxException reports success.
    bool Success = true;
    // errMsg is an out parameter, so C# requires it to be assigned on every path. Null means no
    // error, and the catch block replaces it with a filled ErrorMessage.
    errMsg = null;
    try
    {
      // A new access object is created from the caller's login string on every request. This
      // method keeps nothing between calls.
      AddressBookMaster objABM = GetAddressBookMaster();
      CSCaseAccess objAccess = objABM.CreateCSCaseAccess(sLoginString);
      // This is set before the data call in every method of this class. Any FieldLabel values
      // copied into results further down are whatever the data layer yields with this setting off.
      objAccess.PopulateFieldLabels = false;
      objAccess.SetCSCaseStatusModifiable(bStatusModifiable);
    }
    catch(MxException mxException)
    {
      // Only MxException is translated into a false return plus ErrorMessage. Any other exception
      // type leaves the method uncaught and reaches the caller as a web service error response
      // instead.
      Success = false;
      errMsg = new ErrorMessage();
      // Detail and Message are copied from the exception's ErrorDetail and ErrorMessage, so the
      // caller receives both texts rather than a stack trace.
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// ReturnValue is a ref bool. If the data call throws an MxException, it keeps whatever value the
  /// caller sent in.
  /// </summary>
  [WebMethod]
  public bool ConfigSettingAccessGetMyWorkDayShowAnnouncements(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      ConfigSettingAccess objAccess = objABM.CreateConfigSettingAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      // sUserKey is passed through unchanged; its checking is left to
      // GetMyWorkDayShowAnnouncements.
      ReturnValue = objAccess.GetMyWorkDayShowAnnouncements(sUserKey);
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// This returns one group translated into the service-side Group type. The data-layer object is
  /// never sent to the caller directly.
  /// </summary>
  [WebMethod]
  public bool GroupAccessGetGroup(string sLoginString, string groupKey, ref Group ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      GroupAccess objAccess = objABM.CreateGroupAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      // The fully qualified name keeps the data-layer Group apart from the unqualified Group used
      // for ReturnValue.
      Valraria.Data.Group objMxGroup = objAccess.GetGroup(groupKey);      
      // The new Group is created only after GetGroup returns. If the lookup throws an MxException,
      // ReturnValue stays as the caller supplied it.
      ReturnValue = new Group();
      // The InternalGroupId, Name and Id blocks each copy the same fifteen field properties. They
      // rely on new Group() having created non-null nested objects; otherwise these assignments
      // would throw a NullReferenceException, which is not caught here.
      ReturnValue.InternalGroupId.MustBeUserOrGroupKey = objMxGroup.InternalGroupId.MustBeUserOrGroupKey;
      ReturnValue.InternalGroupId.MustBeUserKey = objMxGroup.InternalGroupId.MustBeUserKey;
      ReturnValue.InternalGroupId.MaximumCharacters = objMxGroup.InternalGroupId.MaximumCharacters;
      ReturnValue.InternalGroupId.MinimumCharacters = objMxGroup.InternalGroupId.MinimumCharacters;
      ReturnValue.InternalGroupId.Value = objMxGroup.InternalGroupId.Value;
      ReturnValue.InternalGroupId.Key = objMxGroup.InternalGroupId.Key;
      ReturnValue.InternalGroupId.OptionListDefined = objMxGroup.InternalGroupId.OptionListDefined;
      ReturnValue.InternalGroupId.OptionListExclusive = objMxGroup.InternalGroupId.OptionListExclusive;
      ReturnValue.InternalGroupId.Mandatory = objMxGroup.InternalGroupId.Mandatory;
      ReturnValue.InternalGroupId.OptionListId = objMxGroup.InternalGroupId.OptionListId;
      ReturnValue.InternalGroupId.ResourceId = objMxGroup.InternalGroupId.ResourceId;
      ReturnValue.InternalGroupId.Modifiable = objMxGroup.InternalGroupId.Modifiable;
      ReturnValue.InternalGroupId.FieldLabel = objMxGroup.InternalGroupId.FieldLabel;
      ReturnValue.InternalGroupId.FieldName = objMxGroup.InternalGroupId.FieldName;
      ReturnValue.InternalGroupId.Tag = objMxGroup.InternalGroupId.Tag;
      // Nothing copies properties automatically. A property added to the field type needs a new
      // line in each of these blocks and in the matching loops below.
      ReturnValue.Name.MustBeUserOrGroupKey = objMxGroup.Name.MustBeUserOrGroupKey;
      ReturnValue.Name.MustBeUserKey = objMxGroup.Name.MustBeUserKey;
      ReturnValue.Name.MaximumCharacters = objMxGroup.Name.MaximumCharacters;
      ReturnValue.Name.MinimumCharacters = objMxGroup.Name.MinimumCharacters;
      ReturnValue.Name.Value = objMxGroup.Name.Value;
      ReturnValue.Name.Key = objMxGroup.Name.Key;
      ReturnValue.Name.OptionListDefined = objMxGroup.Name.OptionListDefined;
      ReturnValue.Name.OptionListExclusive = objMxGroup.Name.OptionListExclusive;
      ReturnValue.Name.Mandatory = objMxGroup.Name.Mandatory;
      ReturnValue.Name.OptionListId = objMxGroup.Name.OptionListId;
      ReturnValue.Name.ResourceId = objMxGroup.Name.ResourceId;
      ReturnValue.Name.Modifiable = objMxGroup.Name.Modifiable;
      ReturnValue.Name.FieldLabel = objMxGroup.Name.FieldLabel;
      ReturnValue.Name.FieldName = objMxGroup.Name.FieldName;
      ReturnValue.Name.Tag = objMxGroup.Name.Tag;
      ReturnValue.Id.MustBeUserOrGroupKey = objMxGroup.Id.MustBeUserOrGroupKey;
      ReturnValue.Id.MustBeUserKey = objMxGroup.Id.MustBeUserKey;
      ReturnValue.Id.MaximumCharacters = objMxGroup.Id.MaximumCharacters;
      ReturnValue.Id.MinimumCharacters = objMxGroup.Id.MinimumCharacters;
      ReturnValue.Id.Value = objMxGroup.Id.Value;
      ReturnValue.Id.Key = objMxGroup.Id.Key;
      ReturnValue.Id.OptionListDefined = objMxGroup.Id.OptionListDefined;
      ReturnValue.Id.OptionListExclusive = objMxGroup.Id.OptionListExclusive;
      ReturnValue.Id.Mandatory = objMxGroup.Id.Mandatory;
      ReturnValue.Id.OptionListId = objMxGroup.Id.OptionListId;
      ReturnValue.Id.ResourceId = objMxGroup.Id.ResourceId;
      ReturnValue.Id.Modifiable = objMxGroup.Id.Modifiable;
      ReturnValue.Id.FieldLabel = objMxGroup.Id.FieldLabel;
      ReturnValue.Id.FieldName = objMxGroup.Id.FieldName;
      ReturnValue.Id.Tag = objMxGroup.Id.Tag;
      // OwnerAddressBook and Key are plain values on the group itself, so they are assigned
      // directly rather than property by property.
      ReturnValue.OwnerAddressBook = objMxGroup.OwnerAddressBook;
      ReturnValue.Key = objMxGroup.Key;
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// reasonType is ref, so the reason type goes in with the request and its value comes back in the
  /// response. ReturnValue receives a fresh array of translated reasons.
  /// </summary>
  [WebMethod]
  public bool CampaignAccessReadCampaignReasonList(string sLoginString, ref CampaignReasonType reasonType, ref CampaignReason[] ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      CampaignAccess objAccess = objABM.CreateCampaignAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      // The service-side enum value is converted into the data-layer CampaignReasonType before the
      // call, since ReadCampaignReasonList takes the data-layer type.
      Valraria.Data.CampaignReasonType objMxReasonType = reasonType;
      Valraria.Data.CampaignReasonList objMxCampaignReasonList = objAccess.ReadCampaignReasonList(objMxReasonType);
      // The local value is written back into the ref parameter after the read. If
      // ReadCampaignReasonList throws, this line is skipped and reasonType keeps the caller's
      // value.
      reasonType = objMxReasonType;
      // The array is sized from the list's Count. An empty list yields a zero-length array rather
      // than null; for example, Count 3 gives slots 0, 1 and 2, each filled by the loop.
      ReturnValue = new CampaignReason[objMxCampaignReasonList.Count];
      for (int i = 0; i < objMxCampaignReasonList.Count; i++)
      {
        // Each slot starts as null in a new array, so it must get its own CampaignReason before
        // its nested fields can be assigned.
        ReturnValue[i] = new CampaignReason();
        ReturnValue[i].Name.MustBeUserOrGroupKey =  objMxCampaignReasonList[i].Name.MustBeUserOrGroupKey;
        ReturnValue[i].Name.MustBeUserKey =  objMxCampaignReasonList[i].Name.MustBeUserKey;
        ReturnValue[i].Name.MaximumCharacters =  objMxCampaignReasonList[i].Name.MaximumCharacters;
        ReturnValue[i].Name.MinimumCharacters =  objMxCampaignReasonList[i].Name.MinimumCharacters;
        ReturnValue[i].Name.Value =  objMxCampaignReasonList[i].Name.Value;
        ReturnValue[i].Name.Key =  objMxCampaignReasonList[i].Name.Key;
        ReturnValue[i].Name.OptionListDefined =  objMxCampaignReasonList[i].Name.OptionListDefined;
        ReturnValue[i].Name.OptionListExclusive =  objMxCampaignReasonList[i].Name.OptionListExclusive;
        ReturnValue[i].Name.Mandatory =  objMxCampaignReasonList[i].Name.Mandatory;
        ReturnValue[i].Name.OptionListId =  objMxCampaignReasonList[i].Name.OptionListId;
        ReturnValue[i].Name.ResourceId =  objMxCampaignReasonList[i].Name.ResourceId;
        ReturnValue[i].Name.Modifiable =  objMxCampaignReasonList[i].Name.Modifiable;
        ReturnValue[i].Name.FieldLabel =  objMxCampaignReasonList[i].Name.FieldLabel;
        ReturnValue[i].Name.FieldName =  objMxCampaignReasonList[i].Name.FieldName;
        ReturnValue[i].Name.Tag =  objMxCampaignReasonList[i].Name.Tag;
        // Creator is copied with the same fifteen properties as Name.
        ReturnValue[i].Creator.MustBeUserOrGroupKey =  objMxCampaignReasonList[i].Creator.MustBeUserOrGroupKey;
        ReturnValue[i].Creator.MustBeUserKey =  objMxCampaignReasonList[i].Creator.MustBeUserKey;
        ReturnValue[i].Creator.MaximumCharacters =  objMxCampaignReasonList[i].Creator.MaximumCharacters;
        ReturnValue[i].Creator.MinimumCharacters =  objMxCampaignReasonList[i].Creator.MinimumCharacters;
        ReturnValue[i].Creator.Value =  objMxCampaignReasonList[i].Creator.Value;
        ReturnValue[i].Creator.Key =  objMxCampaignReasonList[i].Creator.Key;
        ReturnValue[i].Creator.OptionListDefined =  objMxCampaignReasonList[i].Creator.OptionListDefined;
        ReturnValue[i].Creator.OptionListExclusive =  objMxCampaignReasonList[i].Creator.OptionListExclusive;
        ReturnValue[i].Creator.Mandatory =  objMxCampaignReasonList[i].Creator.Mandatory;
        ReturnValue[i].Creator.OptionListId =  objMxCampaignReasonList[i].Creator.OptionListId;
        ReturnValue[i].Creator.ResourceId =  objMxCampaignReasonList[i].Creator.ResourceId;
        ReturnValue[i].Creator.Modifiable =  objMxCampaignReasonList[i].Creator.Modifiable;
        ReturnValue[i].Creator.FieldLabel =  objMxCampaignReasonList[i].Creator.FieldLabel;
        ReturnValue[i].Creator.FieldName =  objMxCampaignReasonList[i].Creator.FieldName;
        ReturnValue[i].Creator.Tag =  objMxCampaignReasonList[i].Creator.Tag;
        // CreationDate is a date field, so it carries NullPossible, TimeValue, DateValue and Value
        // instead of the character-length and key rules of the text fields.
        ReturnValue[i].CreationDate.NullPossible =  objMxCampaignReasonList[i].CreationDate.NullPossible;
        ReturnValue[i].CreationDate.TimeValue =  objMxCampaignReasonList[i].CreationDate.TimeValue;
        ReturnValue[i].CreationDate.DateValue =  objMxCampaignReasonList[i].CreationDate.DateValue;
        ReturnValue[i].CreationDate.Value =  objMxCampaignReasonList[i].CreationDate.Value;
        // These three patterns come from static members of Valraria.Data.MxDateTime, not from the
        // list entry. Every element therefore receives the same three pattern values.
        ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
        ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
        ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        ReturnValue[i].CreationDate.Key =  objMxCampaignReasonList[i].CreationDate.Key;
        ReturnValue[i].CreationDate.OptionListDefined =  objMxCampaignReasonList[i].CreationDate.OptionListDefined;
        ReturnValue[i].CreationDate.OptionListExclusive =  objMxCampaignReasonList[i].CreationDate.OptionListExclusive;
        ReturnValue[i].CreationDate.Mandatory =  objMxCampaignReasonList[i].CreationDate.Mandatory;
        ReturnValue[i].CreationDate.OptionListId =  objMxCampaignReasonList[i].CreationDate.OptionListId;
        ReturnValue[i].CreationDate.ResourceId =  objMxCampaignReasonList[i].CreationDate.ResourceId;
        ReturnValue[i].CreationDate.Modifiable =  objMxCampaignReasonList[i].CreationDate.Modifiable;
        ReturnValue[i].CreationDate.FieldLabel =  objMxCampaignReasonList[i].CreationDate.FieldLabel;
        ReturnValue[i].CreationDate.FieldName =  objMxCampaignReasonList[i].CreationDate.FieldName;
        ReturnValue[i].CreationDate.Tag =  objMxCampaignReasonList[i].CreationDate.Tag;
        // ReasonId, Type, OwnerAddressBook and Key are plain values on each reason and are
        // assigned directly.
        ReturnValue[i].ReasonId =  objMxCampaignReasonList[i].ReasonId;
        ReturnValue[i].Type =  objMxCampaignReasonList[i].Type;
        ReturnValue[i].OwnerAddressBook =  objMxCampaignReasonList[i].OwnerAddressBook;
        ReturnValue[i].Key =  objMxCampaignReasonList[i].Key;
      }
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// ReturnValue is a ref int. If GetCurrentFiscalYear throws an MxException, it keeps the caller's
  /// value.
  /// </summary>
  [WebMethod]
  public bool TaskAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      TaskAccess objAccess = objABM.CreateTaskAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      ReturnValue = objAccess.GetCurrentFiscalYear();
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// Both sSearchString and iMaxRecords are passed through unchanged. How the search string is
  /// matched and what a zero or negative limit means are decided by ReadKeyList.
  /// </summary>
  [WebMethod]
  public bool TaskAccessReadKeyList(string sLoginString, string sSearchString, int iMaxRecords, ref ArrayList ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      TaskAccess objAccess = objABM.CreateTaskAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      // The ArrayList instance returned by the data layer becomes ReturnValue as is. Unlike the
      // Group and CampaignReason results, its elements are not translated into service-side types.
      ReturnValue = objAccess.ReadKeyList(sSearchString, iMaxRecords);
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// fiscalYear is passed through unchanged. The start date comes back as a string in whatever
  /// format GetQ2StartDate produces.
  /// </summary>
  [WebMethod]
  public bool ActionPlanAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      ActionPlanAccess objAccess = objABM.CreateActionPlanAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      ReturnValue = objAccess.GetQ2StartDate(fiscalYear);
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// Despite being on CurrencyAccess, this returns groups, translated into the service-side Group
  /// type with the same property copying as GroupAccessGetGroup.
  /// </summary>
  [WebMethod]
  public bool CurrencyAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      CurrencyAccess objAccess = objABM.CreateCurrencyAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      // sLoginString is used twice: once to create the access object and once as the argument
      // identifying which user's groups to read.
      Valraria.Data.GroupList objMxGroupList = objAccess.GetGroupListForLoggedInUser(sLoginString);
      // As with the campaign reasons, the array length follows the list's Count, so an empty group
      // list returns a zero-length array.
      ReturnValue = new Group[objMxGroupList.Count];
      for (int i = 0; i < objMxGroupList.Count; i++)
      {
        // Each element copies InternalGroupId, Name and Id property by property, then
        // OwnerAddressBook and Key directly, matching GroupAccessGetGroup line for line.
        ReturnValue[i] = new Group();
        ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey =  objMxGroupList[i].InternalGroupId.MustBeUserOrGroupKey;
        ReturnValue[i].InternalGroupId.MustBeUserKey =  objMxGroupList[i].InternalGroupId.MustBeUserKey;
        ReturnValue[i].InternalGroupId.MaximumCharacters =  objMxGroupList[i].InternalGroupId.MaximumCharacters;
        ReturnValue[i].InternalGroupId.MinimumCharacters =  objMxGroupList[i].InternalGroupId.MinimumCharacters;
        ReturnValue[i].InternalGroupId.Value =  objMxGroupList[i].InternalGroupId.Value;
        ReturnValue[i].InternalGroupId.Key =  objMxGroupList[i].InternalGroupId.Key;
        ReturnValue[i].InternalGroupId.OptionListDefined =  objMxGroupList[i].InternalGroupId.OptionListDefined;
        ReturnValue[i].InternalGroupId.OptionListExclusive =  objMxGroupList[i].InternalGroupId.OptionListExclusive;
        ReturnValue[i].InternalGroupId.Mandatory =  objMxGroupList[i].InternalGroupId.Mandatory;
        ReturnValue[i].InternalGroupId.OptionListId =  objMxGroupList[i].InternalGroupId.OptionListId;
        ReturnValue[i].InternalGroupId.ResourceId =  objMxGroupList[i].InternalGroupId.ResourceId;
        ReturnValue[i].InternalGroupId.Modifiable =  objMxGroupList[i].InternalGroupId.Modifiable;
        ReturnValue[i].InternalGroupId.FieldLabel =  objMxGroupList[i].InternalGroupId.FieldLabel;
        ReturnValue[i].InternalGroupId.FieldName =  objMxGroupList[i].InternalGroupId.FieldName;
        ReturnValue[i].InternalGroupId.Tag =  objMxGroupList[i].InternalGroupId.Tag;
        ReturnValue[i].Name.MustBeUserOrGroupKey =  objMxGroupList[i].Name.MustBeUserOrGroupKey;
        ReturnValue[i].Name.MustBeUserKey =  objMxGroupList[i].Name.MustBeUserKey;
        ReturnValue[i].Name.MaximumCharacters =  objMxGroupList[i].Name.MaximumCharacters;
        ReturnValue[i].Name.MinimumCharacters =  objMxGroupList[i].Name.MinimumCharacters;
        ReturnValue[i].Name.Value =  objMxGroupList[i].Name.Value;
        ReturnValue[i].Name.Key =  objMxGroupList[i].Name.Key;
        ReturnValue[i].Name.OptionListDefined =  objMxGroupList[i].Name.OptionListDefined;
        ReturnValue[i].Name.OptionListExclusive =  objMxGroupList[i].Name.OptionListExclusive;
        ReturnValue[i].Name.Mandatory =  objMxGroupList[i].Name.Mandatory;
        ReturnValue[i].Name.OptionListId =  objMxGroupList[i].Name.OptionListId;
        ReturnValue[i].Name.ResourceId =  objMxGroupList[i].Name.ResourceId;
        ReturnValue[i].Name.Modifiable =  objMxGroupList[i].Name.Modifiable;
        ReturnValue[i].Name.FieldLabel =  objMxGroupList[i].Name.FieldLabel;
        ReturnValue[i].Name.FieldName =  objMxGroupList[i].Name.FieldName;
        ReturnValue[i].Name.Tag =  objMxGroupList[i].Name.Tag;
        ReturnValue[i].Id.MustBeUserOrGroupKey =  objMxGroupList[i].Id.MustBeUserOrGroupKey;
        ReturnValue[i].Id.MustBeUserKey =  objMxGroupList[i].Id.MustBeUserKey;
        ReturnValue[i].Id.MaximumCharacters =  objMxGroupList[i].Id.MaximumCharacters;
        ReturnValue[i].Id.MinimumCharacters =  objMxGroupList[i].Id.MinimumCharacters;
        ReturnValue[i].Id.Value =  objMxGroupList[i].Id.Value;
        ReturnValue[i].Id.Key =  objMxGroupList[i].Id.Key;
        ReturnValue[i].Id.OptionListDefined =  objMxGroupList[i].Id.OptionListDefined;
        ReturnValue[i].Id.OptionListExclusive =  objMxGroupList[i].Id.OptionListExclusive;
        ReturnValue[i].Id.Mandatory =  objMxGroupList[i].Id.Mandatory;
        ReturnValue[i].Id.OptionListId =  objMxGroupList[i].Id.OptionListId;
        ReturnValue[i].Id.ResourceId =  objMxGroupList[i].Id.ResourceId;
        ReturnValue[i].Id.Modifiable =  objMxGroupList[i].Id.Modifiable;
        ReturnValue[i].Id.FieldLabel =  objMxGroupList[i].Id.FieldLabel;
        ReturnValue[i].Id.FieldName =  objMxGroupList[i].Id.FieldName;
        ReturnValue[i].Id.Tag =  objMxGroupList[i].Id.Tag;
        ReturnValue[i].OwnerAddressBook =  objMxGroupList[i].OwnerAddressBook;
        ReturnValue[i].Key =  objMxGroupList[i].Key;
      }
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// territoryKey is passed through unchanged, and the search string is returned as the data layer
  /// builds it.
  /// </summary>
  [WebMethod]
  public bool TerritoryAccessReadSearchStringForTerritory(string sLoginString, string territoryKey, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      TerritoryAccess objAccess = objABM.CreateTerritoryAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      ReturnValue = objAccess.ReadSearchStringForTerritory(territoryKey);
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  /// <summary>
  /// month is ref in the same way as reasonType above. It goes in, is converted to the data-layer
  /// FiscalYearStartMonth for the call, and is written back afterward.
  /// </summary>
  [WebMethod]
  public bool OptionAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool Success = true;
    errMsg = null;
    try
    {
      AddressBookMaster objABM = GetAddressBookMaster();
      OptionAccess objAccess = objABM.CreateOptionAccess(sLoginString);
      objAccess.PopulateFieldLabels = false;
      Valraria.Data.FiscalYearStartMonth objMxMonth = month;
      // The month name is produced entirely by OptionAccess.GetMonthName. This method only
      // converts the enum and relays the string.
      ReturnValue = objAccess.GetMonthName(objMxMonth);
      // The write-back runs only if GetMonthName returns normally. On an MxException, month and
      // ReturnValue keep the values the caller sent.
      month = objMxMonth;
    }
    catch(MxException mxException)
    {
      Success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = mxException.ErrorDetail;
      errMsg.Message = mxException.ErrorMessage;
    }
    return Success;
  }

  #endregion

} 
