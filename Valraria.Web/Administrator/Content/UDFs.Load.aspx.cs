/*
 * An ASP.NET administration page for user-defined field (UDF) setups. Each request reads a string
 * resource manager from session and registers localized menu labels and the client IDs of key
 * controls for page script. It then applies access rights to the buttons and rebuilds the
 * add-field dropdown. On the first request it either loads the UDF setups of one record type into
 * a sorted tree, or lists the UDF shortcut sections as links. A breadcrumb subtitle is built from
 * whichever panel is visible and from the UDF setup objects held in session.
 */
using Valraria.Administrator;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.Util;
using System.Data.SqlClient;
using System.Data;
using Valraria.Addon;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Collections;
using System.Resources;

public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Runs on every request; only the block guarded by IsPostBack is limited to the first request,
    /// while menu, button and title setup repeat on each postback.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Every later GetString call depends on this session entry; if it is missing, the cast
        // gives null and the next line throws a NullReferenceException.
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        // Each hidden field holds a localized menu label with "..." appended; GetMenuItemDiv later
        // emits script that reads these fields by id to write the menu text.
        Page.RegisterHiddenField("mnuAlpha", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_ALPHANUM") + "...");
        Page.RegisterHiddenField("mnuDate", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_DATE") + "...");
        Page.RegisterHiddenField("mnuNum", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_NUM") + "...");
        Page.RegisterHiddenField("mnuTbl", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_TBL") + "...");
        Page.RegisterHiddenField("mnuYesNo", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_YESNO") + "...");
        Page.RegisterHiddenField("mnuFormula", m_StrResMgr.GetString(-1, "GEN_UDF_TYPE_FORMULA") + "...");

        // Exposes each control's rendered ClientID, not the element itself, as a global JavaScript
        // string, so client scripts can find controls whose rendered ids differ from their server
        // ids.
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentSelectedTreeNodeValuePath", "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentTableElemText", "var CurrentTableElemText=\"" + CurrentTableElemText.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerNewlyCreatedNodeValue", "var NewlyCreatedNodeValue=\"" + NewlyCreatedNodeValue.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerUdfTreeViewEnabledFlag", "var UdfTreeViewEnabledFlag=\"" + UdfTreeViewEnabledFlag.ClientID + "\";", true);
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "registerMainUdfPanel", "var MainUdfPanel=\"" + MainUdfPanel.ClientID + "\";", true);

        //Disable button if user does not have full access.
        EnableDisableControlsForUserRights(false);
        // Without full access, the submit, move, delete and insert-field buttons are disabled on
        // every request, before any panel is shown.
        if (!CheckFullAccess())
        {
            UdfItemSubmitButton.Enabled = false;
            UdfFolderSubmitButton.Enabled = false;
            UdfAlphanumericSubmitButton.Enabled = false;
            UdfFormulaSubmitButton.Enabled = false;
            UdfNumericSubmitButton.Enabled = false;
            UdfDateSubmitButton.Enabled = false;
            UdfTableSubmitButton.Enabled = false;
            UdfYesNoSubmitButton.Enabled = false;
            UdfItemSubmitButton.Enabled = false;
            UdfMoveToSubmitButton.Enabled = false;
            MoveUpUdfItemButton.Enabled = false;
            MoveDownUdfItemButton.Enabled = false;
            DeleteUdfItemButton.Enabled = false;
            MoveUpUdfItemButton2.Enabled = false;
            MoveDownUdfItemButton2.Enabled = false;
            DeleteUdfItemButton2.Enabled = false;
            btnInsertField.Enabled = false;
        }

        // Both add-folder buttons run the client function check3Deep() when clicked in the
        // browser.
        AddFolderButton.Attributes.Add("onclick", "check3Deep();");
        AddFolderButton2.Attributes.Add("onclick", "check3Deep();");

        // Panel visibility and tree contents are built only on the first request; later postbacks
        // keep what view state restored.
        if (!IsPostBack)
        {
            SetInterfaceStrings();
            HideAllPanels();

            MainUdfPanel.Visible = true;

            // The five record-type ids all lead to LoadUDFList with the upper-cased id; any other
            // id, such as "UDF", shows the shortcut navigation table instead.
            switch (ContentID.ToUpper())
            {
                case "UDFAB":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFOPP":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFCS":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFCAM":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                case "UDFUSER":
                    LoadUDFList(ContentID.ToUpper());
                    break;
                default:
                    LoadUDFsNavigation();
                    break;
            }
        }        

        // The menu is a dynamically added LiteralControl, which is not kept across postbacks, so
        // it is rebuilt on every request.
        CreateAddFieldMenu();

        // The title key is built from the content id, e.g. "udfopp" gives "GEN_UDF_TITLE_UDFOPP";
        // plain "UDF" uses the general header key.
        if (ContentID.ToUpper() == "UDF")
        {
            ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_UDF_HEADER"));
        }
        else
        {
            ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_UDF_TITLE_" + ContentID.ToUpperInvariant()));
        }
    }

    /// <summary>
    /// Builds one dropdown entry. Clicking it closes the menu through ddmh and posts back as if the
    /// named server button were clicked. For ("AddDateButton", "mnuDate") the event target is
    /// 'ctl00$ctl00$MaxAdminLeftPanelMenu$MaxAdminPageContent$AddDateButton'. That fixed prefix
    /// must match the button's real UniqueID, so it depends on the current master-page nesting. The
    /// label text is written in the browser from the hidden field whose id is textId.
    /// </summary>
    private string GetMenuItemDiv(string button, string textId)
    {
        return string.Format("<div class=\"ddmenucommand\" onclick=\"ddmh( null, 'unclick' ); __doPostBack('ctl00$ctl00$MaxAdminLeftPanelMenu$MaxAdminPageContent${0}','');\" style=\"width:150px\"><script type=\"text/javascript\">document.write(document.getElementById(\"{1}\").value);</script></div>", button, textId);
    }

    /// <summary>
    /// Assembles the add-field dropdown in this order: alphanumeric, date, formula, numeric, table,
    /// yes/no. The formula entry is omitted for user UDFs.
    /// </summary>
    private void CreateAddFieldMenu()
    {
        string control_html = @"<div class=""ddmenulist"" id=""addFieldMenu"">";

        control_html += GetMenuItemDiv("AddAlphanumericButton", "mnuAlpha");
        control_html += GetMenuItemDiv("AddDateButton", "mnuDate");

        // CompareTo returns 0 only for an equal string, so only the "UDFUSER" content id drops the
        // formula entry.
        if (ContentID.ToUpper().CompareTo("UDFUSER") != 0)
        {
            control_html += GetMenuItemDiv("AddFormulaButton", "mnuFormula");
        }

        control_html += GetMenuItemDiv("AddNumericButton", "mnuNum");
        control_html += GetMenuItemDiv("AddTableButton", "mnuTbl");
        control_html += GetMenuItemDiv("AddYesNoButton", "mnuYesNo");

        control_html += @"</div>";    

        // Clearing first keeps exactly one copy of the menu in the placeholder.
        phAddFieldMenu.Controls.Clear();
        phAddFieldMenu.Controls.Add(new LiteralControl(control_html));
    }

    /// <summary>
    /// section title & picture need to be reset in prerender phase.
    /// Otherwise, these control can not be overwritten by the master file.
    /// </summary>
    protected override void OnPreRender(System.EventArgs e)
    {
        // The image is replaced only when the master supplies a non-empty URL; otherwise
        // SectionImage keeps the URL from its markup.
        if (((LeftPanelMenu)Master).ContentImageUrl != String.Empty && ((LeftPanelMenu)Master).ContentImageUrl != null)
        {
            SectionImage.ImageUrl = ResolveUrl(((LeftPanelMenu)Master).ContentImageUrl);
        }
        base.OnPreRender(e);
    }

    /// <summary>
    /// Convert the first letter of the returntype into a string, 
    /// according to the setup object
    /// </summary>
    /// <returns>A string representation of the return value of the formula</returns>
    private string GetFormulaTypeName()
    {
        // Returns an empty string when no setup is in session or when its type is not one of the
        // three formula types. The check compares exact runtime types, so a subclass of these
        // types would also yield an empty string.
        string returnType = "";
        UdfSetup udf = GetCurrentUdfSetupFromSession();
        if (udf != null)
        {
            if (udf.GetType().Equals(typeof(UdfSetupAlphanumericFormula)))
            {
                returnType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_ALPHANUMERIC");
            }
            else if (udf.GetType().Equals(typeof(UdfSetupNumericFormula)))
            {
                returnType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_NUMERIC");
            }
            else if (udf.GetType().Equals(typeof(UdfSetupDateFormula)))
            {
                returnType = m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_RETURNTYPE_DATE");
            }
        }
        return returnType;
    }

    /// <summary>
    /// The subtitle is the record-type label followed by a status segment. For example, UDFAB with
    /// the alphanumeric panel visible and a cloned setup in session gives the AB label + " &gt; " +
    /// Add + " " + alphanumeric field.
    /// </summary>
    private void WriteSubTitleBreadCrumb()
    {
        string strSubTitle;  //Specifies whether the UDF type
        switch (ContentID.ToUpper())
        {
            case "UDFAB" :
                strSubTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_AB");
                break;
            case "UDFOPP" :
                strSubTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_OPP");
                break;
            case "UDFCS" :
                strSubTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_CS");
                break;
            case "UDFCAM" :
                strSubTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_CAM");
                break;
            case "UDFUSER" :
                strSubTitle = m_StrResMgr.GetString(-1, "GEN_UDF_FOR_USER");
                break;
            default:
                strSubTitle = "";
                break;
        }

        string strStatus = "";  //Specifies whether the problem is in the UdfSetup or UdfSetupItem     
        bool InSetup = false;
        // InSetup is true only when a setup is in session and its Creator value is empty. Any
        // exception, such as a null setup or a null Creator, leaves it false.
        try
        {
            InSetup = GetCurrentUdfSetupFromSession().Creator.Value.Length == 0;
        }
        catch (Exception)
        {
            InSetup = false;
        }
        // Panels are checked in a fixed priority order and only the first visible one sets the
        // status. If none is visible, the status stays empty.
        if (UdfItemPanel.Visible)
        {
            // The "Field name" label is literal text; the name itself comes from the posted value
            // of the CurrentTableElemText hidden field.
            strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_UDF_ITEMS") + " [ Field name: " + CurrentTableElemText.Value + " ]";
        }
        else if(UdfItemUpdatePanel.Visible)
        {
            bool InSetupItem = false;
            try
            {
                InSetupItem = GetCurrentUdfSetupItemFromSession().Creator.Value.Length == 0;
            }
            catch (Exception)
            {
                InSetupItem = false;
            }

            if (InSetupItem)
            {
                // Session["UdfSetupEdit"] must hold an object here, since GetType on null throws.
                // An exact UdfSetupYesNoTable selects the yes/no item label, and any other type
                // selects the table item label.
                if (Session["UdfSetupEdit"].GetType().Equals(typeof(UdfSetupYesNoTable)))
                {
                    strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_ITEM");
                }
                else
                {
                    strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM");
                }
            }
            else
            {
                if (Session["UdfSetupEdit"].GetType().Equals(typeof(UdfSetupYesNoTable)))
                {
                    strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_ITEM");
                }
                else
                {
                    strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEM");
                }
            }
        }
        else if (MainUdfPanel.Visible)
        {
            strStatus = "";
        }
        else if (UdfFolderPanel.Visible)
        {
            // Each field-type panel below follows the same rule: "Add" when a cloned setup exists
            // in session or InSetup is true, otherwise "Modify".
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER1");
            }
        }
        else if (UdfAlphanumericPanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_ALPHA_FLD");
            }
        }
        else if (UdfFormulaPanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_FLD");
            }
            else
            {
                // The modify text for formulas adds the return type name, which can be empty when
                // GetFormulaTypeName finds no matching formula type.
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + GetFormulaTypeName() + " " + m_StrResMgr.GetString(-1, "GEN_UDF_FORMULA_FLD");
            }
        }
        else if (UdfNumericPanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NUMERIC_FLD");
            }
        }
        else if (UdfDatePanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_DATE_FLD");
            }
        }
        else if (UdfTablePanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_FLD");
            }
        }
        else if (UdfYesNoPanel.Visible)
        {
            if (GetCurrentCloneUdfSetupFromSession() != null || InSetup)
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_FLD");
            }
            else
            {
                strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_FLD");
            }
        }
        else if (UdfMoveToPanel.Visible)
        {
            strStatus = " > " + m_StrResMgr.GetString(-1, "GEN_UDF_MOVETO");
        }

        SectionSubTitle.Text = strSubTitle + strStatus;
    }

    /// <summary>
    /// Reads the "UDF" content node's subsections and adds one table row per subsection, with an
    /// icon link and a text link that share the same URL. Each subsection needs an "id" attribute;
    /// reading Value on a missing attribute throws.
    /// </summary>
    private void LoadUDFsNavigation()
    {
        XmlNode xContent = General.GetContentNode(this, "UDF");
        XmlNodeList xScList = xContent["subsections"].ChildNodes;

        foreach (XmlNode xSc in xScList)
        {
            string scId = xSc.Attributes["id"].Value;

            // The label key is built from the upper-cased id, e.g. id "udfcs" gives
            // "GEN_SHORTCUT_UDFCS".
            string scName = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_" + xSc.Attributes["id"].Value.ToUpperInvariant());

            string scIcon = String.Empty;
            // The image element is optional; without it the icon URL stays empty.
            if (xSc["image"] != null)
            {
                scIcon = xSc["image"].InnerText;
            }

            string scUrl = General.FormCIDUrl(xContent, scId);
            TableRow r = new TableRow();
            TableCell c1 = new TableCell();
            HyperLink h1 = new HyperLink();
            h1.ImageUrl = ResolveUrl(scIcon);
            h1.CssClass = "homePageLinkImage";
            h1.NavigateUrl = scUrl;
            c1.Controls.Add(h1);
            r.Cells.Add(c1);
            TableCell c2 = new TableCell();
            HyperLink h2 = new HyperLink();
            h2.Text = scName;
            h2.NavigateUrl = scUrl;
            h2.CssClass = "homePageLinkText";
            c2.Controls.Add(h2);
            r.Cells.Add(c2);
            HomePageTable.Rows.Add(r);
        }     
        
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Entry point into code to get the fields being stored in the Database and place it in the treeView control.
    /// UDFs are sorted alphabetically and folders are displayed first.
    /// </summary>
    /// <param name="type">The type of UDF we are requesting are AB, OPP, CS, USE, or Campaign</param>
    private void LoadUDFList(string type)
    {
        // Clears messages left from an earlier request, switches the multiview to the tree view,
        // applies rights to both toolbars, reads the setups for the record type, sorts them and
        // rebuilds the tree.
        ClearValidators();

        UDFsMultiView.SetActiveView(UDFView);

        //Set the styles for the root node and the normal node
        UdfTreeView.RootNodeStyle.CssClass = "rootnode";
        UdfTreeView.NodeStyle.CssClass = "itemnode";

        //Contains all the UDFs in the Database
        UdfSetupList udfList = null;

        //sortedList contains all the UDFs sorted alphanumerically and folders are placed first.
        SortedList sortedList = new SortedList();

        UdfAccess udfAccess = CreateUdfAccess();
        // Session["loginString"] must be set, since ToString on a missing entry throws.
        // SetupUdfInsert gates save-as and every add button, SetupUdfDelete gates delete, and
        // SetupUdfModify gates the move buttons.
        User user = udfAccess.GetLoggedInUser(Session["loginString"].ToString());
        SaveAsButton.Enabled = user.Rights.SetupUdfInsert.Value;
        DeleteUdfButton.Enabled = user.Rights.SetupUdfDelete.Value;
        MoveToButton.Enabled = user.Rights.SetupUdfModify.Value;
        MoveUpButton.Enabled = user.Rights.SetupUdfModify.Value;
        MoveDownButton.Enabled = user.Rights.SetupUdfModify.Value;
        AddTableButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddYesNoButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddDateButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddAlphanumericButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddFormulaButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddNumericButton.Enabled = user.Rights.SetupUdfInsert.Value;
        AddFolderButton.Enabled = user.Rights.SetupUdfInsert.Value;

        // The second toolbar, with the "2" suffix, gets the same rights as the first.
        SaveAsButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        DeleteUdfButton2.Enabled = user.Rights.SetupUdfDelete.Value;
        MoveToButton2.Enabled = user.Rights.SetupUdfModify.Value;
        MoveUpButton2.Enabled = user.Rights.SetupUdfModify.Value;
        MoveDownButton2.Enabled = user.Rights.SetupUdfModify.Value;
        AddTableButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddYesNoButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddDateButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddAlphanumericButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddFormulaButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddNumericButton2.Enabled = user.Rights.SetupUdfInsert.Value;
        AddFolderButton2.Enabled = user.Rights.SetupUdfInsert.Value;

        // Session["UdfClient"] stores a short code for the record type so later requests can tell
        // which UDF set is loaded. Page_Load calls this method only with one of these five ids.
        switch (type)
        {
            case "UDFAB":
                udfList = udfAccess.ReadAbEntryUdfSetupList();
                Session["UdfClient"] = "AB";
                break;
            case "UDFOPP":
                udfList = udfAccess.ReadOpportunityUdfSetupList();
                Session["UdfClient"] = "OPP";
                break;
            case "UDFCS":
                udfList = udfAccess.ReadCSCaseUdfSetupList();
                Session["UdfClient"] = "CS";
                break;
            case "UDFCAM":
                udfList = udfAccess.ReadCampaignUdfSetupList();
                Session["UdfClient"] = "CAM";
                break;
            case "UDFUSER":
                udfList = udfAccess.ReadUserUdfSetupList();
                Session["UdfClient"] = "USER";
                break;
            default:
                break;
        }

        /*  Loop through the udfList and sort the UDFs alphanumerically and place folders first
         *  without breaking the sub-folder structure of that folder.
         *  Once everything is sorted, move the sorted list back into the udfList.
         */
        sortedList.Clear();
        foreach (UdfSetup setup in udfList)
        {
            // The sort key is AlternateSortValue followed by the name. On a clash "A" is appended
            // until the key is unique: a second setup keyed "1Phone" becomes "1PhoneA", and a
            // third becomes "1PhoneAA".
            String key = setup.AlternateSortValue.ToString() + setup.Name.ToString();

            while (sortedList.ContainsKey(key))
            {
                key = key + "A";
            }

            // SortedList keeps its entries ordered by key, so iterating its Values below yields
            // the setups in key order.
            sortedList.Add(key, setup);
        }

        // The same list object is emptied and refilled in sorted order, so the tree builder
        // receives it sorted.
        udfList.Clear();
        foreach (UdfSetup setup in sortedList.Values)
        {
            udfList.Add(setup);
        }

        UdfTreeView.Nodes.Clear();

        // Clicking the root clears the two hidden fields whose ids Page_Load exposed as script
        // variables, so no node path and no new-node value remain selected.
        string onClick = "document.getElementById(CurrentSelectedTreeNodeValuePath).value = ''; document.getElementById(NewlyCreatedNodeValue).value = ''";
        // Removes &, =, ?, |, % and backslash, and collapses runs of spaces with two passes. Four
        // spaces become two and then one, and five become three and then two. The result is
        // HTML-encoded before it is placed inside the node's markup.
        string addrBookName = Server.HtmlEncode(Valraria.License.SessionVars.GetAddressBookName(Session).Replace("&", "").Replace("=", "").Replace("?", "").Replace("|", "").Replace("%", "").Replace("\\", "").Replace("  ", " ").Replace("  ", " "));

        // The root node text is raw HTML: a clickable span with a folder icon and the bracketed
        // address book name.
        TreeNode rootNode = new TreeNode(string.Format("<span onclick=\"{0}\"><img border=0 src=\"../images/Content/UDFs/ICO_UDF_folder_16.gif\"/>&nbsp;[{1}]</span>", onClick, addrBookName));
        rootNode.Expanded = true;
        rootNode.ShowCheckBox = false;

        UserAccess ua = CreateUserAccess();
        // Child nodes are built under rootNode from the sorted list before the root is attached to
        // the tree view.
        PopulateUdfTreeBranch(ua, udfList, "", rootNode, 0, true);

        UdfTreeView.Nodes.Add(rootNode);
        WriteSubTitleBreadCrumb();
    }
  
    /// <summary>
    /// Hides and blanks every warning, validator and length or client-type error label, so messages
    /// from an earlier request do not reappear on a reloaded view.
    /// </summary>
    private void ClearValidators()
    {
        UdfFolderDuplicateNameWarning.Visible = false;
        UdfFolderDuplicateNameWarning.Text = "";
        UdfAlphanumericDuplicateNameWarning.Visible = false;
        UdfAlphanumericDuplicateNameWarning.Text = "";
        UdfFormulaDuplicateNameWarning.Visible = false;
        UdfFormulaDuplicateNameWarning.Text = "";
        UdfFormulaProblem.Visible = false;
        UdfFormulaProblem.Text = "";
        UdfNumericDuplicateNameWarning.Visible = false;
        UdfNumericDuplicateNameWarning.Text = "";
        UdfDateDuplicateNameWarning.Visible = false;
        UdfDateDuplicateNameWarning.Text = "";
        UdfTableDuplicateNameWarning.Visible = false;
        UdfTableDuplicateNameWarning.Text = "";
        UdfYesNoDuplicateNameWarning.Visible = false;
        UdfYesNoDuplicateNameWarning.Text = "";
        UdfItemDuplicateNameWarning.Visible = false;
        UdfItemDuplicateNameWarning.Text = "";
        UdfMoveToWarning.Visible = false;
        UdfMoveToWarning.Text = "";
        UdfNumericDecPlacesValidator.Visible = false;
        UdfNumericDecPlacesValidator.Text = "";
        UdfAlphanumericMaxCharsValidator.Visible = false;
        UdfAlphanumericMaxCharsValidator.Text = "";
        UdfFormulaMaxCharsValidator.Visible = false;
        UdfFormulaMaxCharsValidator.Text = "";
        UdfAlphanumericDescriptionLengthError.Visible = false;
        UdfAlphanumericDescriptionLengthError.Text = "";
        UdfFormulaDescriptionLengthError.Visible = false;
        UdfFormulaDescriptionLengthError.Text = "";
        UdfNumericDescriptionLengthError.Visible = false;
        UdfNumericDescriptionLengthError.Text = "";
        UdfDateDescriptionLengthError.Visible = false;
        UdfDateDescriptionLengthError.Text = "";
        UdfTableDescriptionLengthError.Visible = false;
        UdfTableDescriptionLengthError.Text = "";
        UdfYesNoDescriptionLengthError.Visible = false;
        UdfYesNoDescriptionLengthError.Text = "";

        UdfAlphanumericMustSelectClientType.Visible = false;
        UdfAlphanumericMustSelectClientType.Text = "";
        UdfFormulaMustSelectClientType.Visible = false;
        UdfFormulaMustSelectClientType.Text = "";
        UdfNumericMustSelectClientType.Visible = false;
        UdfNumericMustSelectClientType.Text = "";
        UdfDateMustSelectClientType.Visible = false;
        UdfDateMustSelectClientType.Text = "";
        UdfTableMustSelectClientType.Visible = false;
        UdfTableMustSelectClientType.Text = "";
        UdfYesNoMustSelectClientType.Visible = false;
        UdfYesNoMustSelectClientType.Text = "";
    }

    /// <summary>
    /// Registers a Javascript method that enables/disables the buttons,
    /// and calls it to disable them.
    /// </summary>
    private void CreateEnableButtonsJavascriptMethod()
    {
        // Builds a script function enableButtons(doEnable) that calls enableImageLinkButton for
        // each button whose wrapper reports Enabled. Buttons disabled on the server are left out,
        // so client script cannot enable them. If only SaveAsButton and ItemsButton were enabled,
        // the function body would hold exactly two enableImageLinkButton calls.
        string enableButtonsDefenition = 
              "function enableButtons(doEnable) {";

        //Create the method and call to enable/disable individual buttons
        ImageButtonsEnableStatus[] buttons =
        {
            new ImageButtonsEnableStatus(SaveAsButton)
            , new ImageButtonsEnableStatus(DeleteUdfButton)
            , new ImageButtonsEnableStatus(MoveToButton)
            , new ImageButtonsEnableStatus(MoveUpButton)
            , new ImageButtonsEnableStatus(MoveDownButton)
            , new ImageButtonsEnableStatus(ItemsButton)
            , new ImageButtonsEnableStatus(AddTableButton)
            , new ImageButtonsEnableStatus(AddYesNoButton)
            , new ImageButtonsEnableStatus(AddDateButton)
            , new ImageButtonsEnableStatus(AddAlphanumericButton)
            , new ImageButtonsEnableStatus(AddFormulaButton)
            , new ImageButtonsEnableStatus(AddNumericButton)
            , new ImageButtonsEnableStatus(AddFolderButton)

            , new ImageButtonsEnableStatus(SaveAsButton2)
            , new ImageButtonsEnableStatus(DeleteUdfButton2)
            , new ImageButtonsEnableStatus(MoveToButton2)
            , new ImageButtonsEnableStatus(MoveUpButton2)
            , new ImageButtonsEnableStatus(MoveDownButton2)
            , new ImageButtonsEnableStatus(ItemsButton2)
            , new ImageButtonsEnableStatus(AddTableButton2)
            , new ImageButtonsEnableStatus(AddYesNoButton2)
            , new ImageButtonsEnableStatus(AddDateButton2)
            , new ImageButtonsEnableStatus(AddAlphanumericButton2)
            , new ImageButtonsEnableStatus(AddFormulaButton2)
            , new ImageButtonsEnableStatus(AddNumericButton2)
            , new ImageButtonsEnableStatus(AddFolderButton2)
        };

        foreach (ImageButtonsEnableStatus button in buttons)
        {
            if (button.Enabled)
            {
                enableButtonsDefenition +=
                    "enableImageLinkButton(\"" + button.ClientID + "\", doEnable);";
            }
        }

        // The registered block both defines the function and calls it with false, so the listed
        // buttons start disabled in the browser. Registering the same type and key twice in one
        // request adds the block only once.
        enableButtonsDefenition += "}; enableButtons(false);";

        //Register the new method in the code
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "enableButtonsFunc", enableButtonsDefenition, true);
    }
}
