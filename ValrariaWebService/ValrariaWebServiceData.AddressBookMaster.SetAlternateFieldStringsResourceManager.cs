/*
 * Exposes several SOAP web methods that follow one pattern: get the AddressBookMaster through
 * GetAddressBookMaster, usually create an access object bound to the caller's login string, run
 * one business call, and return its result through a ref parameter. Each method returns true when
 * the try block finishes. An MxException is caught and turned into false plus an ErrorMessage
 * holding the exception's detail and message, so callers must check the bool before trusting the
 * ref value. Other exception types are not caught here. The group-list method also rebuilds each
 * returned group field by field into a new Group array.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Resources;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Remoting;
using System.Timers;
using Valraria.Data;


// ValrariaWebServiceData -- Main class for Valraria Data Web Service.
//
// Description:
// ------------
// This file implements a Web Service interface allowing public methods
// to be called remotely via HTTP 1.1 and associated SOAP (1.1) protocols.
//
// NOTE: Do not change this class, except to add public methods at the end
//       of the file.
//
//============================================================


/// <summary>
/// ValrariaWebServiceData implements public SOAP methods for use by remote Web
/// clients (such as an ASP.NET webpage).
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
   
   
   /////////////////////////////////////////////////////////
   // User Edited Code
   
   // Add 'web-callable' methods, with the WebMethod attribute,
   // here. They should be placed at the end of this class -- BEFORE
   // the last closing brace.
   
   
   
   /////////////////////////////////////////////////////////


[WebMethodAttribute()]
public bool ColumnSetupAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref  double ReturnValue, out ErrorMessage errMsg)
{
   // ret starts true and only the MxException handler sets it to false, so any path that leaves
   // the try block normally reports success.
   bool ret = true;
   // errMsg is an out parameter and must be assigned on every path; null here means no error on
   // the success path.
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		  // The access object is created for this request from the login string and is not kept
		  // after the method returns.
		  ColumnSetupAccess ColumnSetupAccessObj = abm.CreateColumnSetupAccess(sLoginString);
      // Field label population is switched off before the business call is made.
      ColumnSetupAccessObj.PopulateFieldLabels = false;
      // ReturnValue is a ref parameter, so if this call throws, it keeps whatever value the caller
      // passed in.
      ReturnValue = ColumnSetupAccessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
      

   }
	catch (MxException me)
	{
      // Only MxException is translated into an ErrorMessage; any other exception leaves this
      // method uncaught.
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // ColumnSetupAccessCalculateCorporateCurrencyEquivalent


[WebMethodAttribute()]
public bool AddressAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref  string ReturnValue, out ErrorMessage errMsg)
{
   bool ret = true;
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		  AddressAccess AddressAccessObj = abm.CreateAddressAccess(sLoginString);
      AddressAccessObj.PopulateFieldLabels = false;
      // fiscalYear is passed through unchanged, and the end date comes back as a string rather
      // than a date type.
      ReturnValue = AddressAccessObj.GetQ2EndDate(fiscalYear);
      

   }
	catch (MxException me)
	{
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // AddressAccessGetQ2EndDate


[WebMethodAttribute()]
public bool ResourceAccessGetCurrentFiscalYear(string sLoginString, ref  int ReturnValue, out ErrorMessage errMsg)
{
   bool ret = true;
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		  ResourceAccess ResourceAccessObj = abm.CreateResourceAccess(sLoginString);
      ResourceAccessObj.PopulateFieldLabels = false;
      // Takes no arguments beyond the login already bound to the access object; the year is
      // returned as an int through ReturnValue.
      ReturnValue = ResourceAccessObj.GetCurrentFiscalYear();
      

   }
	catch (MxException me)
	{
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // ResourceAccessGetCurrentFiscalYear


/// <summary>
/// Unlike the other methods, this one takes no login string and creates no access object; the
/// resource manager goes straight to the AddressBookMaster.
/// </summary>
[WebMethodAttribute()]
public bool AddressBookMasterSetAlternateFieldStringsResourceManager(ResourceManager rm,  out ErrorMessage errMsg)
{
   bool ret = true;
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		
		  // Nothing is returned besides the success flag, so a caller learns of a failure only
		  // through false and errMsg.
		  abm.SetAlternateFieldStringsResourceManager(rm);
		
		

   }
	catch (MxException me)
	{
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // AddressBookMasterSetAlternateFieldStringsResourceManager


[WebMethodAttribute()]
public bool NewsItemAccessReadCorporateCurrencyKey(string sLoginString, ref  string ReturnValue, out ErrorMessage errMsg)
{
   bool ret = true;
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		  NewsItemAccess NewsItemAccessObj = abm.CreateNewsItemAccess(sLoginString);
      NewsItemAccessObj.PopulateFieldLabels = false;
      // The currency key is read through a news item access object and returned as a string.
      ReturnValue = NewsItemAccessObj.ReadCorporateCurrencyKey();
      

   }
	catch (MxException me)
	{
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // NewsItemAccessReadCorporateCurrencyKey


[WebMethodAttribute()]
public bool TeamAccessGetGroupListForLoggedInUser(string sLoginString, ref  Group[] ReturnValue, out ErrorMessage errMsg)
{
   bool ret = true;
   errMsg   = null;

   try
   {
      AddressBookMaster abm = this.GetAddressBookMaster();

      
		
		  // The same login string is used twice: once to create the access object and again as the
		  // argument of the group query.
		  TeamAccess TeamAccessObj = abm.CreateTeamAccess(sLoginString);
      TeamAccessObj.PopulateFieldLabels = false;
      GroupList tempReturnValue = TeamAccessObj.GetGroupListForLoggedInUser(sLoginString);
      // The array is sized to the list count, so an empty list gives a zero-length array rather
      // than null.
      ReturnValue = new Group[tempReturnValue.Count];
      // With a Count of 3, the loop fills indices 0, 1 and 2, copying list item i into array slot
      // i.
      for (int count__2 = 0; count__2 < tempReturnValue.Count; count__2++)
         {
         // The writes below assign into InternalGroupId, Name and Id directly, so they depend on
         // the Group constructor creating those three members.
         ReturnValue[count__2] = new Group();
         // InternalGroupId, Name and Id each receive the same fifteen properties in the same
         // order. A property added to these field objects must be added to all three blocks, or it
         // will keep its default value in the returned array.
         ReturnValue[count__2].InternalGroupId.MustBeUserOrGroupKey = tempReturnValue[count__2].InternalGroupId.MustBeUserOrGroupKey;
         ReturnValue[count__2].InternalGroupId.MustBeUserKey = tempReturnValue[count__2].InternalGroupId.MustBeUserKey;
         ReturnValue[count__2].InternalGroupId.MaximumCharacters = tempReturnValue[count__2].InternalGroupId.MaximumCharacters;
         ReturnValue[count__2].InternalGroupId.MinimumCharacters = tempReturnValue[count__2].InternalGroupId.MinimumCharacters;
         ReturnValue[count__2].InternalGroupId.Value = tempReturnValue[count__2].InternalGroupId.Value;
         ReturnValue[count__2].InternalGroupId.Key = tempReturnValue[count__2].InternalGroupId.Key;
         ReturnValue[count__2].InternalGroupId.OptionListDefined = tempReturnValue[count__2].InternalGroupId.OptionListDefined;
         ReturnValue[count__2].InternalGroupId.OptionListExclusive = tempReturnValue[count__2].InternalGroupId.OptionListExclusive;
         ReturnValue[count__2].InternalGroupId.Mandatory = tempReturnValue[count__2].InternalGroupId.Mandatory;
         ReturnValue[count__2].InternalGroupId.OptionListId = tempReturnValue[count__2].InternalGroupId.OptionListId;
         ReturnValue[count__2].InternalGroupId.ResourceId = tempReturnValue[count__2].InternalGroupId.ResourceId;
         ReturnValue[count__2].InternalGroupId.Modifiable = tempReturnValue[count__2].InternalGroupId.Modifiable;
         ReturnValue[count__2].InternalGroupId.FieldLabel = tempReturnValue[count__2].InternalGroupId.FieldLabel;
         ReturnValue[count__2].InternalGroupId.FieldName = tempReturnValue[count__2].InternalGroupId.FieldName;
         ReturnValue[count__2].InternalGroupId.Tag = tempReturnValue[count__2].InternalGroupId.Tag;
         // The Name block repeats the same fifteen-property copy used for InternalGroupId.
         ReturnValue[count__2].Name.MustBeUserOrGroupKey = tempReturnValue[count__2].Name.MustBeUserOrGroupKey;
         ReturnValue[count__2].Name.MustBeUserKey = tempReturnValue[count__2].Name.MustBeUserKey;
         ReturnValue[count__2].Name.MaximumCharacters = tempReturnValue[count__2].Name.MaximumCharacters;
         ReturnValue[count__2].Name.MinimumCharacters = tempReturnValue[count__2].Name.MinimumCharacters;
         ReturnValue[count__2].Name.Value = tempReturnValue[count__2].Name.Value;
         ReturnValue[count__2].Name.Key = tempReturnValue[count__2].Name.Key;
         ReturnValue[count__2].Name.OptionListDefined = tempReturnValue[count__2].Name.OptionListDefined;
         ReturnValue[count__2].Name.OptionListExclusive = tempReturnValue[count__2].Name.OptionListExclusive;
         ReturnValue[count__2].Name.Mandatory = tempReturnValue[count__2].Name.Mandatory;
         ReturnValue[count__2].Name.OptionListId = tempReturnValue[count__2].Name.OptionListId;
         ReturnValue[count__2].Name.ResourceId = tempReturnValue[count__2].Name.ResourceId;
         ReturnValue[count__2].Name.Modifiable = tempReturnValue[count__2].Name.Modifiable;
         ReturnValue[count__2].Name.FieldLabel = tempReturnValue[count__2].Name.FieldLabel;
         ReturnValue[count__2].Name.FieldName = tempReturnValue[count__2].Name.FieldName;
         ReturnValue[count__2].Name.Tag = tempReturnValue[count__2].Name.Tag;
         // The Id block repeats the same copy a third time.
         ReturnValue[count__2].Id.MustBeUserOrGroupKey = tempReturnValue[count__2].Id.MustBeUserOrGroupKey;
         ReturnValue[count__2].Id.MustBeUserKey = tempReturnValue[count__2].Id.MustBeUserKey;
         ReturnValue[count__2].Id.MaximumCharacters = tempReturnValue[count__2].Id.MaximumCharacters;
         ReturnValue[count__2].Id.MinimumCharacters = tempReturnValue[count__2].Id.MinimumCharacters;
         ReturnValue[count__2].Id.Value = tempReturnValue[count__2].Id.Value;
         ReturnValue[count__2].Id.Key = tempReturnValue[count__2].Id.Key;
         ReturnValue[count__2].Id.OptionListDefined = tempReturnValue[count__2].Id.OptionListDefined;
         ReturnValue[count__2].Id.OptionListExclusive = tempReturnValue[count__2].Id.OptionListExclusive;
         ReturnValue[count__2].Id.Mandatory = tempReturnValue[count__2].Id.Mandatory;
         ReturnValue[count__2].Id.OptionListId = tempReturnValue[count__2].Id.OptionListId;
         ReturnValue[count__2].Id.ResourceId = tempReturnValue[count__2].Id.ResourceId;
         ReturnValue[count__2].Id.Modifiable = tempReturnValue[count__2].Id.Modifiable;
         ReturnValue[count__2].Id.FieldLabel = tempReturnValue[count__2].Id.FieldLabel;
         ReturnValue[count__2].Id.FieldName = tempReturnValue[count__2].Id.FieldName;
         ReturnValue[count__2].Id.Tag = tempReturnValue[count__2].Id.Tag;
         // OwnerAddressBook and Key are assigned directly from the list item rather than copied
         // property by property.
         ReturnValue[count__2].OwnerAddressBook = tempReturnValue[count__2].OwnerAddressBook;
         ReturnValue[count__2].Key = tempReturnValue[count__2].Key;
         }
      

   }
	catch (MxException me)
	{
      // If the exception is thrown by the group query, ReturnValue has not been replaced yet and
      // still holds the caller's value.
      ret = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = me.ErrorDetail;
      errMsg.Message = me.ErrorMessage;
	}

   return ret;
} // TeamAccessGetGroupListForLoggedInUser

} // ValrariaWebServiceData
