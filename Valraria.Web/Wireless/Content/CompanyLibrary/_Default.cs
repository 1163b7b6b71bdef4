/*
 * Shows the company library on a mobile page. After session and read-right checks it picks the
 * folder to show from the "key" query value, or from the first sorted root subfolder. It then
 * either carries out a chosen action or draws the parent-folder trail, sorted subfolder links and
 * a selectable document list. Actions are handled before drawing, so a search or e-mail choice
 * redirects without rendering the folder. Selected document keys reach the e-mail page through
 * session state. DisplayTombstone sets docAccess and both output assistants, which the later
 * display methods rely on.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Wireless;
using Valraria.Wireless.Comparers;
using Valraria.Wireless.Content.CompanyLibrary;
using Valraria.Wireless.DetailsOutput.CompanyLibrary;
using Valraria.Wireless.DetailsOutput;

namespace Valraria.Wireless.Content.CompanyLibrary
{
	public class _Default : MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Copied into clFolderDet before the folder is drawn.
		/// </summary>
		public const bool DoNotShowEmptyRows = true;

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific2;

		protected System.Web.UI.MobileControls.Panel ActionPanel;

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific3;

		protected System.Web.UI.MobileControls.Panel FolderPanel;

		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

		protected System.Web.UI.MobileControls.Panel DocumentPanel;

		protected System.Web.UI.MobileControls.Image backLink;

    protected System.Web.UI.MobileControls.Image mainLink;

		protected System.Web.UI.MobileControls.Label lblABSpace;

    protected System.Web.UI.MobileControls.Image mainABLink;

    protected System.Web.UI.MobileControls.Label lblOppSpace;

    protected System.Web.UI.MobileControls.Image mainOppLink;

    protected System.Web.UI.MobileControls.Label lblCSCasesSpace;

    protected System.Web.UI.MobileControls.Image mainCSCasesLink;

    protected System.Web.UI.MobileControls.Image mainCalendarLink;

    protected System.Web.UI.MobileControls.Label lblCLibrarySpace;

    protected System.Web.UI.MobileControls.Image mainCLibraryLink;

    protected System.Web.UI.MobileControls.Label lblDashBoardsSpace;

    protected System.Web.UI.MobileControls.Image mainDashboardsLink;

    protected System.Web.UI.MobileControls.Form Form1;

		/// <summary>
		/// "-none-" is the value GetAction returns when no action was chosen; ManageActions
		/// overwrites this field on each load.
		/// </summary>
		private string CurrentAction = "-none-";

		private string LoginString;

		private AddressBookMaster abMaster;

		private DocumentAccess docAccess;

		private string Title;

		private string selectedFolderKey;

		private CompanyLibraryDetailsOutputAssistant clActionDet;

		private CompanyLibraryDetailsOutputAssistant clFolderDet;

		private StrResourceMgr m_StrMgr;

		private void SetInterfaceStrings()
		{
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			DataBind();
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Access is checked before anything reads session objects or renders.
			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();
			// Records this page as the library back-link target and drops any stale back-link to
			// the search page.
			BackLinkManagement.Set(this, "blCLibraryDefaultPage");
			BackLinkManagement.Clear(this, "blCLibrarySearchPage");

			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
			// Without CompanyLibraryRead, NoRights is called and the method returns, so no folder
			// data is fetched.
			if (!SessionManagement.CurrentUser(this).Rights.CompanyLibraryRead.Value)
			{
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_CLIBRARY_VIEW"));
				return;
			}
			// An empty key stands for the library root, both here and in GetSubFolderList.
			selectedFolderKey = "";
			if (Request.QueryString["key"] != null)
			{
				selectedFolderKey = Request.QueryString["key"].ToString();
			}
			DisplayTombstone();
		}

		private void DisplayTombstone()
		{
			abMaster = SessionManagement.ABMaster(this);
			LoginString = SessionManagement.LoginString(this);
			docAccess = abMaster.CreateDocumentAccess(LoginString);
			clActionDet = new CompanyLibraryDetailsOutputAssistant(ActionPanel, m_StrMgr);
			clFolderDet = new CompanyLibraryDetailsOutputAssistant(FolderPanel, m_StrMgr);
			if (selectedFolderKey == "")
			{
				OptionList subFolderList = docAccess.GetSubFolderList(selectedFolderKey);
				ArrayList sortedSubFolderList = SortOptionList(subFolderList);
				// With no "key" in the query string, the page opens on the first subfolder of the
				// root after sorting. An empty root list leaves the key empty, so the root is shown.
				if (sortedSubFolderList.Count > 0)
					selectedFolderKey = ((Option)sortedSubFolderList[0]).Key;
			}
			// A true result means a redirect was requested, so rendering is skipped. False covers
			// two cases: no action was chosen, or an e-mail request had no selection. In both
			// cases the folder is drawn, and any error label set by GetSelectedDocKeys shows
			// beside it.
			if (!ManageActions())
			{
				clActionDet.DisplayActions();
				clFolderDet.DoNotShowEmptyRows = DoNotShowEmptyRows;
				((SelectionList)(DocumentPanel.Content.FindControl("docList"))).Items.Clear();
				OptionList parentFolderList = new OptionList();
				parentFolderList = docAccess.GetParentFolderList(selectedFolderKey);
				string baseUrl = UrlManagement.CLibraryListUrl();
				clFolderDet.DisplayParentFolder(parentFolderList, baseUrl);
				DisplaySelectedFolder();
			}
		}
		private bool ManageActions()
		{
			// Stores the action and tests it in one step.
			if ((CurrentAction = clActionDet.GetAction(this)) == "-none-")
				return false;
			switch (CurrentAction)
			{
				case "SearchFileName":
					BackLinkManagement.Clear(this, "blCLibrarySearchPage");
					// Each search redirect carries the current folder key plus a mode string
					// naming the field to search.
					RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "filename"));
					break;
				case "SearchAuthor":
					BackLinkManagement.Clear(this, "blCLibrarySearchPage");
					RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "author"));
					break;
				case "SearchCreationDate":
					BackLinkManagement.Clear(this, "blCLibrarySearchPage");
					RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "creationdate"));
					break;
				case "SearchLastModifiedDate":
					BackLinkManagement.Clear(this, "blCLibrarySearchPage");
					RedirectToMobilePage(UrlManagement.CLibrarySearchUrl(new Encodable(this, "key", true, selectedFolderKey), "lastmodifieddate"));
					break;
				case "EmailDocuments":
					// Redirects only when at least one document is checked; otherwise
					// ManageActions returns false and the page renders with the error message.
					if (GetSelectedDocKeys())
					{
						BackLinkManagement.Clear(this, "blCLibraryEmailPage");
						// Only the folder key travels in the URL; the document keys were placed in
						// session by GetSelectedDocKeys.
						RedirectToMobilePage(UrlManagement.CLibraryWriteEmail(new Encodable(this, "folderkey", true, selectedFolderKey)));
					}
					else
						return false;
					break;
			}
			return true;
		}
		private void DisplaySelectedFolder()
		{
			Title = "";
			clFolderDet.DisplayTitle(Title);
			// Subfolder rows come first, then documents, then DisplayEnd closes the output.
			OptionList subFolderList = docAccess.GetSubFolderList(selectedFolderKey);
			ArrayList sortedSubFolderList = SortOptionList(subFolderList);
			foreach (Option folder in sortedSubFolderList)
			{
				DisplayFolder(folder);
			}
			OptionList documentList = docAccess.GetDocumentList(selectedFolderKey);
			// Documents use a different comparer from the one used for folders.
			ArrayList sortedDocumentList = SortDocumentList(documentList);
			foreach (Option doc in sortedDocumentList)
				DisplayDocument(doc);
			clFolderDet.DisplayEnd();
		}
		private void DisplayFolder(Option folder)
		{
			string imageURL = "images/icoFolder.gif";
			// Each folder row links back to this list page with that folder's key, so browsing
			// reloads this page on the subfolder.
			string linkURL = UrlManagement.CLibraryListUrl(new Encodable(this, "key", true, folder.Key));
			clFolderDet.DisplayImageLinkRow(imageURL, folder.DisplayValue, linkURL);
		}
		private void DisplayDocument(Option document)
		{
			SelectionList l = (SelectionList)(DocumentPanel.Content.FindControl("docList"));
			// The document key is kept as the item value, which GetSelectedDocKeys reads back.
			l.Items.Add(new MobileListItem(document.DisplayValue, document.Key));
		}
		private ArrayList SortOptionList(OptionList list)
		{
			// Sorting a new ArrayList leaves the OptionList's own order untouched.
			ArrayList sorted = new ArrayList(list);
			OptionsComparer optionsComparer = new OptionsComparer();
			sorted.Sort(optionsComparer);
			return sorted;
		}
		private ArrayList SortDocumentList(OptionList list)
		{
			ArrayList sorted = new ArrayList(list);
			OptionsComparerByDisplayValueDesc optionsComparer = new OptionsComparerByDisplayValueDesc();
			sorted.Sort(optionsComparer);
			return sorted;
		}
		/// <summary>
		/// Collects the Value of every checked item in docList. For example, with three documents
		/// listed and two checked, both keys go into Session["__clibrary_selected_doc_keys"] and
		/// the method returns true. With none checked, errorLabel is shown with
		/// MSG_NO_DOC_SELECTED, nothing is written to session, and false is returned.
		/// </summary>
		private bool GetSelectedDocKeys()
		{
			ArrayList keys = new ArrayList();
			SelectionList l = (SelectionList)(DocumentPanel.Content.FindControl("docList"));
			foreach (MobileListItem i in l.Items)
			{
				if (i.Selected)
				{
					keys.Add(i.Value);
				}
			}
			if (keys.Count > 0)
			{
				Session["__clibrary_selected_doc_keys"] = keys;
				return true;
			}
			else
			{
				System.Web.UI.MobileControls.Label errorLabel = (System.Web.UI.MobileControls.Label)(FolderPanel.Content.FindControl("errorLabel"));
				errorLabel.Visible = true;
				errorLabel.Text = m_StrMgr.GetString(-1, "MSG_NO_DOC_SELECTED");
				return false;
			}
		}
    protected override void OnInit(EventArgs e)
    {
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      InitializeComponent();
      // Designer setup runs before the base class raises Init.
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
