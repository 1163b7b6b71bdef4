/*
 * Lets an administrator edit groups of external links in a popup page. On the first request it
 * reads the links DataSet from session and writes it into a script block as Group and AddLink
 * calls for the client script to edit. On every request it registers localized strings for that
 * script. On OK the edited values come back in two hidden fields; buttonOk_Click parses them into
 * fresh tables from RecreateTables, saves them through ExtLinkAccess and closes the window.
 */
namespace Valraria.External.AdminDialogs
{
	using System;
	using System.Data;
	using System.Globalization;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;
	using System.Web.UI.HtmlControls;
	using Valraria.Administrator;
	using Valraria.External.StaticClasses;

	/// <summary>
	/// This dialog box lets administrators edit the groups of external links and the links within each group
	/// </summary>
	public partial class LinksDialog : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlGenericControl pageTitle;
		protected HtmlInputHidden hidGroups;
		protected HtmlInputHidden hidLinks;
		protected Button buttonOk;
		protected Button buttonCancel;
		protected PlaceHolder scriptPlaceHolder;
		protected HtmlForm LinksForm;

		/// <summary>
		/// Set from the session in OnInit, so it is ready before Page_Load and the click handlers
		/// run.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Set on every request by SetInterfaceStrings; protected so the page markup can read them.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringHint = "";

		public LinksDialog()
		{
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Verify the status of the user
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// The script is emitted only on the first request; a postback comes from OK or Cancel,
			// whose handlers save or close instead.
			if (!IsPostBack)
			{
				Display();
			}

			// Registered client script blocks are not kept across requests, so the strings are
			// registered on postbacks too.
			SetInterfaceStrings();
			// The return value of the client handler decides whether the OK postback goes ahead;
			// false cancels the submit.
			buttonOk.Attributes.Add("onclick", "return event_save();");
		}

		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_DIALOG_TITLE"));
			interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_INNER_TITLE");
			interfaceStringHint = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_LINKS_HINT"));

			//Set the two button Values
			buttonCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			buttonOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");

			// Each row pairs a name with a string resource key; JSStringBuilder turns the table
			// into script, which is registered once per page under the __JSSTRING key.
			string[,] sArrayValues = {
										 {"JSS_NAME","GEN_TXT_NAME"},
										 {"NEW_LINK_TEXT","GEN_LINK_ADD_ITEM"},
										 {"NEW_GROUP_TEXT","GEN_LINK_ADD_GROUP"},
										 {"NEWLY_ADDED_GROUP_TEXT","GEN_LINK_NEW_GROUP"},
										 {"NEWLY_ADDED_LINK_TEXT","GEN_LINK_NEW_LINK"},
										 {"JSS_ADD_QINFO_ITEM_TO_GROUP","GEN_LINK_ADD_ITEM_TO_GROUP"},
										 {"JSS_DEL_GROUP_CONFIRM","GEN_LINK_DEL_GROUP_CONFIRM"},
										 {"JSS_GROUP","GEN_LINK_GROUP"},
										 {"JSS_URL","GEN_TXT_URL"}
									 };

			JSStringBuilder jsBuilder;
			jsBuilder = new JSStringBuilder(sArrayValues);

