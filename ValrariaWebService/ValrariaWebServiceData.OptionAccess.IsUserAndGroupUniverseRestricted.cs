/*
 * Exposes ASMX web methods that each forward one call to a Valraria.Data object and report the
 * outcome as a bool plus an ErrorMessage. All but one method run the same sequence: fetch the
 * AddressBookMaster from GetAddressBookMaster, have it create an access object for the caller's
 * login string, switch off field-label population, then invoke a single data method and copy any
 * result into the ref parameter. An MxException becomes a false return, with its text copied into
 * errMsg. The two list readers also copy each collection item into a new element of a web-facing
 * array.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
    #region Document Access

    /// <summary>
    /// Returns true with the date string from GetLastQuarterStartDate in ReturnValue. If an
    /// MxException is raised it returns false with errMsg filled, and ReturnValue keeps whatever
    /// the caller passed in, because it is a ref parameter that is only assigned after the call
    /// succeeds.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool        bRetVal = true;
        // errMsg is an out parameter, so it must be assigned on every path before returning.
        // Setting it to null here covers the success path, where it stays null, so a caller can
        // test errMsg for null as well as the return value.
        errMsg = null;
        
        try
        {
            #region AddressBookMaster code to set proper base AddressBook on DocumentAccess object
            // The login string is the only caller context handed to the data layer. The master
            // creates the access object from it, and the web method itself does no checking of
            // sLoginString.
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            DocumentAccess obj = abmaster.CreateDocumentAccess(sLoginString);
            
            // Field labels are switched off right after creation and before the data call. Every
            // access object created in this class is configured this way.
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            ReturnValue = obj.GetLastQuarterStartDate();
        }
        catch(MxException mxexp)
        {
            // Only MxException is caught. Any other exception escapes the web method unhandled, so
            // a false return always means the data layer raised an MxException.
            bRetVal = false;
            // Only ErrorDetail and ErrorMessage are copied into a new ErrorMessage. The exception
            // object itself is not passed back to the caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        // bRetVal stays true unless the catch block ran.
        return bRetVal;
    }
    #endregion

    #region Option Access

    /// <summary>
    /// Two bools come back: the method's return says whether the call succeeded, and ReturnValue
    /// carries the answer from IsUserAndGroupUniverseRestricted. A caller must check the first
    /// before trusting the second, since on failure ReturnValue is left as passed in.
    /// </summary>
    [WebMethod]
    public bool OptionAccessIsUserAndGroupUniverseRestricted(string sLoginString, ref bool ReturnValue,
        out ErrorMessage errMsg)
    {
        bool        bRetVal = true;
        errMsg = null;
        
        try
        {
            #region AddressBookMaster code to set proper base AddressBook on OptionAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            OptionAccess obj = abmaster.CreateOptionAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            ReturnValue = obj.IsUserAndGroupUniverseRestricted();
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;
    }
    #endregion

    #region Config Setting Access
    /// <summary>
    /// sUserKey and the Int32 option are forwarded unchanged, with no range check here. Nothing is
    /// read back, so true only means no MxException was raised while writing the setting.
    /// </summary>
    [WebMethod]    
    public bool ConfigSettingAccessSetMyWorkDayForceStartup(string sLoginString, string sUserKey, 
        System.Int32 option, out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on ConfigSettingAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            ConfigSettingAccess obj = abmaster.CreateConfigSettingAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.SetMyWorkDayForceStartup(sUserKey, option);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }    
    
    /// <summary>
    /// Same flow as the force-startup setter, but with a Boolean option. sUserKey is passed
    /// separately from sLoginString, and both are forwarded as given.
    /// </summary>
    [WebMethod]    
    public bool ConfigSettingAccessSetMyWorkDayShowDashboards(string sLoginString, string sUserKey, 
        System.Boolean bOption, out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on ConfigSettingAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            ConfigSettingAccess obj = abmaster.CreateConfigSettingAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.SetMyWorkDayShowDashboards(sUserKey, bOption);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }    
    #endregion


    #region UDF Access

    /// <summary>
    /// fiscalYear is forwarded without validation, so zero, negative or out-of-range years reach
    /// GetQ4StartDate as they are. The date comes back as a string in ReturnValue, in whatever
    /// format UdfAccess produces.
    /// </summary>
    [WebMethod]
    public bool UdfAccessGetQ4StartDate(string sLoginString, System.Int32 fiscalYear, ref string ReturnValue, 
        out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on UdfAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            UdfAccess obj = abmaster.CreateUdfAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            ReturnValue = obj.GetQ4StartDate(fiscalYear);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }    
    #endregion

    #region Campaign Access

    /// <summary>
    /// The key field settings come back as one string in ReturnValue. No parsing is done here, so
    /// the caller receives exactly what ReadKeyFieldSettings returns.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadKeyFieldSettings(string sLoginString, ref string ReturnValue,
        out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on CampaignAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            CampaignAccess obj = abmaster.CreateCampaignAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            ReturnValue = obj.ReadKeyFieldSettings();
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }    
    #endregion

    #region CS Case Access

    /// <summary>
    /// caseStatusKey is passed through as given, including null or empty values. Whether such a key
    /// raises MxException is decided by CSCaseAccess, not here.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessRemoveStatusAvbailability(string sLoginString, System.String caseStatusKey, out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on CSCaseAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            CSCaseAccess obj = abmaster.CreateCSCaseAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.RemoveStatusAvbailability(caseStatusKey);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    } 
    #endregion

    #region Group Access

    /// <summary>
    /// Deletes by groupKey and returns no count or record. A true result only says the Delete call
    /// finished without raising MxException.
    /// </summary>
    [WebMethod]
    public bool GroupAccessDelete(string sLoginString, System.String groupKey, out ErrorMessage errMsg)
    {
        bool        bRetVal = true;
        errMsg = null;
        
        try
        {
            #region AddressBookMaster code to set proper base AddressBook on GroupAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            GroupAccess obj = abmaster.CreateGroupAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.Delete(groupKey);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;
    }
    #endregion

    #region Email Access

    /// <summary>
    /// The data layer's Valraria.Data.FiscalYearStartMonth is read into a local first and only then
    /// copied into ReturnValue. So if ReadFiscalYearStartMonth throws, ReturnValue keeps the
    /// caller's value.
    /// </summary>
    [WebMethod]
    public bool EmailAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue,
        out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBookMaster code to set proper base AddressBook on EmailAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            EmailAccess obj = abmaster.CreateEmailAccess(sLoginString);

            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            Valraria.Data.FiscalYearStartMonth RetVal = 
                obj.ReadFiscalYearStartMonth();
            
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = RetVal;
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    } 
    #endregion

    
    #region OptionAccess

    /// <summary>
    /// Reads the options related to sKeyFieldListKey and returns them as a new Option array with
    /// the same length and order as the OptionList.
    /// </summary>
    [WebMethod]
    public bool OptionAccessReadRelatedKeyFieldListList(string sLoginString, string sKeyFieldListKey, ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBook ref code
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            OptionAccess obj = abmaster.CreateOptionAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;
            #endregion

            // Call the object method with the arguments passed into this web method
            Valraria.Data.OptionList list = 
                obj.ReadRelatedKeyFieldListList(sKeyFieldListKey);

            // convert the collection into an array
            ReturnValue = new Option[list.Count];
            // Each element is a fresh Option whose ten fields are copied one by one from list[i].
            // For example, a list of 3 options gives a 3-element array, and ReturnValue[2] mirrors
            // list[2]. An empty list gives a zero-length array rather than null.
            for(int i=0; i<list.Count; i++)
            {
                ReturnValue[i] = new Option(); 
                ReturnValue[i].Tag = list[i].Tag;
                ReturnValue[i].Default = list[i].Default;
                ReturnValue[i].Inactive = list[i].Inactive;
                ReturnValue[i].AlternateSortValue = list[i].AlternateSortValue;
                ReturnValue[i].FieldValue = list[i].FieldValue;
                ReturnValue[i].DisplayValue = list[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = list[i].InternalOptionListId;
                ReturnValue[i].OptionListId = list[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }
    #endregion

    #region AddressBookMaster

    /// <summary>
    /// Unlike the other methods, this one calls ReadCustomizationList on the master itself, passing
    /// the login string. No access object is created, so PopulateFieldLabels is never set here.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterReadCustomizationList(string loginString, ref Customization[] ReturnValue,
        out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBook ref code
            AddressBookMaster obj = GetAddressBookMaster();
            #endregion

            Valraria.Data.CustomizationList list = 
                obj.ReadCustomizationList(loginString);

            // convert the collection into an array
            ReturnValue = new Customization[list.Count];
            // Builds one Customization per list item. The array is sized from list.Count before
            // the loop, so an empty list yields a zero-length array.
            for(int i=0; i<list.Count; i++)
            {
                ReturnValue[i] = new Customization();
                // The XmlTag_ members are read through the type name Valraria.Data.Customization,
                // not through list[i], so every element gets identical tag values. Only the six
                // properties copied after them differ between items.
                ReturnValue[i].XmlTag_Customization = 
                    Valraria.Data.Customization.XmlTag_Customization;
                ReturnValue[i].XmlTag_Customization_ID = 
                    Valraria.Data.Customization.XmlTag_Customization_ID;
                ReturnValue[i].XmlTag_Description = 
                    Valraria.Data.Customization.XmlTag_Description;
                ReturnValue[i].XmlTag_Customization_Entities = 
                    Valraria.Data.Customization.XmlTag_Customization_Entities;
                ReturnValue[i].XmlTag_Customization_Entity = 
                    Valraria.Data.Customization.XmlTag_Customization_Entity;
                ReturnValue[i].XmlTag_Class = 
                    Valraria.Data.Customization.XmlTag_Class;
                ReturnValue[i].XmlTag_String = 
                    Valraria.Data.Customization.XmlTag_String;
                ReturnValue[i].XmlTag_Resource_Category = 
                    Valraria.Data.Customization.XmlTag_Resource_Category;
                ReturnValue[i].XmlTag_Resource_ID = 
                    Valraria.Data.Customization.XmlTag_Resource_ID;
                ReturnValue[i].XmlTag_Default_Value = 
                    Valraria.Data.Customization.XmlTag_Default_Value;
                ReturnValue[i].XmlTag_Custom_Value = 
                    Valraria.Data.Customization.XmlTag_Custom_Value;
                ReturnValue[i].XmlTag_Comment = 
                    Valraria.Data.Customization.XmlTag_Comment;
                ReturnValue[i].XmlTag_Modify_By = 
                    Valraria.Data.Customization.XmlTag_Modify_By;
                ReturnValue[i].XmlTag_Last_Modify_Date = 
                    Valraria.Data.Customization.XmlTag_Last_Modify_Date;
                ReturnValue[i].XmlTag_Customization_Strings =
                    Valraria.Data.Customization.XmlTag_Customization_Strings;
                ReturnValue[i].XmlTag_Type =
                    Valraria.Data.Customization.XmlTag_Type;
                ReturnValue[i].XmlTag_Version =
                    Valraria.Data.Customization.XmlTag_Version;
                ReturnValue[i].XmlTag_Customization_Entity_Search_Option =
                    Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
                ReturnValue[i].XmlTag_Customization_Entity_Replacement_Option =
                    Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;

                //properties
                ReturnValue[i].LastModifyDate = list[i].LastModifyDate;
                ReturnValue[i].ModifiedBy = list[i].ModifiedBy;
                ReturnValue[i].Description = list[i].Description;
                ReturnValue[i].CustomizationId = list[i].CustomizationId;
                ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }
    #endregion

    #region ColumnSetupAccess

    /// <summary>
    /// pSortedUserList is typed object and handed to SetSortedUserList exactly as received. This
    /// method does no conversion or checking of its contents.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessSetSortedUserList(string sLoginString, object pSortedUserList, out ErrorMessage errMsg)
    {        
        bool        bRetVal = true;
        errMsg = null;

        try
        {
            #region AddressBook ref code
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            ColumnSetupAccess obj = abmaster.CreateColumnSetupAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.SetSortedUserList(pSortedUserList);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        return bRetVal;                
    }
    #endregion


    #region AbEntryAccess

    /// <summary>
    /// Both keys are forwarded to UpdateFavoriteLists in the order given, source first and target
    /// second. Nothing is returned besides the success flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateFavoriteLists(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
    {
        bool        bRetVal = true;
        errMsg = null;
        
        try
        {
            #region AddressBookMaster code to set proper base AddressBook on AbEntryAccess object
            AddressBookMaster abmaster = GetAddressBookMaster();

            // Open the requested object factory
            AbEntryAccess obj = abmaster.CreateAbEntryAccess(sLoginString);
            
            obj.PopulateFieldLabels = false;                        
            #endregion

            // Call the object method with the arguments passed into this web method
            obj.UpdateFavoriteLists(sourceKey, targetKey);
        }
        catch(MxException mxexp)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxexp.ErrorDetail;
            errMsg.Message = mxexp.ErrorMessage;
        }

        // As in every method here, true means the data call completed, and false means an
        // MxException was turned into errMsg.
        return bRetVal;
    }    
    #endregion

}
