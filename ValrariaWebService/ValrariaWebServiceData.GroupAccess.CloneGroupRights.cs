/*
 * Exposes a set of SOAP web methods that each hand one request to a business access object built
 * from the caller's login string. Every method runs the same steps: it gets the AddressBookMaster,
 * creates the matching access object from sLoginString, turns off PopulateFieldLabels, calls one
 * business method, and then copies the results into the unqualified reply types through ref
 * parameters. An MxException is caught and turned into a false return plus a filled ErrorMessage.
 * Any other exception is not caught and passes out of the method. The ColumnSetup insert is the
 * largest step: it copies caller values in field by field, and after the insert it copies every
 * field's value and metadata back out.
 */
using System.Web.Caching;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    #region EndPoint_1

    /// <summary>
    /// Gets the rights cloned from fromGroupKey and turns each Valraria.Data right into the
    /// matching reply type. The match uses the element's exact runtime type. Whatever array the
    /// caller passed in ReturnValue is replaced, not merged.
    /// </summary>
    [WebMethod]
    public bool GroupAccessCloneGroupRights( string sLoginString
        , string fromGroupKey
        , ref Right[] ReturnValue
        , out ErrorMessage errMsg )
    {
        // Only the catch block sets this to false, so true means the business call finished
        // without an MxException.
        bool result				= true;
        // An out parameter must be assigned on every path, so it starts as null and stays null on
        // success.
        errMsg = null;
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            GroupAccess groupAccess			= abMaster.CreateGroupAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            groupAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
            Valraria.Data.RightList _ReturnValue =groupAccess.CloneGroupRights(fromGroupKey); 
            // The array has the same length as the business list, so an empty list gives an empty
            // array rather than null. Each index maps one to one onto the same index of the list.
            ReturnValue = new Right[_ReturnValue.Count];
            for (int i = 0; i < _ReturnValue.Count; i++)
            {
                // A null entry stays null at the same position, so indexes still line up with the
                // business list.
                if(_ReturnValue[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if(_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The GetType() == typeof check matches only this exact class. A subclass of
                    // SecurityPermissions skips this branch and ends in the plain Right fallback,
                    // which keeps only OwnerAddressBook and Key. This branch copies all four flags
                    // along with RightCode, OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).Delete; 
                    (ReturnValue[i] as SecurityPermissions).Modify=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).Modify; 
                    (ReturnValue[i] as SecurityPermissions).Insert=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).Insert; 
                    (ReturnValue[i] as SecurityPermissions).Read=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).Read; 
                    (ReturnValue[i] as SecurityPermissions).RightCode=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).RightCode; 
                    (ReturnValue[i] as SecurityPermissions).OwnerAddressBook=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook; 
                    (ReturnValue[i] as SecurityPermissions).Key=(_ReturnValue[i] as Valraria.Data.SecurityPermissions).Key; 
                }
                else if(_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing rights carry a single Access value instead of the four flags, plus
                    // RightCode, OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access=(_ReturnValue[i] as Valraria.Data.SecurityPrinting).Access; 
                    (ReturnValue[i] as SecurityPrinting).RightCode=(_ReturnValue[i] as Valraria.Data.SecurityPrinting).RightCode; 
                    (ReturnValue[i] as SecurityPrinting).OwnerAddressBook=(_ReturnValue[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook; 
                    (ReturnValue[i] as SecurityPrinting).Key=(_ReturnValue[i] as Valraria.Data.SecurityPrinting).Key; 
                }
                else if(_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Roles are copied the same way as printing rights: Access, RightCode,
                    // OwnerAddressBook and Key.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access=(_ReturnValue[i] as Valraria.Data.SecurityRole).Access; 
                    (ReturnValue[i] as SecurityRole).RightCode=(_ReturnValue[i] as Valraria.Data.SecurityRole).RightCode; 
                    (ReturnValue[i] as SecurityRole).OwnerAddressBook=(_ReturnValue[i] as Valraria.Data.SecurityRole).OwnerAddressBook; 
                    (ReturnValue[i] as SecurityRole).Key=(_ReturnValue[i] as Valraria.Data.SecurityRole).Key; 
                }
                else if(_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Privileges follow the same shape as roles. For example, a list
                    // [SecurityPrivilege, null, a plain Right] becomes [SecurityPrivilege with
                    // Access, RightCode, OwnerAddressBook and Key; null; a Right with only
                    // OwnerAddressBook and Key].
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access=(_ReturnValue[i] as Valraria.Data.SecurityPrivilege).Access; 
                    (ReturnValue[i] as SecurityPrivilege).RightCode=(_ReturnValue[i] as Valraria.Data.SecurityPrivilege).RightCode; 
                    (ReturnValue[i] as SecurityPrivilege).OwnerAddressBook=(_ReturnValue[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook; 
                    (ReturnValue[i] as SecurityPrivilege).Key=(_ReturnValue[i] as Valraria.Data.SecurityPrivilege).Key; 
                }
                else
                {
                    // The fallback catches any type not named above and keeps only the two base
                    // members. Any subclass-specific data on such an element is dropped from the
                    // reply.
                    ReturnValue[i] = new Right();
                    // The element is read through an as cast to Valraria.Data.Right, so the base
                    // members are read the same way whatever the concrete type is.
                    ReturnValue[i].OwnerAddressBook=(_ReturnValue[i] as Valraria.Data.Right).OwnerAddressBook; 
                    ReturnValue[i].Key=(_ReturnValue[i] as Valraria.Data.Right).Key; 
                }
            }
        }
        catch(MxException mEx)
        {
            // If CloneGroupRights throws, ReturnValue is never assigned, so the caller gets back
            // the array it sent.
            result = false;
            // A new ErrorMessage is built for each failure, and it carries the detail and the
            // message from the MxException.
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // Callers should check this flag before trusting ReturnValue, because on failure
        // ReturnValue holds the caller's own input.
        return result;
    }

    /// <summary>
    /// Saves a fiscal year start month through the search catalog access object. The value goes in
    /// and is then written back to the caller through ref.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessSaveFiscalYearStartMonth( string sLoginString
        , ref FiscalYearStartMonth startMonth
        , out ErrorMessage errMsg )
    {
        // This follows the same success-flag pattern as the other methods: true unless an
        // MxException is caught.
        bool result				= true;
        // This stays null when the save succeeds.
        errMsg = null;
        // Only MxException is handled inside this try block.
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            SearchCatalogAccess searchCatalogAccess			= abMaster.CreateSearchCatalogAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            searchCatalogAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
             Valraria.Data.FiscalYearStartMonth _startMonth = startMonth;
            // The save gets the local variable, not the ref parameter itself.
            searchCatalogAccess.SaveFiscalYearStartMonth( _startMonth );
            // The local is assigned back to startMonth, so the caller sees the object as it stands
            // after the save. If the save throws, this line is skipped and startMonth keeps the
            // caller's value.
            startMonth = _startMonth;
        }
        catch(MxException mEx)
        {
            // The failure path here matches the other methods: false, plus the MxException's
            // detail and message.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // Returns true unless the save raised an MxException.
        return result;
    }

    #endregion EndPoint_1

    #region EndPoint_3

    /// <summary>
    /// Inserts a column setup. It starts from a fresh Valraria.Data.ColumnSetup and copies in a
    /// caller field only where the fresh object marks that field Modifiable. After Insert, it
    /// overwrites the caller's object with the full state of the business object, including
    /// validation metadata the caller never sent.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessInsert( string sLoginString
        , ref ColumnSetup pColumnSetup
        , out ErrorMessage errMsg )
    {
        // This flag is the only sign of an MxException; the ref object is left as sent when the
        // insert fails.
        bool result				= true;
        // This stays null unless an MxException is caught.
        errMsg = null;
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            ColumnSetupAccess columnSetupAccess			= abMaster.CreateColumnSetupAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            columnSetupAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
             Valraria.Data.ColumnSetup _pColumnSetup = new Valraria.Data.ColumnSetup();
            // Modifiable is read from the fresh business object, not from pColumnSetup. A caller
            // cannot make a field writable by setting Modifiable in the request.
            if (_pColumnSetup.Name.Modifiable )
            {
                // A null or empty Name leaves the fresh object's default value in place. Tag is
                // still copied. For example, Name.Value "" with Tag "x" keeps the default name and
                // sets the Tag to "x".
                if((pColumnSetup.Name.Value!=null) && (pColumnSetup.Name.Value!=""))
                {
                    _pColumnSetup.Name.Value=pColumnSetup.Name.Value;					
                }
                _pColumnSetup.Name.Tag=pColumnSetup.Name.Tag;
            }
            if (_pColumnSetup.ObjectType.Modifiable )
            {
                // ObjectType has no empty check, so when it is modifiable the caller's value
                // always replaces the default.
                _pColumnSetup.ObjectType.Value=pColumnSetup.ObjectType.Value;
                _pColumnSetup.ObjectType.Tag=pColumnSetup.ObjectType.Tag;
            }
            if (_pColumnSetup.LastModifyDate.Modifiable )
            {
                // The time, date and combined value are copied separately, each only when
                // non-empty. This lets a caller send just a date or just a time, and Value is
                // assigned last.
                if((pColumnSetup.LastModifyDate.TimeValue!=null) && (pColumnSetup.LastModifyDate.TimeValue!=""))
                {
                    _pColumnSetup.LastModifyDate.TimeValue=pColumnSetup.LastModifyDate.TimeValue;					
                }
                if((pColumnSetup.LastModifyDate.DateValue!=null) && (pColumnSetup.LastModifyDate.DateValue!=""))
                {
                    _pColumnSetup.LastModifyDate.DateValue=pColumnSetup.LastModifyDate.DateValue;					
                }
                if((pColumnSetup.LastModifyDate.Value!=null) && (pColumnSetup.LastModifyDate.Value!=""))
                {
                    _pColumnSetup.LastModifyDate.Value=pColumnSetup.LastModifyDate.Value;					
                }
                // The Tag is copied even when none of the three date strings was sent.
                _pColumnSetup.LastModifyDate.Tag=pColumnSetup.LastModifyDate.Tag;
            }
            if (_pColumnSetup.Owner.Modifiable )
            {
                // Owner follows the same rule as Name: an empty value keeps the default, and the
                // Tag is always copied.
                if((pColumnSetup.Owner.Value!=null) && (pColumnSetup.Owner.Value!=""))
                {
                    _pColumnSetup.Owner.Value=pColumnSetup.Owner.Value;					
                }
                _pColumnSetup.Owner.Tag=pColumnSetup.Owner.Tag;
            }
            if (_pColumnSetup.ReadAccess.Modifiable )
            {
                // ReadAccess follows the same rule as Name: an empty value keeps the default, and
                // the Tag is always copied.
                if((pColumnSetup.ReadAccess.Value!=null) && (pColumnSetup.ReadAccess.Value!=""))
                {
                    _pColumnSetup.ReadAccess.Value=pColumnSetup.ReadAccess.Value;					
                }
                _pColumnSetup.ReadAccess.Tag=pColumnSetup.ReadAccess.Tag;
            }
            if (_pColumnSetup.ColumnSetupId.Modifiable )
            {
                // ColumnSetupId, like ObjectType, is copied without an empty check when it is
                // modifiable.
                _pColumnSetup.ColumnSetupId.Value=pColumnSetup.ColumnSetupId.Value;
                _pColumnSetup.ColumnSetupId.Tag=pColumnSetup.ColumnSetupId.Tag;
            }
            // OwnerAddressBook is not gated by Modifiable. Only a null or empty string keeps the
            // fresh object's value.
            if((pColumnSetup.OwnerAddressBook!=null) && (pColumnSetup.OwnerAddressBook!=""))
            {
                _pColumnSetup.OwnerAddressBook=pColumnSetup.OwnerAddressBook;
            }
            // An MxException here skips every copy-back line below, so pColumnSetup keeps exactly
            // what the caller sent.
            columnSetupAccess.Insert( _pColumnSetup );
            // From here on, every field of pColumnSetup is overwritten from the business object.
            // This includes Modifiable, Mandatory, option list settings and length limits. The
            // reply therefore reflects the business object's rules, not the request.
            pColumnSetup.Name.Modifiable =_pColumnSetup.Name.Modifiable; 
            pColumnSetup.Name.MustBeUserOrGroupKey=_pColumnSetup.Name.MustBeUserOrGroupKey;
            pColumnSetup.Name.MustBeUserKey=_pColumnSetup.Name.MustBeUserKey;
            pColumnSetup.Name.MaximumCharacters =_pColumnSetup.Name.MaximumCharacters;
            pColumnSetup.Name.MinimumCharacters=_pColumnSetup.Name.MinimumCharacters;
            pColumnSetup.Name.Value =_pColumnSetup.Name.Value;
            pColumnSetup.Name.Key =_pColumnSetup.Name.Key;
            pColumnSetup.Name.OptionListDefined=_pColumnSetup.Name.OptionListDefined;
            pColumnSetup.Name.OptionListExclusive=_pColumnSetup.Name.OptionListExclusive;
            pColumnSetup.Name.Mandatory=_pColumnSetup.Name.Mandatory;
            pColumnSetup.Name.OptionListId=_pColumnSetup.Name.OptionListId;
            pColumnSetup.Name.ResourceId=_pColumnSetup.Name.ResourceId;
            pColumnSetup.Name.FieldLabel=_pColumnSetup.Name.FieldLabel;
            pColumnSetup.Name.FieldName=_pColumnSetup.Name.FieldName;
            pColumnSetup.Name.Tag=_pColumnSetup.Name.Tag;
            // ObjectType sends back MaximumValue and MinimumValue instead of the character limits
            // and user-key flags that the string fields carry.
            pColumnSetup.ObjectType.Modifiable =_pColumnSetup.ObjectType.Modifiable; 
            pColumnSetup.ObjectType.Value =_pColumnSetup.ObjectType.Value;
            pColumnSetup.ObjectType.MaximumValue =_pColumnSetup.ObjectType.MaximumValue;
            pColumnSetup.ObjectType.MinimumValue=_pColumnSetup.ObjectType.MinimumValue;
            pColumnSetup.ObjectType.Key =_pColumnSetup.ObjectType.Key;
            pColumnSetup.ObjectType.OptionListDefined=_pColumnSetup.ObjectType.OptionListDefined;
            pColumnSetup.ObjectType.OptionListExclusive=_pColumnSetup.ObjectType.OptionListExclusive;
            pColumnSetup.ObjectType.Mandatory=_pColumnSetup.ObjectType.Mandatory;
            pColumnSetup.ObjectType.OptionListId=_pColumnSetup.ObjectType.OptionListId;
            pColumnSetup.ObjectType.ResourceId=_pColumnSetup.ObjectType.ResourceId;
            pColumnSetup.ObjectType.FieldLabel=_pColumnSetup.ObjectType.FieldLabel;
            pColumnSetup.ObjectType.FieldName=_pColumnSetup.ObjectType.FieldName;
            pColumnSetup.ObjectType.Tag=_pColumnSetup.ObjectType.Tag;
            // The date field sends back NullPossible and all three value forms as they stand after
            // the insert.
            pColumnSetup.LastModifyDate.Modifiable =_pColumnSetup.LastModifyDate.Modifiable; 
            pColumnSetup.LastModifyDate.NullPossible=_pColumnSetup.LastModifyDate.NullPossible;
            pColumnSetup.LastModifyDate.TimeValue =_pColumnSetup.LastModifyDate.TimeValue;
            pColumnSetup.LastModifyDate.DateValue =_pColumnSetup.LastModifyDate.DateValue;
            pColumnSetup.LastModifyDate.Value =_pColumnSetup.LastModifyDate.Value;
            // The three patterns come from static MxDateTime members, not from the instance, so
            // every reply carries the same patterns.
            pColumnSetup.LastModifyDate.MxTimePattern=Valraria.Data.MxDateTime.MxTimePattern;
            pColumnSetup.LastModifyDate.MxDatePattern=Valraria.Data.MxDateTime.MxDatePattern;
            pColumnSetup.LastModifyDate.MxDateTimePattern=Valraria.Data.MxDateTime.MxDateTimePattern;
            pColumnSetup.LastModifyDate.Key =_pColumnSetup.LastModifyDate.Key;
            pColumnSetup.LastModifyDate.OptionListDefined=_pColumnSetup.LastModifyDate.OptionListDefined;
            pColumnSetup.LastModifyDate.OptionListExclusive=_pColumnSetup.LastModifyDate.OptionListExclusive;
            pColumnSetup.LastModifyDate.Mandatory=_pColumnSetup.LastModifyDate.Mandatory;
            pColumnSetup.LastModifyDate.OptionListId=_pColumnSetup.LastModifyDate.OptionListId;
            pColumnSetup.LastModifyDate.ResourceId=_pColumnSetup.LastModifyDate.ResourceId;
            pColumnSetup.LastModifyDate.FieldLabel=_pColumnSetup.LastModifyDate.FieldLabel;
            pColumnSetup.LastModifyDate.FieldName=_pColumnSetup.LastModifyDate.FieldName;
            pColumnSetup.LastModifyDate.Tag=_pColumnSetup.LastModifyDate.Tag;
            pColumnSetup.Owner.Modifiable =_pColumnSetup.Owner.Modifiable; 
            pColumnSetup.Owner.MustBeUserOrGroupKey=_pColumnSetup.Owner.MustBeUserOrGroupKey;
            pColumnSetup.Owner.MustBeUserKey=_pColumnSetup.Owner.MustBeUserKey;
            pColumnSetup.Owner.MaximumCharacters =_pColumnSetup.Owner.MaximumCharacters;
            pColumnSetup.Owner.MinimumCharacters=_pColumnSetup.Owner.MinimumCharacters;
            pColumnSetup.Owner.Value =_pColumnSetup.Owner.Value;
            pColumnSetup.Owner.Key =_pColumnSetup.Owner.Key;
            pColumnSetup.Owner.OptionListDefined=_pColumnSetup.Owner.OptionListDefined;
            pColumnSetup.Owner.OptionListExclusive=_pColumnSetup.Owner.OptionListExclusive;
            pColumnSetup.Owner.Mandatory=_pColumnSetup.Owner.Mandatory;
            pColumnSetup.Owner.OptionListId=_pColumnSetup.Owner.OptionListId;
            pColumnSetup.Owner.ResourceId=_pColumnSetup.Owner.ResourceId;
            pColumnSetup.Owner.FieldLabel=_pColumnSetup.Owner.FieldLabel;
            pColumnSetup.Owner.FieldName=_pColumnSetup.Owner.FieldName;
            pColumnSetup.Owner.Tag=_pColumnSetup.Owner.Tag;
            pColumnSetup.ReadAccess.Modifiable =_pColumnSetup.ReadAccess.Modifiable; 
            pColumnSetup.ReadAccess.MustBeUserOrGroupKey=_pColumnSetup.ReadAccess.MustBeUserOrGroupKey;
            pColumnSetup.ReadAccess.MustBeUserKey=_pColumnSetup.ReadAccess.MustBeUserKey;
            pColumnSetup.ReadAccess.MaximumCharacters =_pColumnSetup.ReadAccess.MaximumCharacters;
            pColumnSetup.ReadAccess.MinimumCharacters=_pColumnSetup.ReadAccess.MinimumCharacters;
            pColumnSetup.ReadAccess.Value =_pColumnSetup.ReadAccess.Value;
            pColumnSetup.ReadAccess.Key =_pColumnSetup.ReadAccess.Key;
            pColumnSetup.ReadAccess.OptionListDefined=_pColumnSetup.ReadAccess.OptionListDefined;
            pColumnSetup.ReadAccess.OptionListExclusive=_pColumnSetup.ReadAccess.OptionListExclusive;
            pColumnSetup.ReadAccess.Mandatory=_pColumnSetup.ReadAccess.Mandatory;
            pColumnSetup.ReadAccess.OptionListId=_pColumnSetup.ReadAccess.OptionListId;
            pColumnSetup.ReadAccess.ResourceId=_pColumnSetup.ReadAccess.ResourceId;
            pColumnSetup.ReadAccess.FieldLabel=_pColumnSetup.ReadAccess.FieldLabel;
            pColumnSetup.ReadAccess.FieldName=_pColumnSetup.ReadAccess.FieldName;
            pColumnSetup.ReadAccess.Tag=_pColumnSetup.ReadAccess.Tag;
            // ColumnSetupId is copied back like ObjectType, so whatever value it holds after
            // Insert reaches the caller.
            pColumnSetup.ColumnSetupId.Modifiable =_pColumnSetup.ColumnSetupId.Modifiable; 
            pColumnSetup.ColumnSetupId.Value =_pColumnSetup.ColumnSetupId.Value;
            pColumnSetup.ColumnSetupId.MaximumValue =_pColumnSetup.ColumnSetupId.MaximumValue;
            pColumnSetup.ColumnSetupId.MinimumValue=_pColumnSetup.ColumnSetupId.MinimumValue;
            pColumnSetup.ColumnSetupId.Key =_pColumnSetup.ColumnSetupId.Key;
            pColumnSetup.ColumnSetupId.OptionListDefined=_pColumnSetup.ColumnSetupId.OptionListDefined;
            pColumnSetup.ColumnSetupId.OptionListExclusive=_pColumnSetup.ColumnSetupId.OptionListExclusive;
            pColumnSetup.ColumnSetupId.Mandatory=_pColumnSetup.ColumnSetupId.Mandatory;
            pColumnSetup.ColumnSetupId.OptionListId=_pColumnSetup.ColumnSetupId.OptionListId;
            pColumnSetup.ColumnSetupId.ResourceId=_pColumnSetup.ColumnSetupId.ResourceId;
            pColumnSetup.ColumnSetupId.FieldLabel=_pColumnSetup.ColumnSetupId.FieldLabel;
            pColumnSetup.ColumnSetupId.FieldName=_pColumnSetup.ColumnSetupId.FieldName;
            pColumnSetup.ColumnSetupId.Tag=_pColumnSetup.ColumnSetupId.Tag;
            pColumnSetup.DisplayValue=_pColumnSetup.DisplayValue;
            // This key is read from a static ColumnSetup member, so it is the same on every reply
            // whatever the caller sent.
            pColumnSetup.QuotasViewColumnSetupKey= Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
            pColumnSetup.OwnerAddressBook=_pColumnSetup.OwnerAddressBook;
            // Key and OwnerAddressBook are read after Insert, so whatever Insert set on them
            // reaches the caller.
            pColumnSetup.Key=_pColumnSetup.Key;
        }
        catch(MxException mEx)
        {
            // On failure, errMsg is filled and the ref object is left as the caller sent it.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // Returns false only when an MxException was caught.
        return result;
    }

    #endregion EndPoint_3


    #region EndPoint_6

    /// <summary>
    /// Returns the last quarter's start date, as a string, from the customization access object.
    /// The incoming ReturnValue is ignored on success and kept unchanged if an MxException is
    /// raised.
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessGetLastQuarterStartDate( string sLoginString
        , ref string ReturnValue
        , out ErrorMessage errMsg )
    {
        // Starts true; only the catch block below changes it.
        bool result				= true;
        // This stays null on success.
        errMsg = null;
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            CustomizationAccess customizationAccess			= abMaster.CreateCustomizationAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            customizationAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
            ReturnValue = customizationAccess.GetLastQuarterStartDate(); 
        }
        catch(MxException mEx)
        {
            // On failure, ReturnValue was never assigned, so it still holds what the caller sent.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // Callers should read ReturnValue only when this is true.
        return result;
    }

    #endregion EndPoint_6

    #region EndPoint_8

    /// <summary>
    /// Passes fiscalYear through unchanged to GetQ4StartDate and returns its string result. No
    /// range check on fiscalYear happens in this method.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetQ4StartDate( string sLoginString
        , int fiscalYear
        , ref string ReturnValue
        , out ErrorMessage errMsg )
    {
        // Starts true and is cleared only by an MxException.
        bool result				= true;
        // This stays null unless an MxException is caught.
        errMsg = null;
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            ColoringRuleAccess coloringRuleAccess			= abMaster.CreateColoringRuleAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            coloringRuleAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
            ReturnValue = coloringRuleAccess.GetQ4StartDate( fiscalYear ); 
        }
        catch(MxException mEx)
        {
            // On failure, ReturnValue keeps the caller's input and errMsg carries the exception
            // text.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // The caller should check this flag before using ReturnValue.
        return result;
    }

    #endregion EndPoint_8

    #region EndPoint_9

    /// <summary>
    /// Returns the last quarter's end date, as a string, from the config setting access object. It
    /// follows the same pattern as the start date method above.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessGetLastQuarterEndDate( string sLoginString
        , ref string ReturnValue
        , out ErrorMessage errMsg )
    {
        // This stays true unless GetLastQuarterEndDate raises an MxException.
        bool result				= true;
        // This stays null on the success path.
        errMsg = null;
        try
        {
            //	instantiate an AddressBookMaster object
            AddressBookMaster abMaster		= GetAddressBookMaster();
            
            //	create the proper mx access object
            ConfigSettingAccess configSettingAccess			= abMaster.CreateConfigSettingAccess( sLoginString );
            //	override some values of the access object as populated from the login string
            //	this will enhance the overall execution speed
            configSettingAccess.PopulateFieldLabels		= false; // Get a MxField.FieldLabel (field title) only if you need it
            
            //	call the business object method
            ReturnValue = configSettingAccess.GetLastQuarterEndDate(); 
        }
        catch(MxException mEx)
        {
            // On failure, ReturnValue is left as the caller sent it.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail=mEx.ErrorDetail;
            errMsg.Message=mEx.ErrorMessage;
        }
        // A false result means ReturnValue was not set by this call.
        return result;
    }

    #endregion EndPoint_9




}
