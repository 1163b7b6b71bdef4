/*
 * Exposes two web methods with the same pattern: get the address book master, create an access
 * object for the login string, turn off field labels, make one read, and report any MxException as
 * a false return with its detail and message.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	[WebMethod]
	public bool OpportunityAccessReadProductAndCategory(string sLoginString, string sOpportunityKey, ref string sProduct, ref string sCategory, out ErrorMessage errMsg) {
		bool retVal = true;
		// The out parameter must be set before returning, so success leaves it null.
		errMsg = null;
		try {
			// get the master
			AddressBookMaster master = GetAddressBookMaster();
			// create the access object
			OpportunityAccess mxObj = master.CreateOpportunityAccess(sLoginString);
			mxObj.PopulateFieldLabels = false;
			// call the method
			mxObj.ReadProductAndCategory(sOpportunityKey, ref sProduct, ref sCategory);
		} catch (MxException ex) {
			// Only MxException is caught here; any other exception reaches the caller.
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return retVal;
	}

	[WebMethod]
	public bool AbEntryAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
		bool retVal = true;
		errMsg = null;
		try {
			// get the master
			AddressBookMaster master = GetAddressBookMaster();
			// create the access object
			AbEntryAccess mxObj = master.CreateAbEntryAccess(sLoginString);
			mxObj.PopulateFieldLabels = false;
			// call the method
			ReturnValue = mxObj.GetQ2EndDate(fiscalYear);
		} catch (MxException ex) {
			retVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return retVal;
	}
}
