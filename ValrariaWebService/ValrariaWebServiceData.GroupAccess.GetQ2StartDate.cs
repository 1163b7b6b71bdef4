/*
 * Exposes two web methods that each obtain an access object for a login string from the address
 * book master and return a date string through the ref parameter. Each reports success as its bool
 * result and turns an MxException into an ErrorMessage; other exceptions are not caught.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <include path="docs/include[@file='Help.xml'][@path='pages/include[@file=&quot;ValrariaWebServiceData.xml&quot;][@path=&quot;members/members[@name=&apos;Methods&apos;]/member[@name=&apos;T:GroupAccessGetQ2StartDate&apos;]/*&quot;]']"/>
    [WebMethod]
    public bool GroupAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        // This stays true unless the MxException handler runs, so it tells the caller whether
        // ReturnValue was set.
        bool result = true;
        // As an out parameter it must be assigned on every path; on success it stays null.
        errMsg = null;
        try {
            // create access object
            AddressBookMaster clsMaster = this.GetAddressBookMaster();
            GroupAccess clsGroupAccess = clsMaster.CreateGroupAccess(sLoginString);
            clsGroupAccess.PopulateFieldLabels = false;
            // create output parameter
            ReturnValue = clsGroupAccess.GetQ2StartDate(fiscalYear);
        } catch (MxException ex) {
            // The exception happens before the assignment, so ReturnValue keeps whatever value the
            // caller passed in.
            result = false;
            errMsg=new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;            
        }
        return result;
    }
    /// <include path="docs/include[@file='Help.xml'][@path='pages/include[@file=&quot;ValrariaWebServiceData.xml&quot;][@path=&quot;members/members[@name=&apos;Methods&apos;]/member[@name=&apos;T:CampaignAccessGetThisQuarterEndDate&apos;]/*&quot;]']"/>
    [WebMethod]
    public bool CampaignAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool result = true;
        errMsg=null;
        try {
            // create access object
            AddressBookMaster clsMaster=this.GetAddressBookMaster();
            CampaignAccess clsCampaignAccess = clsMaster.CreateCampaignAccess(sLoginString);
            clsCampaignAccess.PopulateFieldLabels = false;
            // create output parameter
            ReturnValue = clsCampaignAccess.GetThisQuarterEndDate();
        } catch (MxException ex) {
            // Same handling as the quarter method above: ReturnValue keeps the caller's value, and
            // errMsg carries the exception's detail and message.
            result=false;
            errMsg=new ErrorMessage();
            errMsg.Detail=ex.ErrorDetail;
            errMsg.Message=ex.ErrorMessage;
        }
        return result;
    }
}
