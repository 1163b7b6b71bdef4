 /*
  * Three web methods share one pattern: on success each returns true and fills the ref result, and
  * if an MxException is caught it returns false and copies the exception's detail and message into
  * errMsg. The first reads a static value from MxSearchString. The other two get an
  * AddressBookMaster, create an access object for the login string, turn off field label
  * population, and ask that object for one answer. Exceptions other than MxException are not
  * caught.
  */
 using System.Web;
 using System.Web.Services;
 using System.Web.Services.Protocols;
 using Valraria.Data;
 using System.Security.Cryptography;
 
 public partial class ValrariaWebServiceData : System.Web.Services.WebService
 {
 	[WebMethod]
 	public bool MxSearchStringGetDateBeforeTodayCode(ref string ReturnValue,out ErrorMessage errMsg) 
 	{ 
 		bool bRetVal = true;
 		// errMsg is an out parameter, so it is set to null up front; null with a true return marks
 		// success.
 		errMsg = null;
 		try
 		{
 			ReturnValue = MxSearchString.DateBeforeTodayCode;
 		}
 		catch(MxException e)
 		{
 			// ReturnValue is ref and is not assigned here, so on failure the caller gets back
 			// whatever value it sent in.
 			bRetVal = false;
 			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
 			errMsg.Message = e.ErrorMessage;
 		}
 		return (bRetVal);
 	}
 #region DocumentAccess methods
 	[WebMethod]
 	public bool DocumentAccessIsFullTextSearchingSupported(string sLoginString
 														,ref bool ReturnValue
 														,out ErrorMessage errMsg)
 	{
 		bool bRetVal = true;
 		errMsg = null;
 		try
 		{
 			AddressBookMaster abMaster = GetAddressBookMaster();
 			DocumentAccess documentAccess = abMaster.CreateDocumentAccess(sLoginString);
 			documentAccess.PopulateFieldLabels = false;
 			
 			ReturnValue = documentAccess.IsFullTextSearchingSupported();
 		}
 		catch(MxException e)
 		{
 			bRetVal = false;
 			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
 			errMsg.Message = e.ErrorMessage;
 		}
 		return (bRetVal);
 	}
 #endregion
 #region ArticleAccess methods
 	[WebMethod]
 	public bool ArticleAccessGetLoggedInUserKey(string sLoginString
 														,ref string ReturnValue
 														,out ErrorMessage errMsg)
 	{
 		bool bRetVal = true;
 		errMsg = null;
 		try
 		{
 			AddressBookMaster abMaster = GetAddressBookMaster();
 			ArticleAccess articleAccess = abMaster.CreateArticleAccess(sLoginString);
 			articleAccess.PopulateFieldLabels = false;
 			
 			ReturnValue = articleAccess.GetLoggedInUserKey();
 		}
 		catch(MxException e)
 		{
 			bRetVal = false;
 			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
 			errMsg.Message = e.ErrorMessage;
 		}
 		return (bRetVal);
 	}
 #endregion
 }
