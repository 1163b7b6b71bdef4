/*
 * Runs an admin popup that edits quick-info groups and their links. On the first request it emits
 * client script that fills a udfs array with user-defined field names and rebuilds a Groups array
 * from the quick-info DataSet held in session. Localized strings go out as a client script block
 * on every request. When OK is pressed, event_save runs in the browser, then the server reads two
 * tab-separated hidden fields into freshly built tables, saves them through QInfoAccess and closes
 * the window with "1". Cancel closes it with "0". Page_Load always runs before either click
 * handler.
 */
namespace Valraria.External.AdminDialogs
{
    using Valraria.Data;
    using Valraria.External;
    using Valraria.External.StaticClasses;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Dialog for editing quick info groups and links.
    /// </summary>
    public class QInfoDialog : System.Web.UI.Page
    {
        #region Controls
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidGroups;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidLinks;
        protected System.Web.UI.HtmlControls.HtmlGenericControl innerTitle;
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.PlaceHolder scriptPlaceHolder;
        #endregion

        protected System.Web.UI.HtmlControls.HtmlForm QInfoForm;
        /// <summary>
        /// Filled from the string resources on every load, so it is empty until Page_Load runs.
        /// </summary>
        protected string interfaceStringHint = "";

        /// <summary>
        /// Read on every request, but written into client script only on the first request.
        /// </summary>
        private Valraria.Data.OptionList udfs;
        private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

        #region Page Events (Load)
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The cast gives null when the session has no manager, and the GetString calls below
            // would then throw.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_DIALOG_TITLE"));
            innerTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE"));
            interfaceStringHint = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_HINT"));
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Each row pairs a token (first column) with a resource key (second column), and the
            // 9x2 array is passed to JSStringBuilder.
            string[,] strTokens = new string[9, 2]{ 
			{"JSS_GROUP", "GEN_QINFO_GROUP"},
			{"NEW_LINK_TEXT", "GEN_QINFO_ADD_ITEM"},
			{"NEW_GROUP_TEXT","GEN_QINFO_ADD_GROUP"},
			{"NEWLY_ADDED_GROUP_TEXT","GEN_QINFO_NEW_GROUP"},
			{"NEWLY_ADDED_LINK_TEXT","GEN_QINFO_NEW_QINFO"},
			{"JSS_ADD_QINFO_ITEM_TO_GROUP","GEN_QINFO_ADD_ITEM_TO_GROUP"},
			{"JSS_DEL_GROUP_CONFIRM","GEN_QINFO_DEL_GROUP_CONFIRM"},
			{"JSS_UDF","GEN_TXT_UDF"},
			{"JSS_NAME","GEN_TXT_NAME"} };

            // Note Done as RegisterClientScriptBlock rather than RegisterStartupScript as otherwise 
            // otherwise string will not be found when attempting to post changes
            JSStringBuilder tokenizedJS = new JSStringBuilder(strTokens);
            tokenizedJS.CurrentContext = base.Context;
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "__JSSTRING", tokenizedJS.GetGeneratedString(m_StrResMgr, true));

            // The login check comes after the resource strings and the script block have been set
            // up.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

            // prevent popup from being cached
            this.Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // Both maxAb and loginString must be in session; a missing loginString throws on
            // ToString().
            AddressBookMaster maxAb = ((AddressBookMaster)Session["maxAb"]);

