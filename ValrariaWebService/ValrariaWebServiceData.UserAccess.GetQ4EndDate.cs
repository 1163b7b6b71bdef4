/*
 * Returns the fourth-quarter end date of a fiscal year for the user given by a login string,
 * reporting failures as data.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
	#region Methods 

	[WebMethod]
	public bool UserAccessGetQ4EndDate(string sLoginString,  int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Return
		// true if no errors, else false.

		bool	bReturn = true;
		// Stays null unless an MxException is caught.
		errMsg = null;

		// Only MxException becomes a false result; other exceptions leave the method.
		try
		{
			AddressBookMaster	abm			= GetAddressBookMaster();
			UserAccess			userAccess	= abm.CreateUserAccess(sLoginString);
			userAccess.PopulateFieldLabels	= false;

			// If this throws, ReturnValue keeps the value the caller passed in.
			ReturnValue	= userAccess.GetQ4EndDate(fiscalYear);
		}
		catch(MxException exc)
		{
			bReturn		= false;
			errMsg		= new ErrorMessage();
			errMsg.Detail	= exc.ErrorDetail;
			errMsg.Message	= exc.ErrorMessage;
		}

		return bReturn;
	}
	#endregion Methods 

}
