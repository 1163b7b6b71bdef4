/*
 * Shows the quota templates (quotas whose IsTemplate field is "YES") in a list box and lets the
 * user add, edit or delete them. OnInit loads the localized strings and wires the button and list
 * events. Page_Load reads the session objects, registers the client scripts and, on the first
 * request only, fills the list. Each list value is the template key with a four-letter access
 * prefix (FULL, READ or NOAC), and every method that uses the key strips that prefix first. The
 * Add and Properties buttons open a modal dialog in the browser and post back only when that
 * dialog was not canceled; the server handlers then rebuild the list and restore a selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;

using Valraria.Employee.StaticClasses;
using Valraria.Employee.Comparers;

namespace Valraria.Employee.Dialogs.Quotas
{
	/// <summary>
	/// This is the dialog that lists the quota templates.  From here the user can add,
	/// edit or delete a quota template.
	/// </summary>
	public class QuotaTemplates : System.Web.UI.Page
    {
        #region Attributes

        #region Controls

        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Item text is the template name and item value is the access prefix followed by the quota
        /// key, as built in PopulateList.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox TemplateBox;
        protected System.Web.UI.WebControls.Table Table4;
        protected System.Web.UI.WebControls.Table Table3;
        protected System.Web.UI.WebControls.Table Table6;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Table Table8;
        protected System.Web.UI.WebControls.Table Table7;
        protected System.Web.UI.WebControls.Button AddButton;
        protected System.Web.UI.WebControls.Button PropertiesButton;
        protected System.Web.UI.WebControls.Button DeleteButton;
        protected System.Web.UI.WebControls.Button CloseButton;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.Table Table999;
        protected System.Web.UI.HtmlControls.HtmlForm QuotaTemplatesForm;
        #endregion Controls

        /// <summary>
        /// Taken from the session in SetInterfaceStrings and reused later to build the script
        /// string block.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        private Valraria.Data.AddressBookMaster addressBookMaster;
        private Valraria.Data.QuotaAccess oQuotaAccess;
        private Valraria.Data.UserAccess pUserAccess;
        private Valraria.Data.User CurrentUser;
        /// <summary>
        /// Holds the current user's key followed by the keys of all that user's groups;
        /// PopulateList tests a template's Owner and ReadAccess against it.
        /// </summary>
        private System.Collections.ArrayList arrList;
        /// <summary>
        /// Used by PopulateList as the fallback selection when the posted selection cannot be read
        /// or restored; it is given the same access prefix as the matching list item.
        /// </summary>
        private string NewKey;
        int defaultFavoriteListIndex;
        #region Localization

        // Dialog title
        protected string interfaceStringDialogTitle="";

        // Label
        protected string interfaceStringAvailableFavList="";

        /// <summary>
        /// These protected strings are filled in SetInterfaceStrings before DataBind runs.
        /// </summary>
        protected string interfaceStringDescription="";

        // JS string
        protected string interfaceStringWait="";
        #endregion Localization
        #endregion Attributes

        #region Constructors

        public QuotaTemplates()
        {
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs from OnInit, before Page_Load, so the button captions and strings are set on every
        /// request, postbacks included.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPLATE_DIALOG_TITLE");
            interfaceStringAvailableFavList = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPLATE_AVAILABLE");
            interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_QUOTA_TEMPLATE_DESCRIPTION");
            interfaceStringWait = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_WAIT");
            this.AddButton.Text = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPLATE_ADD");
            this.PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPLATE_PROPERTY");
            this.DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
            this.CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
            // DataBind comes after all the strings are assigned, so any binding expressions that
            // read them see the localized values and not the empty defaults.
            DataBind();
        }

        /// <summary>
        /// Returns false after closing the window when any step throws, so Page_Load does no list
        /// work for that request.
        /// </summary>
        private bool DoGeneralSettingsOnLoad()
        {
            // Page setup
            try
            {
                // Sets the rest of the variables	
                string sessionKey = Session["loginString"].ToString();

                // Retrieves a session
                this.addressBookMaster = (AddressBookMaster)Session["maxAb"];
                // Both access objects are created from the same login string read from the
                // session.
                this.oQuotaAccess = this.addressBookMaster.CreateQuotaAccess(sessionKey);
                this.pUserAccess = this.addressBookMaster.CreateUserAccess(sessionKey);

                // This is the user the form is working for.
                this.CurrentUser = (User)Session["loggedInUser"];
                // Images.SetPortalFolderName receives the portal root name stored in the session.
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());

                defaultFavoriteListIndex = -1;

                // Sets up the read/write keys of this user and all the groups of this user
                arrList = new ArrayList();
                // The user key goes first, then one entry per group returned by ReadGroupList.
                arrList.Add(this.CurrentUser.Key);
                GroupList CurrentUserGroups = pUserAccess.ReadGroupList(CurrentUser);
                foreach (Group grp in CurrentUserGroups)
                {
                    arrList.Add(grp.Key);
                }

                // allowPostback returns its argument unchanged; when it is false and document.all
                // exists, it also clears event.returnValue so the button click does not submit the
                // form.
                string scriptAP = "<script language=\"JavaScript\">\r\n" +
                    "\t\t\t\t\tfunction allowPostback(v) {\r\n" +
                    "\t\t\t\t\t\tif (!v && document.all)\r\n" +
                    "\t\t\t\t\t\t\tevent.returnValue = false;\r\n" +
                    "\t\t\t\t\t\treturn v;\r\n" +
                    "\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t</script>";
                this.RegisterStartupScript("allowPostback", scriptAP);

                // Each '+' becomes "&plus;" before escape(). The next search starts at i + 6,
                // just past the six-character replacement, so the loop always ends.
                string scriptEK = "<script language=\"JavaScript\">\r\n" +
                    "\t\t\t\t\tfunction encodeKeyForUrl(key){\r\n" +
                    "\t\t\t\t\t\tvar temp = key;\r\n" +
                    "\t\t\t\t\t\tvar i = temp.indexOf('+');\r\n" +
                    "\t\t\t\t\t\twhile(i > -1)\r\n" +
                    "\t\t\t\t\t\t{\r\n" +
                    "\t\t\t\t\t\t\ttemp = temp.replace('+', '&plus;');\r\n" +
                    "\t\t\t\t\t\t\ti = temp.indexOf('+', i + 6);\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\treturn escape(temp);\r\n" +
                    "\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t</script>";
                this.RegisterStartupScript("encodeKeyForUrl", scriptEK);

                // Opens QuotaProperties.aspx in add mode and lets the Add button post back only
                // when the dialog returned something other than 'canceled' or undefined, so
                // AddButton_Click runs only after a dialog that was not canceled.
                string scriptAD = "<script language=\"JavaScript\">\r\n" +
                    "\t\t\t\t\tfunction showADDDialog() {\r\n" +
                    "\t\t\t\t\t\tresult = window.showModalDialog('QuotaProperties.aspx?&ctx=temp&mode=addNew', window, dialogWH_IE(475,500));\t\t\r\n" +
                    "\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n" +
                    "\t\t\t\t\t}</script>";

                // Strips the four-letter access prefix in the browser, as the server code does,
                // then sends 'Y00' followed by the encoded key as the _key parameter in edit mode.
                string scriptSD = "<script language=\"JavaScript\">\r\n" +
                    "\t\t\t\t\tfunction showPROPDialog() {\r\n" +
                    "\t\t\t\t\t\tkey = document.getElementById('TemplateBox').value;\r\n" +
                    "                        if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))\r\n" +
                    "                            key = key.substring(4);\r\n" +
                    "\t\t\t\t\t\tresult = window.showModalDialog('QuotaProperties.aspx?ctx=temp&mode=edit&_key=' + 'Y00' + encodeKeyForUrl(key), window, dialogWH_IE(475,500));\t\t\r\n" +
                    "\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n" +
                    "\t\t\t\t\t}</script>";

                RegisterStartupScript("showADDDialog", scriptAD);
                RegisterStartupScript("showPROPDialog", scriptSD);

                // JavaScript strings
                JSStringBuilder QuotaDialogStrings = new JSStringBuilder(new string[,] 
			{
				{"JSS_MsgDelConfirm", "MSG_CONFIRM_DEL_QUOTA_TEMPLATE"},
                {"JSS_MsgDelStatus", "GEN_STATUS_DEL_FAV_LIST"},
                {"JSS_MsgSaveConfirm","MSG_CONFIRM_UPDATE_FAV_LIST"},
                {"JSS_MsgSaveStatus","MSG_STATUS_SAVE_FAV_LIST"}
			});

                // Register JavaScript string block
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", QuotaDialogStrings.GetGeneratedString(m_StrResMgr, true));

                // Each onclick returns the value of its client function, and a false result stops
                // the submit, so the matching server Click handler runs only when that function
                // returns true.
                string jsDelete = "javascript: return OnDeleteButtonClick();";
                string jsAdd = "javascript: return showADDDialog();";
                string jsProperty = "javascript: return showPROPDialog();";

                this.DeleteButton.Attributes.Add("onclick", jsDelete);
                this.AddButton.Attributes.Add("onclick", jsAdd);
                this.PropertiesButton.Attributes.Add("onclick", jsProperty);
                
                // A case-insensitive match of the mode query value to "view" gives
                // controlReadAccess('0'); any other value, or a missing mode (string.Compare with
                // null is not 0), gives controlReadAccess('1').
                string jsTemplate = string.Format("controlReadAccess('{0}');",
                        string.Compare(Request.QueryString["mode"], "view", true) == 0 ? "0" : "1"
                    );   
                this.TemplateBox.Attributes.Add("onchange", jsTemplate);
                // The same call is also written into the page as a script so it runs once on load
                // for the initial selection, not only on later changes.
                this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(jsTemplate)));

            }
            catch (System.UnauthorizedAccessException)
            {
                // Session Expired
                JavaScript.CloseWindow(this, "sessionexpired");
                // Closing with "sessionexpired" here and with "exception" below tells the opener
                // which failure ended the dialog.
                return false;
            }
            catch (Exception)
            {
                JavaScript.CloseWindow(this, "exception");
                return false;
            }
            return true;
        }
        /// <summary>
        /// To populate the quota templates in the box.  This is only invoked when a 
        /// POSTBACK occurs or there is an Add or a Property done.
        /// </summary>
        /// <param name="bRefresh">Tells whether to select the pre-selected template or not</param>
        private void PopulateList(bool bRefresh)
        {
            // The selection must be captured before the items are cleared and rebuilt below, or it
            // would be lost.
            string tempSelect = "";
            if (bRefresh)
            {
                try
                {
                    tempSelect = TemplateBox.SelectedValue;
                }
                catch (Exception)
                { //added so Template with no-access still got selected
                    // If reading the posted selection throws, the fallback is the value held in
                    // NewKey.
                    tempSelect = NewKey;
                }
            }

            // On a postback Page_Load calls this with false and returns here, leaving the items
            // restored from view state; the event handlers that run after Page_Load then call it
            // with true to rebuild the list.
            if (IsPostBack && !bRefresh) return;

            // Only quotas with IsTemplate equal to "YES" are read, then reordered by
            // QuotaTemplateComparer.
            QuotaList templateList = oQuotaAccess.ReadList(Search.EQ("IsTemplate", "YES"));
            templateList = SortTemplateList(templateList);

            // The DataSource is assigned, but the items are added by hand below, so this control's
            // DataBind must not run after this point.
            TemplateBox.DataSource = templateList;

            // Clears the list first
            this.TemplateBox.Items.Clear();

            string itemValue;

            // Sets the values title of each of the list iItems is the portal key.
            foreach (Quota q in templateList)
            {
                // Example: a template owned by one of the user's groups gets "FULL" + key; one
                // with an empty ReadAccess and an unmatched owner gets "READ" + key; otherwise
                // "NOAC" + key. FULL is also given when the user's rights allow modifying other
                // users' private entries or the owner is empty.
                itemValue = q.Key;

                // Prefixes the key with the access the current user has
                if ((this.CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value) || (arrList.Contains(q.Owner.Value)) || (q.Owner.Value == ""))
                {
                    // NewKey gets the same prefix so it still matches an item value when it is
                    // used as the fallback selection below.
                    if (itemValue == NewKey)
                    {
                        NewKey = "FULL" + NewKey;
                    }
                    itemValue = "FULL" + itemValue;
                }
                else if ((arrList.Contains(q.ReadAccess.Value)) || (q.ReadAccess.Value == ""))
                {
                    if (itemValue == NewKey)
                    {
                        NewKey = "READ" + NewKey;
                    }
                    itemValue = "READ" + itemValue;
                }
                else
                {
                    if (itemValue == NewKey)
                    {
                        NewKey = "NOAC" + NewKey;
                    }
                    itemValue = "NOAC" + itemValue;
                }
                ListItem t = new ListItem(q.Name.ToString(), itemValue);
                this.TemplateBox.Items.Add(t);
            }

            // A refresh with an empty saved value, such as after a delete cleared the selection,
            // goes to the default selection in the else branch.
            if (bRefresh && (0 < tempSelect.Length))
            {
                try
                {
                    // Setting SelectedValue to a value no item has throws, which happens when the
                    // template was deleted; the catch then tries NewKey.
                    this.TemplateBox.SelectedValue = tempSelect;
                }
                catch
                {
                    this.TemplateBox.SelectedValue = NewKey;
                }
            }
            else
            {
                // Only item texts that compare greater than this long run of 'Z' replace it; the
                // loop keeps the greatest such text.
                string sMax = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";

                // Unselect any item
                foreach (ListItem item in this.TemplateBox.Items)
                {
                    // Unselects the item
                    item.Selected = false;

                    // Computes max because the order in list may not be the same as order in ListBox!
                    if (0 < item.Text.CompareTo(sMax))
                    {
                        sMax = item.Text;
                    }
                }

                ListItem itemToSelect = null;
                // If no text went past the initial value, the first item in the sorted list is
                // selected; otherwise FindByText selects the first item carrying that greatest
                // text.
                if (sMax.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ") != 0)
                {
                    itemToSelect = this.TemplateBox.Items.FindByText(sMax);
                }
                else
                    if (0 < this.TemplateBox.Items.Count)
                        // Selects the first one
                        itemToSelect = this.TemplateBox.Items[0];

                // Set the selection
                if (itemToSelect != null)
                    itemToSelect.Selected = true;
            }
        }
        /// <summary>
        /// The order matters: the list must be filled before the description and button state are
        /// derived from it. On a postback these run before the control event handlers, using the
        /// selection posted by the browser.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (this.DoGeneralSettingsOnLoad())
            {
                this.PopulateList(false);
                SetDetailsForSelectedItem();
                EnableAndDisableButtons();
            }
            // Runs even when setup failed, so Add stays the default button.
            JavaScript.SetDefaultButton(this, AddButton.ID);
        }

        private void EnableAndDisableButtons()
        {
            // Properties and Delete need a selected template, so both are disabled when the list
            // is empty; Add stays enabled.
            bool hasItems = ((this.TemplateBox.Items.Count != 0) ? true : false);
            this.PropertiesButton.Enabled = hasItems;
            this.DeleteButton.Enabled = hasItems;
        }

        /// <summary>
        /// The string resource manager must be in the session before this runs, since
        /// SetInterfaceStrings reads it before anything else.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Handlers are attached in OnInit, before base.OnInit, so the postback events for
            // these controls are raised later in the same request.
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.AddButton.Click+=new EventHandler(AddButton_Click);
            this.PropertiesButton.Click+=new EventHandler(PropertiesButton_Click);
            this.DeleteButton.Click+=new EventHandler(DeleteButton_Click);
            this.TemplateBox.SelectedIndexChanged+=new EventHandler(TemplateBox_SelectedIndexChanged);
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion Methods

        #region Events
        /// <summary>
        /// Closes the dialog with "canceled", which the add and properties scripts use to decide
        /// whether to post back.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            JavaScript.CloseWindow(this, "canceled");
        }

        /// <summary>
        /// Copies the list into an ArrayList so it can be sorted with QuotaTemplateComparer, then
        /// rebuilds a QuotaList in the sorted order.
        /// </summary>
        private QuotaList SortTemplateList(QuotaList fList)
        {
            ArrayList QuotaTemplateList = new ArrayList(fList);

            QuotaTemplateList.Sort(new QuotaTemplateComparer());

            QuotaList QuotaTemplateListSorted = new QuotaList();
            for (int i = 0; i < QuotaTemplateList.Count; i++)
            {
                QuotaTemplateListSorted.Add((Quota)QuotaTemplateList[i]);
            }

            return QuotaTemplateListSorted;
        }

        /// <summary>
        /// Leaves the description empty when nothing is selected or when the lookup fails.
        /// </summary>
        private void SetDetailsForSelectedItem()
        {
            string FDescription = "";

            if (!(this.TemplateBox.SelectedIndex < 0))
            {
                // Retrieves the key of the selected template
                string iKey = TemplateBox.SelectedValue;

                // The four-letter access prefix is removed so GetDescription receives the bare
                // quota key.
                if ((iKey.IndexOf("READ") == 0) || (iKey.IndexOf("FULL") == 0) || (iKey.IndexOf("NOAC") == 0))
                {
                    iKey = iKey.Substring(4, iKey.Length - 4);
                }
                // Any exception from GetDescription is ignored and the description box is cleared.
                try
                {
                    // Retrieves the description of that template
                    FDescription = this.oQuotaAccess.GetDescription(iKey);
                }
                catch (Exception)
                {
                }
            }
            this.txtDescription.Text = FDescription;
        }

        /// <summary>
        /// Order matters: the rebuild restores the old selection first, then
        /// SelectNewlyAddedFavoriteList overrides it with the new template before the description
        /// and buttons are updated.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            PopulateList(true);
            SelectNewlyAddedFavoriteList();
            SetDetailsForSelectedItem();
            EnableAndDisableButtons();
        }
        /// <summary>
        /// This function will make sure the newly added template is selected.  There
        /// will only be a new key in Session["favoriteListNewListKey"] when a new item is added.
        /// </summary>
        private void SelectNewlyAddedFavoriteList()
        {
            // If the session object is null, there is nothing to do.
            if (Session["favoriteListNewListKey"] != null)
            {
                // Unset user's manual selected index
                this.TemplateBox.SelectedIndex = -1;

                // index counts every item, so newFavoriteListIndex ends as the position of the
                // last item whose bare key matches the session key.
                string temp = "";
                int index = 0;
                int newFavoriteListIndex = -1;
                foreach (ListItem item in TemplateBox.Items)
                {
                    temp = item.Value; // This temporary variable holds the key of the read only or full write
                    if ((temp.IndexOf("READ") == 0) || (temp.IndexOf("FULL") == 0) || (temp.IndexOf("NOAC") == 0))
                    {
                        temp = temp.Substring(4, temp.Length - 4);
                    }

                    // Keys are compared after the four-letter prefix is stripped, because the
                    // session value holds the bare key.
                    if (temp == Session["favoriteListNewListKey"] as string)
                    {
                        newFavoriteListIndex = index;
                    }
                    index++;
                }
                // When no item matches, the first item is selected so the list still has a
                // selection.
                if (newFavoriteListIndex > -1)
                {
                    TemplateBox.Items[newFavoriteListIndex].Selected = true;
                }
                else if (TemplateBox.Items.Count > 0)
                {
                    TemplateBox.SelectedIndex = 0;
                }

                // We don't need this anymore.  Because we don't want the key
                // sticking around if we decide to edit the template after
                // adding it.
                Session.Remove("favoriteListNewListKey");
            }
        }

        /// <summary>
        /// Runs after the properties dialog returns something other than canceled; rebuilding picks
        /// up name or access changes while keeping the same template selected.
        /// </summary>
        private void PropertiesButton_Click(object sender, System.EventArgs e)
        {
            if (-1 < this.TemplateBox.SelectedIndex)
            {
                PopulateList(true);
            }
        }

        /// <summary>
        /// The server delete runs only after the client OnDeleteButtonClick call returned true.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Verify that an item is selected
            if (-1 < this.TemplateBox.SelectedIndex)
            {
                // Get the selected iKey
                string iKey = this.TemplateBox.SelectedValue;

                if ((iKey.IndexOf("READ") == 0) || (iKey.IndexOf("FULL") == 0) || (iKey.IndexOf("NOAC") == 0))
                {
                    iKey = iKey.Substring(4, iKey.Length - 4);
                }
                // Delete the template

                this.oQuotaAccess.Delete(iKey);
                // Setting SelectedValue to null clears the selection, so the rebuild below finds
                // an empty saved value and falls back to the default selection.
                TemplateBox.SelectedValue = null;
                // Reload the current list- with the prev. selection index
                PopulateList(true);
                // Description and button state are refreshed because the deleted template may have
                // been the last one in the list.
                SetDetailsForSelectedItem();
                EnableAndDisableButtons();
            }
        }

        /// <summary>
        /// By the time this runs, Page_Load has already shown the description for the new
        /// selection; the rebuild refreshes the items while keeping that selection.
        /// </summary>
        private void TemplateBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PopulateList(true);
        }
        #endregion Events
    }
}
