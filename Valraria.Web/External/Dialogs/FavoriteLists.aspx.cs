/*
 * Runs a modal dialog that lists the user's favorite lists, shows the entry count and description
 * of the selected list, and lets the user add, overwrite, delete, open properties for or retrieve
 * a list. Every request starts in Page_Load, which builds the list-access object from session
 * values and registers the client scripts. The list box is filled from the store only on the first
 * load; later postbacks keep the view-state items until a button handler rebinds them through
 * PopulateList(true). The dialog ends through CloseWindow, which hands a result string back to the
 * opener.
 */
using ASP;
using System;
using System.Collections;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

namespace Valraria.External.Dialogs {
    /// <summary>
    /// IRequiresSessionState gives the page read and write access to session state, which every
    /// handler depends on for the login, the address-book master and the selected keys.
    /// </summary>
    public class FavoriteLists : System.Web.UI.Page, IRequiresSessionState {
        
        /// <summary>
        /// Starting value for the default-selection scan in PopulateList: an item replaces it only
        /// if its text compares greater than this long run of Z's.
        /// </summary>
        private const string SelectionSentinel = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
        
        /// <summary>
        /// hidSelectedValues control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// FavoriteListBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ListBox FavoriteListBox;
        
        /// <summary>
        /// Table4 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table4;
        
        /// <summary>
        /// Table3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table3;
        
        /// <summary>
        /// Table6 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table6;
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// Label3 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label3;
        
        /// <summary>
        /// txtEntries control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtEntries;
        
        /// <summary>
        /// Label4 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label4;
        
        /// <summary>
        /// txtDescription control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        
        /// <summary>
        /// Table8 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table8;
        
        /// <summary>
        /// Table7 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table7;
        
        /// <summary>
        /// AddButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button AddButton;
        
        /// <summary>
        /// SaveButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button SaveButton;
        
        /// <summary>
        /// RetrieveButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button RetrieveButton;
        
        /// <summary>
        /// PropertiesButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button PropertiesButton;
        
        /// <summary>
        /// DeleteButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button DeleteButton;
        
        /// <summary>
        /// CloseButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button CloseButton;
        
        /// <summary>
        /// Table2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table2;
        
        /// <summary>
        /// Table999 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Table Table999;
        
        /// <summary>
        /// FavListsForm control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm FavListsForm;
        
        /// <summary>
        /// Both are rebuilt from session on every request by DoGeneralSettingsOnLoad, which runs in
        /// Page_Load before any click handler uses them.
        /// </summary>
        private AddressBookMaster addressBookMaster;
        private FavoriteListAccess oFavoriteListAccess;
        
