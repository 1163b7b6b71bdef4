/*
 * Plain record of one user for option lists: display name, id and key, role flags, login
 * permission, hotlist and calendar access strings, department, division, phone and email; the
 * bools start false and the strings start null.
 */
using System.Web;

public class OptionListUser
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
