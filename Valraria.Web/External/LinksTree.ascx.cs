/*
 * Builds a collapsible tree of external links from a DataSet kept in session, with one top-level
 * node per group and a child node per link. Page_Load only builds the tree when a portal root name
 * is in session and the request is not a postback. ShowTree calls SessionVars.loadExternalLinks
 * and then reads the "_linksDS" session entry, walking each relation of the Groups table to find
 * every group's link rows. Any exception is caught in Page_Load, which writes a notice and logs
 * it.
 */
using System;

using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Valraria.External
{
    /// <summary>
    /// IRequiresSessionState gives the page read-write access to Session, which both the portal
    /// name check and the links DataSet depend on.
    /// </summary>
    public class LinksTree : Page, IRequiresSessionState
    {
        protected TreeView tvLinks;
        protected HtmlForm linksTree;

        #region Strongly Typed properties
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// Copied from session each time the tree is built.
        /// </summary>
        private string PortalRootName;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a portal root name the tree is left unbuilt and no error is shown.
                if (Session["PortalRootName"] == null)
                    return;

                if (!IsPostBack)
                    ShowTree();
            }
            catch (Exception ex)
            {
                // A short notice is written into the page and the full exception is logged.
                Response.Write("<pre>Unable to load links.</pre>");
                SessionVars.LogError("LinksTree page_load failed", ex);
            }
        }

        private void ShowTree()
        {
            PortalRootName = Session["PortalRootName"].ToString();
            // Runs before the session DataSet is read, receiving the session and this page.
            SessionVars.loadExternalLinks(Session, this);

            DataTable groupsTable;
            DataTable linksTable;
            // A missing entry leaves the tree empty; a value of another type throws and is handled
            // by Page_Load's catch.
            DataSet linksDS = (DataSet)Page.Session["_linksDS"];
            XmlDataSource XDS = new XmlDataSource();

            // Clearing first keeps a rebuild from adding groups a second time.
            tvLinks.Nodes.Clear();

            if (linksDS != null && linksDS.Tables.Count > 0)
            {
                groupsTable = linksDS.Tables["Groups"];
                linksTable = linksDS.Tables["Links"];

                if (groupsTable != null && linksTable != null)
                {
                    DataRow[] childRows;
                    TreeNode groupNode;
                    TreeNode linkNode;

                    // Every group row is checked once per relation, so a group with children under
                    // two relations gets two nodes. A group with three link rows gives one node
                    // with three children, and a group with none is skipped.
                    foreach (DataRelation dr in groupsTable.ChildRelations)
                    {
                        foreach (DataRow parentRow in groupsTable.Rows)
                        {
                            childRows = parentRow.GetChildRows(dr);

                            if (childRows.Length > 0)
                            {
                                // Column 1 is the label; a non-string value gives a null label.
                                groupNode = new TreeNode(parentRow[1] as string);
                                groupNode.SelectAction = TreeNodeSelectAction.Expand;
                                groupNode.Expanded = false;
                                tvLinks.Nodes.Add(groupNode);

                                foreach (DataRow childRow in childRows)
                                {
                                    // Column 2 is the text and column 3 the link URL, opened in a
                                    // "_new" target window; value and image URL are empty.
                                    linkNode = new TreeNode(childRow[2] as string, "", "",
                                        childRow[3] as string, "_new");
                                    groupNode.ChildNodes.Add(linkNode);

                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Designer setup runs before the base init raises the Init event.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
