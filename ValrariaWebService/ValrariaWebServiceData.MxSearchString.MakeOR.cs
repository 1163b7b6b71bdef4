/*
 * Exposes several Valraria.Data operations as SOAP web methods on a partial web service class, and
 * each method follows the same pattern. It sets a true result and a null error, then gets an
 * AddressBookMaster from GetAddressBookMaster. From that it creates an access object bound to the
 * caller's login string, switches off field-label population and makes one data-layer call. The
 * search-string and change-log methods skip the login step and call the data layer directly.
 * Results travel back through ref parameters. An MxException becomes a false return plus an
 * ErrorMessage copied from the exception, while other exception types escape to the web service
 * runtime.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool DocumentAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        // blnResult is cleared only in the catch block, so the bool return reports whether an
        // MxException occurred, not the data-layer answer. errMsg is set to null first because an
        // out parameter must be assigned on every path.
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
            // Field labels are switched off before every access-based call in this class; the same
            // line repeats in each method below.
            documentAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so if GetThisQuarterEndDate throws, the caller's
            // original value is left unchanged.
            ReturnValue = documentAccess.GetThisQuarterEndDate();
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool UserAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            // SetObjectCulture returns nothing here, so success is signalled only by the true
            // result.
            userAccess.SetObjectCulture(sCultureString);
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool MxSearchStringMakeOR(string sOperand1, string sOperand2, string sOperand3, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            // A static call that needs no login or AddressBookMaster. The three operands are
            // passed straight through to MxSearchString.MakeOR.
            ReturnValue = MxSearchString.MakeOR(sOperand1, sOperand2, sOperand3);
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool LogChangeIsChanged(string sUserName, string sFieldName, string sOld, string sNew, int udfTypeId, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            LogChange logChange = null;
            // LogChange is built from the user, field, old and new values and udfTypeId without
            // any login or access object.
            logChange = new LogChange(sUserName, sFieldName, sOld, sNew, udfTypeId);
            // ReturnValue carries the IsChanged answer while the bool return only reports errors.
            // A true return with a false ReturnValue means the call succeeded and reported no
            // change.
            ReturnValue = logChange.IsChanged();
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool ColoringRuleAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColoringRuleAccess coloringRuleAccess = addressBookMaster.CreateColoringRuleAccess(sLoginString);
            coloringRuleAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchanged, and the quarter-four end date comes back as
            // a string, not a DateTime.
            ReturnValue = coloringRuleAccess.GetQ4EndDate(fiscalYear);
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool CustomizationAccessDeleteCustomizationStr(string sLoginString, ref CustomizationString customizationStr, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomizationAccess customizationAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
            customizationAccess.PopulateFieldLabels = false;

            // The SOAP-side CustomizationString is a different type from the data-layer one. Its
            // values are copied into a fresh Valraria.Data.CustomizationString before the delete.
            Valraria.Data.CustomizationString aCustomizationStr = new Valraria.Data.CustomizationString();
            // The key is applied through ResetKey only when it is non-null and non-empty. An empty
            // or missing key leaves whatever key the new object starts with.
            if (customizationStr.Key != null && customizationStr.Key.Length > 0) {
                aCustomizationStr.ResetKey(customizationStr.Key);
            }
            // Null reference fields are skipped so the data-layer object keeps its own initial
            // values instead of being assigned null.
            if (customizationStr.Comment != null) {
                aCustomizationStr.Comment = customizationStr.Comment;
            }
            if (customizationStr.Value != null) {
                aCustomizationStr.Value = customizationStr.Value;
            }
            if (customizationStr.DefaultValue != null) {
                aCustomizationStr.DefaultValue = customizationStr.DefaultValue;
            }
            if (customizationStr.ResourceId != null) {
                aCustomizationStr.ResourceId = customizationStr.ResourceId;
            }
            // ResourceType and CustomizationId are copied without any null check, unlike the
            // surrounding fields.
            aCustomizationStr.ResourceType = customizationStr.ResourceType;
            if (customizationStr.CustomizationType != null) {
                aCustomizationStr.CustomizationType = customizationStr.CustomizationType;
            }
            aCustomizationStr.CustomizationId = customizationStr.CustomizationId;
            if (customizationStr.OwnerAddressBook != null) {
                aCustomizationStr.OwnerAddressBook = customizationStr.OwnerAddressBook;
            }

            // The delete works on the data-layer copy; the caller's object is not touched until
            // the copy-back below.
            customizationAccess.DeleteCustomizationStr(aCustomizationStr);

            // After the delete, every field of the data-layer object, including LastModifyDate,
            // ModifiedBy and Key, is copied back into the ref parameter. Fields skipped on the way
            // in because they were null are overwritten here with the data-layer values.
            customizationStr.LastModifyDate = aCustomizationStr.LastModifyDate;
            customizationStr.ModifiedBy = aCustomizationStr.ModifiedBy;
            customizationStr.Comment = aCustomizationStr.Comment;
            customizationStr.Value = aCustomizationStr.Value;
            customizationStr.DefaultValue = aCustomizationStr.DefaultValue;
            customizationStr.ResourceId = aCustomizationStr.ResourceId;
            customizationStr.ResourceType = aCustomizationStr.ResourceType;
            customizationStr.CustomizationType = aCustomizationStr.CustomizationType;
            customizationStr.CustomizationId = aCustomizationStr.CustomizationId;
            customizationStr.OwnerAddressBook = aCustomizationStr.OwnerAddressBook;
            customizationStr.Key = aCustomizationStr.Key;
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool ColumnSetupAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ColumnSetupAccess columnSetupAccess = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            columnSetupAccess.PopulateFieldLabels = false;
            // The second-quarter end date for fiscalYear is returned as a string through
            // ReturnValue.
            ReturnValue = columnSetupAccess.GetQ2EndDate(fiscalYear);
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool EntityRightsAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            EntityRightsAccess entityRightsAccess = addressBookMaster.CreateEntityRightsAccess(sLoginString);
            entityRightsAccess.PopulateFieldLabels = false;
            // The start date of the current quarter is returned as a string through ReturnValue.
            ReturnValue = entityRightsAccess.GetThisQuarterStartDate();
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool OptionAccessReadAllKeyFieldListLists(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OptionAccess optionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
            optionAccess.PopulateFieldLabels = false;
            // The data-layer OptionList is flattened into an Option array of the same length. An
            // empty list yields a zero-length array, not null.
            OptionList optionList = optionAccess.ReadAllKeyFieldListLists();
            ReturnValue = new Option[optionList.Count];
            for (int intLoop = 0; intLoop < optionList.Count; intLoop++) {
                // Each slot gets a new Option whose ten fields are copied one by one from the list
                // entry at the same index, so the order matches the list.
                ReturnValue[intLoop] = new Option();
                ReturnValue[intLoop].Tag = optionList[intLoop].Tag;
                ReturnValue[intLoop].Default = optionList[intLoop].Default;
                ReturnValue[intLoop].Inactive = optionList[intLoop].Inactive;
                ReturnValue[intLoop].AlternateSortValue = optionList[intLoop].AlternateSortValue;
                ReturnValue[intLoop].FieldValue = optionList[intLoop].FieldValue;
                ReturnValue[intLoop].DisplayValue = optionList[intLoop].DisplayValue;
                ReturnValue[intLoop].InternalOptionListId = optionList[intLoop].InternalOptionListId;
                ReturnValue[intLoop].OptionListId = optionList[intLoop].OptionListId;
                ReturnValue[intLoop].OwnerAddressBook = optionList[intLoop].OwnerAddressBook;
                ReturnValue[intLoop].Key = optionList[intLoop].Key;
            }
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
    [WebMethod]
    public bool CampaignAccessIsCampaignReasonActive(string sLoginString, int reasonId, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool blnResult = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            // reasonId goes straight to IsCampaignReasonActive. As elsewhere, a false ReturnValue
            // means inactive only when the method itself returns true.
            ReturnValue = campaignAccess.IsCampaignReasonActive(reasonId);
        } catch (MxException x) {
            blnResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x.ErrorDetail;
            errMsg.Message = x.ErrorMessage;
        }
        return blnResult;
    }
}
