/*
 * Exposes five web methods that each read one value from the data layer and return it through the
 * ref ReturnValue parameter. Three build an access object from GetAddressBookMaster and the
 * caller's login string, one creates MxAbAccess directly, and one reads a static value. The bool
 * return reports success, and errMsg stays null when the call succeeds.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod()]
	public bool SearchCatalogAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
		bool returnValue = true;
		errMsg = null;
		try {
			AddressBookMaster ab = GetAddressBookMaster();
			SearchCatalogAccess access  = ab.CreateSearchCatalogAccess(sLoginString);

			// This is set before the read, and every method that builds an access object does the
			// same.
			access.PopulateFieldLabels = false;

			ReturnValue = access.GetNextQuarterStartDate();
		} catch (MxException e) {
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return returnValue;
    }
	[WebMethod()]
	public bool OpportunityAccessContainsOpportunity(string sLoginString, string opportunityKey, ref bool ReturnValue, out ErrorMessage errMsg) {
		bool returnValue = true;
		errMsg = null;
		try {
			AddressBookMaster ab = GetAddressBookMaster();
			OpportunityAccess access  = ab.CreateOpportunityAccess(sLoginString);

			access.PopulateFieldLabels = false;

			// ReturnValue holds the lookup result for opportunityKey. The bool return only shows
			// whether an MxException occurred, so true with a false ReturnValue means the call
			// succeeded but the opportunity was not found.
			ReturnValue = access.ContainsOpportunity(opportunityKey);
		} catch (MxException e) {
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return returnValue;
    }
	[WebMethod()]
	public bool MxSearchStringGetDateNextFiscalYearCode(ref string ReturnValue, out ErrorMessage errMsg) {
		bool returnValue = true;
		errMsg = null;
		try {

			// No login string or access object is involved here.
			ReturnValue = MxSearchString.DateNextFiscalYearCode;
		} catch (MxException e) {
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return returnValue;
    }
	[WebMethod()]
	public bool DocumentAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
		bool returnValue = true;
		errMsg = null;
		try {
			AddressBookMaster ab = GetAddressBookMaster();
			DocumentAccess access  = ab.CreateDocumentAccess(sLoginString);

			access.PopulateFieldLabels = false;

			ReturnValue = access.GetCurrentFiscalYear();
		} catch (MxException e) {
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return returnValue;
    }
	[WebMethod()]
	public bool MxAbAccessReadCorporateCurrencyKey(ref string ReturnValue, out ErrorMessage errMsg) {
		bool returnValue = true;
		errMsg = null;
		try {
			MxAbAccess access = null;

			// This is not created through GetAddressBookMaster, so it gets no login string.
			access  = new MxAbAccess();

			access.PopulateFieldLabels = false;

			ReturnValue = access.ReadCorporateCurrencyKey();
		} catch (MxException e) {
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return returnValue;
    }
}
