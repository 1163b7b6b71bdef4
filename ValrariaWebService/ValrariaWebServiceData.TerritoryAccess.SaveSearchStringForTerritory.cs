/*
 * Exposes five web methods that each get the address book master, create an access object for the
 * caller's login string, switch off field label population and run one operation on it. Every
 * method returns true on success. When the access layer throws MxException, the method returns
 * false and copies the exception's detail and message into errMsg. Read operations hand their
 * result back through a ref string. Exceptions of other types are not caught and propagate to the
 * web service caller.
 */
using System.Web.Services;
using System.Xml.Xsl;
using Valraria.Data;

  /// <summary>
  /// Webservice interface to the address book data layer
  /// </summary>
  public partial class ValrariaWebServiceData : System.Web.Services.WebService
  {
    #region public methods
    #region ConfigSettingAccess
    #region Public Methods
    [WebMethod]
    public bool ConfigSettingAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
      bool fReturn = true;
      // errMsg is an out parameter and must be assigned on every path; null here signals success
      // to the caller.
      errMsg = null;

      try {
        AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
        ConfigSettingAccess objConfigSettingAccess = objAddressBookMaster.CreateConfigSettingAccess(sLoginString);
        objConfigSettingAccess.PopulateFieldLabels = false;
        ReturnValue = objConfigSettingAccess.GetThisQuarterStartDate();
      }
      catch (MxException ex) {
        fReturn = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }

      return fReturn;
    }
    #endregion
    #endregion
    #region GroupAccess
    #region Public Methods
    [WebMethod]
    public bool GroupAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
      bool fReturn = true;
      errMsg = null;

      try {
        AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
        // Each call builds a fresh access object from the login string, so no state is shared
        // between requests.
        GroupAccess objGroupAccess = objAddressBookMaster.CreateGroupAccess(sLoginString);
        objGroupAccess.PopulateFieldLabels = false;
        ReturnValue = objGroupAccess.GetThisQuarterStartDate();
      }
      catch (MxException ex) {
        fReturn = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }

      return fReturn;
    }
    #endregion
    #endregion
    #region TerritoryAccess
    #region Public Methods
    [WebMethod]
    public bool TerritoryAccessSaveSearchStringForTerritory(string sLoginString, string territoryKey, string searchString, out ErrorMessage errMsg) {
      bool fReturn = true;
      errMsg = null;

      try {
        AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
        TerritoryAccess objTerritoryAccess = objAddressBookMaster.CreateTerritoryAccess(sLoginString);
        objTerritoryAccess.PopulateFieldLabels = false;
        objTerritoryAccess.SaveSearchStringForTerritory(territoryKey, searchString);
      }
      catch (MxException ex) {
        fReturn = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }

      return fReturn;
    }
    #endregion
    #endregion
    #region FavoriteListAccess
    #region Public Methods
    [WebMethod]
    public bool FavoriteListAccessAddIn_AddEntry(string sLoginString, int list, int dbid, int seqnum, out ErrorMessage errMsg) {
      bool fReturn = true;
      errMsg = null;

      try {
        AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
        FavoriteListAccess objFavoriteListAccess = objAddressBookMaster.CreateFavoriteListAccess(sLoginString);
        objFavoriteListAccess.PopulateFieldLabels = false;
        objFavoriteListAccess.AddIn_AddEntry(list, dbid, seqnum);
      }
      catch (MxException ex) {
        fReturn = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }

      return fReturn;
    }
    #endregion
    #endregion
    #region RightAccess
    #region Public Methods
    [WebMethod]
    public bool RightAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
      bool fReturn = true;
      errMsg = null;

      try {
        AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
        RightAccess objRightAccess = objAddressBookMaster.CreateRightAccess(sLoginString);
        objRightAccess.PopulateFieldLabels = false;
        // Returns the corporate currency key as a string through the ref parameter.
        ReturnValue = objRightAccess.ReadCorporateCurrencyKey();
      }
      catch (MxException ex) {
        fReturn = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = ex.ErrorDetail;
        errMsg.Message = ex.ErrorMessage;
      }

      return fReturn;
    }
    #endregion
    #endregion
    #endregion
  }
