/*
 * Builds a two-level tree of link groups and their links from a DataSet kept in session, and shows
 * an edit placeholder only to users who belong to one particular internal group. OnInit takes the
 * string resource manager from session, and Page_Load later uses it to label the edit button. On a
 * first request, Page_Load wires the client-side editor call and builds the tree, while a
 * server-side Edit click rebuilds it on postback. ShowButton runs in the finally block, so
 * visibility is decided even when loading fails or returns early.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee
{
	public class LinksTree : System.Web.UI.Page, IRequiresSessionState
    {
        protected PlaceHolder phEa;
        protected TreeView tvLinks;
        protected Button EditButton;
        protected PlaceHolder imagePH;
        protected HtmlForm linksTree;

        private string PortalRootName;
        private StrResourceMgr m_StrResMgr;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // This runs before the try block, so a null resource manager from OnInit throws here
            // without writing the generic message.
            EditButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT");

            try {
                // Returning inside the try still runs the finally block, so ShowButton runs even
                // without a portal root name.
                if (Session["PortalRootName"] == null) {
                    return;
                }

                if (!IsPostBack) {
                    // attach edit button with client side action.
                    EditButton.Attributes["onclick"] = "return showLinksEditor()";
                    ShowTree();
                }
            }
            catch (System.Exception exp) {
                // A generic message is written into the response before logging.
                Response.Write("<pre>The links could not be loaded.</pre>");
                SessionVars.LogError("LinksTree page_load failed", exp);
            }
            finally {
                ShowButton();
            }
        }

        /// <summary>
        /// Show the TreeView using the links data set held in the session
        /// </summary>
        private void ShowTree()
        {
            PortalRootName = Session["PortalRootName"].ToString();
            
            SessionVars.loadExternalLinks(Session);
            DataTable groupsTable;
            DataTable linksTable;
            // The DataSet is read from session only after loadExternalLinks has run.
            DataSet links = (DataSet)this.Page.Session["_linksDS"];

            XmlDataSource linksDS = new XmlDataSource();
            
            // Clearing first stops the rebuild in EditButton_Click from adding a second copy of
            // the nodes restored from view state.
            tvLinks.Nodes.Clear();
            if (links != null && links.Tables.Count > 0)
            {
                groupsTable = links.Tables["Groups"];
                linksTable = links.Tables["Links"];
                
                if (groupsTable != null && linksTable != null)
                {
                    TreeNode currNode;
                    DataRow[] links_childs;
                    TreeNode childNode;
                    
                    // A group row gets one node for each relation under which it has link rows, so
                    // a group linked through two relations appears twice.
                    foreach (DataRelation links_rel in groupsTable.ChildRelations)
                    {
                        foreach (DataRow row in groupsTable.Rows)
                        {
                            links_childs = row.GetChildRows(links_rel);

                            // Groups with no links under this relation get no node.
                            if (links_childs.Length > 0)
                            {
                                // Column 1 of a group row is the label; with as string, a DBNull
                                // or non-string value gives a null label rather than an exception.
                                currNode = new TreeNode(row[1] as string);
                                // Clicking a group only expands it, with no postback, and every
                                // group starts collapsed.
                                currNode.SelectAction = TreeNodeSelectAction.Expand;
                                currNode.Expanded = false;
                                
                                tvLinks.Nodes.Add(currNode);
                                foreach (DataRow rowLink in links_childs)
                                {
                                    // Columns 2 and 3 of a link row are the text and the navigate
                                    // URL, and the link opens in the window named _new.
                                    childNode = new TreeNode(rowLink[2] as string, "", "", rowLink[3] as string, "_new");
                                    currNode.ChildNodes.Add(childNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine whether to show or hide the edit placeholder
        /// </summary>
        private void ShowButton()
        {
            AddressBookMaster book = Session["maxAb"] as AddressBookMaster;
            string loginstring = Session["loginString"] as string;
            User user = Session["loggedInUser"] as User;

            // If any session item is missing, imagePH keeps the visibility it already had.
            if (book == null || loginstring == null || user == null)
            {
                return;
            }

            Valraria.Data.UserAccess access = book.CreateUserAccess(loginstring);

            if (access != null)
            {
                bool edit = false;

                GroupList memGroups = access.ReadGroupList(user);
                foreach (Group grp in memGroups)
                {
                    // A match on .EMPADM00 turns editing on, and the loop stops at the first
                    // match.
                    if (grp.InternalGroupId.Value.CompareTo(".EMPADM00") == 0)
                    {
                        edit = true;
                        break;
                    }
	            }
                imagePH.Visible = edit;
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e)
        {
            // This must run in OnInit because Page_Load reads m_StrResMgr before anything else.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
        }
        #endregion

        /// <summary>
        /// The client onclick returns the result of showLinksEditor, so a false result cancels the
        /// postback that would reach this handler.
        /// </summary>
        private void EditButton_Click(object sender, System.EventArgs e)
        {
            ShowTree();
        }
    }
}
