/*
 * Shows the user's IMAP mailboxes as a tree so that one can be picked as the folder to move mail
 * into. OnInit loads the dialog title from the string resource manager kept in session. Page_Load
 * checks the login, styles the tree and, on first load only, builds it from the existing IMAP
 * connection. Choosing a node stores its full folder name in session under the move-to key and
 * rebuilds the tree so that the choice shows bold. If the login check or the address book session
 * lookup throws, a startup script returns 'sessionexpired' to the opener and closes the window.
 */
namespace Valraria.Employee.Dialogs.Email
{
    using System;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.SessionState;
    using Dart.PowerTCP.Mail;
    using Valraria.Administrator;
    using Valraria.Data;
    using System.Web.Profile;

    public class MoveToFolderList : Page, IRequiresSessionState
    {
        protected TreeView TreeViewControl;
        protected HtmlForm FieldsList;

        #region Local interface strings

        /// <summary>
        /// Stays empty when the session holds no string resource manager.
        /// </summary>
        protected string interfaceStringDialogTitle = "";

        #endregion Local interface strings

        private StrResourceMgr m_StrResMgr;

        new protected DefaultProfile Profile { get { return (DefaultProfile)base.Context.Profile; } }
        new protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr != null)
                interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_MERGE_FLD_LIST_DIALOG_TITLE");
            // Data-binding expressions such as the title are evaluated here, so this must run
            // after the string is assigned.
            DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string scriptcode;
            try
            {
                Valraria.Employee.UserAccess.CheckLogin(this);
                // The cast throws if the session value is of another type, and that exception also
                // leads to the session-expired path.
                AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                // window.returnValue hands the result back to the window that opened this dialog.
                scriptcode = SessionVars.ScriptEnclose("window.returnValue='sessionexpired';window.close();");
                Page.RegisterStartupScript("SessionExpired", scriptcode);
                return;
            }

            Images.SetPortalFolderName(Session["PortalRootName"]);
            TreeViewControl.NodeStyle.HorizontalPadding = Unit.Pixel(5);
            TreeViewControl.NodeStyle.Font.Name = "Arial";
            TreeViewControl.NodeStyle.Font.Size = FontUnit.Point(8);
            TreeViewControl.SelectedNodeStyle.ForeColor = TreeViewControl.NodeStyle.ForeColor;
            TreeViewControl.RootNodeStyle.Font.Bold = true;
            
            // Gives client script the collapse and expand icon URLs as colBtnUrl and expBtnUrl.
            this.Page.RegisterClientScriptBlock("decl", "<script language=javascript>var colBtnUrl = '" + Valraria.Employee.Images.ABGrid.CollapseIcon + "'; var expBtnUrl = '" + Valraria.Employee.Images.ABGrid.ExpandIcon + "'; </script>");

