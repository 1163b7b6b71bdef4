using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Wrapper for Valraria.Data functions, i.e. a Valraria C#-only API
/// wrapped in a web service.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Updates a new Customization to the Valraria AddressBook.
    /// </summary>
    ///
    /// <param name="sLoginString">Valraria login credentials given
    ///    as username/password. It is possible to embed the current
    ///    thread security ticket here instead, if the ValrariaCredential
    ///    class is in use.</param>
    /// <param name="customization">Customization object that contains the
    ///    values to be used when creating or updating the Customization.</param>
    /// <param name="errMsg">Error message output string.  This is only
    /// provided if an exception was caught.</param>
    [WebMethod]
    public bool CustomizationAccessUpdateCustomization(string sLoginString,
        ref Customization customization, out ErrorMessage errMsg)
    {
        // Stays true unless a Valraria.Data.MxException is caught; any other exception is not
        // caught here and leaves the method instead of returning false.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = this.GetAddressBookMaster();

            CustomizationAccess customizeAccess =
                abMaster.CreateCustomizationAccess(sLoginString);
            // Field labels are turned off for this access object, so the update does not populate
            // them.
            customizeAccess.PopulateFieldLabels = false;

            // A fresh library object is filled from the incoming data contract, because the web
            // service type and the Valraria.Data type are different classes.
            Valraria.Data.Customization customize = new Valraria.Data.Customization();
            // prepopulate values from the passed-in object
            if (customization.Key != null && customization.Key.Length > 0)
                customize.ResetKey(customization.Key);
            // Null fields are skipped so the library object keeps its own defaults rather than
            // being given null; CustomizationId has no such check and is always copied.
            if (customization.Description != null)
                customize.Description = customization.Description;
            customize.CustomizationId = customization.CustomizationId;
            if (customization.OwnerAddressBook != null)
                customize.OwnerAddressBook = customization.OwnerAddressBook;

            // If this throws, none of the copying below runs, and the caller's customization keeps
            // whatever it held when passed in.
            customizeAccess.UpdateCustomization(customize);

            // The XML tag names are copied from static members of the library type, so every
            // successful call returns the same tag values whatever record was saved.
            customization.XmlTag_Customization        = Valraria.Data.Customization.XmlTag_Customization;
            customization.XmlTag_Customization_ID     = Valraria.Data.Customization.XmlTag_Customization_ID;
            customization.XmlTag_Description          = Valraria.Data.Customization.XmlTag_Description;
            customization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            customization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            customization.XmlTag_Class                = Valraria.Data.Customization.XmlTag_Class;
            customization.XmlTag_String               = Valraria.Data.Customization.XmlTag_String;
            customization.XmlTag_Resource_Category    = Valraria.Data.Customization.XmlTag_Resource_Category;
            customization.XmlTag_Resource_ID          = Valraria.Data.Customization.XmlTag_Resource_ID;
            customization.XmlTag_Default_Value        = Valraria.Data.Customization.XmlTag_Default_Value;
            customization.XmlTag_Custom_Value         = Valraria.Data.Customization.XmlTag_Custom_Value;
            customization.XmlTag_Comment              = Valraria.Data.Customization.XmlTag_Comment;
            customization.XmlTag_Modify_By            = Valraria.Data.Customization.XmlTag_Modify_By;
            customization.XmlTag_Last_Modify_Date     = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            customization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            customization.XmlTag_Type                 = Valraria.Data.Customization.XmlTag_Type;
            customization.XmlTag_Version              = Valraria.Data.Customization.XmlTag_Version;
            customization.XmlTag_Customization_Entity_Search_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
            customization.XmlTag_Customization_Entity_Replacement_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;
            // These values are read back from the library object after the update, so the caller
            // sees what the library object holds once saving has finished.
            customization.LastModifyDate              = customize.LastModifyDate;
            customization.ModifiedBy                  = customize.ModifiedBy;

            // Overwrites the caller's own values through the ref parameter with those held by the
            // saved object.
            customization.Description             = customize.Description;
            customization.CustomizationId         = customize.CustomizationId;
            customization.OwnerAddressBook        = customize.OwnerAddressBook;
            customization.Key                     = customize.Key;

        }
        catch (Valraria.Data.MxException myException)
        {
            bRetVal = false;
            // errMsg is set only on this path; on success it stays null.
            errMsg = new ErrorMessage();
            errMsg.Detail  = myException.ErrorDetail;
            errMsg.Message = myException.ErrorMessage;
        }
        return bRetVal;
    }
}
