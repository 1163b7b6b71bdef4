/*
 * Exposes ASP.NET web methods that each wrap one call on a data-layer access object. Every method
 * gets an AddressBookMaster, creates an access object from the caller's login string, turns off
 * PopulateFieldLabels, makes a single call, and passes any result back through ref parameters.
 * Some results are copied field by field into the service's own types before they are returned. An
 * MxException is turned into a false return plus an ErrorMessage; other exception types are not
 * caught here.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Hands sourceKey and targetKey to UpdateCSCases and returns nothing but the success flag and
    /// errMsg.
    /// </summary>
    [WebMethod]
public bool AbEntryAccessUpdateCSCases(string sLoginString, string sourceKey, string targetKey,
out ErrorMessage errMsg)
{

// The method reports success with a null errMsg unless the catch below runs, because only that
// catch sets result to false.
bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
AbEntryAccess tackle = mstr.CreateAbEntryAccess(sLoginString);
// This flag is set on every access object before its single call, in each method here.
tackle.PopulateFieldLabels = false;
tackle.UpdateCSCases( sourceKey, targetKey );
}
catch (MxException mxEx)
{
result = false;
// Only ErrorDetail and ErrorMessage are copied from the exception. Any other exception type
// escapes the method, and ASP.NET reports it to the client as a SOAP fault.
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}

    /// <summary>
    /// ReturnValue is ref, and only the success path assigns it. If the call throws, the caller
    /// gets back the value it sent in.
    /// </summary>
    [WebMethod]
public bool ConfigSettingAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,
 ref string ReturnValue, out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
ConfigSettingAccess tackle = mstr.CreateConfigSettingAccess(sLoginString);
tackle.PopulateFieldLabels = false;
ReturnValue = tackle.ReadCurrencyPrefix( sCurrencyKey );
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
/// <summary>
/// Same pattern as the other ReadCurrencyPrefix methods, but it goes through a UserAccess object.
/// </summary>
[WebMethod]
public bool UserAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,
 ref string ReturnValue, out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
UserAccess tackle = mstr.CreateUserAccess(sLoginString);
tackle.PopulateFieldLabels = false;
ReturnValue = tackle.ReadCurrencyPrefix( sCurrencyKey );
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
/// <summary>
/// Returns the database server name reported by the access object for this login.
/// </summary>
[WebMethod]
public bool DetailFieldAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue,
 out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
DetailFieldAccess tackle = mstr.CreateDetailFieldAccess(sLoginString);
tackle.PopulateFieldLabels = false;
ReturnValue = tackle.GetLoggedInDbServer();
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
/// <summary>
/// rightList is both input and output. After the update, each element is replaced by a new object
/// copied from the matching entry of the data layer's list.
/// </summary>
[WebMethod]
public bool UserAccessUpdateUserRights(string sLoginString, string userKey, ref Right[] rightList,
out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
UserAccess tackle = mstr.CreateUserAccess(sLoginString);
tackle.PopulateFieldLabels = false;
RightList lst = new RightList();
// rightList must not be null. A foreach over a null array throws, and that exception is not an
// MxException, so it leaves the method uncaught.
foreach (Right _right in rightList)
{
int index = 0;
// Add returns the position of the new entry, and the next lines use it to patch that same entry.
index = lst.Add(NewEngineRight(_right));
// The key and owner address book go to the data layer too. An empty or null key leaves the new
// Right's own key untouched.
if (_right.Key != null && _right.Key.Length > 0 )
lst[index].ResetKey( _right.Key );
// A null owner leaves whatever owner the converted Right already carries.
if (_right.OwnerAddressBook != null)
lst[index].OwnerAddressBook = _right.OwnerAddressBook;
}
tackle.UpdateUserRights( userKey, lst );
// Write-back is by position: element iItem of rightList gets entry iItem of lst.
for (int iItem = 0; iItem < lst.Count; iItem++)
{
if (lst[iItem] == null)
{
// A null entry stays null in the returned array.
rightList[iItem] = null;
}
else if (lst[iItem].GetType() == typeof(Valraria.Data.SecurityPermissions))
{
// The check uses GetType() == typeof, an exact match, so a subclass of these types falls through
// to the plain Right branch. A SecurityPermissions entry brings back its Delete, Modify, Insert
// and Read flags plus RightCode, OwnerAddressBook and Key.
rightList[iItem] = new SecurityPermissions();
((rightList[iItem] as SecurityPermissions)).Delete = (lst[iItem] as Valraria.Data.SecurityPermissions).Delete;
((rightList[iItem] as SecurityPermissions)).Modify = (lst[iItem] as Valraria.Data.SecurityPermissions).Modify;
((rightList[iItem] as SecurityPermissions)).Insert = (lst[iItem] as Valraria.Data.SecurityPermissions).Insert;
((rightList[iItem] as SecurityPermissions)).Read = (lst[iItem] as Valraria.Data.SecurityPermissions).Read;
((rightList[iItem] as SecurityPermissions)).RightCode = (lst[iItem] as Valraria.Data.SecurityPermissions).RightCode;
((rightList[iItem] as SecurityPermissions)).OwnerAddressBook = (lst[iItem] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
((rightList[iItem] as SecurityPermissions)).Key = (lst[iItem] as Valraria.Data.SecurityPermissions).Key;
}
else if (lst[iItem].GetType() == typeof(Valraria.Data.SecurityPrinting))
{
// Printing, role and privilege rights each carry one Access value besides RightCode,
// OwnerAddressBook and Key.
rightList[iItem] = new SecurityPrinting();
((rightList[iItem] as SecurityPrinting)).Access = (lst[iItem] as Valraria.Data.SecurityPrinting).Access;
((rightList[iItem] as SecurityPrinting)).RightCode = (lst[iItem] as Valraria.Data.SecurityPrinting).RightCode;
((rightList[iItem] as SecurityPrinting)).OwnerAddressBook = (lst[iItem] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
((rightList[iItem] as SecurityPrinting)).Key = (lst[iItem] as Valraria.Data.SecurityPrinting).Key;
}
else if (lst[iItem].GetType() == typeof(Valraria.Data.SecurityRole))
{
// Same copy as the printing branch, but for a SecurityRole entry.
rightList[iItem] = new SecurityRole();
((rightList[iItem] as SecurityRole)).Access = (lst[iItem] as Valraria.Data.SecurityRole).Access;
((rightList[iItem] as SecurityRole)).RightCode = (lst[iItem] as Valraria.Data.SecurityRole).RightCode;
((rightList[iItem] as SecurityRole)).OwnerAddressBook = (lst[iItem] as Valraria.Data.SecurityRole).OwnerAddressBook;
((rightList[iItem] as SecurityRole)).Key = (lst[iItem] as Valraria.Data.SecurityRole).Key;
}
else if (lst[iItem].GetType() == typeof(Valraria.Data.SecurityPrivilege))
{
// Same copy again, for a SecurityPrivilege entry.
rightList[iItem] = new SecurityPrivilege();
((rightList[iItem] as SecurityPrivilege)).Access = (lst[iItem] as Valraria.Data.SecurityPrivilege).Access;
((rightList[iItem] as SecurityPrivilege)).RightCode = (lst[iItem] as Valraria.Data.SecurityPrivilege).RightCode;
((rightList[iItem] as SecurityPrivilege)).OwnerAddressBook = (lst[iItem] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
((rightList[iItem] as SecurityPrivilege)).Key = (lst[iItem] as Valraria.Data.SecurityPrivilege).Key;
}
else
{
// For any other type, only OwnerAddressBook and Key survive the round trip. Type-specific data is
// not returned.
rightList[iItem] = new Right();
rightList[iItem].OwnerAddressBook = lst[iItem].OwnerAddressBook;
rightList[iItem].Key = lst[iItem].Key;
}
}
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
[WebMethod]
public bool DocumentAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,
 ref string ReturnValue, out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
DocumentAccess tackle = mstr.CreateDocumentAccess(sLoginString);
tackle.PopulateFieldLabels = false;
ReturnValue = tackle.ReadCurrencyPrefix( sCurrencyKey );
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
[WebMethod]
public bool ColumnSetupAccessReadOpportunityUdfColumnSetupMergeFields(string sLoginString, ref Option[] ReturnValue,
 out ErrorMessage errMsg)
{

// ReturnValue is replaced only when the read succeeds. An error leaves the caller's array as sent.
bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
ColumnSetupAccess tackle = mstr.CreateColumnSetupAccess(sLoginString);
tackle.PopulateFieldLabels = false;
OptionList lstReturnValue = tackle.ReadOpportunityUdfColumnSetupMergeFields();
// The array is sized to the list, so an empty list gives a zero-length array rather than null.
ReturnValue = new Option[lstReturnValue.Count];
for (int iItem = 0; iItem < lstReturnValue.Count; iItem++)
{
// Each option becomes a new object with these ten properties copied. Anything the list entries
// hold beyond them is not sent back.
ReturnValue[iItem] = new Option();		
ReturnValue[iItem].Tag = lstReturnValue[iItem].Tag;		
ReturnValue[iItem].Default = lstReturnValue[iItem].Default;		
ReturnValue[iItem].Inactive = lstReturnValue[iItem].Inactive;		
ReturnValue[iItem].AlternateSortValue = lstReturnValue[iItem].AlternateSortValue;		
ReturnValue[iItem].FieldValue = lstReturnValue[iItem].FieldValue;		
ReturnValue[iItem].DisplayValue = lstReturnValue[iItem].DisplayValue;		
ReturnValue[iItem].InternalOptionListId = lstReturnValue[iItem].InternalOptionListId;		
ReturnValue[iItem].OptionListId = lstReturnValue[iItem].OptionListId;		
ReturnValue[iItem].OwnerAddressBook = lstReturnValue[iItem].OwnerAddressBook;		
ReturnValue[iItem].Key = lstReturnValue[iItem].Key;				
}
}
catch (MxException mxEx)
{
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
/// <summary>
/// Returns the key of the user logged in under sLoginString, as reported by the access object.
/// </summary>
[WebMethod]
public bool MECISyncScheduleAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue,
 out ErrorMessage errMsg)
{

bool result = true;
errMsg = null;
try
{

AddressBookMaster mstr = GetAddressBookMaster();
MECISyncScheduleAccess tackle = mstr.CreateMECISyncScheduleAccess(sLoginString);
tackle.PopulateFieldLabels = false;
ReturnValue = tackle.GetLoggedInUserKey();
}
catch (MxException mxEx)
{
// Same error mapping as the other methods: a false result, with ReturnValue left as the caller
// sent it.
result = false;
errMsg = new ErrorMessage();
errMsg.Detail = mxEx.ErrorDetail;
errMsg.Message = mxEx.ErrorMessage;
}
return result;

}
	
	
}
