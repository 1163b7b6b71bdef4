/*
 * Renders a popup that describes one opportunity, found by the request's "key" value. Page_Load
 * checks the login and reads the address book master and string resource manager from session.
 * Populate then fills the static headers before PopulateWithData reads the opportunity and writes
 * HTML tables into the page's panels. Helpers build the field rows, a contact link that may carry
 * a company name, a monitoring-user table with status icons, and a strategy section whose duration
 * is scaled to hours, days, weeks or four-week months. The fields set in Page_Load are shared by
 * every later helper, so it must run first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Employee;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Data;
using Valraria.Administrator;

public class Content_GridPopups_OpportunityPopup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected PlaceHolder LinksPlaceHolder;
    protected Label OpportunityInformationHeaderLabel;
    protected Panel OppInfoPart1Panel;
    protected Panel OppInfoPart2Panel;
    protected Panel OppInfoPart3Panel;
    protected Label MonitoringHeaderLabel;
    protected Label MonitoringUsersSectionHeaderLabel;
    protected Panel MonitoringUsersPanel;
    protected Label StrategyHeaderLabel;
    protected Label StrategyDescriptionLabel;
    protected Label StrategyDescriptionText;
    protected Label CostLabel;
    protected Label CostText;
    protected Label DurationLabel;
    protected Label DurationText;
    protected Panel OpportunityStrategyPanel;
    protected HtmlForm form1;

    /// <summary>
    /// Typed view of the request's profile, cast to the default profile class.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Set in Page_Load and read by the populate helpers; CurrentKey is the request's key value and
    /// selects the opportunity.
    /// </summary>
    private string LoginString;
    private string CurrentKey;
    private Valraria.Data.AddressBookMaster abMaster;
    private Valraria.Data.UserAccess userAccess;
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;

    protected void Page_Load(object sender, EventArgs e)
    {       
        // If the login check or the session cast throws, the page returns with nothing populated.
        try
        {
            LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
            abMaster = (Valraria.Data.AddressBookMaster)Session["maxAb"];
        }
        catch
        {
            return;
        }

        // Without a key there is no opportunity to look up, so all labels and panels stay unset.
        CurrentKey = Request["key"];
        if (CurrentKey == null)
            return;

        userAccess = abMaster.CreateUserAccess(LoginString);
        m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);

        // Labels are filled before data because PopulateWithData may replace the monitoring
        // section header with the not-monitored text; the reverse order would overwrite that
        // message.
        Populate();
    }

    private void Populate()
    {
        PopulateLabels();
        PopulateWithData();
    }

    private void PopulateWithData()
    {
        ValrariaDataAccess mxDataAccess = new ValrariaDataAccess(this);
        // Only the first match is used; no match leaves every data panel empty and the labels
        // showing only their headers.
        OpportunityList l = mxDataAccess.OpportunityAccess.ReadList(Search.KEY(CurrentKey));

        if (l.Count == 0)
            return;

        Opportunity opportunity = l[0];
        GridPopupLinksHelper popupLinksHelper = new GridPopupLinksHelper(mxDataAccess, opportunity.Key,
                "callOpportunityFromPopup", LinksPlaceHolder);
        popupLinksHelper.CreateLinks();

        // Reads the user-defined field definitions for this opportunity, using the named session
        // slot.
        DBRead dbRead = new DBRead(this, mxDataAccess.Master, mxDataAccess.LoginString, "oppUdfSession");
        UdfDefinitionList udfDefList = dbRead.GetSysUdfDefList(opportunity.Key, true, true);

        // The product and category values shown come from the definitions picked by these IDs,
        // while the row labels come from the opportunity's own fields.
        MyUdf product = UdfManager.GetMyUdfByID(udfDefList, 60028);
        MyUdf category = UdfManager.GetMyUdfByID(udfDefList, 60025);

        FieldLine productLine = new FieldLine(Page, opportunity.Product.FieldLabel, product.DisplayValue);
        FieldLine categoryLine = new FieldLine(Page, opportunity.Category.FieldLabel, category.DisplayValue);

        // The parent row links to the parent address-book entry, labelled from resources rather
        // than by the field's own label.
        OppInfoPart1Panel.Controls.Add(new LiteralControl("<table>" +
                AddFieldInfoLineABEntryLink(opportunity.ParentKey, opportunity.ParentName, m_StrResMgr.GetString(-1, "FLD_OPP_PARENTNAME")) +
                productLine.ToTableString() + "</table>"));

        // The category row shares this table, so it is left out whenever the opportunity has no
        // contact key.
        if (opportunity.ContactKey.Value.Length > 0)
        {
            OppInfoPart2Panel.Controls.Add(new LiteralControl("<table>" +
                    AddFieldInfoLineABEntryLink(opportunity.ContactKey.Value, opportunity.ContactName, m_StrResMgr.GetString(-1, "GEN_TXT_CONTACT")) +
                    categoryLine.ToTableString() + "</table>"));
        }

        OppInfoPart3Panel.Controls.Add(new LiteralControl("<table class='wide-table'>" +
                AddFieldInfoLine(opportunity.Objective) +
                AddFieldInfoLine(opportunity.Comment) + "</table>"));

        // populate monitoring users
        UserList userList = null;
        // Any NotifyFlag other than 1 or 2 leaves userList null, so the section shows the
        // not-monitored text.
        if (opportunity.NotifyFlag.Value == 2)  // user entered
        {
            userList = mxDataAccess.UserAccess.ReadOppMonitoringUserList(opportunity);
        }
        else if (opportunity.NotifyFlag.Value == 1) // default user
        {
            // The parameterless overload is not tied to this opportunity, which matches the
            // default-user case.
            userList = mxDataAccess.UserAccess.ReadOppMonitoringUserList();
        }

        if (userList != null && userList.Count > 0)
        {
            MonitoringUsersPanel.Controls.Add(new LiteralControl(GetMonitoringUserList(userList)));
        }
        else
        {
            MonitoringUsersSectionHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_OPP_CASE_IS_NOT_MONITORED");
        }

        //strategy section
        StrategyHeaderLabel.Text = String.Format(m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_OPP_STRATEGY_INFO"), GetStrategyName(opportunity));
        // The panel appears only when the opportunity has a strategy value; the header above is
        // set either way.
        OpportunityStrategyPanel.Visible = opportunity.Strategy.Value != String.Empty;
        if (OpportunityStrategyPanel.Visible)
        {
            OpportunityStrategy oppStrategy = mxDataAccess.OpportunityAccess.ReadOpportunityStrategy(opportunity.Key);
            StrategyDescriptionLabel.Text = Server.HtmlEncode(m_StrResMgr.GetString(-1, "FLD_STGY_DESCRIPTION"));
            StrategyDescriptionText.Text = Server.HtmlEncode(oppStrategy.Description.Value);
            CostLabel.Text = Server.HtmlEncode(m_StrResMgr.GetString(-1, "GEN_STGY_COST"));
            // Formats the cost as currency for the current culture.
            CostText.Text = Server.HtmlEncode(oppStrategy.DisplayCost.Value.ToString("C"));
            DurationLabel.Text = Server.HtmlEncode(m_StrResMgr.GetString(-1, "FLD_STGY_DURATION"));
            // Number and unit come from the same seconds value with matching thresholds, so 172800
            // seconds gives "2.0" followed by the days text.
            DurationText.Text = GetRealDuration(oppStrategy.DisplayDurationSeconds.Value).ToString("0.0#");
            DurationText.Text = DurationText.Text + " " + GetDurationUnitType(oppStrategy.DisplayDurationSeconds.Value.ToString());
        }
    }

    private void PopulateLabels()
    {
        OpportunityInformationHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_OPP_OPPORTUNITY_INFO");
        MonitoringHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CS_MONITORING_USERS");
        MonitoringUsersSectionHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_OPP_MON_USERS_LIST_HEADER");
    }

    /// <summary>
    /// Uses the field's own label.
    /// </summary>
    private string AddFieldInfoLine(MxField field)
    {
        return AddFieldInfoLine(field, field.FieldLabel);
    }

    /// <summary>
    /// Label and value are HTML-encoded, and newlines become &lt;br/&gt; after encoding so the line
    /// breaks survive as markup.
    /// </summary>
    private string AddFieldInfoLine(MxField field, string fieldLabel)
    {
        return String.Format("<tr><td valign=\"top\" style='overflow:hidden;white-space:nowrap'>{0}:</td><td style='overflow:hidden;'>{1}</td></tr>",
                             Server.HtmlEncode(fieldLabel),
                             Server.HtmlEncode(field.ToFriendlyString()).Replace("\n", "<br/>"));
    }

    private string AddFieldInfoLineABEntryLink(string abEntryKey, MxField field)
    {
        return AddFieldInfoLineABEntryLink(abEntryKey, field, null);
    }

    /// <summary>
    /// Builds a table row whose value links to the address-book entry given by abEntryKey, using
    /// labelSubstitute in place of the field label when it is not null.
    /// </summary>
    private string AddFieldInfoLineABEntryLink(string abEntryKey, MxField field, string labelSubstitute)
    {
        string txt = field.ToFriendlyString();
        // Only the ContactName field is checked for a company suffix; any other field shows its
        // friendly text unchanged.
        if (field.FieldName == "ContactName")
        {
            ValrariaDataAccess mxDataAccess = new ValrariaDataAccess(this);
            OpportunityList opportunitys = mxDataAccess.OpportunityAccess.ReadList(Search.KEY(CurrentKey));
            AbEntryList abEntries = mxDataAccess.AbEntryAccess.ReadList(Search.KEY(abEntryKey));
            if (opportunitys.Count > 0 && abEntries.Count > 0)
            {
                Opportunity opp = opportunitys[0];
                string ownerOrganization = "";
                AbEntryList organizations = mxDataAccess.AbEntryAccess.ReadList(Search.KEY(opp.ParentKey));
                if (organizations.Count > 0)
                {
                    ownerOrganization = organizations[0].Key;
                }

                AbEntry abEntry = abEntries[0];
                string curOrganization = "";
                string companyName = "";
                // A contact's organization is its parent entry, while an individual counts as its
                // own organization.
                if (MaxData.IsContact(abEntry))
                {
                    curOrganization = ((Contact)abEntry).ParentKey.Value;
                    companyName = ((Contact)abEntry).CompanyName.Value;
                }
                else if (MaxData.IsIndividual(abEntry))
                {
                    curOrganization = ((Individual)abEntry).Key;
                    companyName = ((Individual)abEntry).CompanyName.Value;
                }

                // For example, a contact under organization A on an opportunity whose parent is
                // organization B shows as "Name - CompanyName"; when both are A there is no
                // suffix.
                if (ownerOrganization != curOrganization)
                {
                    txt = txt + " - " + companyName;
                }
            }
        }

        return String.Format("<tr><td valign=\"top\">{0}:</td><td style='overflow:hidden;white-space:nowrap'><a href=\"javascript:void(0)\" onclick='openAbEntryFromPopup(\"{2}\");'>{1}</a></td></tr>",
            labelSubstitute == null ? Server.HtmlEncode(field.FieldLabel) : Server.HtmlEncode(labelSubstitute), 
            Server.HtmlEncode(txt).Replace("\n", "<br/>"), 
            abEntryKey);
    }

    /// <summary>
    /// Concatenates one row per user; an empty list gives an empty string rather than an empty
    /// table.
    /// </summary>
    private string GetMonitoringUserList(UserList userList)
    {
        string result = "";

        foreach (User user in userList)
        {
            result += GetMonitoringUserLine(user);
        }

        if (result.Length > 0)
        {
            result = String.Format("<table class='wide-table'>{0}</table>", result);
        }

        return result;
    }

    private string GetMonitoringUserLine(User user)
    {
        Valraria.Employee.HtmlTag imageTag = new Valraria.Employee.HtmlTag("img");
        // Any login right gives the public icon for an empty key or the key of user id "*", and
        // the enabled icon otherwise; with no login rights, the sync icon needs sync enabled for
        // this login and the user to be a sync user, else the disabled icon.
        if (user.Rights.AllowValrariaLogin.Value ||
            user.Rights.AllowPortalLogin.Value ||
            user.Rights.AllowWirelessLogin.Value ||
            user.Rights.AllowWirelessLoginLite.Value)
        {
            if (user.Key.Length == 0 || user.Key.CompareTo(Valraria.Data.User.GetUserKeyFromId("*")) == 0)
            {
                imageTag.AddAttribute("src", ResolveClientUrl("~/images/userType_public.gif"));
            }
            else
            {
                imageTag.AddAttribute("src", ResolveClientUrl("~/images/userType_enabled.gif"));
            }
        }
        else if (abMaster.IsMaxSyncEnabled(LoginString) == true && userAccess.IsMaxSyncUser(user.Key) == true)
        {
            imageTag.AddAttribute("src", ResolveClientUrl("~/images/userType_maxsync.gif"));
        }
        else
        {
            imageTag.AddAttribute("src", ResolveClientUrl("~/images/userType_disabled.gif"));
        }

        // Name, phone and email are HTML-encoded, and the email is used both as the mailto target
        // and as the link text.
        return
            String.Format(
                "<tr>" +
                    "<td>{0}</td>" +
                    "<td>{1}</td>" +
                    "<td>{2}</td>" +
                    "<td><a href=\"mailto:{3}\">{3}</a></td>" +
                "</tr>",
                imageTag.Code,
                Server.HtmlEncode(user.DisplayName),
                Server.HtmlEncode(GetUserPhone(user)),
                Server.HtmlEncode(GetUserEmail(user)));
    }

    /// <summary>
    /// Returns the first non-empty number in order 1 to 4, with its extension after a space; for
    /// example, an empty Phone1 and a Phone2 of "123" with extension "45" give "123 45". It returns
    /// an empty string when all four are empty.
    /// </summary>
    private string GetUserPhone(User user)
    {
        string[][] phones = new[]
                            {
                                new[] {user.Details.Phone1.Value, user.Details.Phone1Extension.Value},
                                new[] {user.Details.Phone2.Value, user.Details.Phone2Extension.Value},
                                new[] {user.Details.Phone3.Value, user.Details.Phone3Extension.Value},
                                new[] {user.Details.Phone4.Value, user.Details.Phone4Extension.Value}
                            };

        foreach (string[] phone in phones)
        {
            if (phone[0].Length > 0)
            {
                return phone[1].Length > 0 ? string.Format("{0} {1}", phone[0], phone[1]) : phone[0];
            }
        }

        return string.Empty;
    }

    private string GetUserEmail(User user)
    {
        return user.Details.EmailAddress.Value;
    }

    /// <summary>
    /// Returns markup with the encoded name, which the strategy header format places into the
    /// header label.
    /// </summary>
    private string GetStrategyName(Opportunity opp)
    {
        return string.Format("<span class='opportunity-schedule-name'>{0}</span>", Server.HtmlEncode(opp.StrategyName.Value));
    }

    /// <summary>
    /// Seconds below 86400 become hours (divided by 3600), below 604800 days (by 86400), below
    /// 2419200 weeks (by 604800), and larger values four-week months (by 2419200); for example,
    /// 5400 gives 1.5 hours.
    /// </summary>
    public double GetRealDuration(int units)
    {
        if (units == 0) return 0;

        if (units < 60 * 60 * 24)
        {
            return units / 60.0 / 60;
        }
        else if (units < 60 * 60 * 24 * 7)
        {
            return units / 60.0 / 1440;
        }
        else if (units < 60 * 60 * 24 * 7 * 4)
        {
            return units / 60.0 / 10080;
        }
        else
        {
            return units / 60.0 / 40320;
        }
    }

    /// <summary>
    /// Takes the seconds as text, so a value that does not parse gives an empty unit, and zero also
    /// gives none; the thresholds match GetRealDuration so the unit agrees with the number shown.
    /// </summary>
    public string GetDurationUnitType(string sunits)
    {
        int units;
        try
        {
            units = Int32.Parse(sunits);
        }
        catch
        {
            return "";
        }
        if (units == 0) return "";

        if (units < 60 * 60 * 24)
        {
            return m_StrResMgr.GetString(-1, "MNU_STGY_HOURS");
        }
        else if (units < 60 * 60 * 24 * 7)
        {
            return string.Format("{0}", m_StrResMgr.GetString(-1, "MNU_STGY_DAYS"));
        }
        else if (units < 60 * 60 * 24 * 7 * 4)
        {
            return string.Format("{0}", m_StrResMgr.GetString(-1, "MNU_STGY_WEEKS"));
        }
        else
        {
            return string.Format("{0}", m_StrResMgr.GetString(-1, "MNU_STGY_MONTHS"));
        }
    }
}
