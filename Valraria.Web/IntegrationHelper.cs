/*
 * Adds export buttons to a grid toolbar: plain Excel export, formatted Excel export when MaxData
 * reports it enabled, and a Word button when the EnableWordIntegration app setting is true. Each
 * button can be suppressed through its public Hide flag. The constructor resets all three flags to
 * false, so they must be set after construction and before AssignButtons.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

using Valraria.Web.UI.MaxGrid;
using Valraria.Employee;
using Valraria.Administrator;

public class IntegrationHelper
{
    private MaxGrid2ToolbarElement m_ExportToExcelButton;
    private MaxGrid2ToolbarElement m_AdvancedExportToExcelButton;
    private MaxGrid2ToolbarElement m_ExportToWordButton;
    private MaxGrid2Toolbar m_Toolbar;
    public bool HideExportToExcelOveride;
    public bool HideAdvExportToExcelOveride;
    public bool HideWordIntegrationOveride;
    private Page m_Page;
    private StrResourceMgr m_StrResMgr;

    public IntegrationHelper(Page Page, MaxGrid2Toolbar Toolbar, StrResourceMgr resourceManager)
    {
        m_ExportToExcelButton = null;
        m_AdvancedExportToExcelButton = null;
        m_ExportToWordButton = null;
        m_Toolbar = Toolbar;
        m_StrResMgr = resourceManager;
        m_Page = Page;
        HideExportToExcelOveride = false;
        HideAdvExportToExcelOveride = false;
        HideWordIntegrationOveride = false;
    }

    public void AssignButtons()
    {
        // The null check means a second call adds no duplicate button, and a flag set after a
        // button was added does not remove it.
        if (!HideExportToExcelOveride && m_ExportToExcelButton == null)
        {
            // The same icon URL is passed for both image arguments, and the label comes from the
            // string resources.
            m_ExportToExcelButton = new MaxGrid2ToolbarElement("ExportToExcel", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL"), "Button", m_Page.ResolveUrl("~/images/AllGrids/Ico_ExportToExcel.png"), m_Page.ResolveUrl("~/images/AllGrids/Ico_ExportToExcel.png"));
            m_Toolbar.AddElement(m_ExportToExcelButton);
        }
        

        if (!HideAdvExportToExcelOveride && m_AdvancedExportToExcelButton == null && MaxData.IsAdvancedExportEnabled())
        {
            m_AdvancedExportToExcelButton = new MaxGrid2ToolbarElement("AdvExportToExcel", m_StrResMgr.GetString(-1, "MNU_EXPORTTO_EXCEL_WITHFORMAT"), "Button", m_Page.ResolveUrl("~/images/AllGrids/Ico_AdvancedExportToExcel.png"), m_Page.ResolveUrl("~/images/AllGrids/Ico_AdvancedExportToExcel.png"));
            m_Toolbar.AddElement(m_AdvancedExportToExcelButton);
        }

        if (!HideWordIntegrationOveride && m_ExportToWordButton == null && WordIntegrationEnabled())
        {
            m_ExportToWordButton = new MaxGrid2ToolbarElement("ExportToWord", m_StrResMgr.GetString(-1, "MNU_OPEN_WORD"), "Button", m_Page.ResolveUrl("~/images/AllGrids/Ico_OpenMSWord.png"), m_Page.ResolveUrl("~/images/AllGrids/Ico_OpenMSWord.png"));
            m_Toolbar.AddElement(m_ExportToWordButton);
        }
    }

    private bool WordIntegrationEnabled()
    {
        // A missing setting means disabled. A present value must parse as a boolean, such as
        // "true" or "False" in any case, or Convert.ToBoolean throws FormatException.
        bool isEnabled = false;

        object oEnabled = ConfigurationManager.AppSettings["EnableWordIntegration"];
        if (oEnabled != null)
        {
            isEnabled = Convert.ToBoolean(oEnabled as string);
        }

        return isEnabled;
    }
}
