/*
 * Runs a dialog page that moves a contact address-book entry from its current parent to a target
 * entry named in the query string. On the first request, PopulateFields checks the source and
 * target, fills the display boxes and stores both keys in hidden fields. On a later postback, the
 * OK handler either moves the contact at once or first asks the browser to pick a mailing address;
 * that choice comes back as a value in hidRefreshCmd, which Page_Load handles. Every successful
 * move ends in CloseDialog, which records the moved key in session lists and returns '1' to the
 * opener; Cancel returns '0'.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using ASP;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.AddressBook.MoveContact
{
	public class MoveContact : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Set by client script to "AddressPicked" or "NoAddressPicked" after the mailing-address
		/// pick, and read by Page_Load on the next postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefreshCmd;
		/// <summary>
		/// PopulateFields runs only on the first request, so the source and target keys ride in
		/// these hidden fields to reach the postback that performs the move.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSourceKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTargetKey;
		/// <summary>
		/// Holds the key returned by abAccess.MoveContact so that CloseDialog can register it in
		/// the session lists.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMovedContactKey;

		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Label lblSourceEntry;
		protected System.Web.UI.WebControls.TextBox tbSourceEntry;
		protected System.Web.UI.WebControls.Label lblTargetEntry;
		protected System.Web.UI.WebControls.TextBox tbTargetEntry;
		protected System.Web.UI.WebControls.TableCell tcOptions;
		protected System.Web.UI.WebControls.CheckBox cbUseMainAddress;
		protected System.Web.UI.WebControls.Label lblUseMainAddress;
		protected System.Web.UI.WebControls.CheckBox cbPrefixNotes;
		protected System.Web.UI.WebControls.Label lblPrefixNotes;
		protected System.Web.UI.WebControls.TextBox txtContactMoved;
		protected System.Web.UI.WebControls.CheckBox cbMaintainAssociation;
		protected System.Web.UI.WebControls.Label lblMaintainAssociation;
		protected System.Web.UI.WebControls.CheckBox cbUpdateRelatedEntries;
		protected System.Web.UI.WebControls.Label lblUpdateRelatedEntries;
		protected System.Web.UI.WebControls.CheckBox cbUpdateFavoriteLists;
		protected System.Web.UI.WebControls.Label lblUpdateFavoriteLists;
		protected System.Web.UI.WebControls.CheckBox cbUpdateCampaigns;
		protected System.Web.UI.WebControls.Label lblUpdateCampaigns;
		protected System.Web.UI.WebControls.CheckBox cbDeleteSourceEntry;
		protected System.Web.UI.WebControls.Label lblDeleteSourceEntry;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;


		private string LoginString;
		private AddressBookMaster abMaster;
		private AbEntryAccess abAccess;
		private AddressAccess addrAccess;
		private User currentUser;

		/// <summary>
		/// Hides the base Profile and ApplicationInstance members with versions cast to the site's
		/// own profile and application types.
		/// </summary>
		new protected DefaultProfile Profile
		{
			get{return (DefaultProfile)this.Context.Profile;}
		}

		new protected global_asax ApplicationInstance
		{
			get{return (global_asax) this.Context.ApplicationInstance;}
		}

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Called from OnInit before Page_Load, so m_StrResMgr is already set when PopulateFields
		/// uses it for alert texts and the moved-note template.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
			interfaceStringSessionTimeout = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "MSG_LINK_SESSION_EXPIRED_REASON");

			btnOK.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_DIALOG_CANCEL");
			pageTitle.InnerText = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT");

			lblSourceEntry.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "FLD_MOVE_CONTACT_SOURCE_ENTRY");
			lblTargetEntry.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "FLD_MOVE_CONTACT_TARGET_ENTRY");
			tcOptions.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "FLD_MOVE_CONTACT_OPTIONS");
			lblUseMainAddress.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_USE_MAIN_ADDRESS");
			lblPrefixNotes.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_PREFIX_NOTES");
			txtContactMoved.Text = "";
			lblMaintainAssociation.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_MAINTAIN_ASSOCIATION");
			lblUpdateRelatedEntries.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_UPDATE_RELATED_ENTRIES");
			lblUpdateFavoriteLists.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_UPDATE_FAVORITE_LISTS");
			lblUpdateCampaigns.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_UPDATE_CAMPAIGNS");
			lblDeleteSourceEntry.Text = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_DELETE_SOURCE_ENTRY");

			// Each row pairs a client-side script name with a resource id; the builder turns the
			// table into a script block of localized strings for the page's JavaScript.
			string[,] astrJsIds = { {"JSS_MsgEmailCopyAsMainAddr",	"MSG_EMAIL_COPYASMAINADDR"} };

			JSStringBuilder jsBuilder = new JSStringBuilder(astrJsIds);
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr,true));
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
                // If the login check throws, only the expired-session panel is shown and none of
                // the data-access fields below are set.
                LoginString = UserAccess.CheckLogin(this);
			}
			catch
			{
				this.panelExpiredSession.Visible = true;
				return;
			}

			abMaster = (AddressBookMaster) this.Session["maxAb"];
			LoginString = this.Session["loginString"].ToString();
			abAccess = abMaster.CreateAbEntryAccess(LoginString);
			addrAccess = abMaster.CreateAddressAccess(LoginString);
			currentUser = (User) this.Session["loggedInUser"];
			// Maintaining associations needs both customer-service and opportunity read rights,
			// and updating campaigns needs campaign read rights; without them the matching option
			// is disabled.
			if ( !(currentUser.Rights.CustomerServiceRead.Value && currentUser.Rights.OpportunityRead.Value) )
			{
				cbMaintainAssociation.Enabled = false;
			}
			if ( !(currentUser.Rights.CampaignRead.Value) )
			{
				cbUpdateCampaigns.Enabled = false;
			}
			if (!IsPostBack)
			{
				PopulateFields();
			}
			else
			{
				// Both pick outcomes are handled the same way. The command is cleared first so
				// that the reset hidden value goes back with the response instead of the old
				// command.
				if (hidRefreshCmd.Value == "AddressPicked")
				{
					hidRefreshCmd.Value = "";
					MoveSelectedContact();
					CloseDialog();
				}
				if (hidRefreshCmd.Value == "NoAddressPicked")
				{
					hidRefreshCmd.Value = "";
					MoveSelectedContact();
					CloseDialog();
				}
			}
		}

		private void PopulateFields()
		{
			try
			{
				// The keys come from the query string; a missing parameter makes ToString throw,
				// and the catch below reports the exception text.
				string sourceKey = Request.QueryString["sourceKey"].ToString();
				string targetKey = Request.QueryString["targetKey"].ToString();

				// GetEntryByKey returns a blank AbEntry when no entry matches, so an unknown
				// source key fails the IsContact test and closes the dialog.
				AbEntry sourceEntry = GetEntryByKey(sourceKey);
				AbEntry targetEntry = GetEntryByKey(targetKey);

				string sourceParentKey = "";
				string sourceCompanyName = "";
				string targetCompanyName = "";

				if (MaxData.IsContact(sourceEntry) == false)
				{
					string noContactSourceMessage = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "MSG_MOVE_CONTACT_SOURCE_NOT_CONTACT");
					// The alert is followed by window_close('0'), which tells the opener that
					// nothing was moved.
					ClientScript.RegisterClientScriptBlock(this.GetType(), "AlertAndColse", "<script language=javascript>alert('" + noContactSourceMessage + "'); window.returnValue='0'; window_close('0');</script>" );
					return;
				}

				Contact sourceContact = (Contact) sourceEntry;
				sourceCompanyName = sourceContact.CompanyName.Value;
				tbSourceEntry.Text = sourceContact.FullName.Value + " - " + sourceCompanyName;
				sourceParentKey = sourceContact.ParentKey.Value;
				if (MaxData.IsCompany(targetEntry))
				{
					Company targetCompany = (Company) targetEntry;
					targetCompanyName = targetCompany.CompanyName.Value;
					tbTargetEntry.Text = targetCompanyName;
				}
				else if (MaxData.IsIndividual(targetEntry))
				{
					Individual targetIndividual = (Individual) targetEntry;
					targetCompanyName = targetIndividual.FullName + " - " + targetIndividual.CompanyName.Value;
					tbTargetEntry.Text = targetCompanyName;
				}
				else
				{
					// Any target that is neither a company nor an individual is cast as a contact.
					// Its parent's key then replaces targetKey, so choosing a contact moves the
					// source under that contact's parent.
					Contact targetContact = (Contact) targetEntry;
					targetCompanyName = targetContact.CompanyName.Value;
					tbTargetEntry.Text = targetCompanyName;
					targetKey = targetContact.ParentKey.Value;
				}

				// Rejects a move to the source's current parent. Example: the source contact sits
				// under company K1 and the target is another contact under K1, so targetKey
				// becomes K1 and the two keys match.
				if (sourceParentKey == targetKey)
				{
					string sameSourceAndTargetMessage = m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "MSG_MOVE_CONTACT_SOURCE_THE_SAME");
					ClientScript.RegisterClientScriptBlock(this.GetType(), "AlertAndColse", "<script language=javascript>alert('" + sameSourceAndTargetMessage + "'); window.returnValue='0'; window_close('0');</script>" );
					return;
				}

				cbUseMainAddress.Checked = true;
				cbPrefixNotes.Checked = true;
				// The resource string is a format template: {0} gets the source company name and
				// {1} the target name, and the result is the note prefixed when cbPrefixNotes
				// stays checked.
				txtContactMoved.Text = String.Format(m_StrResMgr.GetString(StrId_Unknown.STRID_UNKNOWN, "GEN_MOVE_CONTACT_CONTACT_MOVED"), 
					sourceCompanyName, 
					targetCompanyName); 

				hidSourceKey.Value = sourceKey;
				hidTargetKey.Value = targetKey;
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, ex.ToString());
			}
		}

		/// <summary>
		/// Only the first entry returned by the key search is used.
		/// </summary>
		private AbEntry GetEntryByKey(string key)
		{
			AbEntryList entries = abAccess.ReadList(Search.KEY(key));

			if(entries.Count > 0)
				return entries[0];
			else
				return new AbEntry();
		}

		private void MoveSelectedContact()
		{
			// Every option is passed as the checkbox state at the time of the postback; the
			// returned key is kept for CloseDialog.
			hidMovedContactKey.Value = abAccess.MoveContact(hidSourceKey.Value, hidTargetKey.Value, 
				cbUseMainAddress.Checked, cbPrefixNotes.Checked, txtContactMoved.Text, 
				cbMaintainAssociation.Checked, cbUpdateRelatedEntries.Checked, 
				cbUpdateFavoriteLists.Checked, cbUpdateCampaigns.Checked, 
				cbDeleteSourceEntry.Checked);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			// SetInterfaceStrings runs before base.OnInit and before the Click handlers are wired,
			// so localized texts are in place before any load or event code runs.
			InitializeComponent();
			base.OnInit(e);
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//
			// Check for expired session before do any operation
			//
			if(this.Session.IsNewSession || this.Session["loginString"] == null ||
				this.Session["maxAb"] == null)
			{
				this.panelExpiredSession.Visible = true;
				return;
			}

			// check if mailing Address for target entry is empty.
			bool bCopyMailingAddress = false;

			// Only the target's first address record is checked. If the target has no address
			// records at all, the flag stays false and the move happens at once.
			AddressList addrTargetList = addrAccess.ReadList(Search.KEY(hidTargetKey.Value));
			if (addrTargetList.Count > 0)
			{
				Address addr = addrTargetList[0];
				// An address counts as empty only when all six fields are empty strings.
				if (addr.AddressLine1.Value == "" &&
					addr.AddressLine2.Value == "" && 
					addr.City.Value == "" &&
					addr.StateProvince.Value == "" &&
					addr.ZipCode.Value == "" &&
					addr.Country.Value == "" )
				{
					bCopyMailingAddress = true;
				}
			}	

			if (bCopyMailingAddress)
			{
				// pick address and mark as main address
				string javaScriptString = string.Format("window.onload=function() {{ PickMailingAddress(); }}");
				// The move is deferred: PickMailingAddress runs on load in the browser, and the
				// later postback with hidRefreshCmd performs MoveSelectedContact and CloseDialog.
				ClientScript.RegisterStartupScript(this.GetType(), "PickMailingAddress", SessionVars.ScriptEnclose(javaScriptString));
			}
			else
			{
				MoveSelectedContact();
				CloseDialog();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Return value '0' tells the opener that no move took place.
			this.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='0'; window_close('0');"));
		}

		private void CloseDialog()
		{
			// The moved entry is added to the "AB" search string, the newly-added list and the
			// recent-entry list, and a session flag asks for the recent entries to be refreshed
			// before '1' is returned.
			AddEntryToList("AB", hidMovedContactKey.Value);

			new NewlyAddedEntryManager(this.Page).AddKey (hidMovedContactKey.Value);

			//Save this entry to recentEntryList
			abAccess.AddToRecentEntryList(hidMovedContactKey.Value);
			Session["recentAbEntriesRefresh"] = Boolean.TrueString;
			this.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='1'; window_close('1');"));		
		}

		// Appending an entry to search string
		private void AddEntryToList(string sCode,  string sKey)
		{
			// For code "AB" the session key is "_AB_searchstring".
			string swVar = string.Format("_{0}_searchstring",  sCode);
			string sVal = Session[swVar] as string;

			if (sVal == null)
			{
				// With no saved search, a one-key list is started, for example "List(k)".
				this.Session[swVar] = string.Format("List({0})", sKey);
			}
			else if (sVal.ToUpper().StartsWith("LIST"))
			{
				// Appends the key before the closing parenthesis, case-insensitively on "LIST".
				// Example: "LIST(a,b)" becomes "List(a,b,k)".
				this.Session[swVar] = sVal.Replace(")", "," + sKey + ")").Replace("LIST(", "List(");
			}
			else if (sVal != "")
			{
				// Any other non-empty search is ANDed with the new key, so "X" becomes "AND (X,
				// KEY(k))".
				this.Session[swVar] = string.Format("AND ({0}, {1})", sVal, string.Format("KEY({0})", sKey));
			}
			else
			{
				// An empty saved search is replaced by the single key, giving "KEY(k)".
				this.Session[swVar] = string.Format("KEY({0})", sKey);
			}
		}
	}
}
