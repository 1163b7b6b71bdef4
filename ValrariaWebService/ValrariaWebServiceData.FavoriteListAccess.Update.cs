/*
 * Exposes several web methods on a partial web service class. Each wraps one call into the
 * Valraria.Data layer and converts the result into the service's own wire types. Most methods get
 * an AddressBookMaster through GetAddressBookMaster, obtain an access object bound to the caller's
 * login string, turn PopulateFieldLabels off, and make a single call. Results go back through ref
 * parameters, and the bool return plus the out ErrorMessage report failure: an MxException is
 * caught and its detail and message are copied, while other exception types are not caught here.
 * The favorite-list update builds a fresh data-layer object from the client's copy, respecting
 * each field's Modifiable flag, then copies every field attribute back so the caller sees what the
 * data layer holds after the update.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Looks up a month name for a fiscal-year start month. It creates an MxAbAccess directly
    /// rather than through the address book master, so it takes no login string.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessGetMonthName(
        ref FiscalYearStartMonth month,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        // The status starts true and flips only in the catch. The out parameter is set to null
        // first because C# requires it to be assigned on every path, including success.
        bool returnStatus = true;
        errMsg = null;
            
        try
        {
			MxAbAccess objMxAbAccess = null; 
			objMxAbAccess = new MxAbAccess(); 
			objMxAbAccess.PopulateFieldLabels= false;
			// The ref value goes through a local typed explicitly as the data-layer month type
			// before it is handed to GetMonthName.
			Valraria.Data.FiscalYearStartMonth _month = month;			
			ReturnValue = objMxAbAccess.GetMonthName(_month); 
			// The local is written back into the ref parameter. GetMonthName receives it without
			// ref, so the call cannot reassign the variable itself.
			month = _month;
        }
        catch (MxException mxErr)
        {
            // Only MxException turns into a false result. Its ErrorDetail and ErrorMessage both go
            // to the client, and ReturnValue keeps whatever the caller sent in.
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

    /// <summary>
    /// Stores a byte array under a key and file name through an ArticleAccess created for the given
    /// login. Nothing comes back but the status and error.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessSetData(
        string sLoginString,
        string sKey,
        string sFilename,
        byte[] pArray,
        out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        AddressBookMaster AbMaster = null;
        ArticleAccess objArticleAccess = null;


        try
        {
        	// The master is fetched inside the try, so an MxException raised while getting it is
        	// also reported through errMsg rather than escaping.
        	AbMaster = GetAddressBookMaster();
			objArticleAccess = AbMaster.CreateArticleAccess(sLoginString);
			// Field labels are switched off before the call, as with every access object in this
			// class.
			objArticleAccess.PopulateFieldLabels= false;
			// The key, file name and bytes are passed on exactly as received. How null or empty
			// input is handled is left to SetData.
			objArticleAccess.SetData(sKey, sFilename, pArray); 
        }
        catch (MxException mxErr)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

    /// <summary>
    /// Fetches the rights for a group's user role and converts the data-layer RightList into an
    /// array of wire Right objects. Each entry gets the wire subtype that matches its exact runtime
    /// type.
    /// </summary>
    [WebMethod]
    public bool GroupAccessGetGroupUserRoleRights(
        string sLoginString,
        string groupKey,
        ref Right[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        AddressBookMaster AbMaster = null;
        
        GroupAccess objGroupAccess = null;
        RightList _ReturnValue = null;


        try
        {
        	AbMaster = GetAddressBookMaster();
			objGroupAccess = AbMaster.CreateGroupAccess(sLoginString);
			objGroupAccess.PopulateFieldLabels= false;
			
			_ReturnValue = objGroupAccess.GetGroupUserRoleRights(groupKey);
			// The array gets one slot per list entry so indexes stay aligned with the source. An
			// empty list yields an empty array.
			ReturnValue = new Right[_ReturnValue.Count];
			for (int i = 0; i < _ReturnValue.Count;i++ )
			{
				// A null entry stays null in the same slot rather than being dropped, so positions
				// still match the source list.
				if (_ReturnValue[i] == null)
				{
					ReturnValue[i] = null;
					continue;
				}
				else if (_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
				{
					// Matching uses GetType() == typeof(...), not is, so only the exact type hits
					// this branch. This branch copies Delete, Modify, Insert, Read and RightCode,
					// plus the base OwnerAddressBook and Key.
					ReturnValue[i] = new SecurityPermissions();
					(ReturnValue[i] as SecurityPermissions).Delete= (_ReturnValue[i] as Valraria.Data.SecurityPermissions).Delete;
					(ReturnValue[i] as SecurityPermissions).Modify= (_ReturnValue[i] as Valraria.Data.SecurityPermissions).Modify;
					(ReturnValue[i] as SecurityPermissions).Insert= (_ReturnValue[i] as Valraria.Data.SecurityPermissions).Insert;
					(ReturnValue[i] as SecurityPermissions).Read= (_ReturnValue[i] as Valraria.Data.SecurityPermissions).Read;
					(ReturnValue[i] as SecurityPermissions).RightCode= (_ReturnValue[i] as Valraria.Data.SecurityPermissions).RightCode;
					(ReturnValue[i] as SecurityPermissions).OwnerAddressBook = _ReturnValue[i].OwnerAddressBook;
					(ReturnValue[i] as SecurityPermissions).Key = _ReturnValue[i].Key;
				}
				else if (_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
				{
					// A printing right carries a single Access value plus RightCode, copied along
					// with the base OwnerAddressBook and Key.
					ReturnValue[i] = new SecurityPrinting();
					(ReturnValue[i] as SecurityPrinting).Access= (_ReturnValue[i] as Valraria.Data.SecurityPrinting).Access;
					(ReturnValue[i] as SecurityPrinting).RightCode= (_ReturnValue[i] as Valraria.Data.SecurityPrinting).RightCode;
					(ReturnValue[i] as SecurityPrinting).OwnerAddressBook = _ReturnValue[i].OwnerAddressBook;
					(ReturnValue[i] as SecurityPrinting).Key = _ReturnValue[i].Key;
				}
				else if (_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityRole))
				{
					// Role rights have the same shape as printing rights: Access and RightCode
					// plus the base fields.
					ReturnValue[i] = new SecurityRole();
					(ReturnValue[i] as SecurityRole).Access= (_ReturnValue[i] as Valraria.Data.SecurityRole).Access;
					(ReturnValue[i] as SecurityRole).RightCode= (_ReturnValue[i] as Valraria.Data.SecurityRole).RightCode;
					(ReturnValue[i] as SecurityRole).OwnerAddressBook = _ReturnValue[i].OwnerAddressBook;
					(ReturnValue[i] as SecurityRole).Key = _ReturnValue[i].Key;
				}
				else if (_ReturnValue[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
				{
					// Privilege rights also copy Access and RightCode plus the base fields.
					ReturnValue[i] = new SecurityPrivilege();
					(ReturnValue[i] as SecurityPrivilege).Access= (_ReturnValue[i] as Valraria.Data.SecurityPrivilege).Access;
					(ReturnValue[i] as SecurityPrivilege).RightCode= (_ReturnValue[i] as Valraria.Data.SecurityPrivilege).RightCode;
					(ReturnValue[i] as SecurityPrivilege).OwnerAddressBook = _ReturnValue[i].OwnerAddressBook;
					(ReturnValue[i] as SecurityPrivilege).Key = _ReturnValue[i].Key;
				}
				else 
				{
					// Any other runtime type, including a class derived from one of the four
					// above, becomes a plain Right. Only OwnerAddressBook and Key survive, and
					// subtype-specific values are dropped.
					ReturnValue[i] = new Right();
					ReturnValue[i].OwnerAddressBook = _ReturnValue[i].OwnerAddressBook;
					ReturnValue[i].Key = _ReturnValue[i].Key;
				}
			}
        }
        catch (MxException mxErr)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

    /// <summary>
    /// Saves a favorite list sent by the client and returns the stored state through the same ref
    /// parameter.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessUpdate(
        string sLoginString,
        ref FavoriteList pFavoriteList,
        out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        AddressBookMaster AbMaster = null;
        
        FavoriteListAccess objFavoriteListAccess = null;
        Valraria.Data.FavoriteList _favoriteList = null;


        try
        {
        	AbMaster = GetAddressBookMaster();
			objFavoriteListAccess = AbMaster.CreateFavoriteListAccess(sLoginString);
			objFavoriteListAccess.PopulateFieldLabels= false;
			
			// A new data-layer object is constructed, not loaded. Any field the steps below skip
			// keeps whatever the constructor gave it.
			_favoriteList =new Valraria.Data.FavoriteList();
			// The client's key is applied only when it is non-null and non-empty. With null or "",
			// the object keeps its constructor key.
			if (pFavoriteList.Key!= null && pFavoriteList.Key.Length >0)
			{
				_favoriteList.ResetKey(pFavoriteList.Key);
			}
			// Modifiable is read from the fresh data-layer object, not from the client's copy, so
			// a client cannot unlock a field. When it is false, the client's Value and Tag are
			// ignored. Value is copied only when non-null, while Tag is copied even when null.
			if (_favoriteList.Owner.Modifiable)
			{
				if (pFavoriteList.Owner.Value != null){
					_favoriteList.Owner.Value = pFavoriteList.Owner.Value;
				}
				_favoriteList.Owner.Tag = pFavoriteList.Owner.Tag;
			}
			if (_favoriteList.ReadAccess.Modifiable)
			{
				if (pFavoriteList.ReadAccess.Value != null){
					_favoriteList.ReadAccess.Value = pFavoriteList.ReadAccess.Value;
				}
				_favoriteList.ReadAccess.Tag = pFavoriteList.ReadAccess.Tag;
			}
			if (_favoriteList.Name.Modifiable)
			{
				if (pFavoriteList.Name.Value != null){
					_favoriteList.Name.Value = pFavoriteList.Name.Value;
				}
				_favoriteList.Name.Tag = pFavoriteList.Name.Tag;
			}
			if (_favoriteList.Creator.Modifiable)
			{
				if (pFavoriteList.Creator.Value != null){
					_favoriteList.Creator.Value = pFavoriteList.Creator.Value;
				}
				_favoriteList.Creator.Tag = pFavoriteList.Creator.Tag;
			}
			if (_favoriteList.CreationDate.Modifiable)
			{
				// The date's three parts are each copied only when non-null, in the order
				// TimeValue, DateValue, then Value. Tag follows unconditionally, as for the other
				// fields.
				if (pFavoriteList.CreationDate.TimeValue != null){
					_favoriteList.CreationDate.TimeValue = pFavoriteList.CreationDate.TimeValue;
				}
				if (pFavoriteList.CreationDate.DateValue != null){
					_favoriteList.CreationDate.DateValue = pFavoriteList.CreationDate.DateValue;
				}
				if (pFavoriteList.CreationDate.Value != null){
					_favoriteList.CreationDate.Value = pFavoriteList.CreationDate.Value;
				}
				_favoriteList.CreationDate.Tag = pFavoriteList.CreationDate.Tag;
			}
			if (_favoriteList.AssociatedColumnSetup.Modifiable)
			{
				if (pFavoriteList.AssociatedColumnSetup.Value != null){
					_favoriteList.AssociatedColumnSetup.Value = pFavoriteList.AssociatedColumnSetup.Value;
				}
				_favoriteList.AssociatedColumnSetup.Tag = pFavoriteList.AssociatedColumnSetup.Tag;
			}
			// OwnerAddressBook is not gated by any Modifiable flag. Any non-null value from the
			// client replaces the default.
			if (pFavoriteList.OwnerAddressBook != null){
				_favoriteList.OwnerAddressBook = pFavoriteList.OwnerAddressBook;
			}
			// Update is the only write to the data layer. If it throws MxException, the copy-back
			// below is skipped and pFavoriteList returns as the client sent it.
			objFavoriteListAccess.Update(_favoriteList);
			// From here each field's rules are copied back from the updated object: key
			// requirements, character limits, option-list settings, Mandatory, Modifiable, label
			// and name. Its Value, Key and Tag are copied too, so the client sees any change
			// Update made.
			pFavoriteList.Owner.MustBeUserOrGroupKey = _favoriteList.Owner.MustBeUserOrGroupKey;
			pFavoriteList.Owner.MustBeUserKey = _favoriteList.Owner.MustBeUserKey;
			pFavoriteList.Owner.MaximumCharacters = _favoriteList.Owner.MaximumCharacters;
			pFavoriteList.Owner.MinimumCharacters = _favoriteList.Owner.MinimumCharacters;
			pFavoriteList.Owner.Value = _favoriteList.Owner.Value;
			pFavoriteList.Owner.Key = _favoriteList.Owner.Key;
			pFavoriteList.Owner.OptionListDefined = _favoriteList.Owner.OptionListDefined;
			pFavoriteList.Owner.OptionListExclusive = _favoriteList.Owner.OptionListExclusive;
			pFavoriteList.Owner.Mandatory = _favoriteList.Owner.Mandatory;
			pFavoriteList.Owner.OptionListId = _favoriteList.Owner.OptionListId;
			pFavoriteList.Owner.ResourceId = _favoriteList.Owner.ResourceId;
			pFavoriteList.Owner.Modifiable = _favoriteList.Owner.Modifiable;
			pFavoriteList.Owner.FieldLabel = _favoriteList.Owner.FieldLabel;
			pFavoriteList.Owner.FieldName = _favoriteList.Owner.FieldName;
			pFavoriteList.Owner.Tag = _favoriteList.Owner.Tag;
			pFavoriteList.ReadAccess.MustBeUserOrGroupKey = _favoriteList.ReadAccess.MustBeUserOrGroupKey;
			pFavoriteList.ReadAccess.MustBeUserKey = _favoriteList.ReadAccess.MustBeUserKey;
			pFavoriteList.ReadAccess.MaximumCharacters = _favoriteList.ReadAccess.MaximumCharacters;
			pFavoriteList.ReadAccess.MinimumCharacters = _favoriteList.ReadAccess.MinimumCharacters;
			pFavoriteList.ReadAccess.Value = _favoriteList.ReadAccess.Value;
			pFavoriteList.ReadAccess.Key = _favoriteList.ReadAccess.Key;
			pFavoriteList.ReadAccess.OptionListDefined = _favoriteList.ReadAccess.OptionListDefined;
			pFavoriteList.ReadAccess.OptionListExclusive = _favoriteList.ReadAccess.OptionListExclusive;
			pFavoriteList.ReadAccess.Mandatory = _favoriteList.ReadAccess.Mandatory;
			pFavoriteList.ReadAccess.OptionListId = _favoriteList.ReadAccess.OptionListId;
			pFavoriteList.ReadAccess.ResourceId = _favoriteList.ReadAccess.ResourceId;
			pFavoriteList.ReadAccess.Modifiable = _favoriteList.ReadAccess.Modifiable;
			pFavoriteList.ReadAccess.FieldLabel = _favoriteList.ReadAccess.FieldLabel;
			pFavoriteList.ReadAccess.FieldName = _favoriteList.ReadAccess.FieldName;
			pFavoriteList.ReadAccess.Tag = _favoriteList.ReadAccess.Tag;
			pFavoriteList.Name.MustBeUserOrGroupKey = _favoriteList.Name.MustBeUserOrGroupKey;
			pFavoriteList.Name.MustBeUserKey = _favoriteList.Name.MustBeUserKey;
			pFavoriteList.Name.MaximumCharacters = _favoriteList.Name.MaximumCharacters;
			pFavoriteList.Name.MinimumCharacters = _favoriteList.Name.MinimumCharacters;
			pFavoriteList.Name.Value = _favoriteList.Name.Value;
			pFavoriteList.Name.Key = _favoriteList.Name.Key;
			pFavoriteList.Name.OptionListDefined = _favoriteList.Name.OptionListDefined;
			pFavoriteList.Name.OptionListExclusive = _favoriteList.Name.OptionListExclusive;
			pFavoriteList.Name.Mandatory = _favoriteList.Name.Mandatory;
			pFavoriteList.Name.OptionListId = _favoriteList.Name.OptionListId;
			pFavoriteList.Name.ResourceId = _favoriteList.Name.ResourceId;
			pFavoriteList.Name.Modifiable = _favoriteList.Name.Modifiable;
			pFavoriteList.Name.FieldLabel = _favoriteList.Name.FieldLabel;
			pFavoriteList.Name.FieldName = _favoriteList.Name.FieldName;
			pFavoriteList.Name.Tag = _favoriteList.Name.Tag;
			pFavoriteList.Creator.MustBeUserOrGroupKey = _favoriteList.Creator.MustBeUserOrGroupKey;
			pFavoriteList.Creator.MustBeUserKey = _favoriteList.Creator.MustBeUserKey;
			pFavoriteList.Creator.MaximumCharacters = _favoriteList.Creator.MaximumCharacters;
			pFavoriteList.Creator.MinimumCharacters = _favoriteList.Creator.MinimumCharacters;
			pFavoriteList.Creator.Value = _favoriteList.Creator.Value;
			pFavoriteList.Creator.Key = _favoriteList.Creator.Key;
			pFavoriteList.Creator.OptionListDefined = _favoriteList.Creator.OptionListDefined;
			pFavoriteList.Creator.OptionListExclusive = _favoriteList.Creator.OptionListExclusive;
			pFavoriteList.Creator.Mandatory = _favoriteList.Creator.Mandatory;
			pFavoriteList.Creator.OptionListId = _favoriteList.Creator.OptionListId;
			pFavoriteList.Creator.ResourceId = _favoriteList.Creator.ResourceId;
			pFavoriteList.Creator.Modifiable = _favoriteList.Creator.Modifiable;
			pFavoriteList.Creator.FieldLabel = _favoriteList.Creator.FieldLabel;
			pFavoriteList.Creator.FieldName = _favoriteList.Creator.FieldName;
			pFavoriteList.Creator.Tag = _favoriteList.Creator.Tag;
			// The creation date has no key or character-length rules. It carries NullPossible and
			// its separate time, date and combined values instead.
			pFavoriteList.CreationDate.NullPossible = _favoriteList.CreationDate.NullPossible;
			pFavoriteList.CreationDate.TimeValue = _favoriteList.CreationDate.TimeValue;
			pFavoriteList.CreationDate.DateValue = _favoriteList.CreationDate.DateValue;
			pFavoriteList.CreationDate.Value = _favoriteList.CreationDate.Value;
			// The three pattern strings come from static members of MxDateTime, not from this
			// object, so every returned date carries the same patterns.
			pFavoriteList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pFavoriteList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pFavoriteList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pFavoriteList.CreationDate.Key = _favoriteList.CreationDate.Key;
			pFavoriteList.CreationDate.OptionListDefined = _favoriteList.CreationDate.OptionListDefined;
			pFavoriteList.CreationDate.OptionListExclusive = _favoriteList.CreationDate.OptionListExclusive;
			pFavoriteList.CreationDate.Mandatory = _favoriteList.CreationDate.Mandatory;
			pFavoriteList.CreationDate.OptionListId = _favoriteList.CreationDate.OptionListId;
			pFavoriteList.CreationDate.ResourceId = _favoriteList.CreationDate.ResourceId;
			pFavoriteList.CreationDate.Modifiable = _favoriteList.CreationDate.Modifiable;
			pFavoriteList.CreationDate.FieldLabel = _favoriteList.CreationDate.FieldLabel;
			pFavoriteList.CreationDate.FieldName = _favoriteList.CreationDate.FieldName;
			pFavoriteList.CreationDate.Tag = _favoriteList.CreationDate.Tag;
			pFavoriteList.AssociatedColumnSetup.MustBeUserOrGroupKey = _favoriteList.AssociatedColumnSetup.MustBeUserOrGroupKey;
			pFavoriteList.AssociatedColumnSetup.MustBeUserKey = _favoriteList.AssociatedColumnSetup.MustBeUserKey;
			pFavoriteList.AssociatedColumnSetup.MaximumCharacters = _favoriteList.AssociatedColumnSetup.MaximumCharacters;
			pFavoriteList.AssociatedColumnSetup.MinimumCharacters = _favoriteList.AssociatedColumnSetup.MinimumCharacters;
			pFavoriteList.AssociatedColumnSetup.Value = _favoriteList.AssociatedColumnSetup.Value;
			pFavoriteList.AssociatedColumnSetup.Key = _favoriteList.AssociatedColumnSetup.Key;
			pFavoriteList.AssociatedColumnSetup.OptionListDefined = _favoriteList.AssociatedColumnSetup.OptionListDefined;
			pFavoriteList.AssociatedColumnSetup.OptionListExclusive = _favoriteList.AssociatedColumnSetup.OptionListExclusive;
			pFavoriteList.AssociatedColumnSetup.Mandatory = _favoriteList.AssociatedColumnSetup.Mandatory;
			pFavoriteList.AssociatedColumnSetup.OptionListId = _favoriteList.AssociatedColumnSetup.OptionListId;
			pFavoriteList.AssociatedColumnSetup.ResourceId = _favoriteList.AssociatedColumnSetup.ResourceId;
			pFavoriteList.AssociatedColumnSetup.Modifiable = _favoriteList.AssociatedColumnSetup.Modifiable;
			pFavoriteList.AssociatedColumnSetup.FieldLabel = _favoriteList.AssociatedColumnSetup.FieldLabel;
			pFavoriteList.AssociatedColumnSetup.FieldName = _favoriteList.AssociatedColumnSetup.FieldName;
			pFavoriteList.AssociatedColumnSetup.Tag = _favoriteList.AssociatedColumnSetup.Tag;
			// AssociatedColumnSetupName and DisplayName are only copied out, never in. They are
			// whatever the data object reports after Update.
			pFavoriteList.AssociatedColumnSetupName = _favoriteList.AssociatedColumnSetupName;
			pFavoriteList.DisplayName = _favoriteList.DisplayName;
			pFavoriteList.OwnerAddressBook = _favoriteList.OwnerAddressBook;
			// The key is copied back last. A caller that sent an empty key receives the key the
			// object holds after Update.
			pFavoriteList.Key = _favoriteList.Key;
        }
        catch (MxException mxErr)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

    /// <summary>
    /// Clears customization strings for a login by passing the login string straight to the master.
    /// Unlike the other calls, no access object is created.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterClearCustomizationStrs(
        string loginString,
        out ErrorMessage errMsg)
    {
        bool returnStatus = true;
        errMsg = null;
        AddressBookMaster AbMaster = null;

        try
        {
        	AbMaster = GetAddressBookMaster();
			AbMaster.ClearCustomizationStrs(loginString); 
        }
        catch (MxException mxErr)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

    /// <summary>
    /// Counts the opportunities visible in a favorite list for the given login.
    /// </summary>
    [WebMethod]
    public bool FavoriteListAccessGetNumberOfVisibleOpportunities(
        string sLoginString,
        string sFavoriteListKey,
        ref int ReturnValue,
        out ErrorMessage errMsg)
    {
        // ReturnValue is assigned only on success, so after an MxException the caller's ref int
        // keeps the value it sent.
        bool returnStatus = true;
        errMsg = null;
        AddressBookMaster AbMaster = null;
        
        FavoriteListAccess objFavoriteListAccess = null;


        try
        {
        	AbMaster = GetAddressBookMaster();
			objFavoriteListAccess = AbMaster.CreateFavoriteListAccess(sLoginString);
			objFavoriteListAccess.PopulateFieldLabels= false;
			// The favorite list key is passed through unchecked. An empty or unknown key is left
			// for GetNumberOfVisibleOpportunities to handle or report.
			ReturnValue = objFavoriteListAccess.GetNumberOfVisibleOpportunities(sFavoriteListKey); 
        }
        catch (MxException mxErr)
        {
            returnStatus = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxErr.ErrorDetail;
            errMsg.Message = mxErr.ErrorMessage;
        }

        return returnStatus;                        
    }

}
