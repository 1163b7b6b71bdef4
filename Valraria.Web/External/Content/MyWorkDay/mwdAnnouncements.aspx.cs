/*
 * Shows the news items for the current portal context as a drop-down list and renders the selected
 * item's headline, date, importance stars, abstract and a full-story link into annText. Page_Load
 * checks the login and gets the news access object from session state. It builds a filter
 * expression, reads and sorts the items, binds the list, restores the previous selection and
 * displays it. The show-all flag and the current item key are kept in session so they survive each
 * request. The Prev, Next and list-change handlers run after Page_Load on postback and re-render
 * through DisplayAnnouncement with an offset.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.Data;
using Valraria.External;

namespace Valraria.External.Content.MyWorkDay
{
	/// <summary>
	/// Summary description for Announcements.
	/// </summary>
	public class mwdAnnouncements : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label lblNews;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.ImageButton PrevAnnouncement;
		protected System.Web.UI.WebControls.ImageButton NextAnnouncement;
		protected System.Web.UI.WebControls.DropDownList AnnouncementList;
		protected System.Web.UI.WebControls.CheckBox ckShowAll;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableCell annText;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private NewsItemAccess newsAccess;
		private string LoginString;
		private Valraria.Administrator.StrResourceMgr m_StrMgr;
		/// <summary>
		/// Set to false when the login check or the list build fails; DisplayAnnouncement then
		/// returns at once, so later event handlers on that request render nothing.
		/// </summary>
		private bool CanContinue = true;

		protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			// m_StrMgr comes from session in OnInit and may be null, in which case the control
			// texts from the markup stay unchanged.
			if (m_StrMgr != null)
			{
				this.pageTitle.InnerText = Resources.Internal.GEN_MAX_EXTERNAL_PORTAL + ": " + m_StrMgr.GetString(-1, "GEN_TITLE_ANNO_PRINT");
				this.lblNews.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEWS");
				this.ckShowAll.Text = m_StrMgr.GetString(-1, "GEN_NEWS_SHOW_ALL");
			}

			try
			{
				LoginString = UserAccess.CheckLogin(this);
				AddressBookMaster maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
				newsAccess = maxAb.CreateNewsItemAccess(LoginString);
			}
			catch
			{
                // Reached when CheckLogin throws or the "maxAb" session entry is missing, which
                // makes CreateNewsItemAccess fail on null; the whole page is replaced by a
                // session-expired message.
                this.Controls.Clear();

				// The script closes a popup window and reloads its opener, or reloads the top
				// window when there is no opener.
				this.Controls.Add( new System.Web.UI.LiteralControl("<center><br><span class=toolbar_text>" 
					+ (m_StrMgr != null ? m_StrMgr.GetString(-1, "MSG_SessionExpired") : Resources.External.MSG_SessionExpired)
                    + ". </span><br><br>" + SessionVars.ScriptEnclose("if ( typeof(window.opener)!='undefined' ) {window.close();window.opener.location.reload(true);} else top.window.location.reload(true);") 
					));
				CanContinue = false;
				return;
			}
			
			bool showAll = false;
			// On the first request the filter comes from session; if that is missing or not a
			// boolean, the NewsSectionShowAllDefault app setting is used, compared
			// case-insensitively with "TRUE", with a missing setting counting as FALSE, and the
			// result is stored back in session.
			if(false == IsPostBack) 
			{
				try
				{
					showAll = bool.Parse(Session["newsShowAllFilter"].ToString());
				}
				catch(Exception ex) 
				{
					string cValue = "";
					try
					{
						cValue = System.Configuration.ConfigurationSettings.AppSettings["NewsSectionShowAllDefault"].ToString();
					}
					catch(Exception ex2)
					{
						cValue = "FALSE";
					}
					showAll = (0 == cValue.ToUpper().CompareTo("TRUE"));
					Session["newsShowAllFilter"] = showAll;
				}
				ckShowAll.Checked = showAll;
			}
			else
			{
				// On postback the checkbox drives the filter, and the selected key is saved so the
				// rebuilt list can reselect the same item.
				showAll = ckShowAll.Checked;
				Session["newsShowAllFilter"] = showAll;
				
				try
				{
					Session["newsCurrentItem"] = AnnouncementList.SelectedValue;
				}
				catch(Exception ex)
				{
				}
			}
			
			try
			{
				// Example: with context "c" and interests "x", the expression becomes
				// AND(NEQ(Importance, 0),EQ(UserContext,"c"), EQ(KeyWords,"x")); with show-all the
				// interests placeholder is removed; with no interests a fixed EQ(Importance,-7)
				// clause is added instead.
				string expr = "AND(NEQ(Importance, 0),EQ(UserContext,\"<xxxcontext>\")<xxxinterests>)";
				expr = expr.Replace("<xxxcontext>", ExternalSessionManagement.GetPortalExtendedContext(this));
				string interests = ExternalSessionManagement.GetInterestsValue(this);
				if(showAll == false)
				{
					if(0 < interests.Length)
					{
						expr = expr.Replace("<xxxinterests>", ", EQ(KeyWords,\"" + interests + "\")");
					}
					else
					{
						expr = expr.Replace("<xxxinterests>", ", EQ(Importance,-7)");
					}
				}
				else
				{
					expr = expr.Replace("<xxxinterests>", "");
				}

				NewsItemList newsList = newsAccess.ReadList(expr, 0);

				// The items are copied into an ArrayList so they can be sorted with
				// AnnouncementsComparer, then turned into ListItems with the headline as text and
				// the key as value.
				ArrayList list = new ArrayList(newsList);
				list.Sort(new AnnouncementsComparer());

				ArrayList arraylist = new ArrayList();
				for ( int i = 0 ; i < list.Count ; i++ )
					arraylist.Add(
						new ListItem(
							((NewsItem)(list[i])).Headline.Value, ((NewsItem)list[i]).Key)
						);   

				AnnouncementList.DataTextField = "Text";
				AnnouncementList.DataValueField = "Value";
				AnnouncementList.DataSource = arraylist;
				AnnouncementList.DataBind();
				
				if(AnnouncementList.Items.Count > 0)
				{
					String keyToFind = "";
					try
					{
						keyToFind = Session["newsCurrentItem"].ToString();
					}
					catch(Exception ex)
					{
					}
					
					// Selects the item whose key matches the saved key, and the last match wins;
					// with no match the selection left by DataBind stays. DisplayAnnouncement(0)
					// then renders that item.
					for(int i = 0; i < AnnouncementList.Items.Count; i++)
					{
						ListItem item = AnnouncementList.Items[i];
						if(item.Value.CompareTo(keyToFind) == 0)
						{
							AnnouncementList.SelectedIndex = i;
						}
					}
					DisplayAnnouncement(0);
				}
				else
				{
					// An empty result shows the Noannouncements.aspx page in an iframe instead of
					// an item.
					LiteralControl ltl1 = new LiteralControl("<iframe width='100%' height='100%' frameborder=0 src=Noannouncements.aspx></iframe>");
					annText.Controls.Add(ltl1);
				}
			}
			catch 
			{
				// Any failure while reading or binding the list stops further rendering without a
				// message.
				CanContinue = false;
			}
		}

		/// <summary>
		/// Moves the selection by moveTo and loads that item. An offset that would leave the list
		/// is reset to 0; for example, with 3 items at index 2, Next gives 3, which is not below 3,
		/// so index 2 is shown again.
		/// </summary>
		private void DisplayAnnouncement(int moveTo)
		{
			if(CanContinue == false)
			{
				return;
			}
			int currentIndex = AnnouncementList.SelectedIndex;

			if(currentIndex + moveTo < 0 || (currentIndex + moveTo) >= AnnouncementList.Items.Count)
			{
				moveTo = 0;
			}
			 int newIndex = currentIndex + moveTo;  
			AnnouncementList.SelectedIndex = newIndex;

			this.LoadAnnouncement(AnnouncementList.SelectedValue);
		}
		
		/// <summary>
		/// Reads the item by key; a failed read or an empty result leaves announcement null. An
		/// empty list is checked first and shows the iframe, then a missing item shows the
		/// not-found text.
		/// </summary>
		private void LoadAnnouncement(string AnnouncementKey)
		{
			NewsItem announcement = null;

			NewsItemList list = null;
			try
			{
				list = newsAccess.ReadList(Search.KEY(AnnouncementKey));
				announcement = list[0];
			}
			catch {}

			if(AnnouncementList.Items.Count == 0)
			{
				annText.Controls.Add( new LiteralControl("<iframe width='100%' height='100%' frameborder=0 src=Noannouncements.aspx></iframe>" ));
				return;
			}

			if(null == announcement)
			{
				annText.Text = "The news item was not found. It is possible that it was deleted or removed from the portal.";
				return;
			}


			// Renders the headline bold at size 3, the release date parsed and shown as a long
			// date in italics, the stars, the abstract, and a link that calls openNewsItem with
			// the URL-encoded key.
			annText.Text = 
				EncloseFont(announcement.Headline.Value, 3, false, true)
				+ "<br>" + EncloseFont(System.DateTime.Parse(announcement.ReleaseDate.DateValue).ToLongDateString(), 2, true, false)
				+ "<br>" + ShowStars(announcement.Importance.Value)
				+ "<br>" + EncloseFont(announcement.Abstract.Value, 2, false, false)
				+ "<br><br>" + string.Format("<a href=# onclick='openNewsItem(\"{0}\");' target='_self'>{1}</a>", Server.UrlEncode(announcement.Key), 
					EncloseFont(m_StrMgr.GetString(-1, "GEN_ANNOUN_FULL_STORY"), 2, false, false))
				;
		}
		
		/// <summary>
		/// Adds one star image per rating unit and a trailing break, but only when the portal
		/// allows importance stars; a rating of 0 or below yields just "&lt;br&gt;", and a
		/// disallowed portal yields an empty string.
		/// </summary>
		private string ShowStars(int iRating)
		{
			string s = "";
			if(ExternalSessionManagement.OkToIncludeImportanceStarsInPortal(this) == true)
			{
				for(int i = 0; i < iRating; i++)
				{
					s += "<img src=\"../../Images/MyWorkDay/Star.gif\" border=\"0\"></img>";
				}
				s += "<br>";
			}
			return s;
		}

		private string EncloseFont(string s, int iSize, bool bItalic, bool bBold)
		{
			string sF = string.Format("<font face=arial color=black size={0}>", iSize.ToString());
			if(bItalic == true)
			{
				sF += "<i>";
			}
			if(bBold == true)
			{
				sF += "<b>";
			}
			// The text is HTML-encoded before CRLF pairs are turned into <br>, so line breaks are
			// the only markup that comes from the text.
			sF += Server.HtmlEncode(s).Replace("\r\n", "<br>");
			if(bItalic == true)
			{
				sF += "</i>";
			}
			if(bBold == true)
			{
				sF += "</b>";
			}
			sF += "</font>";
			return sF;
		}
		
		private string ConvertIDToURL(string ID)
		{
			return ID;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// The string manager is read here so that it is available when Page_Load runs; it is
			// null when the session has no "StringResourceManager".
			this.m_StrMgr = ((Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"]);
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// These handlers fire after Page_Load on postback, so they act on the list that
			// Page_Load has just rebuilt and reselected.
			this.PrevAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.PrevAnnouncement_Click);
			this.NextAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.NextAnnouncement_Click);
			this.AnnouncementList.SelectedIndexChanged += new System.EventHandler(this.AnnouncementList_SelectedIndexChanged);
			
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void PrevAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DisplayAnnouncement(-1);
		}

		private void NextAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DisplayAnnouncement(1);
		}

		private void AnnouncementList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DisplayAnnouncement(0);
		}


	}
}
