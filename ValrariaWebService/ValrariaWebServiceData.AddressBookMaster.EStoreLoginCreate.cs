/*
 * Exposes web methods on the partial ValrariaWebServiceData service, and each one wraps a single
 * call into the Valraria.Data layer. Most of them get an AddressBookMaster from
 * GetAddressBookMaster, create an access object from the caller's login string, switch off
 * PopulateFieldLabels, make one call and hand its result back through a ref parameter. A few need
 * no login string: they call MxSearchString statics, construct MxAbAccess directly, or call login
 * methods on the master. Every method returns true on success. When the wrapped call throws
 * MxException, the method returns false and fills an ErrorMessage from the exception. Two methods
 * copy data-layer lists of rights and groups into arrays of the service's own types, field by
 * field.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Reads the end date of the current quarter, as a string, through a CustomizationAccess
    /// created from the login string. If the call throws MxException, the assignment never happens,
    /// so ReturnValue keeps whatever the caller sent.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the catch block, so any run of the try block that
        // finishes without an MxException reports success.
        bool Success = true;
        // An out parameter must be assigned on every path; leaving it null is how a successful
        // call tells the client there is no error.
        errMsg = null;

        try
        {
            // This is the per-call sequence repeated through the service: get the master, create
            // an access object scoped to the login string, then set PopulateFieldLabels before the
            // one real call.
            AddressBookMaster abMaster = GetAddressBookMaster();
            CustomizationAccess customization = abMaster.CreateCustomizationAccess(sLoginString);
            // Every access object created in this service gets this same setting right after
            // creation and before any data call.
            customization.PopulateFieldLabels = false;
            ReturnValue = customization.GetThisQuarterEndDate();
        }
        catch (MxException ex)
        {
            // Only MxException is mapped to a false result. Any other exception type is not caught
            // here and escapes to the web service runtime.
            Success = false;
            // A new ErrorMessage is built for each failure, with Detail taken from ErrorDetail and
            // Message from ErrorMessage.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // The result is either true with errMsg null, or false with errMsg filled, so the client
        // should check the flag before using ReturnValue.
        return Success;
    }

    
    /// <summary>
    /// Calls ClearDefaultStartupView through an AbEntryAccess created from the login string.
    /// Nothing comes back except the success flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessClearDefaultStartupView(string sLoginString, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess abEntry = abMaster.CreateAbEntryAccess(sLoginString);
            abEntry.PopulateFieldLabels = false;
            abEntry.ClearDefaultStartupView();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Takes no login string up front. The context strings, the company flag and the credentials
    /// pass straight to EStoreLoginCreate on the master. Both ref strings are handed on by
    /// reference, so whatever that method leaves in sLoggedInAbEntryKey and sLoginString is what
    /// the client receives.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterEStoreLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory, bool bIsCompany, string sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string sLoginString, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            // Runs on the master itself rather than on an access object, so PopulateFieldLabels is
            // not set on this path.
            abMaster.EStoreLoginCreate(sContext, sSubContext, sAlternateRequiredCategory, bIsCompany, sUserId, sPassword, ref sLoggedInAbEntryKey, ref sLoginString);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Reads the static MxSearchString.DateCurrentFiscalYearCode. No master, login string or access
    /// object is involved.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateCurrentFiscalYearCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            ReturnValue = MxSearchString.DateCurrentFiscalYearCode;
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the start date of the last quarter as a string, read through an OpportunityAccess.
    /// On MxException, ReturnValue is left as sent.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            OpportunityAccess opportunity = abMaster.CreateOpportunityAccess(sLoginString);
            opportunity.PopulateFieldLabels = false;
            ReturnValue = opportunity.GetLastQuarterStartDate();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the start date of the current quarter as a string, read through a CurrencyAccess
    /// created from the login string.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CurrencyAccess currency = abMaster.CreateCurrencyAccess(sLoginString);
            currency.PopulateFieldLabels = false;
            ReturnValue = currency.GetThisQuarterStartDate();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Passes udfSetupTableItemKey and description unchanged to SetUdfSetupTableItemDescription.
    /// This wrapper makes no null or empty checks of its own, and only the flag and errMsg come
    /// back.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSetUdfSetupTableItemDescription(string sLoginString, string udfSetupTableItemKey, string description, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            DetailFieldAccess detailField = abMaster.CreateDetailFieldAccess(sLoginString);
            detailField.PopulateFieldLabels = false;
            detailField.SetUdfSetupTableItemDescription(udfSetupTableItemKey, description);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns, as a string, what GetParentFolder on a CompanyLibAccess yields for itemKey.
    /// ReturnValue is assigned only when that call returns normally.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetParentFolder(string sLoginString, string itemKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CompanyLibAccess companyLib = abMaster.CreateCompanyLibAccess(sLoginString);
            companyLib.PopulateFieldLabels = false;
            ReturnValue = companyLib.GetParentFolder(itemKey);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// typeIdsChanged is a non-generic ArrayList handed straight to CalculateAffectedFormulaUDFs
    /// along with parentKey. This wrapper does not inspect, copy or validate the items, and returns
    /// only the success flag.
    /// </summary>
    [WebMethod]
    public bool UdfAccessCalculateAffectedFormulaUDFs(string sLoginString, string parentKey, ArrayList typeIdsChanged, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            UdfAccess udf = abMaster.CreateUdfAccess(sLoginString);
            udf.PopulateFieldLabels = false;
            udf.CalculateAffectedFormulaUDFs(parentKey, typeIdsChanged);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Unlike the login-scoped methods, this builds an MxAbAccess with new instead of going through
    /// the master, and takes no login string.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetThisQuarterEndDate(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            // The null initializer is replaced at once by the constructed instance on the next
            // line.
            MxAbAccess mxAbAccess = null;
            mxAbAccess = new MxAbAccess();
            mxAbAccess.PopulateFieldLabels = false;
            ReturnValue = mxAbAccess.GetThisQuarterEndDate();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Reads the privilege rights for userKey and converts the Valraria.Data RightList into an
    /// array of the service's Right types. Each entry keeps its concrete kind, so the client can
    /// tell permissions, printing, role and privilege rights apart.
    /// </summary>
    [WebMethod]
    public bool UserAccessGetUserPrivilegeRights(string sLoginString, string userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            UserAccess user = abMaster.CreateUserAccess(sLoginString);
            user.PopulateFieldLabels = false;
            Valraria.Data.RightList returnObj = user.GetUserPrivilegeRights(userKey);
            // The array is sized to Count, so output positions match input order one to one. An
            // empty list yields an empty array, not null.
            ReturnValue = new Right[returnObj.Count];
            // foreach supplies no index, so i is advanced by hand at the end of every pass and
            // stays in step with the enumeration.
            int i = 0;
            foreach (Valraria.Data.Right subObj in returnObj)
            {
                // A null entry in the source list stays null at the same position in the result.
                if (subObj == null)
                {
                    ReturnValue[i] = null;
                }
                else if (subObj.GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The type tests use GetType() ==, which is an exact match, so a subclass of
                    // SecurityPermissions would not enter this branch. This branch copies the four
                    // flags Delete, Modify, Insert and Read, plus RightCode, OwnerAddressBook and
                    // Key.
                    ReturnValue[i] = new SecurityPermissions();
                    ((SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)subObj).Delete;
                    ((SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)subObj).Modify;
                    ((SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)subObj).Insert;
                    ((SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)subObj).Read;
                    ((SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)subObj).RightCode;
                    ((SecurityPermissions)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)subObj).OwnerAddressBook;
                    ((SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)subObj).Key;
                }
                else if (subObj.GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // SecurityPrinting, like SecurityRole and SecurityPrivilege below, carries a
                    // single Access value. It is copied together with RightCode, OwnerAddressBook
                    // and Key.
                    ReturnValue[i] = new SecurityPrinting();
                    ((SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)subObj).Access;
                    ((SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)subObj).RightCode;
                    ((SecurityPrinting)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)subObj).OwnerAddressBook;
                    ((SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)subObj).Key;
                }
                else if (subObj.GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Same four-field copy as the printing branch, for role rights.
                    ReturnValue[i] = new SecurityRole();
                    ((SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)subObj).Access;
                    ((SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)subObj).RightCode;
                    ((SecurityRole)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityRole)subObj).OwnerAddressBook;
                    ((SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)subObj).Key;
                }
                else if (subObj.GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Same four-field copy again, for privilege rights.
                    ReturnValue[i] = new SecurityPrivilege();
                    ((SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)subObj).Access;
                    ((SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)subObj).RightCode;
                    ((SecurityPrivilege)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)subObj).OwnerAddressBook;
                    ((SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)subObj).Key;
                }
                else
                {
                    // Any other concrete type, including a plain Right, becomes a base Right
                    // holding only OwnerAddressBook and Key. For example, [SecurityRole, null,
                    // Right] becomes [a SecurityRole with Access, RightCode, OwnerAddressBook and
                    // Key; null; a Right with OwnerAddressBook and Key].
                    ReturnValue[i] = new Right();
                    ReturnValue[i].OwnerAddressBook = subObj.OwnerAddressBook;
                    ReturnValue[i].Key = subObj.Key;
                }
                // Incremented for every entry, null or not, so i ends equal to Count and never
                // runs past the array.
                i++;
            }
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// fiscalYear is passed as given to GetQ3StartDate on a NewsItemAccess, with no range check
    /// here. The date comes back as a string.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            NewsItemAccess newsItem = abMaster.CreateNewsItemAccess(sLoginString);
            newsItem.PopulateFieldLabels = false;
            ReturnValue = newsItem.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the end date of Q1 of fiscalYear as a string, read through a TerritoryAccess created
    /// from the login string.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            TerritoryAccess territory = abMaster.CreateTerritoryAccess(sLoginString);
            territory.PopulateFieldLabels = false;
            ReturnValue = territory.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Calls the static MxSearchString.IsPredefinedDateConstant on value. Unlike most methods here,
    /// the ref result is a bool, and no login string or master is used.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringIsPredefinedDateConstant(string value, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            ReturnValue = MxSearchString.IsPredefinedDateConstant(value);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the key that OptionAccess.GetLoggedInUserKey reports for the session built from
    /// sLoginString.
    /// </summary>
    [WebMethod]
    public bool OptionAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            OptionAccess option = abMaster.CreateOptionAccess(sLoginString);
            option.PopulateFieldLabels = false;
            ReturnValue = option.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Hands sCultureString unchanged to SetObjectCulture on a DocumentAccess. No value is returned
    /// besides the flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            DocumentAccess document = abMaster.CreateDocumentAccess(sLoginString);
            document.PopulateFieldLabels = false;
            document.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the end date of the last quarter as a string, read through a MECISyncScheduleAccess
    /// created from the login string.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            MECISyncScheduleAccess mecisyncschedule = abMaster.CreateMECISyncScheduleAccess(sLoginString);
            mecisyncschedule.PopulateFieldLabels = false;
            ReturnValue = mecisyncschedule.GetLastQuarterEndDate();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the start date of Q3 of fiscalYear as a string, read through a CompanyLibAccess.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CompanyLibAccess companyLib = abMaster.CreateCompanyLibAccess(sLoginString);
            companyLib.PopulateFieldLabels = false;
            ReturnValue = companyLib.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Reads the group list for the login string and converts each Valraria.Data group into the
    /// service's Group type. For every group it copies three nested field objects and the group's
    /// own keys.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            MECISyncScheduleAccess mecisyncschedule = abMaster.CreateMECISyncScheduleAccess(sLoginString);
            mecisyncschedule.PopulateFieldLabels = false;
            // The login string is used twice here: once to create the access object, and again as
            // the argument to GetGroupListForLoggedInUser.
            Valraria.Data.GroupList returnObj = mecisyncschedule.GetGroupListForLoggedInUser(sLoginString);
            // Sized to Count, so the indices line up with returnObj. An empty list gives an empty
            // array.
            ReturnValue = new Group[returnObj.Count];
            for (int i = 0; i < returnObj.Count; i++)
            {
                // The copy writes into InternalGroupId, Name and Id of the new Group rather than
                // assigning new objects to them. It therefore depends on the Group constructor
                // creating those three members.
                ReturnValue[i] = new Group();
                // Each nested field gets the same fifteen properties: MustBeUserOrGroupKey,
                // MustBeUserKey, Maximum and MinimumCharacters, Value, Key, OptionListDefined,
                // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable,
                // FieldLabel, FieldName and Tag.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = returnObj[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = returnObj[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = returnObj[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = returnObj[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = returnObj[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = returnObj[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = returnObj[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = returnObj[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = returnObj[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = returnObj[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = returnObj[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = returnObj[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = returnObj[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = returnObj[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = returnObj[i].InternalGroupId.Tag;
                // The same fifteen properties, copied for Name.
                ReturnValue[i].Name.MustBeUserOrGroupKey = returnObj[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = returnObj[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = returnObj[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = returnObj[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = returnObj[i].Name.Value;
                ReturnValue[i].Name.Key = returnObj[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = returnObj[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = returnObj[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = returnObj[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = returnObj[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = returnObj[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = returnObj[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = returnObj[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = returnObj[i].Name.FieldName;
                ReturnValue[i].Name.Tag = returnObj[i].Name.Tag;
                // The same fifteen properties, copied for Id.
                ReturnValue[i].Id.MustBeUserOrGroupKey = returnObj[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = returnObj[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = returnObj[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = returnObj[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = returnObj[i].Id.Value;
                ReturnValue[i].Id.Key = returnObj[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = returnObj[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = returnObj[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = returnObj[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = returnObj[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = returnObj[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = returnObj[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = returnObj[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = returnObj[i].Id.FieldName;
                ReturnValue[i].Id.Tag = returnObj[i].Id.Tag;
                // The group's own OwnerAddressBook and Key are copied last, outside the three
                // nested fields.
                ReturnValue[i].OwnerAddressBook = returnObj[i].OwnerAddressBook;
                ReturnValue[i].Key = returnObj[i].Key;
            }
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// startMonth is both input and output. It is assigned into a
    /// Valraria.Data.FiscalYearStartMonth local, saved through an EntityRightsAccess, and then
    /// assigned back to the ref parameter.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            EntityRightsAccess entityRights = abMaster.CreateEntityRightsAccess(sLoginString);
            entityRights.PopulateFieldLabels = false;
            // The local has the data-layer type that SaveFiscalYearStartMonth takes, while the
            // parameter uses the service's FiscalYearStartMonth.
            Valraria.Data.FiscalYearStartMonth startMonthIn = startMonth;
            entityRights.SaveFiscalYearStartMonth(startMonthIn);
            // Reached only when the save returns without throwing, so the value written back
            // reflects the local after the save.
            startMonth = startMonthIn;
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the start date of Q4 of fiscalYear as a string, read through a ConfigSettingAccess.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            ConfigSettingAccess configSetting = abMaster.CreateConfigSettingAccess(sLoginString);
            configSetting.PopulateFieldLabels = false;
            ReturnValue = configSetting.GetQ4StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Calls LoginValraria on the master with the address book key, user id, password and admin
    /// flag, and hands back its string result. No login string or access object is needed.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterLoginValraria(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            ReturnValue = abMaster.LoginValraria(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the prefix that ReadCurrencyPrefix gives for sCurrencyKey, read through a
    /// CampaignAccountAccess created from the login string.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CampaignAccountAccess campaignAccount = abMaster.CreateCampaignAccountAccess(sLoginString);
            campaignAccount.PopulateFieldLabels = false;
            ReturnValue = campaignAccount.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// The result here is an int, the current fiscal month. If GetCurrentFiscalMonth throws
    /// MxException, ReturnValue keeps the integer the caller sent.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            CustomAccess custom = abMaster.CreateCustomAccess(sLoginString);
            custom.PopulateFieldLabels = false;
            ReturnValue = custom.GetCurrentFiscalMonth();
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    
    /// <summary>
    /// Returns the start date of Q1 of fiscalYear as a string, read through a FavoriteListAccess.
    /// Failures map to false and errMsg as in every other method here.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            FavoriteListAccess favoriteList = abMaster.CreateFavoriteListAccess(sLoginString);
            favoriteList.PopulateFieldLabels = false;
            ReturnValue = favoriteList.GetQ1StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }
}
