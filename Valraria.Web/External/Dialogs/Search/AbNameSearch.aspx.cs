/*
 * Runs a search dialog that turns the user's entries into one address-book search condition and
 * hands it back through session state. Page_Load checks the login and takes the shared string
 * resource manager from session. On the first request only, it fills the labels and button text
 * and adds three entry-type check boxes, all ticked. btnOK_Click checks the login again, then
 * builds the condition: PartnerKey equal to the visitor key, ANDed with an entry-type term, LIKE
 * terms for the text fields and a date range for last-modified. It stores the result in
 * Session["partner_ss_override"] and emits a script that closes the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Administrator; // StringResource
using Valraria.Data;
using Valraria.External;

public partial class Dialogs_Search_AbNameSearch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected DefaultProfile Profile      { get { return (DefaultProfile) Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) Context.ApplicationInstance; } }

    /// <summary>
    /// Reassigned from session on every Page_Load; only the first-request branch reads it, and
    /// btnOK_Click never does.
    /// </summary>
    private StrResourceMgr m_StrMgr = null;

	protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception here closes the dialog through the catch below, not only a failed login
        // check (for example a missing session entry that leaves m_StrMgr null).
        try
        {
            // Make sure user is logged in
            Valraria.External.UserAccess.CheckLogin(this);

            // Get the shared StrResourceMgr
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Filled only on the first request; on postback ViewState keeps the texts and the
            // user's check box choices, which refilling would reset to all ticked.
            if (!IsPostBack)
            {
                // Set dialog's page title
                this.Header.Title = m_StrMgr.GetString(-1, "GEN_ABNAMESEARCH_DLG_TITLE");

                // Get field strings
                lblLastName.Text        = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_LASTNAME");
                lblCompanyName.Text     = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_COMPANYNAME");
                lblPhoneNumbers.Text    = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_ALLPHONES");
                lblEmailAddresses.Text  = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_ALLEMAILS");
                lblLastModified.Text    = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_LASTMODIFIED");
                lblAbEntryType.Text     = m_StrMgr.GetFieldLabel(-1, "GEN_ABNAMESEARCH_ABENTRYTYPE");
 
               // Get check box list options
                ListItem component_ab_type_companies    = new ListItem(m_StrMgr.GetString(-1, "GEN_ABNAMESEARCH_ABENTRYTYPE_COMPANIES"));
                ListItem component_ab_type_individuals  = new ListItem(m_StrMgr.GetString(-1, "GEN_ABNAMESEARCH_ABENTRYTYPE_INDIVIDUALS"));
                ListItem component_ab_type_contacts     = new ListItem(m_StrMgr.GetString(-1, "GEN_ABNAMESEARCH_ABENTRYTYPE_CONTACTS"));

                // With all three ticked by default, btnOK_Click adds no entry-type term, so a
                // plain OK searches every type.
                component_ab_type_companies.Selected    = true;
                component_ab_type_individuals.Selected  = true;
                component_ab_type_contacts.Selected     = true;

                // Order matters: btnOK_Click reads index 0 as Company, 1 as Individual and 2 as
                // Contact.
                cblAbEntryType.Items.Clear();
                cblAbEntryType.Items.Add(component_ab_type_companies);
                cblAbEntryType.Items.Add(component_ab_type_individuals);
                cblAbEntryType.Items.Add(component_ab_type_contacts);

                // Get button text
                btnOK.Text      = m_StrMgr.GetString(-1, "GEN_OK");
                btnCancel.Text  = m_StrMgr.GetString(-1, "GEN_Cancel");
            }
        }
        catch (Exception)
        {
            // The startup script sets returnValue to the string '1' and closes the dialog, so the
            // page ends without an error page.
            string sScript = "window.returnValue = '1'; window.close();";
            this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(sScript));
        }
	}

    /// <summary>
    /// Builds the search condition by successive MakeAND calls, each one wrapping the condition
    /// built so far with one new term.
    /// </summary>
    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Make sure user is logged in
        try { Valraria.External.UserAccess.CheckLogin(this); }
        catch (Exception)
        {
            // Same close script as Page_Load's catch; returning here keeps the session override
            // unchanged.
            string sScript = "window.returnValue = '1'; window.close();";
            this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(sScript));
            return;
        }

        // Generate string to be set on the partner search view
        // always start with the necessary condition that searches are limited to PartnerKey==visitorkey
        string override_ss              = MxSearchString.MakeEQ("PartnerKey",Session["visitorkey"] as string);
       
        // An empty string means "no condition for this field"; the later IsNullOrEmpty checks skip
        // it.
        string last_name_str            = null;
        string company_name_str         = null;
        string contact_numbers_str      = null;
        string email_addresses_str      = null;
        string last_modified_str        = null;

        // These stay true if the check box list does not hold exactly three items, which means no
        // entry-type filter.
        bool component_ab_type_company  = true;
        bool component_ab_type_person    = true;
        bool component_ab_type_contact   = true;

        if (txtCompanyName.Text.Trim() == "")
        {
            company_name_str = "";
        }
        else
        {
            // Turns user wildcards into SQL LIKE ones and forces a prefix match: "Sm*th" becomes
            // "Sm%th%", "Acme" becomes "Acme%". Input of only "*" becomes "%" and is dropped as
            // matching everything.
            string str = txtCompanyName.Text.Trim();
            str = str.Replace("*", "%").Replace("?", "_");
            str = str.EndsWith("%") ? str : str + "%";
            if (str != "%")
            {
                company_name_str = str;
            }
            else
            {
                company_name_str = "";
            }
        }

        if (txtLastName.Text.Trim() == "")
        {
            last_name_str = "";
        }
        else
        {
            // Same wildcard and prefix rule as company name, so "Jo?n" becomes "Jo_n%".
            string str = txtLastName.Text.Trim();
            str = str.Replace("*", "%").Replace("?", "_");
            str = str.EndsWith("%") ? str : str + "%";
            if (str != "%")
            {
                last_name_str = str;
            }
            else
            {
                last_name_str = "";
            }
        }

        // Phone numbers
        if (txtPhoneNumbers.Text.Trim() == "")
        {
            contact_numbers_str = "";
        }
        else
        {
            string str = txtPhoneNumbers.Text.Trim();
            str = str.Replace("*", "%").Replace("?", "_");

            // Phone patterns get no trailing %; with no wildcard a leading % is added for a suffix
            // match, so "5551234" becomes "%5551234", while "555*" stays "555%".
            if (str != "%")
            {
                if (-1 == str.IndexOf("%")) str = "%" + str;
                contact_numbers_str = str;
            }
            else
            {
                contact_numbers_str = "";
            }
        }

        // Email addresses
        if (txtEmailAddresses.Text.Trim() == "")
        {
            email_addresses_str = "";
        }
        else
        {
            // Same wildcard and prefix rule as the name fields, so "ann" becomes "ann%".
            string str = txtEmailAddresses.Text.Trim();
            str = str.Replace("*", "%").Replace("?", "_");
            str = str.EndsWith("%") ? str : str + "%";
            if (str != "%")
            {
                email_addresses_str = str;
            }
            else
            {
                email_addresses_str = "";
            }
        }

        // Index 0 (or no selection, -1) means no date filter; any later item's value is read below
        // as a day count.
        if (ddlLastModified.SelectedIndex < 1)
        {
            last_modified_str = "";
        }
        else
        {
            last_modified_str = ddlLastModified.SelectedValue;
        }

        // Reads the selections only when the list has exactly the three items added in Page_Load.
        if (3 == cblAbEntryType.Items.Count)
        {
            component_ab_type_company = cblAbEntryType.Items[0].Selected;
            component_ab_type_person  = cblAbEntryType.Items[1].Selected;
            component_ab_type_contact = cblAbEntryType.Items[2].Selected;
        }

        // AbEntryType -- companies, contacts, individuals
        string s = "";
        ArrayList entryTypeTerms = new ArrayList();
        if (component_ab_type_company) entryTypeTerms.Add(MxSearchString.MakeEQ("AbEntryType", "Company"));
        if (component_ab_type_person) entryTypeTerms.Add(MxSearchString.MakeEQ("AbEntryType", "Individual"));
        if (component_ab_type_contact) entryTypeTerms.Add(MxSearchString.MakeEQ("AbEntryType", "Contact"));
        
        // If no entry type is selected, use a condition that matches nothing
        if (entryTypeTerms.Count == 0)
        {
            // No type ticked gives a term that is expected to match no row, instead of dropping
            // the filter, which would return every type.
            s = MxSearchString.MakeEQ("ContactNumber", "-7642");
        }
        else if (1 == entryTypeTerms.Count)
        {
            s = entryTypeTerms[0].ToString();
        }
        else if (2 == entryTypeTerms.Count)
        {
            s = MxSearchString.MakeOR(entryTypeTerms[0].ToString(), entryTypeTerms[1].ToString());
        }
        else if (3 == entryTypeTerms.Count)
        {
            // All three ticked is the same as no type filter, so no term is added.
            s = ""; // if all were requested then no need to do search
        }
        
        // An empty s leaves override_ss as just the PartnerKey condition (plus later terms).
        if (0 < s.Length)
            override_ss = MxSearchString.MakeAND(override_ss, s);

        // advanced search -- add AND search conditions to override ss
        if (!String.IsNullOrEmpty(last_name_str) || !String.IsNullOrEmpty(company_name_str) || !String.IsNullOrEmpty(last_modified_str)
            || !String.IsNullOrEmpty(contact_numbers_str) || !String.IsNullOrEmpty(email_addresses_str))
        {
            if (!String.IsNullOrEmpty(last_name_str))       override_ss = MxSearchString.MakeAND(override_ss, MxSearchString.MakeLIKE("LastName", last_name_str));
            if (!String.IsNullOrEmpty(company_name_str))    override_ss = MxSearchString.MakeAND(override_ss, MxSearchString.MakeLIKE("CompanyName", company_name_str));
            if (!String.IsNullOrEmpty(contact_numbers_str)) override_ss = MxSearchString.MakeAND(override_ss, MxSearchString.MakeLIKE("Phones", contact_numbers_str));
            if (!String.IsNullOrEmpty(email_addresses_str)) override_ss = MxSearchString.MakeAND(override_ss, MxSearchString.MakeLIKE("EmailAddresses", email_addresses_str));

            if (!String.IsNullOrEmpty(last_modified_str))
            {
                // A value that does not parse falls back to 0 days, which limits the range to
                // today.
                double dayCount = 0;
                try {
                    dayCount = double.Parse(last_modified_str);
                }
                catch (Exception)
                {
                    dayCount = 0;
                }

                // The range runs from the start of the day N days back to today's date. For
                // example, a value of "7" gives a start 7 days before now in "yyyy-MM-dd 00:00"
                // form and an end of today in "yyyy-MM-dd" form.
                override_ss = MxSearchString.MakeAND(
                    override_ss, 
                    MxSearchString.MakeRANGE(
                        "LastModifyDate",
                        DateTime.Now.AddDays(-1 * dayCount).ToString("yyyy-MM-dd 00:00"),
                        DateTime.Now.ToString("yyyy-MM-dd")
                    )
                );
            }
         }
    
        // Set value to be used by partnerss window
        Session["partner_ss_override"] = override_ss;

        // Close this window.
        RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose("window.returnValue=1; window.close();"));
    }
}