			jsBuilder.CurrentContext = Context;

			Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "__JSSTRING", jsBuilder.GetGeneratedString(m_StrResMgr, true));
		}

		private void Display()
		{
			SessionVars.loadExternalLinks(Session, this);

			// Nothing is written, not even the script tags, when the session has no DataSet or no
			// Groups table.
			DataSet linksDS = (DataSet) Session["_linksDS"];
			if (linksDS == null)
				return;

			DataTable groupsTable = linksDS.Tables["Groups"];
			DataTable linksTable = linksDS.Tables["Links"];
			if (groupsTable == null)
				return;

			scriptPlaceHolder.Controls.Add(new LiteralControl("<script>"));

			if (linksTable != null)
			{
				// Each group is written inside the relation loop, and its links come from that
				// relation's child rows; without a Links table only the groups are written.
				foreach (DataRelation relation in groupsTable.ChildRelations)
				{
					foreach (DataRow groupRow in groupsTable.Rows)
					{
						DataRow[] linkRows = groupRow.GetChildRows(relation);
						// Columns are read by position: group id and name here, and display text
						// and URL for links, as in the layout RecreateTables builds. Link ids are
						// not written to the script.
						scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("Groups[Groups.length]=new Group ( \"{0}\", \"{1}\");", EncodeForScript(groupRow[0].ToString()), EncodeForHtml(groupRow[1].ToString()))));

						foreach (DataRow linkRow in linkRows)
						{
							scriptPlaceHolder.Controls.Add(new LiteralControl("Groups[Groups.length-1].AddLink ( \"" + EncodeForHtml(linkRow[2].ToString()) + "\", \"" + EncodeForHtml(linkRow[3].ToString()) + "\");"));
						}
					}
				}
			}
			else
			{
				foreach (DataRow groupRow in groupsTable.Rows)
				{
					scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("Groups[Groups.length]=new Group ( \"{0}\", \"{1}\");", EncodeForScript(groupRow[0].ToString()), EncodeForHtml(groupRow[1].ToString()))));
				}
			}

			scriptPlaceHolder.Controls.Add(new LiteralControl("</script>"));
		}

		/// <summary>
		/// For example, Say "Hi" becomes Say &amp;quot;Hi&amp;quot;, which leaves no quote for
		/// EncodeForScript to escape.
		/// </summary>
		private string EncodeForHtml(string s)
		{
			// Double quotes become &quot; before script escaping, so the value stays safe when the
			// page script later writes it into markup. Group ids go through EncodeForScript alone.
			return EncodeForScript(s.Replace("\"", "&quot;"));
		}

		private static string EncodeForScript(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\'': sb.Append("\\'"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\u003c"); break;
					case '>': sb.Append("\\u003e"); break;
					case '\u2028': sb.Append("\\u2028"); break;
					case '\u2029': sb.Append("\\u2029"); break;
					default:
						if (c < ' ')
							sb.Append("\\u").Append(((int) c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		protected override void OnInit(EventArgs e)
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			buttonOk.Click += new System.EventHandler(buttonOk_Click);
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			DataSet linksDS = RecreateTables();

			// Groups are sent as tab separated pairs of id and name,
			// links as tab separated sets of group id, link id, display text and url
			string[] groupFields = hidGroups.Value.Split(new char[] { '\t' });
			string[] linkFields = hidLinks.Value.Split(new char[] { '\t' });

			// The index advances twice per pass, once in the body and once in the loop header, so
			// the loop walks id and name pairs, and the bound skips an unpaired last field. For
			// example, g1\tA\tg2\tB gives the groups (g1, A) and (g2, B). An empty value splits
			// into one empty field and gives no groups.
			for (int groupIndex = 0; groupIndex < groupFields.Length - 1; groupIndex++)
			{
				string groupId = groupFields[groupIndex++];
				string groupName = groupFields[groupIndex];
				linksDS.Tables["Groups"].Rows.Add(new object[] { groupId, groupName });

				// All link sets are scanned for each group, four fields per pass, and only sets
				// with a matching group id are added. A set whose group id matches no group is not
				// saved, and a group id sent twice gets its links twice.
				for (int linkIndex = 0; linkIndex < linkFields.Length - 3; linkIndex++)
				{
					string linkGroupId = linkFields[linkIndex++];
					string linkId = linkFields[linkIndex++];
					string displayText = linkFields[linkIndex++];
					string url = linkFields[linkIndex];

					if (linkGroupId == groupId)
					{
						linksDS.Tables["Links"].Rows.Add(new object[] { linkGroupId, linkId, displayText, url });
					}
				}
			}

			ExtLinkAccess linkAccess = new ExtLinkAccess(linksDS, Session, this);
			linkAccess.Save();

			// The window is closed with 1 after a save; Cancel passes 0.
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "1");
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Valraria.External.StaticClasses.JavaScript.CloseWindow(this, "0");
		}

		/// <summary>
		/// Builds an empty ExtLinksDS holding Groups (GroupID, Group) and Links (GroupID, LinkID,
		/// DisplayText, URL) in that column order, which the positional Rows.Add calls in
		/// buttonOk_Click depend on. No relation or key is defined. Split never yields null, so the
		/// non-null columns accept every parsed value.
		/// </summary>
		private DataSet RecreateTables()
		{
			DataView groupsView = new DataView();
			DataView linksView = new DataView();
			DataTable groupsTable = new DataTable();
			DataColumn groupIdColumn = new DataColumn();
			DataColumn groupColumn = new DataColumn();
			DataTable linksTable = new DataTable();
			DataColumn linkGroupIdColumn = new DataColumn();
			DataColumn linkIdColumn = new DataColumn();
			DataColumn displayTextColumn = new DataColumn();
			DataColumn urlColumn = new DataColumn();
			DataSet linksDS = new DataSet();

			groupsTable.TableName = "Groups";
			groupsView.Table = groupsTable;
			linksTable.TableName = "Links";
			linksView.Table = linksTable;

			groupIdColumn.AllowDBNull = false;
			groupIdColumn.ColumnName = "GroupID";
			groupColumn.AllowDBNull = false;
			groupColumn.ColumnName = "Group";
			groupsTable.Columns.AddRange(new DataColumn[] { groupIdColumn, groupColumn });

			linkGroupIdColumn.AllowDBNull = false;
			linkGroupIdColumn.ColumnName = "GroupID";
			linkIdColumn.AllowDBNull = false;
			linkIdColumn.ColumnName = "LinkID";
			displayTextColumn.Caption = "Link";
			displayTextColumn.ColumnName = "DisplayText";
			urlColumn.ColumnName = "URL";
			linksTable.Columns.AddRange(new DataColumn[] { linkGroupIdColumn, linkIdColumn, displayTextColumn, urlColumn });

			linksDS.DataSetName = "ExtLinksDS";
			// A fixed culture keeps string comparison in the tables the same whatever the server's
			// culture is.
			linksDS.Locale = new CultureInfo("en-US");
			linksDS.Tables.AddRange(new DataTable[] { groupsTable, linksTable });

			return linksDS;
		}
	}
}
