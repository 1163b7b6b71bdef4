/*
 * Exposes web methods that each wrap one operation of the Valraria.Data layer and report failure
 * through a bool result plus an ErrorMessage out parameter. Most methods get the AddressBookMaster
 * from GetAddressBookMaster, create an access object bound to the caller's login string, set
 * PopulateFieldLabels to false on it, and make one call. The largest method rebuilds a
 * KeyFieldDefinitionList from the client's copy, passes it with a description to the data layer,
 * and then copies every field attribute back into the caller's ref parameter. Only
 * Valraria.Data.MxException is caught and turned into an error result; any other exception leaves
 * the method uncaught.
 */
using System.Xml.Schema;
using System.Resources;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.ComponentModel;
using Valraria.Data;




public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


	/// <summary>
	/// Sets a description on a key field definition list. The client's list arrives by ref and is
	/// used in two ways: first as input for a fresh server-side object, then as the output that
	/// receives that object's state. Because the copy-back runs only after
	/// SetKeyFieldDefinitionListDescription returns, an MxException from that call leaves the
	/// caller's object as it was sent.
	/// </summary>
	[WebMethod()] 
	public bool DetailFieldAccessSetKeyFieldDefinitionListDescription( string sLoginString, ref KeyFieldDefinitionList sKeyFieldDefinitionList, string sDescription, out ErrorMessage errMsg )
	{
		// Only the catch block sets this to false, so reaching the end of the try means success.
		bool returnValue = true;
		// An out parameter must be assigned on every path; null here is what a successful call
		// hands back.
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.DetailFieldAccess sDetailFieldAccess = sAddressBookMaster.CreateDetailFieldAccess( sLoginString );
			sDetailFieldAccess.PopulateFieldLabels = false;

			// A new object is built instead of passing the deserialized one on, so the Modifiable
			// checks below read the flags of this new object and not the flags the client sent.
			Valraria.Data.KeyFieldDefinitionList keyFieldDefinitionList = new Valraria.Data.KeyFieldDefinitionList();
			// A null or empty key skips ResetKey, so the new object keeps whatever key it was
			// constructed with; for example an empty string from the client does not replace the
			// default key.
			if ( sKeyFieldDefinitionList.Key != null && sKeyFieldDefinitionList.Key.Length > 0 )
			{
				keyFieldDefinitionList.ResetKey( sKeyFieldDefinitionList.Key );
			}
			// Client values are taken only for fields the new object marks as modifiable; for
			// other fields both Value and Tag from the client are ignored. Value is copied only
			// when non-null, so a null keeps the new object's value, but Tag is copied even when
			// it is null.
			if ( keyFieldDefinitionList.Owner.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.Owner.Value != null )
				{
					keyFieldDefinitionList.Owner.Value = sKeyFieldDefinitionList.Owner.Value;
				}
				keyFieldDefinitionList.Owner.Tag = sKeyFieldDefinitionList.Owner.Tag;
			}

			// Same gating as Owner: the Modifiable flag of the new object decides, a null Value is
			// skipped, and Tag is copied unconditionally.
			if ( keyFieldDefinitionList.Name.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.Name.Value != null )
				{
					keyFieldDefinitionList.Name.Value = sKeyFieldDefinitionList.Name.Value;
				}
				keyFieldDefinitionList.Name.Tag = sKeyFieldDefinitionList.Name.Tag;
			}

			if ( keyFieldDefinitionList.Creator.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.Creator.Value != null )
				{
					keyFieldDefinitionList.Creator.Value = sKeyFieldDefinitionList.Creator.Value;
				}
				keyFieldDefinitionList.Creator.Tag = sKeyFieldDefinitionList.Creator.Tag;
			}

			if ( keyFieldDefinitionList.RequestedBy.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.RequestedBy.Value != null )
				{
					keyFieldDefinitionList.RequestedBy.Value = sKeyFieldDefinitionList.RequestedBy.Value;
				}
				keyFieldDefinitionList.RequestedBy.Tag = sKeyFieldDefinitionList.RequestedBy.Tag;
			}

			// Date fields carry three parts, each taken separately when non-null, in the order
			// TimeValue, DateValue, Value. For example a client that fills only DateValue leaves
			// TimeValue and Value at the new object's values.
			if ( keyFieldDefinitionList.CreationDate.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.CreationDate.TimeValue != null )
				{
					keyFieldDefinitionList.CreationDate.TimeValue = sKeyFieldDefinitionList.CreationDate.TimeValue;
				}

				if ( sKeyFieldDefinitionList.CreationDate.DateValue != null )
				{
					keyFieldDefinitionList.CreationDate.DateValue = sKeyFieldDefinitionList.CreationDate.DateValue;
				}

				if ( sKeyFieldDefinitionList.CreationDate.Value != null )
				{
					keyFieldDefinitionList.CreationDate.Value = sKeyFieldDefinitionList.CreationDate.Value;
				}
				keyFieldDefinitionList.CreationDate.Tag = sKeyFieldDefinitionList.CreationDate.Tag;
			}

			// Same three-part, null-skipping copy as CreationDate, gated by this field's own
			// Modifiable flag.
			if ( keyFieldDefinitionList.LastModifiedDate.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.LastModifiedDate.TimeValue != null )
				{
					keyFieldDefinitionList.LastModifiedDate.TimeValue = sKeyFieldDefinitionList.LastModifiedDate.TimeValue;
				}

				if ( sKeyFieldDefinitionList.LastModifiedDate.DateValue != null )
				{
					keyFieldDefinitionList.LastModifiedDate.DateValue = sKeyFieldDefinitionList.LastModifiedDate.DateValue;
				}

				if ( sKeyFieldDefinitionList.LastModifiedDate.Value != null )
				{
					keyFieldDefinitionList.LastModifiedDate.Value = sKeyFieldDefinitionList.LastModifiedDate.Value;
				}
				keyFieldDefinitionList.LastModifiedDate.Tag = sKeyFieldDefinitionList.LastModifiedDate.Tag;
			}

			// Same gating as the other text-style fields above.
			if ( keyFieldDefinitionList.LastModifiedBy.Modifiable == true )
			{ 
				if ( sKeyFieldDefinitionList.LastModifiedBy.Value != null )
				{
					keyFieldDefinitionList.LastModifiedBy.Value = sKeyFieldDefinitionList.LastModifiedBy.Value;
				}
				keyFieldDefinitionList.LastModifiedBy.Tag = sKeyFieldDefinitionList.LastModifiedBy.Tag;
			}

			// OwnerAddressBook has no Modifiable check; any non-null value from the client is
			// taken.
			if ( sKeyFieldDefinitionList.OwnerAddressBook != null )
			{
				keyFieldDefinitionList.OwnerAddressBook = sKeyFieldDefinitionList.OwnerAddressBook;
			}

			// The assembled object and the description go to the data layer together; whatever
			// state the object holds after this call is what the lines below return to the client.
			sDetailFieldAccess.SetKeyFieldDefinitionListDescription(  keyFieldDefinitionList, sDescription );

			// From here on every attribute of each field is written back, including Value, Key,
			// Modifiable, the character limits and the option list settings. This overwrites what
			// the client sent, so the response reflects the server object even for fields the
			// client left out or could not modify.
			sKeyFieldDefinitionList.Owner.MustBeUserOrGroupKey = keyFieldDefinitionList.Owner.MustBeUserOrGroupKey;
			sKeyFieldDefinitionList.Owner.MustBeUserKey = keyFieldDefinitionList.Owner.MustBeUserKey;
			sKeyFieldDefinitionList.Owner.MaximumCharacters = keyFieldDefinitionList.Owner.MaximumCharacters;
			sKeyFieldDefinitionList.Owner.MinimumCharacters = keyFieldDefinitionList.Owner.MinimumCharacters;
			sKeyFieldDefinitionList.Owner.Value = keyFieldDefinitionList.Owner.Value;
			sKeyFieldDefinitionList.Owner.Key = keyFieldDefinitionList.Owner.Key;
			sKeyFieldDefinitionList.Owner.OptionListDefined = keyFieldDefinitionList.Owner.OptionListDefined;
			sKeyFieldDefinitionList.Owner.OptionListExclusive = keyFieldDefinitionList.Owner.OptionListExclusive;
			sKeyFieldDefinitionList.Owner.Mandatory = keyFieldDefinitionList.Owner.Mandatory;
			sKeyFieldDefinitionList.Owner.OptionListId = keyFieldDefinitionList.Owner.OptionListId;
			sKeyFieldDefinitionList.Owner.ResourceId = keyFieldDefinitionList.Owner.ResourceId;
			sKeyFieldDefinitionList.Owner.Modifiable = keyFieldDefinitionList.Owner.Modifiable;
			sKeyFieldDefinitionList.Owner.FieldLabel = keyFieldDefinitionList.Owner.FieldLabel;
			sKeyFieldDefinitionList.Owner.FieldName = keyFieldDefinitionList.Owner.FieldName;
			sKeyFieldDefinitionList.Owner.Tag = keyFieldDefinitionList.Owner.Tag;
			sKeyFieldDefinitionList.Name.MustBeUserOrGroupKey = keyFieldDefinitionList.Name.MustBeUserOrGroupKey;
			sKeyFieldDefinitionList.Name.MustBeUserKey = keyFieldDefinitionList.Name.MustBeUserKey;
			sKeyFieldDefinitionList.Name.MaximumCharacters = keyFieldDefinitionList.Name.MaximumCharacters;
			sKeyFieldDefinitionList.Name.MinimumCharacters = keyFieldDefinitionList.Name.MinimumCharacters;
			sKeyFieldDefinitionList.Name.Value = keyFieldDefinitionList.Name.Value;
			sKeyFieldDefinitionList.Name.Key = keyFieldDefinitionList.Name.Key;
			sKeyFieldDefinitionList.Name.OptionListDefined = keyFieldDefinitionList.Name.OptionListDefined;
			sKeyFieldDefinitionList.Name.OptionListExclusive = keyFieldDefinitionList.Name.OptionListExclusive;
			sKeyFieldDefinitionList.Name.Mandatory = keyFieldDefinitionList.Name.Mandatory;
			sKeyFieldDefinitionList.Name.OptionListId = keyFieldDefinitionList.Name.OptionListId;
			sKeyFieldDefinitionList.Name.ResourceId = keyFieldDefinitionList.Name.ResourceId;
			sKeyFieldDefinitionList.Name.Modifiable = keyFieldDefinitionList.Name.Modifiable;
			sKeyFieldDefinitionList.Name.FieldLabel = keyFieldDefinitionList.Name.FieldLabel;
			sKeyFieldDefinitionList.Name.FieldName = keyFieldDefinitionList.Name.FieldName;
			sKeyFieldDefinitionList.Name.Tag = keyFieldDefinitionList.Name.Tag;
			sKeyFieldDefinitionList.Creator.MustBeUserOrGroupKey = keyFieldDefinitionList.Creator.MustBeUserOrGroupKey;
			sKeyFieldDefinitionList.Creator.MustBeUserKey = keyFieldDefinitionList.Creator.MustBeUserKey;
			sKeyFieldDefinitionList.Creator.MaximumCharacters = keyFieldDefinitionList.Creator.MaximumCharacters;
			sKeyFieldDefinitionList.Creator.MinimumCharacters = keyFieldDefinitionList.Creator.MinimumCharacters;
			sKeyFieldDefinitionList.Creator.Value = keyFieldDefinitionList.Creator.Value;
			sKeyFieldDefinitionList.Creator.Key = keyFieldDefinitionList.Creator.Key;
			sKeyFieldDefinitionList.Creator.OptionListDefined = keyFieldDefinitionList.Creator.OptionListDefined;
			sKeyFieldDefinitionList.Creator.OptionListExclusive = keyFieldDefinitionList.Creator.OptionListExclusive;
			sKeyFieldDefinitionList.Creator.Mandatory = keyFieldDefinitionList.Creator.Mandatory;
			sKeyFieldDefinitionList.Creator.OptionListId = keyFieldDefinitionList.Creator.OptionListId;
			sKeyFieldDefinitionList.Creator.ResourceId = keyFieldDefinitionList.Creator.ResourceId;
			sKeyFieldDefinitionList.Creator.Modifiable = keyFieldDefinitionList.Creator.Modifiable;
			sKeyFieldDefinitionList.Creator.FieldLabel = keyFieldDefinitionList.Creator.FieldLabel;
			sKeyFieldDefinitionList.Creator.FieldName = keyFieldDefinitionList.Creator.FieldName;
			sKeyFieldDefinitionList.Creator.Tag = keyFieldDefinitionList.Creator.Tag;
			sKeyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.RequestedBy.MustBeUserOrGroupKey;
			sKeyFieldDefinitionList.RequestedBy.MustBeUserKey = keyFieldDefinitionList.RequestedBy.MustBeUserKey;
			sKeyFieldDefinitionList.RequestedBy.MaximumCharacters = keyFieldDefinitionList.RequestedBy.MaximumCharacters;
			sKeyFieldDefinitionList.RequestedBy.MinimumCharacters = keyFieldDefinitionList.RequestedBy.MinimumCharacters;
			sKeyFieldDefinitionList.RequestedBy.Value = keyFieldDefinitionList.RequestedBy.Value;
			sKeyFieldDefinitionList.RequestedBy.Key = keyFieldDefinitionList.RequestedBy.Key;
			sKeyFieldDefinitionList.RequestedBy.OptionListDefined = keyFieldDefinitionList.RequestedBy.OptionListDefined;
			sKeyFieldDefinitionList.RequestedBy.OptionListExclusive = keyFieldDefinitionList.RequestedBy.OptionListExclusive;
			sKeyFieldDefinitionList.RequestedBy.Mandatory = keyFieldDefinitionList.RequestedBy.Mandatory;
			sKeyFieldDefinitionList.RequestedBy.OptionListId = keyFieldDefinitionList.RequestedBy.OptionListId;
			sKeyFieldDefinitionList.RequestedBy.ResourceId = keyFieldDefinitionList.RequestedBy.ResourceId;
			sKeyFieldDefinitionList.RequestedBy.Modifiable = keyFieldDefinitionList.RequestedBy.Modifiable;
			sKeyFieldDefinitionList.RequestedBy.FieldLabel = keyFieldDefinitionList.RequestedBy.FieldLabel;
			sKeyFieldDefinitionList.RequestedBy.FieldName = keyFieldDefinitionList.RequestedBy.FieldName;
			sKeyFieldDefinitionList.RequestedBy.Tag = keyFieldDefinitionList.RequestedBy.Tag;
			// Date fields copy NullPossible and the three value parts instead of the user-key and
			// character-limit attributes used by the text-style fields.
			sKeyFieldDefinitionList.CreationDate.NullPossible = keyFieldDefinitionList.CreationDate.NullPossible;
			sKeyFieldDefinitionList.CreationDate.TimeValue = keyFieldDefinitionList.CreationDate.TimeValue;
			sKeyFieldDefinitionList.CreationDate.DateValue = keyFieldDefinitionList.CreationDate.DateValue;
			sKeyFieldDefinitionList.CreationDate.Value = keyFieldDefinitionList.CreationDate.Value;
			// The patterns come from static members of Valraria.Data.MxDateTime rather than from
			// the object, so both date fields receive the same patterns on every call.
			sKeyFieldDefinitionList.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			sKeyFieldDefinitionList.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			sKeyFieldDefinitionList.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			sKeyFieldDefinitionList.CreationDate.Key = keyFieldDefinitionList.CreationDate.Key;
			sKeyFieldDefinitionList.CreationDate.OptionListDefined = keyFieldDefinitionList.CreationDate.OptionListDefined;
			sKeyFieldDefinitionList.CreationDate.OptionListExclusive = keyFieldDefinitionList.CreationDate.OptionListExclusive;
			sKeyFieldDefinitionList.CreationDate.Mandatory = keyFieldDefinitionList.CreationDate.Mandatory;
			sKeyFieldDefinitionList.CreationDate.OptionListId = keyFieldDefinitionList.CreationDate.OptionListId;
			sKeyFieldDefinitionList.CreationDate.ResourceId = keyFieldDefinitionList.CreationDate.ResourceId;
			sKeyFieldDefinitionList.CreationDate.Modifiable = keyFieldDefinitionList.CreationDate.Modifiable;
			sKeyFieldDefinitionList.CreationDate.FieldLabel = keyFieldDefinitionList.CreationDate.FieldLabel;
			sKeyFieldDefinitionList.CreationDate.FieldName = keyFieldDefinitionList.CreationDate.FieldName;
			sKeyFieldDefinitionList.CreationDate.Tag = keyFieldDefinitionList.CreationDate.Tag;
			sKeyFieldDefinitionList.LastModifiedDate.NullPossible = keyFieldDefinitionList.LastModifiedDate.NullPossible;
			sKeyFieldDefinitionList.LastModifiedDate.TimeValue = keyFieldDefinitionList.LastModifiedDate.TimeValue;
			sKeyFieldDefinitionList.LastModifiedDate.DateValue = keyFieldDefinitionList.LastModifiedDate.DateValue;
			sKeyFieldDefinitionList.LastModifiedDate.Value = keyFieldDefinitionList.LastModifiedDate.Value;
			sKeyFieldDefinitionList.LastModifiedDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			sKeyFieldDefinitionList.LastModifiedDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			sKeyFieldDefinitionList.LastModifiedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			sKeyFieldDefinitionList.LastModifiedDate.Key = keyFieldDefinitionList.LastModifiedDate.Key;
			sKeyFieldDefinitionList.LastModifiedDate.OptionListDefined = keyFieldDefinitionList.LastModifiedDate.OptionListDefined;
			sKeyFieldDefinitionList.LastModifiedDate.OptionListExclusive = keyFieldDefinitionList.LastModifiedDate.OptionListExclusive;
			sKeyFieldDefinitionList.LastModifiedDate.Mandatory = keyFieldDefinitionList.LastModifiedDate.Mandatory;
			sKeyFieldDefinitionList.LastModifiedDate.OptionListId = keyFieldDefinitionList.LastModifiedDate.OptionListId;
			sKeyFieldDefinitionList.LastModifiedDate.ResourceId = keyFieldDefinitionList.LastModifiedDate.ResourceId;
			sKeyFieldDefinitionList.LastModifiedDate.Modifiable = keyFieldDefinitionList.LastModifiedDate.Modifiable;
			sKeyFieldDefinitionList.LastModifiedDate.FieldLabel = keyFieldDefinitionList.LastModifiedDate.FieldLabel;
			sKeyFieldDefinitionList.LastModifiedDate.FieldName = keyFieldDefinitionList.LastModifiedDate.FieldName;
			sKeyFieldDefinitionList.LastModifiedDate.Tag = keyFieldDefinitionList.LastModifiedDate.Tag;
			sKeyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserOrGroupKey;
			sKeyFieldDefinitionList.LastModifiedBy.MustBeUserKey = keyFieldDefinitionList.LastModifiedBy.MustBeUserKey;
			sKeyFieldDefinitionList.LastModifiedBy.MaximumCharacters = keyFieldDefinitionList.LastModifiedBy.MaximumCharacters;
			sKeyFieldDefinitionList.LastModifiedBy.MinimumCharacters = keyFieldDefinitionList.LastModifiedBy.MinimumCharacters;
			sKeyFieldDefinitionList.LastModifiedBy.Value = keyFieldDefinitionList.LastModifiedBy.Value;
			sKeyFieldDefinitionList.LastModifiedBy.Key = keyFieldDefinitionList.LastModifiedBy.Key;
			sKeyFieldDefinitionList.LastModifiedBy.OptionListDefined = keyFieldDefinitionList.LastModifiedBy.OptionListDefined;
			sKeyFieldDefinitionList.LastModifiedBy.OptionListExclusive = keyFieldDefinitionList.LastModifiedBy.OptionListExclusive;
			sKeyFieldDefinitionList.LastModifiedBy.Mandatory = keyFieldDefinitionList.LastModifiedBy.Mandatory;
			sKeyFieldDefinitionList.LastModifiedBy.OptionListId = keyFieldDefinitionList.LastModifiedBy.OptionListId;
			sKeyFieldDefinitionList.LastModifiedBy.ResourceId = keyFieldDefinitionList.LastModifiedBy.ResourceId;
			sKeyFieldDefinitionList.LastModifiedBy.Modifiable = keyFieldDefinitionList.LastModifiedBy.Modifiable;
			sKeyFieldDefinitionList.LastModifiedBy.FieldLabel = keyFieldDefinitionList.LastModifiedBy.FieldLabel;
			sKeyFieldDefinitionList.LastModifiedBy.FieldName = keyFieldDefinitionList.LastModifiedBy.FieldName;
			sKeyFieldDefinitionList.LastModifiedBy.Tag = keyFieldDefinitionList.LastModifiedBy.Tag;
			// DisplayName is only ever sent back, never read from the client. The list's Key is
			// assigned last, after all field attributes.
			sKeyFieldDefinitionList.DisplayName = keyFieldDefinitionList.DisplayName;
			sKeyFieldDefinitionList.OwnerAddressBook = keyFieldDefinitionList.OwnerAddressBook;
			sKeyFieldDefinitionList.Key = keyFieldDefinitionList.Key;
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			// An MxException at any step above ends up here; the ref parameter may already be
			// partly overwritten only if the exception came from the copy-back.
			returnValue = false;
			errMsg = new ErrorMessage();
			// Detail and Message are taken straight from the exception's ErrorDetail and
			// ErrorMessage.
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Reads the fiscal year start month for the login. The read happens before ReturnValue is
	/// assigned, so an MxException from it leaves the caller's ref value unchanged.
	/// </summary>
	[WebMethod()] 
	public bool EntityRightsAccessReadFiscalYearStartMonth( string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			// Same sequence as the other login-bound methods: master, access object for the login
			// string, field labels off, one call.
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.EntityRightsAccess sEntityRightsAccess = sAddressBookMaster.CreateEntityRightsAccess( sLoginString );
			sEntityRightsAccess.PopulateFieldLabels = false;
			Valraria.Data.FiscalYearStartMonth tmpReturnValue = sEntityRightsAccess.ReadFiscalYearStartMonth( );
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue = tmpReturnValue;
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Returns the current fiscal year as computed by a CustomAccess created for the login; on an
	/// MxException ReturnValue keeps the value the caller passed in and false is returned.
	/// </summary>
	[WebMethod()] 
	public bool CustomAccessGetCurrentFiscalYear( string sLoginString, ref int ReturnValue, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.CustomAccess sCustomAccess = sAddressBookMaster.CreateCustomAccess( sLoginString );
			sCustomAccess.PopulateFieldLabels = false;
			ReturnValue = sCustomAccess.GetCurrentFiscalYear( );
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Takes no login string and creates no access object; the ResourceManager goes straight to the
	/// AddressBookMaster returned by GetAddressBookMaster.
	/// </summary>
	[WebMethod()] 
	public bool AddressBookMasterSetAlternateCommonStringsResourceManager( System.Resources.ResourceManager rm, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			sAddressBookMaster.SetAlternateCommonStringsResourceManager( rm );
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Needs neither login nor AddressBookMaster; ReturnValue receives the value of the static
	/// DateFiscalYear2DateCode member of Valraria.Data.MxSearchString. The error wrapping keeps the
	/// same bool plus ErrorMessage contract as the other methods.
	/// </summary>
	[WebMethod()] 
	public bool MxSearchStringGetDateFiscalYear2DateCode( ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			ReturnValue = Valraria.Data.MxSearchString.DateFiscalYear2DateCode;
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Same as CustomAccessGetCurrentFiscalYear except that the year comes from a NoteAccess
	/// created for the login.
	/// </summary>
	[WebMethod()] 
	public bool NoteAccessGetCurrentFiscalYear( string sLoginString, ref int ReturnValue, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.NoteAccess sNoteAccess = sAddressBookMaster.CreateNoteAccess( sLoginString );
			sNoteAccess.PopulateFieldLabels = false;
			ReturnValue = sNoteAccess.GetCurrentFiscalYear( );
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



	/// <summary>
	/// Returns the last quarter's start date as the string NoteAccess produces; its format is set
	/// by the data layer, not here. On failure ReturnValue is left as the caller sent it.
	/// </summary>
	[WebMethod()] 
	public bool NoteAccessGetLastQuarterStartDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster sAddressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.NoteAccess sNoteAccess = sAddressBookMaster.CreateNoteAccess( sLoginString );
			sNoteAccess.PopulateFieldLabels = false;
			ReturnValue = sNoteAccess.GetLastQuarterStartDate( );
		}
		catch( Valraria.Data.MxException  sMxException )
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = sMxException.ErrorDetail; 
			errMsg.Message = sMxException.ErrorMessage;
		}
		return( returnValue );
	}



}
