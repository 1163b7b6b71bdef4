/*
 * Exposes two web methods that each get an AddressBookMaster, create an access object for the
 * login string with field labels turned off, make one call on it, and report success as a bool,
 * turning an MxException into an ErrorMessage returned through the out parameter.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using Valraria.Data;
using System.Web.Services;


public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
	
	#region Methods
	
	[WebMethod]
	public bool DetailFieldAccessSetObjectCulture(string sLoginString,
		string sCultureString,
		out ErrorMessage errMsg
			
		)
	{ 
		bool bReturnValue = true;
		// An out parameter must be assigned before returning, so errMsg stays null on success.
		errMsg = null;
		try
		{
			AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
			DetailFieldAccess instance = iAddressBookMaster.CreateDetailFieldAccess(sLoginString);
			instance.PopulateFieldLabels = false;
			instance.SetObjectCulture(sCultureString);
		}
		catch(MxException ex)
		{
			// Only MxException is caught here; other exceptions propagate to the caller.
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bReturnValue;
	}
	
	[WebMethod]
	public bool TeamAccessGetCurrentFiscalMonth(string sLoginString,
		ref int ReturnValue,
		out ErrorMessage errMsg
			
		)
	{ 
		bool bReturnValue = true;
		errMsg = null;
		try
		{
			AddressBookMaster iAddressBookMaster = GetAddressBookMaster();
			TeamAccess instance = iAddressBookMaster.CreateTeamAccess(sLoginString);
			instance.PopulateFieldLabels = false;
			// Because ReturnValue is passed by ref, it keeps the caller's value if this call
			// throws.
			ReturnValue = instance.GetCurrentFiscalMonth();
		}
		catch(MxException ex)
		{
			bReturnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return bReturnValue;
	}
	
	#endregion
	
	}
