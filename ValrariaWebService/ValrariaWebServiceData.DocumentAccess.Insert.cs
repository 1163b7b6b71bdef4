/*
 * Exposes operations from the Valraria.Data access layer as web methods, and every method follows
 * the same sequence. It gets an AddressBookMaster, asks it for an access object built from the
 * caller's login string, sets PopulateFieldLabels to false on that object, and then makes one data
 * call. Results go back through ref parameters, and the Boolean return value reports success. When
 * an MxException is thrown, its message and detail are packed into an ErrorMessage and false is
 * returned. DocumentAccessInsert does more: it builds a fresh Document from the caller's values,
 * inserts it with a file name and bytes, then copies the resulting field state back into the
 * caller's Document.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Summary description for ValrariaWebServiceData.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
		#region NoteAccessGetQ2EndDate
		/// <summary>
		/// Returns the string from GetQ2EndDate for the given fiscalYear through ReturnValue. If an
		/// MxException is thrown, the method returns false, fills errMsg, and leaves ReturnValue as
		/// the caller sent it.
		/// </summary>
		[WebMethod]
		public System.Boolean NoteAccessGetQ2EndDate(System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
		{
			// Starts as true, and only the catch block turns it false, so a normal run through the
			// try block reports success.
			bool bSuccess = true;
			// errMsg is an out parameter, so it must be assigned on every path; null here means
			// the call had no error.
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				// Each web call fetches the master again, and the method keeps no reference to it
				// after returning.
				amaster = this.GetAddressBookMaster();

				// The login string is passed through unchanged; any check of it happens inside the
				// factory, and a rejection there lands in the catch below.
				var objReturn = amaster.CreateNoteAccess(sLoginString);
                               // This flag is switched off before the data call, the same way in
                               // every method of this class.
                               objReturn.PopulateFieldLabels = false;

				// ReturnValue is assigned only if GetQ2EndDate returns normally. If it throws, the
				// ref parameter keeps the value the caller supplied.
				ReturnValue = objReturn.GetQ2EndDate(fiscalYear);
			}
			catch(MxException ex)
			{
				bSuccess = false;

				// A new ErrorMessage is created only on failure, so callers can treat a non-null
				// errMsg together with a false return as the error signal.
				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region SearchCatalogAccessGetQ2EndDate
		/// <summary>
		/// Same sequence as NoteAccessGetQ2EndDate, but the value comes from a search catalog
		/// access object; the fiscal year is passed straight through.
		/// </summary>
		[WebMethod]
		public System.Boolean SearchCatalogAccessGetQ2EndDate(System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				var objReturn = amaster.CreateSearchCatalogAccess(sLoginString);
                               objReturn.PopulateFieldLabels = false;

				// On an MxException this assignment is skipped, so ReturnValue remains the
				// caller's original string.
				ReturnValue = objReturn.GetQ2EndDate(fiscalYear);
			}
			catch(MxException ex)
			{
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region ColoringRuleAccessGetQ3EndDate
		/// <summary>
		/// Returns GetQ3EndDate for the fiscal year through ReturnValue, and reports failure
		/// through the return value and errMsg.
		/// </summary>
		[WebMethod]
		public System.Boolean ColoringRuleAccessGetQ3EndDate(System.String sLoginString, System.Int32 fiscalYear, ref System.String ReturnValue, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				// A coloring rule access object is requested here, but the call made on it is the
				// same quarter-date lookup used elsewhere in this class.
				var objReturn = amaster.CreateColoringRuleAccess(sLoginString);
                               objReturn.PopulateFieldLabels = false;

				ReturnValue = objReturn.GetQ3EndDate(fiscalYear);
			}
			catch(MxException ex)
			{
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region CampaignAccessGetNextQuarterEndDate
		/// <summary>
		/// Takes no fiscal year, because GetNextQuarterEndDate needs only the access object, so the
		/// signature has just the login, the result and the error.
		/// </summary>
		[WebMethod]
		public System.Boolean CampaignAccessGetNextQuarterEndDate(System.String sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				var objReturn = amaster.CreateCampaignAccess(sLoginString);
                               objReturn.PopulateFieldLabels = false;

				// The result string is passed back as-is, with no parsing or formatting applied
				// here.
				ReturnValue = objReturn.GetNextQuarterEndDate();
			}
			catch(MxException ex)
			{
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region CustomizationAccessGetCurrentFiscalMonth
		/// <summary>
		/// The result is an Int32 ref, so a caller must initialise it before the call. On failure
		/// it keeps that initial value, which may be zero.
		/// </summary>
		[WebMethod]
		public System.Boolean CustomizationAccessGetCurrentFiscalMonth(System.String sLoginString, ref System.Int32 ReturnValue, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				var objReturn = amaster.CreateCustomizationAccess(sLoginString);
                               objReturn.PopulateFieldLabels = false;

				// GetCurrentFiscalMonth takes no arguments, so the month it returns depends only
				// on the access object built from the login.
				ReturnValue = objReturn.GetCurrentFiscalMonth();
			}
			catch(MxException ex)
			{
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region QuotaAccessReadCorporateCurrencyKey
		/// <summary>
		/// Reads a single currency key string through a quota access object. Failure is handled
		/// exactly as in the date methods above.
		/// </summary>
		[WebMethod]
		public System.Boolean QuotaAccessReadCorporateCurrencyKey(System.String sLoginString, ref System.String ReturnValue, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				var objReturn = amaster.CreateQuotaAccess(sLoginString);
                               objReturn.PopulateFieldLabels = false;

				ReturnValue = objReturn.ReadCorporateCurrencyKey();
			}
			catch(MxException ex)
			{
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			return bSuccess;
		}
		#endregion
		#region DocumentAccessInsert
		/// <summary>
		/// Inserts a document with an attached file. pDocument is a ref parameter: its values feed
		/// the insert, and on success it is overwritten with the inserted document's field state.
		/// sParentKey goes to the Document constructor, while sFilename and pArray go straight to
		/// Insert.
		/// </summary>
		[WebMethod]
		public System.Boolean DocumentAccessInsert(System.String sLoginString,  ref Document pDocument,  System.String sParentKey, System.String sFilename,  System.Byte[] pArray, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster amaster;

				amaster = this.GetAddressBookMaster();

				// The access object is created before the Document, so a login rejected by
				// CreateDocumentAccess fails before any field copying happens.
				var objDocumentAccess = amaster.CreateDocumentAccess(sLoginString);
                               objDocumentAccess.PopulateFieldLabels = false;
				// A new Document is built from the parent key instead of inserting pDocument
				// itself. Only the values that pass the checks below reach the insert.
				var objDocument = new Valraria.Data.Document(sParentKey);
				#region RecordId
				// Whether a field is taken from the caller depends on the Modifiable flag of the
				// fresh Document. Any Modifiable flag the caller sent is ignored at this point.
				if(objDocument.RecordId.Modifiable)
				{
					// Numeric-style fields such as RecordId are copied without any emptiness test,
					// so whatever value the caller sent replaces the default.
					objDocument.RecordId.Value = pDocument.RecordId.Value;
					objDocument.RecordId.Tag = pDocument.RecordId.Tag;
				}
				#endregion
				#region Owner
				// For string fields the value is copied only when it is non-null and non-empty,
				// while Tag is always copied. For example, Owner.Value of "" leaves the new
				// Document's default owner in place.
				if(objDocument.Owner.Modifiable)
				{
					if(pDocument.Owner.Value != null && pDocument.Owner.Value != "")
					{
						objDocument.Owner.Value = pDocument.Owner.Value;
					}
					objDocument.Owner.Tag = pDocument.Owner.Tag;
				}
				#endregion
				#region Description
				if(objDocument.Description.Modifiable)
				{
					if(pDocument.Description.Value != null && pDocument.Description.Value != "")
					{
						objDocument.Description.Value = pDocument.Description.Value;
					}
					objDocument.Description.Tag = pDocument.Description.Tag;
				}
				#endregion
				#region DateTime
				// DateTime has three string parts, and each is copied only when non-empty. They
				// are written in the order time, date, then Value, so a non-empty Value is always
				// the last part set.
				if(objDocument.DateTime.Modifiable)
				{
					if(pDocument.DateTime.TimeValue != null && pDocument.DateTime.TimeValue != "")
					{
						objDocument.DateTime.TimeValue = pDocument.DateTime.TimeValue;
					}
					if(pDocument.DateTime.DateValue != null && pDocument.DateTime.DateValue != "")
					{
						objDocument.DateTime.DateValue = pDocument.DateTime.DateValue;
					}
					if(pDocument.DateTime.Value != null && pDocument.DateTime.Value != "")
					{
						objDocument.DateTime.Value = pDocument.DateTime.Value;
					}
					// Tag is copied even when all three DateTime strings were empty.
					objDocument.DateTime.Tag = pDocument.DateTime.Tag;
				}
				#endregion
				#region Creator
				if(objDocument.Creator.Modifiable)
				{
					if(pDocument.Creator.Value != null && pDocument.Creator.Value != "")
					{
						objDocument.Creator.Value = pDocument.Creator.Value;
					}
					objDocument.Creator.Tag = pDocument.Creator.Tag;
				}
				#endregion
				#region IsANote
				// IsANote is copied unconditionally when modifiable, like RecordId, because it has
				// no string emptiness check.
				if(objDocument.IsANote.Modifiable)
				{
					objDocument.IsANote.Value = pDocument.IsANote.Value;
					objDocument.IsANote.Tag = pDocument.IsANote.Tag;
				}
				#endregion
				#region NoteText
				if(objDocument.NoteText.Modifiable)
				{
					if(pDocument.NoteText.Value != null && pDocument.NoteText.Value != "")
					{
						objDocument.NoteText.Value = pDocument.NoteText.Value;
					}
					objDocument.NoteText.Tag = pDocument.NoteText.Tag;
				}
				#endregion
				#region LongDescription
				if(objDocument.LongDescription.Modifiable)
				{
					if(pDocument.LongDescription.Value != null && pDocument.LongDescription.Value != "")
					{
						objDocument.LongDescription.Value = pDocument.LongDescription.Value;
					}
					objDocument.LongDescription.Tag = pDocument.LongDescription.Tag;
				}
				#endregion
				#region DocumentBytes
				if(objDocument.DocumentBytes.Modifiable)
				{
					// The DocumentBytes value is copied from the caller's Document separately from
					// pArray; both reach Insert through different routes.
					objDocument.DocumentBytes.Value = pDocument.DocumentBytes.Value;
					objDocument.DocumentBytes.Tag = pDocument.DocumentBytes.Tag;
				}
				#endregion
				#region Category
				if(objDocument.Category.Modifiable)
				{
					if(pDocument.Category.Value != null && pDocument.Category.Value != "")
					{
						objDocument.Category.Value = pDocument.Category.Value;
					}
					objDocument.Category.Tag = pDocument.Category.Tag;
				}
				#endregion
				#region Type
				// Type is copied directly, while TypeName, handled next, gets the non-empty string
				// check.
				if(objDocument.Type.Modifiable)
				{
					objDocument.Type.Value = pDocument.Type.Value;
					objDocument.Type.Tag = pDocument.Type.Tag;
				}
				#endregion
				#region TypeName
				if(objDocument.TypeName.Modifiable)
				{
					if(pDocument.TypeName.Value != null && pDocument.TypeName.Value != "")
					{
						objDocument.TypeName.Value = pDocument.TypeName.Value;
					}
					objDocument.TypeName.Tag = pDocument.TypeName.Tag;
				}
				#endregion
				// OwnerAddressBook has no Modifiable gate here. It is taken whenever the caller's
				// string is non-empty; otherwise the new Document's own value stands.
				if(pDocument.OwnerAddressBook != null && pDocument.OwnerAddressBook != "")
				{
					objDocument.OwnerAddressBook = pDocument.OwnerAddressBook;
				}
				// If Insert throws an MxException, none of the copy-back below runs, and pDocument
				// is returned exactly as the caller sent it.
				objDocumentAccess.Insert(objDocument, sFilename, pArray);
				// The copy-back writes every field's value and metadata (flags, limits, option
				// list data, labels and tag) from the inserted Document into pDocument. The caller
				// therefore sees the state after Insert, including values it never sent.
				pDocument.RecordId.Modifiable = objDocument.RecordId.Modifiable;
				pDocument.RecordId.Value = objDocument.RecordId.Value;
				pDocument.RecordId.MaximumValue = objDocument.RecordId.MaximumValue;
				pDocument.RecordId.MinimumValue = objDocument.RecordId.MinimumValue;
				pDocument.RecordId.Key = objDocument.RecordId.Key;
				pDocument.RecordId.OptionListDefined = objDocument.RecordId.OptionListDefined;
				pDocument.RecordId.OptionListExclusive = objDocument.RecordId.OptionListExclusive;
				pDocument.RecordId.Mandatory = objDocument.RecordId.Mandatory;
				pDocument.RecordId.OptionListId = objDocument.RecordId.OptionListId;
				pDocument.RecordId.ResourceId = objDocument.RecordId.ResourceId;
				pDocument.RecordId.FieldLabel = objDocument.RecordId.FieldLabel;
				pDocument.RecordId.FieldName = objDocument.RecordId.FieldName;
				pDocument.RecordId.Tag = objDocument.RecordId.Tag;
				// String fields carry character limits and user or group key flags instead of the
				// minimum and maximum values used by the numeric fields.
				pDocument.Owner.Modifiable = objDocument.Owner.Modifiable;
				pDocument.Owner.MustBeUserOrGroupKey = objDocument.Owner.MustBeUserOrGroupKey;
				pDocument.Owner.MustBeUserKey = objDocument.Owner.MustBeUserKey;
				pDocument.Owner.MaximumCharacters = objDocument.Owner.MaximumCharacters;
				pDocument.Owner.MinimumCharacters = objDocument.Owner.MinimumCharacters;
				// Even when the caller sent an empty Owner and it was skipped on the way in, the
				// value now held by the inserted Document is written back here.
				pDocument.Owner.Value = objDocument.Owner.Value;
				pDocument.Owner.Key = objDocument.Owner.Key;
				pDocument.Owner.OptionListDefined = objDocument.Owner.OptionListDefined;
				pDocument.Owner.OptionListExclusive = objDocument.Owner.OptionListExclusive;
				pDocument.Owner.Mandatory = objDocument.Owner.Mandatory;
				pDocument.Owner.OptionListId = objDocument.Owner.OptionListId;
				pDocument.Owner.ResourceId = objDocument.Owner.ResourceId;
				pDocument.Owner.FieldLabel = objDocument.Owner.FieldLabel;
				pDocument.Owner.FieldName = objDocument.Owner.FieldName;
				pDocument.Owner.Tag = objDocument.Owner.Tag;
				pDocument.Description.Modifiable = objDocument.Description.Modifiable;
				pDocument.Description.MustBeUserOrGroupKey = objDocument.Description.MustBeUserOrGroupKey;
				pDocument.Description.MustBeUserKey = objDocument.Description.MustBeUserKey;
				pDocument.Description.MaximumCharacters = objDocument.Description.MaximumCharacters;
				pDocument.Description.MinimumCharacters = objDocument.Description.MinimumCharacters;
				pDocument.Description.Value = objDocument.Description.Value;
				pDocument.Description.Key = objDocument.Description.Key;
				pDocument.Description.OptionListDefined = objDocument.Description.OptionListDefined;
				pDocument.Description.OptionListExclusive = objDocument.Description.OptionListExclusive;
				pDocument.Description.Mandatory = objDocument.Description.Mandatory;
				pDocument.Description.OptionListId = objDocument.Description.OptionListId;
				pDocument.Description.ResourceId = objDocument.Description.ResourceId;
				pDocument.Description.FieldLabel = objDocument.Description.FieldLabel;
				pDocument.Description.FieldName = objDocument.Description.FieldName;
				pDocument.Description.Tag = objDocument.Description.Tag;
				pDocument.DateTime.Modifiable = objDocument.DateTime.Modifiable;
				// NullPossible is copied only for DateTime; no other field in this method has it.
				pDocument.DateTime.NullPossible = objDocument.DateTime.NullPossible;
				// All three DateTime parts are returned, so the caller gets time, date and
				// combined values as the inserted Document holds them.
				pDocument.DateTime.TimeValue = objDocument.DateTime.TimeValue;
				pDocument.DateTime.DateValue = objDocument.DateTime.DateValue;
				pDocument.DateTime.Value = objDocument.DateTime.Value;
				// The three patterns are read from static members of MxDateTime, not from
				// objDocument, so every caller gets the same pattern strings.
				pDocument.DateTime.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				pDocument.DateTime.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				pDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				pDocument.DateTime.Key = objDocument.DateTime.Key;
				pDocument.DateTime.OptionListDefined = objDocument.DateTime.OptionListDefined;
				pDocument.DateTime.OptionListExclusive = objDocument.DateTime.OptionListExclusive;
				pDocument.DateTime.Mandatory = objDocument.DateTime.Mandatory;
				pDocument.DateTime.OptionListId = objDocument.DateTime.OptionListId;
				pDocument.DateTime.ResourceId = objDocument.DateTime.ResourceId;
				pDocument.DateTime.FieldLabel = objDocument.DateTime.FieldLabel;
				pDocument.DateTime.FieldName = objDocument.DateTime.FieldName;
				pDocument.DateTime.Tag = objDocument.DateTime.Tag;
				pDocument.Creator.Modifiable = objDocument.Creator.Modifiable;
				pDocument.Creator.MustBeUserOrGroupKey = objDocument.Creator.MustBeUserOrGroupKey;
				pDocument.Creator.MustBeUserKey = objDocument.Creator.MustBeUserKey;
				pDocument.Creator.MaximumCharacters = objDocument.Creator.MaximumCharacters;
				pDocument.Creator.MinimumCharacters = objDocument.Creator.MinimumCharacters;
				pDocument.Creator.Value = objDocument.Creator.Value;
				pDocument.Creator.Key = objDocument.Creator.Key;
				pDocument.Creator.OptionListDefined = objDocument.Creator.OptionListDefined;
				pDocument.Creator.OptionListExclusive = objDocument.Creator.OptionListExclusive;
				pDocument.Creator.Mandatory = objDocument.Creator.Mandatory;
				pDocument.Creator.OptionListId = objDocument.Creator.OptionListId;
				pDocument.Creator.ResourceId = objDocument.Creator.ResourceId;
				pDocument.Creator.FieldLabel = objDocument.Creator.FieldLabel;
				pDocument.Creator.FieldName = objDocument.Creator.FieldName;
				pDocument.Creator.Tag = objDocument.Creator.Tag;
				// IsANote follows the same layout as RecordId: a value plus minimum and maximum,
				// with no character limits.
				pDocument.IsANote.Modifiable = objDocument.IsANote.Modifiable;
				pDocument.IsANote.Value = objDocument.IsANote.Value;
				pDocument.IsANote.MaximumValue = objDocument.IsANote.MaximumValue;
				pDocument.IsANote.MinimumValue = objDocument.IsANote.MinimumValue;
				pDocument.IsANote.Key = objDocument.IsANote.Key;
				pDocument.IsANote.OptionListDefined = objDocument.IsANote.OptionListDefined;
				pDocument.IsANote.OptionListExclusive = objDocument.IsANote.OptionListExclusive;
				pDocument.IsANote.Mandatory = objDocument.IsANote.Mandatory;
				pDocument.IsANote.OptionListId = objDocument.IsANote.OptionListId;
				pDocument.IsANote.ResourceId = objDocument.IsANote.ResourceId;
				pDocument.IsANote.FieldLabel = objDocument.IsANote.FieldLabel;
				pDocument.IsANote.FieldName = objDocument.IsANote.FieldName;
				pDocument.IsANote.Tag = objDocument.IsANote.Tag;
				pDocument.NoteText.Modifiable = objDocument.NoteText.Modifiable;
				pDocument.NoteText.MustBeUserOrGroupKey = objDocument.NoteText.MustBeUserOrGroupKey;
				pDocument.NoteText.MustBeUserKey = objDocument.NoteText.MustBeUserKey;
				pDocument.NoteText.MaximumCharacters = objDocument.NoteText.MaximumCharacters;
				pDocument.NoteText.MinimumCharacters = objDocument.NoteText.MinimumCharacters;
				pDocument.NoteText.Value = objDocument.NoteText.Value;
				pDocument.NoteText.Key = objDocument.NoteText.Key;
				pDocument.NoteText.OptionListDefined = objDocument.NoteText.OptionListDefined;
				pDocument.NoteText.OptionListExclusive = objDocument.NoteText.OptionListExclusive;
				pDocument.NoteText.Mandatory = objDocument.NoteText.Mandatory;
				pDocument.NoteText.OptionListId = objDocument.NoteText.OptionListId;
				pDocument.NoteText.ResourceId = objDocument.NoteText.ResourceId;
				pDocument.NoteText.FieldLabel = objDocument.NoteText.FieldLabel;
				pDocument.NoteText.FieldName = objDocument.NoteText.FieldName;
				pDocument.NoteText.Tag = objDocument.NoteText.Tag;
				pDocument.LongDescription.Modifiable = objDocument.LongDescription.Modifiable;
				pDocument.LongDescription.MustBeUserOrGroupKey = objDocument.LongDescription.MustBeUserOrGroupKey;
				pDocument.LongDescription.MustBeUserKey = objDocument.LongDescription.MustBeUserKey;
				pDocument.LongDescription.MaximumCharacters = objDocument.LongDescription.MaximumCharacters;
				pDocument.LongDescription.MinimumCharacters = objDocument.LongDescription.MinimumCharacters;
				pDocument.LongDescription.Value = objDocument.LongDescription.Value;
				pDocument.LongDescription.Key = objDocument.LongDescription.Key;
				pDocument.LongDescription.OptionListDefined = objDocument.LongDescription.OptionListDefined;
				pDocument.LongDescription.OptionListExclusive = objDocument.LongDescription.OptionListExclusive;
				pDocument.LongDescription.Mandatory = objDocument.LongDescription.Mandatory;
				pDocument.LongDescription.OptionListId = objDocument.LongDescription.OptionListId;
				pDocument.LongDescription.ResourceId = objDocument.LongDescription.ResourceId;
				pDocument.LongDescription.FieldLabel = objDocument.LongDescription.FieldLabel;
				pDocument.LongDescription.FieldName = objDocument.LongDescription.FieldName;
				pDocument.LongDescription.Tag = objDocument.LongDescription.Tag;
				// DocumentBytes is copied back in the same shape as the other numeric fields.
				pDocument.DocumentBytes.Modifiable = objDocument.DocumentBytes.Modifiable;
				pDocument.DocumentBytes.Value = objDocument.DocumentBytes.Value;
				pDocument.DocumentBytes.MaximumValue = objDocument.DocumentBytes.MaximumValue;
				pDocument.DocumentBytes.MinimumValue = objDocument.DocumentBytes.MinimumValue;
				pDocument.DocumentBytes.Key = objDocument.DocumentBytes.Key;
				pDocument.DocumentBytes.OptionListDefined = objDocument.DocumentBytes.OptionListDefined;
				pDocument.DocumentBytes.OptionListExclusive = objDocument.DocumentBytes.OptionListExclusive;
				pDocument.DocumentBytes.Mandatory = objDocument.DocumentBytes.Mandatory;
				pDocument.DocumentBytes.OptionListId = objDocument.DocumentBytes.OptionListId;
				pDocument.DocumentBytes.ResourceId = objDocument.DocumentBytes.ResourceId;
				pDocument.DocumentBytes.FieldLabel = objDocument.DocumentBytes.FieldLabel;
				pDocument.DocumentBytes.FieldName = objDocument.DocumentBytes.FieldName;
				pDocument.DocumentBytes.Tag = objDocument.DocumentBytes.Tag;
				// Category and TypeName, further down, are string fields and return the same limit
				// and key flags as Owner.
				pDocument.Category.Modifiable = objDocument.Category.Modifiable;
				pDocument.Category.MustBeUserOrGroupKey = objDocument.Category.MustBeUserOrGroupKey;
				pDocument.Category.MustBeUserKey = objDocument.Category.MustBeUserKey;
				pDocument.Category.MaximumCharacters = objDocument.Category.MaximumCharacters;
				pDocument.Category.MinimumCharacters = objDocument.Category.MinimumCharacters;
				pDocument.Category.Value = objDocument.Category.Value;
				pDocument.Category.Key = objDocument.Category.Key;
				pDocument.Category.OptionListDefined = objDocument.Category.OptionListDefined;
				pDocument.Category.OptionListExclusive = objDocument.Category.OptionListExclusive;
				pDocument.Category.Mandatory = objDocument.Category.Mandatory;
				pDocument.Category.OptionListId = objDocument.Category.OptionListId;
				pDocument.Category.ResourceId = objDocument.Category.ResourceId;
				pDocument.Category.FieldLabel = objDocument.Category.FieldLabel;
				pDocument.Category.FieldName = objDocument.Category.FieldName;
				pDocument.Category.Tag = objDocument.Category.Tag;
				// Type returns a value range like RecordId, while the TypeName field below returns
				// character limits.
				pDocument.Type.Modifiable = objDocument.Type.Modifiable;
				pDocument.Type.Value = objDocument.Type.Value;
				pDocument.Type.MaximumValue = objDocument.Type.MaximumValue;
				pDocument.Type.MinimumValue = objDocument.Type.MinimumValue;
				pDocument.Type.Key = objDocument.Type.Key;
				pDocument.Type.OptionListDefined = objDocument.Type.OptionListDefined;
				pDocument.Type.OptionListExclusive = objDocument.Type.OptionListExclusive;
				pDocument.Type.Mandatory = objDocument.Type.Mandatory;
				pDocument.Type.OptionListId = objDocument.Type.OptionListId;
				pDocument.Type.ResourceId = objDocument.Type.ResourceId;
				pDocument.Type.FieldLabel = objDocument.Type.FieldLabel;
				pDocument.Type.FieldName = objDocument.Type.FieldName;
				pDocument.Type.Tag = objDocument.Type.Tag;
				pDocument.TypeName.Modifiable = objDocument.TypeName.Modifiable;
				pDocument.TypeName.MustBeUserOrGroupKey = objDocument.TypeName.MustBeUserOrGroupKey;
				pDocument.TypeName.MustBeUserKey = objDocument.TypeName.MustBeUserKey;
				pDocument.TypeName.MaximumCharacters = objDocument.TypeName.MaximumCharacters;
				pDocument.TypeName.MinimumCharacters = objDocument.TypeName.MinimumCharacters;
				pDocument.TypeName.Value = objDocument.TypeName.Value;
				pDocument.TypeName.Key = objDocument.TypeName.Key;
				pDocument.TypeName.OptionListDefined = objDocument.TypeName.OptionListDefined;
				pDocument.TypeName.OptionListExclusive = objDocument.TypeName.OptionListExclusive;
				pDocument.TypeName.Mandatory = objDocument.TypeName.Mandatory;
				pDocument.TypeName.OptionListId = objDocument.TypeName.OptionListId;
				pDocument.TypeName.ResourceId = objDocument.TypeName.ResourceId;
				pDocument.TypeName.FieldLabel = objDocument.TypeName.FieldLabel;
				pDocument.TypeName.FieldName = objDocument.TypeName.FieldName;
				pDocument.TypeName.Tag = objDocument.TypeName.Tag;
				// OwnerAddressBook is returned even though it had no Modifiable gate on the way
				// in, so the caller sees the value the insert kept.
				pDocument.OwnerAddressBook = objDocument.OwnerAddressBook;
				// Key is never taken from the caller, yet it is returned here, so this is the only
				// way a caller learns the Document's key after the insert.
				pDocument.Key = objDocument.Key;
			}
			catch(MxException ex)
			{
				// Once any step in the try block throws an MxException, the remaining steps are
				// skipped, and execution continues here.
				bSuccess = false;

				errMsg = new ErrorMessage();
				errMsg.Detail = ex.ErrorDetail;
				errMsg.Message = ex.ErrorMessage;
			}

			// True means both Insert and the whole copy-back finished; false means pDocument may
			// not reflect any insert.
			return bSuccess;
		}
		#endregion
}
