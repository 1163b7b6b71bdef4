namespace Valraria.Wireless.Content.Notes
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.MobileControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;
	using Valraria.Administrator;

	public class SearchResults : MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel bPanel;
		protected System.Web.UI.MobileControls.Form SearchResultForm;
		private Encodable CurrentKey;

		#region Session and Application Objects

		// strongly typed session objects
		protected System.Web.Profile.DefaultProfile Profile
		{ 
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
 
		// strongly typed application objects
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		#endregion

		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// check session
			SessionManagement.CheckAccess(this);

			System.Web.UI.MobileControls.Image bl = (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("mainLink");
			System.Web.UI.MobileControls.Image bb = (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("backLink");

			// store the user-navigated page in a backlink session variable
			BackLinkManagement.Set(this, SearchResultForm.Footer, bb, bl, "blNotesSearchPage");

			// These clear runs after Set has stored this page, so this page's own back-link entry
			// is also cleared.
			BackLinkManagement.Clear(this, "blNotesSearchPage");			// clean the stack while we are at the main search page
			BackLinkManagement.Clear(this, "blNoteDetailsPage");			// clean the stack while we are at the main search page

			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			// check user rights
			if (!SessionManagement.CurrentUser(this).Rights.NoteRead.Value)
			{
				// The return stops the search from running without note-read rights.
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_NOTE_VIEW"));
				return;
			}
	
			if (Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable( this, "key" );
			}

			// make sure we have search text first
			if ( Session["__note_srchstr"] != null )
			{
				DisplaySearchResults( (string)Session["__note_srchstr"] );
			}
		}

		/// <summary>
		/// Searches the notes
		/// </summary>
		/// <param name="SearchString"></param>
		private void DisplaySearchResults( string SearchString )
		{
			// show the first fields maxlen characters
			int maxlen = 30;

			int fieldmaxlen = maxlen;

			AddressBookMaster ABM = SessionManagement.ABMaster(this);
			NoteAccess na = ABM.CreateNoteAccess( SessionManagement.LoginString(this) );
			NoteList Notes = na.ReadList( SearchString );
			System.Web.UI.MobileControls.Label InstructionLabel = (System.Web.UI.MobileControls.Label)ActiveForm.Header.FindControl("SearchResultLabel");
			string label = "";

			// Customize the label message
			if( Notes.Count == 0 )
				label = m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_NOTHING");
			else if( 1 == Notes.Count )
				label = m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_ONE");
			else
				label = string.Format( m_StrMgr.GetString(-1, "MSG_STR_NOTE_FOUND_RECS"), Notes.Count );

			// Above 50 matches without JavaScript the label gains a notice formatted with 50 as
			// its value. Every note is still added below; no limit is applied here.
			if (Notes.Count > 50 && !Device.JavaScript)
				InstructionLabel.Text = label + string.Format(m_StrMgr.GetString(-1, "MSG_STR_NOTE_CANT_DISPLAY") + m_StrMgr.GetString(-1, "MSG_STR_NOTE_CANT_DISPLAY_HINT"), 50);
			else
				InstructionLabel.Text = label;

			if( 0 < Notes.Count )
			{
                int numlinks = 0;

				Notes = SortEntries(Notes);

				// Build a string to hold the display data
				string datestr;
                string disp;
                System.Web.UI.MobileControls.Link link;
				System.Web.UI.MobileControls.Panel linkpanel;
				foreach( Valraria.Data.Note myNote in Notes )
				{
					datestr = Common.WriteDate(this, myNote.DateTime.Value);
                    disp = datestr + " - " + myNote.Text;
                    // Carriage returns turn into spaces and line feeds are dropped, so "a\r\nb"
                    // becomes "a b" and each link stays on one line.
                    disp = disp.Replace( "\r", " ").Replace("\n", "" );
					// The cut is applied after the date is prefixed, so the 30 characters include
					// the date and " - " and leave less room for the note text.
					if( disp.Length > maxlen )
						disp = Common.CutOff(disp, maxlen);
					link = new System.Web.UI.MobileControls.Link();
                    link.Text = disp;
					link.Wrapping = Wrapping.Wrap;
					link.Alignment = Alignment.Left;

					// CurrentKey is set only when the query string carries "key"; without it the
					// link carries the note's key alone. Its "key=" pair is
					// passed on renamed to "parentkey=" so that Details gets its own key from the
					// note.
					link.NavigateUrl = "Details.aspx?key=" + Server.UrlEncode(myNote.Key) + (CurrentKey != null ? "&" + CurrentKey.KeyValue.Replace("key=", "parentkey=") : "");
					linkpanel = new System.Web.UI.MobileControls.Panel();
					linkpanel.Controls.Add(link);
	 
					numlinks++;
			
					bPanel.Controls.Add(linkpanel);
				}
			}
		}

		/// <summary>
		/// Returns the notes in reverse order
		/// </summary>
		private NoteList SortEntries(NoteList orig)
		{
			NoteList sorted = new NoteList();
			// Walks the list from the last index to the first, so the notes come out in reverse of
			// the order ReadList returned them. The page shows them as newest first, so this
			// assumes ReadList returns them oldest first.
			for(int i = orig.Count -1; i >=0; i--)
				sorted.Add(orig[i]);
			return sorted;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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

		}
		#endregion


	}
}
