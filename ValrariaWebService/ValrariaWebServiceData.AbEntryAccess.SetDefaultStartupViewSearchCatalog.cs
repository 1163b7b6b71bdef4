/*
 * Exposes data-layer operations as SOAP web methods. Most follow one pattern: get the
 * AddressBookMaster, create an access object from the caller's login string, switch off
 * field-label population, then make a single data call. Results travel back through ref
 * parameters. Failure is reported as a false return value plus an ErrorMessage that is filled from
 * the caught MxException. Two methods, ResourceAccessDelete and
 * RightAccessGetSecurityPermissionListByOwner, copy values field by field between the web-facing
 * types and the Valraria.Data types. The other methods pass their arguments and results through
 * unchanged.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;
 
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
     
    /// <summary>
    /// Returns true with a null errMsg when the call completes. If an MxException is thrown, it
    /// returns false and copies the exception's ErrorDetail and ErrorMessage into errMsg.
    /// Exceptions of any other type are not caught here and go on to the web service runtime.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewSearchCatalog(string sLoginString, string searchCatalogKey, out ErrorMessage errMsg)
    {
        // Only the catch block clears this flag, so reaching the end of the try block means
        // success.
        bool bSuccess = true;
        // errMsg is an out parameter, so it must be assigned on every path; null is how callers
        // see that no error occurred.
        errMsg = null;

        try
        {
            // A new access object is created for each request from the login string, so no access
            // state is kept between web calls.
            AddressBookMaster abm = this.GetAddressBookMaster();
            AbEntryAccess access = abm.CreateAbEntryAccess(sLoginString);
            // Set before the data call so the call runs with label population turned off; every
            // access-based method in this class does the same.
            access.PopulateFieldLabels = false;

            access.SetDefaultStartupViewSearchCatalog(searchCatalogKey);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// ReturnValue is assigned only after GetThisQuarterStartDate returns. If the call throws, the
    /// caller's incoming value is sent back unchanged together with false.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            QuotaAccess access = abm.CreateQuotaAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetThisQuarterStartDate();
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// fiscalYear is passed through as given, and the start date comes back in whatever string form
    /// the data layer produces.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            DetailFieldAccess access = abm.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetQ4StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// Uses a static AddressBookMaster method, so no login string or access object is involved;
    /// dbServer and dbName go straight to the check.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterIsValrariaDBAuth(string dbServer, string dbName, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            ReturnValue = AddressBookMaster.IsValrariaDBAuth(dbServer, dbName);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// The amount, currency key and effective date string are passed through unchanged; the data
    /// layer performs the conversion to the corporate currency and returns it as a double.
    /// </summary>
    [WebMethod]
    public bool AddressAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            AddressAccess access = abm.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool CustomizationAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            CustomizationAccess access = abm.CreateCustomizationAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The client's FiscalYearStartMonth is assigned to the Valraria.Data type before the
            // call and copied back afterwards, so the ref parameter round-trips through the
            // data-layer type rather than being handed over directly.
            Valraria.Data.FiscalYearStartMonth monthValue = month;
            ReturnValue = access.GetMonthName(monthValue);
            // Copied back only when GetMonthName returns normally; on an MxException the caller's
            // month is returned as it was sent.
            month = monthValue;
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// folderKey, name and ignoreKey are forwarded unchanged, and the data layer's bool answer is
    /// written to ReturnValue.
    /// </summary>
    [WebMethod]
    public bool UdfAccessIsUserUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            UdfAccess access = abm.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// The ArrayList from the data layer is returned as is, with no conversion of its elements.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetAppointmentKeysAffected(string sLoginString, string appointmentKey, bool bForAllGroup, bool bForAllRecurring, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            AppointmentAccess access = abm.CreateAppointmentAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetAppointmentKeysAffected(appointmentKey, bForAllGroup, bForAllRecurring);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// Builds a fresh Valraria.Data.Resource from the client's resource, deletes it, and then
    /// overwrites the client's ref object with the data object's state after the delete. Both
    /// resource and resource.Name must be non-null. A null in either causes a
    /// NullReferenceException, which the MxException handler does not catch.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessDelete(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            ResourceAccess access = abm.CreateResourceAccess(sLoginString);
            access.PopulateFieldLabels = false;

            Valraria.Data.Resource mxResource = new Valraria.Data.Resource();
            // A null or empty key is skipped, so the new object keeps whatever key it was
            // constructed with.
            if (resource.Key != null && resource.Key.Length > 0)
            {
                mxResource.ResetKey(resource.Key);
            }
            // The client's name is applied only if the fresh object reports Name as Modifiable. A
            // null Value leaves the default in place, but Tag is copied even when it is null.
            if (mxResource.Name.Modifiable)
            {
                if (resource.Name.Value != null)
                {
                    mxResource.Name.Value = resource.Name.Value;
                }
                mxResource.Name.Tag = resource.Name.Tag;
            }
            // Type is always copied; OwnerAddressBook is copied only when it is non-null, so a
            // null leaves the new object's default.
            mxResource.Type = resource.Type;
            if (resource.OwnerAddressBook != null)
            {
                mxResource.OwnerAddressBook = resource.OwnerAddressBook;
            }

            // Delete receives the rebuilt object, and any changes it makes to that object are what
            // the copy-back below returns.
            access.Delete(mxResource);

            // Every Name attribute, along with Type, OwnerAddressBook and Key, is copied back. The
            // caller therefore receives the data object's values, including constraints such as
            // MaximumCharacters that it never sent.
            resource.Name.MustBeUserOrGroupKey = mxResource.Name.MustBeUserOrGroupKey;
            resource.Name.MustBeUserKey = mxResource.Name.MustBeUserKey;
            resource.Name.MaximumCharacters = mxResource.Name.MaximumCharacters;
            resource.Name.MinimumCharacters = mxResource.Name.MinimumCharacters;
            resource.Name.Value = mxResource.Name.Value;
            resource.Name.Key = mxResource.Name.Key;
            resource.Name.OptionListDefined = mxResource.Name.OptionListDefined;
            resource.Name.OptionListExclusive = mxResource.Name.OptionListExclusive;
            resource.Name.Mandatory = mxResource.Name.Mandatory;
            resource.Name.OptionListId = mxResource.Name.OptionListId;
            resource.Name.ResourceId = mxResource.Name.ResourceId;
            resource.Name.Modifiable = mxResource.Name.Modifiable;
            resource.Name.FieldLabel = mxResource.Name.FieldLabel;
            resource.Name.FieldName = mxResource.Name.FieldName;
            resource.Name.Tag = mxResource.Name.Tag;
            resource.Type = mxResource.Type;
            resource.OwnerAddressBook = mxResource.OwnerAddressBook;
            resource.Key = mxResource.Key;
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool RightAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            RightAccess access = abm.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Like DetailFieldAccessGetQ4StartDate, this returns the start date string for the
            // given fiscal year, here obtained through RightAccess for quarter two.
            ReturnValue = access.GetQ2StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool RightAccessGetSecurityPermissionListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            RightAccess access = abm.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The list is converted into an array of web types with the same length and order. For
            // example, a list of three entries gives a three-slot array, and a null at index 1
            // stays null at index 1.
            RightList rights = access.GetSecurityPermissionListByOwner(ownerKey);
            ReturnValue = new Right[rights.Count];
            for (int i = 0; i < rights.Count; i++)
            {
                Valraria.Data.Right mxRight = rights[i];
                if (mxRight == null)
                {
                    ReturnValue[i] = null;
                }
                else if (mxRight.GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    Valraria.Data.SecurityPermissions source = (Valraria.Data.SecurityPermissions)mxRight;
                    SecurityPermissions target = new SecurityPermissions();
                    // All four permission flags are copied, along with RightCode and the key
                    // fields, so the web object mirrors the data object.
                    target.Delete = source.Delete;
                    target.Modify = source.Modify;
                    target.Insert = source.Insert;
                    target.Read = source.Read;
                    target.RightCode = source.RightCode;
                    target.OwnerAddressBook = source.OwnerAddressBook;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (mxRight.GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    Valraria.Data.SecurityPrinting source = (Valraria.Data.SecurityPrinting)mxRight;
                    SecurityPrinting target = new SecurityPrinting();
                    // The printing, role and privilege branches each copy one Access value instead
                    // of the four permission flags.
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.OwnerAddressBook = source.OwnerAddressBook;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (mxRight.GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    Valraria.Data.SecurityRole source = (Valraria.Data.SecurityRole)mxRight;
                    SecurityRole target = new SecurityRole();
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.OwnerAddressBook = source.OwnerAddressBook;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else if (mxRight.GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    Valraria.Data.SecurityPrivilege source = (Valraria.Data.SecurityPrivilege)mxRight;
                    SecurityPrivilege target = new SecurityPrivilege();
                    target.Access = source.Access;
                    target.RightCode = source.RightCode;
                    target.OwnerAddressBook = source.OwnerAddressBook;
                    target.Key = source.Key;
                    ReturnValue[i] = target;
                }
                else
                {
                    // For any other runtime type, only OwnerAddressBook and Key are carried over
                    // into a plain Right. Any type-specific fields of the source are not included
                    // in the result.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].OwnerAddressBook = mxRight.OwnerAddressBook;
                    ReturnValue[i].Key = mxRight.Key;
                }
            }
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool DetailFieldAccessSetFieldValue(string sLoginString, string sFieldKey, string sParentKey, string value, string sSeparator, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            DetailFieldAccess access = abm.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // value and sSeparator are passed together unchanged; apart from success or failure,
            // nothing comes back to the caller.
            access.SetFieldValue(sFieldKey, sParentKey, value, sSeparator);
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool OptionAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;

        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            OptionAccess access = abm.CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // startMonth makes the same round trip as in CustomizationAccessGetMonthName. On an
            // MxException the copy-back is skipped, and the caller's value is returned as sent.
            Valraria.Data.FiscalYearStartMonth startMonthValue = startMonth;
            access.SaveFiscalYearStartMonth(startMonthValue);
            startMonth = startMonthValue;
        }
        catch (MxException e)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    [WebMethod]
    public bool ColumnSetupAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
     bool bSuccess = true;
     errMsg = null;

      try
      {
         AddressBookMaster abm = this.GetAddressBookMaster();
         ColumnSetupAccess access = abm.CreateColumnSetupAccess(sLoginString);
          access.PopulateFieldLabels = false;
       
          // As with the quarter start date, ReturnValue keeps the caller's value if
          // GetThisQuarterEndDate throws, because the assignment happens only after the call
          // returns.
          ReturnValue = access.GetThisQuarterEndDate();
      }
      catch (MxException e)
      {
        bSuccess = false;
        errMsg = new ErrorMessage();
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
      }
 
      return bSuccess;
    }
}