        /// <summary>
        /// Returns false when the session can't supply what the page needs, after telling the
        /// client to close the window with "sessionexpired" or "exception"; Page_Load then skips
        /// filling the list.
        /// </summary>
        private bool DoGeneralSettingsOnLoad() {
            try {
                // A missing session entry makes ToString throw, which lands in the general catch
                // and closes the window with "exception".
                string loginString = Session["loginString"].ToString();
                addressBookMaster = (AddressBookMaster)Session["maxAb"];
                oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess(loginString);
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                
                // allowPostback returns its argument; when it is false under IE (document.all), it
                // also clears event.returnValue so the button's click is cancelled and no postback
                // happens.
                string allowPostbackScript = "<script>\r\n\t\t\t\t\tfunction allowPostback(v) {\r\n\t\t\t\t\t\tif (!v && document.all)\r\n\t\t\t\t\t\t\tevent.returnValue = false;\r\n\t\t\t\t\t\treturn v;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
                RegisterStartupScript("allowPostback", allowPostbackScript);
                
                // copySelectedValues reads a value from the opener window (passed in as
                // dialogArguments) and stores it in hidSelectedValues, so the selection travels
                // with the postback.
                string selectedValuesScript = "<script>\r\n\t\t\t\t\tfunction copySelectedValues() {\r\n\t\t\t\t\t\tvar callee = dialogArguments;\r\n\t\t\t\t\t\tvar myhidden = callee.document.getElementById('barabu_sks').value; \r\n\t\t\t\t\t\tdocument.getElementById('hidSelectedValues').value = myhidden;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
                RegisterStartupScript("selectedValues", selectedValuesScript);
                
                // escape() leaves '+' alone, and a '+' in a query string decodes to a space on the
                // server. Each '+' in the key is therefore turned into '&plus;' first. The search
                // resumes at i + 6, just past the six inserted characters, so the new '&' and ';'
                // are not rescanned.
                string encodeKeyScript = "<script>\r\n\t\t\t\t\tfunction encodeKeyForUrl(key){\r\n\t\t\t\t\t\tvar temp = key;\r\n\t\t\t\t\t\tvar i = temp.indexOf('+');\r\n\t\t\t\t\t\twhile(i > -1)\r\n\t\t\t\t\t\t{\r\n\t\t\t\t\t\t\ttemp = temp.replace('+', '&plus;');\r\n\t\t\t\t\t\t\ti = temp.indexOf('+', i + 6);\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\treturn escape(temp);\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
                RegisterStartupScript("encodeKeyForUrl", encodeKeyScript);
                
                // Both dialogs pass this window as their argument and allow the postback only when
                // the properties dialog returns something other than 'canceled' or undefined; the
                // PROP dialog also sends the encoded key of the current selection.
                string addDialogScript = "<script>\r\n\t\t\t\t\tfunction showADDDialog() {\r\n\t\t\t\t\t\tcopySelectedValues();\r\n\t\t\t\t\t\tresult = window.showModalDialog('../Dialogs/FavoriteListsProperties.aspx?mode=ADD', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:400px; dialogHeight:240px; ');\t\t\r\n\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n\t\t\t\t\t}</script>";
                string propDialogScript = "<script>\r\n\t\t\t\t\tfunction showPROPDialog() {\r\n\t\t\t\t\t\tkey = document.getElementById('FavoriteListBox').value;\r\n\t\t\t\t\t\tresult = window.showModalDialog('../Dialogs/FavoriteListsProperties.aspx?mode=PROP&key=' + encodeKeyForUrl(key), window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:400px; dialogHeight:240px; ');\t\t\r\n\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n\t\t\t\t\t}</script>";
                RegisterStartupScript("showADDDialog", addDialogScript);
                RegisterStartupScript("showPROPDialog", propDialogScript);
                
                // Each button's server Click handler runs only when its onclick script returns
                // true, that is, after a confirm or an accepted dialog.
                string deleteOnClick = "javascript: return allowPostback(confirm('Are you sure you want to delete the selected Favorite List?'));";
                string saveOnClick = "javascript: return allowPostback(confirm('Are you sure you want to update the selected Favorite List?'));";
                string addOnClick = "javascript: return showADDDialog();";
                string propertiesOnClick = "javascript: return showPROPDialog();";
                DeleteButton.Attributes.Add("onclick", deleteOnClick);
                SaveButton.Attributes.Add("onclick", saveOnClick);
                AddButton.Attributes.Add("onclick", addOnClick);
                PropertiesButton.Attributes.Add("onclick", propertiesOnClick);
            } catch (UnauthorizedAccessException) {
                StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
                return false;
            } catch (Exception) {
                StaticClasses.JavaScript.CloseWindow(this, "exception");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// With bRefresh set, the current selection is saved, the items are rebound from the store
        /// and that key is reselected. Otherwise the items are bound only on the first load, and on
        /// postbacks the view-state items are kept. When nothing is restored, a default item is
        /// chosen.
        /// </summary>
        private void PopulateList(bool bRefresh) {
            string selectedKey = "";
            if (bRefresh) {
                try {
                    // Returns an empty string when nothing is selected; any exception is ignored
                    // and also leaves the key empty.
                    selectedKey = FavoriteListBox.SelectedValue;
                } catch (Exception) {
                }
            }
            
            if (IsPostBack && !bRefresh) {
                return;
            }
            
            FavoriteListList lists = oFavoriteListAccess.ReadList();
            FavoriteListBox.DataSource = SortFavoriteListList(lists);
            FavoriteListBox.DataTextField = "DisplayName";
            FavoriteListBox.DataValueField = "Key";
            FavoriteListBox.DataBind();
            
            // Setting SelectedValue to a key no longer in the items throws, so this relies on the
            // saved key still being in the store.
            if (bRefresh && selectedKey.Length > 0) {
                FavoriteListBox.SelectedValue = selectedKey;
                return;
            }
            
            // Every item is deselected first. Only text that compares greater than the sentinel
            // replaces it. With items "Alpha" and "Beta", neither does, so selectedText stays the
            // sentinel and the first item is chosen below.
            string selectedText = SelectionSentinel;
            foreach (ListItem item in FavoriteListBox.Items) {
                item.Selected = false;
                if (item.Text.CompareTo(selectedText) > 0) {
                    selectedText = item.Text;
                }
            }
            
            if (selectedText.CompareTo(SelectionSentinel) != 0) {
                // selectedText was copied from an item's text, so FindByText finds that item.
                FavoriteListBox.Items.FindByText(selectedText).Selected = true;
                return;
            }
            
            if (FavoriteListBox.Items.Count > 0) {
                FavoriteListBox.Items[0].Selected = true;
            }
        }
        
        /// <summary>
        /// Runs on every request before the click handlers. SetDefaultButton is applied even when
        /// setup failed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (DoGeneralSettingsOnLoad()) {
                PopulateList(false);
                SetDetailsForSelectedFavoriteList();
                EnableAndDisableButtons();
            }
            StaticClasses.JavaScript.SetDefaultButton(this, RetrieveButton.ID);
        }
        
