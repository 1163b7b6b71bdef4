using System.Web;
using System.Web.Services;
using System.Web.UI;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	
	/// <summary>
	/// Gets the name for the logged-in database server.
	/// </summary>
	/// <param name="sLoginString">Login string as returned in ContactManager.LogIn().</param>
	/// <param name="ReturnValue">The name of the database server.  Blank if the user is not logged in.</param>
	/// <param name="errMsg">Valraria Error handling class.  If there is an error this will contain the error.</param>
	/// <returns>True if Successful.</returns>
	[WebMethod]
	public bool DocumentAccessGetLoggedInDbServer( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool returnStatus = true;
		// errMsg stays null on success, so callers can test the return value or errMsg for null.
		errMsg = null;

		try
		{
			AddressBookMaster abm = GetAddressBookMaster();

			// The access object is bound to this login string, so the value returned belongs to
			// that session only.
			Valraria.Data.DocumentAccess da = abm.CreateDocumentAccess( sLoginString );
			// Field labels are not needed to read a single value, so they are not populated.
			da.PopulateFieldLabels = false;
			// ReturnValue is ref, so it keeps the caller's value if an exception is thrown before
			// this assignment.
			ReturnValue = da.GetLoggedInDbServer();

		}
		catch ( MxException mxe )
		{
			// Only MxException is caught here; any other exception is not turned into a false
			// return with errMsg filled in.
			returnStatus = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return returnStatus;
	}
	/// <summary>
	/// Get the this quarter end date for a user.
	/// </summary>
	/// <param name="sLoginString">Login string as returned in ContactManager.LogIn()</param>
	/// <param name="ReturnValue">Date of end of current quarter.</param>
	/// <param name="errMsg">Valraria Error handling class.  If there is an error this will contain the error.</param>
	/// <returns>True if Successful.</returns>
	[WebMethod]
	public bool EntityRightsAccessGetThisQuarterEndDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool returnStatus = true;
		errMsg = null;

		try
		{
			AddressBookMaster abm = GetAddressBookMaster();

			// Same pattern as the other methods: a new access object per call, built from the
			// login string.
			Valraria.Data.EntityRightsAccess cpa = abm.CreateEntityRightsAccess( sLoginString );
			cpa.PopulateFieldLabels = false;
			ReturnValue = cpa.GetThisQuarterEndDate();

		}
		catch ( MxException mxe )
		{
			returnStatus = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return returnStatus;
	}
	/// <summary>
	/// Get the last quarter end date for a user.
	/// </summary>
	/// <param name="sLoginString">Login string as returned in ContactManager.LogIn()</param>
	/// <param name="ReturnValue">Date of end of previous quarter.</param>
	/// <param name="errMsg">Valraria Error handling class.  If there is an error this will contain the error.</param>
	/// <returns>True if Successful.</returns>
	[WebMethod]
	public bool TerritoryAccessGetLastQuarterEndDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool returnStatus = true;
		errMsg = null;

		try
		{
			AddressBookMaster abm = GetAddressBookMaster();

			Valraria.Data.TerritoryAccess ta = abm.CreateTerritoryAccess( sLoginString );
			ta.PopulateFieldLabels = false;
			// The date comes back as a string, as formatted by the access object, not as a
			// DateTime.
			ReturnValue = ta.GetLastQuarterEndDate();

		}
		catch ( MxException mxe )
		{
			returnStatus = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return returnStatus;
	}
}
