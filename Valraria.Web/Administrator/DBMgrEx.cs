/*
 * Adds an address book for an administrator, either by creating a new database or by adopting an
 * existing one, using database administrator credentials kept in session state. A MultiView
 * switches among three panels: the entry form, a login panel for address book credentials, and a
 * question panel. State that must survive a postback is kept in hidden fields rather than members,
 * because each click is a new request with a fresh page instance; this covers which panel asked a
 * question, which task to resume, and the location, database and name produced by the first step.
 * Creation runs in two steps: first the database is made or adopted, then the address book is
 * initialized. Every successful path and every cancel clears the session and redirects to the
 * portal start page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Portal.Shared;
using Resources;

namespace Valraria.Administrator
{
    /// <summary>
    /// The markup binds the controls to these protected fields by ID; the only member the page
    /// fills itself is the string resource manager read from session.
    /// </summary>
    public class DBMgrEx : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlTitle	pageTitle;
		protected System.Web.UI.WebControls.Image logoImage;
		protected System.Web.UI.WebControls.Label Label2;
        protected Valraria.Web.UI.ImageLinkButton      btnDBMNewSave;
        protected Valraria.Web.UI.ImageLinkButton      btnDBMNewCancel;
        protected System.Web.UI.WebControls.Label       lblDBNewHeading;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox txtDBMNewName;
        protected System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewABName;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.TextBox txtDBMNewDbName;
        protected System.Web.UI.WebControls.DropDownList ddlDBMNewAddrBook;
        protected System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewDbName;
        protected System.Web.UI.WebControls.RegularExpressionValidator revDBMNewDbName;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.DropDownList ddlDBMNewDbCollations;
        protected System.Web.UI.WebControls.RequiredFieldValidator vrfDBMNewCol;
        protected System.Web.UI.WebControls.RadioButton rdDBMNewCreate;
        protected System.Web.UI.WebControls.RadioButton rdDBMNewEmploy;
        protected System.Web.UI.WebControls.ValidationSummary vsmDBMNew;
        protected System.Web.UI.WebControls.CustomValidator vcmDBMNewExtra;
		protected System.Web.UI.WebControls.View vueNewAB;
		protected System.Web.UI.WebControls.Label Label3;
        protected Valraria.Web.UI.ImageLinkButton btnDBMLoginABOK;
        protected Valraria.Web.UI.ImageLinkButton btnDBMLoginABCancel;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.TextBox txtDBMLoginABName;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.TextBox txtDBMLoginABUserID;
        protected System.Web.UI.WebControls.RequiredFieldValidator vrfLoginABId;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.TextBox txtDBMLoginABPwd;
        protected System.Web.UI.WebControls.RequiredFieldValidator vrfLoginABPwd;
        protected System.Web.UI.WebControls.ValidationSummary vsmLoginAB;
        protected System.Web.UI.WebControls.CustomValidator vcmDBMLoginABExtra;
		protected System.Web.UI.WebControls.View vueLoginAB;
		protected System.Web.UI.WebControls.Label Label5;
        protected Valraria.Web.UI.ImageLinkButton btnDBMMsgOK;
        protected Valraria.Web.UI.ImageLinkButton btnDBMMsgCancel;
        protected System.Web.UI.WebControls.Label lblDBMMsg;
        /// <summary>
        /// These three fields record the kind of question shown, the ID of the view that asked it
        /// and the task to resume, so the message button handlers can act on a later postback.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdfDBMMsgType;
        protected System.Web.UI.WebControls.HiddenField hdfDBMMsgCallerID;
        protected System.Web.UI.WebControls.HiddenField hdfDBMMsgTaskID;
        /// <summary>
        /// hdfCmdArg01 to hdfCmdArg04 hold, in order, the location returned by the create or employ
        /// call, the database name, "0" for the create path or "1" for the employ path, and the
        /// address book name; the login panel reads them back to retry initialization.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdfCmdArg01;
        protected System.Web.UI.WebControls.HiddenField hdfCmdArg02;
        protected System.Web.UI.WebControls.HiddenField hdfCmdArg03;
        protected System.Web.UI.WebControls.HiddenField hdfCmdArg04;
		protected System.Web.UI.WebControls.View vueMessage;
		protected System.Web.UI.WebControls.MultiView mtvDBMgr;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Read from session on every load and kept only for the life of this request.
        /// </summary>
        private StrResourceMgr  m_StrResMgr;

		/// <summary>
		/// Typed access to the request's profile and application objects; the casts throw
		/// InvalidCastException if the runtime objects are of other types.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

        /// <summary>
        /// Applies localized captions and validator messages. Page_Load calls it on every request,
        /// postbacks included, so the fixed captions that ShowMessagePage sets last only for the
        /// response that shows the question.
        /// </summary>
        private void	SetInterfaceStrings()
        {
			pageTitle.Text			= Internal.GEN_PORTAL_PAGE_TITLE;

            btnDBMNewSave.Text            = ValrariaAdministrator.GEN_BTN_SAVE;
            btnDBMNewCancel.Text          = ValrariaAdministrator.GEN_BTN_CANCEL;
            lblDBNewHeading.Text                        = ValrariaAdministrator.FLD_DBM_ADD_NEW_AB;
            Label4.Text                                 = ValrariaAdministrator.FLD_DBM_AB_NAME;
            Label11.Text                                = ValrariaAdministrator.FLD_DBM_DB_NAME;
            Label12.Text                                = ValrariaAdministrator.FLD_DBM_DB_COLLATION;
            rdDBMNewCreate.Text                         = ValrariaAdministrator.FLD_DBM_CREATE_MAX_DB;
            rdDBMNewEmploy.Text                         = ValrariaAdministrator.FLD_DBM_EMPLOY_EXISTING_MAX_DB;

            btnDBMLoginABOK.Text          = ValrariaAdministrator.GEN_BTN_OK;
            btnDBMLoginABCancel.Text      = ValrariaAdministrator.GEN_BTN_CANCEL;
            Label1.Text                                 = ValrariaAdministrator.GEN_DBM_LOGIN_AB;
            Label13.Text                                = ValrariaAdministrator.FLD_LOGIN_AB;
            Label14.Text                                = ValrariaAdministrator.FLD_LOGIN_USERID;
            Label15.Text                                = ValrariaAdministrator.FLD_LOGIN_PSWD;

            btnDBMMsgOK.Text              = ValrariaAdministrator.GEN_BTN_OK;
            btnDBMMsgCancel.Text          = ValrariaAdministrator.GEN_BTN_CANCEL;

            vrfDBMNewABName.ErrorMessage                = ValrariaAdministrator.MSG_INVALID_AB_NAME;
            vrfDBMNewDbName.ErrorMessage                = ValrariaAdministrator.MSG_INVALID_DB_NAME;
            revDBMNewDbName.ErrorMessage                = ValrariaAdministrator.MSG_INVALID_DB_NAME;
            vrfDBMNewCol.ErrorMessage                   = ValrariaAdministrator.MSG_INVALID_AB_NAME;
            vrfLoginABId.ErrorMessage                   = ValrariaAdministrator.MSG_INVALID_USERID;
            vrfLoginABPwd.ErrorMessage                  = ValrariaAdministrator.MSG_INVALID_PSWD;

        }

		protected void Page_Load(object sender, EventArgs e)
		{
            m_StrResMgr             = (StrResourceMgr)Session["StringResourceManager"];

            SetInterfaceStrings();
            
			// Nothing below works without the administrator credentials in session.
			// GeneralCancelCmd redirects, and the one-argument Response.Redirect ends the
			// response, so the initialization below never runs when these values are missing.
			if (null == Session["DBAdminUser"] || null == Session["DBAdminPwd"])
            {
                GeneralCancelCmd();
            }

            // Lists and defaults are filled only on the first request; on postbacks the controls
            // keep their values and selection through view state, which the click handlers rely
            // on.
            if (!IsPostBack)
			{
                InitPage_DBMLoginAB();
                InitPage_DBMMessage();
                InitPage_DBMNew();
			}
		}

        /// <summary>
        /// Fills the form: existing databases come from AddressBookMaster.GetDBList and collations
        /// from AddressBookMaster.GetSupportedDBCollations, then the radio handler runs once to
        /// choose which name control is shown.
        /// </summary>
        private void InitPage_DBMNew()
        {
            StringCollection  dbIdxList       = null;
            StringCollection  dbNameList      = null;

            ArrayList  addrbookList = new ArrayList();

            // The names offered for employing come from the second list that GetDBList fills.
            AddressBookMaster.GetDBList("", Session["DBAdminUser"].ToString(), Session["DBAdminPwd"].ToString(),
                    ref dbIdxList, ref dbNameList);
            foreach (String tmpAddrBook in dbNameList)
            {
                addrbookList.Add(tmpAddrBook);
            }
            // Copying into an ArrayList lets the names be sorted with the default string comparer
            // before binding.
            addrbookList.Sort();
            ddlDBMNewAddrBook.DataSource    = addrbookList;
            ddlDBMNewAddrBook.DataBind();

            ddlDBMNewDbCollations.DataSource= AddressBookMaster.GetSupportedDBCollations();
            ddlDBMNewDbCollations.DataBind();

            // Called directly, with the Create radio as sender, so the initial visibility matches
            // the checked radio; no CheckedChanged event fires on the first request.
            rdDBMNewCreateEmploy_CheckedChanged(rdDBMNewCreate, EventArgs.Empty);

            Editions.eEditions Edition = Editions.getEdition(Session);
            // For the MaxPartnerCloud edition only creating is offered; hiding the Employ radio
            // leaves just the create path.
            if (Editions.eEditions.MaxPartnerCloud == Edition)
            {
                rdDBMNewEmploy.Visible = false;
            }
            SetFocus(txtDBMNewName);
        }

        /// <summary>
        /// Shows the free-text database name when creating and the list of existing databases when
        /// employing. On switching to employ, both the address book name and the hidden database
        /// name are filled from the selected database.
        /// </summary>
        protected void rdDBMNewCreateEmploy_CheckedChanged(object sender, EventArgs e)
        {
            if (rdDBMNewCreate.Checked)
            {
                txtDBMNewDbName.Visible     = true;
                ddlDBMNewAddrBook.Visible   = false;
            }
            else
            {
                txtDBMNewDbName.Visible     = false;
                ddlDBMNewAddrBook.Visible   = true;
                txtDBMNewName.Text = txtDBMNewDbName.Text = ddlDBMNewAddrBook.SelectedValue;
            }
        }

        protected void ddlDBMNewAddrBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list has no selection; both names are then cleared
            // rather than left holding an earlier choice.
            if (-1 == ddlDBMNewAddrBook.SelectedIndex)
            {
                txtDBMNewName.Text = txtDBMNewDbName.Text = "";
            }
            else
            {
                txtDBMNewName.Text = txtDBMNewDbName.Text = ddlDBMNewAddrBook.SelectedValue;
            }
        }

        /// <summary>
        /// Checks the requested name before anything is created, comparing case-insensitively
        /// through StringCollectionContains. A match in the first list from GetDBList is refused as
        /// a system database, and a match in the second asks for confirmation on the question
        /// panel. Only a new name goes straight to CreateAddressBook. Employing skips the check
        /// because it picks from the listed databases.
        /// </summary>
        protected void btnDBMNewSave_Click(object sender, EventArgs e)
        {
            string  userName        = Session["DBAdminUser"].ToString();
            string  userPwd         = Session["DBAdminPwd"].ToString();

            String dbName           = null;

            bool    trueForSave     = false;

            if (rdDBMNewCreate.Checked)
            {
                dbName          = txtDBMNewDbName.Text;

                StringCollection  dbIdxList     = null;
                StringCollection  dbNameList    = null;
                // The list is fetched again on each save, so a database created since the form was
                // loaded is still caught.
                AddressBookMaster.GetDBList(null, userName, userPwd, ref dbIdxList, ref dbNameList);
                if (StringCollectionContains(dbIdxList, dbName))
                {
                    // Marking the custom validator invalid shows this text in the validation
                    // summary and keeps the form showing; nothing is created.
                    vcmDBMNewExtra.IsValid      = false;
                    vcmDBMNewExtra.ErrorMessage = string.Format("The requested database name '{0}' is the system database.", dbName);
                }
                else if (StringCollectionContains(dbNameList, dbName))
                {
                    // The question is tagged with this view's ID and the "CreateAddrBook" task so
                    // btnDBMMsgOK_Click knows to resume with CreateAddressBook; nothing is created
                    // until the admin answers.
                    ShowMessagePage(vueNewAB.ID, "CreateAddrBook", string.Format("The database '{0}' already exists. It may contain important data. A good backup is always recommended. Do you really want to replace this one with a new Valraria database?", dbName), MessagePageType.YESNO);
                }
                else
                {
                    trueForSave             = true;
                }
            }
            else
            {
                trueForSave                 = true;
            }

            if (trueForSave)
            {
                CreateAddressBook();
            }
        }

        /// <summary>
        /// Runs both steps of adding an address book. The first step creates or employs the
        /// database and saves its results in the hidden fields; the second initializes the address
        /// book. The session ends with a redirect only if both steps succeed. First-step errors are
        /// reported through vcmDBMNewExtra and keep the form showing; login errors in the second
        /// step switch to the login panel so address book credentials can be entered.
        /// </summary>
        private void CreateAddressBook()
        {
            String  userName        = Session["DBAdminUser"].ToString();
            String  userPwd         = Session["DBAdminPwd"].ToString();
            String  userAttachType  = Session["DBAdminAuth"].ToString();
            string  collationName;
            // Session["DBAdminAuth"] holds the text of a Boolean; "True" selects the Auth variant
            // of each call, and those variants get no administrator user name or password.
            bool    isNTAuth        = (userAttachType == bool.TrueString);

            String  dbName;
            bool    trueForSave     = false;

            // SelectedItem.Text is the collation name as displayed; only the create path passes it
            // on.
            collationName           = ddlDBMNewDbCollations.SelectedItem.Text;

            String  abLoc           = "";

            try
            {
                if (rdDBMNewCreate.Checked)
                {
                    dbName          = txtDBMNewDbName.Text;

                    if (isNTAuth)
                        abLoc       = AddressBookMaster.CreateAddressBookDBAuth(txtDBMNewName.Text, dbName, null, collationName);
                    else
                        abLoc       = AddressBookMaster.CreateAddressBookDB(txtDBMNewName.Text, dbName, null, collationName, userName, userPwd);

                    // These values go into hidden fields, not just locals, because the login
                    // panel's OK handler runs on a later request and must repeat the
                    // initialization with them.
                    hdfCmdArg01.Value       = abLoc;
                    hdfCmdArg02.Value       = dbName;
                    // "0" marks the create path; the second step turns only "1" into doesCreateAB
                    // = true.
                    hdfCmdArg03.Value       = "0";
                    hdfCmdArg04.Value       = txtDBMNewName.Text;
                    hdfDBMMsgTaskID.Value   = "ResetAddrBook";
                    trueForSave = true;
                }
                else
                {
                    if (isNTAuth)
                        abLoc       = AddressBookMaster.EmployAddressBookDBAuth(txtDBMNewName.Text, ddlDBMNewAddrBook.SelectedItem.Text, null);
                    else
                        abLoc       = AddressBookMaster.EmployAddressBookDB(txtDBMNewName.Text, ddlDBMNewAddrBook.SelectedItem.Text, null, userName, userPwd);

                    hdfCmdArg01.Value       = abLoc;
                    hdfCmdArg02.Value       = ddlDBMNewAddrBook.SelectedItem.Text;
                    // "1" marks the employ path, which makes doesCreateAB true below.
                    hdfCmdArg03.Value       = "1";
                    hdfCmdArg04.Value       = txtDBMNewName.Text;
                    hdfDBMMsgTaskID.Value   = "ResetAddrBook";
                    trueForSave = true;
                }
            }
            catch (MxCheckLoginDbException)
            {
                // The specific Mx exceptions are caught before Exception so each gets its own
                // message; in every case trueForSave stays false, so initialization and the
                // redirect are skipped.
                vcmDBMNewExtra.IsValid  = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("The existing database '{0}' is not a Valraria database, so this database cannot be employed.", ddlDBMNewAddrBook.SelectedItem.Text);
            }
            catch(MxEmployDbException)
            {
                vcmDBMNewExtra.IsValid  = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Internal error, cannot employ '{0}' database.", ddlDBMNewAddrBook.SelectedItem.Text);
            }
            catch (MxRemoveDbException)
            {
                vcmDBMNewExtra.IsValid  = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Cannot remove the existing database '{0}', check if the database is currently in use.", txtDBMNewDbName.Text);
            }
            catch (MxCreateDbException)
            {
                vcmDBMNewExtra.IsValid  = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Cannot create Valraria database '{0}'.", txtDBMNewDbName.Text);
            }
            catch(Exception except)
            {
                vcmDBMNewExtra.IsValid  = false;
                vcmDBMNewExtra.ErrorMessage = except.Message;
            }

            // Reset so that only a completed initialization leads to the redirect.
            if (trueForSave)
            {
                trueForSave             = false;
                bool doesCreateAB;
                try
                {
                    // Read back from the hidden field set earlier in this request, by the same
                    // rule btnDBMLoginABOK_Click uses: "1" gives true, anything else false.
                    if ("1" == hdfCmdArg03.Value)
                    {
                        doesCreateAB        = true;
                    }
                    else
                    {
                        doesCreateAB        = false;
                    }
                    if (isNTAuth)
                    {
                        AddressBookMaster.InitializeAddressBookAuth(abLoc, hdfCmdArg04.Value, hdfCmdArg02.Value,
                                null, null, null, doesCreateAB);
                    }
                    else
                    {
                        AddressBookMaster.InitializeAddressBook(abLoc, hdfCmdArg04.Value, hdfCmdArg02.Value,
                                null, userName, userPwd, doesCreateAB);
                    }
                    trueForSave         = true;
                }
                catch (MxCheckLoginDbException)
                {
                    // Both login failures carry the address book name over and show the login
                    // panel; btnDBMLoginABOK_Click then retries with the credentials entered
                    // there.
                    txtDBMLoginABName.Text  = txtDBMNewName.Text;
                    mtvDBMgr.SetActiveView(vueLoginAB);
                }
                catch (MxLoginWithoutAdminException)
                {
                    txtDBMLoginABName.Text  = txtDBMNewName.Text;
                    mtvDBMgr.SetActiveView(vueLoginAB);
                }
                catch (Exception exCreation)
                {
                    vcmDBMNewExtra.IsValid  = false;
                    vcmDBMNewExtra.ErrorMessage = exCreation.Message;
                }
            }

            // Success ends the administrator session, because GeneralCancelCmd clears it and
            // redirects.
            if (trueForSave)
            {
                GeneralCancelCmd();
            }
        }

        protected void btnDBMNewCancel_Click(object sender, EventArgs e)
        {
            GeneralCancelCmd();
        }

        private void InitPage_DBMLoginAB()
        {
        }

        /// <summary>
        /// Retries the initialization step with the location, database name, flag and address book
        /// name that CreateAddressBook saved in hidden fields, using the user ID and password typed
        /// on this panel. Login problems keep this panel showing with a message; any other failure
        /// returns to the new address book form and shows the error there.
        /// </summary>
        protected void btnDBMLoginABOK_Click(object sender, EventArgs e)
        {
            String  dbName          = hdfCmdArg01.Value;
            String  dbPost          = hdfCmdArg02.Value;
            String  abName          = hdfCmdArg04.Value;
            bool    doesCreateAB;
            if ("1" == hdfCmdArg03.Value)
            {
                doesCreateAB        = true;
            }
            else
            {
                doesCreateAB        = false;
            }
            try
            {
                // hdfCmdArg01 holds the location returned by the create or employ call, despite
                // the local name. This always calls the non-Auth variant with the credentials
                // typed on this panel.
                AddressBookMaster.InitializeAddressBook(dbName, abName, dbPost,
                        null, txtDBMLoginABUserID.Text, txtDBMLoginABPwd.Text.ToUpper(), doesCreateAB);

                GeneralCancelCmd();
            }
            catch (MxLoginBySAException)
            {
                vcmDBMLoginABExtra.IsValid  = false;
                vcmDBMLoginABExtra.ErrorMessage = "SA can only logon as an/the Database Administrator.";
            }
            catch (MxCheckLoginDbException)
            {
                vcmDBMLoginABExtra.IsValid  = false;
                vcmDBMLoginABExtra.ErrorMessage = string.Format("Failed to logon to the Address Book due to an invalid User ID and/or password.");
            }
            catch (MxLoginWithoutAdminException)
            {
                vcmDBMLoginABExtra.IsValid  = false;
                vcmDBMLoginABExtra.ErrorMessage = string.Format("{0} cannot logon as an/the Valraria Administrator.", txtDBMLoginABUserID.Text);
            }
            catch (Exception exLogin)
            {
                // Other errors go to the new address book form, which becomes the active view so
                // its summary shows the message.
                mtvDBMgr.SetActiveView(vueNewAB);
                vcmDBMNewExtra.IsValid      = false;
                vcmDBMNewExtra.ErrorMessage = exLogin.Message;
            }
        }

        protected void btnDBMLoginABCancel_Click(object sender, EventArgs e)
        {
            GeneralCancelCmd();
        }

        private void InitPage_DBMMessage()
        {
        }

        /// <summary>
        /// Shows a question or notice on the message panel. The type picks which buttons appear and
        /// their fixed captions: OK shows one button, while OKCANCEL and YESNO show two. The
        /// caller's view ID and the task name go into hidden fields so the button handlers can
        /// resume on the next postback.
        /// </summary>
        private void ShowMessagePage(string callerID, string taskID, string text, MessagePageType type)
        {
            lblDBMMsg.Text          = text;

            if (MessagePageType.OK == type)
            {
                btnDBMMsgOK.Text  = "OK";
                btnDBMMsgOK.Visible       = true;
                btnDBMMsgCancel.Visible   = false;
            }
            else if (MessagePageType.OKCANCEL == type)
            {
                btnDBMMsgOK.Text          = "OK";
                btnDBMMsgCancel.Text      = "Cancel";
                btnDBMMsgOK.Visible       = true;
                btnDBMMsgCancel.Visible   = true;
            }
            else if (MessagePageType.YESNO == type)
            {
                btnDBMMsgOK.Text          = "Yes";
                btnDBMMsgCancel.Text      = "No";
                btnDBMMsgOK.Visible       = true;
                btnDBMMsgCancel.Visible   = true;
            }
            
            hdfDBMMsgType.Value     = type.ToString();
            hdfDBMMsgCallerID.Value = callerID;
            hdfDBMMsgTaskID.Value   = taskID;

            mtvDBMgr.SetActiveView(vueMessage);
        }

        /// <summary>
        /// Acts only when the question came from the new address book view. It returns to that
        /// view, whose fields still hold their values, and for "CreateAddrBook" calls
        /// CreateAddressBook directly, so the name check that raised the question is not repeated.
        /// </summary>
        protected void btnDBMMsgOK_Click(object sender, EventArgs e)
        {
            if (vueNewAB.ID == hdfDBMMsgCallerID.Value)
            {
                mtvDBMgr.SetActiveView(vueNewAB);

                if ("CreateAddrBook" == hdfDBMMsgTaskID.Value)
                {
                    CreateAddressBook();
                }
            }
        }

        /// <summary>
        /// Declining returns to the form without creating anything, so the name can be changed.
        /// </summary>
        protected void btnDBMMsgCancel_Click(object sender, EventArgs e)
        {
            if (hdfDBMMsgCallerID.Value == vueNewAB.ID)
            {
                mtvDBMgr.SetActiveView(vueNewAB);
            }
        }

        /// <summary>
        /// Every cancel and every success ends here. The whole session is emptied, administrator
        /// credentials included, and the one-argument Response.Redirect ends the response so no
        /// later code in the request runs.
        /// </summary>
        private void GeneralCancelCmd()
        {
            Session.Clear();
			Response.Redirect("../Default.aspx");
        }

        /// <summary>
        /// Tests membership case-insensitively by comparing upper-cased strings, so "Master"
        /// matches "MASTER". An empty collection returns false; a null collection, a null entry or
        /// a null item throws when iterated or upper-cased.
        /// </summary>
        private bool StringCollectionContains(StringCollection sc, string item)
        {
            foreach(string ssg in sc)
            {
                if (ssg.ToUpper() == item.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