        /// <summary>
        /// Add and Close are not touched here, so they stay enabled even when the list is empty.
        /// </summary>
        private void EnableAndDisableButtons() {
            bool isEmpty = FavoriteListBox.Items.Count == 0;
            SaveButton.Enabled = !isEmpty;
            RetrieveButton.Enabled = !isEmpty;
            PropertiesButton.Enabled = !isEmpty;
            DeleteButton.Enabled = !isEmpty;
        }
        
        /// <summary>
        /// The handlers are attached before base.OnInit so they are in place before view state and
        /// postback events are processed.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            InitializeComponent();
            RetrieveButton.Click += new EventHandler(RetrieveButton_Click);
            CloseButton.Click += new EventHandler(CloseButton_Click);
            AddButton.Click += new EventHandler(AddButton_Click);
            SaveButton.Click += new EventHandler(SaveButton_Click);
            PropertiesButton.Click += new EventHandler(PropertiesButton_Click);
            DeleteButton.Click += new EventHandler(DeleteButton_Click);
            FavoriteListBox.SelectedIndexChanged += new EventHandler(FavoriteListBox_SelectedIndexChanged);
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
        }
        
        /// <summary>
        /// Records the key as recently used, sets a refresh flag and the search string in session,
        /// then closes the window with the key as its result. For key K1 the search string is
        /// "FLIST(K1)".
        /// </summary>
        private void RetrieveButton_Click(object sender, EventArgs e) {
            if (FavoriteListBox.SelectedIndex > -1) {
                oFavoriteListAccess.AddToRecentEntryList(FavoriteListBox.SelectedValue);
                Session["recentFavoriteListsRefresh"] = bool.TrueString;
                Session.Add("_ab_searchstring", string.Format("FLIST({0})", FavoriteListBox.SelectedValue));
                StaticClasses.JavaScript.CloseWindow(this, FavoriteListBox.SelectedValue);
            }
        }
        
        private void CloseButton_Click(object sender, EventArgs e) {
            StaticClasses.JavaScript.CloseWindow(this, "canceled");
        }
        
        /// <summary>
        /// Copies the lists into an ArrayList, sorts them with FavoriteListComparer, and rebuilds a
        /// FavoriteListList in that order. The original collection is not reordered.
        /// </summary>
        private FavoriteListList SortFavoriteListList(FavoriteListList fList) {
            ArrayList sorted = new ArrayList(fList);
            sorted.Sort(new FavoriteListComparer());
            FavoriteListList result = new FavoriteListList();
            for (int index = 0; index < sorted.Count; index++) {
                result.Add((FavoriteList)sorted[index]);
            }
            return result;
        }
        
