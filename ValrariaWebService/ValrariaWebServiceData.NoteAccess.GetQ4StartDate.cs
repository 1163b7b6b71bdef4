using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.SessionState;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region NoteAccess

	#region Fiscal methods

	#region Get Q4 start date

	///<summary>
	/// Gets the starting date of the fourth quarter of the specified fiscal year.
	///</summary>
	///	<param name="sLoginString">The login string identifying the connection to the database.</param>
	///	<param name="fiscalYear">The fiscal year corresponding to the fourth quarter.</param>
	/// <param name="ReturnValue">The starting date of the Q4 of fiscal year fiscalYear in ReturnValue.</param>
	/// <param name="errMsg">An error description associated with any failure of this method, in errMsg.</param>
	///	<returns>
	///	A Boolean indicating whether the operation was successful (true) or failed (false).
	///	</returns>
	[WebMethod]
	public bool NoteAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Success is assumed until an MxException is caught; any other exception type is not
		// caught here and propagates to the caller instead of producing a false return.
		bool success = true;
		// An out parameter must be assigned on every path, so errMsg starts as null and stays null
		// on success.
		errMsg = null;
		
		try
		{
			AddressBookMaster abm = GetAddressBookMaster();

			NoteAccess noteAccess = abm.CreateNoteAccess(sLoginString);
			// Field labels are not needed to read the Q4 start date, so their population is turned
			// off.
			noteAccess.PopulateFieldLabels = false;
						
			// ReturnValue is left unchanged if the lookup throws.
			ReturnValue = noteAccess.GetQ4StartDate(fiscalYear);
		}
		catch (MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		return success;
	}
	#endregion
	#endregion
	#endregion
}
