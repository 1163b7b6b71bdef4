/*
 * Exposes three web methods that each get the address book master, create an access object for the
 * given login string, turn off field label population, and call one operation on it. The bool
 * result reports success. Only MxException is caught: it sets the result to false and fills errMsg
 * with the exception's detail and message. Other exceptions propagate to the caller.
 */
using System.Web.Services;
using Valraria.Data;
public partial class ValrariaWebServiceData : System.Web.Services.WebService{
	[WebMethod()]
	public bool FavoriteListAccessGetNumberOfVisibleEntries(string sLoginString, string sFavoriteListKey, ref int ReturnValue, out ErrorMessage errMsg)
	{
		// The result stays true and errMsg stays null unless an MxException is caught.
		bool success = true;
		errMsg = null;
		try 
		{
			AddressBookMaster AddressBookMaster = GetAddressBookMaster();
			FavoriteListAccess FavoriteListAccess = AddressBookMaster.CreateFavoriteListAccess(sLoginString);
			FavoriteListAccess.PopulateFieldLabels = false ;
			// ReturnValue is ref, so if this call throws, the caller keeps the value it passed in.
			ReturnValue = FavoriteListAccess.GetNumberOfVisibleEntries(sFavoriteListKey);
		}
		catch(Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod()]
	public bool UserAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try 
		{
			AddressBookMaster AddressBookMaster = GetAddressBookMaster();
			UserAccess UserAccess = AddressBookMaster.CreateUserAccess(sLoginString);
			UserAccess.PopulateFieldLabels = false ;
			// As with the count above, a failure here leaves the caller's ReturnValue unchanged.
			ReturnValue = UserAccess.GetThisQuarterEndDate();
		}
		catch(Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
	[WebMethod()]
	public bool AbEntryAccessCopyDocuments(string sLoginString, string sourceKey, string targetKey, bool deleteSource, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try 
		{
			AddressBookMaster AddressBookMaster = GetAddressBookMaster();
			AbEntryAccess AbEntryAccess = AddressBookMaster.CreateAbEntryAccess(sLoginString);
			AbEntryAccess.PopulateFieldLabels = false ;
			// No value comes back, so the bool result alone tells the caller whether the copy
			// finished.
			AbEntryAccess.CopyDocuments(sourceKey,targetKey,deleteSource);
		}
		catch(Valraria.Data.MxException e)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return success;
	}
}
