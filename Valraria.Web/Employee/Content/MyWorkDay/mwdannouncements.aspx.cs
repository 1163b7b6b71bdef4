/*
 * Shows the company announcements one at a time in a list with a print button. OnInit sets the
 * labels and wires the list's change handler; Page_Load then logs in, builds a document access
 * object from the session's address book master, and on the first request binds a sorted
 * announcement list and shows one entry. Each display goes from DisplayAnnouncement to
 * LoadAnnouncement, which reads the text, format and date, downloads any file into a per-session
 * temp folder, and renders encoded text, adjusted HTML with dashboard fields merged in, or an
 * iframe. CanContinue is shared by these steps and stops display after a failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Globalization;
using System.Collections;
using Valraria.Employee.Comparers;
using Valraria.Employee;
using Valraria.Employee.DataSource;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee.Content.MyWorkDay
{
	public partial class mwdAnnouncements : System.Web.UI.Page
	{
		DocumentAccess docAccess;
		string LoginString = "";
		/// <summary>
		/// Set to false when the login or the list load throws; DisplayAnnouncement then does
		/// nothing.
		/// </summary>
		bool CanContinue = true;
		User CurrentUser;
		StrResourceMgr m_StrResMgr;

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			// Without a resource manager the labels keep their markup text, and m_StrResMgr stays
			// null, which the session-expired branch of Page_Load checks.
			if (m_StrResMgr == null) return;
			pageTitle.InnerText =  Resources.Internal.GEN_PORTAL_TITLE + ": " + m_StrResMgr.GetString(-1, "GEN_MYWORKDAY_ANNOUN_MODE_TITLE");
			lblDate.Text = m_StrResMgr.GetString(-1,"GEN_MWD_DATE");
			lblSubject.Text = m_StrResMgr.GetString(-1,"GEN_MY_WORK_DAY_SUBJ");
			announcementsHeader.Text = m_StrResMgr.GetString(-1,"GEN_MY_WORK_DAY_CO_ANNOUNCE");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = UserAccess.CheckLogin(this);

				AddressBookMaster ab = (AddressBookMaster)Session["maxAb"];
				docAccess = ab.CreateDocumentAccess(LoginString);
				CurrentUser = (User)Session["loggedInUser"];
			}
			catch
			{
				// Any login or session failure replaces the whole page with the expired message
				// and a script that closes the popup and reloads its opener, or reloads the top
				// window.
				Controls.Clear();
				Controls.Add( new LiteralControl("<center><br><span class=toolbar_text>"
					+ (m_StrResMgr != null ? m_StrResMgr.GetString(-1,"MSG_SessionExpired") : Resources.Employee.MSG_SessionExpired)
					+ ". </span><br><br>" 
					+ SessionVars.ScriptEnclose("if ( typeof(window.opener)!='undefined' ) {window.close();window.opener.location.reload(true);} else top.window.location.reload(true);")));

				CanContinue = false;
				return;
			}

			try
			{
				// The list is built only on the first request; on postbacks it comes from view
				// state and the change handler loads the chosen entry.
				if ( !IsPostBack )
				{
					Trace.Write("ReadAnnouncementList");
					OptionList announcements = docAccess.ReadAnnouncementList();
					Trace.Write("Begin sorting");
					// The option list is copied into an ArrayList so it can be sorted with the
					// comparer, then copied back into a new OptionList so it can be bound by
					// DisplayValue and Key.
					ArrayList sortedAnnouncements = new ArrayList( (ICollection )announcements );
					sortedAnnouncements.Sort( new AnnouncementsComparer() );
					OptionList sortedList = new Valraria.Data.OptionList();
					for ( int i = 0; i < sortedAnnouncements.Count; i++ )
					{
						sortedList.Add((Option)sortedAnnouncements[i]);
					}
					Trace.Write("End sorting");
					AnnouncementList.DataTextField = "DisplayValue";
					AnnouncementList.DataValueField = "Key";
					AnnouncementList.DataSource = sortedList;
					AnnouncementList.DataBind();

					if ( AnnouncementList.Items.Count > 0 )
					{
						DisplayAnnouncement(0);
					}
					else
					{
						ControlsTableRow.Visible = false;
						SubjectTableRow.Visible = false;
						DateTableRow.Visible = false;
						string sContent = "";

						//Check if there is the html file exists in 8.1 specific folder
						string fpark = Request.PhysicalApplicationPath + "Content\\MyWorkDay\\NoAnnouncements.html";
						// With no announcements, the body of this HTML file, if it exists, becomes
						// the page content.
						if (System.IO.File.Exists(fpark))
						{
							try
							{

								//open file defines content to be displayed if there are no company announcements
								FileStream fs = new FileStream(fpark, FileMode.Open, FileAccess.Read);
								byte[] fileData = new byte[(int)fs.Length];
								fs.Read(fileData,0,(int)fs.Length);
								sContent = System.Text.Encoding.UTF8.GetString(fileData);

								// Adding 6 skips the "<body>" tag itself. If Substring throws, the
								// empty catch leaves sContent holding the full file text.
								int startingTag = sContent.IndexOf("<body>") + 6,
									taglength = sContent.LastIndexOf("</body>") - startingTag;

								sContent = sContent.Substring(startingTag, taglength);
								fs.Close();
							}
							catch (Exception)
							{}
						}
						annText.Text = "<div id=\"mwdContent\" style=\"width:100%\">" + sContent + "</div>";

						// use dynamic message if there are no announcements
						AnnouncementSubject.Text = " No Company Announcement Available";
					}
				}
			}
			catch
			{	
				CanContinue = false;
			}
		}
		private void DisplayAnnouncement(int moveTo)
		{
			if ( !CanContinue ) return;
			int currentIndex = AnnouncementList.SelectedIndex;

			// A move that leaves the list range becomes 0, so the current item is reloaded; with
			// three items at index 2, a move of 1 would give 3 and is reset.
			if ( currentIndex +  moveTo < 0 || currentIndex + moveTo >= AnnouncementList.Items.Count ) moveTo = 0;

			int newIndex = currentIndex + moveTo;
			AnnouncementList.SelectedIndex = newIndex;
			LoadAnnouncement( AnnouncementList.SelectedValue );
			// The subject has "+" changed to "&plus;" before URL-encoding, then travels with the
			// key to the single-announcement dialog.
			btnPrint.Attributes.Add("onclick","window.showModalDialog(\"mwdSingleAnnouncement.aspx?key=" + AnnouncementList.SelectedValue + "&subject=" +  Server.UrlEncode(AnnouncementList.SelectedItem.Text.Replace("+","&plus;")) + "\", window, \"edge: Raised;help:1;resizable:1; status:1; scroll:1; dialogWidth:550px; dialogHeight:550px; \"); return false;");
		}
		private void LoadAnnouncement(string AnnouncementKey)
		{
			string AnnouncementBody = "";
			string AnnouncementFormat = "";
			string Date = "";
			string newURL = "";
			Trace.Write("Begin loading announcement");
			try
			{
				// Determine where we want docs to download.
				string tempDir = Session["applicationPath"] + @"Temp\" + Session.SessionID + @"\";
				// If reading or downloading throws, the date is cleared, the no-announcement text
				// is shown and the body is not touched.
				docAccess.GetText(AnnouncementKey, ref AnnouncementBody, ref AnnouncementFormat, ref Date);
				newURL = docAccess.Download(AnnouncementKey, tempDir);
			}
			catch
			{
				AnnouncementDate.Text = ""; 
				AnnouncementSubject.Text = " " + m_StrResMgr.GetString(-1,"GEN_MWD_NO_ANNOUN");
				return;
			}

			if ( AnnouncementList.SelectedItem != null )
				AnnouncementSubject.Text = " " + Server.HtmlEncode(AnnouncementList.SelectedItem.Text);

			try
			{
				string longPattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				//Because we are using LongDatePattern only, and to solve the issue with certain distinct cultures specially (Belorussian-Belarus), that includes 'dddd' in short date patterns
				longPattern = longPattern.Replace("dddd", "");
				//Remove extra empty space or comma only if not in the middle of format
				longPattern = longPattern.Replace("ddd", "").Trim(", ".ToCharArray());
				// The stored date is parsed invariantly; any failure here shows "Not set.". For
				// example "dddd, MMMM d, yyyy" loses "dddd" and then the leading ", " to give
				// "MMMM d, yyyy".
				DateTime dtDateTime = DateTime.Parse(Date, CultureInfo.InvariantCulture);
				string sFormattedDateTime = dtDateTime.ToString(longPattern);
				//Checking and using ShortDateTimeFormat Option
				if (CurrentUser.Calendar.UseShortDateFormat.Value)
				{
					// The user's short-date option replaces only the date part; the short time is
					// appended either way.
					sFormattedDateTime = dtDateTime.ToShortDateString();
				}
				AnnouncementDate.Text = sFormattedDateTime + " " + dtDateTime.ToShortTimeString();
			}
			catch
			{
				AnnouncementDate.Text = "Not set.";
			}

			if ( AnnouncementFormat == "text") 
			{
				annText.Text = Server.HtmlEncode(AnnouncementBody).Replace("\n","<bR>");
			}
			else
			{
				// Each "<style" opens an HTML comment and each "</style>" ends in "-->", so the
				// style blocks are commented out.
				AnnouncementBody = AnnouncementBody.Replace("<style", "<!-- ").Replace("</style>", "<!-- -->").Replace("<linkx", "<linkx");
				// Only anchors written "<a " or "<A " get a new-window target.
				AnnouncementBody = AnnouncementBody.Replace("<a ", "<a target=\"_blank\" ").Replace("<A ", "<A target=\"_blank\" ");
				annText.Text = MergeKeyIndicatorsFields (AnnouncementBody);
			}

			// A downloaded file discards the body built above and is shown in an iframe; the file
			// name is taken from its last backslash on.
			if ( newURL != "" )
			{
				newURL = ResolveClientUrl(@"~\Temp\" + Session.SessionID + @"\" + newURL.Substring(newURL.LastIndexOf(@"\")));
				annText.Text = "<iframe frameborder=0 id=\"mwdContent\" width=\"100%\" style=\"width:100%;padding:0;\" src=\"" + newURL + "\"></iframe>";
			}
			else // normal HTML
				annText.Text = "<div id=\"mwdContent\" style=\"width:100%\">" + annText.Text + "</div>";
		 
			Trace.Write("End loading announcement");
		}

		/// <summary>
		/// Replaces five dashboard placeholders with session values, one after another; a missing
		/// session value is null and removes its placeholder. The complete URL adds the URL-encoded
		/// workspace, encrypted password and user ID as query parameters.
		/// </summary>
		private string MergeKeyIndicatorsFields (string sInput)
		{
			string sUserEncPassword = Session["userEncPwd"] as string;
			string sWorkspaceName = Session["WorkspaceName"] as string;
			string sWorkspaceDSN = Session["WorkspaceDSN"] as string;
			string sUserId = Session["loggedInUserID"] as string;
			string sSelfServiceKIURL = Session["keyIndicatorsURL"] as string;
			string sCompleteUrl = sSelfServiceKIURL + "?WORKSPACE=" + System.Web.HttpUtility.UrlEncode(sWorkspaceName) + "&ENC_PASSWORD=" + System.Web.HttpUtility.UrlEncode(sUserEncPassword) + "&UserID=" + System.Web.HttpUtility.UrlEncode(sUserId);

			UrlMergeField [] mergeFields ={
											  new UrlMergeField("{DashboardURL}", sSelfServiceKIURL),
											  new UrlMergeField("{Workspace}", sWorkspaceName),
											  new UrlMergeField("{UserId}", sUserId),
											  new UrlMergeField("{DashboardEnc_Password}", sUserEncPassword),
											  new UrlMergeField("{CompleteDashboardURL}", sCompleteUrl)
										  };

			foreach(UrlMergeField mof in mergeFields)
				sInput = sInput.Replace(mof.Field, mof.ReplaceWithValue);

			return sInput;
		}

		#region Web Form Designer generated code

		private string ConvertIDToURL(string ID)
		{
			return ID;
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Labels are set before base.OnInit, so they are in place before Page_Load runs.
			SetInterfaceStrings();
			AnnouncementList.SelectedIndexChanged += new System.EventHandler(this.AnnouncementList_SelectedIndexChanged);
			base.OnInit(e);
		}
		
		/// <summary>
		///		Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		/// <summary>
		/// The selected item is loaded with no offset.
		/// </summary>
		private void AnnouncementList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DisplayAnnouncement(0);
		}
	}
}
