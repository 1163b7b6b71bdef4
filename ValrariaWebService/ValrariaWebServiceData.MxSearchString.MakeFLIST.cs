using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

	#region Get Functions

	/// <summary>
	/// This method allows the caller to make the FLIST from FLSIT for the specific favorite list key entered
	/// </summary>
	/// <param name="sFavoriteListKey">String containing the unique system key of the favorite list</param>
	/// <param name="ReturnValue">String containing the results</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>

	[WebMethod]
	public bool MxSearchStringMakeFLIST(string sFavoriteListKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Starts true; only the catch block sets it false.
		bool bReturn;

		bReturn = true;			
		// Stays null on success, so callers must check the bool result before reading errMsg.
		errMsg = null;
		

		try
		{
			// Only MxException is turned into an ErrorMessage; any other exception propagates as a
			// SOAP fault. ReturnValue is ref, so on an MxException the caller's value is returned
			// untouched.
			ReturnValue = MxSearchString.MakeFLIST(sFavoriteListKey);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to read the q4 start date by year
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="fiscalYear">The year for which a start date has been requested.  </param>
	/// <param name="ReturnValue">The date of the first day of the designated quarter for the requested year.</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool CompanyLibAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			// A CompanyLibAccess is built from sLoginString on every call, so the login is checked
			// each time. A bad login string is expected to surface as an MxException from this
			// call.
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			CompanyLibAccess objCompanyLibAccess = objAddressBookMaster.CreateCompanyLibAccess(sLoginString);
			// Only the date string is returned, so field labels are not populated.
			objCompanyLibAccess.PopulateFieldLabels = false;
			// fiscalYear is passed through unchecked; any range rule belongs to GetQ4StartDate.
			ReturnValue = objCompanyLibAccess.GetQ4StartDate(fiscalYear);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to set the culture name that the user object is to be viewed in. Same as SetObjectCulture.
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="sCultureString">The culture name that the user object is to be viewed in.</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool AppointmentAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// The culture is set on an AppointmentAccess created for this call only.
			AppointmentAccess objAppointmentAccess = objAddressBookMaster.CreateAppointmentAccess(sLoginString);
			objAppointmentAccess.PopulateFieldLabels = false;
			// An unrecognised culture name fails here. Only an MxException is reported through
			// errMsg.
			objAppointmentAccess.SetObjectCulture(sCultureString);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to set the culture name that the user object is to be viewed in. Same as SetObjectCulture
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="sCultureString">The culture name that the user object is to be viewed in.</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool TeamAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{

			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// The same steps as AppointmentAccessSetObjectCulture, but applied through a
			// TeamAccess.
			TeamAccess objTeamAccess = objAddressBookMaster.CreateTeamAccess(sLoginString);
			objTeamAccess.PopulateFieldLabels = false;
			objTeamAccess.SetObjectCulture(sCultureString);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to read a campaign template that has been flagged for automated sending. 
	/// The templateKey is that of the Current version of the template. 
	/// If the templateKey does not reference the current version of the template, this method should return a value of nothing. 
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="templateKey">The unique system key of the automated campaign template.</param>
	/// <param name="ReturnValue">The automated campaign template object containing the information for a specific automated campaign template.</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool CampaignAccessReadAutomatedCampaignTemplate(string sLoginString, string templateKey, ref AutoCampaignTemplate ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// PopulateFieldLabels is set false below, so label fields copied from retVal may be
			// empty.
			CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess(sLoginString);
			objCampaignAccess.PopulateFieldLabels = false;
			Valraria.Data.AutoCampaignTemplate retVal = objCampaignAccess.ReadAutomatedCampaignTemplate(templateKey);
			// Cleared before the null check so that a template the library returns as null reaches
			// the caller as null rather than as whatever the caller sent in. If the read at 185
			// throws instead, this line is never reached and the caller's value comes back
			// unchanged.
			ReturnValue = null;
			
			if(retVal != null)
			{
				// The library type is not returned directly. Each member is copied into the
				// service's own AutoCampaignTemplate. This relies on its constructor creating Name
				// and Description. If either is null, the NullReferenceException is not an
				// MxException, so it escapes the catch as a SOAP fault.
				ReturnValue = new AutoCampaignTemplate();
				// Name and Description carry the same set of members, copied in the same order. A
				// member added to one block needs adding to the other, or it reaches the caller at
				// its default value.
				ReturnValue.Name.MustBeUserOrGroupKey = retVal.Name.MustBeUserOrGroupKey;
				ReturnValue.Name.MustBeUserKey = retVal.Name.MustBeUserKey;
				ReturnValue.Name.MaximumCharacters = retVal.Name.MaximumCharacters;
				ReturnValue.Name.MinimumCharacters = retVal.Name.MinimumCharacters;
				ReturnValue.Name.Value = retVal.Name.Value;
				ReturnValue.Name.Key = retVal.Name.Key;
				ReturnValue.Name.OptionListDefined = retVal.Name.OptionListDefined;
				ReturnValue.Name.OptionListExclusive = retVal.Name.OptionListExclusive;
				ReturnValue.Name.Mandatory = retVal.Name.Mandatory;
				ReturnValue.Name.OptionListId = retVal.Name.OptionListId;
				ReturnValue.Name.ResourceId = retVal.Name.ResourceId;
				ReturnValue.Name.Modifiable = retVal.Name.Modifiable;
				ReturnValue.Name.FieldLabel = retVal.Name.FieldLabel;
				ReturnValue.Name.FieldName = retVal.Name.FieldName;
				ReturnValue.Name.Tag = retVal.Name.Tag;
				ReturnValue.Description.MustBeUserOrGroupKey = retVal.Description.MustBeUserOrGroupKey;
				ReturnValue.Description.MustBeUserKey = retVal.Description.MustBeUserKey;
				ReturnValue.Description.MaximumCharacters = retVal.Description.MaximumCharacters;
				ReturnValue.Description.MinimumCharacters = retVal.Description.MinimumCharacters;
				ReturnValue.Description.Value = retVal.Description.Value;
				ReturnValue.Description.Key = retVal.Description.Key;
				ReturnValue.Description.OptionListDefined = retVal.Description.OptionListDefined;
				ReturnValue.Description.OptionListExclusive = retVal.Description.OptionListExclusive;
				ReturnValue.Description.Mandatory = retVal.Description.Mandatory;
				ReturnValue.Description.OptionListId = retVal.Description.OptionListId;
				ReturnValue.Description.ResourceId = retVal.Description.ResourceId;
				ReturnValue.Description.Modifiable = retVal.Description.Modifiable;
				ReturnValue.Description.FieldLabel = retVal.Description.FieldLabel;
				ReturnValue.Description.FieldName = retVal.Description.FieldName;
				ReturnValue.Description.Tag = retVal.Description.Tag;
				ReturnValue.TemplateType = retVal.TemplateType;
				ReturnValue.OwnerAddressBook = retVal.OwnerAddressBook;
				ReturnValue.Key = retVal.Key;
			}
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to read the Q3 start date by year
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="fiscalYear">The year for which a start date has been requested. </param>
	/// <param name="ReturnValue">The date of the first day of the designated quarter for the requested year.</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool FavoriteListAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// The Q3 date is read through a FavoriteListAccess, while Q4 uses CompanyLibAccess.
			// Both take the same login string and fiscalYear.
			FavoriteListAccess objFavoriteListAccess = objAddressBookMaster.CreateFavoriteListAccess(sLoginString);
			objFavoriteListAccess.PopulateFieldLabels = false;
			// On failure ReturnValue keeps the caller's value, since it is ref.
			ReturnValue = objFavoriteListAccess.GetQ3StartDate(fiscalYear);
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to get the month name from the month enumerated type.
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="month">An enumerated month type corresponding to the startMonth value in the SystemSettings table, but returned as an enumerated value  </param>
	/// <param name="ReturnValue">The enumerated month's text value</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool CampaignAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// A connection is opened only to look up a month name, so an invalid login fails this
			// call even though the month itself needs no address book data.
			CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess(sLoginString);
			objCampaignAccess.PopulateFieldLabels = false;
			// The service's FiscalYearStartMonth and Valraria.Data.FiscalYearStartMonth are cast
			// by underlying number, not by name. Both enums must keep the same numeric values, or
			// the wrong month's name is returned. A number with no named member still casts and is
			// passed to GetMonthName unchanged.
			Valraria.Data.FiscalYearStartMonth thisMonth = (Valraria.Data.FiscalYearStartMonth)month;
			ReturnValue = objCampaignAccess.GetMonthName(thisMonth);
			// Writes the same value back through the ref parameter, so the caller receives the
			// month it sent.
			month = (FiscalYearStartMonth) thisMonth;
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	/// <summary>
	/// This method allows the caller to read the fiscal year start month
	/// </summary>
	/// <param name="sLoginString">String containing the information to connect to Valraria Server.
	/// The string should have this pattern: ValrariaServerAddressBook, UserName, UserPassword
	/// </param>
	/// <param name="ReturnValue">An enumerated month type corresponding to the startMonth value in the SystemSettings table, but returned as an enumerated value</param>
	/// <param name="errMsg">ErrorMessage object containing details of any error returned from the web service method</param>
	/// <returns>bool object containing True value if successful</returns>
	
	[WebMethod]
	public bool DocumentAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturn;

		bReturn = true;
		errMsg = null;

		try
		{
			AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
			// The start month is read through a DocumentAccess created for this call.
			DocumentAccess objDocumentAccess = objAddressBookMaster.CreateDocumentAccess(sLoginString);
			objDocumentAccess.PopulateFieldLabels = false;
			// An MxException here leaves ReturnValue as the caller sent it.
			Valraria.Data.FiscalYearStartMonth retVal = objDocumentAccess.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			// A cast by underlying number, as in CampaignAccessGetMonthName. The two enums must
			// keep matching values for the month to come through correctly.
			ReturnValue = (FiscalYearStartMonth) retVal;
		}
		catch (MxException e)
		{
			bReturn = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bReturn;
	}


	#endregion
}
