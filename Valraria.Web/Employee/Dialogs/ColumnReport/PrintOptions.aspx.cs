/*
 * Shows a print-options dialog for a grid's column report and, on OK, writes that report as a
 * plain HTML table in place of the dialog. Page_Load uses query-string flags to set the title and
 * hide sections, then SetInterfaceStrings fills localized text from the session's resource manager
 * and builds the entry-choice list. OKButton_Click runs after the load and reads those controls.
 * It takes the rows from the grid's data provider, keeps the current, ticked or all rows as
 * chosen, and ends the response.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;

public class Dialogs_ColumnReport_PrintOptions :
    System.Web.UI.Page,
    System.Web.SessionState.IRequiresSessionState
{
    #region controls

    protected Label EntrySelectionLabel;
    protected RadioButtonList rdClientList;
    protected Panel EntrySelectionPanel;
    protected Label ReportOptionsLabel;
    protected Label ReportTitleLabel;
    protected TextBox ReportTitleText;
    protected RadioButtonList PrintDirectionRadioList;
    protected CheckBox PrintColumnTitlesCheckBox;
    protected CheckBox PrintTotalsCheckBox;
    protected Label PrintOptionsLabel;
    protected CheckBox SuppressHeadingCheckBox;
    protected CheckBox chkShowColor;
    protected LinkButton bkgColorInfo;
    protected Button OKButton;
    protected Button CancelButton;
    protected HtmlForm form1;
    #endregion

    #region protected members
    
    protected System.Web.Profile.DefaultProfile Profile    
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }        
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    #endregion

    #region private members

    /// <summary>
    /// Taken from Session on every load, so the session must already hold a StrResourceMgr;
    /// otherwise the first GetString call throws NullReferenceException.
    /// </summary>
    private StrResourceMgr m_StrResMgr;
    /// <summary>
    /// True only when an "emp" value is present and differs from "1"; it decides which entry choice
    /// is preselected.
    /// </summary>
    private bool m_bIsOkToShowSelectedOption = false;
    #endregion

    #region private methods

    private void SetInterfaceStrings()
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_PAGE_TITLE");
        EntrySelectionLabel.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_PAGE_TITLE");

        ReportOptionsLabel.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_REPORT_OPTIONS_LABEL");
        ReportTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_REPORT_TITLE_LABEL") + ": ";

        PrintOptionsLabel.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_PRINT_OPTIONS_LABEL");
        // The markup must supply at least two items here, or this indexing throws.
        PrintDirectionRadioList.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_PRINT_DIRECTION_HORIZONTAL");
        PrintDirectionRadioList.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_PRINT_DIRECTION_VERTICAL");
        PrintColumnTitlesCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_COLUMN_TITLES");
        PrintTotalsCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_TOTALS");
        SuppressHeadingCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_SUPPRESS_HEADING");
        this.chkShowColor.Text = this.m_StrResMgr.GetString(-1, "GEN_PRINT_OPTIONS_SHOWCOLOR");
        this.bkgColorInfo.ToolTip = this.m_StrResMgr.GetString(-1, "MSG_PRINT_COLUMNREPORT_BKGCOLOR");

        OKButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        // Items are added only when the list is empty, so a postback that already carries them
        // does not add them twice.
        if (this.rdClientList.Items.Count == 0)
        {
            try
            {
                // CompareTo returns 0 only for "1". So emp=1 gives false, and emp=0 gives true. A
                // missing "emp" makes ToString throw, and the empty catch leaves the flag false.
                m_bIsOkToShowSelectedOption = !0.Equals(this.Request.QueryString["emp"].ToString().CompareTo("1"));
            }
            catch (Exception) 
            {
            }

            this.rdClientList.Items.AddRange(
                                        new ListItem[] { 
                                                      new ListItem(m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_CURRENT_ENTRY")
                                                                    ,"CURRENT"),
                                                      new ListItem(this.m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_SELECTED")
                                                                    ,"SELECTED"),
                                                      new ListItem(this.m_StrResMgr.GetString(-1, "GEN_ACTION_PLAN_ENTRY_SELECTION_CHOICE_ALL_PAGES")
                                                                    ,"ALL")        
                                                      });
            // Example: emp=1 preselects CURRENT and disables the SELECTED item (index 1). Any
            // other present value preselects SELECTED.
            if (m_bIsOkToShowSelectedOption)
            {
                this.rdClientList.SelectedValue = "SELECTED";
            }
            else
            {
                this.rdClientList.SelectedValue = "CURRENT";
                this.rdClientList.Items[1].Enabled = false;
             
            }

        }

        // Runs after interfaceStringPageTitle is set, so binding expressions that read it see the
        // localized text.
        this.DataBind();
    }
    #endregion

    #region event handlers
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing "title" leaves the text box as the markup or view state has it.
        string title = Request.QueryString["title"];
        if (title != null)
        {
            ReportTitleText.Text = title;
        }

        //When it is for Column Report Page, we need to hide the select entries 

        if (Request.QueryString["sec"] != null)
        {
            bool show_entry_list = System.Convert.ToBoolean(Request.QueryString["sec"]);
            EntrySelectionPanel.Visible = show_entry_list;
        }
        
        if (Request.QueryString["sti"] != null)
        {
            bool show_col_title = Convert.ToBoolean(Request.QueryString["sti"]);
            PrintColumnTitlesCheckBox.Visible = show_col_title;
        }
        if (Request.QueryString["sto"] != null)
        {
            bool show_tot = Convert.ToBoolean(Request.QueryString["sto"]);
            PrintTotalsCheckBox.Visible = show_tot;
        }
        if (Request.QueryString["sdi"] != null)
        {
            bool show_direction = Convert.ToBoolean(Request.QueryString["sdi"]);
            PrintDirectionRadioList.Visible = show_direction;
        }
        
		if (Request.QueryString["ssc"] != null)
        {
            bool show = Convert.ToBoolean(Request.QueryString["ssc"]);
            chkShowColor.Visible = show;
        }
		
        // Runs on postbacks too, before click handlers, so the entry choices exist when
        // OKButton_Click reads them.
        SetInterfaceStrings();
    }

    /// <summary>
    /// Writes the column report of the grid gridId in place of the dialog: its shown columns and
    /// the current row, the ticked rows or all of them, as the entry choice says.
    /// </summary>
    protected void OKButton_Click(object sender, EventArgs e)
    {
        // A missing gridId is looked up as "". If no provider is found, the handler returns and
        // the dialog renders as usual.
        MaxGrid2DataProvider provider = MaxGrid2DataServer.FindDataProvider(this, Request.QueryString["gridId"] ?? "");
        if (provider == null) return;
        // Asks for rows from 0 up to int.MaxValue, so the whole grid is fetched and filtered
        // below.
        System.Collections.IDictionary data = MaxGrid2DataServerPage.Rows(provider, "0", int.MaxValue.ToString());
        // When the entry panel is hidden (sec=false), every row is printed.
        string choice = EntrySelectionPanel.Visible ? rdClientList.SelectedValue : "ALL";
        System.Text.StringBuilder html = new System.Text.StringBuilder("<!DOCTYPE html><html><head><title>" + HttpUtility.HtmlEncode(ReportTitleText.Text) + "</title></head><body>");
        if (!SuppressHeadingCheckBox.Checked) html.Append("<h3>" + HttpUtility.HtmlEncode(ReportTitleText.Text) + "</h3>");
        html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">");
        if (PrintColumnTitlesCheckBox.Checked)
            html.Append("<tr><th>" + string.Join("</th><th>", ((System.Collections.ArrayList)data["columns"]).ToArray().Select(c => HttpUtility.HtmlEncode(Convert.ToString(c)))) + "</th></tr>");
        foreach (System.Collections.ArrayList row in (System.Collections.ArrayList)data["rows"])
        {
            // Column 0 of each row is the row key. It is used for filtering and never printed.
            string key = (string)row[0];
            // && binds tighter than ||. The row is skipped when CURRENT is chosen and its key is
            // not the grid's current key, or when SELECTED is chosen and the key is not in the
            // selection.
            if (choice == "CURRENT" && key != provider.Grid.CurrentKey || choice == "SELECTED" && !provider.Selection.Contains(key)) continue;
            // GetRange(1, Count - 1) drops the key: a row ["k7", "Ann", "12"] prints as cells Ann
            // and 12.
            html.Append("<tr><td>" + string.Join("</td><td>", row.GetRange(1, row.Count - 1).ToArray().Select(c => HttpUtility.HtmlEncode(Convert.ToString(c)))) + "</td></tr>");
        }
        // Clear discards output already buffered, and End stops the request, so only the report
        // reaches the browser.
        Response.Clear();
        Response.Write(html.Append("</table></body></html>").ToString());
        Response.End();
    }

    #endregion

    #region protected data members
    /// <summary>
    /// Filled with the localized page title in SetInterfaceStrings.
    /// </summary>
    protected string interfaceStringPageTitle = "";
    #endregion
    
}
