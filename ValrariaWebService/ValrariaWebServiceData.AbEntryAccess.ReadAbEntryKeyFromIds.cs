/*
 * Exposes four web methods that share one pattern: get the address book master, create an access
 * object for the caller's login string, turn off field label population, and run one data
 * operation. Each returns true on success and false when an MxException is caught. On failure,
 * errMsg carries the exception's detail and message; on success it is left null. Values go back to
 * the caller through ref parameters, not the bool result. The customization insert copies the
 * caller's object into an internal Valraria.Data.Customization before the call and copies its
 * fields back afterward.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

/// <summary>
/// This class owns the data oriented web service methods.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns, through ReturnValue, the key that ReadAbEntryKeyFromIds finds for the data machine
    /// id and sequence number pair; if an MxException is thrown, ReturnValue keeps whatever value
    /// the caller passed in.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadAbEntryKeyFromIds( string sLoginString,
       long dataMachineId, 
       long sequenceNumber, 
       ref string ReturnValue,
       out ErrorMessage errMsg )
    {
        bool retValue =  true;
        // errMsg is an out parameter and must be assigned on every path, so it starts as null,
        // which tells the caller there was no error.
        errMsg = null;
        
        try 
        {
            AddressBookMaster mAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess mAbEntryAccess = mAddressBookMaster.CreateAbEntryAccess( sLoginString );
            mAbEntryAccess.PopulateFieldLabels = false;
            ReturnValue = mAbEntryAccess.ReadAbEntryKeyFromIds( dataMachineId, sequenceNumber );
        }
        catch (MxException ex)
        {
            // Only MxException is turned into an ErrorMessage; any other exception type is not
            // caught here and reaches the web service framework.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Passes back, through ReturnValue, whatever GetLoggedInDbServer reports for this login; as in
    /// the other methods, ReturnValue is untouched on failure.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetLoggedInDbServer( string sLoginString, 
        ref string ReturnValue,
        out ErrorMessage errMsg )
    {
        bool retValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster mAddressBookMaster = GetAddressBookMaster();
            OptionAccess mAccessType = mAddressBookMaster.CreateOptionAccess( sLoginString );
            mAccessType.PopulateFieldLabels = false;
            ReturnValue = mAccessType.GetLoggedInDbServer();
        }
        catch (MxException ex)
        {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// Returns no data, so the bool result and errMsg are the caller's only signs of whether the
    /// default startup view was set.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewLastSearchCatalog( string sLoginString,
        out ErrorMessage errMsg)
    {
        bool retValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster mAddressBookMaster = GetAddressBookMaster();
            AbEntryAccess mAbEntryAccess = mAddressBookMaster.CreateAbEntryAccess( sLoginString );
            mAbEntryAccess.PopulateFieldLabels = false;
            mAbEntryAccess.SetDefaultStartupViewLastSearchCatalog();
        }
        catch (MxException ex)
        {
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retValue;
    }

    /// <summary>
    /// The customization parameter is both input and output: its fields feed the insert, and the
    /// stored values are written back into it when the insert succeeds.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessInsertCustomization( string sLoginString,
        ref Customization customization,
        out ErrorMessage errMsg )
    {
        bool retValue = true;
        errMsg = null;

        try
        {
            // Get the necessary Access Object from the AddressBookMaster
            AddressBookMaster mAddresBookMaster = GetAddressBookMaster();
            // Despite its name, mString is the CustomizationAccess that performs the insert.
            CustomizationAccess mString = mAddresBookMaster.CreateCustomizationAccess( sLoginString );
            mString.PopulateFieldLabels = false;

            // Create the internal copy of object we need to pass to the CIW
            Valraria.Data.Customization mCustomization = new  Valraria.Data.Customization();

            // Copy values from our REF objects to our CIW objects
            if (customization.Key != null && customization.Key.Length > 0) mCustomization.ResetKey(customization.Key);
            // The key is reset only when it is non-empty, and Description and OwnerAddressBook are
            // copied only when non-null, so missing input leaves the internal object's own values
            // in place.
            if (customization.Description != null) mCustomization.Description = customization.Description; 
            // CustomizationId is copied without a check because it is assigned directly, with no
            // null test as the string fields have.
            mCustomization.CustomizationId = customization.CustomizationId;

            if (customization.OwnerAddressBook != null) mCustomization.OwnerAddressBook = customization.OwnerAddressBook; 

            // Call the CIW Interface method
            mString.InsertCustomization( mCustomization );

            // Copy data from our internal Customization CIW object back to our REF one 
            customization.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            // The XML tag names are static members of the internal type; assigning them onto the
            // caller's object gives it the same tag names.
            customization.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            customization.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            customization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            customization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            customization.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            customization.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            customization.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            customization.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            customization.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            customization.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            customization.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            customization.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            customization.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            customization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            customization.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            customization.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            customization.XmlTag_Customization_Entity_Search_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
            customization.XmlTag_Customization_Entity_Replacement_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;
            // These fields are read back from the internal object after the insert, so whatever
            // values it holds then, including LastModifyDate and ModifiedBy, reach the caller.
            customization.LastModifyDate = mCustomization.LastModifyDate; 
            customization.ModifiedBy = mCustomization.ModifiedBy; 
            customization.Description = mCustomization.Description; 
            customization.CustomizationId = mCustomization.CustomizationId;
            customization.OwnerAddressBook = mCustomization.OwnerAddressBook; 
            customization.Key = mCustomization.Key; 
        }
        catch (MxException ex)
        {
            // An MxException from creating the access object or from the insert skips the
            // copy-back, so the caller's customization keeps the values it was sent with.
            retValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }


        return retValue;
    }

}
