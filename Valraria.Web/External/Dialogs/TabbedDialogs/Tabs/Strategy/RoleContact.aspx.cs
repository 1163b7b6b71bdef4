/*
 * Lets the user edit which contacts are assigned to one opportunity role, chosen by the "key"
 * request value, and a comment for each contact. On first load it copies the role's stored contact
 * descriptions into a session hashtable, fills the list from the role's contacts, selects the
 * first one and shows its comment. Each later postback from the list or the New, Modify and Delete
 * buttons first saves the text box under the contact key kept in view state, then changes the list
 * and reloads the text box. The strategy, opportunity, address book and string resources are all
 * read from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;
using System.Collections;
using Valraria.External;
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
    public class RoleContact : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden contactKey;
        protected string interfaceStringRoleContactTitle = "";
        protected string interfaceStringRole = "";
        protected string interfaceStringAssigned = "";
        protected string interfaceStringComments = "";
        protected Label RoleName;
        protected ListBox ContactList;
        protected Button NewButton;
        protected Button ModifyButton;
        protected Button DeleteButton;
        protected TextBox Comments;
        protected Button OkButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Button CloseButton;

        /// <summary>
        /// View state key for the contact whose comment is currently in the Comments text box.
        /// </summary>
        private const string PreviouslySelectedContactKey_ViewStateID = "__PreviouslySelectedContactKey";
        /// <summary>
        /// Session key for the hashtable that maps a contact key to its comment text across
        /// postbacks.
        /// </summary>
        private const string CommentsHashtableSessionId = "CommentsHashtableSessionId";
	
        private OpportunityStrategy CurrentStrategy;
        private Opportunity CurrentOpp;
        private AbEntryAccess abAccess;
        private StrResourceMgr m_StrResMgr;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (global::System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        
        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }
        /// <summary>
        /// Runs on every request, including postbacks, and relies on m_StrResMgr already being
        /// loaded in OnInit.
        /// </summary>
        void SetInterfaceStrings()
        {
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_DIALOG_TITLE");

            interfaceStringRole = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
            interfaceStringAssigned = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ASSIGNED");
            interfaceStringComments = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_COMMENTS");
            NewButton.Text = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_NEW");
            ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_MODIFY");
            DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_DEL");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }

        /// <summary>
        /// By the time SelectedIndexChanged runs, the list already shows the new selection, so this
        /// view state value is the only record of which contact the text box belonged to; it is
        /// null until set.
        /// </summary>
        private string PreviouslySelectedContactKey
        {
            get { return ViewState[PreviouslySelectedContactKey_ViewStateID] as string; }
            set { ViewState[PreviouslySelectedContactKey_ViewStateID] = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SetInterfaceStrings();
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            CurrentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
            
            string currentUserAlias = UserAccess.CheckLogin(this);
            AddressBookMaster masterAb = (AddressBookMaster)Session["maxAb"];
            // New and Modify use this access object to look up the entry the picker returned.
            abAccess = masterAb.CreateAbEntryAccess(currentUserAlias);

            CurrentOpp = (Opportunity)Session["___strat__CurrentOpportunity"];

            // Makes a click on the list post back at once, so ContactList_SelectedIndexChanged
            // runs and the comments are swapped.
            ContactList.Attributes["onclick"] = Page.GetPostBackEventReference(ContactList);
            
            // On postback the list items come back from view state. On first load the order
            // matters: comments must be in the hashtable and a contact selected before
            // ChangeButtons and SetCurrentContactComment run.
            if(!IsPostBack)
            {
                ReadContactComments();
                FillRolesDropdown();
                OnDropdownSelect();
                ChangeButtons();
                SetCurrentContactComment();
            }
        }

        /// <summary>
        /// Sets only the role label, using the first role in the strategy whose key matches the
        /// request; if none matches, the label is left as it is.
        /// </summary>
        private void FillRolesDropdown()
        {
            foreach (OpportunityRole currentRole in CurrentStrategy.Roles)
            {
                if (currentRole.Key == Request["key"])
                {
                    RoleName.Text = Server.HtmlEncode(currentRole.Name.Value) ;
                    break;
                }                
            }
           
        }

        /// <summary>
        /// Rebuilds the list from the role's contacts and selects the first one. With no role or no
        /// contacts the list stays empty and nothing is selected.
        /// </summary>
        private void OnDropdownSelect()
        {
			
            string roleKey = Request["key"];

            OpportunityRole role = StrategySession.GetRoleByKey(this,roleKey);
            ContactList.Items.Clear();
            if (role != null) //if role exists for the given key its not null 
            {
                foreach (AbEntry entry in role.Contacts)
                {
                    ListItem item = new ListItem(MaxData.GetRealFullName(entry), entry.Key);
                    ContactList.Items.Add(item);
                }
                if(ContactList.Items.Count > 0)
                {
                    ContactList.SelectedIndex = 0;
                    PreviouslySelectedContactKey = ContactList.Items[0].Value;
                }
            }
        }

        /// <summary>
        /// An empty or null key means no contact was selected, so there is nothing to save.
        /// </summary>
        private void SaveCurrentContactComment(string sContactKey)
        {
            if(!MaxData.IsNullOrIsEmpty(sContactKey))
                SaveComment(sContactKey, Comments.Text);
        }

        /// <summary>
        /// Overwrites the comment when the key is already present, because Hashtable.Add throws on
        /// a duplicate key; otherwise it adds a new entry. It returns right after the update, so
        /// the search over the keys stops there.
        /// </summary>
        private void SaveComment(string sContactKey, string sCommentText)
        {
			Hashtable CommentsHashtable = new Hashtable();
			if(Session[CommentsHashtableSessionId]!=null)
			{
				CommentsHashtable = (Hashtable)Session[CommentsHashtableSessionId];
				foreach(string keyIterator in CommentsHashtable.Keys)
				{
					if(keyIterator == sContactKey)
					{
						CommentsHashtable[keyIterator] = sCommentText;
						Session[CommentsHashtableSessionId] = CommentsHashtable;
						return;
					}
				}
			}
			CommentsHashtable.Add(sContactKey, sCommentText);
			Session[CommentsHashtableSessionId] = CommentsHashtable;
        }

        /// <summary>
        /// Each description is looked up under AbEntry.ToAbEntryKey of the contact key but stored
        /// under the plain key. A missing description is stored as null, which GetContactComment
        /// later shows as empty.
        /// </summary>
        private void ReadContactComments()
        {
            string roleKey = Request["key"];
            
            OpportunityRole role = StrategySession.GetRoleByKey(this,roleKey);
            if(role != null)
            {
                foreach (AbEntry entry in role.Contacts)
                    SaveComment(entry.Key, role.ContactDescriptions[AbEntry.ToAbEntryKey(entry.Key)] as string);
            }
        }

		/// <summary>
		/// Returns an empty string when there is no table, no entry or no string value. Otherwise
		/// it returns at most 253 characters; for example, a 300-character comment comes back as
		/// its first 253.
		/// </summary>
		private string GetContactComment(string sContactKey)
		{
			if(Session[CommentsHashtableSessionId] == null)
				return string.Empty;
			Hashtable CommentsHashtable = (Hashtable)Session[CommentsHashtableSessionId];
			
			if(!CommentsHashtable.ContainsKey(sContactKey))
				return string.Empty;
			
			string commentText = CommentsHashtable[sContactKey] as string;
			if(commentText == null)
				return string.Empty;

			//trim the comment to only have 253 charactors.
			int cutOffTextLength = commentText.Length;
			if(cutOffTextLength>253)
				cutOffTextLength = 253;
			
			return commentText.Substring(0,cutOffTextLength);
		}

		/// <summary>
		/// With nothing selected, SelectedValue is an empty string, so the box is normally cleared.
		/// </summary>
		private void SetCurrentContactComment()
		{
			Comments.Text = GetContactComment(ContactList.SelectedValue);
		}
	
        /// <summary>
        /// Modify and Delete are enabled only while a contact is selected. Before posting back, the
        /// New and Modify client scripts put the picker's result into the hidden contactKey field,
        /// with the opportunity's parent key URL-encoded into the call.
        /// </summary>
        private void ChangeButtons()
        {
            if(ContactList.SelectedIndex != -1)
            {
                ModifyButton.Enabled = true;
                DeleteButton.Enabled = true;
                ModifyButton.CssClass = "button";
                DeleteButton.CssClass = "button";
            }
            else
            {
                ModifyButton.Enabled = false;
                DeleteButton.Enabled = false;
                ModifyButton.CssClass = "disabledButton";
                DeleteButton.CssClass = "disabledButton";
            }

            NewButton.Attributes.Add("onclick", "document.getElementById('contactKey').value=openPartnerPicker('" + Server.UrlEncode(CurrentOpp.ParentKey) + "');return true;");
            ModifyButton.Attributes.Add("onclick", "document.getElementById('contactKey').value=openPartnerPicker('" + Server.UrlEncode(CurrentOpp.ParentKey) + "');return true;");
            CloseButton.Attributes.Add("onclick", "window.close();");
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Loads the string resource manager before Page_Load calls SetInterfaceStrings, so the
        /// session must already hold it.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.ContactList.SelectedIndexChanged += new System.EventHandler(this.ContactList_SelectedIndexChanged);
        }
        #endregion

        /// <summary>
        /// Saves the text box under the contact selected before the click. If the picker returned a
        /// key, the entry is appended, selected and recorded as the previous key, so the next
        /// switch saves the comment under it. The new contact then shows any comment already stored
        /// for it, otherwise an empty one.
        /// </summary>
        protected void NewButton_Click(object sender, System.EventArgs e)
        {
            SaveCurrentContactComment(ContactList.SelectedValue);
            if(contactKey.Value != "")
            {
                AbEntry entry = MaxData.getEntryByKey(abAccess, contactKey.Value);
                ListItem item = new ListItem(MaxData.GetRealFullName(entry), entry.Key);
                ContactList.SelectedIndex = -1;
                item.Selected = true;
                PreviouslySelectedContactKey = entry.Key;
                ContactList.Items.Add(item);
                ChangeButtons();
            }
            SetCurrentContactComment();
        }

        /// <summary>
        /// Replaces the selected contact at the same position. Clearing the selection before the
        /// insert leaves only the new item selected, so SelectedValue is the new key, and the
        /// current comment is saved under that key. The old contact's entry stays in the hashtable.
        /// </summary>
        protected void ModifyButton_Click(object sender, System.EventArgs e)
        {
            if (contactKey.Value != "" && ContactList.SelectedIndex > -1)
            {
                // order is IMPORTANT for selected value
                AbEntry entry = MaxData.getEntryByKey(abAccess, contactKey.Value);
                ListItem item = new ListItem(MaxData.GetRealFullName(entry), entry.Key);
                int index = ContactList.SelectedIndex;
                ContactList.Items.Remove(ContactList.SelectedItem);
                ContactList.SelectedIndex = -1;
                item.Selected = true;
                PreviouslySelectedContactKey = entry.Key;
                ContactList.Items.Insert(index, item);
                
                SaveCurrentContactComment(ContactList.SelectedValue);
            }
            SetCurrentContactComment();        
        }

        /// <summary>
        /// After the removal nothing is selected, so the text box is cleared; the deleted contact's
        /// comment stays in the hashtable.
        /// </summary>
        protected void DeleteButton_Click(object sender, System.EventArgs e)
        {
            if(ContactList.SelectedIndex > -1)
            {
                ContactList.Items.Remove(ContactList.SelectedItem);
            }
            SetCurrentContactComment();
        }

        /// <summary>
        /// The order is needed: save under the old key, refresh the buttons, record the new key,
        /// then load the new contact's comment.
        /// </summary>
        private void ContactList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SaveCurrentContactComment(PreviouslySelectedContactKey);    
            ChangeButtons();
            PreviouslySelectedContactKey = ContactList.SelectedValue;
            SetCurrentContactComment();
        }
	}
}
