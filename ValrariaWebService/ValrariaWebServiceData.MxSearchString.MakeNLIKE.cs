/*
 * Exposes a set of web methods that each wrap one call into the Valraria.Data layer and report the
 * outcome through a bool return plus an ErrorMessage. Most methods get the AddressBookMaster,
 * create an access object from the caller's login string, set its PopulateFieldLabels to false,
 * and make a single call. The result comes back through a ref parameter. An MxException becomes a
 * false return with the exception's detail and message copied into errMsg. Other exception types
 * are not caught here.
 */
using System.Data.OleDb;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{		
    [WebMethod]
    public bool CampaignAccessGetTestResults(string sLoginString, string autoCampaignKey, ref int succeededCount, ref int failedCount, out ErrorMessage errMsg)
    {
	    // retVal stays true unless the MxException handler runs. Any other exception type leaves
	    // the method uncaught, so the web service runtime reports it as a SOAP fault rather than
	    // as an ErrorMessage.
	    bool retVal = true;
	    // An out parameter must be assigned on every path, so this sets it to null up front. A
	    // caller can therefore treat a null errMsg together with true as success.
	    errMsg = null;
	    try 
	    {
	        AddressBookMaster metabase = GetAddressBookMaster();
			CampaignAccess oCampaignAccess = metabase.CreateCampaignAccess(sLoginString);
			// Every method here that creates an access object sets this flag to false before
			// calling the operation.
			oCampaignAccess.PopulateFieldLabels = false;
					
			// The counts are passed by ref both here and to the web method. GetTestResults
			// receives whatever values the caller sent, and the values it leaves in them are
			// returned to the caller.
			oCampaignAccess.GetTestResults(autoCampaignKey, ref succeededCount, ref failedCount );					
	    }
	    catch (MxException e1)
	    {
		    // If the exception is thrown part way, the ref counts keep whatever values they held
		    // when it was thrown.
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		return retVal;
    }
		
    [WebMethod]
    public bool MxSearchStringMakeNLIKE(string sFieldName, string sSearch, ref string ReturnValue, out ErrorMessage errMsg) 
    {
	    bool retVal = true;
	    errMsg = null;
	    try 
	    {
		    // No login string or access object is involved, because MakeNLIKE is called as a
		    // static member. If it throws, ReturnValue keeps the value the caller supplied.
		    ReturnValue = MxSearchString.MakeNLIKE(sFieldName, sSearch );
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		
		return retVal;
    }

    [WebMethod]
    public bool MxSearchStringGetDateCurrentFiscalQuarterCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;
	    try 
	    {
		    // This is a static property read on MxSearchString, so it needs no login.
		    ReturnValue = MxSearchString.DateCurrentFiscalQuarterCode;
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }

	    return retVal;
    }

    [WebMethod]
    public bool UserAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;
	    try 
	    {
		    AddressBookMaster metabase = GetAddressBookMaster();
		    UserAccess oUserAccess = metabase.CreateUserAccess(sLoginString);
		    oUserAccess.PopulateFieldLabels = false; 
            // The ReturnValue assignment happens only after GetNextQuarterStartDate returns. On an
            // MxException the caller's original ReturnValue is left unchanged.
            ReturnValue = oUserAccess.GetNextQuarterStartDate();
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		
		return retVal;
    }
        
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupViewOption(string sLoginString, string option, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;

	    try 
	    {
		    AddressBookMaster metabase = GetAddressBookMaster();
		    AbEntryAccess oAbEntryAccess = metabase.CreateAbEntryAccess(sLoginString);
		    oAbEntryAccess.PopulateFieldLabels = false; 
		    // Nothing is returned from the operation itself. Success is signalled only by the true
		    // return and a null errMsg.
		    oAbEntryAccess.SetDefaultStartupViewOption(option);
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		
		return retVal;
    }

    [WebMethod]
    public bool ArticleAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;

	    try 
	    {
		    AddressBookMaster metabase = GetAddressBookMaster();
		    ArticleAccess oArticleAccess = metabase.CreateArticleAccess(sLoginString);
		    oArticleAccess.PopulateFieldLabels = false; 
		    // The culture string is forwarded unchanged, and this web method does no checking of
		    // its format.
		    oArticleAccess.SetObjectCulture(sCultureString);
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		
	    return retVal;
    }

    [WebMethod]
    public bool AbEntryAccessGetLastSearchCatalog(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;
	    try 
	    {
		    AddressBookMaster metabase = GetAddressBookMaster();
		    AbEntryAccess oAbEntryAccess = metabase.CreateAbEntryAccess(sLoginString);
		    oAbEntryAccess.PopulateFieldLabels = false; 
		    // On an MxException this assignment is skipped and the caller's ReturnValue comes back
		    // unchanged.
		    ReturnValue = oAbEntryAccess.GetLastSearchCatalog();
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }
		return retVal;
    }

    [WebMethod]
    public bool TerritoryAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
	    bool retVal = true;
	    errMsg = null;

	    try 
	    {
		    AddressBookMaster metabase = GetAddressBookMaster();
		    TerritoryAccess oTerritoryAccess = metabase.CreateTerritoryAccess(sLoginString);
		    oTerritoryAccess.PopulateFieldLabels = false; 
		    // This follows the same pattern as ArticleAccessSetObjectCulture, but on a
		    // TerritoryAccess object.
		    oTerritoryAccess.SetObjectCulture(sCultureString);
	    }
	    catch (MxException e1)
	    {
		    retVal = false;
		    errMsg = new ErrorMessage();
		    errMsg.Detail = e1.ErrorDetail;
		    errMsg.Message = e1.ErrorMessage;
	    }

	    return retVal;
    }

    [WebMethod]
    public bool TeamAccessRemoveMembersInTeam(string sLoginString, string teamKey, string otherTeamKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try 
        {
            AddressBookMaster metabase = GetAddressBookMaster();
            TeamAccess oTeamAccess = metabase.CreateTeamAccess(sLoginString);
            oTeamAccess.PopulateFieldLabels = false; 
            // The list returned by RemoveMembersInTeam is copied into plain TeamMember objects,
            // one property at a time, so the web method returns an array. For example, a list with
            // Count 3 gives an array of length 3 with indexes 0 to 2, and an empty list gives an
            // empty array. A property added to team members will not reach callers unless a line
            // is added to this loop.
            TeamMemberList retValue = oTeamAccess.RemoveMembersInTeam(teamKey, otherTeamKey);
            ReturnValue = new TeamMember[retValue.Count];
            for (int i = 0; i < retValue.Count; i++) 
            {
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = retValue[i].MemberRight;
                ReturnValue[i].MemberRole = retValue[i].MemberRole;
                ReturnValue[i].UserName = retValue[i].UserName;
                ReturnValue[i].User = retValue[i].User;
                ReturnValue[i].Team = retValue[i].Team;
                ReturnValue[i].OwnerAddressBook = retValue[i].OwnerAddressBook;
                // If copying throws an MxException part way through, ReturnValue is left holding a
                // partly filled array.
                ReturnValue[i].Key = retValue[i].Key;
            }
        }
        catch (MxException e1)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool AddressBookMasterReadCustomizationStringList(int customizationId, string moduleName, string loginString, ref CustomizationString[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try 
        {
            AddressBookMaster metabase = GetAddressBookMaster();
            // The login string goes directly to ReadCustomizationStringList instead of to a
            // created access object, so PopulateFieldLabels is never set on this path.
            CustomizationStringList retValue = metabase.ReadCustomizationStringList(customizationId, moduleName, loginString);
            // The copy works as in TeamAccessRemoveMembersInTeam: one new CustomizationString per
            // list entry, with each of the eleven properties assigned individually.
            ReturnValue = new CustomizationString[retValue.Count];
            for (int i = 0; i < retValue.Count; i++) 
            {
                ReturnValue[i] = new CustomizationString();
                ReturnValue[i].LastModifyDate = retValue[i].LastModifyDate;
                ReturnValue[i].ModifiedBy = retValue[i].ModifiedBy;
                ReturnValue[i].Comment = retValue[i].Comment;
                ReturnValue[i].Value = retValue[i].Value;
                ReturnValue[i].DefaultValue = retValue[i].DefaultValue;
                ReturnValue[i].ResourceId = retValue[i].ResourceId;
                ReturnValue[i].ResourceType = retValue[i].ResourceType;
                ReturnValue[i].CustomizationType = retValue[i].CustomizationType;
                ReturnValue[i].CustomizationId = retValue[i].CustomizationId;
                ReturnValue[i].OwnerAddressBook = retValue[i].OwnerAddressBook;
                ReturnValue[i].Key = retValue[i].Key;
            }
        }
        catch (MxException e1)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool AppointmentAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        errMsg = null;
        try 
        {
            AddressBookMaster metabase = GetAddressBookMaster();
            AppointmentAccess oAppointmentAccess = metabase.CreateAppointmentAccess(sLoginString);
            oAppointmentAccess.PopulateFieldLabels = false; 
            // fiscalYear is passed through unchanged, and the start date is returned as a string
            // just as the data layer produced it.
            ReturnValue = oAppointmentAccess.GetQ4StartDate(fiscalYear);
        }
        catch (MxException e1)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e1.ErrorDetail;
            errMsg.Message = e1.ErrorMessage;
        }
        return retVal;
    }
}
