/*
 * Exposes data-layer operations as SOAP web methods on a partial web service class, each method a
 * thin wrapper around one Valraria.Data call. Most methods get an AddressBookMaster from
 * GetAddressBookMaster, use it to build an access object tied to the caller's login string, switch
 * off PopulateFieldLabels, make the call, and copy the result into a ref parameter. A few call
 * static members or construct MxAbAccess directly, with no login string at all. Every method
 * reports failure the same way: an MxException becomes a false return plus an ErrorMessage
 * carrying its detail and message, while any other exception is not caught. The update method maps
 * a client-side KeyFieldDefinitionList onto a server-side one, saves it, then copies the saved
 * state back into the caller's object.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	#region Valraria.Data.UdfAccess.UpdateKeyFieldDefinitionList

    /// <summary>
    /// Builds a fresh server-side list from the caller's object, copying only fields the server
    /// object marks as Modifiable and only non-null values, then calls
    /// UpdateKeyFieldDefinitionList. After the update it writes every property of every field back
    /// into KeyFieldDefList, including constraints the caller never sent, so the ref parameter
    /// returns what the server holds. Returns true on success; on an MxException it returns false
    /// with errMsg filled in and KeyFieldDefList left as received.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUpdateKeyFieldDefinitionList(string sLoginString, ref KeyFieldDefinitionList KeyFieldDefList, out ErrorMessage errMsg)
    {
        // Stays true unless the MxException handler runs; no other path sets it to false.
        bool ret = true;
        // The out parameter has to be assigned on every path, so it starts as null and only the
        // catch block replaces it; callers can treat a null errMsg as success.
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess objAccess = SC.CreateUdfAccess(sLoginString);
            // Set before the access object is used, the same step every access-object method in
            // this class takes.
            objAccess.PopulateFieldLabels = false;

            #region Create mSvrKeyFieldDefinitionList object
			// Starts from a new server-side object, so nothing from the caller reaches the update
			// except what the block below copies explicitly.
			Valraria.Data.KeyFieldDefinitionList mSvrKeyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
			// A null or empty Key skips ResetKey and leaves the new object's own key in place; for
			// example, Key = "" takes this branch as false.
			if( KeyFieldDefList.Key != null && KeyFieldDefList.Key.Length > 0 )
			{
				mSvrKeyFieldDefinitionList.ResetKey(KeyFieldDefList.Key);
			}

			// The Modifiable flag is read from the server object as it stands after construction
			// and ResetKey, not from the caller's copy, so a caller setting Modifiable = true on
			// its side does not get a field written.
			if( mSvrKeyFieldDefinitionList.Owner.Modifiable)
			{
				// A null Value keeps the server object's existing value instead of clearing it,
				// while Tag just below is copied even when it is null.
				if (KeyFieldDefList.Owner.Value != null)
				{
					mSvrKeyFieldDefinitionList.Owner.Value = KeyFieldDefList.Owner.Value;
				}
				mSvrKeyFieldDefinitionList.Owner.Tag = KeyFieldDefList.Owner.Tag;
			}
			// Same rule as Owner: gated on the server's Modifiable, Value copied only when
			// non-null, Tag always copied.
			if( mSvrKeyFieldDefinitionList.Name.Modifiable)
			{
				if (KeyFieldDefList.Name.Value != null)
				{
					mSvrKeyFieldDefinitionList.Name.Value = KeyFieldDefList.Name.Value;
				}
				mSvrKeyFieldDefinitionList.Name.Tag = KeyFieldDefList.Name.Tag;
			}
			// Creator follows the Owner pattern: nothing is copied unless the server object marks
			// it Modifiable.
			if( mSvrKeyFieldDefinitionList.Creator.Modifiable)
			{
				if (KeyFieldDefList.Creator.Value != null)
				{
					mSvrKeyFieldDefinitionList.Creator.Value = KeyFieldDefList.Creator.Value;
				}
				mSvrKeyFieldDefinitionList.Creator.Tag = KeyFieldDefList.Creator.Tag;
			}
			// RequestedBy is mapped with the same Modifiable gate and null check as the other text
			// fields.
			if( mSvrKeyFieldDefinitionList.RequestedBy.Modifiable)
			{
				if (KeyFieldDefList.RequestedBy.Value != null)
				{
					mSvrKeyFieldDefinitionList.RequestedBy.Value = KeyFieldDefList.RequestedBy.Value;
				}
				mSvrKeyFieldDefinitionList.RequestedBy.Tag = KeyFieldDefList.RequestedBy.Tag;
			}
			// Date fields carry three value parts; each is copied only when non-null, in the order
			// TimeValue, DateValue, Value, so keeping this order keeps whichever setter runs last
			// unchanged.
			if( mSvrKeyFieldDefinitionList.CreationDate.Modifiable)
			{
				if (KeyFieldDefList.CreationDate.TimeValue != null)
				{
					mSvrKeyFieldDefinitionList.CreationDate.TimeValue = KeyFieldDefList.CreationDate.TimeValue;
				}
				if (KeyFieldDefList.CreationDate.DateValue != null)
				{
					mSvrKeyFieldDefinitionList.CreationDate.DateValue = KeyFieldDefList.CreationDate.DateValue;
				}
				if (KeyFieldDefList.CreationDate.Value != null)
				{
					mSvrKeyFieldDefinitionList.CreationDate.Value = KeyFieldDefList.CreationDate.Value;
				}
				mSvrKeyFieldDefinitionList.CreationDate.Tag = KeyFieldDefList.CreationDate.Tag;
			}
			// Same three-part, null-skipping copy as CreationDate, gated on the server's
			// Modifiable flag.
			if( mSvrKeyFieldDefinitionList.LastModifiedDate.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedDate.TimeValue != null)
				{
					mSvrKeyFieldDefinitionList.LastModifiedDate.TimeValue = KeyFieldDefList.LastModifiedDate.TimeValue;
				}
				if (KeyFieldDefList.LastModifiedDate.DateValue != null)
				{
					mSvrKeyFieldDefinitionList.LastModifiedDate.DateValue = KeyFieldDefList.LastModifiedDate.DateValue;
				}
				if (KeyFieldDefList.LastModifiedDate.Value != null)
				{
					mSvrKeyFieldDefinitionList.LastModifiedDate.Value = KeyFieldDefList.LastModifiedDate.Value;
				}
				mSvrKeyFieldDefinitionList.LastModifiedDate.Tag = KeyFieldDefList.LastModifiedDate.Tag;
			}
			// LastModifiedBy uses the plain text-field pattern: non-null Value, then Tag
			// unconditionally.
			if( mSvrKeyFieldDefinitionList.LastModifiedBy.Modifiable)
			{
				if (KeyFieldDefList.LastModifiedBy.Value != null)
				{
					mSvrKeyFieldDefinitionList.LastModifiedBy.Value = KeyFieldDefList.LastModifiedBy.Value;
				}
				mSvrKeyFieldDefinitionList.LastModifiedBy.Tag = KeyFieldDefList.LastModifiedBy.Tag;
			}

			// OwnerAddressBook has no Modifiable gate; it is taken from the caller whenever it is
			// non-null.
			if( KeyFieldDefList.OwnerAddressBook != null )
			{
				mSvrKeyFieldDefinitionList.OwnerAddressBook = KeyFieldDefList.OwnerAddressBook;
			}

			#endregion

			// If this throws an MxException, none of the copy-back below runs, so the caller's
			// object comes back exactly as it was sent.
			objAccess.UpdateKeyFieldDefinitionList(mSvrKeyFieldDefinitionList);
			
						// Copy-back overwrites every property unconditionally, including Value and
						// Tag with null if the server holds null, and brings out constraints such
						// as Maximum/MinimumCharacters and option-list settings that the inbound
						// mapping never touched.
						KeyFieldDefList.Owner.MustBeUserOrGroupKey = mSvrKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
			KeyFieldDefList.Owner.MustBeUserKey = mSvrKeyFieldDefinitionList.Owner.MustBeUserKey;
			KeyFieldDefList.Owner.MaximumCharacters = mSvrKeyFieldDefinitionList.Owner.MaximumCharacters;
			KeyFieldDefList.Owner.MinimumCharacters = mSvrKeyFieldDefinitionList.Owner.MinimumCharacters;
			KeyFieldDefList.Owner.Value = mSvrKeyFieldDefinitionList.Owner.Value;
			KeyFieldDefList.Owner.Key = mSvrKeyFieldDefinitionList.Owner.Key;
			KeyFieldDefList.Owner.OptionListDefined = mSvrKeyFieldDefinitionList.Owner.OptionListDefined;
			KeyFieldDefList.Owner.OptionListExclusive = mSvrKeyFieldDefinitionList.Owner.OptionListExclusive;
			KeyFieldDefList.Owner.Mandatory = mSvrKeyFieldDefinitionList.Owner.Mandatory;
			KeyFieldDefList.Owner.OptionListId = mSvrKeyFieldDefinitionList.Owner.OptionListId;
			KeyFieldDefList.Owner.ResourceId = mSvrKeyFieldDefinitionList.Owner.ResourceId;
			KeyFieldDefList.Owner.Modifiable = mSvrKeyFieldDefinitionList.Owner.Modifiable;
			KeyFieldDefList.Owner.FieldLabel = mSvrKeyFieldDefinitionList.Owner.FieldLabel;
			KeyFieldDefList.Owner.FieldName = mSvrKeyFieldDefinitionList.Owner.FieldName;
			KeyFieldDefList.Owner.Tag = mSvrKeyFieldDefinitionList.Owner.Tag;
			// Name gets the same full property copy as Owner, field by field.
			KeyFieldDefList.Name.MustBeUserOrGroupKey = mSvrKeyFieldDefinitionList.Name.MustBeUserOrGroupKey;
			KeyFieldDefList.Name.MustBeUserKey = mSvrKeyFieldDefinitionList.Name.MustBeUserKey;
			KeyFieldDefList.Name.MaximumCharacters = mSvrKeyFieldDefinitionList.Name.MaximumCharacters;
			KeyFieldDefList.Name.MinimumCharacters = mSvrKeyFieldDefinitionList.Name.MinimumCharacters;
			KeyFieldDefList.Name.Value = mSvrKeyFieldDefinitionList.Name.Value;
			KeyFieldDefList.Name.Key = mSvrKeyFieldDefinitionList.Name.Key;
			KeyFieldDefList.Name.OptionListDefined = mSvrKeyFieldDefinitionList.Name.OptionListDefined;
			KeyFieldDefList.Name.OptionListExclusive = mSvrKeyFieldDefinitionList.Name.OptionListExclusive;
			KeyFieldDefList.Name.Mandatory = mSvrKeyFieldDefinitionList.Name.Mandatory;
			KeyFieldDefList.Name.OptionListId = mSvrKeyFieldDefinitionList.Name.OptionListId;
			KeyFieldDefList.Name.ResourceId = mSvrKeyFieldDefinitionList.Name.ResourceId;
			KeyFieldDefList.Name.Modifiable = mSvrKeyFieldDefinitionList.Name.Modifiable;
			KeyFieldDefList.Name.FieldLabel = mSvrKeyFieldDefinitionList.Name.FieldLabel;
			KeyFieldDefList.Name.FieldName = mSvrKeyFieldDefinitionList.Name.FieldName;
			KeyFieldDefList.Name.Tag = mSvrKeyFieldDefinitionList.Name.Tag;
			// Creator's copy-back includes its Key and ResourceId as the server holds them after
			// the update.
			KeyFieldDefList.Creator.MustBeUserOrGroupKey = mSvrKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
			KeyFieldDefList.Creator.MustBeUserKey = mSvrKeyFieldDefinitionList.Creator.MustBeUserKey;
			KeyFieldDefList.Creator.MaximumCharacters = mSvrKeyFieldDefinitionList.Creator.MaximumCharacters;
			KeyFieldDefList.Creator.MinimumCharacters = mSvrKeyFieldDefinitionList.Creator.MinimumCharacters;
			KeyFieldDefList.Creator.Value = mSvrKeyFieldDefinitionList.Creator.Value;
			KeyFieldDefList.Creator.Key = mSvrKeyFieldDefinitionList.Creator.Key;
			KeyFieldDefList.Creator.OptionListDefined = mSvrKeyFieldDefinitionList.Creator.OptionListDefined;
			KeyFieldDefList.Creator.OptionListExclusive = mSvrKeyFieldDefinitionList.Creator.OptionListExclusive;
			KeyFieldDefList.Creator.Mandatory = mSvrKeyFieldDefinitionList.Creator.Mandatory;
			KeyFieldDefList.Creator.OptionListId = mSvrKeyFieldDefinitionList.Creator.OptionListId;
			KeyFieldDefList.Creator.ResourceId = mSvrKeyFieldDefinitionList.Creator.ResourceId;
			KeyFieldDefList.Creator.Modifiable = mSvrKeyFieldDefinitionList.Creator.Modifiable;
			KeyFieldDefList.Creator.FieldLabel = mSvrKeyFieldDefinitionList.Creator.FieldLabel;
			KeyFieldDefList.Creator.FieldName = mSvrKeyFieldDefinitionList.Creator.FieldName;
			KeyFieldDefList.Creator.Tag = mSvrKeyFieldDefinitionList.Creator.Tag;
			// RequestedBy copy-back follows the same property list as the other text fields.
			KeyFieldDefList.RequestedBy.MustBeUserOrGroupKey = mSvrKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
			KeyFieldDefList.RequestedBy.MustBeUserKey = mSvrKeyFieldDefinitionList.RequestedBy.MustBeUserKey;
			KeyFieldDefList.RequestedBy.MaximumCharacters = mSvrKeyFieldDefinitionList.RequestedBy.MaximumCharacters;
			KeyFieldDefList.RequestedBy.MinimumCharacters = mSvrKeyFieldDefinitionList.RequestedBy.MinimumCharacters;
			KeyFieldDefList.RequestedBy.Value = mSvrKeyFieldDefinitionList.RequestedBy.Value;
			KeyFieldDefList.RequestedBy.Key = mSvrKeyFieldDefinitionList.RequestedBy.Key;
			KeyFieldDefList.RequestedBy.OptionListDefined = mSvrKeyFieldDefinitionList.RequestedBy.OptionListDefined;
			KeyFieldDefList.RequestedBy.OptionListExclusive = mSvrKeyFieldDefinitionList.RequestedBy.OptionListExclusive;
			KeyFieldDefList.RequestedBy.Mandatory = mSvrKeyFieldDefinitionList.RequestedBy.Mandatory;
			KeyFieldDefList.RequestedBy.OptionListId = mSvrKeyFieldDefinitionList.RequestedBy.OptionListId;
			KeyFieldDefList.RequestedBy.ResourceId = mSvrKeyFieldDefinitionList.RequestedBy.ResourceId;
			KeyFieldDefList.RequestedBy.Modifiable = mSvrKeyFieldDefinitionList.RequestedBy.Modifiable;
			KeyFieldDefList.RequestedBy.FieldLabel = mSvrKeyFieldDefinitionList.RequestedBy.FieldLabel;
			KeyFieldDefList.RequestedBy.FieldName = mSvrKeyFieldDefinitionList.RequestedBy.FieldName;
			KeyFieldDefList.RequestedBy.Tag = mSvrKeyFieldDefinitionList.RequestedBy.Tag;
			// Date fields expose NullPossible instead of the user/group key and character-length
			// properties the text fields carry.
			KeyFieldDefList.CreationDate.NullPossible = mSvrKeyFieldDefinitionList.CreationDate.NullPossible;
			KeyFieldDefList.CreationDate.TimeValue = mSvrKeyFieldDefinitionList.CreationDate.TimeValue;
			KeyFieldDefList.CreationDate.DateValue = mSvrKeyFieldDefinitionList.CreationDate.DateValue;
			KeyFieldDefList.CreationDate.Value = mSvrKeyFieldDefinitionList.CreationDate.Value;
			// The three pattern strings come from static members of MxDateTime rather than from
			// the server object, so every date field gets the same patterns regardless of its own
			// state.
			KeyFieldDefList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			KeyFieldDefList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			KeyFieldDefList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			KeyFieldDefList.CreationDate.Key = mSvrKeyFieldDefinitionList.CreationDate.Key;
			KeyFieldDefList.CreationDate.OptionListDefined = mSvrKeyFieldDefinitionList.CreationDate.OptionListDefined;
			KeyFieldDefList.CreationDate.OptionListExclusive = mSvrKeyFieldDefinitionList.CreationDate.OptionListExclusive;
			KeyFieldDefList.CreationDate.Mandatory = mSvrKeyFieldDefinitionList.CreationDate.Mandatory;
			KeyFieldDefList.CreationDate.OptionListId = mSvrKeyFieldDefinitionList.CreationDate.OptionListId;
			KeyFieldDefList.CreationDate.ResourceId = mSvrKeyFieldDefinitionList.CreationDate.ResourceId;
			KeyFieldDefList.CreationDate.Modifiable = mSvrKeyFieldDefinitionList.CreationDate.Modifiable;
			KeyFieldDefList.CreationDate.FieldLabel = mSvrKeyFieldDefinitionList.CreationDate.FieldLabel;
			KeyFieldDefList.CreationDate.FieldName = mSvrKeyFieldDefinitionList.CreationDate.FieldName;
			KeyFieldDefList.CreationDate.Tag = mSvrKeyFieldDefinitionList.CreationDate.Tag;
			// LastModifiedDate is copied back with the same property set and static patterns as
			// CreationDate.
			KeyFieldDefList.LastModifiedDate.NullPossible = mSvrKeyFieldDefinitionList.LastModifiedDate.NullPossible;
			KeyFieldDefList.LastModifiedDate.TimeValue = mSvrKeyFieldDefinitionList.LastModifiedDate.TimeValue;
			KeyFieldDefList.LastModifiedDate.DateValue = mSvrKeyFieldDefinitionList.LastModifiedDate.DateValue;
			KeyFieldDefList.LastModifiedDate.Value = mSvrKeyFieldDefinitionList.LastModifiedDate.Value;
			KeyFieldDefList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			KeyFieldDefList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			KeyFieldDefList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			KeyFieldDefList.LastModifiedDate.Key = mSvrKeyFieldDefinitionList.LastModifiedDate.Key;
			KeyFieldDefList.LastModifiedDate.OptionListDefined = mSvrKeyFieldDefinitionList.LastModifiedDate.OptionListDefined;
			KeyFieldDefList.LastModifiedDate.OptionListExclusive = mSvrKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
			KeyFieldDefList.LastModifiedDate.Mandatory = mSvrKeyFieldDefinitionList.LastModifiedDate.Mandatory;
			KeyFieldDefList.LastModifiedDate.OptionListId = mSvrKeyFieldDefinitionList.LastModifiedDate.OptionListId;
			KeyFieldDefList.LastModifiedDate.ResourceId = mSvrKeyFieldDefinitionList.LastModifiedDate.ResourceId;
			KeyFieldDefList.LastModifiedDate.Modifiable = mSvrKeyFieldDefinitionList.LastModifiedDate.Modifiable;
			KeyFieldDefList.LastModifiedDate.FieldLabel = mSvrKeyFieldDefinitionList.LastModifiedDate.FieldLabel;
			KeyFieldDefList.LastModifiedDate.FieldName = mSvrKeyFieldDefinitionList.LastModifiedDate.FieldName;
			KeyFieldDefList.LastModifiedDate.Tag = mSvrKeyFieldDefinitionList.LastModifiedDate.Tag;
			// LastModifiedBy copy-back is the last per-field block, with the same properties as
			// the other text fields.
			KeyFieldDefList.LastModifiedBy.MustBeUserOrGroupKey = mSvrKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
			KeyFieldDefList.LastModifiedBy.MustBeUserKey = mSvrKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
			KeyFieldDefList.LastModifiedBy.MaximumCharacters = mSvrKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
			KeyFieldDefList.LastModifiedBy.MinimumCharacters = mSvrKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
			KeyFieldDefList.LastModifiedBy.Value = mSvrKeyFieldDefinitionList.LastModifiedBy.Value;
			KeyFieldDefList.LastModifiedBy.Key = mSvrKeyFieldDefinitionList.LastModifiedBy.Key;
			KeyFieldDefList.LastModifiedBy.OptionListDefined = mSvrKeyFieldDefinitionList.LastModifiedBy.OptionListDefined;
			KeyFieldDefList.LastModifiedBy.OptionListExclusive = mSvrKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
			KeyFieldDefList.LastModifiedBy.Mandatory = mSvrKeyFieldDefinitionList.LastModifiedBy.Mandatory;
			KeyFieldDefList.LastModifiedBy.OptionListId = mSvrKeyFieldDefinitionList.LastModifiedBy.OptionListId;
			KeyFieldDefList.LastModifiedBy.ResourceId = mSvrKeyFieldDefinitionList.LastModifiedBy.ResourceId;
			KeyFieldDefList.LastModifiedBy.Modifiable = mSvrKeyFieldDefinitionList.LastModifiedBy.Modifiable;
			KeyFieldDefList.LastModifiedBy.FieldLabel = mSvrKeyFieldDefinitionList.LastModifiedBy.FieldLabel;
			KeyFieldDefList.LastModifiedBy.FieldName = mSvrKeyFieldDefinitionList.LastModifiedBy.FieldName;
			KeyFieldDefList.LastModifiedBy.Tag = mSvrKeyFieldDefinitionList.LastModifiedBy.Tag;
			// DisplayName only flows outward; the inbound mapping never copies it from the caller.
			KeyFieldDefList.DisplayName = mSvrKeyFieldDefinitionList.DisplayName;
			// Unlike the inbound copy, this assignment has no null check and can set the caller's
			// OwnerAddressBook to null.
			KeyFieldDefList.OwnerAddressBook = mSvrKeyFieldDefinitionList.OwnerAddressBook;
		
			// Key is copied last, so the caller receives the key the server object holds after the
			// update, whether it came from ResetKey or was left at its default.
			KeyFieldDefList.Key = mSvrKeyFieldDefinitionList.Key;
		}
        catch(MxException e)
        {
            // Only MxException is translated into a false return; its ErrorDetail and ErrorMessage
            // go into the new ErrorMessage unchanged.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.MxSearchString.MakeNWDOC

    /// <summary>
    /// Calls the static MakeNWDOC with all eight criteria passed through as strings, with no login
    /// string or access object involved. ReturnValue is assigned only when the call succeeds; on an
    /// MxException it keeps the value the caller sent, and the method returns false with errMsg
    /// set.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringMakeNWDOC(string sDocText, string sStartDate, string sEndDate, string sDocName, string sMinimumSize, string sCreator, string sOwner, string sCategory, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            // Any conversion of the date or size strings happens inside MakeNWDOC; this wrapper
            // hands them on untouched.
            ReturnValue = Valraria.Data.MxSearchString.MakeNWDOC(sDocText, sStartDate, sEndDate, sDocName, sMinimumSize, sCreator, sOwner, sCategory);
        }
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.ResourceAccess.GetLocation

    /// <summary>
    /// Fetches a location by key and returns it as a new Resource holding only Name, Type,
    /// OwnerAddressBook and Key. Returns false with errMsg on an MxException, leaving ReturnValue
    /// as the caller sent it.
    /// </summary>
    [WebMethod]
    public bool ResourceAccessGetLocation(string sLoginString, string locKey, ref Resource ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.ResourceAccess objAccess = SC.CreateResourceAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			Valraria.Data.Resource mReturn = objAccess.GetLocation(locKey);
			// ReturnValue is replaced only after GetLocation has returned, so a failing lookup
			// never hands back a half-filled Resource.
			ReturnValue = new Resource();
			// All of Name's properties, constraints included, are copied one by one; Type,
			// OwnerAddressBook and Key follow, and nothing else from mReturn is carried over.
			ReturnValue.Name.MustBeUserOrGroupKey = mReturn.Name.MustBeUserOrGroupKey;
			ReturnValue.Name.MustBeUserKey = mReturn.Name.MustBeUserKey;
			ReturnValue.Name.MaximumCharacters = mReturn.Name.MaximumCharacters;
			ReturnValue.Name.MinimumCharacters = mReturn.Name.MinimumCharacters;
			ReturnValue.Name.Value = mReturn.Name.Value;
			ReturnValue.Name.Key = mReturn.Name.Key;
			ReturnValue.Name.OptionListDefined = mReturn.Name.OptionListDefined;
			ReturnValue.Name.OptionListExclusive = mReturn.Name.OptionListExclusive;
			ReturnValue.Name.Mandatory = mReturn.Name.Mandatory;
			ReturnValue.Name.OptionListId = mReturn.Name.OptionListId;
			ReturnValue.Name.ResourceId = mReturn.Name.ResourceId;
			ReturnValue.Name.Modifiable = mReturn.Name.Modifiable;
			ReturnValue.Name.FieldLabel = mReturn.Name.FieldLabel;
			ReturnValue.Name.FieldName = mReturn.Name.FieldName;
			ReturnValue.Name.Tag = mReturn.Name.Tag;
			ReturnValue.Type = mReturn.Type;
			ReturnValue.OwnerAddressBook = mReturn.OwnerAddressBook;
			ReturnValue.Key = mReturn.Key;
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.MxAbAccess.CalculateCorporateCurrencyEquivalent

    /// <summary>
    /// Converts an amount in the given currency using the effective date/time string and returns
    /// the resulting double. It constructs MxAbAccess directly instead of going through
    /// AddressBookMaster, so no login string is taken or passed.
    /// </summary>
    [WebMethod]
    public bool MxAbAccessCalculateCorporateCurrencyEquivalent(string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.MxAbAccess mSvrMxAbAccess = null;
            mSvrMxAbAccess = new Valraria.Data.MxAbAccess();
            // Set before the calculation, matching the access objects built through
            // AddressBookMaster elsewhere in this class.
            mSvrMxAbAccess.PopulateFieldLabels = false;
            ReturnValue = mSvrMxAbAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.CustomAccess.GetQ2EndDate

    /// <summary>
    /// Returns GetQ2EndDate for the given fiscal year as a string, using an access object built
    /// from the caller's login string. The year is passed through as an int without checks, and an
    /// MxException gives false with errMsg set.
    /// </summary>
    [WebMethod]
    public bool CustomAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.CustomAccess objAccess = SC.CreateCustomAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			ReturnValue = objAccess.GetQ2EndDate(fiscalYear);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.AddressBookMaster.GetConnectionAddressBookName

    /// <summary>
    /// Asks the AddressBookMaster itself for the connection's address book name, so no access
    /// object is created and PopulateFieldLabels is never set. The login string is passed straight
    /// to the master.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetConnectionAddressBookName(string loginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC;
			SC = this.GetAddressBookMaster();
			ReturnValue = SC.GetConnectionAddressBookName(loginString);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.UdfAccess.IsFieldInUseByFormulas

    /// <summary>
    /// Asks whether the field identified by fieldKey is referenced by formulas, passing
    /// parentKeyForTyping through unchanged. ReturnValue carries the answer, and the method's own
    /// bool only reports whether the call succeeded.
    /// </summary>
    [WebMethod]
    public bool UdfAccessIsFieldInUseByFormulas(string sLoginString, string fieldKey, string parentKeyForTyping, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess objAccess = SC.CreateUdfAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			// A false ReturnValue here means the data layer answered no, while a false return from
			// the method means an MxException occurred; the two must not be confused.
			ReturnValue = objAccess.IsFieldInUseByFormulas(fieldKey, parentKeyForTyping);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.AbEntryAccess.DefaultStartupViewExists

    /// <summary>
    /// Reports whether a default startup view exists for the logged-in caller, using an
    /// AbEntryAccess built from the login string. As elsewhere, ReturnValue is the answer and the
    /// method's bool only signals success.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessDefaultStartupViewExists(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess objAccess = SC.CreateAbEntryAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			ReturnValue = objAccess.DefaultStartupViewExists();
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.MxSearchString.GetDateLastFiscalQuarterCode

    /// <summary>
    /// Reads the static DateLastFiscalQuarterCode property with no login. The handler only matters
    /// if reading the property raises an MxException.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateLastFiscalQuarterCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            ReturnValue = Valraria.Data.MxSearchString.DateLastFiscalQuarterCode;
        }
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.CompanyLibAccess.ReadDocumentNote

    /// <summary>
    /// Returns the note stored for the library document identified by libDocKey, using a
    /// CompanyLibAccess scoped to the caller's login. ReturnValue is unchanged if the read fails.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessReadDocumentNote(string sLoginString, string libDocKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.CompanyLibAccess objAccess = SC.CreateCompanyLibAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			ReturnValue = objAccess.ReadDocumentNote(libDocKey);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.UdfAccess.SetShowTreeViewSetting

    /// <summary>
    /// Passes bVal to SetShowTreeViewSetting for the logged-in caller. There is no ReturnValue, so
    /// the bool result only says whether an MxException occurred.
    /// </summary>
    [WebMethod]
    public bool UdfAccessSetShowTreeViewSetting(string sLoginString, bool bVal, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess objAccess = SC.CreateUdfAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			objAccess.SetShowTreeViewSetting(bVal);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.QuotaAccess.GetLastQuarterStartDate

    /// <summary>
    /// Returns the last quarter's start date as a string from a QuotaAccess built from the login
    /// string. No arguments beyond the login are passed.
    /// </summary>
    [WebMethod]
    public bool QuotaAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.QuotaAccess objAccess = SC.CreateQuotaAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			ReturnValue = objAccess.GetLastQuarterStartDate();
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

	#region Valraria.Data.EntityRightsAccess.GetQ4EndDate

    /// <summary>
    /// Returns the Q4 end date for the given fiscal year through an EntityRightsAccess built from
    /// the login string. The error handling is the same as in every other method here.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool ret = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster SC = this.GetAddressBookMaster();
            Valraria.Data.EntityRightsAccess objAccess = SC.CreateEntityRightsAccess(sLoginString);
            objAccess.PopulateFieldLabels = false;
			// The year reaches the data layer unchecked, so any validation or range rule belongs
			// to GetQ4EndDate itself.
			ReturnValue = objAccess.GetQ4EndDate(fiscalYear);
		}
        catch(MxException e)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return ret;
    }

    #endregion

}
