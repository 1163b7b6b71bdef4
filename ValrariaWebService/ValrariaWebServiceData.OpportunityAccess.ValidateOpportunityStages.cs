/*
 * Exposes several data-layer operations as ASMX web methods. Each method follows the same
 * sequence: it fetches the AddressBookMaster, builds an access object from the caller's login
 * string, switches field-label population off, and then makes one call. An MxException is reported
 * as a false return plus an ErrorMessage. Any other exception type escapes the method. The stage
 * validation method does more: it copies the caller's stages into a data-layer list, validates
 * that list, and rebuilds the caller's array from the result.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool OpportunityAccessValidateOpportunityStages(string sLoginString, ref OpportunityStage[] oList, ref bool bStagesTableIncomplete, out ErrorMessage errMsg)
	{
		// Success is the default. Only the MxException handler sets it to false, and errMsg is
		// assigned null first because an out parameter must be set on every return path.
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			OpportunityAccess accObj = abObj.CreateOpportunityAccess(sLoginString);
			// Every method in this class switches this off right after creating its access object
			// and before calling into it.
			accObj.PopulateFieldLabels = false;
			OpportunityStageList lstObj = new OpportunityStageList();
			// Holds the index returned by Add. Each stage is appended in input order, so element i
			// of lstObj lines up with oList[i], which the write-back loop below relies on.
			int iNew = 0;
			foreach (OpportunityStage obj in oList)
			{
				iNew = 0;
				iNew = lstObj.Add(new Valraria.Data.OpportunityStage());
				// New or Existing record.
				if (obj.Key != null && obj.Key.Length > 0)
					lstObj[iNew].ResetKey(obj.Key);
				// Only fields the fresh object reports as modifiable take the caller's values; the
				// others keep the defaults of the new object. A null Name value is skipped, so the
				// default name survives, but the Tag is still copied.
				if (lstObj[iNew].Name.Modifiable)
				{
					if (obj.Name.Value != null)
						lstObj[iNew].Name.Value = obj.Name.Value;
					lstObj[iNew].Name.Tag = obj.Name.Tag;
				}
				if (lstObj[iNew].From.Modifiable)
				{
					lstObj[iNew].From.Value = obj.From.Value;
					lstObj[iNew].From.Tag = obj.From.Tag;
				}
				if (lstObj[iNew].To.Modifiable)
				{
					lstObj[iNew].To.Value = obj.To.Value;
					lstObj[iNew].To.Tag = obj.To.Tag;
				}
				if (lstObj[iNew].Order.Modifiable)
				{
					lstObj[iNew].Order.Value = obj.Order.Value;
					lstObj[iNew].Order.Tag = obj.Order.Tag;
				}
				if (lstObj[iNew].IsSystemStage.Modifiable)
				{
					lstObj[iNew].IsSystemStage.Value = obj.IsSystemStage.Value;
					lstObj[iNew].IsSystemStage.Tag = obj.IsSystemStage.Tag;
				}
				// A null owner from the caller leaves the fresh object's owner unchanged rather
				// than clearing it.
				if (obj.OwnerAddressBook != null)
					lstObj[iNew].OwnerAddressBook = obj.OwnerAddressBook;
			}
			// Validation runs on the whole list at once and can also report back through
			// bStagesTableIncomplete.
			accObj.ValidateOpportunityStages(lstObj, ref bStagesTableIncomplete);
			// Writes results back by position. Element i replaces oList[i], so the caller's array
			// is updated in place through the ref parameter.
			for (int i = 0; i < lstObj.Count; i++)
			{
				// Populate the General service map into an object in the service.
				oList[i] = new OpportunityStage();
				// The caller's element is replaced, not updated, so any property not copied below
				// comes back at its default. Name carries character limits and key-kind flags,
				// From, To and Order carry minimum and maximum values, and IsSystemStage carries
				// neither.
				oList[i].Name.Modifiable = lstObj[i].Name.Modifiable;
				oList[i].Name.MustBeUserOrGroupKey = lstObj[i].Name.MustBeUserOrGroupKey;
				oList[i].Name.MustBeUserKey = lstObj[i].Name.MustBeUserKey;
				oList[i].Name.MaximumCharacters = lstObj[i].Name.MaximumCharacters;
				oList[i].Name.MinimumCharacters = lstObj[i].Name.MinimumCharacters;
				oList[i].Name.Value = lstObj[i].Name.Value;
				oList[i].Name.Key = lstObj[i].Name.Key;
				oList[i].Name.OptionListDefined = lstObj[i].Name.OptionListDefined;
				oList[i].Name.OptionListExclusive = lstObj[i].Name.OptionListExclusive;
				oList[i].Name.Mandatory = lstObj[i].Name.Mandatory;
				oList[i].Name.OptionListId = lstObj[i].Name.OptionListId;
				oList[i].Name.ResourceId = lstObj[i].Name.ResourceId;
				oList[i].Name.FieldLabel = lstObj[i].Name.FieldLabel;
				oList[i].Name.FieldName = lstObj[i].Name.FieldName;
				oList[i].Name.Tag = lstObj[i].Name.Tag;
				oList[i].From.Modifiable = lstObj[i].From.Modifiable;
				oList[i].From.Value = lstObj[i].From.Value;
				oList[i].From.MaximumValue = lstObj[i].From.MaximumValue;
				oList[i].From.MinimumValue = lstObj[i].From.MinimumValue;
				oList[i].From.Key = lstObj[i].From.Key;
				oList[i].From.OptionListDefined = lstObj[i].From.OptionListDefined;
				oList[i].From.OptionListExclusive = lstObj[i].From.OptionListExclusive;
				oList[i].From.Mandatory = lstObj[i].From.Mandatory;
				oList[i].From.OptionListId = lstObj[i].From.OptionListId;
				oList[i].From.ResourceId = lstObj[i].From.ResourceId;
				oList[i].From.FieldLabel = lstObj[i].From.FieldLabel;
				oList[i].From.FieldName = lstObj[i].From.FieldName;
				oList[i].From.Tag = lstObj[i].From.Tag;
				oList[i].To.Modifiable = lstObj[i].To.Modifiable;
				oList[i].To.Value = lstObj[i].To.Value;
				oList[i].To.MaximumValue = lstObj[i].To.MaximumValue;
				oList[i].To.MinimumValue = lstObj[i].To.MinimumValue;
				oList[i].To.Key = lstObj[i].To.Key;
				oList[i].To.OptionListDefined = lstObj[i].To.OptionListDefined;
				oList[i].To.OptionListExclusive = lstObj[i].To.OptionListExclusive;
				oList[i].To.Mandatory = lstObj[i].To.Mandatory;
				oList[i].To.OptionListId = lstObj[i].To.OptionListId;
				oList[i].To.ResourceId = lstObj[i].To.ResourceId;
				oList[i].To.FieldLabel = lstObj[i].To.FieldLabel;
				oList[i].To.FieldName = lstObj[i].To.FieldName;
				oList[i].To.Tag = lstObj[i].To.Tag;
				oList[i].Order.Modifiable = lstObj[i].Order.Modifiable;
				oList[i].Order.Value = lstObj[i].Order.Value;
				oList[i].Order.MaximumValue = lstObj[i].Order.MaximumValue;
				oList[i].Order.MinimumValue = lstObj[i].Order.MinimumValue;
				oList[i].Order.Key = lstObj[i].Order.Key;
				oList[i].Order.OptionListDefined = lstObj[i].Order.OptionListDefined;
				oList[i].Order.OptionListExclusive = lstObj[i].Order.OptionListExclusive;
				oList[i].Order.Mandatory = lstObj[i].Order.Mandatory;
				oList[i].Order.OptionListId = lstObj[i].Order.OptionListId;
				oList[i].Order.ResourceId = lstObj[i].Order.ResourceId;
				oList[i].Order.FieldLabel = lstObj[i].Order.FieldLabel;
				oList[i].Order.FieldName = lstObj[i].Order.FieldName;
				oList[i].Order.Tag = lstObj[i].Order.Tag;
				oList[i].IsSystemStage.Modifiable = lstObj[i].IsSystemStage.Modifiable;
				oList[i].IsSystemStage.Value = lstObj[i].IsSystemStage.Value;
				oList[i].IsSystemStage.Key = lstObj[i].IsSystemStage.Key;
				oList[i].IsSystemStage.OptionListDefined = lstObj[i].IsSystemStage.OptionListDefined;
				oList[i].IsSystemStage.OptionListExclusive = lstObj[i].IsSystemStage.OptionListExclusive;
				oList[i].IsSystemStage.Mandatory = lstObj[i].IsSystemStage.Mandatory;
				oList[i].IsSystemStage.OptionListId = lstObj[i].IsSystemStage.OptionListId;
				oList[i].IsSystemStage.ResourceId = lstObj[i].IsSystemStage.ResourceId;
				oList[i].IsSystemStage.FieldLabel = lstObj[i].IsSystemStage.FieldLabel;
				oList[i].IsSystemStage.FieldName = lstObj[i].IsSystemStage.FieldName;
				oList[i].IsSystemStage.Tag = lstObj[i].IsSystemStage.Tag;
				// IsOverlapping is only copied out, never in, so its value comes from the
				// validated list alone.
				oList[i].IsOverlapping = lstObj[i].IsOverlapping;
				oList[i].OwnerAddressBook = lstObj[i].OwnerAddressBook;
				// The key is copied back too. A stage sent without a key returns with whatever key
				// the validated entry holds.
				oList[i].Key = lstObj[i].Key;
			}
		}
		catch (MxException ex)
		{
			// Any error from access-object creation, copying, validation or write-back lands here.
			// By then some of oList may already have been replaced.
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// True means no MxException was thrown. The validation outcome itself comes back through
		// the stage fields and bStagesTableIncomplete.
		return bRet;
	}

	[WebMethod]
	public bool ResourceAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			ResourceAccess accObj = abObj.CreateResourceAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// If the call throws, ReturnValue is never assigned, so the caller gets back the
			// string it sent in.
			ReturnValue = accObj.GetLoggedInDbServer();
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool DetailFieldAccessUdfSetupTableItemMoveUp(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			DetailFieldAccess accObj = abObj.CreateDetailFieldAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// Nothing is returned; success is signalled only by the true result and a null errMsg.
			accObj.UdfSetupTableItemMoveUp(udfSetupTableItemKey);
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool MECISyncScheduleAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			MECISyncScheduleAccess accObj = abObj.CreateMECISyncScheduleAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// The date comes back as a string produced by the access object, with no parsing or
			// formatting here. On failure ReturnValue keeps the caller's value.
			ReturnValue = accObj.GetNextQuarterStartDate();
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool ArticleAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			ArticleAccess accObj = abObj.CreateArticleAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// The key is passed through unchecked, so an empty or null key is handled, or
			// rejected, only by the access object.
			accObj.Delete(sKey);
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool EmailAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			EmailAccess accObj = abObj.CreateEmailAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// Like the other getters, the result goes into a ref parameter. The bool return is
			// kept for success or failure.
			ReturnValue = accObj.GetLoggedInUserKey();
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool ActionPlanAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			ActionPlanAccess accObj = abObj.CreateActionPlanAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// The ref parameter is routed through a variable typed as the data-layer class. The
			// object is then assigned back to startMonth, so the caller receives it as it stands
			// after the save.
			Valraria.Data.FiscalYearStartMonth startMonthObj = startMonth;
			accObj.SaveFiscalYearStartMonth(startMonthObj);
			startMonth = startMonthObj;
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}

	[WebMethod]
	public bool UdfAccessUdfSetupCloneOpportunityFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abObj = this.GetAddressBookMaster();
			UdfAccess accObj = abObj.CreateUdfAccess(sLoginString);
			accObj.PopulateFieldLabels = false;
			// The first key names the folder passed first and the second names the folder to
			// clone, in the same order as the web method's parameters.
			accObj.UdfSetupCloneOpportunityFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
		}
		catch (MxException ex)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bRet;
	}
}
