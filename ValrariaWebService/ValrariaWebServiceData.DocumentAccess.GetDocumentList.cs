using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{

    /// <summary>
    /// Each web method follows one contract: it returns true with ReturnValue set, or false with
    /// errMsg filled in. Only MxException is caught, so any other exception escapes to the SOAP
    /// layer as a fault instead of a false result.
    /// </summary>
    [WebMethod]
	public bool DocumentAccessGetDocumentList(string sLoginString, string sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		// errMsg is an out parameter and must be assigned on every path. Null here means no error
		// on success.
		bool bSuccess = true; errMsg = null;
		try
		{
			// A fresh access object is built from the login string on every call, so nothing tied
			// to one caller is kept between requests.
			Valraria.Data.DocumentAccess internalService0 = GetAddressBookMaster().CreateDocumentAccess(sLoginString);
			// Field labels are not needed because only option values are copied out below.
			internalService0.PopulateFieldLabels = false;
			Valraria.Data.OptionList internalVal0 = internalService0.GetDocumentList(sFolderKey);
			// The array is sized from the list count. An empty folder gives a zero-length array,
			// not null, and the call still succeeds.
			ReturnValue = new Option[internalVal0.Count];
			for ( int i = 0 ; i < internalVal0.Count ; i++ )
			{
				// Each library option is copied field by field into the service's own Option type,
				// so only these ten members reach the caller.
				ReturnValue[ i ] = new Option();
				ReturnValue[ i ].Tag = internalVal0[ i ].Tag;
				ReturnValue[ i ].Default = internalVal0[ i ].Default;
				ReturnValue[ i ].Inactive = internalVal0[ i ].Inactive;
				ReturnValue[ i ].AlternateSortValue = internalVal0[ i ].AlternateSortValue;
				ReturnValue[ i ].FieldValue = internalVal0[ i ].FieldValue;
				ReturnValue[ i ].DisplayValue = internalVal0[ i ].DisplayValue;
				ReturnValue[ i ].InternalOptionListId = internalVal0[ i ].InternalOptionListId;
				ReturnValue[ i ].OptionListId = internalVal0[ i ].OptionListId;
				ReturnValue[ i ].OwnerAddressBook = internalVal0[ i ].OwnerAddressBook;
				ReturnValue[ i ].Key = internalVal0[ i ].Key;
			}
		}
		catch ( MxException merr )
		{
			// If GetDocumentList or the copy loop throws, ReturnValue keeps whatever the caller
			// passed in, or a partly filled array. Callers should check the result before reading
			// it.
			bSuccess = false;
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
			// Both the EntityRightsAccess and the ArticleAccess methods read a currency prefix for
			// the same key. They differ only in which access object performs the read.
			Valraria.Data.EntityRightsAccess internalService0 = GetAddressBookMaster().CreateEntityRightsAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			ReturnValue = internalService0.ReadCurrencyPrefix(sCurrencyKey);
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
			Valraria.Data.NewsItemAccess internalService0 = GetAddressBookMaster().CreateNewsItemAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			ReturnValue = internalService0.GetCurrentFiscalMonth();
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
			Valraria.Data.AbEntryAccess internalService0 = GetAddressBookMaster().CreateAbEntryAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			ReturnValue = internalService0.ReadDefaultStartupView();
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
			Valraria.Data.DetailFieldAccess internalService0 = GetAddressBookMaster().CreateDetailFieldAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			// The amount is passed unchanged with the effective date string. The conversion is
			// done entirely by the library.
			ReturnValue = internalService0.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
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
			Valraria.Data.ArticleAccess internalService0 = GetAddressBookMaster().CreateArticleAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			ReturnValue = internalService0.ReadCurrencyPrefix(sCurrencyKey);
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
			Valraria.Data.AddressAccess internalService0 = GetAddressBookMaster().CreateAddressAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			ReturnValue = internalService0.ReadCorporateCurrencyKey();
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
			Valraria.Data.AppointmentAccess internalService0 = GetAddressBookMaster().CreateAppointmentAccess(sLoginString);
			internalService0.PopulateFieldLabels = false;
			// This reads a property instead of calling a method. Any MxException it raises is
			// still reported through errMsg.
			ReturnValue = internalService0.LoggingTimeZoneOffset;
		}
		catch ( MxException merr )
		{
			bSuccess = false;
			errMsg = new ErrorMessage(); errMsg.Detail = merr.ErrorDetail; errMsg.Message = merr.ErrorMessage;
		}
		return bSuccess;
	}

}
