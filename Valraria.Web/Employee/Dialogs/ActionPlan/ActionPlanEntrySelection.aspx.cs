/*
 * Builds a localized dialog where the user picks which action plan entries an action covers: the
 * current entry, the selected entries, or the entries of all pages. OnInit reads the string
 * resource manager from session and uses it to label the title, buttons and labels. Page_Load runs
 * after OnInit in the ASP.NET lifecycle. On the first request only, it locks the
 * "ActionPlanScheduling" selected keys list and then fills the radio list using that same manager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Addins;
using Valraria.Administrator;
using Valraria.Managers;
using Valraria.Web.Integration.EmployeePortal.Content;

using Valraria.BOL;
using Valraria.Shared;
using Valraria.Data.Metadata;

/// <summary>
/// These strings are the radio item values, so client script and postback code see "1", "2" or "3"
/// rather than the localized text.
/// </summary>
internal class Choices
{
    public const string CurrentEntry = "1";
    public const string SelectedEntries = "2";
    public const string AllEntries = "3";
}

public class Dialogs_ActionPlan_ActionPlanEntrySelection : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlTitle pageTitle;
    protected Label TitleLabel;
    protected Label ListLabel;
    protected RadioButtonList EntrySelectionChoice;
    protected Button OKButton;
    protected Button CancelButton;
    protected HtmlForm form1;

    /// <summary>
    /// Set in OnInit; LabelChoices relies on it, so it must not run before OnInit.
    /// </summary>
    private StrResourceMgr m_StrResMgr;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!IsPostBack)
            {
                ContentModule cm = new ContentModule(this, "");
                cm.LockSelectedKeysList("ActionPlanScheduling");
            }

            LabelChoices();
        }
    }

    private void LabelChoices()
    {
        //Add items
        EntrySelectionChoice.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY"), Choices.CurrentEntry));
        EntrySelectionChoice.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED"), Choices.SelectedEntries));
        EntrySelectionChoice.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES"), Choices.AllEntries));

        AssignItemsClickEvent();
        // Index 0 is CurrentEntry, so the dialog opens with the current entry chosen.
        EntrySelectionChoice.SelectedIndex = 0;
    }

    private void AssignItemsClickEvent()
    {
        //Client-click event for items
        foreach (ListItem item in EntrySelectionChoice.Items)
        {
            // Clicking any item calls the client function assignValue with that item's element, so
            // the page script must define it.
            item.Attributes.Add("onclick", "assignValue(this)");
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // If the session holds no manager, the cast yields null and the next line throws a
        // NullReferenceException.
        m_StrResMgr = ((StrResourceMgr)(Session["StringResourceManager"]));

        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_PAGE_TITLE");
        OKButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        TitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_TITLE_LABEL");
        ListLabel.Text = m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_LIST_LABEL");
    }
}
