/*
 * Exposes a set of data-layer reads as ASMX web methods on the partial web service class. Each
 * method gets the address book master, creates an access object from the caller's login string,
 * turns off field label population, makes one data call and puts the result in a ref parameter.
 * The Boolean return reports success. An MxException becomes a false return with errMsg filled in,
 * and errMsg stays null on success. Customization results are copied field by field into the
 * service's own types instead of returning the data-layer objects.
 */
using System;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    //AbEntryAccess ReadDefaultStartupViewOption
    [WebMethod]
    public Boolean AbEntryAccessReadDefaultStartupViewOption(string sLoginString
                                    , ref string ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        // retVar starts true and is cleared only in the catch block. A call that reaches the end
        // of the try block therefore reports success.
        Boolean retVar = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null means success,
        // and it is replaced only when an MxException is caught.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            // The access object is created for each request from the login string passed by the
            // client. Nothing is kept between calls in this method.
            Valraria.Data.AbEntryAccess dbAccess = abMaster.CreateAbEntryAccess(sLoginString);
            // Label population is switched off before the read. Every method in this class does
            // the same before its single data call.
            dbAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so the value the client sent is overwritten only
            // when the read returns. If the read throws, the client gets its own value back, which
            // is why callers must check the Boolean result first.
            ReturnValue = dbAccess.ReadDefaultStartupViewOption();
        }
        catch (MxException ex)
        {
            // Only MxException is caught here. Any other exception leaves the method and is turned
            // into a SOAP fault by the web service runtime, so errMsg never carries it.
            retVar = false;
            // A new ErrorMessage carries the exception's detail and message text back to the
            // client alongside the false return.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }

    //DetailFieldAccess GetCurrentFiscalMonth
    [WebMethod]
    public Boolean DetailFieldAccessGetCurrentFiscalMonth(string sLoginString
                                    , ref int ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess dbAccess = abMaster.CreateDetailFieldAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The fiscal month arrives as a plain int from the data layer and is passed on
            // unchanged. On failure ReturnValue keeps the number the client sent.
            ReturnValue = dbAccess.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }
        
    //OpportunityAccess GetMonthName
    [WebMethod]
    public Boolean OpportunityAccessGetMonthName(string sLoginString
                                    , ref FiscalYearStartMonth month
                                    , ref string ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        // This method has the same success and error handling as the ones above. The difference is
        // that month is a ref parameter read from the client and written back.
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess dbAccess = abMaster.CreateOpportunityAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The value goes into a local of the Valraria.Data enum type. GetMonthName takes it
            // by value, so the write-back below returns the same month the client sent.
            Valraria.Data.FiscalYearStartMonth dataVarMonth = month;
            ReturnValue = dbAccess.GetMonthName(dataVarMonth);
            month = dataVarMonth;
        }
        catch (MxException ex)
        {
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }

    //CustomizationAccess GetCustomization
    [WebMethod]
    public Boolean CustomizationAccessGetCustomization(string sLoginString
                                    , int customizationId
                                    , ref Customization ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess dbAccess = abMaster.CreateCustomizationAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The data-layer record is read by id first. If this throws an MxException,
            // ReturnValue has not been touched yet and still holds what the client sent.
            Valraria.Data.Customization mxCustomization = dbAccess.GetCustomization(customizationId);
            // A fresh service-side Customization replaces the client's value. Only the fields
            // assigned below reach the response.
            ReturnValue = new Customization();
            // The XmlTag values are class-level members of Valraria.Data.Customization. They are
            // copied into this instance's fields so the client receives them in the response.
            ReturnValue.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
            ReturnValue.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
            ReturnValue.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
            ReturnValue.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
            ReturnValue.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
            ReturnValue.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
            ReturnValue.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
            ReturnValue.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
            ReturnValue.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
            ReturnValue.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
            ReturnValue.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
            ReturnValue.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
            ReturnValue.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
            ReturnValue.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
            ReturnValue.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
            ReturnValue.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
            ReturnValue.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
            ReturnValue.XmlTag_Customization_Entity_Search_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
            ReturnValue.XmlTag_Customization_Entity_Replacement_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;
            // From here on, the values come from the record that was read, so they differ for each
            // customization id. The tag values above are the same for every call.
            ReturnValue.LastModifyDate = mxCustomization.LastModifyDate;
            ReturnValue.ModifiedBy = mxCustomization.ModifiedBy;
            ReturnValue.Description = mxCustomization.Description;
            ReturnValue.CustomizationId = mxCustomization.CustomizationId;
            ReturnValue.OwnerAddressBook = mxCustomization.OwnerAddressBook;
            // Six record fields are copied in total. Any other members of the data-layer object
            // are not sent to the client.
            ReturnValue.Key = mxCustomization.Key;
        }
        catch (MxException ex)
        {
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }
        
    //CustomizationAccess ReadCustomizationStrList
    [WebMethod]
    public Boolean CustomizationAccessReadCustomizationStrList(string sLoginString
                                    , int customizationId
                                    , string customizationType
                                    , ref CustomizationString[] ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess dbAccess = abMaster.CreateCustomizationAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The strings are selected by both customization id and type string, and both are
            // passed through unchanged.
            Valraria.Data.CustomizationStringList mxCustomizationStrings = dbAccess.ReadCustomizationStrList(customizationId, customizationType);
            // The array is sized from the list's Count, so an empty list gives the client an empty
            // array rather than null.
            ReturnValue = new CustomizationString[mxCustomizationStrings.Count];
            // Each index in the data-layer list maps to the same index in the result. For example,
            // a list of three strings fills ReturnValue[0] to ReturnValue[2] in the same order.
            for (int stringIndex = 0; stringIndex < mxCustomizationStrings.Count; stringIndex++)
            {
                // Each element needs its own new CustomizationString, because the array created
                // above holds only nulls. Eleven fields are then copied into it.
                ReturnValue[stringIndex] = new CustomizationString();
                ReturnValue[stringIndex].LastModifyDate = mxCustomizationStrings[stringIndex].LastModifyDate;
                ReturnValue[stringIndex].ModifiedBy = mxCustomizationStrings[stringIndex].ModifiedBy;
                ReturnValue[stringIndex].Comment = mxCustomizationStrings[stringIndex].Comment;
                ReturnValue[stringIndex].Value = mxCustomizationStrings[stringIndex].Value;
                ReturnValue[stringIndex].DefaultValue = mxCustomizationStrings[stringIndex].DefaultValue;
                ReturnValue[stringIndex].ResourceId = mxCustomizationStrings[stringIndex].ResourceId;
                ReturnValue[stringIndex].ResourceType = mxCustomizationStrings[stringIndex].ResourceType;
                ReturnValue[stringIndex].CustomizationType = mxCustomizationStrings[stringIndex].CustomizationType;
                ReturnValue[stringIndex].CustomizationId = mxCustomizationStrings[stringIndex].CustomizationId;
                ReturnValue[stringIndex].OwnerAddressBook = mxCustomizationStrings[stringIndex].OwnerAddressBook;
                ReturnValue[stringIndex].Key = mxCustomizationStrings[stringIndex].Key;
            }
        }
        catch (MxException ex)
        {
            // If the exception is thrown after the array was created, the client may receive a
            // partly filled array. This is because ReturnValue was already replaced before the
            // loop.
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }
        
    //ConfigSettingAccess GetQ1EndDate
    [WebMethod]
    public Boolean ConfigSettingAccessGetQ1EndDate(string sLoginString
                                    , int fiscalYear
                                    , ref string ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.ConfigSettingAccess dbAccess = abMaster.CreateConfigSettingAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The fiscal year is passed straight to the data layer. The end date comes back as a
            // string and is returned without parsing or reformatting.
            ReturnValue = dbAccess.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }
        
    //ColoringRuleAccess GetLoggedInDbServer
    [WebMethod]
    public Boolean ColoringRuleAccessGetLoggedInDbServer(string sLoginString
                                    , ref string ReturnValue
                                    , out ErrorMessage errMsg
                                    )
    {
        Boolean retVar = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.ColoringRuleAccess dbAccess = abMaster.CreateColoringRuleAccess(sLoginString);
            dbAccess.PopulateFieldLabels = false;
            // The server name is read through the coloring-rule access object. The login handling
            // and error reporting are the same as in the other methods.
            ReturnValue = dbAccess.GetLoggedInDbServer();
        }
        catch (MxException ex)
        {
            retVar = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVar;
    }
        
}
