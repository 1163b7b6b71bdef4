/*
 * Exposes web methods that each take a login string, obtain an access object from the address book
 * master, run one operation on it and report success as a bool, with an ErrorMessage out parameter
 * on failure. Every method follows the same path: GetAddressBookMaster, a Create...Access call
 * with sLoginString, PopulateFieldLabels set to false, then the operation, with results copied
 * into ref parameters. Only MxException is caught and turned into a false return; any other
 * exception leaves the method. CompanyLibAccessDelete also builds a Valraria.Data folder object
 * from the caller's folder, deletes it and copies the resulting fields back.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Collections;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod] 
    public bool CompanyLibAccessSaveFiscalYearStartMonth( string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg )
    {
        // The result starts as true and only the catch block sets it to false, so reaching the end
        // of the try block means success.
        bool bReturnValue = true;
        // errMsg is an out parameter and must be assigned on every path, so it is set to null up
        // front; callers get null on success.
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CompanyLibAccess objCompanyLibAccess = objAddressBookMaster.CreateCompanyLibAccess( sLoginString );
            objCompanyLibAccess.PopulateFieldLabels = false;

            // The caller's value goes into a Valraria.Data.FiscalYearStartMonth local, which is
            // passed to the save. The local is then assigned back to the ref parameter, so the
            // caller receives whatever the local holds after the call.
            Valraria.Data.FiscalYearStartMonth fsmStartMonth = startMonth;
            objCompanyLibAccess.SaveFiscalYearStartMonth( fsmStartMonth );
            startMonth = fsmStartMonth;
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool AbEntryAccessChangeExternalPassword( string sLoginString, string sAbEntryKey, string sOldPassword, string sNewPassword, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            AbEntryAccess objAbEntryAccess = objAddressBookMaster.CreateAbEntryAccess( sLoginString );
            objAbEntryAccess.PopulateFieldLabels = false;

            // Both passwords are passed through unchanged. This method does not validate them
            // itself; any check happens inside ChangeExternalPassword, and a failure there comes
            // back as false with errMsg filled.
            objAbEntryAccess.ChangeExternalPassword( sAbEntryKey, sOldPassword, sNewPassword );
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool CompanyLibAccessGetThisQuarterStartDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CompanyLibAccess objCompanyLibAccess = objAddressBookMaster.CreateCompanyLibAccess( sLoginString );
            objCompanyLibAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only after the call returns, so if it throws MxException the
            // caller gets back the string it sent in.
            ReturnValue = objCompanyLibAccess.GetThisQuarterStartDate();
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool CompanyLibAccessDelete( string sLoginString, ref CompanyLibFolderInfo libFolder, bool recursive, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CompanyLibAccess objCompanyLibAccess = objAddressBookMaster.CreateCompanyLibAccess( sLoginString );
            objCompanyLibAccess.PopulateFieldLabels = false;

            // A new folder object is filled with only the key, data type, name and tag, parent
            // folder and owner address book from libFolder. Any other field of libFolder does not
            // reach Delete.
            Valraria.Data.CompanyLibFolderInfo objCompanyLibFolderInfo = new Valraria.Data.CompanyLibFolderInfo();
        
            // The key is reset only when it is non-null and non-empty; a key of "" leaves the new
            // object's own default key in place.
            if ( libFolder.Key != null && libFolder.Key.Length > 0 )
            {
                objCompanyLibFolderInfo.ResetKey( libFolder.Key );
            }
            objCompanyLibFolderInfo.m_DataType = libFolder.m_DataType ;
    
            // Modifiable is read from the new object's Name, not from libFolder. When it is false,
            // the incoming name value and tag are ignored.
            if ( objCompanyLibFolderInfo.Name.Modifiable )
            {
                // A null name value is skipped and the default stays, but the tag on the next
                // statement is copied even when it is null.
                if ( libFolder.Name.Value != null )
                {
                    objCompanyLibFolderInfo.Name.Value = libFolder.Name.Value ;
                }

                objCompanyLibFolderInfo.Name.Tag = libFolder.Name.Tag ;
            }


            // A null parent folder or owner address book leaves the new object's default rather
            // than overwriting it with null.
            if ( libFolder.ParentFolder != null )
            {
                objCompanyLibFolderInfo.ParentFolder = libFolder.ParentFolder ;
            }


            if ( libFolder.OwnerAddressBook != null )
            {
                objCompanyLibFolderInfo.OwnerAddressBook = libFolder.OwnerAddressBook ;
            }

            // recursive is passed straight through; what it changes about the deletion is decided
            // inside Delete.
            objCompanyLibAccess.Delete( objCompanyLibFolderInfo, recursive);

            
            // After the delete, the object's state is written back into the caller's ref parameter
            // field by field. This includes every Name attribute, even those not sent in, so the
            // caller sees the values the delete left behind.
            libFolder.m_DataType = objCompanyLibFolderInfo.m_DataType ;
    
            libFolder.Name.MustBeUserOrGroupKey = objCompanyLibFolderInfo.Name.MustBeUserOrGroupKey ;
            libFolder.Name.MustBeUserKey = objCompanyLibFolderInfo.Name.MustBeUserKey ;
            libFolder.Name.MaximumCharacters = objCompanyLibFolderInfo.Name.MaximumCharacters ;
            libFolder.Name.MinimumCharacters = objCompanyLibFolderInfo.Name.MinimumCharacters ;
            libFolder.Name.Value = objCompanyLibFolderInfo.Name.Value ;
            libFolder.Name.Key = objCompanyLibFolderInfo.Name.Key ;
            libFolder.Name.OptionListDefined = objCompanyLibFolderInfo.Name.OptionListDefined ;
            libFolder.Name.OptionListExclusive = objCompanyLibFolderInfo.Name.OptionListExclusive ;
            libFolder.Name.Mandatory = objCompanyLibFolderInfo.Name.Mandatory ;
            libFolder.Name.OptionListId = objCompanyLibFolderInfo.Name.OptionListId ;
            libFolder.Name.ResourceId = objCompanyLibFolderInfo.Name.ResourceId ;
            libFolder.Name.Modifiable = objCompanyLibFolderInfo.Name.Modifiable ;
            libFolder.Name.FieldLabel = objCompanyLibFolderInfo.Name.FieldLabel ;
            libFolder.Name.FieldName = objCompanyLibFolderInfo.Name.FieldName ;
            libFolder.Name.Tag = objCompanyLibFolderInfo.Name.Tag ;
    
            libFolder.ParentFolder = objCompanyLibFolderInfo.ParentFolder ;
            // DataType is copied here in addition to m_DataType above, so both members of
            // libFolder end up taken from the deleted object.
            libFolder.DataType = objCompanyLibFolderInfo.DataType ;
            libFolder.OwnerAddressBook = objCompanyLibFolderInfo.OwnerAddressBook ;
            // The key is copied back last. Because the caller's Key was only applied when
            // non-empty, a caller that sent an empty key receives the object's key here.
            libFolder.Key = objCompanyLibFolderInfo.Key;


        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }
    



    [WebMethod] 
    public bool FavoriteListAccessAddEntriesToFavoriteList( string sLoginString, string sFavoriteListKey, System.Collections.ArrayList pListOfEntryKeys, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            FavoriteListAccess objFavoriteListAccess = objAddressBookMaster.CreateFavoriteListAccess( sLoginString );
            objFavoriteListAccess.PopulateFieldLabels = false;

            // The ArrayList is handed over as received; this method does not check its elements,
            // and a failure inside AddEntriesToFavoriteList is reported through errMsg.
            objFavoriteListAccess.AddEntriesToFavoriteList( sFavoriteListKey, pListOfEntryKeys );
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool CurrencyAccessReadCurrencyPrefix( string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CurrencyAccess objCurrencyAccess = objAddressBookMaster.CreateCurrencyAccess( sLoginString );
            objCurrencyAccess.PopulateFieldLabels = false;

            // sCurrencyKey is passed through unchecked. On MxException the caller's ReturnValue is
            // left as sent, because the assignment never happens.
            ReturnValue = objCurrencyAccess.ReadCurrencyPrefix( sCurrencyKey );
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool CustomAccessGetNextQuarterStartDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CustomAccess objCustomAccess = objAddressBookMaster.CreateCustomAccess( sLoginString );
            objCustomAccess.PopulateFieldLabels = false;

            // The date comes back as a string from GetNextQuarterStartDate and is stored in the
            // ref parameter only on success.
            ReturnValue = objCustomAccess.GetNextQuarterStartDate();
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool OpportunityAccessGetQ2EndDate( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            OpportunityAccess objOpportunityAccess = objAddressBookMaster.CreateOpportunityAccess( sLoginString );
            objOpportunityAccess.PopulateFieldLabels = false;

            // fiscalYear is passed unchanged with no range check here; any out-of-range value is
            // left to GetQ2EndDate to reject via MxException.
            ReturnValue = objOpportunityAccess.GetQ2EndDate( fiscalYear );
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod] 
    public bool CampaignAccessGetQ1StartDate( string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess( sLoginString );
            objCampaignAccess.PopulateFieldLabels = false;

            // Same pattern as the Q2 end date method, with fiscalYear forwarded as given to
            // GetQ1StartDate.
            ReturnValue = objCampaignAccess.GetQ1StartDate( fiscalYear );
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }



    [WebMethod]
    public bool CampaignAccountAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            CampaignAccountAccess objCampaignAccountAccess = objAddressBookMaster.CreateCampaignAccountAccess(sLoginString);
            objCampaignAccountAccess.PopulateFieldLabels = false;

            // The result comes from the campaign account access object, not from CustomAccess as
            // in the similarly named method above.
            ReturnValue = objCampaignAccountAccess.GetNextQuarterStartDate();
        }
        catch (MxException e)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }

 



    [WebMethod] 
    public bool ConfigSettingAccessReadFiscalYearStartMonth( string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturnValue = true;
        errMsg = null;

        try 
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();

            ConfigSettingAccess objConfigSettingAccess = objAddressBookMaster.CreateConfigSettingAccess( sLoginString );
            objConfigSettingAccess.PopulateFieldLabels = false;

            // Reads through ConfigSettingAccess rather than CompanyLibAccess, which the save
            // method uses. ReturnValue is a ref parameter, so callers must supply an initial
            // value, which is kept if the read fails.
            ReturnValue = objConfigSettingAccess.ReadFiscalYearStartMonth();
        } 
        catch( MxException e ) 
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bReturnValue;
    }
}
