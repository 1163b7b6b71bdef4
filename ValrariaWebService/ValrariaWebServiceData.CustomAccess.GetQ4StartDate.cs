using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region CustomAccess ...


    /// <summary>
    /// Returns the start date of the fourth fiscal quarter for the given fiscal year.
    /// </summary>
    /// <param name="sLoginString">The login string.</param>
    /// <param name="fiscalYear">The fiscal year.</param>
    [System.Web.Services.WebMethod]
    public bool CustomAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        // Returns true with errMsg null on success; on an MxException returns false and fills
        // errMsg instead.
        bool ret = true;
        errMsg = null;

        try {
            AddressBookMaster masterMarketing = GetAddressBookMaster();

            // The "as" cast yields null if the created object is not a CustomAccess, and the next
            // line would then throw.
            CustomAccess access = masterMarketing.CreateCustomAccess(sLoginString) as CustomAccess;
            access.PopulateFieldLabels = false;
            ReturnValue = access.GetQ4StartDate(fiscalYear);
        } catch (MxException ex) {
            // ReturnValue is ref, so on failure the caller keeps whatever value it passed in.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
    #endregion
}
