/*
 * Exposes Valraria.Data library operations as SOAP web methods, each keyed by the caller's login
 * string. Most methods get the address book master, create the access object their name begins
 * with from the login string, turn off field-label population, call one library method and write
 * its result into a ref parameter. An MxException becomes a false result plus an ErrorMessage
 * holding the exception's detail and message. Other exceptions are not caught. The
 * completion-reason method copies each library record into a service-side
 * OpportunityCompletionReason one field at a time.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Web.Configuration;
using Valraria.Data;

	public partial class ValrariaWebServiceData : System.Web.Services.WebService
	{
/// <summary>
/// Converts dAmount from the currency named by sCurrencyKey at sEffectiveDateTime through a
/// campaign access. ReturnValue is assigned only when the call returns, so after a caught
/// MxException it still holds the caller's value.
/// </summary>
[System.Web.Services.WebMethod] public bool CampaignAccessCalculateCorporateCurrencyEquivalent(string sLoginString,string sCurrencyKey,double dAmount,string sEffectiveDateTime,ref double ReturnValue ,out ErrorMessage errMsg)
{
	bool ret = true;
	// An out parameter must be set on every path, so this happens before the try block can throw.
	// A null value here goes with a true result.
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
		// Set before the library call, in the same order as every sibling method that creates an
		// access object from the login string.
		campaignAccess.PopulateFieldLabels = false;
		ReturnValue = campaignAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
	}
	catch (Valraria.Data.MxException mxEx)
	{
		// The flag and errMsg are the only failure signal. Callers must check the flag before
		// trusting any ref value.
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool TeamAccessReadCurrencyPrefix(string sLoginString,string sCurrencyKey,ref string ReturnValue ,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
		teamAccess.PopulateFieldLabels = false;
		// Returns the prefix string the team access gives for sCurrencyKey, with the same failure
		// contract as above.
		ReturnValue = teamAccess.ReadCurrencyPrefix(sCurrencyKey);
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool OpportunityAccessReadOpportunityCompletionReasonList(string sLoginString,int StatusId,ref OpportunityCompletionReason[] ReturnValue ,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
		opportunityAccess.PopulateFieldLabels = false;
		// StatusId is passed straight to the library, which decides which completion reasons
		// belong to it.
		Valraria.Data.OpportunityCompletionReasonList opportunityCompletionReasonList = opportunityAccess.ReadOpportunityCompletionReasonList(StatusId);
		// The array is sized from Count, so an empty library list yields a zero-length array
		// rather than null.
		ReturnValue = new OpportunityCompletionReason[opportunityCompletionReasonList.Count];
		for (int i = 0;i < opportunityCompletionReasonList.Count;i++)
		{
			// Name and StatusId are written through below without being assigned here. This relies
			// on the OpportunityCompletionReason constructor creating them, and a null there would
			// throw an exception this method does not catch.
			ReturnValue[i] = new OpportunityCompletionReason();
			// Copies the string-field metadata of Name one member at a time: key and value,
			// character limits, option-list settings, flags, label, field name and tag.
			ReturnValue[i].Name.MustBeUserOrGroupKey = opportunityCompletionReasonList[i].Name.MustBeUserOrGroupKey;
			ReturnValue[i].Name.MustBeUserKey = opportunityCompletionReasonList[i].Name.MustBeUserKey;
			ReturnValue[i].Name.MaximumCharacters = opportunityCompletionReasonList[i].Name.MaximumCharacters;
			ReturnValue[i].Name.MinimumCharacters = opportunityCompletionReasonList[i].Name.MinimumCharacters;
			ReturnValue[i].Name.Value = opportunityCompletionReasonList[i].Name.Value;
			ReturnValue[i].Name.Key = opportunityCompletionReasonList[i].Name.Key;
			ReturnValue[i].Name.OptionListDefined = opportunityCompletionReasonList[i].Name.OptionListDefined;
			ReturnValue[i].Name.OptionListExclusive = opportunityCompletionReasonList[i].Name.OptionListExclusive;
			ReturnValue[i].Name.Mandatory = opportunityCompletionReasonList[i].Name.Mandatory;
			ReturnValue[i].Name.OptionListId = opportunityCompletionReasonList[i].Name.OptionListId;
			ReturnValue[i].Name.ResourceId = opportunityCompletionReasonList[i].Name.ResourceId;
			ReturnValue[i].Name.Modifiable = opportunityCompletionReasonList[i].Name.Modifiable;
			ReturnValue[i].Name.FieldLabel = opportunityCompletionReasonList[i].Name.FieldLabel;
			ReturnValue[i].Name.FieldName = opportunityCompletionReasonList[i].Name.FieldName;
			ReturnValue[i].Name.Tag = opportunityCompletionReasonList[i].Name.Tag;
			// StatusId carries numeric minimum and maximum values where Name carries character
			// limits. The other members mirror the Name copy.
			ReturnValue[i].StatusId.Value = opportunityCompletionReasonList[i].StatusId.Value;
			ReturnValue[i].StatusId.MaximumValue = opportunityCompletionReasonList[i].StatusId.MaximumValue;
			ReturnValue[i].StatusId.MinimumValue = opportunityCompletionReasonList[i].StatusId.MinimumValue;
			ReturnValue[i].StatusId.Key = opportunityCompletionReasonList[i].StatusId.Key;
			ReturnValue[i].StatusId.OptionListDefined = opportunityCompletionReasonList[i].StatusId.OptionListDefined;
			ReturnValue[i].StatusId.OptionListExclusive = opportunityCompletionReasonList[i].StatusId.OptionListExclusive;
			ReturnValue[i].StatusId.Mandatory = opportunityCompletionReasonList[i].StatusId.Mandatory;
			ReturnValue[i].StatusId.OptionListId = opportunityCompletionReasonList[i].StatusId.OptionListId;
			ReturnValue[i].StatusId.ResourceId = opportunityCompletionReasonList[i].StatusId.ResourceId;
			ReturnValue[i].StatusId.Modifiable = opportunityCompletionReasonList[i].StatusId.Modifiable;
			ReturnValue[i].StatusId.FieldLabel = opportunityCompletionReasonList[i].StatusId.FieldLabel;
			ReturnValue[i].StatusId.FieldName = opportunityCompletionReasonList[i].StatusId.FieldName;
			ReturnValue[i].StatusId.Tag = opportunityCompletionReasonList[i].StatusId.Tag;
			// OwnerAddressBook and Key are plain values on the record and are copied directly.
			ReturnValue[i].OwnerAddressBook = opportunityCompletionReasonList[i].OwnerAddressBook;
			ReturnValue[i].Key = opportunityCompletionReasonList[i].Key;
		}
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool AppointmentAccessGetNextQuarterEndDate(string sLoginString,ref string ReturnValue ,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.AppointmentAccess appointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);
		appointmentAccess.PopulateFieldLabels = false;
		// The next quarter-end date comes back as a string, in whatever format the appointment
		// access produces.
		ReturnValue = appointmentAccess.GetNextQuarterEndDate();
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool TaskAccessCalculateCorporateCurrencyEquivalent(string sLoginString,string sCurrencyKey,double dAmount,string sEffectiveDateTime,ref double ReturnValue ,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.TaskAccess taskAccess = addressBookMaster.CreateTaskAccess(sLoginString);
		taskAccess.PopulateFieldLabels = false;
		// Same conversion as the campaign method above, reached through a task access created from
		// the same login string.
		ReturnValue = taskAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool FavoriteListAccessAddToRecentEntryList(string sLoginString,string sKey,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
		Valraria.Data.FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
		favoriteListAccess.PopulateFieldLabels = false;
		// This call has no return value, so the flag and errMsg are all the client gets back.
		favoriteListAccess.AddToRecentEntryList(sKey);
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

[System.Web.Services.WebMethod] public bool GlobalAccessGetWebServiceInfo(string sLoginString,string sAddressBook,ref string sServiceUserId,ref string sServicePassword,out ErrorMessage errMsg)
{
	bool ret = true;
	errMsg = null;

	try
	{
		// Only a caller with a live login string reads the service's user: the access fails otherwise.
		this.GetAddressBookMaster().CreateConfigSettingAccess(sLoginString);
		// The GlobalAccess is constructed directly rather than through the address book master,
		// and it is given no login string. The config-setting access created above is discarded.
		Valraria.Data.GlobalAccess globalAccess = null;
		globalAccess = new Valraria.Data.GlobalAccess();
		// Both credentials come back through ref parameters. After a caught MxException, they hold
		// whatever values they had when the throw occurred.
		globalAccess.GetWebServiceInfo(sAddressBook,ref sServiceUserId,ref sServicePassword);
	}
	catch (Valraria.Data.MxException mxEx)
	{
		ret = false;
		errMsg = new ErrorMessage();
		errMsg.Detail = mxEx.ErrorDetail;
		errMsg.Message = mxEx.ErrorMessage;
	}
	return ret;
}

	}
