/*
 * Exposes two SOAP web methods that forward their arguments into Valraria.Data and hand back the
 * result through ReturnValue. Each returns true with a null errMsg on success. On an MxException
 * it returns false and fills errMsg from the exception's detail and message. Only MxException is
 * caught, so other exceptions propagate to the caller.
 */
using System.Web;
using System.Web.Services ;
using System.Web.Services.Protocols ;
using System.Xml.Serialization;

using Valraria.Data ;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod()]
    public bool MxSearchStringMakeNWNOTE (
		string sNoteText,
		string sStartDate,
		string sEndDate,
		string sTypes,
		string sCreator,
		string sOwner,
		string sCategory,
		string sMode,
		ref string ReturnValue,		out ErrorMessage errMsg)
    {
		bool bRet = true;
		errMsg = null;
		try
		{
			// All eight strings are passed through unchanged.
			ReturnValue = Valraria.Data.MxSearchString.MakeNWNOTE(
				sNoteText,
				sStartDate,
				sEndDate,
				sTypes,
				sCreator,
				sOwner,
				sCategory,
				sMode);
		}
		catch( MxException mxe )
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return bRet;
    }
    
    [WebMethod()]
    public bool FavoriteListAccessGetQ2StartDate(
		string sLoginString,
		int fiscalYear,
		ref string ReturnValue,		out ErrorMessage errMsg)
    {
		bool bRet = true;
		errMsg = null;
		
		try
		{
			Valraria.Data.AddressBookMaster ab = this.GetAddressBookMaster();
			// The access object is built for the given login string, so the Q2 lookup runs under
			// that login.
			Valraria.Data.FavoriteListAccess fla= ab.CreateFavoriteListAccess (sLoginString);

			fla.PopulateFieldLabels = false;
			// ReturnValue is left unchanged if the lookup throws.
			ReturnValue = fla.GetQ2StartDate(fiscalYear);
		}
		catch( MxException mxe )
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return bRet;
    }
}
