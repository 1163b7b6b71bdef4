/*
 * Builds the address-book popup for one entry chosen by the "key" request value. Page_Load checks
 * the login, stores the key, user and string resource manager in fields, then calls Populate; the
 * helpers read those fields, so they must be set first. The entry is read once, and its icon,
 * links, address, phones, emails, website and contacts are written into labels and panels as HTML
 * strings. Text values are HTML-encoded before they go into markup, and values placed inside
 * javascript: links are first escaped as JavaScript strings. If the login check throws or no key
 * is given, nothing is populated.
 */
using System;
using System.Web;
using System.Web.UI;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Array = System.Array;


public partial class Content_GridPopups_AddressBookPopup : Page
{
    /// <summary>
    /// Holds the "key" request value: the entry lookup uses it, and it is the first argument of
    /// every writeEmail link.
    /// </summary>
    private string CurrentKey;
    private User CurrentUser;
    private StrResourceMgr m_StrResMgr;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception from the login check is swallowed, and the page returns with no data
        // loaded.
        try
        {
            // This checks if the user logged into the employee side.
            Valraria.Employee.UserAccess.CheckLogin(this);
        }
        catch
        {
            return;
        }

        CurrentKey = Request["key"];

        // Without a key, the method returns before the resource manager is stored, so no labels or
        // data are filled.
        if (CurrentKey == null) {  return;}

        CurrentUser = (User)Session["loggedInUser"];

        // The emailOk flag is only emitted when the logged-in user's own email address is
        // non-blank after trimming.
        if (0 < CurrentUser.Details.EmailAddress.ToString().Trim().Length)
        {
            LiteralControl litControl;

            litControl = new LiteralControl("<script>emailOk = true;</script>");
            Controls.Add(litControl);
        }

        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        // JSStringBuilder turns this array into script text using m_StrResMgr. ClientScript keeps
        // one block per type and key, so registering again under "__JSSTRING_SCRIPT__" has no
        // effect.
        string[,] JSString = {{"JSS_MsgEmailNotSetupProfile", "MSG_EMAIL_NOT_SETUP_PROFILE"}};
        JSStringBuilder resStr = new JSStringBuilder(JSString);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", resStr.GetGeneratedString(m_StrResMgr, true));

