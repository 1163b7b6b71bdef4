/*
 * Renders an opportunity strategy as a tree by generating client-side JavaScript calls rather than
 * server controls. OnInit takes the string resource manager from session. Page_Load then sets the
 * localized labels, and Initialize stores the login, the address book master and the mode in
 * fields. Form_Load loads the strategy held in session, binds the user filter and builds the view.
 * DisplayStrategyDetails and its helpers append panel, header, row and activity calls to the
 * shared jsGlobalCode string, which is written out as one deferred script; SetScores and the
 * in-place control helpers add their own script literals. Every postback rebuilds the whole view,
 * so the filter and check boxes take effect through their posted state.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Valraria;
using Valraria.Employee;
using Valraria.Employee.Comparers;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// The StrategyTreeView Web Form.
	/// </summary>
	public class StrategyTreeView : System.Web.UI.Page
	{
		#region Controls

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentFocusKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentMode;
		/// <summary>
		/// Carries "true" or "false" to the client; Initialize sets it from the fr query value.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden FullRights;
		/// <summary>
		/// Form_Load sets it from the current user's calendar SuppressFollowUp value and leaves it
		/// unset when no user is in session.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSupress;
		/// <summary>
		/// Its selected value is compared with each activity or follow-up owner key; the
		/// empty-valued first item means no owner filter.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList FilterUser;
		protected System.Web.UI.WebControls.CheckBox ShowFollowUps;
		protected System.Web.UI.WebControls.CheckBox ShowDone;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit MoreButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#endregion

		#region Variables

		// StringResourceManager object:
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Result of UserAccess.CheckLogin, reused to create the user access and team access
		/// objects.
		/// </summary>
		private string LoginString;

		/// <summary>
		/// Taken from the maxAb session entry; Page_Load stops early when that entry is missing, so
		/// later steps rely on it being set.
		/// </summary>
		private Valraria.Data.AddressBookMaster Master;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.User CurrentUser;

		/// <summary>
		/// Collects every panel, header, row and activity call during DisplayStrategyDetails; the
		/// browser runs them in the order they were appended.
		/// </summary>
		private string jsGlobalCode;

		/// <summary>
		/// Read from session on every load; the display methods read this field rather than taking
		/// the strategy as a parameter.
		/// </summary>
		private Valraria.Data.OpportunityStrategy CurrentStrategy;
		#endregion

		#region Properties

		/// <summary>
		/// Casts the context profile to DefaultProfile, so any other profile type would fail the
		/// cast.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		/// <summary>
		/// Casts the context's application instance to the generated ASP.global_asax type.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		#endregion

		#region Interface strings

		/// <summary>
		/// These stay empty until SetInterfaceStrings runs in Page_Load, so any earlier use sees
		/// empty text.
		/// </summary>
		protected string interfaceStringTitle = "";
		protected string interfaceTemplateDetails = "";
		protected string interfaceStringUser = "";
		protected string interfaceStringRecal = "";
		protected string interfaceStringAddRole = "";
		protected string interfaceStringModifyRole = "";
		protected string interfaceStringDelRole = "";
		protected string interfaceStringAddFactor = "";
		protected string interfaceStringModifyFactor = "";
		protected string interfaceStringDelFactor = "";
		protected string interfaceStringAddStep = "";
		protected string interfaceStringAddAct = "";
		protected string interfaceStringModifyStep = "";
		protected string interfaceStringDel = "";
		protected string interfaceStringModifyAct = "";


		#endregion //Interface strings

		#region PageLoad

		/// <summary>
		/// Page initialization
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Each lookup passes -1 and a resource key, and m_StrResMgr must already be set by
			// OnInit.
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_TREE_VIEW_TITLE");

			interfaceTemplateDetails = m_StrResMgr.GetString(-1, "GEN_STGY_TEMPLATE_DETAILS"); ;
			interfaceStringUser = m_StrResMgr.GetString(-1, "GEN_STGY_USER"); ;
			interfaceStringRecal = m_StrResMgr.GetString(-1, "GEN_STGY_RECALCULATING");
			// The add-role and add-step labels get a trailing ellipsis; the other labels are used
			// as returned.
			interfaceStringAddRole = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_ROLE") + "...";
			interfaceStringModifyRole = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_ROLE");
			interfaceStringDelRole = m_StrResMgr.GetString(-1, "GEN_STGY_DEL_ROLE");
			interfaceStringAddFactor = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_FACTOR");
			interfaceStringModifyFactor = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_FACTOR");
			interfaceStringDelFactor = m_StrResMgr.GetString(-1, "GEN_STGY_DEL_FACTOR");
			interfaceStringAddStep = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_STEP") + "...";
			interfaceStringAddAct = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_ACT");
			interfaceStringModifyStep = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_STEP");
			interfaceStringDel = m_StrResMgr.GetString(-1, "GEN_STGY_DEL");
			interfaceStringModifyAct = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_ACT");

			this.ShowFollowUps.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SHOW_FOLLOWUP");
			this.ShowDone.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SHOW_COMPLETED_ACTIVITIES");

			// Each pair maps a client-side variable name to a resource key, and JSStringBuilder
			// turns the table into a script using the resource manager.
			string[,] jsStrings = new string[,] { { "JSS_MsgConfirmScheFollowup", "MSG_CONFIRM_SCHE_FOLLOWUP" } };
			JSStringBuilder jsBuilder = new JSStringBuilder(jsStrings);
			// Registered under a fixed key, so a second registration with the same type and key on
			// this page adds nothing.
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));
			
		}

		/// <summary>
		/// Page load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(System.Object sender, EventArgs e)
		{
            // maxAb is the address book master that every later step depends on; without it the
            // page does no other work.
            if (Session["maxAb"] == null)
            {
                // Resubmits the first form of the top-level window so the outer page reloads
                // instead of rendering this view.
                RegisterStartupScript("reload", SessionVars.ScriptEnclose("top.document.forms[0].submit();"));
                return;
            }
		    
		    // Set the title of the page
			this.SetInterfaceStrings();
            // Must run before Form_Load, which uses the Master, LoginString and userAccess values
            // it sets.
            this.Initialize();
		    // Sets the portal folder that Images uses when DisplayActivity builds icon URLs.
		    Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
		    this.Form_Load();
		}




		private void Initialize()
		{
			LoginString = UserAccess.CheckLogin(this);
			Master = (Valraria.Data.AddressBookMaster)Session["maxAb"];
            CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
			// Echoes the mode query value into a hidden field; only the exact value view switches
			// the filter controls off.
			CurrentMode.Value = Request["mode"];
			userAccess = Master.CreateUserAccess(LoginString);
			bool viewMode = ( CurrentMode.Value == "view" );

            // Activity
			MoreButton.Disabled = true;

			// Followups
            FilterUser.Enabled = !viewMode;
            ShowFollowUps.Enabled = !viewMode;
            ShowDone.Enabled = !viewMode;

			// Delete, Modify etc
			bool fr = ( "1" == Request["fr"] );
			// An fr query value of 1 grants full rights: the More button gets its client click
			// handler and FullRights carries true. Any other value, including a missing one,
			// cancels the click and carries false. The button stays disabled in both cases.
			if ( fr )
			{
				MoreButton.Attributes["onclick"] = "return onMoreButtonClick();";
				FullRights.Value = "true";
			}
			else
			{
				MoreButton.Disabled = true;
				MoreButton.Attributes["onclick"] = "return false;";
				FullRights.Value = "false";
			}
		}


		/// <summary>
		/// Set the scores for a strategy
		/// </summary>
		/// <param name="Strategy"></param>
		private void SetScores(Valraria.Data.OpportunityStrategy Strategy)
		{
			// A missing strategy emits no score script.
			if (null == Strategy) return;
			// The shared counter i fills score with key and display-score pairs, which the final
			// rescore call receives.
			string javaScript = "\nvar i=0; var score=new Array();\n";
			string scoreScript = "";

			// Prepare script to update scores
			foreach(Valraria.Data.OpportunityRole currentRole in Strategy.Roles)
			{
				scoreScript = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				// The key is written as is. The score is formatted with the portal culture,
				// HTML-encoded, and has its backslashes doubled so it survives inside the
				// double-quoted script string. Example: a role with key R1 and score 75 yields
				// score[i++]=new Array ("R1","75");
				javaScript += String.Format(scoreScript, currentRole.Key, Server.HtmlEncode(((Valraria.Data.MxField)(currentRole.DisplayScore)).ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
			}
			// Factor scores follow the role scores in the same array, so both kinds share one
			// index sequence.
			foreach(Valraria.Data.OpportunitySuccessFactor currentFactor in Strategy.SuccessFactors)
			{
				scoreScript = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				javaScript += String.Format(scoreScript, currentFactor.Key, Server.HtmlEncode(((Valraria.Data.MxField)(currentFactor.DisplayScore)).ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
			}
			// Add call to function to rescore panels
			javaScript += "rescore(score);";
			// Add client script:


            this.Controls.Add(new LiteralControl("<script language=javascript defer>" + javaScript + "</script>"));

		}


		/// <summary>
		/// Form_Load
		/// </summary>
		private void Form_Load()
		{
			// Read from session on every request, so a strategy stored back in session elsewhere
			// shows on the next load.
			CurrentStrategy = GetCurrentStrategy();

			// Initial load
			if (!IsPostBack)
			{
				// But if there's nothing to filter on, then disable the filter.
				String currentTeamKey = "";

                // Get the current Team Key
                try
                {
                    // A missing session entry makes ToString throw; the catch turns that into an
                    // empty team key, which disables the filter.
                    currentTeamKey = Session["___strat__CurrentTeamKey"].ToString();
                }
                catch (Exception)
                {
                    currentTeamKey = "";
                }

                if (!String.IsNullOrEmpty(currentTeamKey))
                {
                    Valraria.Data.TeamAccess objectTeamAccess = Master.CreateTeamAccess(LoginString);
                    Valraria.Data.TeamMemberList TeamMemberList = objectTeamAccess.GetTeamMemberList(currentTeamKey);

                    // Each member's User value becomes the option value compared with owner keys,
                    // and UserName becomes the shown text.
                    FilterUser.DataSource = TeamMemberList;
                    FilterUser.DataValueField = "User";
                    FilterUser.DataTextField = "UserName";
                    FilterUser.DataBind();
                }
                else
                {
                    FilterUser.Enabled = false;
                }


				// Inserted after binding so it stays first, and its empty value is what
				// DisplayActivity treats as no filter. This runs only on the first load, because
				// the list keeps its items across postbacks through view state.
				this.FilterUser.Items.Insert(0, new ListItem("All users", ""));
			}

			// The tree is rebuilt on every request, including postbacks from the filter and the
			// check boxes.
			DisplayStrategyDetails();

			SetScores(CurrentStrategy);

			// Skipped when no user is in session, which leaves the hidden field empty.
			if (CurrentUser != null)
				hidSupress.Value = CurrentUser.Calendar.SuppressFollowUp.Value.ToString();
		}

		#endregion

		#region Strategy details

		/// <summary>
		/// Gets the currently selected opportunity.
		/// </summary>
		/// <returns>An OpportunityStrategy object that represents the current opportunity.</returns>
		private Valraria.Data.OpportunityStrategy GetCurrentStrategy()
		{
			// Returns null when the session holds no strategy; the display methods check for that.
			return (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"];
		}


		/// <summary>
		/// Displays the current strategy along with all associated roles, success factors, resource needs, 
		/// and actvities. Linking refers to activties with resource needs and resource needs with success factors,
		/// and this is ignored, please refer to the API documentation for an explanation of concepts such as current
		/// step and actual roles.
		/// </summary>
		private void DisplayStrategyDetails()
		{
			if (CurrentStrategy != null)
			{
				// A scheduled strategy lists steps by date, otherwise by the plain step comparer.
				bool sortByDate = StrategySession.IsStrategyScheduled(this);
				// Recalculates before any row reads DisplayScore, so the rows and SetScores show
				// current values.
				CurrentStrategy.ReweightAndRecalculate();

				// Reset so each load builds its script from scratch; panel creation is appended
				// before any header or row call that names those panels.
				jsGlobalCode = "";
				CreatePanels();
				// Roles are listed by descending weight, while success factors keep their stored
				// order.
				Valraria.Data.OpportunityRoleList Roles = SortRolesByWeight(CurrentStrategy.Roles);

				DisplayHeaderRow("__Roles");
				foreach(Valraria.Data.OpportunityRole Role in Roles)
				{
					DisplayRow("__Roles", Role);
				}

				Valraria.Data.OpportunitySuccessFactorList Factors = CurrentStrategy.SuccessFactors;

				DisplayHeaderRow("__Factors");
				foreach(Valraria.Data.OpportunitySuccessFactor Factor in Factors)
				{
					DisplayRow("__Factors", Factor);
				}
			
				Valraria.Data.OpportunityStepList Steps = SortListByOrder(CurrentStrategy.Steps, sortByDate);

				DisplayHeaderRow("__Steps");
				if (Steps.Count > 0)
				{
					foreach(Valraria.Data.OpportunityStep Step in Steps)
					{
						// A step is shown when ShowDone is checked, when it has no activities and
						// no follow-ups, or when at least one activity or follow-up is incomplete.
						// Example: with ShowDone unchecked, a step whose two activities are both
						// completed and that has no follow-ups is hidden.
						bool StepToDisplay = ShowDone.Checked || Step.Activities.Count + Step.FollowUpTasks.Count == 0;
						if (!StepToDisplay)
						{
							foreach(Valraria.Data.OpportunityActivity a in Step.Activities)
							{
								if (a.ActivityTask.Completed.Value == 0)
								{
									StepToDisplay = true;
									break;
								}
							}
							if (!StepToDisplay)
							{
								foreach(Valraria.Data.Task t in Step.FollowUpTasks)
								{
									if (t.Completed.Value == 0)
									{
										StepToDisplay = true;
										break;
									}
								}
							}
						}

						if (StepToDisplay)
						{
							DisplayRow("__Steps", Step);
							if (Step.Activities.Count > 0)
							{
								// Sorts a copy with the activity comparer; each activity still
								// passes the completion and owner filters inside DisplayActivity.
								Valraria.Data.OpportunityActivityList Acts = SortListByOrder(Step.Activities);
								foreach(Valraria.Data.OpportunityActivity Act in Acts)
								{
									DisplayActivity(Act, Step);
								}
							}
							// Follow-ups appear only when ShowFollowUps is checked, while
							// activities are listed regardless of it.
							if (Step.FollowUpTasks.Count > 0 && ShowFollowUps.Checked )
							{
								foreach(Valraria.Data.Task t in Step.FollowUpTasks)
								{
									// Follow-ups are Task objects, so this call binds to the Task
									// overload, and their rows open modifyTask.
									DisplayActivity(t, Step);
								}
							}
						}
					}
				}

				int currentProbability = CurrentStrategy.DisplayProbabilityOfClose.Value;
			}

			// With no strategy, jsGlobalCode is still null here, and string concatenation treats
			// null as empty, so an empty deferred script is added.
			this.Controls.Add(new LiteralControl("<script language=javascript defer>" + jsGlobalCode + "</script>\n"));

		} // DisplayStrategyDetails

		
		/// <summary>
		/// Display the row headers for each category
		/// </summary>
		/// <param name="RowType"></param>
		private void DisplayHeaderRow(string RowType)
		{
			// Each header is a two-element array of label and column width, placed in an
			// addHeadersToPanelTable call for the given panel.
			string addHeaderScript = "addHeadersToPanelTable( \"{0}\", new Array({1},{2},{3},{4}));\n";
			string Col1Header = "", Col2Header = "", Col3Header = "", Col4Header = "";

			// Get the headers to use:
			switch(RowType) 
			{
				// Roles use a 200px contacts column; factors and steps use their own labels and
				// widths below.
				case "__Roles": Col1Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_ROLES") + "\", \"200px\")";
					Col2Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_STANDING") + "\", \"200px\")";
					Col3Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_SCORE") + "\", \"70px\")";
					Col4Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_CONTACTS") + "\", \"200px\")";
					break;
				case "__Factors": Col1Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_SUCC_FACTORS") + "\", \"200px\")";
					Col2Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_STANDING") + "\", \"200px\")";
					Col3Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_SCORE") + "\", \"70px\")";
					Col4Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_WARNING") + "\", \"70px\")";
					addHeaderScript = String.Format(addHeaderScript, new object[] { RowType, Col1Header, Col2Header, Col3Header, Col4Header});
					break;
				case "__Steps":  Col1Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_STEP_ACT") + "\", \"280px\")";
					Col2Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_DATETIME") + "\", \"100px\")";
					Col3Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_ASSIGNTO") + "\", \"150px\")";
					Col4Header = "new Array(\"" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_STATUS") + "\", \"40px\")";
					addHeaderScript = String.Format(addHeaderScript, new object[] { RowType, Col1Header, Col2Header, Col3Header, Col4Header});
					break;
			}

			// Appends the header call to the shared script, after the panel creation call.
			this.jsGlobalCode += String.Format(addHeaderScript, new object[] { RowType, Col1Header, Col2Header, Col3Header, Col4Header});
		}

		
		/// <summary>
		/// Display a row within a strategy 
		/// </summary>
		/// <param name="RowType"></param>
		/// <param name="RowObject"></param>
		private void DisplayRow(string RowType, Object RowObject)
		{
			// The template takes the panel id, the row key and four column values; every value
			// sits inside a double-quoted string, so each one must already be escaped.
			string addRowScript = "addRowToPanel(\"{0}\", new Array(\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\"));\n";

			// Get the row content to use:
			switch(RowType)
			{
				case "__Steps":		
					Valraria.Data.OpportunityStep Step = (Valraria.Data.OpportunityStep)RowObject;
					string firstColumn = "", secondColumn = "";

					// Step rows carry the escaped name and the long start date and leave the last
					// two columns empty.
					addRowScript = String.Format(addRowScript, new object[] { RowType, Step.Key, EncodeJsText(Step.Name.ToFriendlyString(MaxData.GetPortalCultureString(this))), MaxData.ParseMxDateToLongDate(Step.StartDate), firstColumn, secondColumn});
					break;

				case "__Roles":			// Display roles
					Valraria.Data.OpportunityRole Role = (Valraria.Data.OpportunityRole)RowObject;
					string RoleCol1="", RoleCol2="", RoleCol3="";
		
					// Standings: (unlike success factors, not used to calculate the Score)
					RoleCol1 = InplaceControlForRoleStanding(Role);
					// Column one holds the standing in-place control call and column three the
					// contacts control call; both are script text passed inside the row array.
					RoleCol3 = InplaceControlForContacts(Role);
					
					// Score
					foreach(Valraria.Data.OpportunityStanding currentStanding in Role.Standings)
					{
						// The score column is filled only when some standing is selected, so a
						// role with no selection shows an empty score.
						if (currentStanding.Selected.Value)
						{
							RoleCol2 = Server.HtmlEncode(Role.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\");
							break;
						}
					}

					// Role names use ToString rather than the culture-aware friendly string used
					// for steps and factors.
					addRowScript = String.Format(addRowScript, new object[] { RowType, Role.Key, EncodeJsText(Role.Name.ToString()), RoleCol1, RoleCol2, RoleCol3});
					break;
			
				case "__Factors":		// Display success factors
					Valraria.Data.OpportunitySuccessFactor Factor = (Valraria.Data.OpportunitySuccessFactor)RowObject;
					string FacCol1 = "", FacCol2 = "", FacCol3 = "";
		
					// Standings: (these are multiplied to calculate the factor's score)
					bool factorModifiable = ( 0 == Factor.SpecialType.Value );
					// Only factors whose SpecialType is 0 get a modifiable standing control; the
					// flag is passed through to the client call.
					FacCol1 = InplaceControlForFactor(Factor, factorModifiable);

					// Score: (calculated by multiplying standings)
					foreach(Valraria.Data.OpportunityStanding currentStanding in Factor.Standings)
					{
						if (currentStanding.Selected.Value)
						{
							// As with roles, the score appears only when a standing is selected;
							// the last column stays empty either way.
							FacCol2 = Server.HtmlEncode(Factor.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\");
							FacCol3 = "";
							break;
						}
					}
					addRowScript = String.Format(addRowScript, new object[] { RowType, Factor.Key, EncodeJsText(Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this))), FacCol1, FacCol2, FacCol3});
					break;
			}

			this.jsGlobalCode += addRowScript;
		}



		/// <summary>
		/// Display an activity or follow-up in a managed step
		/// </summary>
		/// <param name="Activity"></param>
		/// <param name="Parent"></param>
		private void DisplayActivity(Valraria.Data.OpportunityActivity activity, Valraria.Data.OpportunityStep Parent)
		{
			// Hide completed activities if required 
			if (activity.ActivityTask.Completed.Value == 1 && !ShowDone.Checked)
				return;

			// Filter out follow ups from other users if required
			if (FilterUser.SelectedValue != "")
			{
				// The owner key must equal the selected option value exactly; the empty All users
				// option skips this check.
				if (FilterUser.SelectedValue != activity.ActivityTask.Owner.Value)
					return;
			}

			// Eight arguments: parent step key, activity key, text, icon URL, date, owner name,
			// status code and the name of the client handler.
			string addActivityScript = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";

			// Status code 0 means open and 1 means completed; the block below turns them into 2
			// and 3 once the planned end has passed.
			string ActivityStatus = (activity.ActivityTask.Completed.Value == 1) ? "1" : "0";

			// If the start time is in the future then it is -really- open
			try
			{
				// The end is the start plus EffortSeconds. Example: a start at 09:00 with 3600
				// seconds ends at 10:00, so at 11:00 an open activity becomes 2 and a completed
				// one becomes 3. A date that does not parse leaves the status at 0 or 1.
				DateTime dt = DateTime.Parse(MaxData.ParseMxDateToDate(activity.ActivityTask.DateTime));
				DateTime EndDate = dt.AddSeconds(activity.EffortSeconds.Value);
				if (EndDate.Ticks < DateTime.Now.Ticks)
				{
					if (ActivityStatus == "0")
					{
						ActivityStatus = "2";
					}
					else if (ActivityStatus == "1")
					{
						ActivityStatus = "3";
					}
				}
			}
			catch {}

			// Build the string:
			string ActivityText = activity.ActivityTask.Text.Value.Replace("\r\n", " ");
			// When the task text is empty, the activity description is used instead; line breaks
			// become spaces so the text stays on one line.
			if (ActivityText == "")
				ActivityText = activity.Description.Value.Replace("\r\n", " ");

			// Select the correct icon for the activity
			string ActivityImage = Images.ImageUrlOfTaskIcon(activity.ActivityTask.IconType.Value);
			// Icon type 0 gets the transparent image, so every row still has an image URL.
			if (activity.ActivityTask.IconType.Value == 0)
			{
				// Set the image to a transparent 16x16 png
				ActivityImage = Images.ImageUrlTransparentIcon(0);
			}


			// Name and text are joined and cut to 35 characters before escaping, and the owner key
			// is resolved to a display name through userAccess.
			this.jsGlobalCode += String.Format(addActivityScript, new object[]	{	Parent.Key,
																						activity.Key,
																						EncodeJsText(MaxData.TrimLongString(activity.Name.Value + ": " + ActivityText,35)),
																						ActivityImage,
																						MaxData.ParseMxDateToLongDate(activity.ActivityTask.DateTime),
																						EncodeJsText(MaxData.GetUserDisplayNameByKey(this,userAccess,activity.ActivityTask.Owner.Value)),
																						ActivityStatus,
																						"modifyActivity"});
		}


		/// <summary>
		/// Display an activity/follow-up in a managed step
		/// </summary>
		/// <param name="Activity"></param>
		/// <param name="Parent"></param>
		private void DisplayActivity(Valraria.Data.Task followUp, Valraria.Data.OpportunityStep Parent)
		{

			// Hide completed activities if required 
			if (followUp.Completed.Value == 1 && !ShowDone.Checked)
				return;

			// Filter out follow ups from other users if required
			if (FilterUser.SelectedValue != "")
			{
				// Same owner filter as for activities, applied to the follow-up task's owner.
				if (FilterUser.SelectedValue != followUp.Owner.Value)
					return;
			}

			// Follow-ups only ever get status 0 or 1; no end-time check is made for them.
			string ActivityStatus = (followUp.Completed.Value == 1) ? "1" : "0";

			string addActivityScript = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";


			// Select the correct icon for the activity
			string ActivityImage = Valraria.Employee.Images.ImageUrlOfTaskIcon(followUp.IconType.Value);
			if (followUp.IconType.Value == 0)
			{
				// Set the image to a transparent 16x16 png
				ActivityImage = Valraria.Employee.Images.ImageUrlTransparentIcon(0);
			}

			// The last argument routes a click on this row to modifyTask instead of
			// modifyActivity.
			this.jsGlobalCode += String.Format(addActivityScript, new object[]	{	Parent.Key,
																						followUp.Key,
																						EncodeJsText(MaxData.TrimLongString(followUp.Text.Value.Replace("\r\n", " ") + ": " + followUp.Text.Value.Replace("\r\n", " "),35)),
																						ActivityImage,
																						MaxData.ParseMxDateToLongDate(followUp.DateTime),
																						EncodeJsText(MaxData.GetUserDisplayNameByKey(this,userAccess,followUp.Owner.Value)),
																						ActivityStatus,
																						"modifyTask"});
		}

		/// <summary>
		/// Display an object by key
		/// </summary>
		/// <param name="RowType"></param>
		/// <param name="RowObjectKey"></param>
		private void DisplayRowByKey(string RowType, string RowObjectKey)
		{
			// Appends an addRowToPanelByKey call that carries only the panel id and the key.
			this.jsGlobalCode += "addRowToPanelByKey (\"" + RowType + "\",\"" + RowObjectKey + "\");\n";
		}

		/// <summary>
		/// Create the titles for the 3 main panels
		/// </summary>
		private void CreatePanels()
		{
			// Panels are created only for non-empty role and factor lists, while the steps panel
			// is always created; each gets its title and the name of the client handler for edits.
			string CreatePanelScript = "";

			if (CurrentStrategy.Roles.Count > 0)
				CreatePanelScript += "Panels[0]=new Panel ('__Roles', '" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_ROLES") + "', 'modifyRole');Panels[0].Init();";
			if (CurrentStrategy.SuccessFactors.Count > 0)
				CreatePanelScript += "Panels[1]=new Panel ('__Factors', '" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_SUCC_FACTORS") + "', 'modifySuccessFactor');Panels[1].Init();";
			CreatePanelScript += "Panels[2]=new Panel ('__Steps', '" + m_StrResMgr.GetString(-1, "GEN_STGY_TV_STEPS") + "', 'modifyStep');Panels[2].Init();";

			jsGlobalCode += CreatePanelScript;
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// The resource manager is read here, before Page_Load, because SetInterfaceStrings and the
		/// header and panel builders depend on it.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// This string resource manager object is accessible from all over the form.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			// Wires the filter and ShowDone events before the base class raises Init.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.FilterUser.SelectedIndexChanged += new System.EventHandler(this.FilterUser_SelectedIndexChanged);
			this.ShowDone.CheckedChanged += new System.EventHandler(this.ShowDone_CheckedChanged);
		}
		#endregion

		/// <summary>
		/// Builds two client arrays named after the factor key, karr holding standing keys and varr
		/// holding escaped names, and emits them as their own script. It returns call text that
		/// refers to those arrays by name. Example: two standings fill index 0 and index 1 of both
		/// arrays.
		/// </summary>
		private string InplaceControlForFactor(Valraria.Data.OpportunitySuccessFactor Factor, bool bModifiable)
		{
			string UnescapedId = GetUniqueID(Factor.Key);
			string UnescapedKeysArray	= String.Format("karr{0}",UnescapedId);
			string UnescapedValuesArray	= String.Format("varr{0}",UnescapedId);
		
			// Set some javascript to collect list values
			string javaScript = "var i=0;var {0}=new Array(); var {1}=new Array();";
			javaScript = String.Format(javaScript, UnescapedKeysArray, UnescapedValuesArray);

			string CurrentStandingName = ""; 
			string CurrentStandingKey = "";
		
			foreach(Valraria.Data.OpportunityStanding currentStanding in Factor.Standings)
			{
				// i is reset at the start of each control's script, so indexes start at 0 for
				// every factor.
				string addInplaceValueScript = "{0}[i]=\"{2}\";{1}[i++]=\"{3}\";";
				javaScript += String.Format(addInplaceValueScript, new object[] { UnescapedKeysArray, UnescapedValuesArray, currentStanding.Key, EncodeJsText(currentStanding.Name.Value)});
				
																										 

				// If several standings are selected, the last one wins; with none selected, the
				// key and name stay empty.
				if (currentStanding.Selected.Value)
				{
					CurrentStandingKey = Server.UrlEncode(currentStanding.Key);
					CurrentStandingName = EncodeNestedJsText(currentStanding.Name.Value);
				}
			}

			// Add client script:
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(javaScript)));

			// The quotes are escaped because this text is placed inside a double-quoted column of
			// addRowToPanel; bModifiable prints as True or False.
			return String.Format("__makeInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\",\\\"{3}\\\",\\\"{4}\\\",\\\"{5}\\\" )", new object[] { UnescapedId, UnescapedKeysArray, UnescapedValuesArray, CurrentStandingKey, CurrentStandingName, bModifiable});
		}

		/// <summary>
		/// Same as the factor version but without the modifiable argument, so the client call has
		/// five arguments.
		/// </summary>
		private string InplaceControlForRoleStanding(Valraria.Data.OpportunityRole Role)
		{
			string UnescapedId = GetUniqueID(Role.Key);
			string UnescapedKeysArray	= String.Format("karr{0}",UnescapedId);
			string UnescapedValuesArray	= String.Format("varr{0}",UnescapedId);
		
			// Set some javascript to collect list values
			string javaScript = "var i=0;var {0}=new Array(); var {1}=new Array();";
			javaScript = String.Format(javaScript, UnescapedKeysArray, UnescapedValuesArray);

			string CurrentStandingName = ""; 
			string CurrentStandingKey = "";
		
			foreach(Valraria.Data.OpportunityStanding currentStanding in Role.Standings)
			{
				string addInplaceValueScript = "{0}[i]=\"{2}\";{1}[i++]=\"{3}\";";
				javaScript += String.Format(addInplaceValueScript, new object[] { UnescapedKeysArray, UnescapedValuesArray, currentStanding.Key, EncodeJsText(currentStanding.Name.Value)});
				
																										 

				if (currentStanding.Selected.Value)
				{
					CurrentStandingKey = Server.UrlEncode(currentStanding.Key);
					CurrentStandingName = EncodeNestedJsText(currentStanding.Name.Value);
				}
			}

			// Add client script:
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(javaScript)));

			return String.Format("__makeInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\",\\\"{3}\\\",\\\"{4}\\\")", new object[] { UnescapedId, UnescapedKeysArray, UnescapedValuesArray, CurrentStandingKey, CurrentStandingName});

		}

		private string InplaceControlForContacts(Valraria.Data.OpportunityRole Role)
		{
			// The _fc suffix keeps this control's id apart from the standing control built from
			// the same role key.
			string CallerId = GetUniqueID(Role.Key) + "_fc";
			string scriptFormat = "__makeContactsInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\")";
			string ContactName = EncodeNestedJsText(Role.ContactName.ToString());

			// The contact name is double-escaped because it sits in a string nested inside another
			// script string.
			return String.Format(scriptFormat, new object[] { CallerId, ContactName, Server.UrlEncode(Role.Key) });
		}

		/// <summary>
		/// HTML-encodes first, then escapes backslashes and line terminators for a JavaScript
		/// string literal. Example: a&lt;b\c becomes a&amp;lt;b\\c. Null gives an empty string.
		/// </summary>
		private string EncodeJsText(string value)
		{
			if (value == null) return "";
			return Server.HtmlEncode(value).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
		}

		private string EncodeNestedJsText(string value)
		{
			// Doubles the backslashes again for text nested one level deeper, so a single
			// backslash in the input ends up as four.
			return EncodeJsText(value).Replace("\\", "\\\\");
		}

		private string GetUniqueID(string key)
		{
			// Turns a key into an identifier part. Example: key 12-34 is unchanged by URL
			// encoding, becomes 12%2D34, then 12_2D34, giving _idc_12_2D34.
			return "_idc_" + Server.UrlEncode(key).Replace("-", "%2D").Replace("%","_");
		}

		/// <summary>
		/// The check box state is read directly during the rebuild that every postback triggers, so
		/// this handler and the filter handler below need no body.
		/// </summary>
		private void ShowDone_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void FilterUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	
	
		/// <summary>
		/// Sorts a list so that steps are displayed in order.
		/// </summary>
		/// <param name="List">The OpportunityStepList to sort.</param>
		/// <param name="ByDate">Whether to sort by date or alphabetically.</param>
		/// <returns>An OpportunityStepList sorted by weight in descending order.  Returns 
		/// null if the list is null.</returns>
		private Valraria.Data.OpportunityStepList SortListByOrder(Valraria.Data.OpportunityStepList List, bool ByDate)
		{
			// Copies into an ArrayList, sorts with the chosen comparer and copies into a new list,
			// so the strategy's own list keeps its order. ArrayList.Sort is not stable, so steps
			// that compare equal may change places.
			if (List == null) return null;

			ArrayList Steps = new ArrayList();
			foreach(Valraria.Data.OpportunityStep s in List)
				Steps.Add(s);
			
			// Sort the steps
			if (ByDate)
				Steps.Sort(new OpportunityStepByDateComparer());
			else
				Steps.Sort(new OpportunityStepComparer());

			Valraria.Data.OpportunityStepList newList = new Valraria.Data.OpportunityStepList();
			for (int i=0;i<Steps.Count;i++)
				newList.Add((Valraria.Data.OpportunityStep)Steps[i]);

			return newList;
		}
		
		/// <summary>
		/// Sorts a list so that activties are displayed in order.
		/// </summary>
		/// <param name="List">The OpportunityActivityList to sort.</param>
		/// <returns>An OpportunityActivityList sorted by weight in descending order.  Returns 
		/// null if the list is null.</returns>
		private Valraria.Data.OpportunityActivityList SortListByOrder(Valraria.Data.OpportunityActivityList List)
		{
			// Null input gives null output; DisplayStrategyDetails calls this only when the step
			// has activities.
			if (List == null) return null;

			ArrayList Activities = new ArrayList();
			foreach(Valraria.Data.OpportunityActivity a in List)
				Activities.Add(a);

			// Sort the steps
			Activities.Sort(new OpportunityActivityComparer());

			Valraria.Data.OpportunityActivityList newList = new Valraria.Data.OpportunityActivityList();
			for (int i=0;i<Activities.Count;i++)
				newList.Add((Valraria.Data.OpportunityActivity)Activities[i]);
			return newList;
		}

		/// <summary>
		/// Sorts a list so that roles are displayed in order.
		/// </summary>
		/// <param name="List">The OpportunityRoleList to sort.</param>
		/// <returns>An OpportunityRoleList sorted by weight in descending order.  Returns 
		/// null if the list is null.</returns>
		private Valraria.Data.OpportunityRoleList SortRolesByWeight(Valraria.Data.OpportunityRoleList List)
		{
			// Same copy, sort and rebuild pattern, ordering roles from highest to lowest weight.
			if (List == null) return null;

			ArrayList Roles = new ArrayList();
			foreach(Valraria.Data.OpportunityRole r in List)
				Roles.Add(r);
			
			// Sort the roles
			Roles.Sort(new OpportunityRoleComparerByWeightDescending());

			Valraria.Data.OpportunityRoleList newList = new Valraria.Data.OpportunityRoleList();
			for (int i=0;i<Roles.Count;i++)
				newList.Add((Valraria.Data.OpportunityRole)Roles[i]);

			return newList;
		}
	}
}
