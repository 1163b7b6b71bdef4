using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Returns the unique key of the currently logged in user.
    /// </summary>
    /// <param name="sLoginString">The login key or login string required to access the data.</param>
    /// <param name="ReturnValue">Receives the key of the logged in user.</param>
    /// <param name="errMsg">If there are problems with the call, this object holds the error or warning messages.</param>
    /// <returns>Returns true if the login key or login string was successful. In this case, the user's key is returned and 
    /// the errMsg object is null. Otherwise the return value is false. The value of ReturnValue is undefined and the 
    /// errMsg object is filled with text detailing the error.</returns>
    [WebMethod]
    public bool EntityRightsAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        // Stays null on success; only the MxException handler below assigns it, matching the
        // documented contract.
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
			EntityRightsAccess abAccess = abMaster.CreateEntityRightsAccess(sLoginString);

			// Turned off before the lookup, since only the user key is needed and no field labels.
			abAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only here, so on failure the caller gets back whatever value
            // it passed in by ref.
            ReturnValue = abAccess.GetLoggedInUserKey();

        }
        catch (MxException mex)
        {
            // Only MxException is caught; any other exception escapes the web method unconverted
            // and errMsg stays null.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }
        return bRetVal;
    }
}
