/*
 * Exposes three web methods that each build an access object from the address book master using
 * the caller's login string, set its field labels off and run one operation. Success returns true;
 * an MxException becomes an ErrorMessage with false returned, and any other exception is not
 * caught here.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data; 

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [ WebMethod ]
    public bool MECISyncScheduleAccessGetQ2EndDate( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg ) 
    {    
        // Starts as success; only the MxException handler clears it, so errMsg stays null on
        // success.
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            // The access object is held only in this local, created fresh for each request from
            // its login string.
            MECISyncScheduleAccess o = m.CreateMECISyncScheduleAccess( sLoginString );
            o.PopulateFieldLabels = false;
            // If GetQ2EndDate throws, this assignment is skipped, so the ref argument keeps the
            // caller's value.
            ReturnValue = o.GetQ2EndDate( fiscalYear );
        }
        catch ( MxException ex )
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [ WebMethod ]
    public bool ConfigSettingAccessSetDefaultEmailTemplate( string sLoginString, string userKey, string emailTemplateKey, string format, out ErrorMessage errMsg ) 
    {    
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            ConfigSettingAccess o = m.CreateConfigSettingAccess( sLoginString );
            o.PopulateFieldLabels = false;
            // Nothing is returned from this operation; the outcome shows only through the bool and
            // errMsg.
            o.SetDefaultEmailTemplate( userKey, emailTemplateKey, format );
        }
        catch ( MxException ex )
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [ WebMethod ]
    public bool QuotaAccessGetQ1EndDate( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg ) 
    {    
        bool retVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            QuotaAccess o = m.CreateQuotaAccess( sLoginString );
            o.PopulateFieldLabels = false;
            // As with Q2, a failed call leaves ReturnValue unchanged.
            ReturnValue = o.GetQ1EndDate( fiscalYear );
        }
        catch ( MxException ex )
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }
}
