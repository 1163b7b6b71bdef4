/*
 * Saves a fiscal year start month through a NewsItemAccess context created for the caller's login
 * and passes the saved object back through the ref parameter. An MxException leaves the parameter
 * as sent and gives a false return with a filled errMsg.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.WebServices.Common;
using Valraria.WebServices.DataObjects;
using Valraria.WebServices;
using Valraria.WebServices.AddressBook;
using Valraria.WebServices.Dataset;
using Valraria.WebServices.Products;
using Valraria.Data;

/// <summary>
/// NewsItemAccessSaveFiscalYearStartMonth 的摘要说明
/// </summary>
public partial class ValrariaWebServiceData
{
	[WebMethod]
	public bool NewsItemAccessSaveFiscalYearStartMonth(
		string sLoginString,
		ref FiscalYearStartMonth @startMonth,
		out ErrorMessage @errMsg)
	{
		bool @ret = true;
		@errMsg = null;
		
		try
		{
			AddressBookMaster @_accountMaster = GetAddressBookMaster();
			NewsItemAccess @newscontext = @_accountMaster.CreateNewsItemAccess(sLoginString);
			@newscontext.PopulateFieldLabels = false;

			// No explicit cast is written here, so either the two types are the same or an
			// implicit conversion exists between the web-facing FiscalYearStartMonth and the
			// library type.
			Valraria.Data.FiscalYearStartMonth @tmpstartMonth = @startMonth;
			@newscontext.SaveFiscalYearStartMonth(@tmpstartMonth);
			// Assigning the saved object back lets the caller see any values the save changed;
			// this runs only after SaveFiscalYearStartMonth returns without an exception.
			@startMonth = @tmpstartMonth;

		}
		catch (MxException ex)
		{
			@ret = false;
			@errMsg = new ErrorMessage();
			@errMsg.Detail = ex.ErrorDetail;
			@errMsg.Message = ex.ErrorMessage;
		}


		return @ret;
	}


}
