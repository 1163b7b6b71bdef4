/*
 * Exposes a set of data-layer operations as web methods, each following one pattern: get the
 * AddressBookMaster, create the matching access object from the caller's login string, switch off
 * field-label population, make a single call, and copy any result into a ref parameter. On success
 * every method returns true with errMsg left null. An MxException is caught and turned into an
 * ErrorMessage carrying its detail and message, and the method returns false; other exceptions are
 * not caught here. The rights update is the one method that converts objects both ways: it builds
 * data-layer rights with NewEngineRight, then rebuilds service rights from the updated list.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region CompanyLibAccess
	[WebMethod]
	public bool CompanyLibAccessReadDocumentOptionList(string sLoginString, string parentFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as success; only the MxException handler below sets it to false.
		bool returnValue = true;
		// errMsg is an out parameter, so it must be assigned on every path; null here is how
		// callers see that no error occurred.
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			// The access object is bound to the login string the caller supplied; this method does
			// not inspect that string itself.
			CompanyLibAccess access = master.CreateCompanyLibAccess(sLoginString);
			// Field labels are turned off before the read, and each method in this class does the
			// same before its single call.
			access.PopulateFieldLabels = false;

			// If this read throws, ReturnValue keeps whatever the caller sent, because the array
			// is only assigned afterwards.
			OptionList optionList = access.ReadDocumentOptionList(parentFolderKey);
			// A fresh array replaces the caller's, sized to the list, so an empty list yields a
			// zero-length array rather than null.
			ReturnValue = new Option[optionList.Count];
			for(int i = 0; i < optionList.Count; i++)
			{
			    // Each Option is copied field by field into a new service object, so the caller
			    // sees only these ten properties. For example, a list of 3 options fills indices 0
			    // to 2, each with its own Tag, Key and other copied values.
			    ReturnValue[i] = new Option();
				ReturnValue[i].Tag = optionList[i].Tag;
				ReturnValue[i].Default = optionList[i].Default;
				ReturnValue[i].Inactive = optionList[i].Inactive;
				ReturnValue[i].AlternateSortValue = optionList[i].AlternateSortValue;
				ReturnValue[i].FieldValue = optionList[i].FieldValue;
				ReturnValue[i].DisplayValue = optionList[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = optionList[i].InternalOptionListId;
				ReturnValue[i].OptionListId = optionList[i].OptionListId;
				ReturnValue[i].OwnerAddressBook = optionList[i].OwnerAddressBook;
				ReturnValue[i].Key = optionList[i].Key;
			}
		}
		catch(MxException mxException)
		{
			// Only the library's ErrorDetail and ErrorMessage are passed on; the exception object
			// itself goes no further.
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region CurrencyAccess
	[WebMethod]
	public bool CurrencyAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			CurrencyAccess access = master.CreateCurrencyAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// The conversion to the library enum and back lets any value the save writes into
			// mxStartMonth come back through the ref parameter.
			Valraria.Data.FiscalYearStartMonth mxStartMonth = startMonth;
			access.SaveFiscalYearStartMonth(mxStartMonth);
			// Because this copy comes after the save, a failed save skips it and startMonth keeps
			// the value the caller sent.
			startMonth = mxStartMonth;
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region TerritoryAccess
	[WebMethod]
	public bool TerritoryAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			TerritoryAccess access = master.CreateTerritoryAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// The server string is returned exactly as the access object gives it.
			ReturnValue = access.GetLoggedInDbServer();
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region CurrencyAccess
	[WebMethod]
	public bool CurrencyAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			CurrencyAccess access = master.CreateCurrencyAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// This converts the library enum to the service enum, and the caller receives the
			// value that was read.
			Valraria.Data.FiscalYearStartMonth ReturnValue2 = access.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue = ReturnValue2;
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region RightAccess
	[WebMethod]	
	public bool RightAccessUpdateRightsByOwner(string sLoginString, string ownerKey, ref Right[] rightList, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			RightAccess access = master.CreateRightAccess(sLoginString);
			access.PopulateFieldLabels = false;		
		
			Valraria.Data.RightList mxRightList = new Valraria.Data.RightList();
			// rightList must not be null: the foreach would throw a NullReferenceException, which
			// the MxException handler does not catch.
			foreach (Right currObj in rightList)
			{
				// Each incoming right becomes a fresh Valraria.Data.Right of the matching subtype,
				// carrying its key, owner address book, right code and subtype access fields such
				// as Read, Modify or Access.
				int currIndex = 0;
				// Add returns the new entry's index, which is used at once to set the key and
				// owner on that same entry.
				currIndex = mxRightList.Add(NewEngineRight(currObj));
				// A null or empty key leaves whatever key the new object starts with. Only a
				// non-empty key is applied, through ResetKey.
				if ((currObj.Key != null) && (currObj.Key.Length > 0))
				{
					mxRightList[currIndex].ResetKey(currObj.Key);
				}
				// Likewise, a null owner leaves the new right's own owner value in place.
				if (currObj.OwnerAddressBook != null)
				{
					mxRightList[currIndex].OwnerAddressBook = currObj.OwnerAddressBook;
				}
			}
			// If this update throws an MxException, the loop below never runs and rightList is
			// left exactly as the caller sent it.
			access.UpdateRightsByOwner(ownerKey, mxRightList);
			// Results are paired with rightList by index, which relies on the list keeping one
			// entry per incoming right, in the same order. Each element of rightList is replaced
			// with a new service object rather than updated in place.
			for (int i=0; i<mxRightList.Count; i++)
			{
				// A null entry comes back as a null element in the caller's array.
				if (mxRightList[i] == null)
				{
					rightList[i] = null;
				}
				else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
				{
					// Types are matched exactly with GetType, so a subclass of any of these four
					// types falls through to the plain Right branch at the end.
					rightList[i] = new SecurityPermissions();
					((SecurityPermissions)(rightList[i])).Delete = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).Delete;
					((SecurityPermissions)(rightList[i])).Modify = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).Modify;
					((SecurityPermissions)(rightList[i])).Insert = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).Insert;
					((SecurityPermissions)(rightList[i])).Read = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).Read;
					((SecurityPermissions)(rightList[i])).RightCode = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).RightCode;
					((SecurityPermissions)(rightList[i])).OwnerAddressBook = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).OwnerAddressBook;
					((SecurityPermissions)(rightList[i])).Key = ((Valraria.Data.SecurityPermissions)(mxRightList[i])).Key;
				}
				else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
				{
					// Printing, role and privilege rights carry a single Access value instead of
					// the four permission flags.
					rightList[i] = new SecurityPrinting();
					((SecurityPrinting)(rightList[i])).Access = ((Valraria.Data.SecurityPrinting)(mxRightList[i])).Access;
					((SecurityPrinting)(rightList[i])).RightCode = ((Valraria.Data.SecurityPrinting)(mxRightList[i])).RightCode;
					((SecurityPrinting)(rightList[i])).OwnerAddressBook = ((Valraria.Data.SecurityPrinting)(mxRightList[i])).OwnerAddressBook;
					((SecurityPrinting)(rightList[i])).Key = ((Valraria.Data.SecurityPrinting)(mxRightList[i])).Key;
				}
				else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
				{
					rightList[i] = new SecurityRole();
					((SecurityRole)(rightList[i])).Access = ((Valraria.Data.SecurityRole)(mxRightList[i])).Access;
					((SecurityRole)(rightList[i])).RightCode = ((Valraria.Data.SecurityRole)(mxRightList[i])).RightCode;
					((SecurityRole)(rightList[i])).OwnerAddressBook = ((Valraria.Data.SecurityRole)(mxRightList[i])).OwnerAddressBook;
					((SecurityRole)(rightList[i])).Key = ((Valraria.Data.SecurityRole)(mxRightList[i])).Key;
				}
				else if (mxRightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
				{
					rightList[i] = new SecurityPrivilege();
					((SecurityPrivilege)(rightList[i])).Access = ((Valraria.Data.SecurityPrivilege)(mxRightList[i])).Access;
					((SecurityPrivilege)(rightList[i])).RightCode = ((Valraria.Data.SecurityPrivilege)(mxRightList[i])).RightCode;
					((SecurityPrivilege)(rightList[i])).OwnerAddressBook = ((Valraria.Data.SecurityPrivilege)(mxRightList[i])).OwnerAddressBook;
					((SecurityPrivilege)(rightList[i])).Key = ((Valraria.Data.SecurityPrivilege)(mxRightList[i])).Key;
				}
				else
				{
					// Any other type comes back with only its owner and key; any subtype fields
					// are dropped.
					rightList[i] = new Right();
					rightList[i].OwnerAddressBook = mxRightList[i].OwnerAddressBook;
					rightList[i].Key = mxRightList[i].Key;
				}
			}
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}

	/// <summary>
	/// A new data-layer right of the subtype sent (exact types), carrying its permission flags or
	/// Access and its RightCode; any other type becomes a plain Valraria.Data.Right. Key and owner
	/// address book are left to the caller.
	/// </summary>
	private static Valraria.Data.Right NewEngineRight(Right right)
	{
		// Because these are exact type checks, a class derived from SecurityRole, for example,
		// fails every test and reaches the final return, so neither its Access nor its RightCode
		// is copied.
		if (right.GetType() == typeof(SecurityPermissions))
		{
			Valraria.Data.SecurityPermissions mxPermissions = new Valraria.Data.SecurityPermissions();
			mxPermissions.Delete = ((SecurityPermissions)right).Delete;
			mxPermissions.Modify = ((SecurityPermissions)right).Modify;
			mxPermissions.Insert = ((SecurityPermissions)right).Insert;
			mxPermissions.Read = ((SecurityPermissions)right).Read;
			mxPermissions.RightCode = ((SecurityPermissions)right).RightCode;
			return mxPermissions;
		}
		if (right.GetType() == typeof(SecurityPrinting))
		{
			Valraria.Data.SecurityPrinting mxPrinting = new Valraria.Data.SecurityPrinting();
			mxPrinting.Access = ((SecurityPrinting)right).Access;
			mxPrinting.RightCode = ((SecurityPrinting)right).RightCode;
			return mxPrinting;
		}
		if (right.GetType() == typeof(SecurityRole))
		{
			Valraria.Data.SecurityRole mxRole = new Valraria.Data.SecurityRole();
			mxRole.Access = ((SecurityRole)right).Access;
			mxRole.RightCode = ((SecurityRole)right).RightCode;
			return mxRole;
		}
		if (right.GetType() == typeof(SecurityPrivilege))
		{
			Valraria.Data.SecurityPrivilege mxPrivilege = new Valraria.Data.SecurityPrivilege();
			mxPrivilege.Access = ((SecurityPrivilege)right).Access;
			mxPrivilege.RightCode = ((SecurityPrivilege)right).RightCode;
			return mxPrivilege;
		}
		return new Valraria.Data.Right();
	}
	#endregion

	#region CSCaseAccess
	[WebMethod]	
	public bool CSCaseAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			CSCaseAccess access = master.CreateCSCaseAccess(sLoginString);
			access.PopulateFieldLabels = false;
		
			// sKey is passed as given; how a missing or empty key is treated is up to the access
			// object.
			access.Delete(sKey);
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region TerritoryAccess
	[WebMethod]
	public bool TerritoryAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			TerritoryAccess access = master.CreateTerritoryAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// fiscalYear is passed through unchanged, and the start date comes back as the access
			// object's string.
			ReturnValue = access.GetQ2StartDate(fiscalYear);
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region AbEntryAccess
	[WebMethod]	
	public bool AbEntryAccessCopyCSCases(string sLoginString, string sourceKey, string targetKey, bool deleteSource, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			AbEntryAccess access = master.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;
		
			// Both keys and deleteSource go straight to the access object, which decides what
			// happens to the source entry's cases.
			access.CopyCSCases(sourceKey, targetKey, deleteSource);
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region UdfAccess
	[WebMethod]
	public bool UdfAccessGetShowTreeViewSetting(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			UdfAccess access = master.CreateUdfAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// ReturnValue is only assigned after the call returns, so a failure leaves the
			// caller's value as it was.
			ReturnValue = access.GetShowTreeViewSetting();
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region AbEntryAccess
	[WebMethod]
	public bool AbEntryAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			AbEntryAccess access = master.CreateAbEntryAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// Same read and enum conversion as CurrencyAccessReadFiscalYearStartMonth, but made
			// through an AbEntryAccess.
			Valraria.Data.FiscalYearStartMonth ReturnValue2 = access.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue = ReturnValue2;
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region OptionAccess
	[WebMethod]
	public bool OptionAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			OptionAccess access = master.CreateOptionAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// The fiscal month comes back as a plain int; no range check is applied here.
			ReturnValue = access.GetCurrentFiscalMonth();
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region ConfigSettingAccess
	[WebMethod]	
	public bool ConfigSettingAccessSetMyWorkDayShowTasksAndAppointments(string sLoginString, string sUserKey, bool bOption, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			ConfigSettingAccess access = master.CreateConfigSettingAccess(sLoginString);
			access.PopulateFieldLabels = false;
		
			// The call returns nothing, so success shows only through this method's bool result.
			access.SetMyWorkDayShowTasksAndAppointments(sUserKey, bOption);
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		return returnValue;
	}
	#endregion

	#region AddressAccess
	[WebMethod]
	public bool AddressAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{
		    AddressBookMaster master = GetAddressBookMaster();

			AddressAccess access = master.CreateAddressAccess(sLoginString);
			access.PopulateFieldLabels = false;

			// Mirrors OptionAccessGetCurrentFiscalMonth, but goes through an AddressAccess object.
			ReturnValue = access.GetCurrentFiscalMonth();
		}
		catch(MxException mxException)
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxException.ErrorDetail;
			errMsg.Message = mxException.ErrorMessage;
		}
		// False only when an MxException was caught, in which case errMsg holds its detail and
		// message.
		return returnValue;
	}
	#endregion
}
