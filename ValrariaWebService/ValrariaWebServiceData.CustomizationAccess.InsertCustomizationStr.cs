using System;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Methods that require the Valraria database to be accessible.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Get the month name for the given month.
	/// </summary>
	/// <param name="sLoginString">Login information.</param>
	/// <param name="month">Month to get name for.</param>
	/// <param name="ReturnValue">Month name.</param>
	/// <returns>Whether the routine was successful or not.</returns>
	[WebMethod]
	public bool SearchCatalogAccessGetMonthName(System.String sLoginString, ref FiscalYearStartMonth month, ref System.String ReturnValue, out ErrorMessage errMsg)
	{
		// The result starts as true and is cleared only in the catch block, so true means the call
		// completed without an MxException.
		bool bReturnValue = true;
		// errMsg stays null on success and is set only when the call fails.
		errMsg = null;
		// Only MxException is turned into a false result with error details; any other exception
		// leaves this method uncaught.
		try
		{
			AddressBookMaster _AddressBookMaster = GetAddressBookMaster();
			SearchCatalogAccess _SearchCatalogAccess = _AddressBookMaster.CreateSearchCatalogAccess(sLoginString);
			// Field labels are switched off on each access object before use; none of these calls
			// read them.
			_SearchCatalogAccess.PopulateFieldLabels = false;
			// The month is passed through a local and then written back, so any change the call
			// makes to it reaches the caller through the ref parameter.
			Valraria.Data.FiscalYearStartMonth __month = (month);
			ReturnValue = _SearchCatalogAccess.GetMonthName(__month);
			month = __month;
		}
		catch (MxException e)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bReturnValue;
	}

	/// <summary>
	/// Inserts the customization string
	/// </summary>
	/// <param name="sLoginString">Login information.</param>
	/// <param name="customizationStr">Customization string to store.</param>
	/// <returns>Whether the routine was successful or not.</returns>
	[WebMethod]
	public bool CustomizationAccessInsertCustomizationStr(System.String sLoginString, ref CustomizationString customizationStr, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster _AddressBookMaster = GetAddressBookMaster();
			CustomizationAccess _CustomizationAccess = _AddressBookMaster.CreateCustomizationAccess(sLoginString);
			_CustomizationAccess.PopulateFieldLabels = false;
			Valraria.Data.CustomizationString __customizationStr = new Valraria.Data.CustomizationString();
			// A null or empty key is never passed to ResetKey, so the new object keeps the key it
			// was created with; the key read back after the insert is then whatever the data layer
			// assigned.
			if (customizationStr.Key != null && customizationStr.Key.Length > 0)
			{
				__customizationStr.ResetKey(customizationStr.Key);
			}
			// Each null field is skipped rather than copied, so it keeps the default of a freshly
			// constructed CustomizationString instead of being overwritten with null.
			if (customizationStr.Comment != null)
			{
				__customizationStr.Comment = customizationStr.Comment;
			}
			if (customizationStr.Value != null)
			{
				__customizationStr.Value = customizationStr.Value;
			}
			if (customizationStr.DefaultValue != null)
			{
				__customizationStr.DefaultValue = customizationStr.DefaultValue;
			}
			if (customizationStr.ResourceId != null)
			{
				__customizationStr.ResourceId = customizationStr.ResourceId;
			}
	
			// ResourceType and CustomizationId are always copied, with no null check.
			__customizationStr.ResourceType = customizationStr.ResourceType;
			// Unlike ResourceType and CustomizationId, CustomizationType is copied only when not
			// null, so a null leaves the new object's own value in place.
			if (customizationStr.CustomizationType != null)
			{
				__customizationStr.CustomizationType = customizationStr.CustomizationType;
			}
			__customizationStr.CustomizationId = customizationStr.CustomizationId;
			if (customizationStr.OwnerAddressBook != null)
			{
				__customizationStr.OwnerAddressBook = customizationStr.OwnerAddressBook;
			}

			_CustomizationAccess.InsertCustomizationStr(__customizationStr);
			// After the insert every field, including LastModifyDate and ModifiedBy, is copied
			// back into the ref parameter, so the caller receives the values as stored, not as
			// sent.
			customizationStr.LastModifyDate = __customizationStr.LastModifyDate;
			customizationStr.ModifiedBy = __customizationStr.ModifiedBy;
			customizationStr.Comment = __customizationStr.Comment;
			customizationStr.Value = __customizationStr.Value;
			customizationStr.DefaultValue = __customizationStr.DefaultValue;
			customizationStr.ResourceId = __customizationStr.ResourceId;
			customizationStr.ResourceType = __customizationStr.ResourceType;
			customizationStr.CustomizationType = __customizationStr.CustomizationType;
			customizationStr.CustomizationId = __customizationStr.CustomizationId;
			customizationStr.OwnerAddressBook = __customizationStr.OwnerAddressBook;
			customizationStr.Key = __customizationStr.Key;
		}
		catch (MxException e)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bReturnValue;
	}

	/// <summary>
	/// Get the current fiscal month.
	/// </summary>
	/// <param name="sLoginString">Login information.</param>
	/// <param name="ReturnValue">Current fiscal month.</param>
	/// <returns>Whether the routine was successful or not.</returns>
	[WebMethod]
	public bool ArticleAccessGetCurrentFiscalMonth(System.String sLoginString, ref System.Int32 ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster _AddressBookMaster = GetAddressBookMaster();
			ArticleAccess _ArticleAccess = _AddressBookMaster.CreateArticleAccess(sLoginString);
			_ArticleAccess.PopulateFieldLabels = false;
			ReturnValue = _ArticleAccess.GetCurrentFiscalMonth();
		}
		catch (MxException e)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bReturnValue;
	}

	/// <summary>
	/// Get the end date of the third quarter of a given fiscal year.
	/// </summary>
	/// <param name="sLoginString">Login information.</param>
 /// <param name="fiscalYear">The year of the quarter that you are looking for.</param>
	/// <param name="ReturnValue">Quarter end date.</param>
	/// <returns>Whether the routine was successful or not.</returns>
	[WebMethod]
	public bool EntityRightsAccessGetQ3EndDate(System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster _AddressBookMaster = GetAddressBookMaster();
			EntityRightsAccess _EntityRightsAccess = _AddressBookMaster.CreateEntityRightsAccess(sLoginString);
			_EntityRightsAccess.PopulateFieldLabels = false;
			// The fiscal year is passed through as given, with no range check at this layer.
			ReturnValue = _EntityRightsAccess.GetQ3EndDate(fiscalYear);
		}
		catch (MxException e)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bReturnValue;
	}

	/// <summary>
	/// Get the first day of the next quarter.
	/// </summary>
	/// <param name="sLoginString">Login information.</param>
	/// <param name="ReturnValue">Date.</param>
	/// <returns>Whether the routine was successful or not.</returns>
	[WebMethod]
	public bool OptionAccessGetNextQuarterStartDate(System.String sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg)
	{
		bool bReturnValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster _AddressBookMaster = GetAddressBookMaster();
			OptionAccess _OptionAccess = _AddressBookMaster.CreateOptionAccess(sLoginString);
			_OptionAccess.PopulateFieldLabels = false;
			ReturnValue = _OptionAccess.GetNextQuarterStartDate();
		}
		catch (MxException e)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return bReturnValue;
	}
}
