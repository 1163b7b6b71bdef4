/*
 * Exposes a set of Valraria data-server calls as web methods that all share one envelope. Each
 * returns true on success and false on failure, passes its result back through a ref parameter,
 * and reports failure details through an out ErrorMessage. Most of them fetch the
 * AddressBookMaster through GetAddressBookMaster, ask it for an access object tied to the caller's
 * login string, switch off PopulateFieldLabels, and forward the call. MxSearchStringMakeNEQ calls
 * a static helper and MxAbAccessGetQ4EndDate builds a fresh MxAbAccess, so neither takes a login
 * string. Only AddressAccessReadList reshapes its result, copying a server list into a
 * serializable array.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

/// <summary>
/// Valraria Web Service exposing Data server functions to ASP.NET AJAX.
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Reads the fiscal-year start month through an ActionPlanAccess created for the given login,
    /// and hands the enum value back in ReturnValue.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessReadFiscalYearStartMonth ( string sLoginString , ref FiscalYearStartMonth ReturnValue , out ErrorMessage errMsg )
    {
        // Starts out true, and only the MxException handler below sets it to false. Any other
        // exception type escapes the method rather than producing a false result.
        bool requestSucceeded = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null here is what a
        // caller sees after a successful call.
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            ActionPlanAccess WebServiceVar = ABM.CreateActionPlanAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            FiscalYearStartMonth LocalReturnValue = WebServiceVar.ReadFiscalYearStartMonth();

            //Initialise output object type
            ReturnValue = FiscalYearStartMonth.January;
            // ReturnValue ends up holding the month read from the server. If anything earlier in
            // the try block throws, neither assignment runs and the caller's ref value stays as it
            // was passed in.
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // Server errors reach the client as data rather than as a fault. The method returns
            // false, and the client reads errMsg to learn why.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage are carried over from the exception. Nothing else
            // on it, such as its stack trace or inner exception, reaches the client.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the catch block ran.
        return requestSucceeded;
    }

    /// <summary>
    /// Returns the current fiscal month as an int from a CSCaseAccess. The number is passed through
    /// exactly as the access object reports it, with no range check here.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessGetCurrentFiscalMonth ( string sLoginString , ref int ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            CSCaseAccess WebServiceVar = ABM.CreateCSCaseAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            int LocalReturnValue = WebServiceVar.GetCurrentFiscalMonth();

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // If GetAddressBookMaster, CreateCSCaseAccess or GetCurrentFiscalMonth throws an
            // MxException, the assignment to ReturnValue is skipped, so the caller's int keeps the
            // value it sent.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Needs no session or login. It forwards sFieldName and sSearch straight to the static
    /// MxSearchString.MakeNEQ and hands back the string it builds.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeNEQ ( string sFieldName , string sSearch , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // No AddressBookMaster is fetched, so this call behaves the same whether or not the
            // session holds one. Null or empty inputs reach MakeNEQ unchanged, and that method
            // decides how to treat them.
            string LocalReturnValue = MxSearchString.MakeNEQ(sFieldName, sSearch);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // This handler runs only if MakeNEQ raises an MxException, since nothing else in the
            // try block can.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Returns the Q4 end date for fiscalYear as a string produced by OpportunityAccess. The format
    /// of that string is whatever GetQ4EndDate returns, because no parsing or conversion happens
    /// here.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetQ4EndDate ( string sLoginString , int fiscalYear , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            OpportunityAccess WebServiceVar = ABM.CreateOpportunityAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            string LocalReturnValue = WebServiceVar.GetQ4EndDate(fiscalYear);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Has no ReturnValue. The caller learns only whether UdfSetupCloneCSCaseFolderContents
    /// finished without an MxException, plus errMsg if it did not.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupCloneCSCaseFolderContents ( string sLoginString , string udfSetupFolderKey , string udfSetupFolderToCloneKey , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            UdfAccess WebServiceVar = ABM.CreateUdfAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            WebServiceVar.UdfSetupCloneCSCaseFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException ex)
        {
            // A false result does not tell the caller how far the clone got. This method does
            // nothing to undo work completed before the exception.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Same shape as the other quarter-date methods, but routed through FavoriteListAccess and
    /// asking for the Q2 end date.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetQ2EndDate ( string sLoginString , int fiscalYear , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            FavoriteListAccess WebServiceVar = ABM.CreateFavoriteListAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            string LocalReturnValue = WebServiceVar.GetQ2EndDate(fiscalYear);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // As in every method here, errMsg is created only inside the handler, so a non-null
            // errMsg and a false return always appear together.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Returns the Q2 start date through a ColumnSetupAccess. The access object is created fresh
    /// from the login string on each call, so this method keeps nothing between requests.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetQ2StartDate ( string sLoginString , int fiscalYear , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            ColumnSetupAccess WebServiceVar = ABM.CreateColumnSetupAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            string LocalReturnValue = WebServiceVar.GetQ2StartDate(fiscalYear);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Reads up to iMaxRecords addresses that match sSearchString. It then flattens the returned
    /// AddressList into an Address array that the web service can serialize.
    /// </summary>
    [WebMethod]
    public bool AddressAccessReadList ( string sLoginString , string sSearchString , int iMaxRecords , ref Address[] ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            AddressAccess WebServiceVar = ABM.CreateAddressAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            AddressList LocalReturnValue = WebServiceVar.ReadList(sSearchString, iMaxRecords);

            //Initialise output object type
            ReturnValue = new Address[LocalReturnValue.Count];
            // For example, three matches give an Address[3]. Each element receives 7 wrappers of
            // 15 properties plus OwnerAddressBook and Key, which is 107 assignments each and 321
            // in all.
            for (int i = 0; i < LocalReturnValue.Count; i++)
            {
                // The copies below write into ReturnValue[i].Description, .AddressLine1 and the
                // rest without creating them, so they rely on the Address constructor to supply
                // each wrapper object. Without that, the first copy would throw a
                // NullReferenceException, which the MxException handler does not catch.
                ReturnValue[i] = new Address();
                //Declare and populate Description wrapper 
                ReturnValue[i].Description.MustBeUserOrGroupKey = LocalReturnValue[i].Description.MustBeUserOrGroupKey;
                // Every wrapper gets the same fifteen properties in the same order: the
                // key-constraint flags, the character limits, Value and Key, the option-list
                // settings, Mandatory, ResourceId, Modifiable, and then FieldLabel, FieldName and
                // Tag.
                ReturnValue[i].Description.MustBeUserKey = LocalReturnValue[i].Description.MustBeUserKey;
                // MaximumCharacters and MinimumCharacters are copied as they are, so any length
                // limits the client applies come straight from the server's values.
                ReturnValue[i].Description.MaximumCharacters = LocalReturnValue[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = LocalReturnValue[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = LocalReturnValue[i].Description.Value;
                ReturnValue[i].Description.Key = LocalReturnValue[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = LocalReturnValue[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = LocalReturnValue[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = LocalReturnValue[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = LocalReturnValue[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = LocalReturnValue[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = LocalReturnValue[i].Description.Modifiable;
                // FieldLabel is copied even though PopulateFieldLabels was set to false above. It
                // carries whatever ReadList left there under that setting.
                ReturnValue[i].Description.FieldLabel = LocalReturnValue[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = LocalReturnValue[i].Description.FieldName;
                ReturnValue[i].Description.Tag = LocalReturnValue[i].Description.Tag;
                //Declare and populate AddressLine1 wrapper 
                ReturnValue[i].AddressLine1.MustBeUserOrGroupKey = LocalReturnValue[i].AddressLine1.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine1.MustBeUserKey = LocalReturnValue[i].AddressLine1.MustBeUserKey;
                ReturnValue[i].AddressLine1.MaximumCharacters = LocalReturnValue[i].AddressLine1.MaximumCharacters;
                ReturnValue[i].AddressLine1.MinimumCharacters = LocalReturnValue[i].AddressLine1.MinimumCharacters;
                ReturnValue[i].AddressLine1.Value = LocalReturnValue[i].AddressLine1.Value;
                ReturnValue[i].AddressLine1.Key = LocalReturnValue[i].AddressLine1.Key;
                ReturnValue[i].AddressLine1.OptionListDefined = LocalReturnValue[i].AddressLine1.OptionListDefined;
                ReturnValue[i].AddressLine1.OptionListExclusive = LocalReturnValue[i].AddressLine1.OptionListExclusive;
                ReturnValue[i].AddressLine1.Mandatory = LocalReturnValue[i].AddressLine1.Mandatory;
                ReturnValue[i].AddressLine1.OptionListId = LocalReturnValue[i].AddressLine1.OptionListId;
                ReturnValue[i].AddressLine1.ResourceId = LocalReturnValue[i].AddressLine1.ResourceId;
                ReturnValue[i].AddressLine1.Modifiable = LocalReturnValue[i].AddressLine1.Modifiable;
                ReturnValue[i].AddressLine1.FieldLabel = LocalReturnValue[i].AddressLine1.FieldLabel;
                ReturnValue[i].AddressLine1.FieldName = LocalReturnValue[i].AddressLine1.FieldName;
                ReturnValue[i].AddressLine1.Tag = LocalReturnValue[i].AddressLine1.Tag;
                //Declare and populate AddressLine2 wrapper 
                ReturnValue[i].AddressLine2.MustBeUserOrGroupKey = LocalReturnValue[i].AddressLine2.MustBeUserOrGroupKey;
                ReturnValue[i].AddressLine2.MustBeUserKey = LocalReturnValue[i].AddressLine2.MustBeUserKey;
                ReturnValue[i].AddressLine2.MaximumCharacters = LocalReturnValue[i].AddressLine2.MaximumCharacters;
                ReturnValue[i].AddressLine2.MinimumCharacters = LocalReturnValue[i].AddressLine2.MinimumCharacters;
                ReturnValue[i].AddressLine2.Value = LocalReturnValue[i].AddressLine2.Value;
                ReturnValue[i].AddressLine2.Key = LocalReturnValue[i].AddressLine2.Key;
                ReturnValue[i].AddressLine2.OptionListDefined = LocalReturnValue[i].AddressLine2.OptionListDefined;
                ReturnValue[i].AddressLine2.OptionListExclusive = LocalReturnValue[i].AddressLine2.OptionListExclusive;
                ReturnValue[i].AddressLine2.Mandatory = LocalReturnValue[i].AddressLine2.Mandatory;
                ReturnValue[i].AddressLine2.OptionListId = LocalReturnValue[i].AddressLine2.OptionListId;
                ReturnValue[i].AddressLine2.ResourceId = LocalReturnValue[i].AddressLine2.ResourceId;
                ReturnValue[i].AddressLine2.Modifiable = LocalReturnValue[i].AddressLine2.Modifiable;
                ReturnValue[i].AddressLine2.FieldLabel = LocalReturnValue[i].AddressLine2.FieldLabel;
                ReturnValue[i].AddressLine2.FieldName = LocalReturnValue[i].AddressLine2.FieldName;
                ReturnValue[i].AddressLine2.Tag = LocalReturnValue[i].AddressLine2.Tag;
                //Declare and populate City wrapper 
                ReturnValue[i].City.MustBeUserOrGroupKey = LocalReturnValue[i].City.MustBeUserOrGroupKey;
                ReturnValue[i].City.MustBeUserKey = LocalReturnValue[i].City.MustBeUserKey;
                ReturnValue[i].City.MaximumCharacters = LocalReturnValue[i].City.MaximumCharacters;
                ReturnValue[i].City.MinimumCharacters = LocalReturnValue[i].City.MinimumCharacters;
                ReturnValue[i].City.Value = LocalReturnValue[i].City.Value;
                ReturnValue[i].City.Key = LocalReturnValue[i].City.Key;
                ReturnValue[i].City.OptionListDefined = LocalReturnValue[i].City.OptionListDefined;
                ReturnValue[i].City.OptionListExclusive = LocalReturnValue[i].City.OptionListExclusive;
                ReturnValue[i].City.Mandatory = LocalReturnValue[i].City.Mandatory;
                ReturnValue[i].City.OptionListId = LocalReturnValue[i].City.OptionListId;
                ReturnValue[i].City.ResourceId = LocalReturnValue[i].City.ResourceId;
                ReturnValue[i].City.Modifiable = LocalReturnValue[i].City.Modifiable;
                ReturnValue[i].City.FieldLabel = LocalReturnValue[i].City.FieldLabel;
                ReturnValue[i].City.FieldName = LocalReturnValue[i].City.FieldName;
                ReturnValue[i].City.Tag = LocalReturnValue[i].City.Tag;
                //Declare and populate StateProvince wrapper 
                ReturnValue[i].StateProvince.MustBeUserOrGroupKey = LocalReturnValue[i].StateProvince.MustBeUserOrGroupKey;
                ReturnValue[i].StateProvince.MustBeUserKey = LocalReturnValue[i].StateProvince.MustBeUserKey;
                ReturnValue[i].StateProvince.MaximumCharacters = LocalReturnValue[i].StateProvince.MaximumCharacters;
                ReturnValue[i].StateProvince.MinimumCharacters = LocalReturnValue[i].StateProvince.MinimumCharacters;
                ReturnValue[i].StateProvince.Value = LocalReturnValue[i].StateProvince.Value;
                ReturnValue[i].StateProvince.Key = LocalReturnValue[i].StateProvince.Key;
                ReturnValue[i].StateProvince.OptionListDefined = LocalReturnValue[i].StateProvince.OptionListDefined;
                ReturnValue[i].StateProvince.OptionListExclusive = LocalReturnValue[i].StateProvince.OptionListExclusive;
                ReturnValue[i].StateProvince.Mandatory = LocalReturnValue[i].StateProvince.Mandatory;
                ReturnValue[i].StateProvince.OptionListId = LocalReturnValue[i].StateProvince.OptionListId;
                ReturnValue[i].StateProvince.ResourceId = LocalReturnValue[i].StateProvince.ResourceId;
                ReturnValue[i].StateProvince.Modifiable = LocalReturnValue[i].StateProvince.Modifiable;
                ReturnValue[i].StateProvince.FieldLabel = LocalReturnValue[i].StateProvince.FieldLabel;
                ReturnValue[i].StateProvince.FieldName = LocalReturnValue[i].StateProvince.FieldName;
                ReturnValue[i].StateProvince.Tag = LocalReturnValue[i].StateProvince.Tag;
                //Declare and populate ZipCode wrapper 
                ReturnValue[i].ZipCode.MustBeUserOrGroupKey = LocalReturnValue[i].ZipCode.MustBeUserOrGroupKey;
                ReturnValue[i].ZipCode.MustBeUserKey = LocalReturnValue[i].ZipCode.MustBeUserKey;
                ReturnValue[i].ZipCode.MaximumCharacters = LocalReturnValue[i].ZipCode.MaximumCharacters;
                ReturnValue[i].ZipCode.MinimumCharacters = LocalReturnValue[i].ZipCode.MinimumCharacters;
                ReturnValue[i].ZipCode.Value = LocalReturnValue[i].ZipCode.Value;
                ReturnValue[i].ZipCode.Key = LocalReturnValue[i].ZipCode.Key;
                ReturnValue[i].ZipCode.OptionListDefined = LocalReturnValue[i].ZipCode.OptionListDefined;
                ReturnValue[i].ZipCode.OptionListExclusive = LocalReturnValue[i].ZipCode.OptionListExclusive;
                ReturnValue[i].ZipCode.Mandatory = LocalReturnValue[i].ZipCode.Mandatory;
                ReturnValue[i].ZipCode.OptionListId = LocalReturnValue[i].ZipCode.OptionListId;
                ReturnValue[i].ZipCode.ResourceId = LocalReturnValue[i].ZipCode.ResourceId;
                ReturnValue[i].ZipCode.Modifiable = LocalReturnValue[i].ZipCode.Modifiable;
                ReturnValue[i].ZipCode.FieldLabel = LocalReturnValue[i].ZipCode.FieldLabel;
                ReturnValue[i].ZipCode.FieldName = LocalReturnValue[i].ZipCode.FieldName;
                ReturnValue[i].ZipCode.Tag = LocalReturnValue[i].ZipCode.Tag;
                //Declare and populate Country wrapper 
                ReturnValue[i].Country.MustBeUserOrGroupKey = LocalReturnValue[i].Country.MustBeUserOrGroupKey;
                ReturnValue[i].Country.MustBeUserKey = LocalReturnValue[i].Country.MustBeUserKey;
                ReturnValue[i].Country.MaximumCharacters = LocalReturnValue[i].Country.MaximumCharacters;
                ReturnValue[i].Country.MinimumCharacters = LocalReturnValue[i].Country.MinimumCharacters;
                ReturnValue[i].Country.Value = LocalReturnValue[i].Country.Value;
                ReturnValue[i].Country.Key = LocalReturnValue[i].Country.Key;
                ReturnValue[i].Country.OptionListDefined = LocalReturnValue[i].Country.OptionListDefined;
                ReturnValue[i].Country.OptionListExclusive = LocalReturnValue[i].Country.OptionListExclusive;
                ReturnValue[i].Country.Mandatory = LocalReturnValue[i].Country.Mandatory;
                ReturnValue[i].Country.OptionListId = LocalReturnValue[i].Country.OptionListId;
                ReturnValue[i].Country.ResourceId = LocalReturnValue[i].Country.ResourceId;
                ReturnValue[i].Country.Modifiable = LocalReturnValue[i].Country.Modifiable;
                ReturnValue[i].Country.FieldLabel = LocalReturnValue[i].Country.FieldLabel;
                ReturnValue[i].Country.FieldName = LocalReturnValue[i].Country.FieldName;
                ReturnValue[i].Country.Tag = LocalReturnValue[i].Country.Tag;
                // OwnerAddressBook and Key are top-level properties of Address, so they are
                // assigned once per record.
                ReturnValue[i].OwnerAddressBook = LocalReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = LocalReturnValue[i].Key;
            }
        }
        catch (MxException ex)
        {
            // ReturnValue is replaced by the new array before the loop. If an MxException arises
            // partway through, the caller gets an array whose current slot is only partly filled
            // and whose later slots are still null. If ReadList itself throws, the caller's array
            // is untouched.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // Callers must check this flag before reading ReturnValue, for the reason given in the
        // handler above.
        return requestSucceeded;
    }

    /// <summary>
    /// Quota version of the Q4 end-date call. Apart from the access type it creates, it matches
    /// OpportunityAccessGetQ4EndDate.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetQ4EndDate ( string sLoginString , int fiscalYear , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();

            // Create Object from AddressBook Master.
            QuotaAccess WebServiceVar = ABM.CreateQuotaAccess(sLoginString);

            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;
            // Call method
            string LocalReturnValue = WebServiceVar.GetQ4EndDate(fiscalYear);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Computes the Q4 end date without a login string or the session's AddressBookMaster, using a
    /// new MxAbAccess built inside the method.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetQ4EndDate ( int fiscalYear , ref string ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            //MxAbAccess instanaces cannot be created and stored in session state like the AddressBookMaster
            //instance. Always create a new instance of object type. DO NOT call Connect or Logon
            MxAbAccess WebServiceVar = new MxAbAccess();
            //override default property option. This may be removed to alter default behaviour.
            WebServiceVar.PopulateFieldLabels = false;

            // Call method
            string LocalReturnValue = WebServiceVar.GetQ4EndDate(fiscalYear);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // Construction of MxAbAccess sits inside the try block, so an MxException raised while
            // building it is reported through errMsg like one from GetQ4EndDate.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return requestSucceeded;
    }

    /// <summary>
    /// Asks the AddressBookMaster itself, not an access object, whether MaxSync is enabled for
    /// loginString. No PopulateFieldLabels step is needed because no access object is created.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterIsMaxSyncEnabled ( string loginString , ref bool ReturnValue , out ErrorMessage errMsg )
    {
        bool requestSucceeded = true;
        errMsg = null;
        try
        {
            // Get AddressBookMaster Object from session.
            AddressBookMaster ABM = GetAddressBookMaster();
            // Call method
            bool LocalReturnValue = ABM.IsMaxSyncEnabled(loginString);

            //Initialise output object type
            ReturnValue = LocalReturnValue;
        }
        catch (MxException ex)
        {
            // ReturnValue is a ref bool, so a failed call leaves it at whatever the caller passed
            // in. A stale true could be read as "enabled" unless the returned flag is checked
            // first.
            requestSucceeded = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True only when IsMaxSyncEnabled returned without an MxException. The answer itself is in
        // ReturnValue, not in this flag.
        return requestSucceeded;
    }
}
