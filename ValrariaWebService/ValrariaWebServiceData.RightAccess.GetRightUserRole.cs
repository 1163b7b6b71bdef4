/*
 * Exposes two web methods that each create a data-layer access object for the caller's login
 * string through the address book master, run one query on it, and return the result through ref
 * parameters. Both return true on success, and turn an MxException into an ErrorMessage with false
 * instead of letting it escape; other exceptions are not caught here.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool RightAccessGetRightUserRole(
            string sLoginString, 
            string ownerKey, 
            ref RightCodeUserRoles rightCode, 
            ref SecurityRole ReturnValue, 
            out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;

        try {
            AddressBookMaster addrBook = GetAddressBookMaster();
            RightAccess mxObj = addrBook.CreateRightAccess(sLoginString);
            mxObj.PopulateFieldLabels = false;

            Valraria.Data.RightCodeUserRoles rightCodeLoc = rightCode;
            Valraria.Data.SecurityRole loc = mxObj.GetRightUserRole(ownerKey, rightCodeLoc);
            rightCode = rightCodeLoc;
            // Builds a fresh service-side role holding only Access, RightCode, OwnerAddressBook
            // and Key; any other members of the data-layer role are not returned.
            ReturnValue = new SecurityRole();
            ReturnValue.Access = loc.Access;
            ReturnValue.RightCode = loc.RightCode;
            ReturnValue.OwnerAddressBook = loc.OwnerAddressBook;
            ReturnValue.Key = loc.Key;
        } catch (MxException ex) {
            // On this path ReturnValue keeps whatever the caller sent in, so callers must check
            // the bool before using it.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    [WebMethod]
    public bool NoteAccessGetNextQuarterStartDate(
            string sLoginString, 
            ref string ReturnValue, 
            out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;

        try {
            AddressBookMaster addrBook = GetAddressBookMaster();
            NoteAccess mxObj = addrBook.CreateNoteAccess(sLoginString);
            mxObj.PopulateFieldLabels = false;

            ReturnValue = mxObj.GetNextQuarterStartDate();
        } catch (MxException ex) {
            // As above, a failed call leaves the caller's ReturnValue string as it was sent.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
