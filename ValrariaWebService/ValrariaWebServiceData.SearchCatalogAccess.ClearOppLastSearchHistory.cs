/*
 * Exposes a web method that clears the login's opp last-search history, returning false with an
 * ErrorMessage on MxException instead of throwing.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool SearchCatalogAccessClearOppLastSearchHistory(string sLoginString, out ErrorMessage errMsg)
    {
        bool isSuccess = true;
        // errMsg stays null on success. Only MxException is caught, so any other exception reaches
        // the caller.
        errMsg = null;
        try
        {
            AddressBookMaster Master = this.GetAddressBookMaster();
            SearchCatalogAccess SearchAccess = Master.CreateSearchCatalogAccess(sLoginString);
            SearchAccess.PopulateFieldLabels = false;
            SearchAccess.ClearOppLastSearchHistory();
        }
        catch (MxException ex)
        {
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccess;
    }
}
