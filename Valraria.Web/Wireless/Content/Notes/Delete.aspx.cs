/*
 * Shows a mobile confirmation page for deleting a note and deletes it on postback. Page_Load
 * checks session access, loads localized strings, reads the note and parent keys from the query
 * string, and requires the note-delete right. On first load it fills a No/Yes choice that defaults
 * to No. On postback, Yes deletes the note when HasFullAccess passes or the user may modify other
 * users' notes, then redirects to the parent. Any other outcome redirects back to the note's
 * details.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria;
using Valraria.Data;

namespace Valraria.Wireless.Content.Notes
{
	public class Delete : MobilePage, IRequiresSessionState
	{
		/// <summary>
		/// Compared with the ObjectType.GetObjectType result for a note's owner to tell a user
		/// owner from a group owner.
		/// </summary>
		private const int UserObjectType = 5;
		private const int GroupObjectType = 6;

		protected DeviceSpecific			iPhone;
		protected DeviceSpecific			DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel		deletePanel;
		protected System.Web.UI.MobileControls.Form			Form1;

		protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; } } 

		protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)base.Context.ApplicationInstance; } } 


		private Administrator.StrResourceMgr m_StrMgr;
		protected string		interfaceStringOk = "";
		private Encodable			CurrentKey;
		private Encodable			ParentKey;

		private void SetInterfaceStrings()
		{
			// Expects the session to already hold the string manager, because the OK text and the
			// prompt strings all come from it.
			this.m_StrMgr = (Administrator.StrResourceMgr)this.Session["StringResourceManager"];
			this.interfaceStringOk		= this.m_StrMgr.GetString(-1, "GEN_TXT_OK");

			// Binds interfaceStringOk into any binding expressions in the page markup.
			this.DataBind();
		}

		protected void Page_Load(Object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();

			// Each key is built only when its query parameter is present, so CurrentKey or
			// ParentKey can stay null.
			if (this.Request.QueryString["key"] != null)
			{
				CurrentKey = new Encodable(this, 	"key");
			}
			if (this.Request.QueryString["parentkey"] != null)
			{
				ParentKey = new Encodable(this, "parentkey");
			}

			if (!SessionManagement.CurrentUser(this).Rights.NoteDelete.Value)
    			throw new NoRightsException("delete Notes");

			
			// The choices are added only on the first request, so the postback branch reads the
			// option the user submitted.
			if ( !IsPostBack )
			{
				((Label)deletePanel.Content.FindControl("lblPrompt")).Text = String.Concat(m_StrMgr.GetString(-1, "MSG_NOTE_DEL_CONFIRM"), SessionManagement.GetSessionString(this, "__note_parentname"), "?");
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_NO"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).Items.Add(m_StrMgr.GetString(-1, "GEN_TXT_YES"));
				((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex = 0;
			}
			else
			{
				// Index 1 is the Yes item added on first load, and index 0 is No.
				if (((SelectionList)deletePanel.Content.FindControl("rbSelection")).SelectedIndex == 1)
				{
					try
					{
						Valraria.Data.NoteAccess noteAccess = SessionManagement.ABMaster(this).CreateNoteAccess(SessionManagement.LoginString(this));
						GroupAccess groupAccess = SessionManagement.ABMaster(this).CreateGroupAccess(SessionManagement.LoginString(this));
						// Deletion needs either ownership as judged by HasFullAccess or the right
						// to change other users' notes.
						if (HasFullAccess(noteAccess, groupAccess, this.CurrentKey.Value) || SessionManagement.CurrentUser(this).Rights.AllowModifyDeleteOtherUsersNotes.Value)
						{
							noteAccess.Delete(this.CurrentKey.Value);
						}
						else
						{
							RedirectToMobilePage(UrlManagement.NoteDetailsUrl(this.CurrentKey, this.ParentKey));
						}
					}
					catch
					{
						// Any exception while creating the access objects, checking ownership or
						// deleting sends the user back to the note's details.
						RedirectToMobilePage(UrlManagement.NoteDetailsUrl(this.CurrentKey, this.ParentKey));
					}

					RedirectToMobilePage(UrlManagement.NoteParentUrl(ParentKey));
				
				}
				else
				{
					RedirectToMobilePage(UrlManagement.NoteDetailsUrl(this.CurrentKey,this.ParentKey));
				}
			}
		}
		/// <summary>
		/// Returns true when the note's owner is empty, is the current user, or is a group the user
		/// belongs to. An empty key or a null access object gives false.
		/// </summary>
		private bool HasFullAccess(NoteAccess noteAccess, GroupAccess groupAccess, string noteKey)
		{
			if (noteKey.Length <= 0 || noteAccess == null || groupAccess == null)
				return false;

			User user = SessionManagement.CurrentUser(this);
			bool result = false;

			// Reads at most one note for the key, and no match leaves the result false.
			NoteList noteList = noteAccess.ReadList(Search.KEY(noteKey), 1);
			if (noteList.Count > 0)
			{
				if (noteList[0].Owner.Value == "") // public note
					return true;

				// check if this is a private note for the current user or the user's group
			
				string owner = noteList[0].Owner.Value;
				// An owner whose type is neither a user nor a group leaves the result false.
				int ownerType = ObjectType.GetObjectType(owner);
				if (ownerType == UserObjectType)
					result = (owner == user.Key);
				else if (ownerType == GroupObjectType)
				{
					Group ownerGroup = groupAccess.GetGroup(owner);
					result = groupAccess.IsMemberOf(ownerGroup.Key, user.Key);
				}
			}

			return result;
		}
		
	
		#region Web Form Designer generated code
		/// <summary>
		/// Runs the designer setup before the base page initialization.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
	}
}
