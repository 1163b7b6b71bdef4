/*
 * Exposes two SOAP web methods that each build a data-access object, turn off field-label
 * population, call one business method and pass its result back through a ref parameter. Both
 * share one error contract: they return true on success, and on an MxException they return false
 * with errMsg holding the exception's message and detail. Other exception types are not caught
 * here.
 */
namespace Valraria.WebService.Data {
    using System.Web;
    using System.Web.Services;
    using Valraria;
    using Valraria.Data;
    
    
    public partial class ValrariaWebServiceData : System.Web.Services.WebService {
        
        [System.Web.Services.WebMethod()]
        public bool MxAbAccessGetNextQuarterEndDate(ref string ReturnValue, out ErrorMessage errMsg) {
            bool MxAbAccessGetNextQuarterEndDateRet = true;
            // An out parameter must be assigned on every path, so it starts as null, which callers
            // see on success.
            errMsg = null;
            try {
                MxAbAccess MxAbAccessObject = null;
                MxAbAccessObject = new MxAbAccess();
                MxAbAccessObject.PopulateFieldLabels = false;
                // If this call throws an MxException, ReturnValue keeps whatever value the caller
                // passed in.
                ReturnValue = MxAbAccessObject.GetNextQuarterEndDate();
            }
            catch (MxException mxErr) {
                MxAbAccessGetNextQuarterEndDateRet = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxErr.ErrorDetail;
                errMsg.Message = mxErr.ErrorMessage;
            }
            return MxAbAccessGetNextQuarterEndDateRet;
        }
        [System.Web.Services.WebMethod()]
        public bool ActionPlanAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
            bool ActionPlanAccessCalculateCorporateCurrencyEquivalentRet = true;
            errMsg = null;
            try {
                AddressBookMaster MSAddressBookMaster = GetAddressBookMaster();
                // Unlike the first method, the access object comes from the AddressBookMaster and
                // is tied to the caller's login string rather than being constructed directly.
                ActionPlanAccess MxAbActionPlanAccessObject = MSAddressBookMaster.CreateActionPlanAccess(sLoginString);
                MxAbActionPlanAccessObject.PopulateFieldLabels = false;
                ReturnValue = MxAbActionPlanAccessObject.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
            }
            catch (MxException mxErr) {
                ActionPlanAccessCalculateCorporateCurrencyEquivalentRet = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxErr.ErrorDetail;
                errMsg.Message = mxErr.ErrorMessage;
            }
            return ActionPlanAccessCalculateCorporateCurrencyEquivalentRet;
        }
    }
}
