/*
 * Exposes single data-layer calls as SOAP web methods that report success through a bool return
 * instead of a fault. Each method follows the same sequence: get the AddressBookMaster, create the
 * access object for the caller's login string, set PopulateFieldLabels to false, then make one
 * call. Results go back through ref parameters, and errors go back through the out ErrorMessage.
 * None of the methods share state with each other; each one builds its own access object per call.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Security.Principal;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns true with the year in ReturnValue, or false with errMsg filled. On failure
	/// ReturnValue keeps the value the caller sent.
	/// </summary>
	[System.Web.Services.WebMethodAttribute()]
	public bool NewsItemAccessGetCurrentFiscalYear(string sLoginString, ref System.Int32  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		// errMsg is an out parameter, so it must be assigned on every path. Successful calls
		// therefore return it as null.
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			NewsItemAccess access = amaster.CreateNewsItemAccess(sLoginString);
			// The flag is set before the data call so that the call runs with labels turned off.
			access.PopulateFieldLabels = false;		
			ReturnValue = (System.Int32)  access.GetCurrentFiscalYear();
		}
		catch(MxException e)
		{
			// Only MxException becomes a false result with an ErrorMessage. Any other exception
			// escapes the method uncaught.
			returnFlag = false;	
			errMsg = new ErrorMessage();
			// Both text parts of the exception are copied, so the client gets the detail as well
			// as the message.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool CurrencyAccessGetLastQuarterEndDate(string sLoginString, ref System.String  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			CurrencyAccess access = amaster.CreateCurrencyAccess(sLoginString);
			access.PopulateFieldLabels = false;		
			ReturnValue = access.GetLastQuarterEndDate();
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool NoteAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref System.String  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			NoteAccess access = amaster.CreateNoteAccess(sLoginString);
			access.PopulateFieldLabels = false;		
			// The service-side FiscalYearStartMonth is cast to the Valraria.Data enum. This
			// relies on the two enums sharing numeric values, and an out-of-range number passes
			// through the cast unchecked.
			Valraria.Data.FiscalYearStartMonth mxMonth = (Valraria.Data.FiscalYearStartMonth)month;
			ReturnValue = access.GetMonthName(mxMonth);
			// mxMonth is never reassigned, so the caller gets back the same numeric month it sent.
			month = (FiscalYearStartMonth)mxMonth;
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool OptionAccessGetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(string sLoginString, System.Boolean  bModify, ref System.Collections.ArrayList  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			OptionAccess access = amaster.CreateOptionAccess(sLoginString);
			access.PopulateFieldLabels = false;		
			// bModify is passed through as given. The list comes straight from the access object,
			// with no copying or filtering here.
			ReturnValue = access.GetArrayListOfUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool DetailFieldAccessEnableLogToNoteForAbEntry(string sLoginString, System.Boolean  bEnable, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			DetailFieldAccess access = amaster.CreateDetailFieldAccess(sLoginString);
			// The call below first casts the access object to UdfAccess. An InvalidCastException
			// from that cast is not caught by the MxException handler.
			access.PopulateFieldLabels = false;		
			((Valraria.Data.UdfAccess)access).EnableLogToNoteForAbEntry((System.Boolean)bEnable);
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool UserAccessGetCurrentFiscalMonth(string sLoginString, ref System.Int32  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			UserAccess access = amaster.CreateUserAccess(sLoginString);
			access.PopulateFieldLabels = false;		
			// The result is cast explicitly to Int32 before it is stored in ReturnValue.
			ReturnValue = (System.Int32)  access.GetCurrentFiscalMonth();
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
[System.Web.Services.WebMethodAttribute()]
	public bool ColumnSetupAccessGetLoggedInDbServer(string sLoginString, ref System.String  ReturnValue, out ErrorMessage errMsg)
	{
		bool returnFlag = true;
		errMsg = null;	
	
		try
		{
			AddressBookMaster amaster = this.GetAddressBookMaster();
			ColumnSetupAccess access = amaster.CreateColumnSetupAccess(sLoginString);
			access.PopulateFieldLabels = false;		
			// The string is stored as returned; this method does not check it or reformat it.
			ReturnValue = access.GetLoggedInDbServer();
		}
		catch(MxException e)
		{
			returnFlag = false;	
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}

		return returnFlag;	
	}
}
