using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Services;
using System.Resources;
using System.Security.Principal;
using System.Web;
using Valraria.Data;

#if false // ErrorMessage is built from ErrorMessage.cs
/// <summary>
/// Carries the error text of a failed call back to the client. Detail and Message are copied from
/// MxException.ErrorDetail and ErrorMessage; a successful call leaves the out parameter null
/// instead of sending an empty instance.
/// </summary>
public class ErrorMessage
{
    string detailField;
    string messageField;

    public string Detail
    {
        get
        {
            return detailField;
        }
        set
        {
            detailField = value;
        }
    }

    public string Message
    {
        get
        {
            return messageField;
        }
        set
        {
            messageField = value;
        }
    }
}
#endif

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region MxAccess
    #region EmailAccess

    /// <summary>
    /// Each web method follows one pattern: it starts as success with a null errMsg, opens the
    /// address book master, creates an access object for the caller's login, and calls one
    /// operation. Only MxException is turned into a false return with message and detail; any other
    /// exception propagates to the ASMX layer as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetEmailSignatureHtml(string sLoginString,
                       bool stripLegacyTag,
                       string applicationPath,
                       string applicationTempFolderPath,
                       ref string ReturnValue,
                       out ErrorMessage errMsg)
    {
        // Stays true unless the catch below runs. The return value then tells the client whether
        // ReturnValue is meaningful.
        bool ok = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();
            Valraria.Data.EmailAccess emailAccessObj = valrariaAddressBookMaster.CreateEmailAccess(sLoginString);
            // Every access object here sets PopulateFieldLabels to false before its single call.
            emailAccessObj.PopulateFieldLabels = false;

    // ReturnValue is a ref parameter, so when the call throws, the client gets back the value it
    // sent in, unchanged.
    ReturnValue = emailAccessObj.GetEmailSignatureHtml(stripLegacyTag,
                                                applicationPath,
                                                applicationTempFolderPath);

        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #endregion // EmailAccess

    #region CustomAccess

    [WebMethod]
    public bool CustomAccessGetLoggedInDbServer(string sLoginString,
    								   ref string ReturnValue,
    								   out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.CustomAccess customAccessObj = valrariaAddressBookMaster.CreateCustomAccess(sLoginString);
            customAccessObj.PopulateFieldLabels = false;

            ReturnValue = customAccessObj.GetLoggedInDbServer();
        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #endregion // CustomAccess

    #region DetailFieldAccess

    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneAbEntryFolderContents(string sLoginString,
    														string udfSetupFolderKey,
    														string udfSetupFolderToCloneKey,
    														out ErrorMessage errMsg)
    {
        bool ok = true;
    	errMsg = null;

        try
        {
        	Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        	Valraria.Data.DetailFieldAccess detailFieldAccessObj = valrariaAddressBookMaster.CreateDetailFieldAccess(sLoginString);
        	detailFieldAccessObj.PopulateFieldLabels = false;

        	// The first key is passed before the key to clone, in the same order as the method's
        	// own parameters; swapping them would change which folder the call is given.
        	detailFieldAccessObj.UdfSetupCloneAbEntryFolderContents(udfSetupFolderKey,
        	                                                        udfSetupFolderToCloneKey);
        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #endregion // DetailFieldAccess

    [WebMethod]
    public bool ColoringRuleAccessGetThisQuarterStartDate(string sLoginString,
                                 ref string ReturnValue,
                                 out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.ColoringRuleAccess coloringRuleAccessObj = valrariaAddressBookMaster.CreateColoringRuleAccess(sLoginString);
            coloringRuleAccessObj.PopulateFieldLabels = false;

            ReturnValue = coloringRuleAccessObj.GetThisQuarterStartDate();
        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool TaskAccessGetLoggedInUserKey(string sLoginString,
                       ref string ReturnValue,
                       out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.TaskAccess taskAccessObj = valrariaAddressBookMaster.CreateTaskAccess(sLoginString);
            taskAccessObj.PopulateFieldLabels = false;

            ReturnValue = taskAccessObj.GetLoggedInUserKey();

        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #region ConfigSettingAccess

    /// <summary>
    /// The same currency conversion is also exposed through TerritoryAccess below with identical
    /// parameters. Both pass the currency key, the amount and the effective date string through
    /// unchanged. If the call fails, ReturnValue keeps the double the client sent.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessCalculateCorporateCurrencyEquivalent(string sLoginString,
      					string sCurrencyKey,
      					double dAmount,
      					string sEffectiveDateTime,
      					ref double ReturnValue,
      					out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        			Valraria.Data.ConfigSettingAccess configSettingAccessObj = valrariaAddressBookMaster.CreateConfigSettingAccess(sLoginString);
        			configSettingAccessObj.PopulateFieldLabels = false;

              ReturnValue = configSettingAccessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey,
        			          																   dAmount,
        			          																   sEffectiveDateTime);
        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #endregion // ConfigSettingAccess

    /// <summary>
    /// The fiscal year is passed through as given with no range check, so any year validation is
    /// left to the data layer. The date comes back as a string, not a DateTime.
    /// </summary>
    [WebMethod]
    public bool TeamAccessGetQ4StartDate(string sLoginString,
    										 int fiscalYear,
    										 ref string ReturnValue,
    										 out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
        	Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        	Valraria.Data.TeamAccess teamAccessObj = valrariaAddressBookMaster.CreateTeamAccess(sLoginString);
        	teamAccessObj.PopulateFieldLabels = false;

        	ReturnValue = teamAccessObj.GetQ4StartDate(fiscalYear);
         }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool EntityRightsAccessGetQ2EndDate(string sLoginString,
    										 int fiscalYear,
    										 ref string ReturnValue,
    										 out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
        	Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        	Valraria.Data.EntityRightsAccess entityRightsAccessObj = valrariaAddressBookMaster.CreateEntityRightsAccess(sLoginString);
        	entityRightsAccessObj.PopulateFieldLabels = false;

        	ReturnValue = entityRightsAccessObj.GetQ2EndDate(fiscalYear);
        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    /// <summary>
    /// Mirrors ConfigSettingAccessCalculateCorporateCurrencyEquivalent, but uses a TerritoryAccess
    /// object opened for the same login.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessCalculateCorporateCurrencyEquivalent(string sLoginString,
      					string sCurrencyKey,
      					double dAmount,
      					string sEffectiveDateTime,
      					ref double ReturnValue,
      					out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        			Valraria.Data.TerritoryAccess territoryAccessObj = valrariaAddressBookMaster.CreateTerritoryAccess(sLoginString);
        			territoryAccessObj.PopulateFieldLabels = false;

              ReturnValue = territoryAccessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey,
        			          																   dAmount,
        			          																   sEffectiveDateTime);
        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }


    /// <summary>
    /// The culture string is handed on as given; this method returns only success or failure and no
    /// value.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessSetObjectCulture(string sLoginString,
    										string sCultureString,
      										out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

  			Valraria.Data.SearchCatalogAccess searchCatalogAccessObj = valrariaAddressBookMaster.CreateSearchCatalogAccess(sLoginString);
  			searchCatalogAccessObj.PopulateFieldLabels = false;

  			searchCatalogAccessObj.SetObjectCulture(sCultureString);

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool FavoriteListAccessReadCorporateCurrencyKey(string sLoginString,
      										  ref string ReturnValue,
      										  out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

  			Valraria.Data.FavoriteListAccess favoriteListAccessObj = valrariaAddressBookMaster.CreateFavoriteListAccess(sLoginString);
  			favoriteListAccessObj.PopulateFieldLabels = false;

  			ReturnValue = favoriteListAccessObj.ReadCorporateCurrencyKey();

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool OpportunityAccessSetObjectCulture(string sLoginString,
    										string sCultureString,
      										out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

  			Valraria.Data.OpportunityAccess OpportunityAccessObj = valrariaAddressBookMaster.CreateOpportunityAccess(sLoginString);
  			OpportunityAccessObj.PopulateFieldLabels = false;

  			OpportunityAccessObj.SetObjectCulture(sCultureString);

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool UserAccessGetLoggedInUserKey(string sLoginString,
                       ref string ReturnValue,
                       out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.UserAccess userAccessObj = valrariaAddressBookMaster.CreateUserAccess(sLoginString);
            userAccessObj.PopulateFieldLabels = false;

            ReturnValue = userAccessObj.GetLoggedInUserKey();

        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }
    #region AddressBookMaster
	[WebMethod]
    public bool AddressBookMasterExportToXMLFromDb(int customizationId,
      										 string loginString,
      										 ref string ReturnValue,
      										 out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
		{
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            // Unlike the other methods, the login string here is handed to ExportToXMLFromDb as a
            // plain argument, after the customization id, rather than used to open an access
            // object first. The argument order must match that call.
            ReturnValue = valrariaAddressBookMaster.ExportToXMLFromDb(customizationId,
                                                        loginString);

		}
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }
    #endregion AddressBookMaster

    /// <summary>
    /// The name, folder key and ignore key are passed in that order to the data layer. ReturnValue
    /// is meaningful only when the method returns true, since a failed call leaves the client's own
    /// bool in place.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessIsCampaignUdfSetupNameTakenInFolder(string sLoginString,
    									string folderKey,
    									string name,
    									string ignoreKey,
    								   ref bool ReturnValue,
    								   out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
        	Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        	Valraria.Data.DetailFieldAccess detailFieldAccessObj = valrariaAddressBookMaster.CreateDetailFieldAccess(sLoginString);
        	detailFieldAccessObj.PopulateFieldLabels = false;

        	ReturnValue = detailFieldAccessObj.IsCampaignUdfSetupNameTakenInFolder(folderKey,
                name,
                ignoreKey);

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    [WebMethod]
    public bool ActionPlanAccessReadCurrencyPrefix(string sLoginString,
    						string sCurrencyKey,
							ref string ReturnValue,
							out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
        	Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        	Valraria.Data.ActionPlanAccess actionPlanAccessObj = valrariaAddressBookMaster.CreateActionPlanAccess(sLoginString);
        	actionPlanAccessObj.PopulateFieldLabels = false;

        	ReturnValue = actionPlanAccessObj.ReadCurrencyPrefix(sCurrencyKey);

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }


        return ok;
    }

    [WebMethod]
    public bool CustomizationAccessGetQ4EndDate(string sLoginString,
                                                int fiscalYear,
                                                ref string ReturnValue,
                                                out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.CustomizationAccess customizationAccessObj = valrariaAddressBookMaster.CreateCustomizationAccess(sLoginString);
            customizationAccessObj.PopulateFieldLabels = false;

            ReturnValue = customizationAccessObj.GetQ4EndDate(fiscalYear);
         }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    /// <summary>
    /// The year comes back as an int by ref; on failure the client's input value is left as it was.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetCurrentFiscalYear(string sLoginString,
                                                       ref int ReturnValue,
                                                       out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;


        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

            Valraria.Data.FavoriteListAccess favoriteListAccessObj = valrariaAddressBookMaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccessObj.PopulateFieldLabels = false;

            ReturnValue = favoriteListAccessObj.GetCurrentFiscalYear();

        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #region FavoriteListAccess

    /// <summary>
    /// The count is for the one favorite list named by its key, read through an access object
    /// opened for the caller's login.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNumberOfVisibleCampaigns(string sLoginString,
      				string sFavoriteListKey,
        							ref int ReturnValue,
        							out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

        			Valraria.Data.FavoriteListAccess favoriteListAccessObj = valrariaAddressBookMaster.CreateFavoriteListAccess(sLoginString);
        			favoriteListAccessObj.PopulateFieldLabels = false;

        			ReturnValue = favoriteListAccessObj.GetNumberOfVisibleCampaigns(sFavoriteListKey);

        }
        catch (MxException mex)
        {
        	ok = false;
        	errMsg = new ErrorMessage();
        	errMsg.Detail = mex.ErrorDetail;
        	errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }

    #endregion // FavoriteListAccess

    [WebMethod]
    public bool MxAbAccessGetQ1EndDate(int fiscalYear,
                                       ref string ReturnValue,
                                       out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;


        try
        {
            // This is the only method that does not go through GetAddressBookMaster and takes no
            // login string; it builds MxAbAccess directly, so the quarter date comes without any
            // per-caller login.
            Valraria.Data.MxAbAccess mxAbAccessObj = null;

            mxAbAccessObj = new MxAbAccess();
            mxAbAccessObj.PopulateFieldLabels = false;

            ReturnValue = mxAbAccessObj.GetQ1EndDate(fiscalYear);

        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }


    /// <summary>
    /// Returns the groups of the logged-in user as an array of Group copies rather than the data
    /// layer's GroupList.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetGroupListForLoggedInUser(string sLoginString,
    							ref Group[] ReturnValue,
    							out ErrorMessage errMsg)
    {
        bool ok = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster valrariaAddressBookMaster = GetAddressBookMaster();

  			Valraria.Data.CampaignAccess campaignAccessObj = valrariaAddressBookMaster.CreateCampaignAccess(sLoginString);
  			campaignAccessObj.PopulateFieldLabels = false;

            // The login string is passed again here, besides being used to create the access
            // object, so the list is read for that same caller.
            Valraria.Data.GroupList groupListObj = campaignAccessObj.GetGroupListForLoggedInUser(sLoginString);

            // The array is sized from Count before the loop, so an empty group list returns a
            // zero-length array, not null. The caller's incoming array is always replaced, never
            // merged into.
            ReturnValue = new Group[groupListObj.Count];
            for(int i = 0; i < groupListObj.Count; i++)
            {
                // Every field is copied by hand into a fresh Group so the service returns its own
                // serializable shape. The copies go through InternalGroupId, Name and Id without
                // creating them, so this relies on a new Group already holding those three
                // members; if one is null the copy throws a NullReferenceException, which the
                // MxException handler below does not catch.
                ReturnValue[i] = new Group();
                // The same fifteen field settings are copied for InternalGroupId, Name and Id. A
                // member added to the field type must be added to all three blocks or it silently
                // arrives at its default value.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupListObj[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = groupListObj[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = groupListObj[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = groupListObj[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = groupListObj[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = groupListObj[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = groupListObj[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = groupListObj[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = groupListObj[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = groupListObj[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = groupListObj[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = groupListObj[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = groupListObj[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = groupListObj[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = groupListObj[i].InternalGroupId.Tag;

                ReturnValue[i].Name.MustBeUserOrGroupKey = groupListObj[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = groupListObj[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = groupListObj[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = groupListObj[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = groupListObj[i].Name.Value;
                ReturnValue[i].Name.Key = groupListObj[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = groupListObj[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = groupListObj[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = groupListObj[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = groupListObj[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = groupListObj[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = groupListObj[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = groupListObj[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = groupListObj[i].Name.FieldName;
                ReturnValue[i].Name.Tag = groupListObj[i].Name.Tag;

                ReturnValue[i].Id.MustBeUserOrGroupKey = groupListObj[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = groupListObj[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = groupListObj[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = groupListObj[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = groupListObj[i].Id.Value;
                ReturnValue[i].Id.Key = groupListObj[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = groupListObj[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = groupListObj[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = groupListObj[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = groupListObj[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = groupListObj[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = groupListObj[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = groupListObj[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = groupListObj[i].Id.FieldName;
                ReturnValue[i].Id.Tag = groupListObj[i].Id.Tag;

 			// OwnerAddressBook and Key sit directly on the group rather than on a field, so they
 			// are copied once per group outside the three field blocks.
 			ReturnValue[i].OwnerAddressBook = groupListObj[i].OwnerAddressBook;
    		ReturnValue[i].Key = groupListObj[i].Key;
            }
        }
        catch (MxException mex)
        {
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }

        return ok;
    }


    #endregion // MxAccess

}
