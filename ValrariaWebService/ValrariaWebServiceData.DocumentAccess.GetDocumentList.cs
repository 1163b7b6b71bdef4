/*
 * Exposes several read and calculation calls on the Valraria.Data access objects as SOAP web
 * methods. Each method follows the same path: it builds a fresh access object from
 * GetAddressBookMaster() using the caller's login string, turns off PopulateFieldLabels, and makes
 * one call whose result it writes to the ref ReturnValue. The bool return tells the caller whether
 * that worked. An MxException becomes an ErrorMessage in errMsg and a false result, while errMsg
 * stays null on success.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

    [WebMethod]
	public bool DocumentAccessGetDocumentList(string sLoginString, string sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		// The out parameter must be assigned on every path, so it is set to null first. bSuccess
		// only turns false inside the catch.
		bool bSuccess = true; errMsg = null;
		try
		{
			// Each call creates its own access object from the login string, so no access state
			// carries over between web calls.
			Valraria.Data.DocumentAccess access = GetAddressBookMaster().CreateDocumentAccess(sLoginString);
			// Set before the read so this access object skips filling field labels. Every method
			// in this class does the same before its single call.
			access.PopulateFieldLabels = false;
			Valraria.Data.OptionList documents = access.GetDocumentList(sFolderKey);
			// The array is sized to match the list exactly, so an empty folder gives a zero-length
			// array rather than null. The caller's original array is replaced, not filled in
			// place.
			ReturnValue = new Option[documents.Count];
			for ( int i = 0 ; i < documents.Count ; i++ )
			{
				// A new Option is built for each slot and ten properties are copied by hand. A
				// property added to Option is not returned unless it is also copied here.
				ReturnValue[ i ] = new Option();
				ReturnValue[ i ].Tag = documents[ i ].Tag;
				ReturnValue[ i ].Default = documents[ i ].Default;
				ReturnValue[ i ].Inactive = documents[ i ].Inactive;
				ReturnValue[ i ].AlternateSortValue = documents[ i ].AlternateSortValue;
				ReturnValue[ i ].FieldValue = documents[ i ].FieldValue;
				ReturnValue[ i ].DisplayValue = documents[ i ].DisplayValue;
				ReturnValue[ i ].InternalOptionListId = documents[ i ].InternalOptionListId;
				ReturnValue[ i ].OptionListId = documents[ i ].OptionListId;
				ReturnValue[ i ].OwnerAddressBook = documents[ i ].OwnerAddressBook;
				ReturnValue[ i ].Key = documents[ i ].Key;
			}
		}
		catch ( MxException merr )
		{
			// Only MxException is caught here, and any other exception leaves the method
			// unhandled. If the failure comes before ReturnValue is assigned, the caller's value
			// is left unchanged.
			bSuccess = false;
			// Both the detail and the message text from the exception are passed back to the
			// client.
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool EntityRightsAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.EntityRightsAccess access = GetAddressBookMaster().CreateEntityRightsAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool NewsItemAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.NewsItemAccess access = GetAddressBookMaster().CreateNewsItemAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetCurrentFiscalMonth();
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool AbEntryAccessReadDefaultStartupView(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.AbEntryAccess access = GetAddressBookMaster().CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.ReadDefaultStartupView();
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool DetailFieldAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.DetailFieldAccess access = GetAddressBookMaster().CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The effective date is passed on as the caller's string, unparsed. Any conversion or
			// validation happens inside CalculateCorporateCurrencyEquivalent.
			ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool ArticleAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.ArticleAccess access = GetAddressBookMaster().CreateArticleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool AddressAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.AddressAccess access = GetAddressBookMaster().CreateAddressAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.ReadCorporateCurrencyKey();
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

    [WebMethod]
	public bool AppointmentAccessGetLoggingTimeZoneOffset(string sLoginString, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool bSuccess = true; errMsg = null;
		try
		{
			Valraria.Data.AppointmentAccess access = GetAddressBookMaster().CreateAppointmentAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// This reads a property rather than calling a method, but an MxException thrown by its
			// getter is still caught below.
			ReturnValue = access.LoggingTimeZoneOffset;
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

}
