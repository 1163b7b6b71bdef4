using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;//need to reference Valraria.Data.dll, make this AFTER we build the Data project into the bin dir

/// <summary>
/// This class gives access to web methods of the Valraria-supplied
/// <see cref="Valraria.Data"/> database access components.
///
/// <para>	Usage:
///    1) First call <see cref="ValrariaWebAuthentication.Login"/> to get a login string
/// </para>
/// <para>
///  2) Use the login string to call any operation(method) that returns a login string, Ex: 
///  <see cref="ValrariaWebServiceData.AbAccessLogon2"/> retunrs a login string
/// </para>
/// <para>
///   
/// 3) Call operations(methods) that return an internal id string(the "key" or
/// "InKeys" that you cannot reason about without being a Valraria guru) 
/// from the Access(<see cref="Valraria.Data.AbAccess"/>/
/// <see cref="Valraria.Data.CsCaseAccess"/>/<see cref="Valraria.Data.TaskAccess"/>/
/// <see cref="Valraria.Data.AppointmentAccess"/>/<see cref="Valraria.Data.SalesOppAccess"/>/
/// <see cref="Valraria.Data.OpportunityAccess"/>/<see cref="Valraria.Data.ProductAccess"/>)
/// objects, using the login string as the 1st arg
/// 
/// </para>
/// <para>
///   4) Call operations(methods) that use the internal id that gets read
///   </para>
/// 
///
/// 
/// </summary>
///
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Calculate amount in a different currency using the current exchange rate
	/// </summary>
	/// <param name="sCurrencyKey"> ID of currency to convert to</param>
	/// <param name="errMsg"> error details if the call failed</param>
	/// <returns> true if no error</returns>
	[WebMethod]
	public bool AppointmentAccessCalculateCorporateCurrencyEquivalent(String sLoginString
			,String sCurrencyKey
			,double dAmount
			,String sEffectiveDateTime
			,ref double ReturnValue
			,out ErrorMessage errMsg)
	{
		// bResult starts true and is cleared only in the catch, so a call that throws nothing
		// always reports success.
		bool bResult=true;
		// errMsg stays null on success, so callers should test the bool return before reading it.
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      // The access object is built from the caller's login string on every call; nothing is cached
      // between requests.
      AppointmentAccess access = 
							abm.CreateAppointmentAccess(sLoginString);			
			// PopulateFieldLabels is set before the calculation so it applies to this call; only a
			// single double comes back.
			access.PopulateFieldLabels=false;
			// ReturnValue is ref and assigned only here, so on an MxException the caller keeps
			// whatever value it passed in. The amount, currency key and effective date string are
			// forwarded unchanged, with no parsing or range check here.
			ReturnValue=access.CalculateCorporateCurrencyEquivalent(sCurrencyKey
															,dAmount
															,sEffectiveDateTime);
			
		}
		catch( MxException ex)
		{
			// Only MxException is turned into an ErrorMessage; any other exception escapes the
			// method and reaches the client as a SOAP fault instead of a false return.
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Returns whether a CSC UDF setup name is already taken, ignoring the object with the specified key.
	/// </summary>
	/// <param name="folderKey"> key of UDF folder containing existing UDFs</param>
	/// <param name="name"> name of UDF</param>
	/// <param name="ignoreKey"> key of UDF setup to ignore</param>
	/// <param name="errMsg"> error details if the call failed</param>
	/// <returns> true if no error</returns>
	[WebMethod]
	public bool UdfAccessIsCSCaseUdfSetupNameTakenInFolder(String sLoginString
			,String folderKey
			,String name
			,String ignoreKey
			,ref bool ReturnValue
			,out ErrorMessage errMsg)
	{
		// Same pattern as the currency call: true unless an MxException is caught.
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      UdfAccess access = 
							abm.CreateUdfAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// A true ReturnValue means the name is taken. The method's own bool only reports
			// whether the lookup ran without error. ignoreKey lets an existing setup keep its own
			// name while it is being edited.
			ReturnValue=access.IsCSCaseUdfSetupNameTakenInFolder(folderKey
															,name
															,ignoreKey);
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Get a list of all users that can see or modify the hotlist of the logged-in user.
	/// </summary>
	/// <param name="bModify"> pass true if you want a list of users who can modify the logged-in user's hotlist.Pass false if you want the list of users who can see the logged-in user's hotlist. </param>
	/// <returns> true if no error; the list of matching users is put in ReturnValue.</returns>
	[WebMethod]
	public bool OptionAccessGetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(String sLoginString
			,bool bModify
			,ref Option[] ReturnValue
			,out ErrorMessage errMsg)
	{
		// On failure ReturnValue keeps the caller's array, because it is replaced only after the
		// list is read.
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      OptionAccess access = 
							abm.CreateOptionAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// bModify chooses between users who can modify the hotlist and users who can only see
			// it.
			Valraria.Data.OptionList localReturnValue=access.GetUsersWhoCanSeeOrModifyHotlistOfLoggedInUser(bModify);
			// The array is sized from Count, so an empty list yields a zero-length array rather
			// than null.
			ReturnValue=new Option[localReturnValue.Count];
			// Each Valraria.Data option is copied field by field into the service's own Option
			// type, which is what the SOAP response serializes. A new field on the data type is
			// not returned until it is copied here too.
			for(int i=0;i<localReturnValue.Count;i++)
			{
				ReturnValue[i]=new Option();
				ReturnValue[i].Tag=localReturnValue[i].Tag;
				ReturnValue[i].Default=localReturnValue[i].Default;
				ReturnValue[i].Inactive=localReturnValue[i].Inactive;
				ReturnValue[i].AlternateSortValue=localReturnValue[i].AlternateSortValue;
				ReturnValue[i].FieldValue=localReturnValue[i].FieldValue;
				ReturnValue[i].DisplayValue=localReturnValue[i].DisplayValue;
				ReturnValue[i].InternalOptionListId=localReturnValue[i].InternalOptionListId;
				ReturnValue[i].OptionListId=localReturnValue[i].OptionListId;
				ReturnValue[i].OwnerAddressBook=localReturnValue[i].OwnerAddressBook;
				//object derived members
				ReturnValue[i].Key=localReturnValue[i].Key;
			}
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Saves the case search history for the given catalog key. Nothing is returned except the
	/// success flag and errMsg.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessSaveCaseLastSearchHistory(String sLoginString
			,String SearchCatalogKey
			,out ErrorMessage errMsg)
	{
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      SearchCatalogAccess access = 
							abm.CreateSearchCatalogAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// The key is passed through as given; any validation is left to the access object.
			access.SaveCaseLastSearchHistory(SearchCatalogKey);
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Get Q2End for given fiscal year
	/// </summary>
	/// <param name="fiscalYear">fiscal year</param>
	/// <param name="errMsg"> error details if the call failed</param>
	/// <returns> true if no error</returns>
	[WebMethod]
	public bool RightAccessGetQ2EndDate(String sLoginString
			,int fiscalYear
			,ref String ReturnValue
			,out ErrorMessage errMsg)
	{
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      RightAccess access = 
							abm.CreateRightAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// The quarter-end date comes back as a string, not a DateTime, so callers parse it
			// themselves.
			ReturnValue=access.GetQ2EndDate(fiscalYear);
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Get Q3End for given fiscal year
	/// </summary>
	/// <param name="fiscalYear">fiscal year</param>
	/// <param name="errMsg"> error details if the call failed</param>
	/// <returns> true if no error</returns>
	[WebMethod]
	public bool DocumentAccessGetQ3EndDate(String sLoginString
			,int fiscalYear
			,ref String ReturnValue
			,out ErrorMessage errMsg)
	{
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      DocumentAccess access = 
							abm.CreateDocumentAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// Same as the Q2 call, but read through a DocumentAccess object rather than a
			// RightAccess one.
			ReturnValue=access.GetQ3EndDate(fiscalYear);
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Gets the ID of the currency the system uses
	/// </summary>
	/// <param name="errMsg"> error details if the call failed</param>
	/// <returns> true if no error</returns>
	[WebMethod]
	public bool AbEntryAccessReadCorporateCurrencyKey(String sLoginString
			,ref String ReturnValue
			,out ErrorMessage errMsg)
	{
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      AbEntryAccess access = 
							abm.CreateAbEntryAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// The corporate currency key read here is the kind of key the currency conversion call
			// takes as sCurrencyKey.
			ReturnValue=access.ReadCorporateCurrencyKey();
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

	
	/// <summary>
	/// Get a list of all users that can see or modify the calendar of the logged-in user.
	/// </summary>
	/// <param name="bModify"> pass true if you want a list of users who can modify the logged-in user's calendar.Pass false if you want the list of users who can see the logged-in user's calendar. </param>
	/// <returns> true if no error; the list of matching users is put in ReturnValue.</returns>
	[WebMethod]
	public bool OptionAccessGetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(String sLoginString
			,bool bModify
			,ref Option[] ReturnValue
			,out ErrorMessage errMsg)
	{
		bool bResult=true;
		errMsg=null;
		try
		{
      //note that auth and user profile data are checked inside this wrapper
      // call to GetAddressBookMaster() and the creation of an Access object      
      AddressBookMaster abm=GetAddressBookMaster();
      OptionAccess access = 
							abm.CreateOptionAccess(sLoginString);			
			access.PopulateFieldLabels=false;
			// Same as the hotlist call: bModify true asks for users who can modify the calendar,
			// false for users who can see it.
			Valraria.Data.OptionList localReturnValue=access.GetUsersWhoCanSeeOrModifyCalendarOfLoggedInUser(bModify);
			// A zero Count gives an empty array, never null, on success.
			ReturnValue=new Option[localReturnValue.Count];
			// This copy must stay in step with the hotlist method's loop so both calls return the
			// same fields.
			for(int i=0;i<localReturnValue.Count;i++)
			{
				ReturnValue[i]=new Option();
				ReturnValue[i].Tag=localReturnValue[i].Tag;
				ReturnValue[i].Default=localReturnValue[i].Default;
				ReturnValue[i].Inactive=localReturnValue[i].Inactive;
				ReturnValue[i].AlternateSortValue=localReturnValue[i].AlternateSortValue;
				ReturnValue[i].FieldValue=localReturnValue[i].FieldValue;
				ReturnValue[i].DisplayValue=localReturnValue[i].DisplayValue;
				ReturnValue[i].InternalOptionListId=localReturnValue[i].InternalOptionListId;
				ReturnValue[i].OptionListId=localReturnValue[i].OptionListId;
				ReturnValue[i].OwnerAddressBook=localReturnValue[i].OwnerAddressBook;
				//object derived members
				ReturnValue[i].Key=localReturnValue[i].Key;
			}
			
		}
		catch( MxException ex)
		{
			bResult=false;
			errMsg=new ErrorMessage();
			errMsg.Detail=ex.ErrorDetail;
			errMsg.Message=ex.ErrorMessage;
		}
		return bResult;
	}

}
