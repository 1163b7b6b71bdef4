/*
 * Exposes data-layer operations as web methods, each running the same steps: get the address book
 * master, create the matching access object from the caller's login string, turn off field label
 * population, make one call and hand back its result through a ref parameter. Each method returns
 * true on success with errMsg null. When the access layer throws an MxException, the method
 * returns false and errMsg carries that exception's detail and message. Exceptions of any other
 * type are not caught and leave the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	[WebMethod]
	public bool NewsItemAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		// rc starts true and becomes false only in the catch block, so the return value tells the
		// caller whether errMsg is set.
		bool rc = true;
		// errMsg is an out parameter, so it must be assigned on every path; setting it to null
		// first covers the success path.
		errMsg = null;
		// Only MxException is handled here; any other exception escapes to the web service
		// runtime.
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			NewsItemAccess newsAccess = abMstr.CreateNewsItemAccess( sLoginString );
			newsAccess.PopulateFieldLabels = false;
			ReturnValue = newsAccess.GetThisQuarterEndDate();
		}
		catch ( MxException mxx )
		{
			// ReturnValue is a ref parameter, so if the call throws before assigning it, the
			// caller gets back the value it sent in.
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool GroupAccessAddMembersFromGroup(string sLoginString, string groupKey, string otherGroupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			// The access object is tied to the caller through sLoginString, so both group keys are
			// resolved for that login.
			GroupAccess grpAccess = abMstr.CreateGroupAccess( sLoginString );
			grpAccess.PopulateFieldLabels = false;
			// The list returned by AddMembersFromGroup is copied into a plain array before it is
			// sent back to the caller.
			GroupMemberList memberList = grpAccess.AddMembersFromGroup(groupKey,otherGroupKey);
			// The array is sized from the list count, so an empty list gives a zero-length array
			// rather than null.
			ReturnValue = new GroupMember[memberList.Count];
			for (int i=0;i<memberList.Count; i++)
			{
				// Each entry is a new GroupMember with four members copied: GroupId, UserName,
				// User and Group. Any other member keeps its default value.
				ReturnValue[i] = new GroupMember();
				ReturnValue[i].GroupId = memberList[i].GroupId;
				ReturnValue[i].UserName = memberList[i].UserName;
				ReturnValue[i].User = memberList[i].User;
				ReturnValue[i].Group = memberList[i].Group;
			}
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool NoteAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			NoteAccess notAccess = abMstr.CreateNoteAccess( sLoginString );
			notAccess.PopulateFieldLabels = false;
			ReturnValue = notAccess.GetLoggedInUserKey();
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool OptionAccessOpportunityStrategyKeyToInt(string sLoginString, string sOpportunityStrategyKey, ref int ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			OptionAccess optAccess = abMstr.CreateOptionAccess( sLoginString );
			optAccess.PopulateFieldLabels = false;
			// The key is converted by OptionAccess itself; an MxException from it sets rc to false
			// and leaves ReturnValue as the caller sent it.
			ReturnValue = optAccess.OpportunityStrategyKeyToInt(sOpportunityStrategyKey);
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool TeamAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			TeamAccess tmAccess = abMstr.CreateTeamAccess( sLoginString );
			tmAccess.PopulateFieldLabels = false;
			// The fiscal year start month is read first; ReturnValue ends up holding this read
			// value.
			Valraria.Data.FiscalYearStartMonth retVal = tmAccess.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			ReturnValue = retVal;
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool ArticleAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			ArticleAccess artAccess = abMstr.CreateArticleAccess( sLoginString );
			artAccess.PopulateFieldLabels = false;
			ReturnValue = artAccess.GetThisQuarterEndDate();
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool AddressAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			AddressAccess addrAccess = abMstr.CreateAddressAccess( sLoginString );
			addrAccess.PopulateFieldLabels = false;
			ReturnValue = addrAccess.GetNextQuarterStartDate();
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool DocumentAccessReadTemplateDocumentIdsFromKey(string sLoginString, string templateKey, ref long dataMachineId, ref long sequenceNumber, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			DocumentAccess docAccess = abMstr.CreateDocumentAccess( sLoginString );
			docAccess.PopulateFieldLabels = false;
			docAccess.ReadTemplateDocumentIdsFromKey(templateKey,ref dataMachineId,ref sequenceNumber);
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
	[WebMethod]
	public bool DetailFieldAccessGetUdfSetupDescription(string sLoginString, string udfSetupKey, ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool rc = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMstr = GetAddressBookMaster();
			DetailFieldAccess dtlAccess = abMstr.CreateDetailFieldAccess( sLoginString );
			dtlAccess.PopulateFieldLabels = false;
			// The description is looked up through DetailFieldAccess for the given setup key and
			// passed back unchanged as ReturnValue.
			ReturnValue = dtlAccess.GetUdfSetupDescription(udfSetupKey);
		}
		catch ( MxException mxx )
		{
			rc = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxx.ErrorDetail;
			errMsg.Message = mxx.ErrorMessage;
		}
		return rc;
	}
	
}
