/*
 * Runs a dialog page for adding, modifying or viewing one item in the phone-subject lookup table,
 * which is a user-defined field on address book entries. OnInit loads localized strings from the
 * session's resource manager. Page_Load reads the query string, checks the session, builds
 * data-access objects from the session's AddressBookMaster and login string, and finds the
 * phone-subject field's key by its fixed ID. On first load the controls are filled from the
 * matching table item. The OK click validates the name, then inserts or updates the item and
 * closes the window.
 */
namespace Valraria.Employee.Dialogs.PhoneDialer
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Web.Profile;
    using ASP;

    using System.Globalization;

    using Valraria.Employee.StaticClasses;

    using Valraria.Administrator;
    using Valraria.Data;
    using Valraria.Data.Exceptions;

    public class SubjectProperties : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Protected control fields are bound by ASP.NET to the server controls with the same IDs
        /// in the page markup.
        /// </summary>
        protected HtmlGenericControl pageTitle;
        protected Panel panelExpiredSession;
        protected TableCell tcDetails;
        protected Label lblItem;
        protected TextBox txtItem;
        protected Label lblCreator;
        protected TextBox txtCreator;
        protected TableCell TableCell1;
        protected Label lblRequestedBy;
        protected DropDownList ddlRequestedBy;
        protected TableCell TableCell5;
        protected Table Table1;
        protected Panel panelAddMod;
        protected TableCell tcCreationDetails;
        protected Label lblDateCreated;
        protected TableCell TableCell2;
        protected TextBox txtDateCreated;
        protected TableCell TableCell6;
        protected Label lblTimeCreated;
        protected TableCell TableCell3;
        protected TextBox txtTimeCreated;
        protected TableCell TableCell7;
        protected Label lblCreator2;
        protected TableCell TableCell4;
        protected TextBox txtCreator2;
        protected TableCell TableCell8;
        protected Table Table2;
        protected Panel panelProp;
        protected Button btnOK;
        protected Button btnCancel;
        protected HtmlForm Form1;

        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)(base.Context.Profile); }
        }
        protected new global_asax ApplicationInstance
        {
            get { return (global_asax)(base.Context.ApplicationInstance); }
        }
    
        protected string interfaceStringSessionTimeout = "";	
        protected string interfaceStringSessionExpired = "";
        protected string interfaceStringExpireReason = "";	
    
        private void SetInterfaceStrings()
        {
            //// set interface strings ////
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
                return;
            interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
            interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

            this.tcDetails.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_ITEM_DETAILS");
            this.lblItem.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_ITEM");
            this.lblCreator.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_CREATOR");
            this.lblRequestedBy.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_REQUESTED_BY");
            this.tcCreationDetails.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_CREATION_DETAILS");
            this.lblDateCreated.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_DATE_CREATED");
            this.lblTimeCreated.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_TIME_CREATED");
            this.lblCreator2.Text = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_CREATOR");
            this.btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        	// Each row pairs a JavaScript variable name with a resource key. The builder writes a
        	// client script that defines that variable with the localized text.
        	string[,] jsstrings = {
	            { "JSS_MsgEmailCopyAsMainAddr", "MSG_EMAIL_COPYASMAINADDR" }
        	};
        	JSStringBuilder JSStrBldr = new JSStringBuilder(jsstrings);
        	// The fixed key "__JSSTRING_SCRIPT__" means the block is registered only once per
        	// page.
        	Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", JSStrBldr.GetGeneratedString(m_StrResMgr, true));
        }

        private enum DialogMode { Add, Modify, Properties };

        /// <summary>
        /// Matches the signature of the five UdfAccess read methods, so ReadUdfSetup can try them
        /// in turn from one array.
        /// </summary>
        private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);

        // Page Vars
        private string loginString;
        private AddressBookMaster abMaster;
        private OptionAccess optAccess;
        private DetailFieldAccess dfAccess;
        private UserAccess uAccess;
        private User currentUser;

        // query string parameters		
        private DialogMode mode;
        private string itemKey;

        /// <summary>
        /// ID used to find the phone-subject field among the address book entry field definitions.
        /// Its key is then used for every read, insert and update.
        /// </summary>
        private const int PHONE_SUBJECT_ID = 60003;

        private string phoneSubjectUDFKey;

        private bool HasSessionExpired()
        {
            // A session counts as expired when it is new or lacks the login string or the
            // AddressBookMaster. Callers must return at once, because later steps cast these
            // values.
            if ((Session.IsNewSession) || (Session["loginString"] == null) || (Session["maxAb"] == null))
            {
                panelExpiredSession.Visible = true;
                return true;
            }
            return false;
        }

        private StrResourceMgr m_StrResMgr;

        protected void Page_Load(object sender, System.EventArgs e)
		{						
			// Must run before the title is chosen, since the title depends on mode.
			RequestParameters();	// get and and store off qs parameters						

            //page title
            if (!IsPostBack && m_StrResMgr != null)
            {
                if (mode == DialogMode.Add)
                {
                    this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_TITLE_ADD");
                }
                else if (mode == DialogMode.Modify)
                {
                    this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_TITLE_MODIFY");
                }
                else
                {
                    this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_SUBJECT_PROPERTIES_TITLE_PROPERTIES");
                }
            }

			if (HasSessionExpired())
			{
				return;
			}

			// grab session variables and do global assignments
			abMaster = (AddressBookMaster)(Session["maxAb"]);
			loginString = Session["loginString"].ToString();				// login string

			optAccess = abMaster.CreateOptionAccess(loginString);
			// Gives the option access the cached sorted user list from earlier requests, then
			// stores its list back, so later requests can reuse it.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			dfAccess = abMaster.CreateDetailFieldAccess(loginString);
			uAccess = abMaster.CreateUserAccess(loginString);
			currentUser = (User)Session["loggedInUser"];

            // A new AbEntry is created only to get the key of the address book entry type. Its
            // definitions are then searched for the phone-subject field.
            UdfDefinitionList udfDefListAbEntry = this.dfAccess.ReadUdfDefinitionAndUdfList((new AbEntry()).Key, true);
            MyUdf myPhoneSubject = UdfManager.GetMyUdfByID(udfDefListAbEntry, PHONE_SUBJECT_ID);
            this.phoneSubjectUDFKey = myPhoneSubject.Key;

            if (!IsPostBack)
			{
				if (mode == DialogMode.Add || mode == DialogMode.Modify)
				{
                    this.PopulateFields();
				}
				else
				{
					// Properties mode hides the editable panel and shows the read-only creation
					// details instead.
					panelAddMod.Visible = false;
					panelProp.Visible = true;

                    this.PopulateFields();
                }
			}
		}

		private void RequestParameters()
		{
			// use the default (properties of existing item) for invalid strings

			try
			{
				// The value is upper-cased, so "add", "Add" and "ADD" all select Add. "MOD"
				// selects Modify, and any other value selects Properties.
				string format = Request["mode"].ToString().ToUpper();
				if (format == "ADD")
					mode = DialogMode.Add;
				else if (format == "MOD")
					mode = DialogMode.Modify;
				else
					mode = DialogMode.Properties;
			}
			catch
			{
			}


			try
			{
				// A missing "key" parameter makes ToString throw, so itemKey becomes empty and
				// PopulateFields skips the item lookup.
				itemKey = Request["key"].ToString();
			}
			catch
			{
				itemKey = "";
			}
		}


		private void PopulateFields()
		{
			if(mode == DialogMode.Add)
			{
                UdfSetupTableItem tempItem = new UdfSetupTableItem();

                // A new item's RequestedBy is set to the current user so that the drop-down opens
                // with that user selected.
                tempItem.RequestedBy.Value = currentUser.Key;

				this.txtCreator.Text = Server.HtmlEncode(currentUser.DisplayName);
                this.BindDropDownToUserField(this.ddlRequestedBy, tempItem.RequestedBy, true);

            }
			else
			{
				// populate fields in 'properties box' 
				if (!string.IsNullOrEmpty(itemKey))
				{
                    UdfSetupTable table = (UdfSetupTable)this.ReadUdfSetup(this.phoneSubjectUDFKey);
                    foreach (UdfSetupTableItem item in table.Items)
                    {
                        // Items are matched by key, and the loop stops at the first match. If no
                        // item matches, the fields stay blank.
                        if (item.Key == itemKey)
                        {
                            if (mode == DialogMode.Modify)
							{
                                this.txtItem.Text = item.Name.Value;
                                this.txtCreator.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, uAccess, item.Creator.Value));

                                this.BindDropDownToUserField(this.ddlRequestedBy, item.RequestedBy, true);
							}
							else
							{
                                this.txtDateCreated.Text = MaxData.ParseMxDateToLongDate(item.CreationDate);
                                // The stored time string is parsed with the invariant culture and
                                // then shown as a short time in the current culture.
                                this.txtTimeCreated.Text = DateTime.Parse(item.CreationDate.TimeValue, System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();
                                this.txtCreator2.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, uAccess, item.Creator.Value));
                            }
                            break;
                        }
                    }
				}
			}
		}

        private UdfSetup ReadUdfSetup(string UdfSetupKey)
        {
            UdfAccess udfAccess = this.abMaster.CreateUdfAccess((string)Session["loginString"]);

            // The setup is searched for in the lists for address book entries, cases,
            // opportunities, campaigns and users, in that order.
            ReadSomeUdfSetupList[] readUdfListArray = new ReadSomeUdfSetupList[] { udfAccess.ReadAbEntryUdfSetupList, udfAccess.ReadCSCaseUdfSetupList, udfAccess.ReadOpportunityUdfSetupList, udfAccess.ReadCampaignUdfSetupList, udfAccess.ReadUserUdfSetupList };
            UdfSetupList list = null;

            int i = 0;
            while (true)
            { // essentially do/while (i < readUdfList.Length) and (i == 0 or list.Count == 0)
                list = readUdfListArray[i](Search.KEY(UdfSetupKey), true);
                i++;

                // The loop stops at the first list that is not empty, or after the last reader.
                // For example, a key found only among case fields stops it after the second call
                // with i equal to 2. A key found nowhere runs all five calls and returns null.
                if (!(i < readUdfListArray.Length && list.Count == 0))
                {
                    break;
                }
            }

            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }		

		private void BindDropDownToUserField(DropDownList ddl, MxString userField, bool includeEmptyItem)
		{
			string userKey = userField.Value;
			bool userSelected = false;

			// get user accounts
			this.uAccess = this.abMaster.CreateUserAccess((string)Session["loginString"]);
			OptionAccess optionAccess = this.abMaster.CreateOptionAccess((string)Session["loginString"]);

			// An empty first entry is always added, so the selection can be cleared and an empty
			// userKey still has a match.
			ddl.Items.Add(new ListItem("", ""));

			// add the users that can login
			foreach (User user in optionAccess.GetAllUsersLight())
			{
				// Only real accounts with at least one of the four login rights are listed. The
				// two system accounts are skipped by UserId.
				if (user.UserId.ToString() != "EMAILUSER" && user.UserId.ToString() != "WEBUSER")
				{
					if (user.Rights.AllowPortalLogin.Value ||
					   user.Rights.AllowValrariaLogin.Value ||
					   user.Rights.AllowWirelessLogin.Value ||
					   user.Rights.AllowWirelessLoginLite.Value
					   )
					{
						ddl.Items.Add(new ListItem(user.DisplayName, user.Key));

						if (user.Key.CompareTo(userKey) == 0)
						{
							userSelected = true;
						}
					}
				}
			}

			// If the stored user is not among the listed accounts, that user is read by key and
			// appended so the saved value stays visible. Any failure in that read, such as an
			// empty result, resets userKey to "" and selects the blank entry.
			if (!userSelected)
			{	// add any users that may have been deleted
                Valraria.Data.User deletedUser;
				try
				{
                    deletedUser = this.uAccess.ReadListLight(MxSearchString.MakeKEY(userKey))[0];
                    ddl.Items.Add(new ListItem(deletedUser.DisplayName, deletedUser.Key));
				}
                catch (Exception)
                {
                    userKey = "";
                }
            }

            ddl.SelectedValue = userKey;
		}


		override protected void OnInit(EventArgs e)
		{
			// Must run before Page_Load because it sets m_StrResMgr. An expired session has no
			// resource manager, and the strings are then left unset.
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
            // The Click handlers are attached during init so they exist before ASP.NET raises
            // postback events.
            btnOK.Click += new EventHandler(this.btnOK_Click);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
        }

		#region Web Form Designer generated code
		private void InitializeComponent()
		{

		}
		#endregion

        private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired())
			{
				return;
			}

			// In Add mode the new item's own key is passed to ValidateInput. It matches no
			// existing key, so any trimmed name that duplicates an existing one is rejected.
			if (mode == DialogMode.Add)
			{
                UdfSetupTableItem item = new UdfSetupTableItem();

                if (this.ValidateInput(item.Key))
                {
                    item.Name.Value = txtItem.Text;
                    item.RequestedBy.Value = ddlRequestedBy.SelectedValue;
                    item.IsInactive.Value = false;

                    // The item is passed by reference, so values the insert sets on it, such as
                    // its key, come back to this object.
                    this.dfAccess.UdfSetupTableItemInsert(this.phoneSubjectUDFKey, ref item);

                    //refresh the subjects tab so the newly added subject can now appear in the subject list    					 
                    JavaScript.CloseWindow(this, "1");
                }
			}
			else if (mode == DialogMode.Modify)
			{
				if (!string.IsNullOrEmpty(itemKey))
				{
                    
                    UdfSetupTable table = (UdfSetupTable)this.ReadUdfSetup(this.phoneSubjectUDFKey);
                    foreach (UdfSetupTableItem currentItem in table.Items)
                    {
                        if (currentItem.Key == itemKey)
                        {
                            // The table is reread from storage here, so the name check in
                            // ValidateInput sees the current items, including any added since the
                            // dialog opened.
                            UdfSetupTableItem item = currentItem;

                            // A failed check has already shown an alert, so breaking out leaves
                            // the dialog open with the user's input.
                            if (!this.ValidateInput(item.Key))
                            {
                                break;
                            }

                            item.Name.Value = txtItem.Text;
                            item.RequestedBy.Value = ddlRequestedBy.SelectedValue;

                            this.dfAccess.UdfSetupTableItemUpdate(this.phoneSubjectUDFKey, ref item);

                            //refresh the subjects tab so the modified subject can now appear in the subject list		
                            JavaScript.CloseWindow(this, "1");                            
                            break;
                        }
                    }
				}
			}
			else
			{
				JavaScript.CloseWindow(this,"0");
			}
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (HasSessionExpired())
			{
				return;
			}

			JavaScript.CloseWindow(this,"0");
		}

        private bool ValidateInput(string itemKey)
        {
            // The name is required and may be at most 79 characters. An empty box fails the first
            // check, and 80 characters fail the second.
            if (this.txtItem.Text == string.Empty)
			{
				SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_SUBJECT_PROPERTIES_ITEM_REQUIRED"));
				return false;
            }
            else if (this.txtItem.Text.Length > 79)
            {
                SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_SUBJECT_PROPERTIES_ITEM_TOO_LONG"));
                return false;
            }

            UdfSetupTable table = (UdfSetupTable) this.ReadUdfSetup(this.phoneSubjectUDFKey);
            foreach (UdfSetupTableItem item in table.Items)
            {
                // Both names are trimmed before comparing, so "Billing " clashes with "Billing". A
                // match on the item's own key is allowed, which lets a Modify save keep its
                // unchanged name.
                if (this.txtItem.Text.Trim().CompareTo(item.Name.Value.Trim()) == 0)
                {
                    if (item.Key != itemKey)
                    {
                        SessionVars.Alert(this, string.Format(this.m_StrResMgr.GetString(-1, "MSG_SUBJECT_PROPERTIES_ITEM_EXISTS"), this.txtItem.Text));
                        return false;
                    }
                }
            }

            return true;
        }
	}
}
