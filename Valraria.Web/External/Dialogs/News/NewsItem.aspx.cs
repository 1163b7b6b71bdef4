/*
 * Shows one news item in a popup dialog. On every load it checks the session login, reads the item
 * named by the "key" query string through the address book object held in session, and fills the
 * date label, story text box and an optional link. The item's link type decides how the text and
 * link are built. For knowledge base articles it also searches the live articles and wires the
 * link to open a modal dialog. The session must already hold the string resource manager, login
 * string and address book object.
 */
namespace Valraria.External.Dialogs.News
{
    using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Valraria.Data;
	using ValrariaWeb.Controls;
	using Valraria.Administrator;
	using ASP;

    public class NewsItem : System.Web.UI.Page
    {
		#region Fields
		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		/// <summary>
		/// Codes compared with the item's LinkType value in Page_Load; any value outside 1 to 4
		/// falls to the default branch, which shows an error message instead of the story.
		/// </summary>
		private const int LINKTYPE_NONE = 1;
		private const int LINKTYPE_EXTERNAL = 2;
		private const int LINKTYPE_ATTACHMENT = 3;
		private const int LINKTYPE_ARTICLE = 4;
		#endregion

        #region Controls
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.HyperLink hlnkAttachment;
        protected System.Web.UI.WebControls.TextBox txtStory;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		#region Profile
		protected new global::System.Web.Profile.DefaultProfile Profile {
			get {
				return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		#endregion

		#region ApplicationInstance
		protected new global::ASP.global_asax ApplicationInstance {
			get {
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Starts as a resource string and gains the HTML-encoded headline at the end of Page_Load.
		/// </summary>
		public string PageCaption;
		#endregion

        #region Page_Load
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "window.close();");

			// The link starts hidden, so the not-found path and every branch that does not show it
			// leave it hidden.
			hlnkAttachment.Visible = false;
			
			// Returning false stops the button from also posting the form back.
			btnClose.Attributes.Add("onclick", "window.close(); return false;");

			string strLogin, strKey;
			AddressBookMaster abEditor;
			NewsItemAccess naEditor;
			NewsItemList nlist;
		
			strLogin = Session["loginString"].ToString();
			strKey = Request.QueryString["key"].ToString().Replace("\"", "");
			abEditor = (AddressBookMaster)Session["maxAb"];
			naEditor = abEditor.CreateNewsItemAccess(strLogin);
			nlist = naEditor.ReadList("KEY(\""+strKey+"\")", 0);
			this.PageCaption = m_StrMgr.GetString(-1, "GEN_NewsItemWindowCaption");
			// Set only on the first load; on postbacks the button keeps its text through view
			// state.
			if(!IsPostBack){
				btnClose.Text = m_StrMgr.GetString(-1, "GEN_Close");
			}

			// Check if the item still exists.
			if(nlist.Count == 0){
				lblDate.Text = m_StrMgr.GetString(-1, "MSG_NewsItemErrorTitle");
				txtStory.Text = m_StrMgr.GetString(-1, "MSG_NewsItemErrorText");
				return;
			}

			// Only the first matching item is shown.
			Valraria.Data.NewsItem n = nlist[0];

			// The date value goes through its string form and is parsed back, then shown as a long
			// date in the server's culture.
			lblDate.Text = System.DateTime.Parse(n.ReleaseDate.DateValue.ToString()).ToLongDateString();
			hlnkAttachment.Target = "portalstoryattachment";
			
			switch(n.LinkType.Value){
				case NewsItem.LINKTYPE_NONE:
					hlnkAttachment.Visible = false;
					txtStory.Text = n.StoryText.Value;
					break;
				case NewsItem.LINKTYPE_EXTERNAL:
					hlnkAttachment.Visible = true;
					txtStory.Text = n.Abstract.Value;
					txtStory.Text += "\r\n\r\n";
					txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageUrl");
					txtStory.Text += "\r\n";
					// For external links the story text holds the URL, so line breaks and outer
					// spaces are removed before it becomes the link target.
					hlnkAttachment.NavigateUrl = n.StoryText.Value.Replace("\r", "").Replace("\n", "").Trim();
					break;
				case NewsItem.LINKTYPE_ATTACHMENT:
					hlnkAttachment.Visible = false;
					txtStory.Text = n.StoryText.Value;
					break;
				case NewsItem.LINKTYPE_ARTICLE:
					// Load the abstract of the news item.
					txtStory.Text = n.Abstract.Value;
					txtStory.Text += "\r\n\r\n";

					// At a bare minimum go as far as the name of the article.
					hlnkAttachment.Visible = false;

					// Now access the live Knowledge Base.
					ArticleAccess aa;
					ArticleList al;
					String keyPath;

					aa = abEditor.CreateArticleAccess(strLogin);
					// Matches only articles with Status "1" whose ArticleNumber equals the item's
					// story text.
					al = aa.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("Status", "1"), MxSearchString.MakeEQ("ArticleNumber", n.StoryText.Value)), 0);
					if (0 < al.Count) {
						// There was an article, link to it.
						hlnkAttachment.Visible = true;
						
						// The article key has each plus sign replaced by a fixed marker and is
						// then URL-encoded, so it can travel in the Article.aspx query string.
						keyPath = Server.UrlEncode(al[ 0].Key.Replace("+", "SDpLuSs"));
						hlnkAttachment.Attributes.Add("onclick", "window.showModalDialog('../../Dialogs/News/Article.aspx?key=" + keyPath + "', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:auto; dialogWidth:620px; dialogHeight:610px;');");
						// An empty URL means a click runs only the onclick script that opens the
						// modal dialog.
						hlnkAttachment.NavigateUrl = "";
						txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageKb");
					} else {
						// No article.
						txtStory.Text += m_StrMgr.GetString(-1, "MSG_NewsItemAttachmentMessageKbError");
					}

					txtStory.Text += "\r\n";
					break;
				default:
					hlnkAttachment.Visible = false;
					// Unknown link types show a resource message in place of any story text.
					txtStory.Text = m_StrMgr.GetString(-1, "MSG_NewsItemStoryTypeError");
					break;
			}
			
			// Add the headline to the title.
			if(0 < n.Headline.ToString().Length){
				// Headlines of length zero are skipped, so the caption never ends with a bare
				// separator.
				this.PageCaption = this.PageCaption + " -- " + Server.HtmlEncode(n.Headline.ToString());
			}
       }
        #endregion
        #region OnInit
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion
        #region InitializeComponent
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
