/*
 * Renders a popup describing one customer service case, chosen by the "key" request parameter, as
 * label text and HTML table fragments. Page_Load checks the login and reads the address book
 * master and string resource manager from session. It then calls Populate, which sets the header
 * labels first and then the case data. PopulateWithData reads the case and writes encoded rows
 * into three panels through the row helpers. It then lists monitoring users chosen by the case's
 * notify flag, each row built from login rights, sync status, the first non-empty phone and the
 * email.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Data;

public class Content_GridPopups_CustomerServicePopup : System.Web.UI.Page
{
    #region Controls registration
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Label CaseNameLabel;
    protected System.Web.UI.WebControls.PlaceHolder LinksPlaceHolder;
    protected System.Web.UI.WebControls.Label CaseInformationHeaderLabel;
    protected System.Web.UI.WebControls.Panel CaseInfoPart1Panel;
    protected System.Web.UI.WebControls.Panel CaseInfoPart2Panel;
    protected System.Web.UI.WebControls.Panel CaseInfoPart3Panel;
    protected System.Web.UI.WebControls.Label MonitoringHeaderLabel;
    protected System.Web.UI.WebControls.Label MonitoringUsersSectionHeaderLabel;
    protected System.Web.UI.WebControls.Panel MonitoringUsersPanel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion

    #region Private members
    /// <summary>
    /// Set by the login check in Page_Load and used later for user access and the sync check in
    /// GetMonitoringUserLine.
    /// </summary>
    private string LoginString;
    /// <summary>
    /// The case key from the request; AddFieldInfoLineABEntryLink reads the case again with it, so
    /// it must be set before Populate runs.
    /// </summary>
    private string CurrentKey;
    AddressBookMaster abMaster;
    Valraria.Data.UserAccess userAccess;
    StrResourceMgr m_StrResMgr;
    
    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // If the login check or the session read throws, the page returns with no labels or panels
        // filled.
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);

            abMaster = (AddressBookMaster)Session["maxAb"];
        }
        catch
        {
            return;
        }

        // got a key?
        CurrentKey = Request["key"];
        // Without a key nothing is populated, not even the localized header labels.
        if (CurrentKey == null)
            return;

        // userAccess and m_StrResMgr must be set here, before Populate, because the label setters
        // and the user row builder read them.
        userAccess = abMaster.CreateUserAccess(LoginString);
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        // Labels are set before data so that PopulateWithData can overwrite the monitoring section
        // header with the "not monitored" text.
        Populate();
    }
    #endregion

    #region Private methods
    private void Populate()
    {
        PopulateLabels();
        PopulateWithData();
    }

    private void PopulateWithData()
    {
        ValrariaDataAccess maxDataAccess = new ValrariaDataAccess(this);
        // retrieve case information
        CSCaseList csCases = maxDataAccess.CSCaseAccess.ReadList(Search.KEY(CurrentKey));

        // An unknown key leaves every panel empty, while the headers set by PopulateLabels stay.
        if (csCases.Count == 0)
            return;

        CSCase csCase = csCases[0];

        // Builds the case's links into LinksPlaceHolder; the string is the client function name
        // handed to the helper.
        GridPopupLinksHelper linksHelper = new GridPopupLinksHelper(maxDataAccess, csCase.Key, "callCSCaseFromPopup", LinksPlaceHolder);
        linksHelper.CreateLinks();

        // The case number is HTML-encoded before it goes into the localized format string, which
        // fills the label as markup.
        CaseNameLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_POPUP_CASE_NAME_LABEL"), Server.HtmlEncode(csCase.CaseNumber.Value));

        String productName = string.Empty;
        String categoryName = string.Empty;

        // The product and category names come back through the ref parameters; the row labels
        // still come from the case's own field labels.
        maxDataAccess.CSCaseAccess.ReadProductAndCategory(csCase.Key, ref productName, ref categoryName);

        FieldLine productLine = new FieldLine(this, csCase.Product.FieldLabel, productName);
        FieldLine categoryLine = new FieldLine(this, csCase.Category.FieldLabel, categoryName);

        CaseInfoPart1Panel.Controls.Add(new LiteralControl("<table>" + AddFieldInfoLineABEntryLink(csCase.ParentKey, csCase.ParentName) + productLine.ToTableString() + "</table>"));

        // With no contact key the second panel stays empty, so the category row is not shown
        // either.
        if (csCase.ContactKey.Value.Length > 0)
        {
            CaseInfoPart2Panel.Controls.Add(new LiteralControl("<table>" + AddFieldInfoLineABEntryLink(csCase.ContactKey.Value, csCase.ContactName, m_StrResMgr.GetString(-1, "FLD_CS_CONTACT_NAME")) + categoryLine.ToTableString() + "</table>"));
        }

        // Description newlines become line breaks through AddFieldInfoLine.
        CaseInfoPart3Panel.Controls.Add(new LiteralControl("<table class='wide-table'>" + AddFieldInfoLine(csCase.Subject) + AddFieldInfoLine(csCase.Description) + "</table>"));


        UserList users = null;
        // A notify flag of 2 reads the users for this case, and 1 uses the overload without
        // arguments. Any other value leaves users null and leads to the "not monitored" text.
        if (csCase.NotifyFlag.Value == 2)
        {
            users = maxDataAccess.UserAccess.ReadCaseMonitoringUserList(csCase);
        }
        else if (csCase.NotifyFlag.Value == 1)
        {
            users = maxDataAccess.UserAccess.ReadCaseMonitoringUserList();
        }

        if (users != null && users.Count > 0)
        {
            MonitoringUsersPanel.Controls.Add(new LiteralControl(GetMonitoringUserList(users)));
        }
        else
        {
            MonitoringUsersSectionHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_CASE_IS_NOT_MONITORED");
        }
    }

    private void PopulateLabels()
    {
        CaseInformationHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_CASE_INFO");
        MonitoringHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_MONITORING_USERS");
        MonitoringUsersSectionHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_MON_USERS_LIST_HEADER");
    }

    private string AddFieldInfoLine(MxField field)
    {
        return AddFieldInfoLine(field, null);
    }

    private string AddFieldInfoLine(MxField field, string labelSubstitute)
    {
        // Encoding happens before newlines are replaced, so the inserted break tags survive while
        // user text is escaped. For example, "a\n<b>" becomes "a<br/>&lt;b&gt;". A non-null
        // labelSubstitute replaces the field's label.
        return string.Format("<tr><td valign=\"top\" style='width:100px'>{0}:</td><td style='overflow:hidden;white-space:nowrap'>{1}</td></tr>", labelSubstitute == null ? Server.HtmlEncode(field.FieldLabel) : Server.HtmlEncode(labelSubstitute), Server.HtmlEncode(field.ToFriendlyString()).Replace("\n","<br/>"));
    }

    private string AddFieldInfoLineABEntryLink(string abEntryKey, MxField field)
    {
        return AddFieldInfoLineABEntryLink(abEntryKey, field, null);        
    }

    /// <summary>
    /// Builds a row whose value links to an address book entry. For the ContactName field it
    /// appends the contact's company when that company differs from the case owner.
    /// </summary>
    private string AddFieldInfoLineABEntryLink(string abEntryKey, MxField field, string labelSubstitute)
    {

        string fieldValue = field.ToFriendlyString();

        if (field.FieldName == "ContactName")
        {
            ValrariaDataAccess maxDataAccess = new ValrariaDataAccess(this);
            CSCaseList csCases = maxDataAccess.CSCaseAccess.ReadList(Search.KEY(CurrentKey));
            AbEntryList abEntries = maxDataAccess.AbEntryAccess.ReadList(Search.KEY(abEntryKey));
            if (csCases.Count > 0 && abEntries.Count > 0)
            {
                CSCase csCase = csCases[0];

                string csCaseCompanyKey = "";
                AbEntryList abEntryCaseOwners = maxDataAccess.AbEntryAccess.ReadList(Search.KEY(csCase.ParentKey));
                if (abEntryCaseOwners.Count > 0)
                {
                    csCaseCompanyKey = abEntryCaseOwners[0].Key;
                }

                AbEntry abEntry = abEntries[0] as AbEntry;

                string csContactParentKey = "";
                string csContactParentName = "";

                // A contact's company key is its ParentKey, while an individual is its own
                // company. If the entry is neither, both stay empty and are compared as such.
                if (MaxData.IsContact(abEntry))
                {
                    csContactParentKey = (abEntry as Contact).ParentKey.Value;
                    csContactParentName = (abEntry as Contact).CompanyName.Value;
                }
                else if (MaxData.IsIndividual(abEntry))
                {
                    csContactParentKey = (abEntry as Individual).Key;
                    csContactParentName = (abEntry as Individual).CompanyName.Value;
                }

                // For example, if the case owner's key is "A" and the contact's parent is "B"
                // named "Beta", the value shown becomes "Jane - Beta".
                if (csCaseCompanyKey != csContactParentKey)
                {
                    fieldValue += " - " + csContactParentName;
                }
            }
        }

        // The key is JavaScript-string-encoded and then HTML-encoded, because it sits inside a JS
        // string within a single-quoted HTML attribute.
        return string.Format("<tr><td valign=\"top\">{0}:</td><td style='overflow:hidden;white-space:nowrap'><a href=\"javascript:void(0)\" onclick='openAbEntryFromPopup(\"{2}\");'>{1}</a></td></tr>",
            labelSubstitute == null ? Server.HtmlEncode(field.FieldLabel) : Server.HtmlEncode(labelSubstitute), Server.HtmlEncode(fieldValue).Replace("\n", "<br/>"), Server.HtmlEncode(HttpUtility.JavaScriptStringEncode(abEntryKey)));
    }


    /// <summary>
    /// Joins one row per user; an empty list yields an empty string with no table wrapper.
    /// </summary>
    private string GetMonitoringUserList(UserList userList)
    {
        string retVal = "";

        foreach (User user in userList)
        {
            retVal += GetMonitoringUserLine(user);
        }

        if (retVal.Length > 0)
        {
            retVal = string.Format("<table class='wide-table'>{0}</table>", retVal);
        }
        return retVal;
    }

    private string GetMonitoringUserLine(User user)
    {
        Valraria.Employee.HtmlTag img = new Valraria.Employee.HtmlTag("img");
        // Any one of the four login rights counts as enabled. Among enabled users, an empty key or
        // the key for id "*" gets the public icon instead.
        if (user.Rights.AllowValrariaLogin.Value || user.Rights.AllowPortalLogin.Value || user.Rights.AllowWirelessLogin.Value || user.Rights.AllowWirelessLoginLite.Value)
        {
            if (user.Key.Length == 0 || user.Key.CompareTo(Valraria.Data.User.GetUserKeyFromId("*")) == 0)
            {
                img.AddAttribute("src", ResolveClientUrl("~/images/userType_public.gif"));
            }
            else
            {
                img.AddAttribute("src", ResolveClientUrl("~/images/userType_enabled.gif"));
            }
        }
        else if (abMaster.IsMaxSyncEnabled(LoginString) && userAccess.IsMaxSyncUser(user.Key))
        {
            img.AddAttribute("src", ResolveClientUrl("~/images/userType_maxsync.gif"));
        }
        else
        {
            img.AddAttribute("src", ResolveClientUrl("~/images/userType_disabled.gif"));
        }

        // The email is encoded once and used both as the mailto target and as the link text.
        return string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td><a href=\"mailto:{3}\">{3}</a></td></tr>", img.Code, Server.HtmlEncode(user.DisplayName), Server.HtmlEncode(GetUserPhone(user)), Server.HtmlEncode(GetUserEmail(user)));
    }

    /// <summary>
    /// Returns the first of the four phone slots that has a number, with its extension after a
    /// space. For example, empty Phone1 and Phone2 "123" with extension "9" give "123 9". If all
    /// four slots are empty it returns an empty string.
    /// </summary>
    private string GetUserPhone(User user)
    {
        string[][] phoneDetailsOrderedPair = new string[4][]
        {
            new string[2]{user.Details.Phone1.Value, user.Details.Phone1Extension.Value},
            new string[2]{user.Details.Phone2.Value, user.Details.Phone2Extension.Value},
            new string[2]{user.Details.Phone3.Value, user.Details.Phone3Extension.Value},
            new string[2]{user.Details.Phone4.Value, user.Details.Phone4Extension.Value}
        };

        foreach (string[] phoneDetails in phoneDetailsOrderedPair)
        {
            if (phoneDetails[0].Length > 0)
            {
                if (phoneDetails[1].Length > 0)
                {
                    return string.Format("{0} {1}", phoneDetails[0], phoneDetails[1]);
                }
                return phoneDetails[0];
            }
        }
        return string.Empty;
    }

    private string GetUserEmail(User user)
    {
        return user.Details.EmailAddress.Value;
    }

    #endregion
}
