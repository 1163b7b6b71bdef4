/*
 * Exposes login-scoped operations as web methods on a partial web service class. All but one of
 * them fetch the address book master, ask it for an access object bound to the caller's login
 * string, switch off field label population on that object and forward one call to it. The
 * exception is MxSearchStringMakeRANGE, which calls a static helper. Every method returns true on
 * success and returns false with a filled ErrorMessage when an MxException is caught; other
 * exception types are not caught. UserAccessGetUserRights also converts a list of data-layer
 * rights into an array of the service's own right types, picking the type by exact runtime type.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService {


    [WebMethod]
    public bool QuotaAccessSetObjectCulture( string sLoginString, string sCultureString, out ErrorMessage errMsg)  {

        // bRet starts true and only the catch clears it, so any call that finishes without an
        // MxException reports success.
        bool bRet = true;
        // errMsg is an out parameter, so it must be assigned on every path; null tells the caller
        // there was no error.
        errMsg = null;
        
        try {

            // The master is obtained on each call and serves only as the factory for the access
            // object tied to sLoginString.
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            QuotaAccess tTypeExternal = abMaster.CreateQuotaAccess( sLoginString );
            // Label population is turned off before the operation runs, the same step every access
            // object in this class gets.
            tTypeExternal.PopulateFieldLabels = false;
            // SetObjectCulture returns nothing to pass on, so the caller learns only whether it
            // threw an MxException.
            tTypeExternal.SetObjectCulture( sCultureString );
    
        }
        catch ( MxException ex )
        {
            // The exception is not rethrown; the client sees only false plus the detail and
            // message strings copied below.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool UserAccessReadFiscalYearStartMonth( string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            // The login string decides which user the access object acts for; the fiscal year
            // start month is read through it.
            UserAccess tTypeExternal = abMaster.CreateUserAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            Valraria.Data.FiscalYearStartMonth retVal = tTypeExternal.ReadFiscalYearStartMonth();
    
            // If ReadFiscalYearStartMonth throws, neither assignment runs and ReturnValue keeps
            // whatever the caller passed in, because it is a ref parameter.
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool CustomAccessGetLoggedInUserKey( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            // CustomAccess and FavoriteListAccess, in the next method, are both asked for the
            // logged-in user key in the same way.
            CustomAccess tTypeExternal = abMaster.CreateCustomAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            string retVal = tTypeExternal.GetLoggedInUserKey();
    
            // ReturnValue is written only after the call succeeds, so on failure the caller's
            // original ref value is left unchanged.
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool FavoriteListAccessGetLoggedInUserKey( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            FavoriteListAccess tTypeExternal = abMaster.CreateFavoriteListAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            string retVal = tTypeExternal.GetLoggedInUserKey();
    
            // The key string is passed back unchanged, with no check for null or empty.
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool MxSearchStringMakeRANGE( string sFieldName, string sLowSearch, string sHighSearch, ref string ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            // A static call with no login string and no access object; the three arguments are
            // forwarded as given.
            string retVal = MxSearchString.MakeRANGE( sFieldName, sLowSearch, sHighSearch);
    
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool TerritoryAccessGetThisQuarterEndDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            TerritoryAccess tTypeExternal = abMaster.CreateTerritoryAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            // Takes no year argument, so the quarter is whatever the access object treats as
            // current; the date comes back as a string, unparsed.
            string retVal = tTypeExternal.GetThisQuarterEndDate();
    
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool RightAccessGetQ3EndDate( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            RightAccess tTypeExternal = abMaster.CreateRightAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            // fiscalYear is forwarded without a range check; an invalid year is reported here only
            // if GetQ3EndDate throws an MxException for it.
            string retVal = tTypeExternal.GetQ3EndDate( fiscalYear);
    
            ReturnValue = retVal;

        }
        catch ( MxException ex )
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }


    [WebMethod]
    public bool UserAccessGetUserRights( string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)  {

        bool bRet = true;
        errMsg = null;
        
        try {

            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
    
            UserAccess tTypeExternal = abMaster.CreateUserAccess( sLoginString );
            tTypeExternal.PopulateFieldLabels = false;
            // userKey names the user whose rights are read, and it can differ from the user
            // identified by sLoginString.
            Valraria.Data.RightList  retVal = tTypeExternal.GetUserRights( userKey);
    
            // The array has exactly retVal.Count slots and keeps the list's order one to one, so
            // an empty list gives an empty array rather than null.
            ReturnValue = new Right[retVal.Count];
            for ( int iArrayCount = 0; iArrayCount < retVal.Count; iArrayCount++ ) {
                // A null entry stays null at the same index, so positions still line up with the
                // source list.
                if ( retVal[iArrayCount] == null ) {
                    ReturnValue[iArrayCount] = null;
                }
                else if ( retVal[iArrayCount].GetType() == typeof(Valraria.Data.SecurityPermissions) ) {
                           // The exact GetType comparison means a subclass of SecurityPermissions
                           // does not match here. It falls through the later checks to the generic
                           // branch and keeps only OwnerAddressBook and Key. This branch copies
                           // all seven fields: the four flags Delete, Modify, Insert and Read,
                           // plus RightCode, OwnerAddressBook and Key.
                           ReturnValue[iArrayCount] = new SecurityPermissions();

                           (ReturnValue[iArrayCount] as SecurityPermissions). Delete = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).Delete;
                           (ReturnValue[iArrayCount] as SecurityPermissions). Modify = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).Modify;
                           (ReturnValue[iArrayCount] as SecurityPermissions). Insert = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).Insert;
                           (ReturnValue[iArrayCount] as SecurityPermissions). Read = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).Read;
                           (ReturnValue[iArrayCount] as SecurityPermissions). RightCode = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).RightCode;
                           (ReturnValue[iArrayCount] as SecurityPermissions). OwnerAddressBook = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                           (ReturnValue[iArrayCount] as SecurityPermissions). Key = (retVal[iArrayCount] as Valraria.Data.SecurityPermissions).Key;
                         }
                else if ( retVal[iArrayCount].GetType() == typeof(Valraria.Data.SecurityPrinting) ) {
                           // Printing rights carry a single Access value in place of the four
                           // permission flags, plus the same RightCode, OwnerAddressBook and Key.
                           ReturnValue[iArrayCount] = new SecurityPrinting();

                           (ReturnValue[iArrayCount] as SecurityPrinting). Access = (retVal[iArrayCount] as Valraria.Data.SecurityPrinting).Access;
                           (ReturnValue[iArrayCount] as SecurityPrinting). RightCode = (retVal[iArrayCount] as Valraria.Data.SecurityPrinting).RightCode;
                           (ReturnValue[iArrayCount] as SecurityPrinting). OwnerAddressBook = (retVal[iArrayCount] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                           (ReturnValue[iArrayCount] as SecurityPrinting). Key = (retVal[iArrayCount] as Valraria.Data.SecurityPrinting).Key;
                         }
                else if ( retVal[iArrayCount].GetType() == typeof(Valraria.Data.SecurityRole) ) {
                           // SecurityRole is copied field for field like SecurityPrinting: Access,
                           // RightCode, OwnerAddressBook and Key.
                           ReturnValue[iArrayCount] = new SecurityRole();

                           (ReturnValue[iArrayCount] as SecurityRole). Access = (retVal[iArrayCount] as Valraria.Data.SecurityRole).Access;
                           (ReturnValue[iArrayCount] as SecurityRole). RightCode = (retVal[iArrayCount] as Valraria.Data.SecurityRole).RightCode;
                           (ReturnValue[iArrayCount] as SecurityRole). OwnerAddressBook = (retVal[iArrayCount] as Valraria.Data.SecurityRole).OwnerAddressBook;
                           (ReturnValue[iArrayCount] as SecurityRole). Key = (retVal[iArrayCount] as Valraria.Data.SecurityRole).Key;
                         }
                else if ( retVal[iArrayCount].GetType() == typeof(Valraria.Data.SecurityPrivilege) ) {
                           // SecurityPrivilege is the last type matched by name, with the same
                           // four fields as the role and printing branches.
                           ReturnValue[iArrayCount] = new SecurityPrivilege();

                           (ReturnValue[iArrayCount] as SecurityPrivilege). Access = (retVal[iArrayCount] as Valraria.Data.SecurityPrivilege).Access;
                           (ReturnValue[iArrayCount] as SecurityPrivilege). RightCode = (retVal[iArrayCount] as Valraria.Data.SecurityPrivilege).RightCode;
                           (ReturnValue[iArrayCount] as SecurityPrivilege). OwnerAddressBook = (retVal[iArrayCount] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                           (ReturnValue[iArrayCount] as SecurityPrivilege). Key = (retVal[iArrayCount] as Valraria.Data.SecurityPrivilege).Key;
                         }
                else {
                    // This is the fallback for every other Right type. Only OwnerAddressBook and
                    // Key are copied, and the cast throws InvalidCastException if the entry is not
                    // a Valraria.Data.Right. That exception is not an MxException, so it escapes
                    // the catch below.
                    ReturnValue[iArrayCount] = new Right();
                    ReturnValue[iArrayCount].OwnerAddressBook = ((Valraria.Data.Right)retVal[iArrayCount]).OwnerAddressBook;
                    ReturnValue[iArrayCount].Key              = ((Valraria.Data.Right)retVal[iArrayCount]).Key;
                }
            } 

        }
        catch ( MxException ex )
        {
            // ReturnValue was already replaced by the new array at its allocation, so an
            // MxException raised partway through the loop returns false together with a partly
            // filled array.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // On false the caller should read errMsg; on true errMsg is null and ReturnValue holds the
        // converted rights.
        return bRet;
    }


}
