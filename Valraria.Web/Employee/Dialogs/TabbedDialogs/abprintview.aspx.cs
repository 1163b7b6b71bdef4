/*
 * Renders a printable summary of one address-book entry whose key comes from the query string. On
 * first load, after the login check, LoadForm reads the entry, its user-defined and system field
 * lists and several access objects into fields. It then calls the view methods, and each one
 * builds HTML table markup for a label: name and address, phones and e-mail, the chosen key-field
 * list, and entry details. The views depend on that shared state, so LoadForm must fill it first,
 * and FillKeyFieldDropdown must run before KeyFields_View. Choosing another key-field list stores
 * it in the session and reruns LoadForm, which selects it again.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs
{
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web.UI;
using Valraria.Portal.Shared;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;

public class ABPrintView : Valraria.Employee.MaxData
{
    /// <summary>
    /// These stay empty until SetInterfaceStrings fills them from the string resource manager
    /// during OnInit.
    /// </summary>
    protected string interfaceStringDialogTitle = "";
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    protected string interfaceStringPrintHint = "";
    protected string interfaceStringNameAdddr = "";
    protected string interfaceStringContactInfo  = "";
    protected string interfaceStringKeyFld = "";

    // ----------------------------------------------------
    //  Properties
    // ----------------------------------------------------
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // The as-cast yields null when the context profile is not a DefaultProfile, instead of
        // throwing.
        get
        {
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }

   

	#region Web Form Designer generated code

    /// <summary>
    /// SetInterfaceStrings runs before the designer wiring and the base init, so the strings and
    /// the resource manager are set before any later page event reads them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        SetInterfaceStrings();
	    //
	    // CODEGEN: This call is required by the ASP.NET Web Form Designer.
	    //
        InitializeComponent();
	    base.OnInit(e);
    }

    /// <summary>
    ///		Required method for Designer support - do not modify
    ///		the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {    
        this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);

    }
	#endregion
	
    /// <summary>
    /// The resource manager comes from the session and is kept in m_StrResMgr, which every later
    /// GetString call in this page uses.
    /// </summary>
    private void SetInterfaceStrings()
    {
        // Set the string resource manager
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        // Set the string variables.
        interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_DIALOG_TITLE");

        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
        interfaceStringPrintHint = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");

        interfaceStringNameAdddr = m_StrResMgr.GetString(-1, "FLD_ABOOK_PRINT_VIEW_NAME_ADDR");
        interfaceStringContactInfo = m_StrResMgr.GetString(-1, "FLD_ABOOK_PRINT_VIEW_CONTACT_INFO");
        interfaceStringKeyFld = m_StrResMgr.GetString(-1, "FLD_ABOOK_PRINT_KEY_FLD");
        // DataBind runs after all assignments, so any data-binding expressions on the page read
        // the filled strings rather than the empty defaults.
        DataBind();
    }


    #region Current Entry Properties
    /// <summary>
    /// ASP.NET assigns these fields from the controls with matching IDs in the page markup.
    /// </summary>
    protected Label lblNameAndAddress;
    protected Label lblPhones;
    protected Label lblEmails;
    protected Label lblKeyFieldsLabel;
    protected DropDownList ddKeyFields;
    protected Label labelKeyFields;
    protected Label EntryDetailsSectionHeader;
    protected Label lblContactDetails;
    protected System.Web.UI.WebControls.Panel panelExpiredSession;
    protected Panel printViewPanel;
    protected HtmlForm Form1;
    protected Label lblKeyFields;

    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// Filled by OtherInfo_View from the user-defined field list and read only there.
    /// </summary>
    MyUdf Em1, Em2, Em3, webSite;
    UdfDefinitionList udfDefList;
    UdfDefinitionList sysUdfDefList;
    DBRead dbRead;
    UserAccess userAccess;
    UdfAccess eUdfAccess;
    GroupAccess groupAccess;
    AbEntryAccess abEntryAccess;

    #endregion

    #region Page Events
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // The login check runs before anything else. A request without a key then returns with
            // nothing loaded, so the panels keep their markup defaults.
            Valraria.Employee.UserAccess.CheckLogin(this);

            // Check to see if the key exists.
            if (Request["key"] == null)
                return;
            // Loading happens only on the first request. On a postback,
            // ddKeyFields_SelectedIndexChanged reloads instead.
            if(!IsPostBack)
                LoadForm();

        }
        catch
        {
            
            // Any exception from the login check or the first load lands here. It hides the print
            // view and shows the expired-session panel.
            panelExpiredSession.Visible = true;
            printViewPanel.Visible = false;
            return;
        }
    }

    #endregion

    #region Form Functions
    /// <summary>
    /// Set by LoadForm and read by every view method and field helper below.
    /// </summary>
    AbEntry CurrentEntry;
    private void LoadForm()
    {
        OpenDB();
        

        // Create the objects
        abEntryAccess = Master.CreateAbEntryAccess(LoginString);
        // Only the first entry matching the key is used. If the read returns none, indexing
        // throws, and on first load Page_Load's catch shows the expired panel.
        CurrentEntry = abEntryAccess.ReadList(Search.KEY(Request["key"]))[0];

        dbRead = new DBRead(this, Master, LoginString, "AbUDFs");
        udfDefList = dbRead.GetUdfDefList(CurrentEntry.Key, true, true);
        sysUdfDefList = dbRead.GetSysUdfDefList(CurrentEntry.Key, true, true);
        eUdfAccess = Master.CreateUdfAccess(LoginString);
        eUdfAccess.SetObjectCulture(Valraria.Employee.MaxData.GetPortalCultureString(this));
        userAccess = Master.CreateUserAccess(LoginString);
        groupAccess = Master.CreateGroupAccess(LoginString);
        // The view calls come after every field above is set, because they read udfDefList,
        // sysUdfDefList, userAccess and abEntryAccess. The dropdown is filled before
        // KeyFields_View, which checks its visibility.
        FillKeyFieldDropdown();
        NameAndAddress_View();
        OtherInfo_View();
        KeyFields_View();
        EntryDetails_View();
    }

    /// <summary>
    /// Clearing first lets a rerun from the selection handler rebuild the list without duplicating
    /// items.
    /// </summary>
    private void FillKeyFieldDropdown()
    {
        ddKeyFields.Items.Clear();

        OptionList values = abEntryAccess.ReadKeyFieldListList(CurrentEntry);
        BindOptionList(ddKeyFields, values);
        // Restores the list last chosen in this session.
        if (Session["LastSelectedKeyFieldList"] != null)
        {
            try
            {
                // If the stored value is no longer in the list, FindByValue yields null and the
                // next line throws. The empty catch then keeps the default selection.
                ListItem itemToBeSelected = ddKeyFields.Items.FindByValue(Session["LastSelectedKeyFieldList"] as string);
                itemToBeSelected.Selected = true;
                ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
            }
            catch
            {
            }
        }
        // The last argument is true when the logged-in user lacks UDF read rights, and the
        // dropdown's visibility after this call decides whether KeyFields_View renders anything.
        User loggedInUser = (User)Session["loggedInUser"];
        Valraria.Web.UI.MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_KEY_FLD"),
            lblKeyFieldsLabel, ddKeyFields, !loggedInUser.Rights.UdfRead.Value);
    }

    /// <summary>
    /// Builds one table row per field in the selected key-field list and fills each value from the
    /// entry's loaded field lists.
    /// </summary>
    private void KeyFields_View()
    {
        // A hidden dropdown means no list is shown, so the label is cleared rather than keeping
        // earlier markup.
        if (!ddKeyFields.Visible)
        {
            labelKeyFields.Text = "";
            return;
        }

        StringBuilder sb = new StringBuilder("");
        UdfDefinitionList ul = null;
        UdfAccess eUdfAccess = Master.CreateUdfAccess(LoginString);
        eUdfAccess.SetObjectCulture(Valraria.Employee.MaxData.GetPortalCultureString(this));

        // An MxException raises a client alert and leaves ul null, which produces an empty table
        // below.
        try
        {
            ul = eUdfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
        }
        catch (MxException x)
        {
            SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1, "GEN_EXP_ABOOK_PRINT_VIEW") + x.ToString());
        }

        sb = sb.Append("<table width=\"100%\">");

        if (ul != null && ul.Count > 0)
        {
            foreach (UdfDefinition u in ul)
            {
                sb = sb.Append(KeyFieldLine(u, GetUDFValueFromSession(u)));       
            }
        }
        sb = sb.Append("</table>");
        labelKeyFields.Text = sb.ToString();
    }

    /// <summary>
    /// Despite the name, this reads the lists LoadForm loaded, not the session. The user-defined
    /// list is searched first, then the system list, and the first key match wins. A match with no
    /// field, or no match at all, gives "".
    /// </summary>
    private string GetUDFValueFromSession(UdfDefinition udfDef)
    {
        foreach (UdfDefinition d in udfDefList)
        {
            if (d.Key == udfDef.Key)
            {
                if (d.Field != null)
                    return d.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                else
                    return "";

            }
        }

        foreach (UdfDefinition d in sysUdfDefList)
        {
            if (d.Key == udfDef.Key)
            {
                if (d.Field != null)
                    return d.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                else
                    return "";

            }
        }

        return "";
    }

    /// <summary>
    /// Each entry kind adds different lines, and the line that follows the person is bolded: a
    /// company shows only its bold full name, an individual shows name, position and bold company
    /// name, and a contact shows name, position and bold parent.
    /// </summary>
    private void NameAndAddress_View()
    {
        string strNameAndAddress = "";

        if (IsCompany(CurrentEntry))
        {
            Company entry = (Company)CurrentEntry;

            // Values are HTML-encoded before the <br> and <b> markup is added, so only the markup
            // added here renders as tags.
            strNameAndAddress = MakeBold(new Common().StringWithEnd(Server.HtmlEncode(entry.FullName.Value), "<br>"));

        }

        else if (IsIndividual(CurrentEntry))
        {
            Individual entry = (Individual)CurrentEntry;

            strNameAndAddress = new Common().StringWithEnd(Server.HtmlEncode(entry.FullName.Value), "<br>");

            strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(entry.Position.Value), "<br>");

            strNameAndAddress += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(entry.CompanyName.Value), "<br>"));

        }

        else if (IsContact(CurrentEntry))
        {
            Contact entry = (Contact)CurrentEntry;

            strNameAndAddress = new Common().StringWithEnd(Server.HtmlEncode(entry.FullName.Value), "<br>");

            strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(entry.Position.Value), "<br>");

            strNameAndAddress += MakeBold(new Common().StringWithEnd(Server.HtmlEncode(entry.Parent.Value), "<br>"));
        }

        // Address lines are shared by all entry kinds and follow whatever the branch above
        // produced.
        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine1.Value), "<br>");

        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.AddressLine2.Value), "<br>");

        // City, state and ZIP are joined by spaces on one line, with the break after the ZIP.
        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.City.Value), " ");

        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.StateProvince.Value), " ");

        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.ZipCode.Value), "<br>");

        strNameAndAddress += new Common().StringWithEnd(Server.HtmlEncode(CurrentEntry.CurrentAddress.Country.Value), "<br>");

        lblNameAndAddress.Text = strNameAndAddress;
    }

    /// <summary>
    /// Builds two tables, phones for lblPhones and e-mail plus web site for lblEmails, and reuses
    /// one string for both.
    /// </summary>
    private void OtherInfo_View()
    {
        string strOtherInfo = "";

        Em1 = UdfManager.GetMyUdfByID(udfDefList, UdfManager.UDFID_EMAIL_ADDRESS);
        webSite = UdfManager.GetMyUdfByID(udfDefList, UdfManager.UDFID_WEB_SITE);
        Em2 = UdfManager.GetMyUdfByID(udfDefList, UdfManager.UDFID_EMAIL_ADDRESS2);
        Em3 = UdfManager.GetMyUdfByID(udfDefList, UdfManager.UDFID_EMAIL_ADDRESS3);

        // The heading comes from the resource file and is not HTML-encoded, unlike the entry
        // values.
        strOtherInfo = "<table width=\"100%\"><tr><td colspan=2>" + m_StrResMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM") +
            "</td></tr>";
        strOtherInfo += PhoneLine(CurrentEntry.Phone1Description.Value, CurrentEntry.Phone1.Value,
            CurrentEntry.Phone1Extension.Value);

        strOtherInfo += PhoneLine(CurrentEntry.Phone2Description.Value, CurrentEntry.Phone2.Value,
            CurrentEntry.Phone2Extension.Value);

        strOtherInfo += PhoneLine(CurrentEntry.Phone3Description.Value, CurrentEntry.Phone3.Value,
            CurrentEntry.Phone3Extension.Value);

        strOtherInfo += PhoneLine(CurrentEntry.Phone4Description.Value, CurrentEntry.Phone4.Value,
            CurrentEntry.Phone4Extension.Value);

        strOtherInfo = strOtherInfo + "</table>";
        lblPhones.Text = strOtherInfo;

        // The first e-mail row has a bold description. The other two and the web site use plain
        // rows.
        strOtherInfo = "<table width=\"100%\"><tr><td colspan=2>" + m_StrResMgr.GetString(-1, "GEN_ABOOK_EMAIL_WEB") +
            "</td></tr>";
        strOtherInfo += EmailLineBold(CurrentEntry.EmailAddress1Description.Value, Em1.DisplayValue);

        strOtherInfo += EmailLine(CurrentEntry.EmailAddress2Description.Value, Em2.DisplayValue);

        strOtherInfo += EmailLine(CurrentEntry.EmailAddress3Description.Value, Em3.DisplayValue);

        strOtherInfo += WebsiteLine(webSite.DisplayValue);

        strOtherInfo = strOtherInfo + "</table>";

        lblEmails.Text = strOtherInfo;
    }

    /// <summary>
    /// Rows are added in a fixed order: two system fields, then reports-to for a contact or
    /// territory and account manager for other non-default companies and individuals, then owner,
    /// read access, partner, lead status, and two optional fields.
    /// </summary>
    private void EntryDetails_View()
    {
        StringBuilder sb = new StringBuilder("");
        sb = sb.Append("<table width=\"100%\">");

        //Add entry type, source
        MyUdf m1 =  UdfManager.GetMyUdfByID(sysUdfDefList, 60031);
        // These two system fields are found by fixed IDs in the system list, and
        // KeyFieldLine(UdfDefinition) renders their own values.
        sb = sb.Append(KeyFieldLine(m1.definition));

        MyUdf m2 = UdfManager.GetMyUdfByID(sysUdfDefList, 60030);
        sb = sb.Append(KeyFieldLine(m2.definition));

        //Add reports to
        if (IsContact(CurrentEntry))
        {
            // An empty ReportsTo skips the name lookup, but the row is still added with an empty
            // value.
            Contact cCurrentEntry = (Valraria.Data.Contact)CurrentEntry;
            string sReportsToReadable = "";
            if (cCurrentEntry.ReportsTo.Value.CompareTo(string.Empty) != 0)
            {
                sReportsToReadable = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, cCurrentEntry.ReportsTo.Value));
            }
            sb = sb.Append(KeyFieldLine(cCurrentEntry.ReportsTo, sReportsToReadable ) );
        } //end reports to
        else if (!IsDefaultEntry(CurrentEntry))
        {
            if (IsCompany(CurrentEntry) || IsIndividual(CurrentEntry))
            {
                // Territory rows appear only when the session's edition offers territory
                // management. The account manager row is added either way.
                if (Valraria.Portal.Shared.Editions.isTerritoryManagementAvailable(Session))
                {
                    //Add territory
                    MxInteger territoryStatus = null;
                    MxString territoryKey = null;
                    if (IsCompany(CurrentEntry))
                    {
                        territoryKey = ((Company)CurrentEntry).Territory;
                        territoryStatus = ((Company)CurrentEntry).TerritoryStatus;
                    }
                    else
                    {
                        territoryKey = ((Individual)CurrentEntry).Territory;
                        territoryStatus = ((Individual)CurrentEntry).TerritoryStatus;
                    }

                    TerritoryAccess territoryAccess = Master.CreateTerritoryAccess(LoginString);
                    // Each row uses the entry's own field for its label and a looked-up name for
                    // its value.
                    sb = sb.Append(KeyFieldLine(territoryKey, GetTerritoryDisplayNameByKey(territoryAccess, territoryKey.Value)));
                    sb = sb.Append(KeyFieldLine(territoryStatus, Territory.GetTerritoryStatusString(territoryStatus.ToString())));
                }
                //Add the account manager
                sb = sb.Append(KeyFieldLine(CurrentEntry.AccountManager, GetUserDisplayNameByKey(this.Page, userAccess, CurrentEntry.AccountManager.Value)));
            }//end company individual
        }//end account owner

        EntityRightsAccess entityRightsAccess = Master.CreateEntityRightsAccess(LoginString);

        //Add users and groups.
        EntityRights entityRights = entityRightsAccess.Read(CurrentEntry.Key);

        // Without stored rights, a default object is built with one full-access member whose key
        // comes from the id "*".
        if (entityRights == null)
        {
            entityRights = new EntityRights();
            entityRights.AddFullAccessMember(Valraria.Data.User.GetUserKeyFromId("*"));
        }

        string OwnerMemberList = entityRights.GetFullAccessMemberListStr();
        string ReadMemberList = entityRights.GetReadAccessMemberListStr();
        string OwnerName = EntityRightsHelper.GetMemberNameListStr(OwnerMemberList);
        string ReadName = EntityRightsHelper.GetMemberNameListStr(ReadMemberList);
        // When no read-access names exist, the read-access row repeats the owner names.
        if (string.IsNullOrEmpty(ReadName))
        {
            ReadName = OwnerName;
        }
        // The value is trimmed to 36 after HTML encoding, so an entity such as &amp; counts as
        // five characters toward the limit.
        sb = sb.Append(KeyFieldLine(CurrentEntry.Owner, OwnerName, 36));
        sb = sb.Append(KeyFieldLine(CurrentEntry.ReadAccess, ReadName, 36));

        //Add partner
        System.Collections.Hashtable relationshipNames = new System.Collections.Hashtable();
        AbEntryList partners = abEntryAccess.ReadPartnerList(CurrentEntry, ref relationshipNames);
        string sPartnerReadable = "";
        string partnerFld = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PARTNER");
        // Only the first partner is named. With no partners, the row shows an empty value.
        if (partners.Count > 0 && sPartnerReadable == "")
        {
            sPartnerReadable = getEntryName(partners[0]);
        }
        sb = sb.Append(KeyFieldLine(partnerFld, sPartnerReadable));

        //Add leads
        sb = sb.Append(KeyFieldLine(CurrentEntry.LeadStatus, LeadCheckBoxCode(CurrentEntry, true)));

        //Competitor
        MyUdf m3 = UdfManager.GetMyUdfByID(udfDefList, 57998);
        // Fields from the lists are rendered only when the lookup found them and they have a field
        // key.
        if (m3 != null && m3.FieldKey != null)
        {
            sb = sb.Append(KeyFieldLine(m3.definition));
        }

        //DO_NOT_CALL
        MyUdf m4 = UdfManager.GetMyUdfByID(sysUdfDefList, UdfManager.UDFID_MAX_EXCHANGE);
        // Contacts never get this row.
        if (!IsContact(CurrentEntry) && m4 != null && m4.FieldKey != null)
        {
            sb = sb.Append(KeyFieldLine(m4.definition));
        }

        sb = sb.Append("</table>");

        // The section header combines the entry-type string with the localised word for details.
        EntryDetailsSectionHeader.Text = GetEntryTypeString(CurrentEntry, m_StrResMgr) + " " + m_StrResMgr.GetString(-1, "GEN_TXT_DETAILS");
        lblContactDetails.Text = sb.ToString();
    }

    /// <summary>
    /// An empty key maps to the literal "Public", a user or group key maps to its display name, and
    /// any other object type throws.
    /// </summary>
    private string GetUserDisplayName(string aKey)
    {
        if (aKey.Length == 0)
            return "Public";

        switch (ObjectType.GetObjectType(aKey))
        {
            case Valraria.Employee.ObjectType.User:
                return GetUserDisplayNameByKey(this.Page, userAccess, aKey);
            case Valraria.Employee.ObjectType.Group:
                return GetGroupDisplayNameByKey(this.Page, groupAccess, aKey);
            default:
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_ABOOK_PRINT_VIEW_UNABLE_IDENTIFY_OBJ"));
        }
    }

    /// <summary>
    /// In view mode a span with a literal Yes or No is returned. Otherwise a checkbox is returned
    /// whose name and id are the lead-status field name.
    /// </summary>
    private HtmlTag LeadCheckBoxCode(AbEntry entry, bool viewMode)
    {
        HtmlTag checkBox = new HtmlTag("input");
        checkBox.AddAttribute("type", "checkbox");

        //Just a text.
        if (viewMode)
        {
            // Yes is shown only when the value equals the lead constant. Every other value gives
            // No.
            HtmlTag nothing = new HtmlTag("span");
            if (entry.LeadStatus.Value == (int)Lead.lsLead)
            {
                nothing.SetText("Yes");
            }
            else
            {
                nothing.SetText("No");
            }

            return nothing;
        }
        

        checkBox.AddAttribute("name",  entry.LeadStatus.FieldName);
        checkBox.AddAttribute("id",  entry.LeadStatus.FieldName);

        if (entry.LeadStatus.Value == (int)Lead.lsLead)
        {
            checkBox.AddAttribute("checked", "checked");
        }

        return checkBox;
    }

    /// <summary>
    /// The value comes from the field's own text in the portal culture, and the string overload
    /// then encodes it.
    /// </summary>
    private string KeyFieldLine(MxField field)
    {
        return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this)));
    }

    /// <summary>
    /// The tag's markup is inserted unencoded because it is already HTML. Only the label is
    /// encoded.
    /// </summary>
    private string KeyFieldLine(MxField field, HtmlTag tag)
    {
        if (field == null)
            return "";

        string strFieldLabel = Server.HtmlEncode(field.FieldLabel);
        // Mandatory fields get a red superscript asterisk before the colon.
        if (field.Mandatory == true)
                strFieldLabel = strFieldLabel + "<sup><font color=red>*</font></sup>";
        strFieldLabel = strFieldLabel + ":";
        
        // Rewrites the attribute checked="checked" into the short form checked.
        string strFieldValue = tag.Code.Replace("checked=\"checked\"", "checked");

        return "<tr><td class=fieldLabel style=\"overflow:hidden\">" + strFieldLabel + "</td><td class=fieldValue style=\"overflow:hidden\">" + strFieldValue + "</td></tr>";
    }

    /// <summary>
    /// A length of 0 means no trimming.
    /// </summary>
    private string KeyFieldLine(MxField field, string valueToDisplay)
    {
        return KeyFieldLine(field, valueToDisplay, 0);
    }

    private string KeyFieldLine(MxField field, string valueToDisplay, int valueTextLength)
    {
        if (field == null)
            return "";

        string strFieldLabel = Server.HtmlEncode(field.FieldLabel) + ":";
        string strFieldValue = Server.HtmlEncode(valueToDisplay);
        // Any positive length trims the encoded value. For example, 36 is passed for the owner and
        // read-access rows.
        if (valueTextLength > 0)
        {
            strFieldValue = MaxData.TrimLongString(strFieldValue, valueTextLength);
        }

        return "<tr><td class=fieldLabel>" + strFieldLabel + "</td><td class=fieldValue>" + strFieldValue + "</td></tr>";
    }

    /// <summary>
    /// Unlike the field overloads, no colon is appended, so the caller's label is shown as given.
    /// </summary>
    private string KeyFieldLine(string fieldLabel, string valueToDisplay)
    {
        string strFieldLabel = Server.HtmlEncode(fieldLabel);
        string strFieldValue = Server.HtmlEncode(valueToDisplay);

        return "<tr><td class=fieldLabel>" + strFieldLabel + "</td><td class=fieldValue>" + strFieldValue + "</td></tr>";
    }

    /// <summary>
    /// Counts up for each UDF row this page instance renders. The number appended to each cell id
    /// makes rows that share a field name get distinct ids.
    /// </summary>
    int randomX = 0;
    private string KeyFieldLine(UdfDefinition def)
    {
        string strFieldValue = "";
        string strFieldLabel = "";
        string strFieldId = "";

        if (def == null)
            return "";

        strFieldLabel = Server.HtmlEncode(def.FieldName) + ":";

        MxField pField = def.Field;
        if (pField != null)
        {
            strFieldValue = Server.HtmlEncode(pField.ToFriendlyString(MaxData.GetPortalCultureString(this)));
        }

        // For example, a field "Due Date" rendered first gets kudfviewFldDue_Date0. Spaces become
        // underscores after formatting, and the result is then attribute-encoded.
        strFieldId = string.Format("kudfviewFld{0}{1}", def.FieldName, randomX++);
        strFieldId = HttpUtility.HtmlAttributeEncode(strFieldId.Replace(" ", "_"));

        return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>",
            strFieldLabel, strFieldId, strFieldValue);
    }

    /// <summary>
    /// Same row layout and id scheme as the single-argument overload, but the caller supplies the
    /// value instead of the field's own text.
    /// </summary>
    private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
    {
        string strFieldId = "";
        string strFieldLabel = "";

        if (def == null)
            return "";

        strFieldLabel = string.Format("{0}:", Server.HtmlEncode(def.FieldName));
        MxField pField = def.Field;
        strFieldId = string.Format("kudfviewFld{0}{1}", def.FieldName, randomX++);
        strFieldId = HttpUtility.HtmlAttributeEncode(strFieldId.Replace(" ", "_"));

        return string.Format("<tr><td class=fieldLabel>{0}</td><td class=fieldValue id=\"{1}\">{2}</td></tr>",
            strFieldLabel, strFieldId, Server.HtmlEncode(valueToDisplay) );
    }


    /// <summary>
    /// The caller must pass already encoded text, because nothing here is encoded.
    /// </summary>
    private string MakeBold(string str)
    {
        return "<b>" + str + "</b>";
    }

    /// <summary>
    /// Returns no row when all three parts are empty. For example, "Work", "555-0100" and "12" give
    /// a row showing "Work:" and "555-0100 ext 12".
    /// </summary>
    private string PhoneLine(string desc, string phone, string ext)
    {
        if ((desc == "") && (phone == "") && (ext == ""))
            return "";

        // The colon and the " ext " prefix are added before encoding, so they are encoded along
        // with the values.
        if (desc != "")
            desc = desc + ":";
        if (ext != "")
            ext = " ext " + ext;

        return "<tr><td>" + Server.HtmlEncode(desc) + "</td><td>" + Server.HtmlEncode(phone) + Server.HtmlEncode(ext) + "</td></tr>";
    }

    /// <summary>
    /// Skipped only when both parts are empty. An address without a description gives an empty
    /// first cell.
    /// </summary>
    private string EmailLine(string desc, string email)
    {
        if ((desc == "") && (email == ""))
            return "";

        if (desc != "")
            desc = desc + ":";

        return "<tr><td>" + Server.HtmlEncode(desc) + "</td><td>" + Server.HtmlEncode(email) + "</td></tr>";
    }

    private string EmailLineBold(string desc, string email)
    {
        if ((desc == "") && (email == ""))
            return "";

        if (desc != "")
            desc = desc + ":";

        return "<tr><td>" + MakeBold(Server.HtmlEncode(desc)) + "</td><td>" + Server.HtmlEncode(email) + "</td></tr>";
    }

    /// <summary>
    /// An empty URL adds no row. The resource label is not encoded, but the URL is.
    /// </summary>
    private string WebsiteLine(string webUrl)
    {
        if (webUrl == "")
            return "";

        return "<tr><td>" + m_StrResMgr.GetString(-1, "FLD_AB_WEBSITE") + " :</td><td>" + Server.HtmlEncode(webUrl) + "</td></tr>";
    }

    #endregion Form Functions

    /// <summary>
    /// On postback Page_Load skips LoadForm, so this handler reloads the whole view after the new
    /// choice is stored.
    /// </summary>
    private void ddKeyFields_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stored before LoadForm, so FillKeyFieldDropdown finds and reselects it after rebuilding
        // the list.
        Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
        LoadForm();
    }
}
}
