

/*
 * OptionListUser is a plain record of one user: display name, id and key, four role flags, a login
 * flag, hotlist and calendar access strings, department, division, phone and email.
 */
namespace Valraria.Data
{
	public partial class OptionListUser
	{
	    public string sDisplayName;
	    public string sUserId;
	    public string sUserKey;
	    public bool isSalesManager;
	    public bool isSalesRepresentative;
	    public bool isCustomerServiceManager;
	    public bool isCustomerServiceRepresentative;
	    public bool bAllowValrariaOrPortalLogin;
	    public string sHotlistRead;
	    public string sHotlistModify;
	    public string sCalendarRead;
	    public string sCalendarModify;
	    public string sDepartment;
	    public string sDivision;
	    public string sPhone1;
	    public string sEmailAddress;
	}
}
