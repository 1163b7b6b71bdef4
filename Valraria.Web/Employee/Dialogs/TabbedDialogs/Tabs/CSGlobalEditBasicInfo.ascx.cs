/*
 * Runs one tab of a global edit dialog for a customer service case, with a basic-info view of
 * labelled dropdowns and picker buttons and a user-defined-field (UDF) tree view, switched through
 * a MultiView. On every request Page_Load builds the data-access objects, saves posted values on a
 * custom postback, re-binds every label and list in SetInterfaceStrings, and then puts the saved
 * selections back from TabDialog.MainContentDataStorage. Picker buttons open client dialogs, and
 * the values they return are appended to the lists and written to that same storage. The session
 * supplies the logged-in user, the string resource manager and a cached sorted user list.
 * m_OptAccess must exist before SetInterfaceStrings runs, because list binding reads options
 * through it.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Employee.Comparers;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// Both sub-tabs live in one MultiView; their values persist across postbacks in
    /// TabDialog.MainContentDataStorage under keys made by CtrlKey, which is why every list is
    /// re-bound first and then restored.
    /// </summary>
    public class CSGlobalEditBasicInfo : MaxCsCaseGlobalEditContentControl
    {
        /// <summary>
        /// Value of the remove item that BindDropDownList puts at index 1 for non-mandatory fields;
        /// the restore methods compare saved values to it case-insensitively, so a saved remove
        /// choice is selected but never appended as a contact or deadline item.
        /// </summary>
        private const string RemoveItemKey = "___RemoveItem___";
        private const string BlankItemKey = "";

        /// <summary>
        /// Type ids used to find entries in the system UDF list; the picker wiring, the click
        /// handlers and RestoreProductCategory all look up by these, so changing one changes which
        /// UDF all of them read.
        /// </summary>
        private const int ProdSvsUdfTypeId = 60028;
        private const int CategoryUdfTypeId = 60025;

        protected PlaceHolder phScript;
        protected HtmlInputHidden hidPostBackCmd;
        protected Button btnSubTabBI;
        protected Button btnSubTabUDFs;
        protected Label lblContactName;
        protected HtmlInputHidden SelectedContactKey;
        protected DropDownList ddlContactName;
        protected Button btnPickupContact;
        protected Label lblCaseDesc;
        protected Label lblProdSvs;
        protected TextBox txtProdSvs;
        protected Button btnPickupProdSvs;
        protected Label lblCategories;
        protected TextBox txtCategories;
        protected Button btnPickupCategory;
        protected Label lblSub;
        protected MaxCombo2 mcbSubject;
        protected Label lblDesc;
        protected TextBox txtDesc;
        protected HtmlInputButton btnPickupDesc;
        protected Label lblCaseDetails;
        protected Label lblCaseQueue;
        protected DropDownList ddlQueue;
        protected Label lblCaseType;
        protected DropDownList ddlType;
        protected Label lblCaseReason;
        protected DropDownList ddlReason;
        protected Label lblCaseOrigin;
        protected DropDownList ddlOrigin;
        protected Label lblDeadline;
        protected HtmlInputHidden hidDeadLineValue;
        protected DropDownList ddlDeadline;
        protected Label lblStatus;
        protected DropDownList ddlStatus;
        protected Label lblOwner;
        protected DropDownList ddlOwner;
        protected Label lblAssignTo;
        protected DropDownList ddlAssignTo;
        protected Label lblPriority;
        protected DropDownList ddlPriority;
        protected Label lblSeverity;
        protected DropDownList ddlSeverity;
        protected View vueBasicInfo;
        protected Table tblUdfContent;
        protected TreeView tvwUdfs;
        protected TableCell cellTreeView;
        protected Table tblUdfTreeView;
        protected TableCell cellUdf;
        protected TableRow ContentRow;
        protected Table tblUdfContent2;
        protected CheckBox chkShowHidden;
        protected View vueUdf;
        protected MultiView mtvCaseInfo;

        /// <summary>
        /// Read from the session at the top of SetInterfaceStrings; BindDropDownList also reads it
        /// for the remove text, so no list can be bound before that assignment.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        private Valraria.Data.OptionAccess m_OptAccess;
        private Valraria.Data.AbEntryAccess m_AbAccess;
        private DBRead m_DbRead;

        /// <summary>
        /// Set from TabDialog.CurrentEntry at the start of Page_Load; the subject binding and the
        /// picker wiring read its Subject, Key and ParentKey.
        /// </summary>
        private Valraria.Data.CSCase m_CurrentCase;
        private Valraria.Data.User m_CurrentUser;
        /// <summary>
        /// Both lists are taken from TabDialog in Page_Load after SetInterfaceStrings; nothing in
        /// that method reads them, so the order is free there.
        /// </summary>
        private UdfDefinitionList m_UdfDefList;
        private UdfDefinitionList m_SysUdfDefList;

        /// <summary>
        /// Filled before DataBind() runs, together with m_RemoveStr, which Page_Load also writes
        /// into a client script variable.
        /// </summary>
        protected string interfaceStringRemove;
        private string m_RemoveStr;

        /// <summary>
        /// Set strings of current instance of CSGlobalEditBasicInfo
        /// </summary>
        private void SetInterfaceStrings()
        {
            //Instant StringResManager
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            // Every label and list is rebuilt here on each request, so earlier selections vanish
            // until the restore methods run.
            btnSubTabBI.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_BASIC_INFO");
            btnSubTabUDFs.Text = m_StrResMgr.GetString(-1, "GEN_OPPT_UDF_FLD");
            // Runs before any binding because BindDropDownList reads field.Mandatory to decide
            // whether a field gets the remove item.
            TabDialog.cscaseAccess.RefreshMandatoryFieldProperty(TabDialog.CurrentEntry);

            //Basic information panel
            lblContactName.Text = this.GetLabelString(TabDialog.CurrentEntry.ContactName.FieldLabel, false);
            // Bound with hasOptList false, so only the blank item and, for a non-mandatory field,
            // the remove item are added; the actual contact is appended later by the picker
            // handler or by RestoreTabViewState_BI.
            BindDropDownList(ddlContactName, TabDialog.CurrentEntry.ContactName, true, true, false);

            lblProdSvs.Text = this.GetLabelString(TabDialog.CurrentEntry.Product.FieldLabel, true);
            lblCategories.Text = this.GetLabelString(TabDialog.CurrentEntry.Category.FieldLabel, false);

            lblSub.Text = this.GetLabelString(TabDialog.CurrentEntry.Subject.FieldLabel, true);
            // Subject goes through MaxData.BindOptionList into a MaxCombo2 instead of
            // BindDropDownList, so this code adds no blank or remove item to it.
            Valraria.Employee.MaxData.BindOptionList(mcbSubject, OptionListCache.ReadList(this.Page, m_OptAccess, m_CurrentCase.Subject));

            lblDesc.Text = this.GetLabelString(TabDialog.CurrentEntry.Description.FieldLabel, true);
            // Caps typed input at the field's configured character count.
            txtDesc.MaxLength = TabDialog.CurrentEntry.Description.MaximumCharacters;

            lblCaseQueue.Text = this.GetLabelString(TabDialog.CurrentEntry.Queue.FieldLabel, false);
            BindDropDownList(ddlQueue, TabDialog.CurrentEntry.Queue);

            lblCaseType.Text = this.GetLabelString(TabDialog.CurrentEntry.Type.FieldLabel, false);
            BindDropDownList(ddlType, TabDialog.CurrentEntry.Type);

            lblCaseReason.Text = this.GetLabelString(TabDialog.CurrentEntry.Reason.FieldLabel, false);
            BindDropDownList(ddlReason, TabDialog.CurrentEntry.Reason);

            lblCaseOrigin.Text = this.GetLabelString(TabDialog.CurrentEntry.Origin.FieldLabel, false);
            BindDropDownList(ddlOrigin, TabDialog.CurrentEntry.Origin);

            lblDeadline.Text = this.GetLabelString(TabDialog.CurrentEntry.DeadlineDate.FieldLabel, false);
            // Like the contact list, the deadline list reads no options; RestoreDeadLineValue
            // appends the saved deadline text as an item.
            BindDropDownList(ddlDeadline, TabDialog.CurrentEntry.DeadlineDate, true, true, false);

            lblStatus.Text = this.GetLabelString(TabDialog.CurrentEntry.Status.FieldLabel, false);
            // addRemove false: status, priority and severity lists get the blank line but never
            // the remove item.
            BindDropDownList(ddlStatus, TabDialog.CurrentEntry.Status, false, true);

            lblOwner.Text = this.GetLabelString(TabDialog.CurrentEntry.CaseOwner.FieldLabel, false);
            BindDropDownList(ddlOwner, TabDialog.CurrentEntry.CaseOwner, true, true);

            lblAssignTo.Text = this.GetLabelString(TabDialog.CurrentEntry.AssignedTo.FieldLabel, false);
            BindDropDownList(ddlAssignTo, TabDialog.CurrentEntry.AssignedTo, true, true);

            lblPriority.Text = this.GetLabelString(TabDialog.CurrentEntry.Priority.FieldLabel, false);
            BindDropDownList(ddlPriority, TabDialog.CurrentEntry.Priority, false, true);

            lblSeverity.Text = this.GetLabelString(TabDialog.CurrentEntry.Severity.FieldLabel, false);
            BindDropDownList(ddlSeverity, TabDialog.CurrentEntry.Severity, false, true);

            //UDF panel
            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");

            //Delete Option
            m_RemoveStr = m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");
            // The same text is emitted to the client as itemRemoveStr in Page_Load.
            interfaceStringRemove = m_RemoveStr;

            // Evaluates the control's binding expressions after all strings and lists are set.
            DataBind();
        }

        /// <summary>
        /// Standard procedure to get label for MaxTextBox or MaxList control
        /// </summary>
        /// <param name="labelName"></param>
        /// <param name="withStar"></param>
        /// <returns>label string</returns>
        private string GetLabelString(string labelName, bool withStar)
        {
            // Appends a colon to the label, e.g. "Queue" becomes "Queue:"; withStar leaves the
            // result the same.
            if (!withStar)
                return (string.Format("{0}:", labelName));
            else
                return (string.Format("{0}:", labelName));
        }


        /// <summary>
        /// Bind dropdown list to a Max Field
        /// </summary>
        /// <param name="ddlList">DropDownList</param>
        /// <param name="field">MaxField</param>
        /// <param name="hasOptList">Do not read option list if has no opt list</param>
        #region BindDropDownList
        private void BindDropDownList(DropDownList ddlList, MxField field)
        {
            // Shortest overload: blank line and remove item both requested, options read.
            BindDropDownList(ddlList, field, true, true);
        }


        private void BindDropDownList(DropDownList ddlList, MxField field, bool addRemove, bool addBlankLine)
        {
            // Middle overload reads the option list.
            this.BindDropDownList(ddlList, field, addRemove, addBlankLine, true);
        }


        /// <summary>
        /// Final list order is blank, then remove (non-mandatory and addRemove only), then the
        /// sorted options. Example: a non-mandatory queue with options B and A becomes blank,
        /// remove, A, B.
        /// </summary>
        private void BindDropDownList(DropDownList ddlList, MxField field, bool addRemove, bool addBlankLine, bool hasOptList)
        {

            //If logged in user has no rights to customer service and this is a web case from portal login, logged in user does
            //not have rights to option list access. Only add blank item in list.
            Valraria.Data.User currentUser = (Valraria.Data.User)Session["loggedInUser"];

            // Stays empty for users with neither the insert nor the modify customer service right,
            // so they see only the blank and remove items.
            ArrayList items = new ArrayList();
            if (currentUser.Rights.CustomerServiceInsert.Value || currentUser.Rights.CustomerServiceModify.Value)
            {
                //Read option items
                if (hasOptList)
                {
                    // Options come through OptionListCache for this page; a null or empty result
                    // adds nothing.
                    Valraria.Data.OptionList optList = OptionListCache.ReadList(this.Page, m_OptAccess, field);
                    if (optList != null && optList.Count > 0)
                    {
                        items.AddRange(optList);
                        // Sorting the copied items leaves the cached list's order as it was.
                        items.Sort(new OptionsComparer());
                    }
                }
            }

            //Add space option at the beginning and remove option at second position
            if (addBlankLine || items.Count == 0)
            {
                // A blank item is forced in whenever no options were read, so the list never binds
                // empty even when addBlankLine is false.
                items.Insert(0, new Valraria.Data.Option(0, BlankItemKey, BlankItemKey));
            }
            // Mandatory fields never offer the remove item, whatever addRemove says.
            if (!field.Mandatory)
            {
                if (addRemove)
                {
                    // Insert(1, ...) relies on the blank item at index 0.
                    items.Insert(1, new Valraria.Data.Option(0, m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE"), RemoveItemKey));
                }
            }

            //Bind dropdown list
            ddlList.DataSource = items;
            // Names of the Option properties shown as text and posted as value; the restore code
            // matches on the FieldValue side.
            ddlList.DataTextField = "DisplayValue";
            ddlList.DataValueField = "FieldValue";
            ddlList.DataBind();
        }
        #endregion


        /// <summary>
        /// Registered load event for the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything below depends on these access objects and the current case, so they are
            // built first on every request.
            m_CurrentCase = TabDialog.CurrentEntry;
            // The sorted user list is seeded from the session and written back, so it is carried
            // from one request to the next.
            m_OptAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            m_OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = m_OptAccess.GetSortedUserList();
            m_AbAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);

            // Interface strings, and so the list binding, run on every request including
            // postbacks. The posted values are kept first, and the saved values are put back
            // afterwards by the restore methods.
            if (Custom_IsPostBack) SaveData();
            // Posted values are saved before SetInterfaceStrings re-binds the lists, because
            // re-binding discards the selections the restore methods later read back.
            SetInterfaceStrings();

            // These script variables hand client IDs, and the remove text, to client script that
            // works on the deadline list, hidden fields and description box.
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var ddlDeadlineCtrlID=\"" + ddlDeadline.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var hidDeadLineValueCtrlID=\"" + hidDeadLineValue.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var hidPostBackCmdCtrlID=\"" + hidPostBackCmd.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var fieldDescriptionID=\"" + txtDesc.ClientID + "\"</script>"));
            phScript.Controls.Add(new LiteralControl("<script language=\"JavaScript\">var itemRemoveStr=\"" + m_RemoveStr + "\";</script>"));

            // Adds one more client ID declaration for the description box, built by SessionVars.
            phScript.Controls.Add(new LiteralControl(SessionVars.ClientIDDeclaration(txtDesc)));

            // Regular and system UDF lists are kept apart: the system list drives product and
            // category, the regular list drives the UDF tree.
            m_SysUdfDefList = TabDialog.SystemUDFs;
            m_UdfDefList = TabDialog.RegularUDFs;

            //Get current user
            m_CurrentUser = (Valraria.Data.User)Session["loggedInUser"];

            // Rights, picker wiring and the UDF tree are set up only on first load or on a window
            // switch. A window switch restores the saved values, and so does any other postback,
            // because the controls were just re-bound.
            if (!Page.IsPostBack || TabDialog.IsWindowSwitch)
            {
                Valraria.Data.User loggedInUser = (Valraria.Data.User)Session["loggedInUser"];
                // Without the modify right the basic-info tab button is hidden and the UDF view is
                // opened by calling its click handler directly, which also saves content data
                // first.
                if (!loggedInUser.Rights.CustomerServiceModify.Value)
                {
                    this.btnSubTabBI.Visible = false;
                    btnSubTabUDFs_Click(null, EventArgs.Empty);
                }

                // The UDF tab is hidden only when the user has none of the delete, insert or
                // modify UDF rights.
                if (!loggedInUser.Rights.UdfDelete.Value && !loggedInUser.Rights.UdfInsert.Value && !loggedInUser.Rights.UdfModify.Value)
                {
                    this.btnSubTabUDFs.Visible = false;
                }


                // Only users with the manager right can change the owner.
                this.ddlOwner.Enabled = loggedInUser.Rights.CustomerServiceManager.Value;

                // The lookup result is used without a check, so the system UDF list must hold an
                // entry with this type id.
                MyUdf myUdfProdSvs = UdfManager.GetMyUdfByID(m_SysUdfDefList, ProdSvsUdfTypeId);
                // The click returns whatever the client function returns; the case key and UDF
                // definition key are URL-encoded, and the text box's client ID is passed along
                // with them.
                btnPickupProdSvs.Attributes.Add("onclick",
                    string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}', null, false);",
                        Server.UrlEncode(m_CurrentCase.Key),
                        Server.UrlEncode(myUdfProdSvs.definition.Key),
                        this.txtProdSvs.ClientID));


                MyUdf myUdfCategory = UdfManager.GetMyUdfByID(m_SysUdfDefList, CategoryUdfTypeId);
                btnPickupCategory.Attributes.Add("onclick",
                    string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}', null, false);",
                        Server.UrlEncode(m_CurrentCase.Key),
                        Server.UrlEncode(myUdfCategory.definition.Key),
                        this.txtCategories.ClientID));

                // The contact picker gets the case's parent key and the hidden field's ID;
                // btnPickupContact_Click later reads the chosen key from that hidden field.
                btnPickupContact.Attributes.Add("onclick", string.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');", Server.UrlEncode(m_CurrentCase.ParentKey), this.SelectedContactKey.ClientID));

                //Refresh UDF TreeView
                DisplayUdf();

                //If window switch, restore page page state
                if (TabDialog.IsWindowSwitch)
                {
                    // A window switch restores both tabs; other postbacks restore only basic info
                    // in the else branch.
                    RestorePageViewState();
                }
            }
            else
                RestoreTabViewState_BI();
        }

        /// <summary>
        /// Restores basic info first, then rebuilds the UDF tree.
        /// </summary>
        private void RestorePageViewState()
        {
            RestoreTabViewState_BI();
            RestoreTabViewState_UDF();
        }

        /// <summary>
        /// Update the tab view to the basic information 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubTabBI_Click(object sender, EventArgs e)
        {
            //Save the content data before shift
            TabDialog.SaveContentData();

            // The CSS classes mark which sub-tab button is selected.
            this.btnSubTabBI.CssClass = "subTabSelected";
            this.btnSubTabUDFs.CssClass = "subTab";
            this.mtvCaseInfo.SetActiveView(this.vueBasicInfo);
        }

        /// <summary>
        /// Update the tab view to the UDFs information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubTabUDFs_Click(object sender, EventArgs e)
        {
            //Save the content data before shift
            TabDialog.SaveContentData();

            this.btnSubTabBI.CssClass = "subTab";
            this.btnSubTabUDFs.CssClass = "subTabSelected";
            this.mtvCaseInfo.SetActiveView(this.vueUdf);

            // The UDF tree is rebuilt on every switch to that view.
            RestoreTabViewState_UDF();
        }

        /// <summary>
        /// Pick up contact
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPickupContact_Click(object sender, EventArgs e)
        {
            //Save the content data before shift
            TabDialog.SaveContentData();

            // Skips the empty value and the text "undefined", leaving the list as restored.
            if (SelectedContactKey.Value != "" && SelectedContactKey.Value != "undefined")
            {
                string entryName;
                string entryKey = SelectedContactKey.Value;
                entryName = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, entryKey));

                // Items[1] is read only when the list has it: a mandatory contact field gets no
                // remove item, so its list may hold the blank line alone.
                if (ddlContactName.Items.Count > 1 && ((ListItem)ddlContactName.Items[1]).Value == RemoveItemKey)
                {
                    //There is remove item
                    if (ddlContactName.Items.Count == 3)
                    {
                        // With a remove item the list holds blank, remove and at most one picked
                        // contact, so a third item is the earlier pick and is dropped before the
                        // new one is added.
                        this.ddlContactName.Items.Remove(this.ddlContactName.Items[2]);
                    }
                }
                else
                {
                    // Without a remove item the list is blank plus at most one contact, so a
                    // second item is the earlier pick.
                    if (this.ddlContactName.Items.Count == 2)
                    {
                        this.ddlContactName.Items.Remove(this.ddlContactName.Items[1]);
                    }
                }

                this.ddlContactName.Items.Add(new ListItem(entryName, entryKey));
                // Selects the contact just appended at the end.
                this.ddlContactName.SelectedIndex = this.ddlContactName.Items.Count - 1;

                // Storing the key lets RestoreTabViewState_BI re-add and select this contact after
                // the next re-bind.
                string ctrlKey = CtrlKey(ddlContactName);
                System.Collections.Hashtable sessData = TabDialog.MainContentDataStorage;
                if (sessData.ContainsKey(ctrlKey))
                {
                    sessData[ctrlKey] = SelectedContactKey.Value;
                }
                else
                {
                    sessData.Add(ctrlKey, SelectedContactKey.Value);
                }
            }

            // Refreshes the product and category boxes from the system UDFs on this postback.
            RestoreProductCategory();
        }

        /// <summary>
        /// Restore the product and category textbox value
        /// </summary>
        private void RestoreProductCategory()
        {
            // Text comes from the UDF's DisplayValue, not from what was posted in the text box.
            MyUdf myUdfProdSvs = UdfManager.GetMyUdfByID(m_SysUdfDefList, ProdSvsUdfTypeId);
            this.txtProdSvs.Text = myUdfProdSvs.DisplayValue;

            MyUdf myUdfCategory = UdfManager.GetMyUdfByID(m_SysUdfDefList, CategoryUdfTypeId);
            this.txtCategories.Text = myUdfCategory.DisplayValue;
        }

        /// <summary>
        /// Restore deadline passed from as user opend child dialog
        /// </summary>
        private void RestoreDeadLineValue()
        {
            // The deadline list holds no options, so the saved text is appended as an item with
            // the same text and value before RestoreCtrlValue selects it; a saved remove key or
            // blank value adds nothing, since binding already supplied those items.
            if (TabDialog.MainContentDataStorage[CtrlKey(ddlDeadline)] != null)
            {
                string selectedDeadLine = TabDialog.MainContentDataStorage[CtrlKey(ddlDeadline)].ToString();
                if (string.Compare(selectedDeadLine, RemoveItemKey, true) != 0
                    && !string.IsNullOrEmpty(selectedDeadLine.Trim()))
                {
                    this.ddlDeadline.Items.Add(new ListItem(selectedDeadLine, selectedDeadLine));
                }

                RestoreCtrlValue(ddlDeadline);
            }
        }

        /// <summary>
        /// Pick up proudct
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPickupProdSvs_Click(object sender, EventArgs e)
        {
            // Shows the system UDF's current display value and sets Tag to 1 on every definition
            // with this type id.
            MyUdf myUdfProdSvs = UdfManager.GetMyUdfByID(m_SysUdfDefList, ProdSvsUdfTypeId);
            this.txtProdSvs.Text = myUdfProdSvs.DisplayValue;

            foreach (UdfDefinition def in m_SysUdfDefList)
            {
                if (def.TypeId == ProdSvsUdfTypeId)
                {
                    def.Tag = 1;
                }
            }
        }

        /// <summary>
        /// Pick up category
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPickupCategory_Click(object sender, EventArgs e)
        {
            // Same steps as the product handler, for the category type id.
            MyUdf myUdfCategory = UdfManager.GetMyUdfByID(m_SysUdfDefList, CategoryUdfTypeId);
            this.txtCategories.Text = myUdfCategory.DisplayValue;

            foreach (UdfDefinition def in m_SysUdfDefList)
            {
                if (def.TypeId == CategoryUdfTypeId)
                {
                    def.Tag = 1;
                }
            }
        }

        /// <summary>
        /// Restore basic info tab view state
        /// </summary>
        protected void RestoreTabViewState_BI()
        {
            //The key word to restore data
            if (TabDialog.MainContentDataStorage[CtrlKey(this.ddlContactName)] != null)
            {
                // A saved contact key is turned into a name through the address book access and
                // appended, unless it is the remove key or blank.
                string savedContactKey = TabDialog.MainContentDataStorage[CtrlKey(ddlContactName)].ToString();

                if (!(string.Compare(savedContactKey, RemoveItemKey, true) == 0))
                {
                    if (!string.IsNullOrEmpty(savedContactKey.Trim()))
                    {
                        string entryName = MaxData.getEntryName(MaxData.getEntryByKey(m_AbAccess, savedContactKey));
                        ddlContactName.Items.Add(new ListItem(entryName, savedContactKey));
                    }
                }

                // Selects the saved value, which now exists in the list.
                RestoreCtrlValue(ddlContactName);
            }

            // Product and category are not in the storage; they always come from the system UDFs.
            RestoreProductCategory();

            // These fields are selected straight from the storage by RestoreCtrlValue, since
            // re-binding already rebuilt their full option lists.
            RestoreCtrlValue(mcbSubject);
            RestoreCtrlValue(txtDesc);
            RestoreCtrlValue(ddlQueue);
            RestoreCtrlValue(ddlType);
            RestoreCtrlValue(ddlReason);
            RestoreCtrlValue(ddlOrigin);
            // The deadline uses its own method because its saved value must first be added as an
            // item.
            RestoreDeadLineValue();
            RestoreCtrlValue(ddlStatus);
            RestoreCtrlValue(ddlOwner);
            RestoreCtrlValue(ddlAssignTo);
            RestoreCtrlValue(ddlPriority);
            RestoreCtrlValue(ddlSeverity);
        }

        #region UDF section

        /// <summary>
        /// Refresh UDF TreeView
        /// </summary>
        protected void DisplayUdf()
        {
            // A new helper is made on each call; it builds the tree from the regular UDFs, the
            // show-hidden checkbox and the current entry key.
            Valraria.Employee.GlobalEditHelper globalEditHelper = new Valraria.Employee.GlobalEditHelper(Server, this.Page);

            globalEditHelper.DisplayUdf(this.tvwUdfs, TabDialog.RegularUDFs, this.chkShowHidden.Checked, TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// Show or hide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the tree with the new checkbox state, with the same steps as DisplayUdf.
            Valraria.Employee.GlobalEditHelper globalEditHelper = new Valraria.Employee.GlobalEditHelper(Server, this.Page);
            globalEditHelper.DisplayUdf(this.tvwUdfs, TabDialog.RegularUDFs, this.chkShowHidden.Checked, TabDialog.CurrentEntryKey);
        }

        /// <summary>
        /// Restore UDF tab view state
        /// </summary>
        protected void RestoreTabViewState_UDF()
        {
            // Restoring the UDF tab means rebuilding the tree.
            DisplayUdf();
        }

        #endregion UDF section

        /// <summary>
        /// Called from Page_Load on custom postbacks before the lists are re-bound; it defers all
        /// work to the base class.
        /// </summary>
        public override bool SaveData()
        {
            //Save all begin commit case data
            return base.SaveData();
        }
    }
}
