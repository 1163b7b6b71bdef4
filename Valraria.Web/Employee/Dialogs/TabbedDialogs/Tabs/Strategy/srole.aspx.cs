/*
 * Drives a dialog page that edits one role of the strategy kept in session, either a new role or
 * an existing one found by its query-string key. OnInit loads the localized strings from the
 * session resource manager; Page_Load then resolves the role and, on the first request only,
 * copies its standings into a session list. The New, Modify and Delete buttons work only on that
 * session copy, so closing the dialog leaves the role untouched. OK checks the name and weight,
 * writes them and the copied standings back to the role, adds a new role to the strategy,
 * reweights every role and sends script that closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Employee;
using System.Collections;
using Valraria.Data;
using Valraria.Employee.Comparers;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Summary description for srole.
	/// </summary>
///   This class controls the .aspx page which displays details about a role.
	public class StrategyRole : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Declared with new because it hides the Page.Title property of the base class with the
		/// page's own title element.
		/// </summary>
		protected new System.Web.UI.HtmlControls.HtmlGenericControl Title;
		protected System.Web.UI.WebControls.TextBox RoleName;
		protected System.Web.UI.WebControls.TextBox RoleDescription;
		protected System.Web.UI.WebControls.TextBox RoleWeight;
		protected System.Web.UI.WebControls.ListBox StandingsList;
		protected System.Web.UI.WebControls.Button NewButton;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.TextBox Comments;
		protected System.Web.UI.WebControls.Label lblRequiredFld;
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnSpellDiv;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr			m_StrResMgr = null;
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax) this.Context.ApplicationInstance; } }

		/// <summary>
		/// Protected so the page markup can output them; SetInterfaceStrings fills them on every
		/// request.
		/// </summary>
		protected string	interfaceStringRoleDetails = "";
		protected string	interfaceStringName = "";
		protected string	interfaceStringDescription = "";
		protected string	interfaceStringWeight = "";
		protected string	interfaceStringStandingList = "";
		protected string	interfaceStringComments = "";
		
		/// <summary>
		/// Holds a Modes value cast to int; SetRole sets it again on every request from the mode
		/// query parameter.
		/// </summary>
		private int						CurrentMode;
		/// <summary>
		/// The page object is rebuilt for each request, so these are null until SetRole runs.
		/// </summary>
		private OpportunityRole			CurrentRole;
		private OpportunityStrategy		CurrentStrategy;

		private enum Modes { Add, Modify }
	
		private void SetInterfaceStrings()
		{
			// Every GetString call below depends on this session entry; SetRole also uses
			// m_StrResMgr, so this method must run before it.
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

			interfaceStringRoleDetails = m_StrResMgr.GetString(-1, "GEN_STGY_ROLE_DIALOG_TITLE");
			// The asterisk marks the name as the required field that lblRequiredFld explains.
			interfaceStringName				= "*" + m_StrResMgr.GetString(-1, "GEN_STGY_NAME");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_STGY_DESCRIPTION");
			interfaceStringWeight		= m_StrResMgr.GetString(-1, "GEN_STGY_WEIGHT");
			interfaceStringStandingList	= m_StrResMgr.GetString(-1, "GEN_STGY_STANDING_LIST");
			interfaceStringComments	= m_StrResMgr.GetString(-1, "GEN_STGY_COMMENTS");

			NewButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_NEW");
			ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_DELETE");

			lblRequiredFld.Text = "*" + m_StrResMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");

			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}
		
		/// <summary>
		/// Ensures we recieve all required variables from session,
		/// after which it calls the functions to begin the update process.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// clear page cache
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			SetRole();

			if(CurrentRole == null)
			{
				// With no strategy in session or no role for the key, the dialog closes itself
				// instead of rendering.
				Controls.Add(new LiteralControl("<script language=javascript> window_close(); </script>"));
				return;
			}

			if (!IsPostBack)
			{
				// The old copy is dropped first so standings from an earlier dialog cannot leak
				// into this one.
				Session.Remove("___strat__StandingsBeingEdited");

				// Copy all standings from the role up to some list, so we can store them in session
				OpportunityStandingList copyStandings = new OpportunityStandingList();
				foreach(OpportunityStanding eachStanding in CurrentRole.Standings)
				{
					// Each standing is cloned, so edits to the session list do not reach
					// CurrentRole.Standings before OK.
					copyStandings.Add(new OpportunityStanding(eachStanding));
				}
				Session["___strat__StandingsBeingEdited"] = copyStandings;

				PopulateForm();
			}

			// Checked on every request, postbacks included, so the editing controls stay disabled
			// for users without full rights.
			bool fUserHasFullRights = StrategySession.DoesCurrentUserHaveFullRights(this);
			OkButton.Enabled = fUserHasFullRights;
			NewButton.Enabled = fUserHasFullRights;
			ModifyButton.Enabled = fUserHasFullRights;
			DeleteButton.Enabled = fUserHasFullRights;
			StandingsList.Enabled = fUserHasFullRights;

			// The key is URL-encoded because it is inserted into a JavaScript string literal.
			NewButton.Attributes.Add("onclick", "return newStanding (\"" + Server.UrlEncode(CurrentRole.Key) + "\");");
			ModifyButton.Attributes.Add("onclick", "return modifyStanding (\"" + Server.UrlEncode(CurrentRole.Key) + "\");");
		}

		private void SetRole()
		{
			// Store Current Role and Strategies in the session for use in the strategy.ascx file

			CurrentRole = null;

			if(Session["___strat__CurrentStrategy"] == null)
				return;
			
			CurrentStrategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];

			// Any mode value other than "add", including none, means modify.
			CurrentMode = (int)Modes.Modify;		
			if(Request.QueryString["mode"] == "add")
			{
				CurrentMode = (int)Modes.Add;
			}

			if(CurrentMode == (int)Modes.Modify) 
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_ROLE");
				string key = Request.QueryString["key"];
				if(key == null) 
				{
					return;
				}
				// A missing key or an unknown key leaves CurrentRole null, which Page_Load treats
				// as a reason to close.
				CurrentRole = StrategySession.GetRoleByKey(this, key);
				if (CurrentRole == null) 
				{
					return;
				}
			}
			else 
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_ROLE");
				CurrentRole = new OpportunityRole();
				// Throws if the CurrentAddressBookKey session entry is missing.
				CurrentRole.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}
			StrategySession.SetCurrentRole(this, CurrentRole);
		}
		
		private void PopulateForm()
		{
			RoleName.Text = CurrentRole.Name.Value;
			RoleName.MaxLength = CurrentRole.Name.MaximumCharacters;
			RoleDescription.Text = CurrentRole.Description.Value;
			RoleDescription.MaxLength = CurrentRole.Description.MaximumCharacters;
			RoleWeight.Text = CurrentRole.Weight.ToFriendlyString(MaxData.GetPortalCultureString(this));
			// Three characters allow weights up to 999.
			RoleWeight.MaxLength = 3;

			PopulateStandigsList();
		}

		private void PopulateStandigsList()
		{
			StandingsList.Items.Clear();

			// We store the edited standing lists in session rather than modifying the standings of the Selected 
			// item in the list, this allows them to Cancel the dialog without modifying any of the standings
			OpportunityStandingList standingsList = (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];

			ArrayList arrayList = new ArrayList();
			foreach(OpportunityStanding eachStanding in standingsList)
			{
				arrayList.Add(eachStanding);
			}
			// The list order comes from StandingComparerDesc, not from the order in session.
			arrayList.Sort(new StandingComparerDesc());

			// The standing whose key equals this value is shown selected.
			string sSelectedStanding = CurrentRole.GetSelectedStanding();
			
			for(int i=0;i<arrayList.Count;i++)
			{
				OpportunityStanding eachStandingObj = (OpportunityStanding)arrayList[i];				

				// Item values are URL-encoded keys; DeleteSelectedStanding and OkButton_Click
				// decode them, so a key "a b" is stored as "a+b" and read back as "a b".
				ListItem eachItem = new ListItem(StandingDisplayValue(eachStandingObj),Server.UrlEncode(eachStandingObj.Key));
				if(eachStandingObj.Key.CompareTo(sSelectedStanding) == 0)
					eachItem.Selected = true;

				StandingsList.Items.Add(eachItem);
			}
		}

		private string StandingDisplayValue(OpportunityStanding Standing)
		{
			// Produces text shaped like "name [score]", with the name shortened by TrimLongString
			// to 80.
			return 
				MaxData.TrimLongString(Standing.Name.Value,80)
				+ " [" + Standing.Score.ToFriendlyString(MaxData.GetPortalCultureString(this)) + "]";
		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		/// <param name="e">
		/// An EventArgs that contains the event data.
		/// </param>
		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);

		}
		#endregion

		/// <summary>
		/// New and Modify do their work through the client onclick script; the server side only
		/// rebuilds the list from the session copy.
		/// </summary>
		private void NewButton_Click(object sender, EventArgs e)
		{
			PopulateStandigsList();
		}

		private void ModifyButton_Click(object sender, EventArgs e)
		{
			PopulateStandigsList();
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			DeleteSelectedStanding();
			PopulateStandigsList();
		}

		private void DeleteSelectedStanding()
		{
			// With nothing selected, SelectedValue is empty, no key matches and nothing is
			// removed.
			string sDecodedKey = Server.UrlDecode(StandingsList.SelectedValue);

			OpportunityStandingList standingsBeingEdited = (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
			int iListIndex = 0;
			foreach(OpportunityStanding eachStanding in standingsBeingEdited)
			{
				if(eachStanding.Key == sDecodedKey)
				{
					// Removes by position, so the index must count every item passed; the break
					// stops the loop from continuing over a list that has just changed.
					standingsBeingEdited.Remove(iListIndex);
					break;
				}

				iListIndex++;	
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Controls.Add(new LiteralControl("<script language=javascript> window_close(); </script>"));
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			bool fWeightChanged = false;

			// SetRole normally ran in Page_Load; it is tried again here only if the role is still
			// missing.
			if(CurrentRole == null)
				SetRole();

			if(CurrentRole == null)
			{
				Controls.Add(new LiteralControl("<script language=javascript> window_close(); </script>"));
				return;
			}
			
			if(RoleName.Text.Trim() == "")
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_BLANK_ROLE_NAME"));
				return;
			}
			CurrentRole.Name.Value = RoleName.Text;
        
			int iWeight = 0;
			try
			{
				// Text such as "12a" or an empty field makes Parse throw, which shows the
				// invalid-weight message and stops the save.
				iWeight = int.Parse(RoleWeight.Text);
			}
			catch
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_ROLE_WEIGHT"));
				return;
			}
			CurrentRole.Description.Value = RoleDescription.Text;

			// Noted so the closing script can show an extra message when the weight differs, for
			// example when it goes from 10 to 20.
			if(CurrentRole.Weight.Value != iWeight)
			{
				fWeightChanged = true;
			}
			CurrentRole.Weight.Value = iWeight;

			// Remove all standings from role before adding them all, we don't support partial edit
			// of any individual standing object
			CurrentRole.Standings.Clear();
			OpportunityStandingList standingsBeingEdited = (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
			foreach (OpportunityStanding eachStanding in standingsBeingEdited)
			{
				// Copied again so the role and the session list never share standing objects.
				CurrentRole.Standings.Add(new OpportunityStanding(eachStanding));
			}

			if(CurrentMode == (int)Modes.Add)
			{
				// Done before reweighting so that a new role is included in it.
				CurrentStrategy.Roles.Add(CurrentRole);
			}

			if(StandingsList.SelectedIndex > -1) 
			{
				string sDecodedKey = Server.UrlDecode(StandingsList.SelectedValue);
				CurrentRole.SetSelectedStanding(sDecodedKey);
			}

			OpportunityRole.Reweight(ref CurrentStrategy.Roles);
			CurrentStrategy.ReweightAndRecalculate();
			
			// The {0} is replaced with the role key on the later Format call; the script writes
			// that key to the opener's CurrentFocusKey field and sets the return value to '1'.
			string sTempScript = @"var p = window.dialogArguments || window.opener; p.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; ";
			if(fWeightChanged)
				sTempScript += @"alert ('" + m_StrResMgr.GetString(-1, "MSG_STGY_MODIFY_WEIGHT") + "');";
			sTempScript += @"window.close();";
			sTempScript = string.Format(sTempScript, CurrentRole.Key);
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(sTempScript)));
		}
	}
}
