/*
 * Exposes Valraria.Data access operations as ASP.NET web methods on the partial
 * ValrariaWebServiceData service. Each method follows the same path: it gets an AddressBookMaster,
 * asks it for an access object built from the caller's login string, turns off field-label
 * population, and makes one access call. Results travel back through ref parameters, and the bool
 * return reports success. An MxException becomes an ErrorMessage out parameter and a false return.
 * The campaign update and resource insert also copy caller values into a new library object before
 * the call, then copy the full stored field state back afterwards.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	
	/// <summary>
	/// Updates one campaign entry and writes the stored state back into pCampaignAccount. Only
	/// fields that a fresh Valraria object reports as modifiable are taken from the caller. All
	/// other caller values are ignored. Returns false with errMsg set when the library throws
	/// MxException. Any other exception type is not caught here and reaches the web service caller.
	/// </summary>
	[WebMethod]
    public bool CampaignAccountAccessUpdate(string sLoginString, ref CampaignAccount pCampaignAccount, out ErrorMessage errMsg)
    {
        // bRetVal starts true, and only the MxException handler sets it false, so any path that
        // leaves the try block normally reports success.
        bool bRetVal = true;
		// errMsg stays null on success and is filled only by the MxException handler below.
		errMsg       = null;
		
		try
		{
			// A new access object is built on each request from the login string, so nothing from
			// one call is carried into the next within this method.
			AddressBookMaster abms = GetAddressBookMaster();
			CampaignAccountAccess ca = abms.CreateCampaignAccountAccess(sLoginString);
            ca.PopulateFieldLabels = false;  // only because we already knew these fields

            // The update is sent from a newly constructed library object rather than from the
            // caller's data. Every field starts at the library's defaults, and only the guarded
            // copies below change it.
            Valraria.Data.CampaignAccount MxCampaignAccount = new Valraria.Data.CampaignAccount();
            // The key is applied only when the caller supplies a non-empty one; a null or "" key
            // leaves the new object's own key in place. A null pCampaignAccount throws
            // NullReferenceException here, which the MxException handler does not catch.
            if (pCampaignAccount.Key != null && pCampaignAccount.Key.Length > 0)
            {
                MxCampaignAccount.ResetKey(pCampaignAccount.Key);
            }
            // Modifiable is read from the new Valraria object, not from the caller's copy. A
            // caller cannot unlock a field by setting its own Modifiable flag.
            if (MxCampaignAccount.StartDate.Modifiable)
            {
                // Each date part is copied only when non-null, so a caller can send just the date
                // or just the time and leave the other part at the new object's value.
                if (pCampaignAccount.StartDate.TimeValue != null) { MxCampaignAccount.StartDate.TimeValue = pCampaignAccount.StartDate.TimeValue; }
                if (pCampaignAccount.StartDate.DateValue != null) { MxCampaignAccount.StartDate.DateValue = pCampaignAccount.StartDate.DateValue; }
                if (pCampaignAccount.StartDate.Value != null) { MxCampaignAccount.StartDate.Value = pCampaignAccount.StartDate.Value; }
                // Tag has no null check, so whenever the field is modifiable, a null Tag from the
                // caller replaces the default.
                MxCampaignAccount.StartDate.Tag = pCampaignAccount.StartDate.Tag;  
            }
            // NextDate follows the same rules as StartDate: non-null parts only, and Tag always.
            if (MxCampaignAccount.NextDate.Modifiable)
            {
                if (pCampaignAccount.NextDate.TimeValue != null) { MxCampaignAccount.NextDate.TimeValue = pCampaignAccount.NextDate.TimeValue; }
                if (pCampaignAccount.NextDate.DateValue != null) { MxCampaignAccount.NextDate.DateValue = pCampaignAccount.NextDate.DateValue; }
                if (pCampaignAccount.NextDate.Value != null) { MxCampaignAccount.NextDate.Value = pCampaignAccount.NextDate.Value; }
                MxCampaignAccount.NextDate.Tag = pCampaignAccount.NextDate.Tag;
            }
            if (MxCampaignAccount.Status.Modifiable)
            {
                // Status, ActCount and ActFlag have no null check on Value, so whenever the field
                // is modifiable the caller's value is taken as sent.
                MxCampaignAccount.Status.Value = pCampaignAccount.Status.Value;
                MxCampaignAccount.Status.Tag = pCampaignAccount.Status.Tag;
            }
            if (MxCampaignAccount.ActCount.Modifiable)
            {
                MxCampaignAccount.ActCount.Value = pCampaignAccount.ActCount.Value;
                MxCampaignAccount.ActCount.Tag = pCampaignAccount.ActCount.Tag;
            }
            if (MxCampaignAccount.ActFlag.Modifiable)
            {
                MxCampaignAccount.ActFlag.Value = pCampaignAccount.ActFlag.Value;
                MxCampaignAccount.ActFlag.Tag = pCampaignAccount.ActFlag.Tag;
            }
            if (MxCampaignAccount.ClientName.Modifiable)
            {
                // For the two text fields a null Value keeps the library default, but an empty
                // string is accepted and sent to Update, unlike ResourceAccessInsert, which skips
                // "".
                if (pCampaignAccount.ClientName.Value != null) { MxCampaignAccount.ClientName.Value = pCampaignAccount.ClientName.Value; }
                MxCampaignAccount.ClientName.Tag = pCampaignAccount.ClientName.Tag;
            }
            if (MxCampaignAccount.ClientEmail.Modifiable)
            {
                if (pCampaignAccount.ClientEmail.Value != null) { MxCampaignAccount.ClientEmail.Value = pCampaignAccount.ClientEmail.Value; }
                MxCampaignAccount.ClientEmail.Tag = pCampaignAccount.ClientEmail.Tag;
            }
            // OwnerAddressBook has no Modifiable check, so any non-null caller value, including
            // "", is applied.
            if (pCampaignAccount.OwnerAddressBook != null) { MxCampaignAccount.OwnerAddressBook = pCampaignAccount.OwnerAddressBook; }
            // If Update throws, none of the copy-back below runs, and pCampaignAccount goes back
            // to the caller holding the values it was sent in with.
            ca.Update(MxCampaignAccount);

            // From here every sub-field of pCampaignAccount is overwritten with the library
            // object's state after Update. That includes metadata such as Modifiable, Mandatory
            // and option-list settings, so the caller sees the stored values and each field's
            // rules, not its own input. A null sub-object such as StartDate throws
            // NullReferenceException here, even if it was skipped above because the field was not
            // modifiable.
            pCampaignAccount.StartDate.Modifiable = MxCampaignAccount.StartDate.Modifiable;
            pCampaignAccount.StartDate.NullPossible = MxCampaignAccount.StartDate.NullPossible;
            pCampaignAccount.StartDate.TimeValue = MxCampaignAccount.StartDate.TimeValue;
            pCampaignAccount.StartDate.DateValue = MxCampaignAccount.StartDate.DateValue;
            pCampaignAccount.StartDate.Value = MxCampaignAccount.StartDate.Value;
            // The three pattern strings come from static members of MxDateTime, not from the
            // record, so StartDate and NextDate always receive the same patterns.
            pCampaignAccount.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCampaignAccount.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCampaignAccount.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.StartDate.Key = MxCampaignAccount.StartDate.Key;
            pCampaignAccount.StartDate.OptionListDefined = MxCampaignAccount.StartDate.OptionListDefined;
            pCampaignAccount.StartDate.OptionListExclusive = MxCampaignAccount.StartDate.OptionListExclusive;
            pCampaignAccount.StartDate.Mandatory = MxCampaignAccount.StartDate.Mandatory;
            pCampaignAccount.StartDate.OptionListId = MxCampaignAccount.StartDate.OptionListId;
            pCampaignAccount.StartDate.ResourceId = MxCampaignAccount.StartDate.ResourceId;
            pCampaignAccount.StartDate.FieldLabel = MxCampaignAccount.StartDate.FieldLabel;
            pCampaignAccount.StartDate.FieldName = MxCampaignAccount.StartDate.FieldName;
            pCampaignAccount.StartDate.Tag = MxCampaignAccount.StartDate.Tag;
            pCampaignAccount.NextDate.Modifiable = MxCampaignAccount.NextDate.Modifiable;
            pCampaignAccount.NextDate.NullPossible = MxCampaignAccount.NextDate.NullPossible;
            pCampaignAccount.NextDate.TimeValue = MxCampaignAccount.NextDate.TimeValue;
            pCampaignAccount.NextDate.DateValue = MxCampaignAccount.NextDate.DateValue;
            pCampaignAccount.NextDate.Value = MxCampaignAccount.NextDate.Value;
            pCampaignAccount.NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pCampaignAccount.NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pCampaignAccount.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pCampaignAccount.NextDate.Key = MxCampaignAccount.NextDate.Key;
            pCampaignAccount.NextDate.OptionListDefined = MxCampaignAccount.NextDate.OptionListDefined;
            pCampaignAccount.NextDate.OptionListExclusive = MxCampaignAccount.NextDate.OptionListExclusive;
            pCampaignAccount.NextDate.Mandatory = MxCampaignAccount.NextDate.Mandatory;
            pCampaignAccount.NextDate.OptionListId = MxCampaignAccount.NextDate.OptionListId;
            pCampaignAccount.NextDate.ResourceId = MxCampaignAccount.NextDate.ResourceId;
            pCampaignAccount.NextDate.FieldLabel = MxCampaignAccount.NextDate.FieldLabel;
            pCampaignAccount.NextDate.FieldName = MxCampaignAccount.NextDate.FieldName;
            pCampaignAccount.NextDate.Tag = MxCampaignAccount.NextDate.Tag;
            // Status, ActCount and ActFlag return MaximumValue and MinimumValue in place of the
            // date parts and NullPossible.
            pCampaignAccount.Status.Modifiable = MxCampaignAccount.Status.Modifiable;
            pCampaignAccount.Status.Value = MxCampaignAccount.Status.Value;
            pCampaignAccount.Status.MaximumValue = MxCampaignAccount.Status.MaximumValue;
            pCampaignAccount.Status.MinimumValue = MxCampaignAccount.Status.MinimumValue;
            pCampaignAccount.Status.Key = MxCampaignAccount.Status.Key;
            pCampaignAccount.Status.OptionListDefined = MxCampaignAccount.Status.OptionListDefined;
            pCampaignAccount.Status.OptionListExclusive = MxCampaignAccount.Status.OptionListExclusive;
            pCampaignAccount.Status.Mandatory = MxCampaignAccount.Status.Mandatory;
            pCampaignAccount.Status.OptionListId = MxCampaignAccount.Status.OptionListId;
            pCampaignAccount.Status.ResourceId = MxCampaignAccount.Status.ResourceId;
            pCampaignAccount.Status.FieldLabel = MxCampaignAccount.Status.FieldLabel;
            pCampaignAccount.Status.FieldName = MxCampaignAccount.Status.FieldName;
            pCampaignAccount.Status.Tag = MxCampaignAccount.Status.Tag;
            pCampaignAccount.ActCount.Modifiable = MxCampaignAccount.ActCount.Modifiable;
            pCampaignAccount.ActCount.Value = MxCampaignAccount.ActCount.Value;
            pCampaignAccount.ActCount.MaximumValue = MxCampaignAccount.ActCount.MaximumValue;
            pCampaignAccount.ActCount.MinimumValue = MxCampaignAccount.ActCount.MinimumValue;
            pCampaignAccount.ActCount.Key = MxCampaignAccount.ActCount.Key;
            pCampaignAccount.ActCount.OptionListDefined = MxCampaignAccount.ActCount.OptionListDefined;
            pCampaignAccount.ActCount.OptionListExclusive = MxCampaignAccount.ActCount.OptionListExclusive;
            pCampaignAccount.ActCount.Mandatory = MxCampaignAccount.ActCount.Mandatory;
            pCampaignAccount.ActCount.OptionListId = MxCampaignAccount.ActCount.OptionListId;
            pCampaignAccount.ActCount.ResourceId = MxCampaignAccount.ActCount.ResourceId;
            pCampaignAccount.ActCount.FieldLabel = MxCampaignAccount.ActCount.FieldLabel;
            pCampaignAccount.ActCount.FieldName = MxCampaignAccount.ActCount.FieldName;
            pCampaignAccount.ActCount.Tag = MxCampaignAccount.ActCount.Tag;
            pCampaignAccount.ActFlag.Modifiable = MxCampaignAccount.ActFlag.Modifiable;
            pCampaignAccount.ActFlag.Value = MxCampaignAccount.ActFlag.Value;
            pCampaignAccount.ActFlag.MaximumValue = MxCampaignAccount.ActFlag.MaximumValue;
            pCampaignAccount.ActFlag.MinimumValue = MxCampaignAccount.ActFlag.MinimumValue;
            pCampaignAccount.ActFlag.Key = MxCampaignAccount.ActFlag.Key;
            pCampaignAccount.ActFlag.OptionListDefined = MxCampaignAccount.ActFlag.OptionListDefined;
            pCampaignAccount.ActFlag.OptionListExclusive = MxCampaignAccount.ActFlag.OptionListExclusive;
            pCampaignAccount.ActFlag.Mandatory = MxCampaignAccount.ActFlag.Mandatory;
            pCampaignAccount.ActFlag.OptionListId = MxCampaignAccount.ActFlag.OptionListId;
            pCampaignAccount.ActFlag.ResourceId = MxCampaignAccount.ActFlag.ResourceId;
            pCampaignAccount.ActFlag.FieldLabel = MxCampaignAccount.ActFlag.FieldLabel;
            pCampaignAccount.ActFlag.FieldName = MxCampaignAccount.ActFlag.FieldName;
            pCampaignAccount.ActFlag.Tag = MxCampaignAccount.ActFlag.Tag;
            // The two text fields also return character limits and the MustBeUserKey and
            // MustBeUserOrGroupKey flags.
            pCampaignAccount.ClientName.Modifiable = MxCampaignAccount.ClientName.Modifiable;
            pCampaignAccount.ClientName.MustBeUserOrGroupKey = MxCampaignAccount.ClientName.MustBeUserOrGroupKey;
            pCampaignAccount.ClientName.MustBeUserKey = MxCampaignAccount.ClientName.MustBeUserKey;
            pCampaignAccount.ClientName.MaximumCharacters = MxCampaignAccount.ClientName.MaximumCharacters;
            pCampaignAccount.ClientName.MinimumCharacters = MxCampaignAccount.ClientName.MinimumCharacters;
            pCampaignAccount.ClientName.Value = MxCampaignAccount.ClientName.Value;
            pCampaignAccount.ClientName.Key = MxCampaignAccount.ClientName.Key;
            pCampaignAccount.ClientName.OptionListDefined = MxCampaignAccount.ClientName.OptionListDefined;
            pCampaignAccount.ClientName.OptionListExclusive = MxCampaignAccount.ClientName.OptionListExclusive;
            pCampaignAccount.ClientName.Mandatory = MxCampaignAccount.ClientName.Mandatory;
            pCampaignAccount.ClientName.OptionListId = MxCampaignAccount.ClientName.OptionListId;
            pCampaignAccount.ClientName.ResourceId = MxCampaignAccount.ClientName.ResourceId;
            pCampaignAccount.ClientName.FieldLabel = MxCampaignAccount.ClientName.FieldLabel;
            pCampaignAccount.ClientName.FieldName = MxCampaignAccount.ClientName.FieldName;
            pCampaignAccount.ClientName.Tag = MxCampaignAccount.ClientName.Tag;
            pCampaignAccount.ClientEmail.Modifiable = MxCampaignAccount.ClientEmail.Modifiable;
            pCampaignAccount.ClientEmail.MustBeUserOrGroupKey = MxCampaignAccount.ClientEmail.MustBeUserOrGroupKey;
            pCampaignAccount.ClientEmail.MustBeUserKey = MxCampaignAccount.ClientEmail.MustBeUserKey;
            pCampaignAccount.ClientEmail.MaximumCharacters = MxCampaignAccount.ClientEmail.MaximumCharacters;
            pCampaignAccount.ClientEmail.MinimumCharacters = MxCampaignAccount.ClientEmail.MinimumCharacters;
            pCampaignAccount.ClientEmail.Value = MxCampaignAccount.ClientEmail.Value;
            pCampaignAccount.ClientEmail.Key = MxCampaignAccount.ClientEmail.Key;
            pCampaignAccount.ClientEmail.OptionListDefined = MxCampaignAccount.ClientEmail.OptionListDefined;
            pCampaignAccount.ClientEmail.OptionListExclusive = MxCampaignAccount.ClientEmail.OptionListExclusive;
            pCampaignAccount.ClientEmail.Mandatory = MxCampaignAccount.ClientEmail.Mandatory;
            pCampaignAccount.ClientEmail.OptionListId = MxCampaignAccount.ClientEmail.OptionListId;
            pCampaignAccount.ClientEmail.ResourceId = MxCampaignAccount.ClientEmail.ResourceId;
            pCampaignAccount.ClientEmail.FieldLabel = MxCampaignAccount.ClientEmail.FieldLabel;
            pCampaignAccount.ClientEmail.FieldName = MxCampaignAccount.ClientEmail.FieldName;
            pCampaignAccount.ClientEmail.Tag = MxCampaignAccount.ClientEmail.Tag;
            // OwnerAddressBook and Key are read back last. An empty incoming key is therefore
            // replaced by whatever key the library object carries after Update.
            pCampaignAccount.OwnerAddressBook = MxCampaignAccount.OwnerAddressBook;
            pCampaignAccount.Key = MxCampaignAccount.Key;
		}
		catch (MxException ex)
		{
			// Only MxException is handled here. Its ErrorMessage and ErrorDetail become the web
			// method's error output, and the return value turns false.
			bRetVal            = false;
			errMsg             = new ErrorMessage();
			errMsg.Message     = ex.ErrorMessage;
			errMsg.Detail      = ex.ErrorDetail;
		}
		
        return bRetVal;
	}

    [WebMethod]
    public bool CSCaseAccessReadKeyList(string sLoginString, string sSearchString, int iMaxRecords, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the other web methods: true with errMsg null, or false with errMsg
        // filled from an MxException.
        bool bRetVal = true;
		errMsg       = null;
		
		try
		{
			AddressBookMaster abms = GetAddressBookMaster();
			CSCaseAccess aca = abms.CreateCSCaseAccess(sLoginString);
            aca.PopulateFieldLabels = false;  // only because we already knew these fields

            // The search string and record cap reach ReadKeyList unchanged, with no checks in this
            // method. If the call throws, ReturnValue is never assigned and the caller gets back
            // the list it sent.
            ReturnValue = aca.ReadKeyList(sSearchString, iMaxRecords);
		}
		catch (MxException ex)
		{
			// On failure, ReturnValue and errMsg are the only outputs, and ReturnValue has not
			// been touched.
			bRetVal            = false;
			errMsg             = new ErrorMessage();
			errMsg.Message     = ex.ErrorMessage;
			errMsg.Detail      = ex.ErrorDetail;
		}
		
        return bRetVal;
	}

    [WebMethod]
    public bool ResourceAccessInsert(string sLoginString, ref Resource resource, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            ResourceAccess ra = abms.CreateResourceAccess(sLoginString);
            ra.PopulateFieldLabels = false;  // only because we already knew these fields

            // As in the campaign update, the insert is built on a new library object, so the
            // caller controls only the fields copied in below.
            Valraria.Data.Resource MxResource = new Valraria.Data.Resource();
            if (MxResource.Name.Modifiable)
            {
                // Name is taken only when non-null and non-empty, so both null and "" leave the
                // library's default name. Tag is copied whenever Name is modifiable, even if null.
                if (resource.Name.Value != null && resource.Name.Value != "") { MxResource.Name.Value = resource.Name.Value; }
                MxResource.Name.Tag = resource.Name.Tag;
            }
            // Type is copied with no Modifiable or null check.
            MxResource.Type = resource.Type;
            // OwnerAddressBook is skipped for null or "", so an empty string keeps the new
            // object's default.
            if (resource.OwnerAddressBook != null && resource.OwnerAddressBook != "") { MxResource.OwnerAddressBook = resource.OwnerAddressBook; }
            // The copy-back below runs only after Insert returns. On MxException, the resource
            // goes back to the caller unchanged.
            ra.Insert(MxResource);
            // All Name properties, Modifiable included, are overwritten with the library's values
            // after Insert.
            resource.Name.MustBeUserOrGroupKey = MxResource.Name.MustBeUserOrGroupKey;
            resource.Name.MustBeUserKey = MxResource.Name.MustBeUserKey;
            resource.Name.MaximumCharacters = MxResource.Name.MaximumCharacters;
            resource.Name.MinimumCharacters = MxResource.Name.MinimumCharacters;
            resource.Name.Value = MxResource.Name.Value;
            resource.Name.Key = MxResource.Name.Key;
            resource.Name.OptionListDefined = MxResource.Name.OptionListDefined;
            resource.Name.OptionListExclusive = MxResource.Name.OptionListExclusive;
            resource.Name.Mandatory = MxResource.Name.Mandatory;
            resource.Name.OptionListId = MxResource.Name.OptionListId;
            resource.Name.ResourceId = MxResource.Name.ResourceId;
            resource.Name.Modifiable = MxResource.Name.Modifiable;
            resource.Name.FieldLabel = MxResource.Name.FieldLabel;
            resource.Name.FieldName = MxResource.Name.FieldName;
            resource.Name.Tag = MxResource.Name.Tag;
            resource.Type = MxResource.Type;
            resource.OwnerAddressBook = MxResource.OwnerAddressBook;
            // Key is read after Insert, so the caller receives whatever key the library object
            // holds once the insert has run. The incoming resource.Key is never copied in.
            resource.Key = MxResource.Key;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool GroupAccessRemoveGroupRights(string sLoginString, string groupKey, out ErrorMessage errMsg)
    {
        // Returns true when RemoveGroupRights completes. There is no other output apart from
        // errMsg on failure.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            GroupAccess ga = abms.CreateGroupAccess(sLoginString);
            ga.PopulateFieldLabels = false;  // only because we already knew these fields

            // groupKey reaches RemoveGroupRights exactly as sent, with no null or empty check in
            // this method.
            ga.RemoveGroupRights(groupKey);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool GroupAccessIsMemberOf(string sLoginString, string groupKey, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // The bool return says whether the call succeeded, and ReturnValue separately carries the
        // membership answer.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            GroupAccess ga = abms.CreateGroupAccess(sLoginString);
            ga.PopulateFieldLabels = false;  // only because we already knew these fields

            // If IsMemberOf throws, ReturnValue keeps the value the caller sent, so it is
            // meaningful only when the method returns true.
            ReturnValue = ga.IsMemberOf(groupKey, userKey);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool DocumentAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Returns the quarter date as a string; the bool return tells the caller whether
        // ReturnValue was set.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            DocumentAccess da = abms.CreateDocumentAccess(sLoginString);
            da.PopulateFieldLabels = false;

            // fiscalYear is passed unchanged, and the string comes back in whatever form
            // GetQ1StartDate produces; nothing is parsed or formatted here.
            ReturnValue = da.GetQ1StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool FavoriteListAccessReadListOfDbIdSeqNo(string sLoginString, ArrayList pKeyList, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        // On success ReturnValue holds the library's list; on failure it keeps the caller's list
        // and errMsg explains why.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            FavoriteListAccess fa = abms.CreateFavoriteListAccess(sLoginString);
            fa.PopulateFieldLabels = false;

            // pKeyList is handed to the library untouched, and the list it returns replaces
            // ReturnValue only when the call succeeds.
            ReturnValue = fa.ReadListOfDbIdSeqNo(pKeyList);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool FavoriteListAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            FavoriteListAccess fa = abms.CreateFavoriteListAccess(sLoginString);
            fa.PopulateFieldLabels = false;

            // On success ReturnValue ends up holding the library's FiscalYearStartMonth value. If
            // the read throws, neither assignment below runs, and ReturnValue keeps the caller's
            // value.
            Valraria.Data.FiscalYearStartMonth sFiscalYearStartMonth = fa.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = sFiscalYearStartMonth;
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool AbEntryAccessAddPartnerLink(string sLoginString, string pParentKey, string sPartnerKey, bool bReplace, string sDescription, out ErrorMessage errMsg)
    {
        // The only output is the success flag and, on failure, errMsg.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            AbEntryAccess aea = abms.CreateAbEntryAccess(sLoginString);
            aea.PopulateFieldLabels = false;

            // All four arguments go to AddPartnerLink unchanged, so the effect of bReplace and the
            // use of sDescription are decided by the library call.
            aea.AddPartnerLink(pParentKey, sPartnerKey, bReplace, sDescription);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool UserAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the Q1 date methods: ReturnValue is set only when the call succeeds.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            UserAccess ua = abms.CreateUserAccess(sLoginString);
            ua.PopulateFieldLabels = false;

            // The third-quarter start date comes from a UserAccess object and is returned as the
            // string the library produces.
            ReturnValue = ua.GetQ3StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool DetailFieldAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            DetailFieldAccess da = abms.CreateDetailFieldAccess(sLoginString);
            da.PopulateFieldLabels = false;  // only because we already knew these fields

            // Same pass-through as DocumentAccessGetQ1StartDate, but through a DetailFieldAccess
            // object.
            ReturnValue = da.GetQ1StartDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }

    [WebMethod]
    public bool ResourceAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Returns the first-quarter end date; on MxException, ReturnValue keeps the caller's value
        // and the method returns false.
        bool bRetVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster abms = GetAddressBookMaster();
            ResourceAccess da = abms.CreateResourceAccess(sLoginString);
            da.PopulateFieldLabels = false;  // only because we already knew these fields

            // fiscalYear goes to GetQ1EndDate unchanged, and its string result is returned as
            // produced.
            ReturnValue = da.GetQ1EndDate(fiscalYear);
        }
        catch (MxException ex)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Message = ex.ErrorMessage;
            errMsg.Detail = ex.ErrorDetail;
        }

        return bRetVal;
    }
}
