using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Get next quarter end date
	/// </summary>
	/// <param name="sLoginString">The input login string</param>
	/// <param name="ReturnValue">The output return value</param>
	/// <param name="errMsg">The output error message</param>
	/// <returns>A boolean value indicating the success of the function</returns>
	[WebMethod]
	public Boolean OptionAccessGetNextQuarterEndDate(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
	{
		// Every method starts out reporting success and flips the flag to false only in the catch
		// block, so a call that returns true always leaves errMsg null.
		bool bRetVal = true;
		errMsg = null;
		try
		{
			// A new OptionAccess is made from the caller's login string on each call, so no login
			// state is kept between requests.
			AddressBookMaster abmsObj = GetAddressBookMaster();
			OptionAccess optionAccess = abmsObj.CreateOptionAccess(sLoginString);
			// Field labels are not populated because this call only needs the date value.
			optionAccess.PopulateFieldLabels = false;
			ReturnValue = optionAccess.GetNextQuarterEndDate();
		}
		catch (MxException e)
		{
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRetVal;
	}

	/// <summary>
	/// Login to the E-Store
	/// </summary>
	/// <param name="sContext">The input L_CONTEXT value</param>
	/// <param name="sSubContext">The input L_SUBCONTEXT value</param>
	/// <param name="sAlternateRequiredCategory">The input alternate required category</param>
	/// <param name="sUserId">The input user Id</param>
	/// <param name="sPassword">The input password</param>
	/// <param name="sLoggedInAbEntryKey">The output logged in Ab_Entry entity key</param>
	/// <param name="sLoginString">The output login string</param>
	/// <param name="errMsg">The output error message</param>
	/// <returns>A boolean value indicating the success of the function</returns>
	[WebMethod]
	public Boolean AddressBookMasterEStoreLogin(String sContext, String sSubContext, String sAlternateRequiredCategory, String sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string sLoginString, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			AddressBookMaster abmsObj = GetAddressBookMaster();
			// Both ref values are filled in by the login call. If it throws, they keep whatever
			// values the client sent in.
			abmsObj.EStoreLogin(sContext, sSubContext, sAlternateRequiredCategory, sUserId, sPassword, ref sLoggedInAbEntryKey, ref sLoginString);
		}
		catch (MxException e)
		{
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRetVal;

	}

	/// <summary>
	/// Set the object culture
	/// </summary>
	/// <param name="sLoginString">The input login string</param>
	/// <param name="sCultureString">The input culture string</param>
	/// <param name="errMsg">The output error message</param>
	/// <returns>True is success else False</returns>
	[WebMethod]
	public Boolean EntityRightsAccessSetObjectCulture(String sLoginString, string sCultureString, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;
		try
		{
			AddressBookMaster abmsObj = GetAddressBookMaster();
			EntityRightsAccess entityRightsAccess = abmsObj.CreateEntityRightsAccess(sLoginString);
			// Field labels are skipped here as well, since setting the culture does not read them.
			entityRightsAccess.PopulateFieldLabels = false;
			entityRightsAccess.SetObjectCulture(sCultureString);
		}
		catch (MxException e)
		{
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bRetVal;

	}
}
