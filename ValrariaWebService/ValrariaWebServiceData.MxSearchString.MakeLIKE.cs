using System;
using System.Collections.Generic;
using System.Web;
using System.Security;
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;
using System.Collections;

#region ValrariaWebService

public partial class ValrariaWebServiceData : WebService
{
    /// <Doc cat="Create" >
    /// <summary>
    /// Creates A WHERE clause LIKE string. e.g. sSearch = "Jon*Doe",
    /// sReturnValue = FieldName LIKE 'Jon%Doe', changes "*" into "%". This method
    /// should be used by the UI developers who require a populated WHERE clause
    /// for a custom SQL to search for A MxSearchString Type. This method makes
    /// sure that A value like O'Keefe will search the database for the value
    /// with the 'O''Keefe'.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Helper Utilities</CategoryName>
    /// <example>ReturnValue = "FieldName LIKE 'Jon%Doe'".
    /// </example>
    /// <param name="sFieldName">Name of the search field.</param>
    /// <param name="sSearch">Search "string.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    /// <errortable>
    /// <tr><td>MxGenErrorSqlStringNotComplete</td><td>An invalid value has been
    /// passed to the sSearch parameter. It is possible that your Search
    /// Criteria begins with a wild card. e.g. '*Doe' or '%Doe'. Wild card
    /// characters are '*' and '%'.</td></tr>
    /// <tr><td>DbSqlStringNotComplete</td><td>An invalid value has been passed
    /// to the sSearch parameter. A wild card may be in the wrong place.</td></tr>
    /// </errortable>
    [WebMethod]
    public bool MxSearchStringMakeLIKE(
        string sFieldName,
        string sSearch,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {

            ReturnValue = Valraria.Data.MxSearchString.MakeLIKE(
                sFieldName,
                sSearch);
        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="UdfSetup" >
    /// <summary>
    /// Copy all of the items from one (source) Campaign Folder and store the
    /// cloned items in the specified (target) Campaign Folder.
    /// If a Campaign with the same name exists in the target
    /// Campaign Folder, no changes are made to that Campaign.  If one doesn't
    /// exist, the Campaign is added to the target Campaign Folder with the same
    /// Campaign code and no Mail Out settings.  The Campaign is then cloned so that
    /// all of the items associated to the source Campaign are copied to the
    /// target Campaign.
    /// Prerequisite: the NetLogin method must be called prior to calling this
    /// method
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>UDF Setup Maintenance</CategoryName>
    /// <param name="sLoginString">Login string</param>
    /// <param name="udfSetupFolderKey">key of the folder to add the clone
    /// contents to</param>
    /// <param name="udfSetupFolderToCloneKey">key of the folder to be
    /// cloned</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneCampaignFolderContents(
        string sLoginString,
        string udfSetupFolderKey,
        string udfSetupFolderToCloneKey,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess DetailFieldAccessMx = Database.CreateDetailFieldAccess(sLoginString);
            DetailFieldAccessMx.PopulateFieldLabels = false;

            DetailFieldAccessMx.UdfSetupCloneCampaignFolderContents(
                udfSetupFolderKey,
                udfSetupFolderToCloneKey);

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Data" >
    /// <summary>
    /// Returns a list of Users whose Calendar can be seen or modified by the
    /// logged in User.
    /// An arraylist is returned via this function, each element containing a
    /// string beginning at character 0. The string has the following
    /// structure:
    /// &lt;User AddressBook key&gt;&lt;Client ID&gt;&lt;Space (1UDF)&gt;&lt;User description.
    /// e.g.
    /// "BMW0123456789_1User Description"
    /// When A Calendar List is used, the calendar_item record has the
    /// following:     "X"+[Client ID]+"_"+[User Number] e.g. "X1_12345"
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Data</CategoryName>
    /// <param name="sLoginString">Login string, indicates what group to look in
    /// for the Calendar List.</param>
    /// <param name="bModify">An input parameter. Specifies whether a Calendar
    /// List is being built for calendar additions or any calendar.</param>
    [WebMethod]
    public bool OptionAccessGetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(
        string sLoginString,
        bool bModify,
        ref System.Collections.ArrayList ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.OptionAccess OptionAccessMx = Database.CreateOptionAccess(sLoginString);
            OptionAccessMx.PopulateFieldLabels = false;

            ReturnValue = OptionAccessMx.GetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Data" >
    /// <summary>
    /// Gets the quarter end date of a fiscal year based on the fiscal year start date.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Data</CategoryName>
    /// <param name="sLoginString">Login String.  Contains settings used to authenticate logins and to connect to the database.</param>
    /// <param name="fiscalYear">The fiscal year for which you want to return the final quarter date.</param>
    /// <param name="ReturnValue">The quarter end date of the fiscal year.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool CustomAccessGetQ4EndDate(
        string sLoginString,
        int fiscalYear,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.CustomAccess CustomAccessMx = Database.CreateCustomAccess(sLoginString);
            CustomAccessMx.PopulateFieldLabels = false;

            ReturnValue = CustomAccessMx.GetQ4EndDate(
                fiscalYear);
        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Udf Setups" >
    /// <summary>
    /// Gets the UDF Setup description
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>UDF Setup Maintenance</CategoryName>
    /// <param name="sLoginString">Login String.  Contains settings used to authenticate logins and to connect to the database.</param>
    /// <param name="udfSetupKey">The key for the UDF setup.</param>
    /// <param name="ReturnValue">The description of this UDF setup.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool UdfAccessGetUdfSetupDescription(
        string sLoginString,
        string udfSetupKey,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.UdfAccess UdfAccessMx = Database.CreateUdfAccess(sLoginString);
            UdfAccessMx.PopulateFieldLabels = false;

            ReturnValue = UdfAccessMx.GetUdfSetupDescription(
                udfSetupKey);

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Data" >
    /// <summary>
    /// Gets the quarter end date immediately following the current fiscal
    /// month.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Data</CategoryName>
    /// <param name="sLoginString">Login String.  Contains settings used to
    /// authenticate logins and to connect to the database.</param>
    /// <param name="ReturnValue">The quarter end date of the fiscal year.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool NewsItemAccessGetNextQuarterEndDate(
        string sLoginString,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.NewsItemAccess NewsItemAccessMx = Database.CreateNewsItemAccess(sLoginString);
            NewsItemAccessMx.PopulateFieldLabels = false;

            ReturnValue = NewsItemAccessMx.GetNextQuarterEndDate();
        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Security" >
    /// <summary>
    /// Attempts to login as a user to this campaign group and to assume any
    /// access rights granted to the group.
    /// If the DB2 database is selected on the Valraria server, then the date
    /// format will be ddMMyy.  If any other database is used, then the date
    /// format will be yyMMdd.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Security</CategoryName>
    /// <param name="sAddressBookKey">Valraria key for the logged on
    /// User</param>
    /// <param name="bAdminAuthentication">Optional: Whether to return
    /// administrative access authentication (default = false), i.e.,
    /// "basic." In most cases, basic authentication is preferable. But if
    /// the logged-in User requires administrative authorization, subsequent
    /// service calls may fail. If true, returned access authentication is
    /// "admin."</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool AddressBookMasterLoginAuth(
        string sAddressBookKey,
        bool bAdminAuthentication,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();

            ReturnValue = Database.LoginAuth(
                sAddressBookKey,
                bAdminAuthentication);
        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Security" >
    /// <summary>
    /// Returns the financial month used to store the data in Valraria. This is
    /// derived from the local date and the Fiscal Year Start Date.
    /// If the Fiscal Year Start Date is Jan 31, 1998, then the 
    /// FirstFiscalMonth/Quarter will be January, 1998. The Current 
    /// Fiscal Month is as recorded by the Valraria server's 
    /// date and time. 
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Security</CategoryName>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="ReturnValue">The Current Fiscal Month.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool RightAccessGetCurrentFiscalMonth(
        string sLoginString,
        ref int ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.RightAccess RightAccessMx = Database.CreateRightAccess(sLoginString);
            RightAccessMx.PopulateFieldLabels = false;

            ReturnValue = RightAccessMx.GetCurrentFiscalMonth();

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Appointment" >
    /// <summary>
    /// Retrieve a list of holidays bounded by a date range.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Appointment</CategoryName>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="sStartDate">Date to start the holiday list if blank then minimum date assumed.</param>
    /// <param name="sEndDate">Date to end the holiday list if blank then maximum date assumed.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool AppointmentAccessGetHolidays(
        string sLoginString,
        string sStartDate,
        string sEndDate,
        ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess AppointmentAccessMx = Database.CreateAppointmentAccess(sLoginString);
            AppointmentAccessMx.PopulateFieldLabels = false;

            Valraria.Data.OptionList ReturnValueMx = AppointmentAccessMx.GetHolidays(
                sStartDate,
                sEndDate);
            ReturnValue = new Option[ReturnValueMx.Count];
            for (int i = 0; i < ReturnValueMx.Count; i++) {
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = ReturnValueMx[i].Tag;
                ReturnValue[i].Default = ReturnValueMx[i].Default;
                ReturnValue[i].Inactive = ReturnValueMx[i].Inactive;
                ReturnValue[i].AlternateSortValue = ReturnValueMx[i].AlternateSortValue;
                ReturnValue[i].FieldValue = ReturnValueMx[i].FieldValue;
                ReturnValue[i].DisplayValue = ReturnValueMx[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = ReturnValueMx[i].InternalOptionListId;
                ReturnValue[i].OptionListId = ReturnValueMx[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = ReturnValueMx[i].OwnerAddressBook;
                ReturnValue[i].Key = ReturnValueMx[i].Key;
            }

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }

    /// <Doc cat="Property" >
    /// <summary>
    /// Reads the Column Setup Merge Fields for the Ab Entry Udf column setup.
    /// </summary>
    /// <RequiredLevel>Guest</RequiredLevel>
    /// <Authorize>True</Authorize>
    /// <CategoryName>Column Setup Maintenance</CategoryName>
    /// <param name="sLoginString">Login string</param>
    /// <param name="ReturnValue">OptionList containing the merge fields.</param>
    /// <return>Returns true if the request was successful, false if not. </return>
    [WebMethod]
    public bool ColumnSetupAccessReadAbEntryUdfColumnSetupMergeFields(
        string sLoginString,
        ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool funcRetVal = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster Database = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess ColumnSetupAccessMx = Database.CreateColumnSetupAccess(sLoginString);
            ColumnSetupAccessMx.PopulateFieldLabels = false;

            Valraria.Data.OptionList ReturnValueMx = ColumnSetupAccessMx.ReadAbEntryUdfColumnSetupMergeFields();
            ReturnValue = new Option[ReturnValueMx.Count];
            for (int i = 0; i < ReturnValueMx.Count; i++) {
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = ReturnValueMx[i].Tag;
                ReturnValue[i].Default = ReturnValueMx[i].Default;
                ReturnValue[i].Inactive = ReturnValueMx[i].Inactive;
                ReturnValue[i].AlternateSortValue = ReturnValueMx[i].AlternateSortValue;
                ReturnValue[i].FieldValue = ReturnValueMx[i].FieldValue;
                ReturnValue[i].DisplayValue = ReturnValueMx[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = ReturnValueMx[i].InternalOptionListId;
                ReturnValue[i].OptionListId = ReturnValueMx[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = ReturnValueMx[i].OwnerAddressBook;
                ReturnValue[i].Key = ReturnValueMx[i].Key;
            }

        }
        catch (Valraria.Data.MxException ex) {
            funcRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return funcRetVal;
    }
}
#endregion