        Populate();
    }

    private void Populate()
    {
        PopulateLabels();
        PopulateWithData();
    }

    private void PopulateWithData()
    {
        ValrariaDataAccess db = new ValrariaDataAccess(this);

        // Only the first entry found is shown. An empty list leaves every data panel empty, though
        // the section headers are already set.
        AbEntryList list = db.AbEntryAccess.ReadList(Search.KEY(CurrentKey));
        
        if (list.Count > 0)
        {
            AbEntry entry = list[0];

            DisplayEntryIcon(entry);

            GridPopupLinksHelper linksHelper = new GridPopupLinksHelper(db, entry.Key, "callAbEntryFromPopup", LinksPlaceHolder);
            linksHelper.CreateLinksForAbEntry();

            EntryName.Text = Server.HtmlEncode(entry.FullName.Value);

            string EntryInfoString = "";
            // The entry kind is chosen from its runtime class name, and any name other than
            // Company or Individual gets the contact text.
            if (entry.GetType().Name == "Company")
                EntryInfoString = m_StrResMgr.GetString(-1, "GEN_TXT_COMPANY");
            else if (entry.GetType().Name == "Individual")
                EntryInfoString = m_StrResMgr.GetString(-1, "GEN_TXT_IND");
            else
                EntryInfoString = m_StrResMgr.GetString(-1, "GEN_TXT_CONTACT");

            // The resource text is a format pattern whose {0} receives the entry-kind text.
            string info = String.Format(m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_AB_INFO"), EntryInfoString);
            CompanyInfoHeaderLabel.Text = info;

            // AddLine drops blank lines, but the separator is joined before it trims. So the city
            // and zip lines always render; an empty city and state still produce ", " and a break.
            string address = AddLine(entry.CurrentAddress.AddressLine1.Value);
            address += AddLine(entry.CurrentAddress.AddressLine2.Value);
            address += AddLine(entry.CurrentAddress.City.Value + ", " + entry.CurrentAddress.StateProvince.Value);
            address += AddLine(entry.CurrentAddress.ZipCode.Value + " " + entry.CurrentAddress.Country.Value);
            LiteralControl addressLiteral = new LiteralControl(address);
            AddressPanel.Controls.Add(addressLiteral);

            // Every one of the four phone slots yields a table row, even when all its parts are
            // blank.
            string phonesTable =
                "<table class='phonestable' cellspacing=0>" +
                AddPhoneLine(entry.Phone1Description.Value, entry.Phone1.Value, entry.Phone1Extension.Value) +
                AddPhoneLine(entry.Phone2Description.Value, entry.Phone2.Value, entry.Phone2Extension.Value) +
                AddPhoneLine(entry.Phone3Description.Value, entry.Phone3.Value, entry.Phone3Extension.Value) +
                AddPhoneLine(entry.Phone4Description.Value, entry.Phone4.Value, entry.Phone4Extension.Value) +
                "</table>";
            LiteralControl phonesLiteral = new LiteralControl(phonesTable);
            PhonesPanel.Controls.Add(phonesLiteral);

            MyUdf emailTop;
            MyUdf emailMiddle;
            MyUdf emailBottom;
            MyUdf website;

            // The UDF definitions are read under a session ID derived from the entry key. The
            // email and website values come from them, while the email descriptions come from the
            // entry.
            string sessionId = UDFSessionID.DefineUDFSessionID(entry.Key);
            DBRead dbr = new DBRead(this, db.Master, db.LoginString, sessionId);
            UdfDefinitionList udfDefs = dbr.GetUdfDefList(entry.Key, true, true);
            emailTop = UdfManager.GetMyUdfByID(udfDefs, UdfManager.UDFID_EMAIL_ADDRESS);
            website = UdfManager.GetMyUdfByID(udfDefs, UdfManager.UDFID_WEB_SITE);
            emailMiddle = UdfManager.GetMyUdfByID(udfDefs, UdfManager.UDFID_EMAIL_ADDRESS2);
            emailBottom = UdfManager.GetMyUdfByID(udfDefs, UdfManager.UDFID_EMAIL_ADDRESS3);

            // Rows whose email or website value is blank are left out of the table.
            string emailsTable =
                "<table class='emailstable' cellspacing=0>" +
                AddEmailLine(entry.EmailAddress1Description.Value, emailTop.DisplayValue) +
                AddEmailLine(entry.EmailAddress2Description.Value, emailMiddle.DisplayValue) +
                AddEmailLine(entry.EmailAddress3Description.Value, emailBottom.DisplayValue) +
                AddWebsiteLine(website.DisplayValue) +
                "</table>";
            LiteralControl emailsLiteral = new LiteralControl(emailsTable);
            EmailsPanel.Controls.Add(emailsLiteral);


            AbEntryList contacts;
            int contactsCount;
            string contactsHTML;

            // The header shows the list's count, so an entry with no contacts still gets a header
            // reading zero and an empty table.
            contacts = db.AbEntryAccess.ReadContactList(entry.Key);
            contactsCount = contacts.Count;
            ContactsHeaderLabel.Text = String.Format(m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_AB_CONTACTS"), contactsCount);

            contactsHTML = "<table>";
            // Each element is cast to Contact by the foreach, and the row HTML is appended by
            // string concatenation.
            foreach(Contact contact in contacts)
            {
                contactsHTML += AddContactLine(contact);
            }
            contactsHTML += "</table>";

            LiteralControl contactsLiteral = new LiteralControl(contactsHTML);
            ContactsPanel.Controls.Add(contactsLiteral);
        }

    }

    /// <summary>
    /// A LeadStatus of 0 selects the ico_ image set, and any other value selects the lead_ set.
    /// Within the set, the runtime class name picks the image, and if no name matches, the icon's
    /// ImageUrl is left unchanged.
    /// </summary>
    private void DisplayEntryIcon(AbEntry entry)
    {
        string[][] CompanyNamesAndImages = new string[][] {
                    new string[] {"Company", ResolveClientUrl("~/images/AbGrid/ico_company.png")},
                    new string[] {"Contact", ResolveClientUrl("~/images/AbGrid/ico_contact.png")},
                    new string[] {"Individual", ResolveClientUrl("~/images/AbGrid/ico_individual.png")}};
        string[][] LeadNamesAndImages = new string[][] {
                    new string[] {"Company", ResolveClientUrl("~/images/AbGrid/lead_company.png")},
                    new string[] {"Contact", ResolveClientUrl("~/images/AbGrid/lead_contact.png")},
                    new string[] {"Individual", ResolveClientUrl("~/images/AbGrid/lead_individual.png")}};

        string[][] ImagesArray = (entry.LeadStatus.Value == 0) ? CompanyNamesAndImages : LeadNamesAndImages;

        foreach (string[] ImageArray in ImagesArray)
        {
            if (entry.GetType().Name == ImageArray[0])
            {
                EntryIcon.ImageUrl = ImageArray[1];
                break;
            }
        }
    }

    private void PopulateLabels()
    {
        AddressHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_AB_ADDRESS");
        PhonesHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_AB_PHONES");
        EmailsHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_AB_EMAILS");
    }

    /// <summary>
    /// The value is encoded first and then tested after trimming; "  " returns an empty string, and
    /// "Main St" returns "Main St&lt;br/&gt;".
    /// </summary>
    private string AddLine(string data)
    {
        string line = Server.HtmlEncode(data);
        if (line.Trim() != String.Empty)
            return line + "<br/>";
        return String.Empty;
    }

    /// <summary>
    /// A non-blank extension gets the short extension label as a prefix, and a non-blank
    /// description gets a trailing colon. Example: "Work", "555", "12" gives cells "Work:", "555"
    /// and the label, a space and "12".
    /// </summary>
    private string AddPhoneLine(string desc, string phone, string ext)
    {
        if (ext.Trim() != String.Empty)
        {
            ext = m_StrResMgr.GetString(-1, "FLD_EXTENSION_SHORT") + " " + ext;
        }
        if (desc.Trim() != String.Empty)
        {
            desc += ":";
        }

        return String.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", Server.HtmlEncode(desc), Server.HtmlEncode(phone), Server.HtmlEncode(ext));
    }

    /// <summary>
    /// The colon after the description is always added by the format, even when the description is
    /// blank.
    /// </summary>
    private string AddEmailLine(string desc, string email)
    {
        if (email.Trim() == String.Empty)
            return String.Empty;
        
        return String.Format("<tr><td>{0}:</td><td><a href=\"javascript:writeEmail('{1}','{2}')\">{3}</a></td></tr>",
                             Server.HtmlEncode(desc), JsHrefArgument(CurrentKey), JsHrefArgument(email), Server.HtmlEncode(email));
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes and backslashes for the single-quoted JS argument. "%"
    /// becomes "%25" because a javascript: URL is percent-decoded before it runs, so a literal %
    /// survives that step. HtmlEncode then keeps the result valid inside the double-quoted href.
    /// </summary>
    private string JsHrefArgument(string value)
    {
        return Server.HtmlEncode(HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25"));
    }

    private string AddWebsiteLine(string website)
    {
        if (website.Trim() == String.Empty)
            return String.Empty;

        string label = website;
        if (!website.StartsWith("http:\\\\") && !website.StartsWith("http://") && !website.StartsWith("https://"))
        {
            website = "http://" + website;
            
        }

        return String.Format("<tr><td>{0}:</td><td><a href=\"{1}\" target=\"_blank\">{2}</a></td></tr>",
                              m_StrResMgr.GetString(-1, "FLD_AB_WEBSITE"), Server.HtmlEncode(website), Server.HtmlEncode(label));
    }

    /// <summary>
    /// The contact icon follows the same LeadStatus rule as DisplayEntryIcon: 0 gives the contact
    /// icon, any other value the lead icon.
    /// </summary>
    private string AddContactLine(Contact contact)
    {
        return String.Format("<tr><td style='width:20px;'><img src='{0}' /></td><td>{1}</td></tr>",
                             (contact.LeadStatus.Value == 0 ? ResolveClientUrl("~/images/AbGrid/ico_contact.png") : ResolveClientUrl("~/images/AbGrid/lead_contact.png")),
                             MakeContactLink(contact));

    }

    /// <summary>
    /// The name and position are encoded, and " - " plus the position is appended only when the
    /// encoded position is non-blank after trimming. The contact key goes into the onclick call to
    /// callAbEntryFromPopup.
    /// </summary>
    private string MakeContactLink(Contact contact)
    {
        string text = Server.HtmlEncode(contact.FullName.Value);
        string positionStr = Server.HtmlEncode(contact.Position.Value);

        if(positionStr.Trim() != String.Empty)
            text = text + " - " + positionStr;

        return String.Format("<a class=\"contact_link\" href='javascript:void(0)' onclick='callAbEntryFromPopup(\"{0}\")'>{1}</a>", contact.Key, text);
    }
}
