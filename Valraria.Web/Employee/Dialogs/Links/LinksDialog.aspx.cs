/*
 * An ASP.NET dialog page where a logged-in employee edits groups of external links. On the first
 * request it loads the groups and links DataSet from session and writes script that rebuilds them
 * in the browser with Groups.push and AddLink. On OK it reads the tab-separated hidden fields
 * hidGroups and hidLinks into a new DataSet and passes it to ExtLinkAccess to save, then closes
 * the window with "1". Cancel closes the window with "0". OnInit sets interface strings, including
 * button text, before InitializeComponent runs.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.Links
{
	public class LinksDialog : Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Protected Controls
		protected Panel panelExpiredSession;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidGroups;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLinks;
		protected Button buttonOk;
		protected Button buttonCancel;
		protected PlaceHolder scriptPlaceHolder;
		protected Panel panelMain;
		protected System.Web.UI.HtmlControls.HtmlForm LinksForm;
		#endregion

		private StrResourceMgr m_StrResMgr;

		/**** Properties for Interface change ****/

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeOut = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringSessionExpiredReason = "";
		protected string interfaceStringExternalLinks = "";
		protected string interfaceStringHint = "";

		private void SetInterfaceStrings()
		{
			// If the session has no StringResourceManager, only the two expired-session messages
			// are set, from compiled resources. Button text and the client string block are then
			// left unset.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
			{
				this.interfaceStringSessionExpired = Resources.Employee.MSG_LINK_SESSION_EXPIRED;
				this.interfaceStringSessionExpiredReason = Resources.Employee.MSG_LINK_SESSION_EXPIRED_REASON;
				this.DataBind();
				return;
			}
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_LINK_DIALOG_TITLE");
			this.interfaceStringSessionTimeOut = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringSessionExpiredReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			this.interfaceStringExternalLinks = m_StrResMgr.GetString(-1, "GEN_LINK_EXTERNAL");
			this.interfaceStringHint = m_StrResMgr.GetString(-1, "GEN_LINK_MGMT_HINT");

			this.buttonOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.buttonCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			this.DataBind();

			// The keys table and m_StrResMgr go to JSStringBuilder. Its output is registered once
			// per page type under a fixed script key.
			string[,] keys = {
				{"NEW_LINK_TEXT","GEN_CLICK_TO_ADD_LINK"},{"NEW_GROUP_TEXT","GEN_CLICK_TO_ADD_GROUP"},
				{"NEWLY_ADDED_GROUP_TEXT","GEN_NEW_GROUP"},{"NEWLY_ADDED_LINK_TEXT","GEN_NEW_LINK"},
				{"JSS_Grp","GEN_LINK_GRP"}, {"JSS_Name","GEN_LINK_NAME"},
				{"JSS_MsgConfirmDelGroup","MSG_CONFIRM_DEL_LINKS"}, {"JSS_ToAddGrp","GEN_LINK_MGMT_ADD_GRP"}
			};
			global::JSStringBuilder jsStrBuilder = new global::JSStringBuilder(keys);
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(m_StrResMgr, true));
		}

		protected void Page_Load(object sender, EventArgs e)
		{	
			// Caching is turned off so each request builds the dialog again from the current
			// session.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			try
			{
				// Any exception from the login check counts as an expired session. The main panel
				// is hidden, and Display and the OK button wiring are skipped.
				UserAccess.CheckLogin(this);
			}
			catch (System.Exception)
			{
				panelExpiredSession.Visible = true;
				panelMain.Visible = false;
				return;
			}

			// The group script is written only on the first request. On postback the data comes
			// back through the hidden fields instead.
			if (!IsPostBack)
			{
				this.Display();
			}

			buttonOk.Attributes.Add("onclick", "return event_save();");
		}

		private void Display()
		{
			SessionVars.loadExternalLinks(Session);
			DataSet _linksDS = (DataSet)(Session["_linksDS"]);
			if (_linksDS != null)
			{
				DataTable _dtGroups = _linksDS.Tables["Groups"];
				DataTable _dtLinks = _linksDS.Tables["Links"];
				if (_dtGroups != null)
				{
					scriptPlaceHolder.Controls.Add(new LiteralControl("<script>"));
					if (_dtLinks != null)
					{
						DataRow[] arrChildDr;
						// Groups are written once for each child relation of the Groups table. If
						// that table has no relation, nothing is written between the script tags.
						foreach (DataRelation dr in _dtGroups.ChildRelations)
						{
							foreach (DataRow group in _dtGroups.Rows)
							{
								// Column 0 is the group ID and column 1 is the name. For links,
								// columns 2 and 3 match the DisplayText and URL positions that
								// RecreateTables lays out.
								arrChildDr = group.GetChildRows(dr);
								// The group ID goes through script escaping only, while the name
								// also has its quotes turned into &quot; first.
								scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("\nGroups.push(new Group ( \"{0}\", \"{1}\"));",
																								EncodeForScript(group[0].ToString()), EncodeForScript(EncodeForHtml(group[1].ToString())))));
								foreach (DataRow link in arrChildDr)
								{
									scriptPlaceHolder.Controls.Add(new LiteralControl("\nGroups[Groups.length-1].AddLink ( \"" + 
																					 EncodeForScript(EncodeForHtml(link[2].ToString())) + "\", \"" +
																					 EncodeForScript(EncodeForHtml(link[3].ToString())) + "\");"));
								}
							}
						}
					}
					else
					{
                        // With no Links table, each group is pushed without any links.
                        foreach (DataRow group in _dtGroups.Rows)
                        {
                            scriptPlaceHolder.Controls.Add(new LiteralControl(string.Format("\nGroups.push(new Group ( \"{0}\", \"{1}\"));",
                                 EncodeForScript(group[0].ToString()), EncodeForScript(EncodeForHtml(group[1].ToString())))));
                        }
					}
					scriptPlaceHolder.Controls.Add(new LiteralControl("\n</script>"));
				} 
			}
		}
		private string EncodeForHtml(string s)
		{
			// Only double quotes are replaced; other characters are left as they are.
			return s.Replace("\"","&quot;");
		}
		private static string EncodeForScript(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c < ' ' || c == '\u2028' || c == '\u2029')
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This runs before InitializeComponent and base.OnInit, and before any Page_Load.
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
		}
		#endregion

		#region Event Handling
		private void buttonOk_Click(object sender, EventArgs e)
		{
			DataSet _linksDS = this.RecreateTables();

			// Groups come as ID and name pairs. Links come as sets of four: parent group ID, link
			// ID, display text and URL.
			string[] groupsArrayTmp = hidGroups.Value.Split('\t');
			string[] linksArrayTmp = hidLinks.Value.Split('\t');
			int x, y;

			// x moves two places on each pass, once inside the loop and once in the for step. For
			// "g1\tA\tg2\tB\t" the split gives 5 items and the bound is 3, so x=0 reads g1,A, x=2
			// reads g2,B, and x=4 stops.
			for (x=0; x<groupsArrayTmp.Length-2;x++)
			{
				string GroupID = groupsArrayTmp[x++];
				string Group = groupsArrayTmp[x];
				// Names are HTML-encoded before they are stored. Display later changes only their
				// quotes, so the stored entities reach the script as they are.
				_linksDS.Tables["Groups"].Rows.Add( new object[] { GroupID, Server.HtmlEncode(Group) } );
				// The whole links array is scanned again for each group. A link is kept only when
				// its parent ID equals the current GroupID, four fields at a time, with a bound of
				// Length-4.
				for (y=0; y < linksArrayTmp.Length - 4; y++)
				{
					string parGrpString = linksArrayTmp[y++];
					string linkIdString = linksArrayTmp[y++];
					string displayTextString = linksArrayTmp[y++];
					string URLString = linksArrayTmp[y];
					if (parGrpString == GroupID)
					{
						_linksDS.Tables["Links"].Rows.Add( new object[] { parGrpString, linkIdString,
																			Server.HtmlEncode(displayTextString), Server.HtmlEncode(URLString) } );
					}
				}
			}
			// The save finishes before the window is closed with "1".
			ExtLinkAccess M_LinkAccess = new ExtLinkAccess(_linksDS, Session);
			M_LinkAccess.Save();
			JavaScript.CloseWindow(this, "1");
			return;

		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			JavaScript.CloseWindow(this, "0");
		}

		#endregion

		#region RecreateTables()
		/// <summary>
		/// Builds an empty two-table schema. GroupID, Group and LinkID are non-null, while
		/// DisplayText and URL accept nulls. No relation is added between the tables.
		/// </summary>
		private DataSet RecreateTables()
		{
			DataView dv1 = new DataView();
			DataView dv2 = new DataView();

			//Create the Groups Table
			DataTable groupsTable = new DataTable();

			DataColumn Col1 = new DataColumn();
			Col1.AllowDBNull = false;
			Col1.ColumnName = "GroupID";
			
			DataColumn Col2 = new DataColumn();
			Col2.AllowDBNull = false;
			Col2.ColumnName = "Group";

			//Add the Columns
			groupsTable.Columns.AddRange(new DataColumn[] {Col1,Col2});
			
			groupsTable.TableName = "Groups";
			dv1.Table = groupsTable;

			//Create the Links Table
			DataTable linksTable = new DataTable();

			DataColumn Col3 = new DataColumn();
			Col3.AllowDBNull = false;
			Col3.ColumnName = "GroupID";

			DataColumn Col4 = new DataColumn();
			Col4.AllowDBNull = false;
			Col4.ColumnName = "LinkID";

			DataColumn Col5 = new DataColumn();
			Col5.Caption = "Link";
			Col5.ColumnName = "DisplayText";

			DataColumn Col6 = new DataColumn();
			Col6.ColumnName = "URL";

			//Add the Columns
			linksTable.Columns.AddRange(new DataColumn[] {Col3, Col4, Col5, Col6});

			linksTable.TableName = "Links";
			dv2.Table = linksTable;

			DataSet ds = new DataSet();

			//Add tables to the dataset
			ds.Tables.AddRange(new DataTable[] {groupsTable,linksTable});

			ds.DataSetName = "ExtLinksDS";
			// The DataSet culture is fixed to en-US, whatever the culture of the request.
			ds.Locale = new CultureInfo("en-US");

			return ds;
		}
		#endregion
	}
}