        private void FavoriteListBox_SelectedIndexChanged(object sender, EventArgs e) {
            SetDetailsForSelectedFavoriteList();
        }
        
        /// <summary>
        /// Shows "Unknown" entries and an empty description when nothing is selected. Each lookup
        /// fails on its own, so a failed count still lets the description show, and the reverse.
        /// </summary>
        private void SetDetailsForSelectedFavoriteList() {
            string entries = "Unknown";
            string description = "";
            if (FavoriteListBox.SelectedIndex > -1) {
                string key = FavoriteListBox.SelectedValue.ToString();
                try {
                    entries = oFavoriteListAccess.GetNumberOfVisibleEntries(key).ToString();
                } catch (Exception) {
                }
                try {
                    description = oFavoriteListAccess.GetDescription(key);
                } catch (Exception) {
                }
            }
            txtEntries.Text = entries;
            txtDescription.Text = description;
        }
        
        /// <summary>
        /// Writes nothing itself. It reloads the lists from the store so that anything created
        /// while the dialog was open appears, keeps the current selection and refreshes the details
        /// and buttons.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e) {
            PopulateList(true);
            SetDetailsForSelectedFavoriteList();
            EnableAndDisableButtons();
        }
        
        /// <summary>
        /// Overwrites the selected list. It reads the list's name, owner and description, deletes
        /// it, inserts a new list with the same name and owner, and fills it with the address-book
        /// keys held in session. The list therefore gets a new key.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e) {
            if (FavoriteListBox.SelectedIndex > -1) {
                string name = "";
                string description = "";
                string owner = "";
                FavoriteListList lists = oFavoriteListAccess.ReadList();
                foreach (FavoriteList list in lists) {
                    // If no stored list matches the key, name, owner and description stay empty
                    // and the new list is created with those empty values.
                    if (list.Key.CompareTo(FavoriteListBox.SelectedValue) == 0) {
                        name = list.Name.ToString();
                        owner = list.Owner.ToString();
                        description = oFavoriteListAccess.GetDescription(list.Key);
                        break;
                    }
                }
                
                oFavoriteListAccess.Delete(FavoriteListBox.SelectedValue);
                
                FavoriteList newList = new FavoriteList();
                newList.Name.Value = name;
                newList.Owner.Value = owner;
                oFavoriteListAccess.Insert(newList);
                // newList.Key is read only after Insert, and the code treats it as the stored
                // list's key from then on.
                oFavoriteListAccess.SetDescription(newList.Key, description);
                
                ArrayList keys = SessionVars.GetArrayListOfAddressBookKeys(Session);
                oFavoriteListAccess.AddEntriesToFavoriteList(newList.Key, keys);
                // The new key is selected once the rebind has added it to the items.
                FavoriteListBox.SelectedValue = null;
                PopulateList(true);
                FavoriteListBox.SelectedValue = newList.Key;
                SetDetailsForSelectedFavoriteList();
            }
        }
        
        /// <summary>
        /// Only rebinds the items, keeping the current selection. The details shown are the ones
        /// Page_Load set earlier in this request.
        /// </summary>
        private void PropertiesButton_Click(object sender, EventArgs e) {
            if (FavoriteListBox.SelectedIndex > -1) {
                PopulateList(true);
            }
        }
        
        private void DeleteButton_Click(object sender, EventArgs e) {
            if (FavoriteListBox.SelectedIndex > -1) {
                oFavoriteListAccess.Delete(FavoriteListBox.SelectedValue);
                // Clearing the selection stops PopulateList from restoring the deleted key, which
                // is no longer in the items. PopulateList then picks a default item, or none if
                // the list is now empty, and the buttons are updated to match.
                FavoriteListBox.SelectedValue = null;
                PopulateList(true);
                SetDetailsForSelectedFavoriteList();
                EnableAndDisableButtons();
            }
        }
        
        public FavoriteLists() {
        }
    }
}
