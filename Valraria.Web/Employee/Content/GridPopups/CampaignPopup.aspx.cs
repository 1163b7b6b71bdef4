/*
 * Shows a read-only popup summarising one campaign, chosen by the "key" request parameter.
 * Page_Load checks the login, reads the key and takes the string resource manager from session,
 * then calls Populate. Populate fills the section headers and then the campaign's field labels and
 * values from the first record that matches the key. The subscriber section is filled only for
 * automatic campaigns. The resource manager must be set before Populate runs, because both fill
 * steps read from it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria;
using Valraria.Employee;
using Valraria.Administrator;

public class Content_GridPopups_CampaignPopup : System.Web.UI.Page, IRequiresSessionState
{
    protected Label CampaignName;
    protected PlaceHolder LinksPlaceHolder;
    protected Label CampaignInfoHeaderLabel;
    protected Label StatusLabel;
    protected Label StatusValue;
    protected Label StartDateLabel;
    protected Label StartDateValue;
    protected Label ProductsLabel;
    protected Label ProductsValue;
    protected Label BudgetLabel;
    protected Label BudgetValue;
    protected Label TemplateLabel;
    protected Label TemplateValue;
    protected Label CloseDateLabel;
    protected Label CloseDateValue;
    protected Label CategoriesLabel;
    protected Label CategoriesValue;
    protected Label ExpectedRevenueLabel;
    protected Label ExpectedRevenueValue;
    protected Label GeneratedRevenueLabel;
    protected Label GeneratedRevenueValue;
    protected Label DescriptionLabel;
    protected Label DescriptionValue;
    protected Label SubscribersHeaderLabel;
    protected Label SubscribersTotalLabel;
    protected Label SubscribersTotalValue;
    protected Label UnsuccessfulLabel;
    protected Label UnsuccessfulValue;
    protected Label OpenedEmailsLabel;
    protected Label OpenedEmailsValue;
    protected Label LandingPagesVisitedLabel;
    protected Label LandingPagesVisitedValue;
    protected HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // If CheckLogin throws, the exception is swallowed and the page renders with no labels
        // filled.
        try
        {
            // Check user authentication
            Valraria.Employee.UserAccess.CheckLogin(this);
        }
        catch
        {
            return;
        }

        CurrentKey = Request["key"];
        // Without a key nothing is populated, so the controls keep their markup defaults.
        if (CurrentKey == null)
        {
            return;
        }

        // Session must hold a StrResourceMgr under this name; PopulateLabels calls it with no null
        // check.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        Populate();
    }

    private void Populate()
    {
        // Headers are set before the lookup, so they still appear when no campaign matches the
        // key.
        PopulateLabels();
        PopulateWithData();
    }

    private void PopulateWithData()
    {
        ValrariaDataAccess accessLayer = new ValrariaDataAccess(this);
        CampaignList campaigns = accessLayer.CampaignAccess.ReadList(Search.KEY(CurrentKey));

        // With no match, every value label and the links placeholder stay empty.
        if (campaigns.Count < 1) return;

        // Only the first record is shown, even if the search returns several.
        Campaign campaign = campaigns[0];

        // Link creation gets the access layer, the campaign key and the "callCampaignFromPopup"
        // string, and adds its output to LinksPlaceHolder.
        new GridPopupLinksHelper(accessLayer, campaign.Key, "callCampaignFromPopup", LinksPlaceHolder).CreateLinks();


        // Campaign

        CampaignName.Text = Server.HtmlEncode(MaxData.TrimLongString(campaign.Name.Value, 40));

        // Each caption is the field's own FieldLabel with a colon added. Free-text values are
        // HTML-encoded, while dates and money are formatted instead.
        StatusLabel.Text = campaign.StatusName.FieldLabel + ":";
        StatusValue.Text = Server.HtmlEncode(campaign.StatusName.Value);

        StartDateLabel.Text = campaign.StartDate.FieldLabel + ":";
        // ToFriendlyString formats the date for display, and its result is assigned without
        // encoding.
        StartDateValue.Text = campaign.StartDate.ToFriendlyString();

        CloseDateLabel.Text = campaign.CompletionDate.FieldLabel + ":";
        CloseDateValue.Text = campaign.CompletionDate.ToFriendlyString();

        BudgetLabel.Text = campaign.Budget.FieldLabel + ":";
        // "C" formats with the current culture's currency rules; under en-US, 1234.5 becomes
        // "$1,234.50".
        BudgetValue.Text = campaign.Budget.Value.ToString("C");

        ExpectedRevenueLabel.Text = campaign.ForecastRevenue.FieldLabel + ":";
        ExpectedRevenueValue.Text = campaign.ForecastRevenue.Value.ToString("C");

        // This caption comes from the resource strings, not from the ActualRevenue field's label.
        GeneratedRevenueLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_GENERATED_REVENUE_LABEL");
        GeneratedRevenueValue.Text = campaign.ActualRevenue.Value.ToString("C");

        DescriptionLabel.Text = campaign.Description.FieldLabel + ":";
        DescriptionValue.Text = Server.HtmlEncode(campaign.Description.Value);


        // Subscribers

        if (campaign.Type.Value == Convert.ToInt32(CampaignType.Automatic))
        {
            // All four subscriber captions come from resource strings rather than field labels.
            SubscribersTotalLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_TOTAL_SUBSCRIBERS_LABEL");
            UnsuccessfulLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_UNSUCCESSFUL_SUBSCRIBERS_LABEL");
            OpenedEmailsLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_OPENED_EMAIL_SUBSCRIBERS_LABEL");
            LandingPagesVisitedLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_VISITED_LANDING_PAGES_SUBSCRIBERS_LABEL");

            // This read uses the raw key string, while the campaign lookup wraps it with
            // Search.KEY.
            AutoCampaignSubscriberList subscribers = accessLayer.CampaignAccess.ReadAutoCampaignSubscriberList(CurrentKey, false);
            // The total is simply the number of entries in the returned list.
            SubscribersTotalValue.Text = subscribers.Count.ToString();
            OpenedEmailsValue.Text = "NOT IMPLEMENTED";
            UnsuccessfulValue.Text = "NOT IMPLEMENTED";
            LandingPagesVisitedValue.Text = "NOT IMPLEMENTED";
        }
        else
        {
            // For other campaign types only this caption is set, and the remaining subscriber
            // labels stay empty.
            SubscribersTotalLabel.Text = "Not an automated campaign";
        }
    }

    private void PopulateLabels()
    {
        CampaignInfoHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_CAMPAIGN_INFO");
        SubscribersHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_GRIDPOPUPS_CAMP_SUBSCRIBERS");
    }

    /// <summary>
    /// Gives typed access to the request's profile by casting Context.Profile to DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile) Context.Profile;
        }
    }

    /// <summary>
    /// Casts the running application instance to the site's ASP.global_asax type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax) Context.ApplicationInstance;
        }
    }


    //*************************************************************************
    //      Member Variables
    //*************************************************************************
    private string CurrentKey;
    /// <summary>
    /// Set from session on each load that passes the login and key checks. It is read by both
    /// PopulateLabels and PopulateWithData.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
}
