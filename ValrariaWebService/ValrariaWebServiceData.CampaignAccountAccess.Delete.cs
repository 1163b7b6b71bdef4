/*
 * Exposes several data-access operations as SOAP web methods that return a success flag and carry
 * their result in a ref parameter. Each method builds an access object for the caller's login
 * string through GetAddressBookMaster(), clears PopulateFieldLabels, and makes one call. Only
 * MxException is caught: it is turned into an ErrorMessage holding its detail and message, and the
 * method returns false. Any other exception leaves the method uncaught.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService{
     /// <summary>
     /// The other web methods here follow the same pattern. On success errMsg is null and the
     /// result is true; on an MxException errMsg is filled in and the result is false.
     /// </summary>
     [WebMethod]
    public bool RightAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        // The out parameter has to be assigned on every path, so it starts as null and is replaced
        // only in the catch block.
        errMsg=null;
        try {
            RightAccess access=GetAddressBookMaster().CreateRightAccess(sLoginString);
            // PopulateFieldLabels is set to false before the operation runs, as it is in each
            // method in this file.
            access.PopulateFieldLabels=false;
            // ReturnValue is written only when GetQ4StartDate returns. If it throws, ReturnValue
            // is a ref parameter and keeps whatever value the caller passed in.
            ReturnValue=access.GetQ4StartDate(fiscalYear);
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            // Only the error's detail and message are copied into the reply.
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        // The caller has to check this flag before trusting ReturnValue, because a failed call can
        // leave it unchanged.
        return b;
    }

    [WebMethod]
    public bool CampaignAccountAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            CampaignAccountAccess access=GetAddressBookMaster().CreateCampaignAccountAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // Unlike the Q4 methods, this call takes no fiscal year and depends only on the login
            // string.
            ReturnValue=access.GetLastQuarterEndDate();
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }

    [WebMethod]
    public bool CampaignAccountAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            CampaignAccountAccess access=GetAddressBookMaster().CreateCampaignAccountAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // Delete returns no value, so the only sign of success the caller gets is the true
            // result with a null errMsg.
            access.Delete(sKey);
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }

    [WebMethod]
    public bool CustomizationAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            CustomizationAccess access=GetAddressBookMaster().CreateCustomizationAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // The fiscal year comes back as an int through ReturnValue and could be passed as the
            // fiscalYear argument of the Q4 methods.
            ReturnValue=access.GetCurrentFiscalYear();
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }

    [WebMethod]
    public bool OptionAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            OptionAccess access=GetAddressBookMaster().CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels=false;
            ReturnValue=access.GetQ4StartDate(fiscalYear);
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }

    [WebMethod]
    public bool AbEntryAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            AbEntryAccess access=GetAddressBookMaster().CreateAbEntryAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // The three inputs are passed through in order without checking. sEffectiveDateTime
            // stays a string here, so parsing it is left to CalculateCorporateCurrencyEquivalent.
            ReturnValue=access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }
    [WebMethod]
    public bool OpportunityAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            OpportunityAccess access=GetAddressBookMaster().CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // The corporate currency key comes back as a string, and it could be passed as
            // sCurrencyKey above.
            ReturnValue=access.ReadCorporateCurrencyKey();
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }

    [WebMethod]
    public bool CSCaseAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool b=true;
        errMsg=null;
        try {
            CSCaseAccess access=GetAddressBookMaster().CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels=false;
            // This uses a CSCaseAccess, not the RightAccess or OptionAccess used by the Q4
            // start-date methods.
            ReturnValue=access.GetQ4EndDate(fiscalYear);
        } catch (MxException e) {
            b=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=e.ErrorDetail;
            errMsg.Message=e.ErrorMessage;
        }
        return b;
    }
}
