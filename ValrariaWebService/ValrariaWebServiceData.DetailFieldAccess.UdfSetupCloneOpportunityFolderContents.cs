using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Web.Security;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
        /// <summary>
        /// QuotaAccess provides access to information about the open quotas in a Valraria
        /// database. A quota represents budgeted amounts of accounts or opportunities related
        /// to a particular group or individual.
        /// 
        /// Instantiate this class by calling AddressBookMaster.CreateQuotaAccess.
        /// </summary>
        /// <returns>MxAbAccess.ReadCurrencyPrefix </returns>
        [WebMethod]
    public bool QuotaAccessReadCurrencyPrefix(
				string sLoginString,
				string sCurrencyKey,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			// Starts true and is cleared only in the catch below, so every path that reaches the
			// return without an MxException reports success.
			bool oR_returnValue = true;
			// An out parameter must be assigned on every path; null here is how a client tells a
			// successful call from a failed one, since errMsg is only built when an MxException is
			// caught.
			errMsg = null;

			try {
				// A new access object is created from the login string on each call, so nothing
				// about the session or culture carries over between web method calls.
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.QuotaAccess objectInstance = abm.CreateQuotaAccess(sLoginString);
				// Field labels are switched off before the read because only the currency prefix
				// string is returned to the client.
				objectInstance.PopulateFieldLabels = false;
				// ReturnValue is a ref parameter, so when an MxException is thrown it keeps
				// whatever value the client sent in rather than being reset.
				ReturnValue = objectInstance.ReadCurrencyPrefix(
						sCurrencyKey);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				// Detail and Message are copied from the library exception so the client gets both
				// without the exception object itself crossing the service boundary.
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// ActionPlanAccess provides properties and methods that let you work with action plans in
        /// Valraria.
        /// 
        /// An ActionPlanAccess object includes information about the default summary type and culture
        /// (language) settings. For example, use these methods and properties to:
        /// - Set the summary type
        /// - Load an action plan by its element number or key, or its name
        /// - Confirm that only one action plan is open
        /// - Return a read-only DataView for the summary of the loaded action plan
        /// 
        /// Call the StartAction method to begin adding and scheduling actions for the loaded action
        /// plan.
        /// </summary>
        /// <returns>MxAccess.SetObjectCulture </returns>
        [WebMethod]
    public bool ActionPlanAccessSetObjectCulture(
				string sLoginString,
				string sCultureString,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				// The culture set below applies only to this ActionPlanAccess instance, which is
				// dropped when the method returns, so the setting does not persist to later calls.
				Valraria.Data.ActionPlanAccess objectInstance = abm.CreateActionPlanAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				objectInstance.SetObjectCulture(
						sCultureString);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// UdfAccess provides access to user-defined fields.
        /// 
        /// Instantiate this class by calling AddressBookMaster.CreateUdfAccess.
        /// </summary>
        /// <returns>MxAbAccess.GetLastQuarterStartDate </returns>
        [WebMethod]
    public bool UdfAccessGetLastQuarterStartDate(
				string sLoginString,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.UdfAccess objectInstance = abm.CreateUdfAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// The date comes back as a string, so the client is responsible for parsing it in
				// whatever format the library uses.
				ReturnValue = objectInstance.GetLastQuarterStartDate();
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// Method ResourceAccessSetObjectCulture
        /// 
        /// This Method was generated from ResourceAccess.SetObjectCulture with the following note:
        /// 
        /// Calling this function will change the culture specific information of the objects that were
        /// created off of this object.
        /// </summary>
        /// <returns>MxAccess.SetObjectCulture </returns>
        [WebMethod]
    public bool ResourceAccessSetObjectCulture(
				string sLoginString,
				string sCultureString,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				// As with the action plan variant, the culture change affects only this
				// short-lived ResourceAccess instance and the objects created from it during this
				// call.
				Valraria.Data.ResourceAccess objectInstance = abm.CreateResourceAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				objectInstance.SetObjectCulture(
						sCultureString);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// Method EmailAccessReadCurrencyPrefix
        /// 
        /// This Method was generated from EmailAccess.ReadCurrencyPrefix with the following note:
        /// 
        /// Reads the currency prefixes from the database into the DataTable, or a cached copy.
        /// </summary>
        /// <returns>MxAbAccess.ReadCurrencyPrefix </returns>
        [WebMethod]
    public bool EmailAccessReadCurrencyPrefix(
				string sLoginString,
				string sCurrencyKey,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				// Same read as QuotaAccessReadCurrencyPrefix but reached through an EmailAccess
				// object; per the note above, the result may come from a cached copy rather than a
				// fresh database read.
				Valraria.Data.EmailAccess objectInstance = abm.CreateEmailAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				ReturnValue = objectInstance.ReadCurrencyPrefix(
						sCurrencyKey);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// DetailFieldAccess provides properties and methods that let you work with detail fields in
        /// Valraria. Detail fields allow you to track the progress of contacts.
        /// 
        /// A DetailFieldAccess object includes information about the default summary type and culture
        /// (language) settings. For example, use these methods and properties to:
        /// - Set the summary type
        /// - Load a detail field by its element number, key, or name
        /// - Confirm that only one detail field is open
        /// - Return a read-only DataView for summary of the loaded detail field
        /// 
        /// Detail fields and action plans
        /// 
        /// Each detail field can have a report defined for it that tracks the completion of an action
        /// plan. When a report exists, you can use methods and properties in the DetailFieldAccess
        /// class to work with the action plan, its actions and contacts, and how they are associated
        /// with report records.
        /// 
        /// For information about working with action plans, actions, and answers for a detail field,
        /// see the REM help in the SDK (Report Entry Methods section).
        /// </summary>
        /// <returns>UdfAccess.UdfSetupCloneOpportunityFolderContents </returns>
        [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneOpportunityFolderContents(
				string sLoginString,
				string udfSetupFolderKey,
				string udfSetupFolderToCloneKey,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.DetailFieldAccess objectInstance = abm.CreateDetailFieldAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// The first key is the folder being filled and the second is the folder whose
				// contents are copied; swapping them clones in the opposite direction.
				objectInstance.UdfSetupCloneOpportunityFolderContents(
						udfSetupFolderKey,
						udfSetupFolderToCloneKey);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// CompanyLibAccess provides properties and methods for working with shared company libraries
        /// in Valraria. Shared libraries are those that have been shared using the library's property
        /// page or that have been created in the Libraries workspace in Valraria.
        /// 
        /// Instantiate this class by calling AddressBook.CreateCompanyLibAccess.
        /// </summary>
        /// <returns>MxAbAccess.GetThisQuarterEndDate </returns>
        [WebMethod]
    public bool CompanyLibAccessGetThisQuarterEndDate(
				string sLoginString,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.CompanyLibAccess objectInstance = abm.CreateCompanyLibAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// No fiscal year is passed, so the quarter is whichever one the library treats as
				// current when the call runs.
				ReturnValue = objectInstance.GetThisQuarterEndDate();
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// CustomAccess provides access to custom collections defined in a Valraria database. These
        /// collections do not model any particular data in Valraria, and are not connected in
        /// Valraria with the Address Book, User Defined Fields, Opportunities, or Groups. Examples of
        /// custom collections are fiscal years and regions.
        /// 
        /// Instantiate this class by calling AddressBookMaster.CreateCustomAccess.
        /// </summary>
        /// <returns>MxAbAccess.GetQ3StartDate </returns>
        [WebMethod]
    public bool CustomAccessGetQ3StartDate(
				string sLoginString,
				int fiscalYear,
				ref string ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.CustomAccess objectInstance = abm.CreateCustomAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// fiscalYear is passed through unchecked; an out-of-range year surfaces only if
				// the library throws an MxException for it.
				ReturnValue = objectInstance.GetQ3StartDate(
						fiscalYear);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// Method OptionAccessCalculateCorporateCurrencyEquivalent
        /// 
        /// This Method was generated from OptionAccess.CalculateCorporateCurrencyEquivalent with the
        /// following note:
        /// 
        /// Calculates the corporate currency market equivalent as of the date specified and returns it as a double. The return value is rounded according
        /// to the currency specification in the Valraria database.
        /// 
        /// If the corporate currency with sCurrencyKey does not exist in the database the fault "MxAb1020: The currency key 'CurrecncyCode' does not exist in the select currency collection." is thrown.
        /// </summary>
        /// <returns>MxAbAccess.CalculateCorporateCurrencyEquivalent </returns>
        [WebMethod]
    public bool OptionAccessCalculateCorporateCurrencyEquivalent(
				string sLoginString,
				string sCurrencyKey,
				double dAmount,
				string sEffectiveDateTime,
				ref double ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.OptionAccess objectInstance = abm.CreateOptionAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// Per the note above, the result is rounded to the currency's precision, and an
				// unknown currency key raises an MxException, which turns into a false return with
				// errMsg set. sEffectiveDateTime is passed on as a string without parsing here.
				ReturnValue = objectInstance.CalculateCorporateCurrencyEquivalent(
						sCurrencyKey,
						dAmount,
						sEffectiveDateTime);
			} catch (Valraria.Data.MxException mxEx) {
				// On failure ReturnValue keeps the caller's incoming double, so clients should
				// check the bool before using the amount.
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}
        /// <summary>
        /// Method OpportunityAccessReadOpportunityStepCount
        /// 
        /// This Method was generated from OpportunityAccess.ReadOpportunityStepCount with the following
        /// note:
        /// 
        /// Returns a given sales strategy's number of opportunity steps (integer). The sales strategy
        /// is identified by its key (string).
        /// </summary>
        /// <returns>OpportunityAccess.ReadOpportunityStepCount </returns>
        [WebMethod]
    public bool OpportunityAccessReadOpportunityStepCount(
				string sLoginString,
				string sStrategyKey,
				ref int ReturnValue,
				out ErrorMessage errMsg) {
			bool oR_returnValue = true;
			errMsg = null;

			try {
				Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
				Valraria.Data.OpportunityAccess objectInstance = abm.CreateOpportunityAccess(sLoginString);
				objectInstance.PopulateFieldLabels = false;
				// The count is returned through a ref int; on failure it keeps the value the
				// client sent, so a zero there does not show that the strategy has no steps.
				ReturnValue = objectInstance.ReadOpportunityStepCount(
						sStrategyKey);
			} catch (Valraria.Data.MxException mxEx) {
				oR_returnValue = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mxEx.ErrorDetail;
				errMsg.Message = mxEx.ErrorMessage;
			}

			return oR_returnValue;
		}}
