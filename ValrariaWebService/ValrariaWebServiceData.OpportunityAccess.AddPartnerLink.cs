/*
 * Each web method wraps one call on a Valraria.Data access object. It gets the address book master
 * and creates the access object from the caller's login string. It then turns off field label
 * population, runs the single operation and copies any result into the ref parameter. The bool
 * return reports success. A thrown MxException is caught and turned into an ErrorMessage holding
 * its detail and message, while other exception types are not caught here and reach the web
 * service runtime. Each call creates its own access object, and the folder option method also
 * copies every data-layer option into an array of Option objects.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
    [WebMethod]
    public System.Boolean CurrencyAccessGetQ1EndDate( System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg ) 
    {
        // Only the MxException handler clears this flag, so the returned bool is true exactly when
        // no MxException came out of the try block.
        bool success = true;
        // An out parameter must be assigned on every path, so it is set to null first; callers can
        // treat a null errMsg as no error.
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            // The access object is created from the login string supplied with this request, so
            // each request gets its own object instead of reusing one across calls.
            Valraria.Data.CurrencyAccess accessCurrency=mxAddressBookMaster.CreateCurrencyAccess(sLoginString);
            accessCurrency.PopulateFieldLabels=false;			
            // The assignment runs only if GetQ1EndDate returns, so on an MxException the ref
            // parameter keeps whatever value the caller passed in.
            ReturnValue = accessCurrency.GetQ1EndDate( fiscalYear );
        }
        catch( Valraria.Data.MxException MxEx )
        {
            // The exception's ErrorDetail and ErrorMessage are copied into a new ErrorMessage,
            // which is returned to the client as the out parameter alongside the false result.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    /// <summary>
    /// Unlike the getters, this operation produces no value, so the bool result and errMsg are the
    /// caller's only signal that the link was added.
    /// </summary>
    [WebMethod]
    public System.Boolean OpportunityAccessAddPartnerLink( System.String sLoginString, System.String pParentKey, System.String sPartnerKey, System.Boolean bReplace, System.String sDescription, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.OpportunityAccess accessOpportunity=mxAddressBookMaster.CreateOpportunityAccess(sLoginString);
            accessOpportunity.PopulateFieldLabels=false;			
            // bReplace and sDescription are forwarded unchanged, so whatever replace behaviour
            // applies comes entirely from AddPartnerLink.
            accessOpportunity.AddPartnerLink( pParentKey, sPartnerKey, bReplace, sDescription );
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean CompanyLibAccessReadFolderOptionList( System.String sLoginString, System.String parentFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess accessCompanyLib=mxAddressBookMaster.CreateCompanyLibAccess(sLoginString);
            accessCompanyLib.PopulateFieldLabels=false;			
            // If ReadFolderOptionList throws, the array below is never built and ReturnValue stays
            // as the caller supplied it.
            Valraria.Data.OptionList tmpValue = accessCompanyLib.ReadFolderOptionList( parentFolderKey );
            // The array is sized to the list's Count, so an empty list yields a zero-length array
            // rather than null.
            ReturnValue = new Option[tmpValue.Count];
            for(int tmpCnt=0;tmpCnt<tmpValue.Count;tmpCnt++)
            {
                // Each slot gets a fresh Option whose fields are copied one by one. For example, a
                // list of three options produces three Options with the same Tag, Key,
                // DisplayValue and other values, in the same order.
                ReturnValue[tmpCnt] = new Option();
                ReturnValue[tmpCnt].Tag = tmpValue[tmpCnt].Tag;
                ReturnValue[tmpCnt].Default = tmpValue[tmpCnt].Default;
                ReturnValue[tmpCnt].Inactive = tmpValue[tmpCnt].Inactive;
                ReturnValue[tmpCnt].AlternateSortValue = tmpValue[tmpCnt].AlternateSortValue;
                ReturnValue[tmpCnt].FieldValue = tmpValue[tmpCnt].FieldValue;
                ReturnValue[tmpCnt].DisplayValue = tmpValue[tmpCnt].DisplayValue;
                ReturnValue[tmpCnt].InternalOptionListId = tmpValue[tmpCnt].InternalOptionListId;
                ReturnValue[tmpCnt].OptionListId = tmpValue[tmpCnt].OptionListId;
                ReturnValue[tmpCnt].OwnerAddressBook = tmpValue[tmpCnt].OwnerAddressBook;
                // Any field added to the data-layer option must also be copied here, or it will
                // not reach the client.
                ReturnValue[tmpCnt].Key = tmpValue[tmpCnt].Key;
            }
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean CampaignAccessIsTestRunning( System.String sLoginString, System.String autoCampaignKey, ref System.Boolean ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.CampaignAccess accessCampaign=mxAddressBookMaster.CreateCampaignAccess(sLoginString);
            accessCampaign.PopulateFieldLabels=false;			
            // ReturnValue is a bool passed by ref, so after a failure it still holds the caller's
            // original true or false and should be ignored when the method returns false.
            ReturnValue = accessCampaign.IsTestRunning( autoCampaignKey );
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean DetailFieldAccessIsFieldInUseByFormulas( System.String sLoginString, System.String fieldKey, System.String parentKeyForTyping, ref System.Boolean ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess accessDetailField=mxAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            accessDetailField.PopulateFieldLabels=false;			
            // Both keys are passed through without checks, so empty or null keys are handled, or
            // rejected with an MxException, by IsFieldInUseByFormulas itself.
            ReturnValue = accessDetailField.IsFieldInUseByFormulas( fieldKey, parentKeyForTyping );
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean CSCaseAccessGetQ1StartDate( System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.CSCaseAccess accessCSCase=mxAddressBookMaster.CreateCSCaseAccess(sLoginString);
            accessCSCase.PopulateFieldLabels=false;			
            // This follows the same fiscal-year pattern as the Q1 end date method, but goes
            // through a case access object rather than a currency one.
            ReturnValue = accessCSCase.GetQ1StartDate( fiscalYear );
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean EntityRightsAccessGetLoggedInDbServer( System.String sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.EntityRightsAccess accessEntityRights=mxAddressBookMaster.CreateEntityRightsAccess(sLoginString);
            accessEntityRights.PopulateFieldLabels=false;			
            // Apart from the login string used to create the access object, no input is sent, so
            // the answer depends only on the session that string identifies.
            ReturnValue = accessEntityRights.GetLoggedInDbServer();
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
    
    [WebMethod]
    public System.Boolean AbEntryAccessGetThisQuarterStartDate( System.String sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg ) 
    {
        bool success = true;
        errMsg = null;
        try 
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster=GetAddressBookMaster();
            Valraria.Data.AbEntryAccess accessAbEntry=mxAddressBookMaster.CreateAbEntryAccess(sLoginString);
            accessAbEntry.PopulateFieldLabels=false;			
            // The quarter start is returned as a string exactly as GetThisQuarterStartDate formats
            // it, and no date parsing happens in this layer.
            ReturnValue = accessAbEntry.GetThisQuarterStartDate();
        }
        catch( Valraria.Data.MxException MxEx )
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxEx.ErrorDetail;
            errMsg.Message = MxEx.ErrorMessage;
        }
        return success;
    }
}
