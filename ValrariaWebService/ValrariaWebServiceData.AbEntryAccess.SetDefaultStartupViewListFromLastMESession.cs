/*
 * Exposes six SOAP web methods that each fetch one value, or run one action, through an access
 * object from the address book master. Every method follows the same sequence: get the
 * AddressBookMaster, create a type-specific access object from the caller's login string, set
 * PopulateFieldLabels to false, then make a single call. Results come back through a ref string
 * parameter, and the bool return value reports success. When an MxException is thrown, its detail
 * and message are copied into the out ErrorMessage and the method returns false.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
   #region Territory Access

   /*************************************************
    * 
    * Territory Access View API
    * 
    * *********************************************/

   [WebMethod]
   public bool TerritoryAccessGetQ2EndDate(
      string sLoginString,
      int fiscalYear,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      // errMsg is an out parameter, so it must be assigned on every path; null here means success.
      // bSuccess starts true and is cleared only in the catch block.
      errMsg = null;
      bool bSuccess = true;
      try
      {
         // The access object is a local variable built from sLoginString on each call, and this
         // method keeps no reference to it afterwards.
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         TerritoryAccess TTAccess = AbMaster.CreateTerritoryAccess( sLoginString );
         TTAccess.PopulateFieldLabels = false;
         // ReturnValue is written only if GetQ2EndDate returns normally. If it throws, the caller
         // gets back the string it passed in, so check the bool result before reading ReturnValue.
         ReturnValue = TTAccess.GetQ2EndDate( fiscalYear );
      }
      catch ( MxException ex )
      {
         // Only MxException is caught here. Any other exception type leaves the method without
         // setting bSuccess or filling errMsg.
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }


   #endregion

   #region Resource Access

   /*************************************************
    * 
    * Resource Access View API
    * 
    * *********************************************/

   [WebMethod]
   public bool ResourceAccessGetQ1StartDate(
      string sLoginString,
      int fiscalYear,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;
      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         // fiscalYear is passed through unchanged; this method does no range check on it.
         ResourceAccess RetAccess = AbMaster.CreateResourceAccess( sLoginString );
         RetAccess.PopulateFieldLabels = false;
         // As in the other getters, ReturnValue keeps the caller's input string when
         // GetQ1StartDate throws an MxException.
         ReturnValue = RetAccess.GetQ1StartDate( fiscalYear );
      }
      catch ( MxException ex )
      {
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }


   #endregion

   #region CS Case Access

   /*************************************************
    * 
    * CS Case Access
    * 
    * *********************************************/

   [WebMethod]
   public bool CSCaseAccessGetThisQuarterEndDate(
      string sLoginString,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;

      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         CSCaseAccess CSAccess = AbMaster.CreateCSCaseAccess( sLoginString );
         CSAccess.PopulateFieldLabels = false;
         // No fiscal year is passed in, so the result depends only on the access object created
         // from the login string.
         ReturnValue = CSAccess.GetThisQuarterEndDate();
      }
      catch ( MxException ex )
      {
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }



   #endregion

   #region Entity Rights Access

   /*************************************************
    * 
    * Entity Rights Access View API
    * 
    * *********************************************/

   [WebMethod]
   public bool EntityRightsAccessGetLastQuarterEndDate(
      string sLoginString,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;

      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         EntityRightsAccess RetAccess = AbMaster.CreateEntityRightsAccess( sLoginString );
         RetAccess.PopulateFieldLabels = false;
         // On success the ref value is overwritten with whatever GetLastQuarterEndDate returns.
         ReturnValue = RetAccess.GetLastQuarterEndDate();
      }
      catch ( MxException ex )
      {
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }



   #endregion


   #region Address Book Entry Access

   /*****************************************
    * 
    * AB Entry Access
    * 
    ******************************************/
   [WebMethod]
   public bool AbEntryAccessSetDefaultStartupViewListFromLastMESession(
      string sLoginString,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;

      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         AbEntryAccess Access = AbMaster.CreateAbEntryAccess( sLoginString );
         Access.PopulateFieldLabels = false;
         // This call returns nothing. The caller learns the outcome only from the bool result and
         // errMsg, and there is no ReturnValue parameter.
         Access.SetDefaultStartupViewListFromLastMESession();

      }
      catch ( MxException ex )
      {
         // Any state change SetDefaultStartupViewListFromLastMESession made before throwing is not
         // undone here; the method only reports the failure.
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }


   #endregion

   #region NewsItem Access

   /*****************************************
    * 
    * News Item View Access
    * 
    */

   [WebMethod]
   public bool NewsItemAccessGetQ2StartDate(
      string sLoginString,
      int fiscalYear,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;

      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         NewsItemAccess NIAccess = AbMaster.CreateNewsItemAccess( sLoginString );
         NIAccess.PopulateFieldLabels = false;
         // fiscalYear goes straight to GetQ2StartDate, and ReturnValue is assigned only after that
         // call returns.
         ReturnValue = NIAccess.GetQ2StartDate( fiscalYear );
      }
      catch ( MxException ex )
      {
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }


   #endregion
   #region Customization Access

   /*****************************************
    * 
    * Customization Access
    * 
    */

   [WebMethod]
   public bool CustomizationAccessGetLoggedInDbServer(
      string sLoginString,
      ref string ReturnValue,
      out ErrorMessage errMsg )
   {
      errMsg = null;
      bool bSuccess = true;

      try
      {
         AddressBookMaster AbMaster = this.GetAddressBookMaster();
         CustomizationAccess CustomizationAccess = AbMaster.CreateCustomizationAccess( sLoginString );
         // The local variable has the same name as its type. C# resolves this instance-member
         // access to the variable, so renaming either one keeps the meaning.
         CustomizationAccess.PopulateFieldLabels = false;
         // The returned string replaces the caller's ReturnValue only when no MxException is
         // thrown.
         ReturnValue = CustomizationAccess.GetLoggedInDbServer();
      }
      catch ( MxException ex )
      {
         bSuccess = false;
         errMsg = new ErrorMessage();
         errMsg.Detail = ex.ErrorDetail;
         errMsg.Message = ex.ErrorMessage;

      }
      return bSuccess;
   }


   #endregion
}
