using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Summary description for StrategyTreeView.
	/// </summary>
	public class StrategyTreeView : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentFocusKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentMode;
		protected System.Web.UI.WebControls.DropDownList FilterUser;
		protected System.Web.UI.WebControls.CheckBox ShowFollowUps;
		protected System.Web.UI.WebControls.CheckBox ShowDone;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit MoreButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private Valraria.Administrator.StrResourceMgr	m_StrMgr;
		private string						LoginString;
		private Valraria.Data.AddressBookMaster		Master;
		private Valraria.Data.User					CurrentUser;
		private string								jsGlobalCode;
		private Valraria.Data.OpportunityStrategy	CurrentStrategy;
		private Valraria.Data.OpportunityAccess		oppAccess;
		private Valraria.Data.UserAccess				userAccess;

		// add any additional HTML/JavaScript/SSI variable names here minus the "MSG_" or "HTM_" prefix
		protected string	interfaceStringTitle			= "";
		protected string	interfaceStringUser				= "";
		protected string	interfaceStringRecal			= "";
		protected string		interfaceStringAddRole			= "";
		protected string		interfaceStringModifyRole		= "";
		protected string		interfaceStringDelRole			= "";
		protected string		interfaceStringAddFactor		= "";
		protected string		interfaceStringModifyFactor		= "";
		protected string		interfaceStringDelFactor		= "";
		protected string		interfaceStringAddStep			= "";
		protected string		interfaceStringAddAct			= "";
		protected string		interfaceStringModifyStep		= "";
		protected string		interfaceStringDel				= "";
		protected string		interfaceStringModifyAct		= "";

		protected new DefaultProfile Profile
		{
			get { return this.Context.Profile as DefaultProfile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return this.Context.ApplicationInstance as ASP.global_asax; }
		}

		#region SetInterfaceStrings
		/// <summary>
		/// Sets the strings for the interface for this page
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = this.m_StrMgr.GetString(-1, "GEN_STGY_TREE_VIEW_TITLE");
			interfaceStringUser				= this.m_StrMgr.GetString(-1, "GEN_STGY_USER");
			interfaceStringRecal			= this.m_StrMgr.GetString(-1, "GEN_STGY_RECALCULATING");
			interfaceStringAddRole			= this.m_StrMgr.GetString(-1, "GEN_STGY_ADD_ROLE") + "...";
			interfaceStringModifyRole		= this.m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_ROLE") + "...";
			interfaceStringDelRole			= this.m_StrMgr.GetString(-1, "GEN_STGY_DEL_ROLE");
			interfaceStringAddFactor		= this.m_StrMgr.GetString(-1, "GEN_STGY_ADD_FACTOR") + "...";
			interfaceStringModifyFactor		= this.m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_FACTOR") + "...";
			interfaceStringDelFactor		= this.m_StrMgr.GetString(-1, "GEN_STGY_DEL_FACTOR");
			interfaceStringAddStep			= this.m_StrMgr.GetString(-1, "GEN_STGY_ADD_STEP") + "...";
			interfaceStringAddAct			= this.m_StrMgr.GetString(-1, "GEN_STGY_ADD_ACT") + "...";
			interfaceStringModifyStep		= this.m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_STEP") + "...";
			interfaceStringDel				= this.m_StrMgr.GetString(-1, "GEN_STGY_DEL");
			interfaceStringModifyAct		= this.m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_ACT") + "...";


			this.ShowFollowUps.Text = this.m_StrMgr.GetString( -1,  "GEN_STGY_SHOW_FOLLOWUP");
			this.ShowDone.Text = this.m_StrMgr.GetString( -1,  "GEN_STGY_SHOW_DONE");
			this.MoreButton.Value = this.m_StrMgr.GetString( -1,  "GEN_BTN_MORE") + " >>";

			JSStringBuilder objStrings = new JSStringBuilder (
												new string[,] {
																  { "JSS_MsgConfirmScheFollowup"				, "MSG_CONFIRM_SCHE_FOLLOWUP" }
															});
			
			// Register javascript strings
			this.Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "__JSSTRING_SCRIPT__", objStrings.GetGeneratedString(this.m_StrMgr, true) );
		}
		#endregion

		#region Page_Load
		/// <summary>
		/// Loads the page contents
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			RegisterStartupScript("", "<script language=javascript>PP_PORTAL_TYPE = 1;</script>");
			Initialize();
			Valraria.External.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			Form_Load();
			MoreButton.Disabled = true;
			MoreButton.Attributes["className"] = "disabledButton";
		}
		#endregion

		#region Initialize
		/// <summary>
		/// Initialize
		/// Initializes variables and sets up the onclick event code for the more button
		/// </summary>
		private void Initialize()
		{
			if (Session["maxAb"] == null) return;

			LoginString = UserAccess.CheckLogin(this);
			Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			CurrentUser = (Valraria.Data.User)Session["loggedInUser"];

			CurrentMode.Value = Request["mode"];

			oppAccess = Master.CreateOpportunityAccess(LoginString);
			userAccess = Master.CreateUserAccess(LoginString);

			MoreButton.Attributes.Add("onclick", "return onMoreButtonClick();");
			bool ViewMode = (CurrentMode.Value == "view");
			MoreButton.Disabled = ViewMode;
			FilterUser.Enabled = false;
			ShowFollowUps.Enabled = !ViewMode;
			ShowDone.Enabled = !ViewMode;
		}
		#endregion

		#region SetScores
		/// <summary>
		/// SetScores
		/// Adds the result of the calculation to a javascript function which can be called on body element's load event
		/// </summary>
		/// <param name="Strategy">the strategy to pull the items scores from</param>
		private void SetScores(Valraria.Data.OpportunityStrategy Strategy)
		{
			if (Strategy == null) return;
			
			string JS = "\nvar i=0; var score=new Array();\n";
			// add roles
			string ArrayPatternJS = "";

			ArrayPatternJS = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
			foreach (Valraria.Data.OpportunityRole Role in Strategy.Roles)
				JS += String.Format (ArrayPatternJS, Role.Key, (Server.HtmlEncode(Role.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this)))).Replace("\\", "\\\\"));
			
			// add success factors
			foreach (Valraria.Data.OpportunitySuccessFactor Factor in Strategy.SuccessFactors)
				JS += String.Format (ArrayPatternJS, Factor.Key, (Server.HtmlEncode(Factor.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this)))).Replace("\\", "\\\\"));

			// add the reweightAndRecalculateCall
			JS += "rescore(score);";
			
			this.Controls.Add(new LiteralControl("<script defer language=javascript>" + JS + "</script>"));
		}
		#endregion

		#region Form_Load
		/// <summary>
		/// Form_Load
		/// Sets up the form to reflect the current strategy
		/// </summary>
		private void Form_Load()
		{	
			CurrentStrategy = GetCurrentStrategy();
			if (!IsPostBack)
			{
				Valraria.Data.OptionAccess oAccess=Master.CreateOptionAccess(LoginString);
				Valraria.Data.OptionList oList=oAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(true);
				MaxData.BindOptionList(FilterUser, oList);
				FilterUser.Items.Insert(0, new ListItem(this.m_StrMgr.GetString(-1,"GEN_ACT_ALL_USERS"), ""));
			}

			DisplayStrategyDetails();
			SetScores(CurrentStrategy);
		}
		#endregion

		#region GetCurrentStrategy
		/// <summary>
		/// GetCurrentStrategy
		/// Returns the current strategy
		/// </summary>
		/// <returns>the current strategy</returns>
		private Valraria.Data.OpportunityStrategy GetCurrentStrategy()
		{
			return (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"];
		}
		#endregion

		#region DisplayStrategyDetails
		/// <summary>
		/// DisplayStrategyDetails
		/// Displays the strategy roles, factors, steps and activities
		/// </summary>
		private void DisplayStrategyDetails()
		{
			// rebuild the tree
			if (CurrentStrategy != null)
			{
				// make sure we are up to date
				CurrentStrategy.ReweightAndRecalculate();

				jsGlobalCode = "";
			
				// Create Panels for the roles, factors and steps
				CreatePanels();
				
				// Collect required lists
				Valraria.Data.OpportunityRoleList			Roles = CurrentStrategy.Roles;
				Valraria.Data.OpportunitySuccessFactorList	Factors = CurrentStrategy.SuccessFactors;
				Valraria.Data.OpportunityStepList			Steps = SortListByOrder(CurrentStrategy.Steps);
				
				// Add roles
				DisplayHeaderRow("__Roles");
				foreach (Valraria.Data.OpportunityRole Role in Roles)
					DisplayRow ("__Roles", Role);
				
				// Add factors
				DisplayHeaderRow("__Factors");
				foreach (Valraria.Data.OpportunitySuccessFactor Factor in Factors)
					DisplayRow ("__Factors", Factor);

				// Add steps & activities
				DisplayHeaderRow("__Steps");
				foreach (Valraria.Data.OpportunityStep Step in Steps)
				{
					DisplayRow ("__Steps", Step);

					if (Step.Activities.Count > 0)
						foreach (Valraria.Data.OpportunityActivity Activity in Step.Activities)
							DisplayActivity(Activity, Step);

					if (Step.FollowUpTasks.Count > 0 && this.ShowFollowUps.Checked)
						foreach (Valraria.Data.Task Task in Step.FollowUpTasks)
							DisplayActivity(Task, Step);
				}
				double p =  CurrentStrategy.DisplayProbabilityOfClose.Value;
			}

			this.Controls.Add(new LiteralControl("<script language=javascript defer>" + jsGlobalCode + "</script>\n"));
		}
		#endregion
		#region DisplayHeaderRow
		/// <summary>
		/// DisplayHeaderRow
		/// Adds the javascript to create a header for the content table
		/// </summary>
		/// <param name="RowType">the type of table {"__Roles","__Factors","__Steps"}</param>
		private void DisplayHeaderRow (string RowType)
		{
			string JS = "addHeadersToPanelTable( \"{0}\", new Array({1},{2},{3},{4}));\n";
			string Col1="", Col2="", Col3="", Col4="";
			switch (RowType)
			{
				case "__Roles":
					Col1 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_ROLES") + "\", \"200px\")";
					Col2 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_STANDING") + "\", \"200px\")";
					Col3 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_SCORE") + "\", \"70px\")";
					Col4 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_CONTACTS") + "\", \"200px\")";
					break;
				case "__Factors":
					Col1 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_SUCC_FACTORS") + "\", \"200px\")";
					Col2 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_STANDING") + "\", \"200px\")";
					Col3 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_SCORE") + "\", \"70px\")";
					Col4 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_WARNING") + "\", \"70px\")";
					JS = String.Format (JS, RowType, Col1, Col2, Col3, Col4);
					break;
				case "__Steps":
					Col1 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_STEP_ACT") + "\", \"300px\")";
					Col2 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_DATETIME") + "\", \"80px\")";
					Col3 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_ASSIGNTO") + "\", \"150px\")";
					Col4 = "new Array(\"" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_STATUS") + "\", \"40px\")";
					JS = String.Format (JS, RowType, Col1, Col2, Col3, Col4);
					break;
			}
			jsGlobalCode += String.Format (JS, RowType, Col1, Col2, Col3, Col4);
		}
		#endregion

		#region DisplayRow
		/// <summary>
		/// DisplayRow
		/// Adds the javascript to add a content row to a specified table
		/// </summary>
		/// <param name="RowType">the type of table {"__Roles","__Factors","__Steps"}</param>
		/// <param name="RowObject">the item to display in the row - OpportunityRole, OpportunityFactor or OpportunityStep</param>
		private void DisplayRow (string RowType, object RowObject)
		{
			string JS = "addRowToPanel ( \"{0}\", new Array(\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\"));\n";
			switch (RowType)
			{
				case "__Activities":
					break;
				case "__Roles":
					Valraria.Data.OpportunityRole	Role = (Valraria.Data.OpportunityRole)RowObject;
					string			StandingControl = "";
					string			Score = "";
					string			Contacts = "";
					StandingControl = InplaceControlForRoleStanding(Role);
					Contacts = InplaceControlForContacts(Role);
					foreach (Valraria.Data.OpportunityStanding Standing in Role.Standings){
						if (Standing.Selected.Value){
							Score = (Server.HtmlEncode(Role.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this)))).Replace("\\", "\\\\");
							break;
						}
					}
					JS = String.Format (JS, RowType, Role.Key, EncodeForScript(Convert.ToString(Role.Name)), StandingControl, Score, Contacts);
					break;
				case "__Factors":
					Valraria.Data.OpportunitySuccessFactor Factor = (Valraria.Data.OpportunitySuccessFactor)RowObject;
					string StandingControlF = "";
					string ScoreF = "";
					string WarningF = "";
					bool ModifiableF = false;
					if ((Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this)) != "On Schedule")
						&& (Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this)) != "Political Alignment")) ModifiableF = true;
					StandingControlF = InplaceControlForFactor(Factor, ModifiableF);
					foreach (Valraria.Data.OpportunityStanding Standing in Factor.Standings){
						if (Standing.Selected.Value){
							ScoreF = (Server.HtmlEncode(Factor.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this)))).Replace("\\", "\\\\");
							WarningF = "";
							break;
						}
					}
					JS = String.Format (JS, RowType, Factor.Key, EncodeForScript(Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this))), StandingControlF, ScoreF, WarningF);
					break;
				case "__Steps":
					Valraria.Data.OpportunityStep Step = (Valraria.Data.OpportunityStep)RowObject;
					string Expand = "";
					string Actions = "";
					JS = String.Format (JS, RowType, Step.Key, EncodeForScript(Step.Name.ToFriendlyString(MaxData.GetPortalCultureString(this))), MaxData.ParseMxDateToLongMDYDate(Step.StartDate), Expand, Actions);
					break;
			}
			jsGlobalCode+=JS;
		}
		#endregion

		#region DisplayActivity
		/// <summary>
		/// DisplayActivity
		/// Adds the javascript to add an activity (or follow-up) row to a specific step
		/// </summary>
		/// <param name="activity">the activity to display</param>
		/// <param name="parent">the parent step</param>
		private void DisplayActivity (Valraria.Data.OpportunityActivity activity, Valraria.Data.OpportunityStep parent)
		{
			// Conditions for returning immediately:
			// 1)	not showing done activities and activity is done
			if ((activity.ActivityTask.Completed.Value == 1) && !ShowDone.Checked)
				return;
			// 2) filter active and the activity is not assigned to the specified user
			if ((FilterUser.SelectedValue != "") && FilterUser.SelectedValue != activity.ActivityTask.Owner.Value)
				return;
					
			string Done = (activity.ActivityTask.Completed.Value == 1) ? "1" : "0";

			// determine if someone is late
			try
			{
				DateTime myDate = DateTime.Parse(MaxData.ParseMxDateToDate(activity.ActivityTask.DateTime));
				DateTime Elapsed = myDate.AddSeconds(activity.EffortSeconds.Value);
				if (Elapsed.Ticks < DateTime.Now.Ticks)
				{
					if (Done == "0")
						Done = "2";
					else if (Done == "1")
						Done = "3";
				}
			}
			catch {}
			
			string JS = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";
			string TaskText = activity.ActivityTask.Text.Value.Replace("\r\n", " ");
			if (TaskText == "")
				TaskText = activity.Description.Value.Replace("\r\n", " ");
			string IconPath = Valraria.External.Images.ImageUrlOfTaskIcon(activity.ActivityTask.IconType.Value);
			if (activity.ActivityTask.IconType.Value == 0)
				IconPath = Valraria.External.Images.ImageUrlTransparentIcon(0);

			JS = String.Format(JS,																					// javascript format string
				parent.Key,																							// step key
				activity.Key,															// activity key
				EncodeForScript(MaxData.TrimLongString(activity.Name.Value + ": "
									 + TaskText, 35)),																// the name/descr of the activity
				IconPath,																							// path of icon
				MaxData.ParseMxDateToLongMDYDate(activity.ActivityTask.DateTime),									// date/time
				EncodeForScript(MaxData.GetUserDisplayNameByKey(this, userAccess, activity.ActivityTask.Owner.Value)),	// the assigned name
				Done, 																								// included as activity state
				("modifyActivity")																					// javascript callback when double-clicked
				);

			jsGlobalCode+=JS;
		}
		private void DisplayActivity(Valraria.Data.Task followUp,Valraria.Data.OpportunityStep parent)
		{
			// Conditions for returning immediately:
			// 1)	not showing done activities and activity is done
			if ((followUp.Completed.Value == 1) && !ShowDone.Checked)
				return;

			// 2) filter active and the activity is not assigned to the specified user
			if ((FilterUser.SelectedValue != "") && FilterUser.SelectedValue != followUp.Owner.Value)
				return;

			string Done=followUp.Completed.Value==1?"1":"0";

			string JS = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";

			string IconPath = Valraria.External.Images.ImageUrlOfTaskIcon(followUp.IconType.Value);
			if (followUp.IconType.Value == 0)
				IconPath = Valraria.External.Images.ImageUrlTransparentIcon(0);

			JS = String.Format(JS,																					// javascript format string
				parent.Key,																							// step key
				followUp.Key,																						// activity key
				EncodeForScript(MaxData.TrimLongString(followUp.Text.Value.Replace("\r\n", " ") + ": "
									 + followUp.Text.Value.Replace("\r\n", " "), 35)),								// the name/descr of the activity
				IconPath,																							// path of icon
				MaxData.ParseMxDateToLongMDYDate(followUp.DateTime),												// date/time
				EncodeForScript(MaxData.GetUserDisplayNameByID(this, userAccess, followUp.Owner.Value)),				// the assigned name
				Done, 																								// included as activity state
				("modifyTask")																						// javascript callback when double-clicked
				);

			jsGlobalCode+=JS;
		}
		#endregion

		#region DisplayRowByKey
		/// <summary>
		/// DisplayRowByKey
		/// Adds the javascipt to display a specific row in the content table of a panel
		/// </summary>
		/// <param name="RowType">(string) The type (__Roles,__Factors,__Steps)</param>
		/// <param name="RowObjectKey">(string) the key</param>
		private void DisplayRowByKey (string RowType, string RowObjectKey)
		{
			jsGlobalCode += "addRowToPanelByKey (\"" + RowType + "\",\"" + RowObjectKey + "\");\n";
		}
		#endregion

		#region CreatePanels
		/// <summary>
		/// CreatePanels
		/// Adds the javascript code to create three panels to contain the roles, the factors and the steps
		/// </summary>
		private void CreatePanels()
		{
			string jsCode = "";
			jsCode += "Panels[0]=new Panel ('__Roles', '" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_ROLES") + "', 'modifyRole');Panels[0].Init();";
			jsCode += "Panels[1]=new Panel ('__Factors', '" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_SUCC_FACTORS") + "', 'modifySuccessFactor');Panels[1].Init();";
			jsCode += "Panels[2]=new Panel ('__Steps', '" + this.m_StrMgr.GetString(-1, "GEN_STGY_TV_STEPS") + "', 'modifyStep');Panels[2].Init();";
			jsGlobalCode += jsCode;
		}
		#endregion

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.FilterUser.SelectedIndexChanged += new System.EventHandler(this.FilterUser_SelectedIndexChanged);
			this.ShowDone.CheckedChanged += new System.EventHandler(this.ShowDone_CheckedChanged);
		}
		#endregion

		#region InplaceControlForFactor
		/// <summary>
		/// InplaceControlForFactor
		/// Returns the javascript code to initialize and create an inplace control for the Factor standing control.
		/// </summary>
		/// <param name="Factor"></param>
		/// <returns>the modifiable javascript function</returns>
		private string InplaceControlForFactor (Valraria.Data.OpportunitySuccessFactor Factor, bool modifiable)
		{
			// initialize the keys and values for the javascript function
			string key = GetUniqueID(Factor.Key);
			string arr_key = "karr" + key;
			string arr_val = "varr" + key;
			
			// write the key,val pairs to the client-side arrays
			string arrayInit = "var i=0;var " + arr_key + "=new Array(); var " + arr_val + "=new Array();";
			string val = "";
			string value = "";
			foreach (Valraria.Data.OpportunityStanding Item in Factor.Standings)
			{
				arrayInit += arr_key + "[i]=\"" + Item.Key + "\";" + arr_val + "[i++]=\"" + (Server.HtmlEncode(Item.Name.Value)) + "\";";
				if (Item.Selected.Value == true)
				{
					// set the default value and display text
					value = (Server.UrlEncode(Item.Key));
					val = (Server.HtmlEncode(Item.Name.Value));
				}
			}
			
			// add the arrays to the page
			this.Controls.Add (new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose(arrayInit)));

			// compose the function call
			return "__makeInplaceControl(\\\"" + key + "\\\",\\\"" + arr_key + "\\\",\\\"" + arr_val + "\\\",\\\"" + value + "\\\",\\\"" + val + "\\\",\\\"" + modifiable + "\\\" )";
		}
		#endregion

		#region InplaceControlForRoleStanding
		/// <summary>
		/// InplaceControlForRoleStanding
		/// Returns the javascript code to initialize and create an inplace control for a Role standing control
		/// </summary>
		/// <param name="Role">(Valraria.OpportunityRole) the Role</param>
		/// <returns>the modifiable javascript function</returns>
		private string InplaceControlForRoleStanding (Valraria.Data.OpportunityRole Role)
		{
			// initialize the keys and values for the javascript function
			string key = GetUniqueID(Role.Key);
			string arr_key = "karr" + key;
			string arr_val = "varr" + key;
			
			// write the key,val pairs to the client-side arrays
			string arrayInit = "var i=0;var " + arr_key + "=new Array(); var " + arr_val + "=new Array();";
			string val = "";
			string value = "";
			foreach (Valraria.Data.OpportunityStanding Item in Role.Standings)
			{
				arrayInit += arr_key + "[i]=\"" + Item.Key + "\";" + arr_val + "[i++]=\"" + (Server.HtmlEncode(Item.Name.Value)) + "\";";
				if (Item.Selected.Value == true)
				{
					// set the default value and display text
					value = (Server.UrlEncode(Item.Key));
					val = (Server.HtmlEncode(Item.Name.Value));
				}
			}
			
			// add the arrays to the page
			this.Controls.Add (new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose(arrayInit)));

			// compose the function call
            return "__makeInplaceControl(\\\"" + key + "\\\",\\\"" + arr_key + "\\\",\\\"" + arr_val + "\\\",\\\"" + value + "\\\",\\\"" + val + "\\\")";
		}
		#endregion

		#region InplaceControlForContacts
		/// <summary>
		/// InplaceControlForContacts
		/// Returns the javascript code to initialize and create an inplace control for the contacts part of the role.
		/// </summary>
		/// <param name="Role">(Valraria.OpportunityRole) the Role</param>
		/// <returns>the javascript function.</returns>
		private string InplaceControlForContacts (Valraria.Data.OpportunityRole Role)
		{
			string key = GetUniqueID(Role.Key) + "_fc";
			string q = "__makeContactsInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\")";

			string val = EncodeForScript(Role.ContactName.ToString()).Replace("\\", "\\\\");

			return String.Format(q, key, val, Server.UrlEncode(Role.Key));
		}
		#endregion

		#region EncodeForScript
		/// <summary>
		/// EncodeForScript
		/// Returns the text html encoded and escaped for use inside a double-quoted javascript string
		/// </summary>
		/// <param name="value">the text</param>
		/// <returns>the encoded text</returns>
		private string EncodeForScript(string value)
		{
			if (value == null) return "";
			return Server.HtmlEncode(value).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
		}
		#endregion

		#region GetUniqueID
		/// <summary>
		/// GetUniqueID
		/// Returns a unique id based on the key
		/// </summary>
		/// <returns>the unique id</returns>
		private string GetUniqueID(string key)
		{
			return "_idc_" + Server.UrlEncode(key).Replace("-", "%2D").Replace("%", "_");
		}
		#endregion

		#region ShowDone_CheckedChanged
		/// <summary>
		/// ShowDone_CheckedChanged
		/// Handles a change of the show done selection; the tree is rebuilt on load.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowDone_CheckedChanged(object sender, System.EventArgs e)
		{
					
		}
		#endregion
		#region FilterUser_SelectedIndexChanged
		/// <summary>
		/// FilterUser_SelectedIndexChanged
		/// Handles a change of the user filter; the tree is rebuilt on load.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FilterUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			
		}
		#endregion

		#region SortListByOrder
		/// <summary>
		/// SortListByOrder
		/// Sorts the list by the order property and returns the newly sorted list
		/// </summary>
		/// <param name="List">a list of OpportunitySteps</param>
		/// <returns>the sorted list of opporrtunities</returns>
		private Valraria.Data.OpportunityStepList SortListByOrder( Valraria.Data.OpportunityStepList List )
		{
			if (List == null) return null;
			
			ArrayList al = new ArrayList();
			foreach (Valraria.Data.OpportunityStep step in List)
				al.Add(step);
			al.Sort(new Valraria.External.Comparers.OpportunityStepComparer());
			
			Valraria.Data.OpportunityStepList newList = new Valraria.Data.OpportunityStepList();
			
			for (int i = 0; i < al.Count; i++)
				newList.Add((Valraria.Data.OpportunityStep)al[i]);

			return newList;
		}
		#endregion
	}
}
