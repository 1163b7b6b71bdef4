/*
 * Exposes a web method that empties one favorite list for the given login, turning an MxException
 * into a false result plus an out error message.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    [WebMethod]
    public bool FavoriteListAccessRemoveAllEntriesFromFavoriteList(string sLoginString, string sFavoriteListKey, out ErrorMessage errMsg) {
        bool bResults = true;
        // Stays null when the removal succeeds.
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);

            ((MxAccess)favoriteListAccess).PopulateFieldLabels = false;

            favoriteListAccess.RemoveAllEntriesFromFavoriteList(sFavoriteListKey);
        } catch (MxException err) {
            // Only MxException is caught here; any other exception propagates to the caller.
            bResults = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }

        // True unless an MxException was caught.
        return bResults;
    }
}
