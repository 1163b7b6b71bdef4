/*
 * Exposes several data-layer operations as SOAP web methods on a partial web service class. Each
 * method gets an address book master from GetAddressBookMaster and uses it to create an access
 * object tied to the caller's login string. It turns off field label population, makes one call,
 * and hands any result back through a ref parameter. Every method reports failure the same way: a
 * caught MxException becomes a false return plus an ErrorMessage holding the exception's detail
 * and message. The printing-rights method also converts each data-layer right into the matching
 * service-side type.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;


#pragma warning disable 1591

public partial class ValrariaWebServiceData : WebService
{

	#region "CompanyLibAccess"

		#region "Overloaded versions"

/// <summary>
/// On success this returns true with the currency key in ReturnValue; on MxException it returns
/// false and leaves ReturnValue unchanged.
/// </summary>
[WebMethod]
public Boolean CompanyLibAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
{
		// errMsg is an out parameter, so it must be set on every path; null tells the caller there
		// was no error.
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.CompanyLibAccess oCompanyLibAccess = oAb.CreateCompanyLibAccess(sLoginString);
				oCompanyLibAccess.PopulateFieldLabels = false;

					ReturnValue = oCompanyLibAccess.ReadCorporateCurrencyKey();

		}
		catch (MxException ex)
		{
			// Only MxException is caught, so any other exception type leaves the web method
			// unhandled.
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "UserAccess"

		#region "Overloaded versions"

/// <summary>
/// Returns the user's printing rights as an array of service-side Right objects, built field by
/// field from the data-layer list.
/// </summary>
[WebMethod]
public Boolean UserAccessGetUserPrintingRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.UserAccess oUserAccess = oAb.CreateUserAccess(sLoginString);
				oUserAccess.PopulateFieldLabels = false;

					Valraria.Data.RightList returnValRightsList = oUserAccess.GetUserPrintingRights(userKey);
					// The array has the same length and order as the source list, so
					// ReturnValue[i] always corresponds to returnValRightsList[i].
					ReturnValue = new Right[returnValRightsList.Count];
					for( int i = 0; i < returnValRightsList.Count; ++i )
					{
						if (returnValRightsList[i] == null)
						{
							// A null entry stays null instead of being skipped, which keeps every
							// later entry at its original index.
							ReturnValue[i] = null;
						}
						else if (returnValRightsList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
						{
							// This branch is reached only when the runtime type equals
							// SecurityPermissions exactly, because GetType equality is used rather
							// than is. A derived type fails this test and falls through to the
							// generic branch. The permission flags Delete, Modify, Insert and Read
							// are copied along with RightCode, OwnerAddressBook and Key.
							ReturnValue[i] = new SecurityPermissions();
							(ReturnValue[i] as SecurityPermissions).Delete = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).Delete;
							(ReturnValue[i] as SecurityPermissions).Modify = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).Modify;
							(ReturnValue[i] as SecurityPermissions).Insert = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).Insert;
							(ReturnValue[i] as SecurityPermissions).Read = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).Read;
							(ReturnValue[i] as SecurityPermissions).RightCode = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).RightCode;
							(ReturnValue[i] as SecurityPermissions).OwnerAddressBook = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
							(ReturnValue[i] as SecurityPermissions).Key = (returnValRightsList[i] as Valraria.Data.SecurityPermissions).Key;
						}
						else if (returnValRightsList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
						{
							// Printing, role and privilege rights each carry a single Access value
							// instead of the four permission flags. Each branch copies Access,
							// RightCode, OwnerAddressBook and Key.
							ReturnValue[i] = new SecurityPrinting();
							(ReturnValue[i] as SecurityPrinting).Access = (returnValRightsList[i] as Valraria.Data.SecurityPrinting).Access;
							(ReturnValue[i] as SecurityPrinting).RightCode = (returnValRightsList[i] as Valraria.Data.SecurityPrinting).RightCode;
							(ReturnValue[i] as SecurityPrinting).OwnerAddressBook = (returnValRightsList[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
							(ReturnValue[i] as SecurityPrinting).Key = (returnValRightsList[i] as Valraria.Data.SecurityPrinting).Key;
						}
						else if (returnValRightsList[i].GetType() == typeof(Valraria.Data.SecurityRole))
						{
							ReturnValue[i] = new SecurityRole();
							(ReturnValue[i] as SecurityRole).Access = (returnValRightsList[i] as Valraria.Data.SecurityRole).Access;
							(ReturnValue[i] as SecurityRole).RightCode = (returnValRightsList[i] as Valraria.Data.SecurityRole).RightCode;
							(ReturnValue[i] as SecurityRole).OwnerAddressBook = (returnValRightsList[i] as Valraria.Data.SecurityRole).OwnerAddressBook;
							(ReturnValue[i] as SecurityRole).Key = (returnValRightsList[i] as Valraria.Data.SecurityRole).Key;
						}
						else if (returnValRightsList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
						{
							ReturnValue[i] = new SecurityPrivilege();
							(ReturnValue[i] as SecurityPrivilege).Access = (returnValRightsList[i] as Valraria.Data.SecurityPrivilege).Access;
							(ReturnValue[i] as SecurityPrivilege).RightCode = (returnValRightsList[i] as Valraria.Data.SecurityPrivilege).RightCode;
							(ReturnValue[i] as SecurityPrivilege).OwnerAddressBook = (returnValRightsList[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
							(ReturnValue[i] as SecurityPrivilege).Key = (returnValRightsList[i] as Valraria.Data.SecurityPrivilege).Key;
						}
						else
						{
							// Any other runtime type, including a subclass of the four types
							// above, becomes a plain Right. Only OwnerAddressBook and Key are
							// copied; RightCode and any type-specific fields are dropped.
							ReturnValue[i] = new Right();
							ReturnValue[i].OwnerAddressBook = returnValRightsList[i].OwnerAddressBook;
							ReturnValue[i].Key = returnValRightsList[i].Key;
						}
				}

		}
		catch (MxException ex)
		{
			// ReturnValue is not reset here. If the throw happens after the array was assigned,
			// the caller receives a partly filled array, so the bool result must be checked before
			// the array is used.
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "TaskAccess"

		#region "Overloaded versions"

/// <summary>
/// This reads the LoggingTimeZoneDisplay property rather than calling a method. An MxException
/// thrown by the getter is handled the same way as in the other methods.
/// </summary>
[WebMethod]
public Boolean TaskAccessGetLoggingTimeZoneDisplay(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.TaskAccess oTaskAccess = oAb.CreateTaskAccess(sLoginString);
				oTaskAccess.PopulateFieldLabels = false;

					ReturnValue = oTaskAccess.LoggingTimeZoneDisplay;

		}
		catch (MxException ex)
		{
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "AbEntryAccess"

		#region "Overloaded versions"

/// <summary>
/// There is no result parameter here: a true return is the only sign that DeletePartnerLink
/// finished without an MxException.
/// </summary>
[WebMethod]
public Boolean AbEntryAccessDeletePartnerLink(string sLoginString , string pParentKey, string sPartnerKey , out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.AbEntryAccess oAbEntryAccess = oAb.CreateAbEntryAccess(sLoginString);
				oAbEntryAccess.PopulateFieldLabels = false;

					oAbEntryAccess.DeletePartnerLink(pParentKey, sPartnerKey);

		}
		catch (MxException ex)
		{
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "RightAccess"

		#region "Overloaded versions"

/// <summary>
/// fiscalYear is passed to GetQ1EndDate unchanged, with no range check in this method. The date
/// comes back as a string in ReturnValue.
/// </summary>
[WebMethod]
public Boolean RightAccessGetQ1EndDate(string sLoginString, System.Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.RightAccess oRightAccess = oAb.CreateRightAccess(sLoginString);
				oRightAccess.PopulateFieldLabels = false;

					ReturnValue = oRightAccess.GetQ1EndDate(fiscalYear);
	
		}
		catch (MxException ex)
		{
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "AbEntryAccess"

		#region "Overloaded versions"

/// <summary>
/// Same pattern as RightAccessGetQ1EndDate, but this one goes through an AbEntryAccess object and
/// asks for the fourth quarter's start date.
/// </summary>
[WebMethod]
public Boolean AbEntryAccessGetQ4StartDate(string sLoginString, System.Int32 fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.AbEntryAccess oAbEntryAccess = oAb.CreateAbEntryAccess(sLoginString);
				oAbEntryAccess.PopulateFieldLabels = false;

					ReturnValue = oAbEntryAccess.GetQ4StartDate(fiscalYear);
	
		}
		catch (MxException ex)
		{
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
	#region "DetailFieldAccess"

		#region "Overloaded versions"

/// <summary>
/// Takes no fiscal year; GetLastQuarterStartDate depends only on the access object created from the
/// login string.
/// </summary>
[WebMethod]
public Boolean DetailFieldAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
{
		errMsg = null;
		bool bSoapMethodReturnValue = true;

		try
		{
				AddressBookMaster oAb = this.GetAddressBookMaster();
				Valraria.Data.DetailFieldAccess oDetailFieldAccess = oAb.CreateDetailFieldAccess(sLoginString);
				oDetailFieldAccess.PopulateFieldLabels = false;

					ReturnValue = oDetailFieldAccess.GetLastQuarterStartDate();

		}
		catch (MxException ex)
		{
			bSoapMethodReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bSoapMethodReturnValue;
}			
		#endregion
	#endregion
}
