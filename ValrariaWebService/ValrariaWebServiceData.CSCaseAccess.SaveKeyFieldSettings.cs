/*
 * Exposes data-layer operations as SOAP web methods that all follow one sequence: fetch the
 * AddressBookMaster through GetAddressBookMaster, use it to create an access object for the
 * caller's login string, turn off field labels, make one call and return any result through a ref
 * parameter. The security-disabled check is the one exception: it asks the master directly, with
 * no login string and no access object. Each method returns true when its call completes. An
 * MxException is caught and turned into an ErrorMessage with false returned, while any other
 * exception type is not caught here and leaves the method. The group user list is the only result
 * that is reshaped, from a ResourceList into a Resource array.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    #region CSCaseAccess Version 11.0.0.0

    /// <summary>
    /// Returns the last quarter start date as a string through ReturnValue, reading it from a
    /// CSCaseAccess object created for the given login string.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler sets it to false, so a call that
        // returns normally always reports success.
        bool ReturnVal = true;
        // errMsg is an out parameter and must be assigned on every path; setting it to null here
        // means a successful call hands the caller a null error.
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CSCaseAccess oCSCaseAccess = SASDataAbMaster.CreateCSCaseAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCSCaseAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only if the call returns; if it throws, the ref parameter
            // keeps the value the caller sent in.
            ReturnValue = oCSCaseAccess.GetLastQuarterStartDate();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            // Only ErrorDetail and ErrorMessage are copied into the reply, so nothing else from
            // the exception reaches the caller.
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region CustomizationAccess Version 11.0.0.0

    /// <summary>
    /// Returns the Q2 end date for the given fiscal year as a string; fiscalYear is passed on
    /// unchecked, so any int reaches GetQ2EndDate.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CustomizationAccess oCustomizationAccess = SASDataAbMaster.CreateCustomizationAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCustomizationAccess.PopulateFieldLabels = false;

            // The date comes back as a string, not a DateTime, exactly as GetQ2EndDate returns it.
            ReturnValue = oCustomizationAccess.GetQ2EndDate(fiscalYear);
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region AbEntryAccess Version 11.0.0.0

    /// <summary>
    /// Returns, through ReturnValue, the database server name that the AbEntryAccess object reports
    /// for the session behind sLoginString.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = SASDataAbMaster.CreateAbEntryAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oAbEntryAccess.PopulateFieldLabels = false;

            ReturnValue = oAbEntryAccess.GetLoggedInDbServer();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region ColumnSetupAccess Version 11.0.0.0

    /// <summary>
    /// Resolves a FiscalYearStartMonth value to a month name string, and sends month back to the
    /// caller because it is declared ref.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            ColumnSetupAccess oColumnSetupAccess = SASDataAbMaster.CreateColumnSetupAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oColumnSetupAccess.PopulateFieldLabels = false;

            //We need to declare new variables to hold the references passed
            //so we can then pass those references to the non-remote point

            FiscalYearStartMonth tempmonth = month;

            // GetMonthName receives tempmonth as an ordinary argument, not by ref, so the call
            // itself cannot reassign the local variable.
            ReturnValue = oColumnSetupAccess.GetMonthName(tempmonth);

            // The copy back into the ref parameter runs only after GetMonthName returns; if it
            // throws, month keeps what the caller passed.
            month = tempmonth;
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region CampaignAccess Version 11.0.0.0

    /// <summary>
    /// Returns the Q4 start date as a string for the given fiscal year, following the same pattern
    /// as the Q2 end date method but through a CampaignAccess object.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CampaignAccess oCampaignAccess = SASDataAbMaster.CreateCampaignAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCampaignAccess.PopulateFieldLabels = false;

            ReturnValue = oCampaignAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region CurrencyAccess Version 11.0.0.0

    /// <summary>
    /// Returns the current fiscal month as an int; on failure ReturnValue is left as the caller
    /// supplied it, so callers must check the bool result first.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CurrencyAccess oCurrencyAccess = SASDataAbMaster.CreateCurrencyAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCurrencyAccess.PopulateFieldLabels = false;

            ReturnValue = oCurrencyAccess.GetCurrentFiscalMonth();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region DetailFieldAccess Version 11.0.0.0

    /// <summary>
    /// Returns the Q3 start date for fiscalYear as a string, read through a DetailFieldAccess
    /// object.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            DetailFieldAccess oDetailFieldAccess = SASDataAbMaster.CreateDetailFieldAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oDetailFieldAccess.PopulateFieldLabels = false;

            ReturnValue = oDetailFieldAccess.GetQ3StartDate(fiscalYear);
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region ActionPlanAccess Version 11.0.0.0

    /// <summary>
    /// Returns the current fiscal year as an int through ReturnValue, read from an ActionPlanAccess
    /// object built for the login string.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            ActionPlanAccess oActionPlanAccess = SASDataAbMaster.CreateActionPlanAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oActionPlanAccess.PopulateFieldLabels = false;

            ReturnValue = oActionPlanAccess.GetCurrentFiscalYear();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region TerritoryAccess Version 11.0.0.0

    /// <summary>
    /// Returns the key of the user behind sLoginString as a string, read through a TerritoryAccess
    /// object.
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            TerritoryAccess oTerritoryAccess = SASDataAbMaster.CreateTerritoryAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oTerritoryAccess.PopulateFieldLabels = false;

            ReturnValue = oTerritoryAccess.GetLoggedInUserKey();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion



    #region AddressBookMaster Version 11.0.1.0

    /// <summary>
    /// Takes no login string, so no access object is created and PopulateFieldLabels is never set;
    /// the answer comes straight from the master.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterIsSecurityDisabled(ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            
            // The bool result travels back in ReturnValue, while the method's own bool return only
            // says whether the call completed without an MxException.
            ReturnValue = SASDataAbMaster.IsSecurityDisabled();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region CustomizationAccess Version 11.0.1.0

    /// <summary>
    /// Returns the corporate currency key as a string through a CustomizationAccess object; this is
    /// the second CustomizationAccess method here, alongside GetQ2EndDate.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CustomizationAccess oCustomizationAccess = SASDataAbMaster.CreateCustomizationAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCustomizationAccess.PopulateFieldLabels = false;

            ReturnValue = oCustomizationAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region NoteAccess Version 11.0.1.0

    /// <summary>
    /// Returns the next quarter end date as a string, read through a NoteAccess object for the
    /// login string.
    /// </summary>
    [WebMethod]
    public bool NoteAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            NoteAccess oNoteAccess = SASDataAbMaster.CreateNoteAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oNoteAccess.PopulateFieldLabels = false;

            ReturnValue = oNoteAccess.GetNextQuarterEndDate();
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion

    #region GroupAccess Version 11.0.1.0

    /// <summary>
    /// Lists the users available to the group identified by groupKey and returns them as a Resource
    /// array, which is built field by field from the ResourceList that GroupAccess returns.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupAvailableUserList(string sLoginString, string groupKey, ref Resource[] ReturnValue, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            GroupAccess oGroupAccess = SASDataAbMaster.CreateGroupAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oGroupAccess.PopulateFieldLabels = false;

            //This method returns a value of type ResourceList
            //Since we can't return that type from a Web Service we need to convert it
            //to an array of Resource objects instead

            Valraria.Data.ResourceList tempReturnValue = oGroupAccess.GetGroupAvailableUserList(groupKey);

            //Define our array size dynamically based on the size of the list returned
            ReturnValue = new Resource[tempReturnValue.Count];

            //Now iterate the list and cycle the contents into the return array
            for (int intCt = 0; intCt < tempReturnValue.Count; intCt++)
            {
                // Each slot of a new array starts out null, so a fresh Resource is created before
                // any of its members are written.
                ReturnValue[intCt] = new Resource();
                // The fifteen Name settings are copied one at a time into the Name that the new
                // Resource already holds, rather than assigning a whole Name object; any Name
                // member not listed here keeps its default value.
                ReturnValue[intCt].Name.MustBeUserOrGroupKey = tempReturnValue[intCt].Name.MustBeUserOrGroupKey;
                ReturnValue[intCt].Name.MustBeUserKey = tempReturnValue[intCt].Name.MustBeUserKey;
                ReturnValue[intCt].Name.MaximumCharacters = tempReturnValue[intCt].Name.MaximumCharacters;
                ReturnValue[intCt].Name.MinimumCharacters = tempReturnValue[intCt].Name.MinimumCharacters;
                ReturnValue[intCt].Name.Value = tempReturnValue[intCt].Name.Value;
                ReturnValue[intCt].Name.Key = tempReturnValue[intCt].Name.Key;
                ReturnValue[intCt].Name.OptionListDefined = tempReturnValue[intCt].Name.OptionListDefined;
                ReturnValue[intCt].Name.OptionListExclusive = tempReturnValue[intCt].Name.OptionListExclusive;
                ReturnValue[intCt].Name.Mandatory = tempReturnValue[intCt].Name.Mandatory;
                ReturnValue[intCt].Name.OptionListId = tempReturnValue[intCt].Name.OptionListId;
                ReturnValue[intCt].Name.ResourceId = tempReturnValue[intCt].Name.ResourceId;
                ReturnValue[intCt].Name.Modifiable = tempReturnValue[intCt].Name.Modifiable;
                ReturnValue[intCt].Name.FieldLabel = tempReturnValue[intCt].Name.FieldLabel;
                ReturnValue[intCt].Name.FieldName = tempReturnValue[intCt].Name.FieldName;
                ReturnValue[intCt].Name.Tag = tempReturnValue[intCt].Name.Tag;
                // Type, OwnerAddressBook and Key are copied directly onto the Resource itself,
                // completing the copy of one list entry.
                ReturnValue[intCt].Type = tempReturnValue[intCt].Type;
                ReturnValue[intCt].OwnerAddressBook = tempReturnValue[intCt].OwnerAddressBook;
                ReturnValue[intCt].Key = tempReturnValue[intCt].Key;
            }
        }
        catch (MxException mxErr)
        {
            // If the failure happens partway through the copy loop, ReturnValue may already point
            // to a partly filled array, because it is replaced before the loop starts.
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return ReturnVal;
    }
    #endregion




    #region CSCaseAccess Version 11.0.2.0

    /// <summary>
    /// Has no ReturnValue parameter, so the bool result and errMsg are the only outcome the caller
    /// sees; sKeyFieldListKey is passed on without any check.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessSaveKeyFieldSettings(string sLoginString, string sKeyFieldListKey, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            CSCaseAccess oCSCaseAccess = SASDataAbMaster.CreateCSCaseAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oCSCaseAccess.PopulateFieldLabels = false;

            // Nothing comes back from SaveKeyFieldSettings, so the call reaching this point
            // without an MxException is what makes the method report true.
            oCSCaseAccess.SaveKeyFieldSettings(sKeyFieldListKey);
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        // True here means only that SaveKeyFieldSettings did not raise an MxException; this method
        // does not confirm the saved settings in any other way.
        return ReturnVal;
    }
    #endregion

    #region MECISyncScheduleAccess Version 11.0.2.0

    /// <summary>
    /// Passes sCultureString to SetObjectCulture on an MECISyncScheduleAccess object created for
    /// the login string, and reports success only through the bool result and errMsg.
    /// </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool ReturnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster SASDataAbMaster = this.GetAddressBookMaster();
            MECISyncScheduleAccess oMECISyncScheduleAccess = SASDataAbMaster.CreateMECISyncScheduleAccess(sLoginString);

            //Never return field labels as they're not required and this saves some time and space

            oMECISyncScheduleAccess.PopulateFieldLabels = false;

            // The culture string is passed on as received; this method does not parse or validate
            // it.
            oMECISyncScheduleAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException mxErr)
        {
            ReturnVal = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        // Returns false only when the MxException handler above has run; other exception types
        // skip this line and leave the method.
        return ReturnVal;
    }
    #endregion


}