            OptionAccess Users = maxAb.CreateOptionAccess(Session["loginString"].ToString());
            udfs = Users.ReadUdfNames();
            // Dynamically added literals are not kept across postbacks, so a postback renders none
            // of this script; the postback paths only close the window.
            if (!IsPostBack)
            {
                string script = "";
                int count = 0;
                foreach (Option current in udfs)
                {
                    // Example: FieldValue "F1" and DisplayValue "A\B" give udfs[0][0]='F1';
                    // udfs[0][1]='A \\ B'; which JavaScript reads as "A \ B".
                    script += String.Format("udfs[{0}]=new Array(); udfs[{0}][0]='{1}'; udfs[{0}][1]='{2}'; ",
                        count.ToString(),
                        EncodeForJavaScript(current.FieldValue.ToString()),
                        Server.HtmlEncode(current.DisplayValue.ToString().Replace(@"\", @" \\ ")));
                    count++;
                }
                this.scriptPlaceHolder.Controls.Add(new LiteralControl(String.Format(
                    "<script type=\"text/javascript\">{0}</script>", script)));

                Display();
            }
            // Returning false from onclick stops the form submit, so event_save decides whether
            // the postback happens.
            btnOK.Attributes.Add("onclick", "return event_save();");
        }
        #endregion

        #region Page Methods (Original)
        /// <summary>
        /// Reads _qinfoDS from session after SessionVars.loadQInfo; if the DataSet or either table
        /// is missing, no script is rendered.
        /// </summary>
        private void Display()
        {
            SessionVars.loadQInfo(this);
            DataSet local_ds = (DataSet)Session["_qinfoDS"];
            if (local_ds != null)
            {
                DataTable groups = local_ds.Tables["Groups"];
                DataTable qinfos = local_ds.Tables["QInfo"];
                if (groups != null && qinfos != null)
                {
                    this.scriptPlaceHolder.Controls.Add(new LiteralControl("<script type=\"text/javascript\">"));

                    // Every group is written once per child relation: with no relation no groups
                    // are emitted, and with two relations each group appears twice.
                    foreach (DataRelation rel in groups.ChildRelations)
                    {
                        foreach (DataRow row in groups.Rows)
                        {
                            DataRow[] childRows = row.GetChildRows(rel);

                            this.scriptPlaceHolder.Controls.Add(new LiteralControl("Groups[Groups.length]=new Group ( \"" + EncodeForJavaScript(row[0].ToString()) + "\", \"" + EncodeForJavaScript(Server.HtmlEncode(EncodeForHtml(row[1].ToString()))) + "\");"));
                            foreach (DataRow childRow in childRows)
                            {
                                // Columns 2 and 3 are DisplayText and URL in the QInfo layout; the
                                // group and link ids are not sent to AddLink.
                                this.scriptPlaceHolder.Controls.Add(new LiteralControl("Groups[Groups.length-1].AddLink ( \"" + EncodeForJavaScript(Server.HtmlEncode(EncodeForHtml(childRow[2].ToString()))) + "\", \"" + EncodeForJavaScript(Server.HtmlEncode(EncodeForHtml(childRow[3].ToString()))) + "\");"));
                            }
                        }
                    }

                    this.scriptPlaceHolder.Controls.Add(new LiteralControl("</script>"));
                }
            }
        }

        /// <summary>
        /// Only double quotes are replaced; every other character is left unchanged.
        /// </summary>
        private string EncodeForHtml(string s)
        {
            return s.Replace("\"", "&quot;");
        }

        private static string EncodeForJavaScript(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\'': sb.Append("\\'"); break;
                    default:
                        if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                            sb.AppendFormat(CultureInfo.InvariantCulture, "\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds table structure for quick info data 
        /// </summary>
        private DataSet RecreateTables()
        {
            // create tables
            DataView dvGroups = new DataView();
            DataView dvQInfo = new DataView();

            DataTable groups = new DataTable();
            groups.TableName = "Groups";
            dvGroups.Table = groups;

            // The column order GroupID, Group matches the object arrays that btnOK_Click adds.
            // Both columns reject DBNull.
            DataColumn groupId = new DataColumn();
            groupId.AllowDBNull = false;
            groupId.ColumnName = "GroupID";
            DataColumn group = new DataColumn();
            group.AllowDBNull = false;
            group.ColumnName = "Group";
            groups.Columns.AddRange(new DataColumn[] { groupId, group });


            DataTable qinfo = new DataTable();
            qinfo.TableName = "QInfo";
            dvQInfo.Table = qinfo;

            // The column order is GroupID, LinkID, DisplayText, URL. Only the first two reject
            // DBNull, and all four default to string.
            DataColumn queryGroupId = new DataColumn();
            queryGroupId.AllowDBNull = false;
            queryGroupId.ColumnName = "GroupID";

            DataColumn linkId = new DataColumn();
            linkId.AllowDBNull = false;
            linkId.ColumnName = "LinkID";
            DataColumn displayText = new DataColumn();
            displayText.Caption = "Link";
            displayText.ColumnName = "DisplayText";
            DataColumn url = new DataColumn();
            url.ColumnName = "URL";

            qinfo.Columns.AddRange(new DataColumn[] { queryGroupId, linkId, displayText, url });

            // create dataset and add tables
            DataSet dsXmlNodes = new DataSet();
            dsXmlNodes.DataSetName = "ExtLinksDS";
            // A fixed en-US locale, independent of the request culture.
            dsXmlNodes.Locale = new System.Globalization.CultureInfo("en-US");
            dsXmlNodes.Tables.AddRange(new DataTable[] { groups, qinfo });

            return dsXmlNodes;
        }

        #endregion

        #region Event Handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataSet local_ds = RecreateTables();

            // pull groups and links from hidden fields
            string[] groups = this.hidGroups.Value.Split('\t');
            string[] links = this.hidLinks.Value.Split('\t');

            // stick 'em in the dataset
            for (int group_count = 0; group_count < groups.Length - 2; group_count++)
            {
                // The extra increment here plus the loop's own step advances two items per group.
                string groupId = groups[group_count++];
                string group = groups[group_count];
                local_ds.Tables["Groups"].Rows.Add(new object[] { groupId, group });

                // add links to group
                for (int link_count = 0; link_count < links.Length - 4; link_count++)
                {
                    string queryGroupId = links[link_count++];
                    string linkId = links[link_count++];
                    string displayText = links[link_count++];
                    string url = links[link_count];

                    if (queryGroupId == groupId)
                    {
                        // Links keep the order in which they appear in the hidden field.
                        local_ds.Tables["QInfo"].Rows.Add(new object[] { queryGroupId, linkId, displayText, url });
                    }
                }
            }

            // save data
            QInfoAccess infoAccess = new QInfoAccess(local_ds, this);
            infoAccess.Save();

            // close window
            JavaScript.CloseWindow(this, "1");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            JavaScript.CloseWindow(this, "0");
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Handlers are wired before base.OnInit, so the Click events are connected before postback
        /// events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        }
        #endregion
    }
}
