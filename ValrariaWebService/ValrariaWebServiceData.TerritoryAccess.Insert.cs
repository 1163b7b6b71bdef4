/*
 * Exposes data-layer operations as SOAP web methods, and every method follows the same flow. It
 * gets an AddressBookMaster, creates an access object from the caller's login string, sets
 * PopulateFieldLabels to false on it and calls a single operation. Results go back through ref
 * parameters, and the bool return reports success. Only MxException is turned into a false return
 * with a filled ErrorMessage; any other exception leaves the method uncaught.
 * TerritoryAccessInsert copies the client's territory into a new data-layer Territory, inserts it,
 * and then writes the stored field values and field metadata back into the same ref parameter.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
  /// <summary>
  /// Takes the territory by ref so the caller gets back the inserted record's Key and the server's
  /// field metadata in the same object it sent. If Insert throws an MxException, control skips the
  /// whole write-back section, so pTerritory returns exactly as the client sent it, with false and
  /// a filled errMsg.
  /// </summary>
  [WebMethod]
  public bool TerritoryAccessInsert(string sLoginString, ref Territory pTerritory, out ErrorMessage errMsg)
  {
    // Starts as true, and only the catch block sets it to false, so reaching the end of the try
    // means success.
    bool blnReturn = true;
    // The out parameter must be assigned on every path; null here is what a successful call
    // returns to the client.
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      // The access object is a local created on each call from the supplied login string, so no
      // access object is shared between calls of this method.
      TerritoryAccess objTerritoryAccess = objMaster.CreateTerritoryAccess(sLoginString);
      // Set before any field work or Insert, so the FieldLabel values copied back later come from
      // the object as filled under this setting.
      objTerritoryAccess.PopulateFieldLabels = false;
      // The record to insert is a new object, not the client's. Its own Modifiable flags, not the
      // ones the client sends, decide which incoming fields are accepted.
      Valraria.Data.Territory objTerritory = new Valraria.Data.Territory();
      // Each text field follows the same rule: it is copied only when the new object reports it
      // modifiable, and a null or empty Value is skipped. For example, a client Name of "" leaves
      // Name at whatever the fresh object holds. Tag is copied whenever the field is modifiable,
      // even when it is null.
      if (objTerritory.Name.Modifiable)
      {
        if (pTerritory.Name.Value != null && pTerritory.Name.Value != "") {objTerritory.Name.Value = pTerritory.Name.Value;}
        objTerritory.Name.Tag = pTerritory.Name.Tag;
      }
      if (objTerritory.AccountManager.Modifiable)
      {
        if (pTerritory.AccountManager.Value != null && pTerritory.AccountManager.Value != "") {objTerritory.AccountManager.Value = pTerritory.AccountManager.Value;}
        objTerritory.AccountManager.Tag = pTerritory.AccountManager.Tag;
      }
      if (objTerritory.AlternateSortValue.Modifiable)
      {
        if (pTerritory.AlternateSortValue.Value != null && pTerritory.AlternateSortValue.Value != "") {objTerritory.AlternateSortValue.Value = pTerritory.AlternateSortValue.Value;}
        objTerritory.AlternateSortValue.Tag = pTerritory.AlternateSortValue.Tag;
      }
      if (objTerritory.Creator.Modifiable)
      {
        if (pTerritory.Creator.Value != null && pTerritory.Creator.Value != "") {objTerritory.Creator.Value = pTerritory.Creator.Value;}
        objTerritory.Creator.Tag = pTerritory.Creator.Tag;
      }
      // Date fields carry three parts, copied in the order TimeValue, DateValue, Value, and each
      // is skipped on its own when null or empty. A client that fills only Value leaves the time
      // and date parts at the new object's defaults.
      if (objTerritory.CreationDate.Modifiable)
      {
        if (pTerritory.CreationDate.TimeValue != null && pTerritory.CreationDate.TimeValue != "") {objTerritory.CreationDate.TimeValue = pTerritory.CreationDate.TimeValue;}
        if (pTerritory.CreationDate.DateValue != null && pTerritory.CreationDate.DateValue != "") {objTerritory.CreationDate.DateValue = pTerritory.CreationDate.DateValue;}
        if (pTerritory.CreationDate.Value != null && pTerritory.CreationDate.Value != "") {objTerritory.CreationDate.Value = pTerritory.CreationDate.Value;}
        objTerritory.CreationDate.Tag = pTerritory.CreationDate.Tag;
      }
      if (objTerritory.ModifiedBy.Modifiable)
      {
        if (pTerritory.ModifiedBy.Value != null && pTerritory.ModifiedBy.Value != "") {objTerritory.ModifiedBy.Value = pTerritory.ModifiedBy.Value;}
        objTerritory.ModifiedBy.Tag = pTerritory.ModifiedBy.Tag;
      }
      if (objTerritory.LastModifyDate.Modifiable)
      {
        if (pTerritory.LastModifyDate.TimeValue != null && pTerritory.LastModifyDate.TimeValue != "") {objTerritory.LastModifyDate.TimeValue = pTerritory.LastModifyDate.TimeValue;}
        if (pTerritory.LastModifyDate.DateValue != null && pTerritory.LastModifyDate.DateValue != "") {objTerritory.LastModifyDate.DateValue = pTerritory.LastModifyDate.DateValue;}
        if (pTerritory.LastModifyDate.Value != null && pTerritory.LastModifyDate.Value != "") {objTerritory.LastModifyDate.Value = pTerritory.LastModifyDate.Value;}
        objTerritory.LastModifyDate.Tag = pTerritory.LastModifyDate.Tag;
      }
      if (objTerritory.LastApplyDate.Modifiable)
      {
        if (pTerritory.LastApplyDate.TimeValue != null && pTerritory.LastApplyDate.TimeValue != "") {objTerritory.LastApplyDate.TimeValue = pTerritory.LastApplyDate.TimeValue;}
        if (pTerritory.LastApplyDate.DateValue != null && pTerritory.LastApplyDate.DateValue != "") {objTerritory.LastApplyDate.DateValue = pTerritory.LastApplyDate.DateValue;}
        if (pTerritory.LastApplyDate.Value != null && pTerritory.LastApplyDate.Value != "") {objTerritory.LastApplyDate.Value = pTerritory.LastApplyDate.Value;}
        objTerritory.LastApplyDate.Tag = pTerritory.LastApplyDate.Tag;
      }
      // Unlike the other fields, CatchAll's Value is copied with no null or empty check, so an
      // empty value from the client replaces the default as long as the field is modifiable.
      if (objTerritory.CatchAll.Modifiable)
      {
        objTerritory.CatchAll.Value = pTerritory.CatchAll.Value;
        objTerritory.CatchAll.Tag = pTerritory.CatchAll.Tag;
      }
      // OwnerAddressBook is not guarded by a Modifiable flag and is taken only when the client
      // sends a non-empty value.
      if (pTerritory.OwnerAddressBook != null && pTerritory.OwnerAddressBook != "") {objTerritory.OwnerAddressBook = pTerritory.OwnerAddressBook;}
      // Insert is the only step that writes data. Every line after it only reads objTerritory, so
      // a failure here leaves pTerritory untouched.
      objTerritoryAccess.Insert(objTerritory);
      // From here on, every field is written back in full from objTerritory, including Value and
      // the constraints a client form needs: length limits, Mandatory, option-list settings and
      // Modifiable. The client therefore sees the record as held after Insert, not as it sent it.
      pTerritory.Name.MustBeUserOrGroupKey = objTerritory.Name.MustBeUserOrGroupKey;
      pTerritory.Name.MustBeUserKey = objTerritory.Name.MustBeUserKey;
      pTerritory.Name.MaximumCharacters = objTerritory.Name.MaximumCharacters;
      pTerritory.Name.MinimumCharacters = objTerritory.Name.MinimumCharacters;
      pTerritory.Name.Value = objTerritory.Name.Value;
      pTerritory.Name.Key = objTerritory.Name.Key;
      pTerritory.Name.OptionListDefined = objTerritory.Name.OptionListDefined;
      pTerritory.Name.OptionListExclusive = objTerritory.Name.OptionListExclusive;
      pTerritory.Name.Mandatory = objTerritory.Name.Mandatory;
      pTerritory.Name.OptionListId = objTerritory.Name.OptionListId;
      pTerritory.Name.ResourceId = objTerritory.Name.ResourceId;
      pTerritory.Name.Modifiable = objTerritory.Name.Modifiable;
      pTerritory.Name.FieldLabel = objTerritory.Name.FieldLabel;
      pTerritory.Name.FieldName = objTerritory.Name.FieldName;
      pTerritory.Name.Tag = objTerritory.Name.Tag;
      pTerritory.AccountManager.MustBeUserOrGroupKey = objTerritory.AccountManager.MustBeUserOrGroupKey;
      pTerritory.AccountManager.MustBeUserKey = objTerritory.AccountManager.MustBeUserKey;
      pTerritory.AccountManager.MaximumCharacters = objTerritory.AccountManager.MaximumCharacters;
      pTerritory.AccountManager.MinimumCharacters = objTerritory.AccountManager.MinimumCharacters;
      pTerritory.AccountManager.Value = objTerritory.AccountManager.Value;
      pTerritory.AccountManager.Key = objTerritory.AccountManager.Key;
      pTerritory.AccountManager.OptionListDefined = objTerritory.AccountManager.OptionListDefined;
      pTerritory.AccountManager.OptionListExclusive = objTerritory.AccountManager.OptionListExclusive;
      pTerritory.AccountManager.Mandatory = objTerritory.AccountManager.Mandatory;
      pTerritory.AccountManager.OptionListId = objTerritory.AccountManager.OptionListId;
      pTerritory.AccountManager.ResourceId = objTerritory.AccountManager.ResourceId;
      pTerritory.AccountManager.Modifiable = objTerritory.AccountManager.Modifiable;
      pTerritory.AccountManager.FieldLabel = objTerritory.AccountManager.FieldLabel;
      pTerritory.AccountManager.FieldName = objTerritory.AccountManager.FieldName;
      pTerritory.AccountManager.Tag = objTerritory.AccountManager.Tag;
      pTerritory.AlternateSortValue.MustBeUserOrGroupKey = objTerritory.AlternateSortValue.MustBeUserOrGroupKey;
      pTerritory.AlternateSortValue.MustBeUserKey = objTerritory.AlternateSortValue.MustBeUserKey;
      pTerritory.AlternateSortValue.MaximumCharacters = objTerritory.AlternateSortValue.MaximumCharacters;
      pTerritory.AlternateSortValue.MinimumCharacters = objTerritory.AlternateSortValue.MinimumCharacters;
      pTerritory.AlternateSortValue.Value = objTerritory.AlternateSortValue.Value;
      pTerritory.AlternateSortValue.Key = objTerritory.AlternateSortValue.Key;
      pTerritory.AlternateSortValue.OptionListDefined = objTerritory.AlternateSortValue.OptionListDefined;
      pTerritory.AlternateSortValue.OptionListExclusive = objTerritory.AlternateSortValue.OptionListExclusive;
      pTerritory.AlternateSortValue.Mandatory = objTerritory.AlternateSortValue.Mandatory;
      pTerritory.AlternateSortValue.OptionListId = objTerritory.AlternateSortValue.OptionListId;
      pTerritory.AlternateSortValue.ResourceId = objTerritory.AlternateSortValue.ResourceId;
      pTerritory.AlternateSortValue.Modifiable = objTerritory.AlternateSortValue.Modifiable;
      pTerritory.AlternateSortValue.FieldLabel = objTerritory.AlternateSortValue.FieldLabel;
      pTerritory.AlternateSortValue.FieldName = objTerritory.AlternateSortValue.FieldName;
      pTerritory.AlternateSortValue.Tag = objTerritory.AlternateSortValue.Tag;
      pTerritory.Creator.MustBeUserOrGroupKey = objTerritory.Creator.MustBeUserOrGroupKey;
      pTerritory.Creator.MustBeUserKey = objTerritory.Creator.MustBeUserKey;
      pTerritory.Creator.MaximumCharacters = objTerritory.Creator.MaximumCharacters;
      pTerritory.Creator.MinimumCharacters = objTerritory.Creator.MinimumCharacters;
      pTerritory.Creator.Value = objTerritory.Creator.Value;
      pTerritory.Creator.Key = objTerritory.Creator.Key;
      pTerritory.Creator.OptionListDefined = objTerritory.Creator.OptionListDefined;
      pTerritory.Creator.OptionListExclusive = objTerritory.Creator.OptionListExclusive;
      pTerritory.Creator.Mandatory = objTerritory.Creator.Mandatory;
      pTerritory.Creator.OptionListId = objTerritory.Creator.OptionListId;
      pTerritory.Creator.ResourceId = objTerritory.Creator.ResourceId;
      pTerritory.Creator.Modifiable = objTerritory.Creator.Modifiable;
      pTerritory.Creator.FieldLabel = objTerritory.Creator.FieldLabel;
      pTerritory.Creator.FieldName = objTerritory.Creator.FieldName;
      pTerritory.Creator.Tag = objTerritory.Creator.Tag;
      // Date fields also return NullPossible and the three parts. Their pattern strings come from
      // static MxDateTime members rather than from the territory, so all three date fields get the
      // same patterns.
      pTerritory.CreationDate.NullPossible = objTerritory.CreationDate.NullPossible;
      pTerritory.CreationDate.TimeValue = objTerritory.CreationDate.TimeValue;
      pTerritory.CreationDate.DateValue = objTerritory.CreationDate.DateValue;
      pTerritory.CreationDate.Value = objTerritory.CreationDate.Value;
      pTerritory.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
      pTerritory.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
      pTerritory.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      pTerritory.CreationDate.Key = objTerritory.CreationDate.Key;
      pTerritory.CreationDate.OptionListDefined = objTerritory.CreationDate.OptionListDefined;
      pTerritory.CreationDate.OptionListExclusive = objTerritory.CreationDate.OptionListExclusive;
      pTerritory.CreationDate.Mandatory = objTerritory.CreationDate.Mandatory;
      pTerritory.CreationDate.OptionListId = objTerritory.CreationDate.OptionListId;
      pTerritory.CreationDate.ResourceId = objTerritory.CreationDate.ResourceId;
      pTerritory.CreationDate.Modifiable = objTerritory.CreationDate.Modifiable;
      pTerritory.CreationDate.FieldLabel = objTerritory.CreationDate.FieldLabel;
      pTerritory.CreationDate.FieldName = objTerritory.CreationDate.FieldName;
      pTerritory.CreationDate.Tag = objTerritory.CreationDate.Tag;
      pTerritory.ModifiedBy.MustBeUserOrGroupKey = objTerritory.ModifiedBy.MustBeUserOrGroupKey;
      pTerritory.ModifiedBy.MustBeUserKey = objTerritory.ModifiedBy.MustBeUserKey;
      pTerritory.ModifiedBy.MaximumCharacters = objTerritory.ModifiedBy.MaximumCharacters;
      pTerritory.ModifiedBy.MinimumCharacters = objTerritory.ModifiedBy.MinimumCharacters;
      pTerritory.ModifiedBy.Value = objTerritory.ModifiedBy.Value;
      pTerritory.ModifiedBy.Key = objTerritory.ModifiedBy.Key;
      pTerritory.ModifiedBy.OptionListDefined = objTerritory.ModifiedBy.OptionListDefined;
      pTerritory.ModifiedBy.OptionListExclusive = objTerritory.ModifiedBy.OptionListExclusive;
      pTerritory.ModifiedBy.Mandatory = objTerritory.ModifiedBy.Mandatory;
      pTerritory.ModifiedBy.OptionListId = objTerritory.ModifiedBy.OptionListId;
      pTerritory.ModifiedBy.ResourceId = objTerritory.ModifiedBy.ResourceId;
      pTerritory.ModifiedBy.Modifiable = objTerritory.ModifiedBy.Modifiable;
      pTerritory.ModifiedBy.FieldLabel = objTerritory.ModifiedBy.FieldLabel;
      pTerritory.ModifiedBy.FieldName = objTerritory.ModifiedBy.FieldName;
      pTerritory.ModifiedBy.Tag = objTerritory.ModifiedBy.Tag;
      pTerritory.LastModifyDate.NullPossible = objTerritory.LastModifyDate.NullPossible;
      pTerritory.LastModifyDate.TimeValue = objTerritory.LastModifyDate.TimeValue;
      pTerritory.LastModifyDate.DateValue = objTerritory.LastModifyDate.DateValue;
      pTerritory.LastModifyDate.Value = objTerritory.LastModifyDate.Value;
      pTerritory.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
      pTerritory.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
      pTerritory.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      pTerritory.LastModifyDate.Key = objTerritory.LastModifyDate.Key;
      pTerritory.LastModifyDate.OptionListDefined = objTerritory.LastModifyDate.OptionListDefined;
      pTerritory.LastModifyDate.OptionListExclusive = objTerritory.LastModifyDate.OptionListExclusive;
      pTerritory.LastModifyDate.Mandatory = objTerritory.LastModifyDate.Mandatory;
      pTerritory.LastModifyDate.OptionListId = objTerritory.LastModifyDate.OptionListId;
      pTerritory.LastModifyDate.ResourceId = objTerritory.LastModifyDate.ResourceId;
      pTerritory.LastModifyDate.Modifiable = objTerritory.LastModifyDate.Modifiable;
      pTerritory.LastModifyDate.FieldLabel = objTerritory.LastModifyDate.FieldLabel;
      pTerritory.LastModifyDate.FieldName = objTerritory.LastModifyDate.FieldName;
      pTerritory.LastModifyDate.Tag = objTerritory.LastModifyDate.Tag;
      pTerritory.LastApplyDate.NullPossible = objTerritory.LastApplyDate.NullPossible;
      pTerritory.LastApplyDate.TimeValue = objTerritory.LastApplyDate.TimeValue;
      pTerritory.LastApplyDate.DateValue = objTerritory.LastApplyDate.DateValue;
      pTerritory.LastApplyDate.Value = objTerritory.LastApplyDate.Value;
      pTerritory.LastApplyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
      pTerritory.LastApplyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
      pTerritory.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
      pTerritory.LastApplyDate.Key = objTerritory.LastApplyDate.Key;
      pTerritory.LastApplyDate.OptionListDefined = objTerritory.LastApplyDate.OptionListDefined;
      pTerritory.LastApplyDate.OptionListExclusive = objTerritory.LastApplyDate.OptionListExclusive;
      pTerritory.LastApplyDate.Mandatory = objTerritory.LastApplyDate.Mandatory;
      pTerritory.LastApplyDate.OptionListId = objTerritory.LastApplyDate.OptionListId;
      pTerritory.LastApplyDate.ResourceId = objTerritory.LastApplyDate.ResourceId;
      pTerritory.LastApplyDate.Modifiable = objTerritory.LastApplyDate.Modifiable;
      pTerritory.LastApplyDate.FieldLabel = objTerritory.LastApplyDate.FieldLabel;
      pTerritory.LastApplyDate.FieldName = objTerritory.LastApplyDate.FieldName;
      pTerritory.LastApplyDate.Tag = objTerritory.LastApplyDate.Tag;
      // CatchAll has a shorter write-back. It has no MustBeUserKey, MustBeUserOrGroupKey or
      // character-limit members, just Value, Key, the option-list settings and the label fields.
      pTerritory.CatchAll.Value = objTerritory.CatchAll.Value;
      pTerritory.CatchAll.Key = objTerritory.CatchAll.Key;
      pTerritory.CatchAll.OptionListDefined = objTerritory.CatchAll.OptionListDefined;
      pTerritory.CatchAll.OptionListExclusive = objTerritory.CatchAll.OptionListExclusive;
      pTerritory.CatchAll.Mandatory = objTerritory.CatchAll.Mandatory;
      pTerritory.CatchAll.OptionListId = objTerritory.CatchAll.OptionListId;
      pTerritory.CatchAll.ResourceId = objTerritory.CatchAll.ResourceId;
      pTerritory.CatchAll.Modifiable = objTerritory.CatchAll.Modifiable;
      pTerritory.CatchAll.FieldLabel = objTerritory.CatchAll.FieldLabel;
      pTerritory.CatchAll.FieldName = objTerritory.CatchAll.FieldName;
      pTerritory.CatchAll.Tag = objTerritory.CatchAll.Tag;
      pTerritory.OwnerAddressBook = objTerritory.OwnerAddressBook;
      // The record Key is written last, taken from objTerritory after Insert, and it is how the
      // caller identifies the new territory afterwards.
      pTerritory.Key = objTerritory.Key;
    }
    catch(MxException m_e)
    {
      // Reached only for MxException. Its ErrorDetail and ErrorMessage are moved into a new
      // ErrorMessage so the fault reaches the client as data rather than as a SOAP fault.
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    // True unless the catch ran.
    return blnReturn;
  }

  /// <summary>
  /// Returns the quarter start date as the string that GetLastQuarterStartDate produces.
  /// ReturnValue is assigned only after that call succeeds, so on an MxException the caller gets
  /// back the value it sent, along with false.
  /// </summary>
  [WebMethod]
  public bool CampaignAccountAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      CampaignAccountAccess objCampaignAccountAccess = objMaster.CreateCampaignAccountAccess(sLoginString);
      // Same setup as in every method here: a new access object for this login, with
      // PopulateFieldLabels turned off before the call.
      objCampaignAccountAccess.PopulateFieldLabels = false;
      ReturnValue = objCampaignAccountAccess.GetLastQuarterStartDate();
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Reads the corporate currency key through TeamAccess. On an MxException, ReturnValue is left as
  /// the caller passed it.
  /// </summary>
  [WebMethod]
  public bool TeamAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      TeamAccess objTeamAccess = objMaster.CreateTeamAccess(sLoginString);
      objTeamAccess.PopulateFieldLabels = false;
      // The key is passed through as a string with no check or conversion.
      ReturnValue = objTeamAccess.ReadCorporateCurrencyKey();
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Converts the data layer's OptionList of case managers into a plain Option array that the web
  /// service can serialize.
  /// </summary>
  [WebMethod]
  public bool CSCaseAccessReadCSManagersList(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      CSCaseAccess objCSCaseAccess = objMaster.CreateCSCaseAccess(sLoginString);
      objCSCaseAccess.PopulateFieldLabels = false;
      OptionList objReturn = objCSCaseAccess.ReadCSManagersList();
      // The array is sized to objReturn.Count, so an empty list gives the client a zero-length
      // array, not null. Because ReturnValue is replaced before the loop runs, an MxException
      // during copying would return a partly filled array with false.
      ReturnValue = new Option[objReturn.Count];
      for (Int32 i = 0; i < objReturn.Count; i++)
      {
        // Element i is a new Option built from item i of the list, so order is kept. For example,
        // a list of three managers yields indexes 0 to 2 in the same sequence, each with the ten
        // members below copied.
        ReturnValue[i] = new Option();
        ReturnValue[i].Tag = objReturn[i].Tag;
        ReturnValue[i].Default = objReturn[i].Default;
        ReturnValue[i].Inactive = objReturn[i].Inactive;
        ReturnValue[i].AlternateSortValue = objReturn[i].AlternateSortValue;
        ReturnValue[i].FieldValue = objReturn[i].FieldValue;
        ReturnValue[i].DisplayValue = objReturn[i].DisplayValue;
        ReturnValue[i].InternalOptionListId = objReturn[i].InternalOptionListId;
        ReturnValue[i].OptionListId = objReturn[i].OptionListId;
        ReturnValue[i].OwnerAddressBook = objReturn[i].OwnerAddressBook;
        ReturnValue[i].Key = objReturn[i].Key;
      }
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Has no result value: the bool and errMsg are the whole response. The culture string is passed
  /// unchanged to an access object created for this call only.
  /// </summary>
  [WebMethod]
  public bool NoteAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      NoteAccess objNoteAccess = objMaster.CreateNoteAccess(sLoginString);
      objNoteAccess.PopulateFieldLabels = false;
      // Any MxException raised for the given culture string surfaces as false with the exception's
      // message and detail.
      objNoteAccess.SetObjectCulture(sCultureString);
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Forwards both keys unchanged and returns whatever string array RetrieveUnsubscribedAbEntryKeys
  /// produces. On an MxException, ReturnValue keeps the caller's array.
  /// </summary>
  [WebMethod]
  public bool CampaignAccessRetrieveUnsubscribedAbEntryKeys(string sLoginString, string autoCampaignKey, string actKey, ref string[] ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      CampaignAccess objCampaignAccess = objMaster.CreateCampaignAccess(sLoginString);
      objCampaignAccess.PopulateFieldLabels = false;
      // No null check is made on the result, so the client receives exactly what the data layer
      // returns.
      ReturnValue = objCampaignAccess.RetrieveUnsubscribedAbEntryKeys(autoCampaignKey, actKey);
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Same flow as TeamAccessReadCorporateCurrencyKey, but the key is read through an
  /// AppointmentAccess object created for this login.
  /// </summary>
  [WebMethod]
  public bool AppointmentAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      AppointmentAccess objAppointmentAccess = objMaster.CreateAppointmentAccess(sLoginString);
      objAppointmentAccess.PopulateFieldLabels = false;
      // Assigned only when ReadCorporateCurrencyKey returns normally.
      ReturnValue = objAppointmentAccess.ReadCorporateCurrencyKey();
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }

  /// <summary>
  /// Takes month by ref and returns the month's name through ReturnValue. On an MxException, both
  /// ref parameters come back as the caller sent them.
  /// </summary>
  [WebMethod]
  public bool CompanyLibAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
  {
    bool blnReturn = true;
    errMsg = null;

    try
    {
      AddressBookMaster objMaster = GetAddressBookMaster();
      CompanyLibAccess objCompanyLibAccess = objMaster.CreateCompanyLibAccess(sLoginString);
      objCompanyLibAccess.PopulateFieldLabels = false;
      // Copies month into a local of the data-layer type before the call.
      Valraria.Data.FiscalYearStartMonth objReturn = month;
      // objReturn is passed without ref, so the call cannot reassign the local.
      ReturnValue = objCompanyLibAccess.GetMonthName(objReturn);
      // month is reassigned the value held in objReturn, which is the value it arrived with.
      month = objReturn;
    }
    catch(MxException m_e)
    {
      blnReturn = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = m_e.ErrorDetail;
      errMsg.Message = m_e.ErrorMessage;
    }

    return blnReturn;
  }
}
