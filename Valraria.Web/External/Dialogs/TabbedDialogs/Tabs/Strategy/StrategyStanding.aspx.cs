/*
 * Dialog page that adds or edits one standing (a name and a score) under a parent role or success
 * factor. On every request it localizes its text, loads the parent from the parentKey query value
 * and picks add or edit mode. On first load it fills the text boxes, either from a new standing or
 * from the session copy selected by key. OnInit must load the string resource manager from session
 * before Page_Load uses it. The OK handler validates the input, writes it into the session list
 * under "___strat__StandingsBeingEdited" and then emits a script that calls ok().
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ASP;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.External;
using Valraria.External.Dialogs.BasicDialogs;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public class StrategyStanding : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Hides the base members with typed casts, so profile and application members can be used
		/// without casting at each call.
		/// </summary>
		protected new DefaultProfile	Profile				{ get { return (DefaultProfile)	Context.Profile;				  } }
		protected new global_asax		ApplicationInstance	{ get { return (global_asax)	Context.ApplicationInstance;	  } }

		protected System.Web.UI.HtmlControls.HtmlGenericControl Title;
		protected System.Web.UI.WebControls.Label ParentNameLabel;
		protected System.Web.UI.WebControls.TextBox ParentName;
		protected System.Web.UI.WebControls.TextBox StandingName;
		protected System.Web.UI.WebControls.TextBox StandingScore;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Compared with ObjectType.GetObjectType of the parent key; any key of another type is
		/// treated as a success factor.
		/// </summary>
		private const int RoleObjectType = 15;

		/// <summary>
		/// Only mode=add changes this, so a missing or unknown mode means edit.
		/// </summary>
		private string CurrentMode = "edit";
		/// <summary>
		/// Only one of CurrentRole and CurrentSuccessFactor is set per request, depending on the
		/// parent key's type.
		/// </summary>
		private OpportunityRole CurrentRole;
		private OpportunitySuccessFactor CurrentSuccessFactor;
		private OpportunityStanding CurrentStanding;
		private string ParentKey;
		private string StandingKey;
		private StrResourceMgr m_StrResMgr;
		protected string interfaceStringStandingDetails = "";
		protected string interfaceStringStanding = "";
		protected string interfaceStringScore = "";

		/// <summary>
		/// Needs m_StrResMgr, which is assigned in OnInit.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringStandingDetails = m_StrResMgr.GetString(-1, "MSG_STGY_STANDING_DETAILS");
			interfaceStringStanding = m_StrResMgr.GetString(-1, "GEN_STGY_STANDING");
			interfaceStringScore = m_StrResMgr.GetString(-1, "GEN_STGY_SCORE");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		#region OnLoad and OnInit

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			// Keeps the browser from reusing an earlier copy of the dialog, so it always shows the
			// current session data.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

			string parentName = Request.QueryString["parentName"];
			// parentName must be present in the query string. ROLE and SUCCESS FACTOR, in any
			// letter case, become localized labels; other values are shown as given.
			if(parentName.ToUpper() == "ROLE")
			{
				parentName = m_StrResMgr.GetString(-1, "GEN_ROLE_CONTACT_ROLE");
			}
			if(parentName.ToUpper() == "SUCCESS FACTOR")
			{
				parentName = m_StrResMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR");
			}
			// Encoded because the text comes from the query string.
			ParentNameLabel.Text = HttpUtility.HtmlEncode(parentName);
			// Runs on postbacks too, because the parent fields are not kept between requests.
			DefineParent(Request.QueryString["parentKey"]);

			string mode = Request["mode"];

			if(mode == "add")
			{
				CurrentMode = "add";
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_STANDING");
			}
			else
			{
				Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_STANDING");
			}

			if(!IsPostBack)
			{
				// Depends on DefineParent having set CurrentRole or CurrentSuccessFactor.
				ParentName.Text = GetParentName();

				// SPECIFIC TO EDIT:
				// Get key from querystring
				if(CurrentMode != "add")
				{
					StandingKey = Request["key"];
					// if specific, current standing record from session collection.
					CurrentStanding = StrategySession.GetStandingByKey(this, StandingKey);
				}
				else
				{
					CurrentStanding = new OpportunityStanding();
					// Requires CurrentAddressBookKey in session; ToString on a missing entry
					// throws.
					CurrentStanding.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
				}

				// load values
				StandingName.Text = CurrentStanding.Name.Value;
				StandingName.MaxLength = CurrentStanding.Name.MaximumCharacters;
				// The score is formatted with the portal's culture.
				StandingScore.Text = CurrentStanding.Score.ToFriendlyString(MaxData.GetPortalCultureString(this));
			}

			// add client-side event handlers
			CancelButton.Attributes.Add("onclick", "cancel()");
		}

		private void DefineParent(string pKey)
		{
			ParentKey = pKey;
			if(ObjectType.GetObjectType(pKey) == RoleObjectType)
			{
				CurrentRole = StrategySession.GetRoleByKey(this, pKey);
			}
			else
			{
				CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey(this, pKey);
			}
		}

		private string GetParentName()
		{
			if(CurrentRole != null)
			{
				return CurrentRole.Name.Value;
			}
			else
			{
				return CurrentSuccessFactor.Name.Value;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// OnInit runs before Page_Load, so the manager is ready for SetInterfaceStrings.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit (e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}

		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			OpportunityStanding tempStanding = new OpportunityStanding();
			string status = "";

			// Read again because field values from the first load do not survive the postback.
			StandingKey = Request["key"];
			if(StandingName.Text.Trim() == "")
			{
				status = "Standing name cannot be blank.";
				SessionVars.Alert(this, status);
				return;
			}
			tempStanding.Name.Value = StandingName.Text;

			// Try to get the user-provided value.
			try
			{
				// Text that Int32.Parse rejects stops the save with an alert. For example, "42"
				// stores 42, while "4x" or an empty box shows the alert.
				tempStanding.Score.Value = Int32.Parse(StandingScore.Text);
			}
			catch
			{
				status = "Invalid score. Has to be a number between 0 and 99.";
				SessionVars.Alert(this, status);
				return;
			}

			// CurrentMode was already set by Page_Load, which runs before this click handler.
			if(CurrentMode == "add")
			{
				((OpportunityStandingList)Session["___strat__StandingsBeingEdited"]).Add(tempStanding);
			}
			else
			{
				// Updates every entry whose Key matches. If none matches, nothing changes, but the
				// dialog still closes.
				foreach(OpportunityStanding os in (OpportunityStandingList)Session["___strat__StandingsBeingEdited"])
				{
					if(os.Key == StandingKey)
					{
						os.Name.Value = tempStanding.Name.Value;
						os.Score.Value = tempStanding.Score.Value;
					}
				}
			}

			// Now close down, and force a reload of the calling page.
			this.Controls.Add(new System.Web.UI.LiteralControl(Valraria.External.SessionVars.ScriptEnclose("ok()")));
		}
	}
}