            // On postbacks the tree comes back from view state, and the selection handler rebuilds
            // it.
            if (!this.IsPostBack)
            {
                Imap imap = ImapUtility.GetExistingImapConnection(this);
                if (imap.Connected)
                    WriteListOfFolders(imap);
            }

        }


        /// <summary>
        /// A missing session value makes ToString throw, which is caught, so the folder falls back
        /// to "INBOX".
        /// </summary>
        private string GetCurrentFolderName()
        {
            string folder = "";
            try
            {
                folder = Session["emailSelectedMailbox"].ToString();
            }
            catch (Exception ex)
            {
                folder = "INBOX";
            }
            return folder;
        }


        /// <summary>
        /// An empty string means no move target has been chosen yet.
        /// </summary>
        private string GetSelectedFolderName()
        {
            string folder = "";
            try
            {
                folder = Session["emailSelectedMailboxMoveTo"].ToString();
            }
            catch (Exception ex)
            {
                folder = "";
            }
            return folder;
        }

        private void SetSelectedFolderName(string folder)
        {
            try
            {
                Session["emailSelectedMailboxMoveTo"] = folder;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Folders that cannot be selected and the listed special folders are matched by their
        /// whole full name. Any name starting with "Spam Mail", such as "Spam Mail/Old", is also
        /// excluded.
        /// </summary>
        private bool IsMailboxEnabledAsMoveTarget(Mailbox box)
        {
            bool retVal = true;
            String name = box.FullName.ToString();

            if (!box.Selectable ||
                (name.CompareTo("Calendar") == 0) ||
                (name.CompareTo("Contacts") == 0) ||
                (name.CompareTo("Journal") == 0) ||
                (name.CompareTo("Notes") == 0) ||
                (name.CompareTo("Tasks") == 0) ||
                (name.CompareTo("Spam Mail") == 0))
            {
                retVal = false;
            }

            if (name.IndexOf("Spam Mail") == 0)
            {
                retVal = false;
            }

            return retVal;
        }

        private TreeNode PopulateNode(Mailbox box, string currentFolder, string selectedFolder)
        {
            String name = ((String)box.Name);
            String tip = name.ToString();
            // The server name INBOX is shown as "Inbox". The tooltip keeps the name before HTML
            // encoding.
            if (name.CompareTo("INBOX") == 0)
            {
                name = "Inbox";
                tip = "Inbox";
            }
            // Encoding comes before the markup is wrapped around the name, so that only the added
            // tags are treated as HTML.
            name = Server.HtmlEncode(name);

            bool disableSelect = false;
            // Disable the current folder
            if ((box.FullName.CompareTo(currentFolder) == 0) || (!IsMailboxEnabledAsMoveTarget(box)))
            {
                name = "<i><font color=#004b8c>" + name + "</font></i>";
                disableSelect = true;
                // A stored target that is now disabled is cleared in session. The selectedFolder
                // argument keeps its old value for the rest of this build.
                if (box.FullName.CompareTo(selectedFolder) == 0)
                {
                    SetSelectedFolderName("");
                }
            }
            // Bold the selected folder
            else
            {
                if (box.FullName.CompareTo(selectedFolder) == 0)
                {
                    name = "<b>" + name + "</b>";
                }
            }

            name = ImapUtility.GetMailboxImageTag(this, box, 2) + "&nbsp;" + name;
            // The node value is the mailbox full name, which the selection handler stores as the
            // move target.
            TreeNode retVal = new TreeNode(name, box.FullName);
            retVal.ShowCheckBox = false;
            retVal.ToolTip = tip;
            retVal.SelectAction = (disableSelect || !box.Selectable) ? TreeNodeSelectAction.None : TreeNodeSelectAction.Select;
            try
            {
                // Any exception while walking child mailboxes is swallowed. The node keeps
                // whatever children were added before it.
                foreach (Mailbox childBox in box.Mailboxes)
                {
                    // Children with blank names are skipped, the same rule that applies to
                    // top-level mailboxes.
                    if (childBox.Name.Trim().Length > 0)
                        retVal.ChildNodes.Add(PopulateNode(childBox, currentFolder, selectedFolder));
                }
            }
            catch (Exception ex) { }

            return retVal;
        }

        private void WriteListOfFolders(Imap imap)
        {
            TreeViewControl.Nodes.Clear();
            // The title is the localized folder label followed by the IMAP user ID in upper case
            // inside brackets.
            string folderTitle = string.Format("{0} [{1}]", m_StrResMgr.GetString(-1, "GEN_EMAIL_NODE_FOLDER"), Session["ImapUserId"].ToString().ToUpper());

            // The root has an empty value and no select action, so it can never become the move
            // target.
            TreeNode root = new TreeNode(folderTitle, "");
            root.ToolTip = folderTitle;
            root.ShowCheckBox = false;
            root.SelectAction = TreeNodeSelectAction.None;
            
            root.Expand();

            string currentFolder = GetCurrentFolderName();
            string selectedFolder = GetSelectedFolderName();

            // In IMAP, EXAMINE is the read-only way of opening a mailbox, so message flags in the
            // current folder are left unchanged.
            imap.Examine(currentFolder);    // This will prevent auto-read
            foreach (Mailbox box in imap.Mailboxes)
            {
                if (box.Name.Trim().Length > 0)
                {
                    TreeNode node = PopulateNode(box, currentFolder, selectedFolder);
                    
                    root.ChildNodes.Add(node);
                }
            }

            TreeViewControl.Nodes.Add(root);
            // Every level is expanded, so nested folders are visible without clicking.
            TreeViewControl.ExpandAll();
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // Interface strings are set before the designer wiring and the base initialization
            // run.
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Forms Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TreeViewControl.SelectedNodeChanged += new EventHandler(TreeViewControl_SelectedNodeChanged);
        }
        #endregion

        private void TreeViewControl_SelectedNodeChanged(object sender, EventArgs e)
        {
            // SelectedValue is the full mailbox name set in PopulateNode. Rebuilding the tree
            // afterwards moves the bold marking to the new choice.
            string selectedNodeValue = ((TreeView)sender).SelectedValue;
            SetSelectedFolderName(selectedNodeValue);

            Imap imap = ImapUtility.GetExistingImapConnection(this);
            if (imap.Connected)
                WriteListOfFolders(imap);

        }

    }


}
