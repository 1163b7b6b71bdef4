using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy {
	/// <summary>
	/// Executes the previously set action, without a visible UI.
	/// </summary>
	public class StrategyHiddenFrame : Page, IRequiresSessionState {
		protected DefaultProfile Profile {
			get {
				return Context.Profile as DefaultProfile;
			}
		}

		/// <summary>
		/// Hides Page.ApplicationInstance with the typed application class; the cast gives null if
		/// the instance is of another type.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance {
			get {
				return Context.ApplicationInstance as ASP.global_asax;
			}
		}

		protected HtmlInputHidden Param1, Param2, Param3, Param4, Param5, Command;
		protected HtmlForm hiddenFrameForm;

		/// <summary>
		/// Handles loading the UI.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e) {

			// Get Command
			LiteralControl scriptToReturn;

			switch (Command.Value) {
				case "REWEIGHT":
					Command_Reweight();
					break;
				case "DELETE":
					Command_Delete();
					break;
				case "COMPLETE":
					Command_Complete();
					break;
			}
			// Always added after any command script, so the parent's wait message is cleared even
			// when no command matched or the strategy was missing from session.
			scriptToReturn = new LiteralControl(SessionVars.ScriptEnclose("parent.clearWaitMessage()"));
			Controls.Add(scriptToReturn);
			return;
		}

		// Command_Reweight
		private void Command_Reweight() {
			string scriptToReturn;
			OpportunityStrategy Strategy;
			string Type, Standing;
			// Every command works on the strategy object held in session and changes it in place;
			// without a session copy the command does nothing and only the wait message is
			// cleared.
			if (Session["___strat__CurrentStrategy"] != null) {
				Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				Type = Param1.Value;
				Standing = Param2.Value;

				//find it in strategy...
				if (ObjectType.GetObjectType(Type) == ObjectType.OpportunityRole) { //role
					// GetRole returns null when no role has this key, so an unknown key throws
					// here.
					OpportunityRole Role = GetRole(Strategy, Type);
					Role.SetSelectedStanding(Standing);
				}
				else if (ObjectType.GetObjectType(Type) == ObjectType.OpportunitySuccessFactor) { //success factor
					OpportunitySuccessFactor SuccessFactor = GetSuccessFactor(Strategy, Type);
					SuccessFactor.SetSelectedStanding(Standing);
				}

				//recalculate the reweighting
				Strategy.ReweightAndRecalculate();
				SetScores(Strategy);

				//send result back to client
				scriptToReturn="parent.changeProbabilityOfClose(" + Strategy.DisplayProbabilityOfClose.Value + ");";
				Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(scriptToReturn)));
			}
		}

		//Command_Delete
		private void Command_Delete() {
			string scriptToReturn;
			OpportunityStrategy Strategy;
			string type;
			if (Session["___strat__CurrentStrategy"] != null) {
				Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				type = Param1.Value;

				//find it in strategy...
				int objectType = ObjectType.GetObjectType(type);
				if (objectType == ObjectType.OpportunityRole) { //role
					int roleIndex = GetRoleIndex(Strategy, type);
					if (roleIndex > -1)
						Strategy.Roles.Remove(roleIndex);
				}
				else if (objectType == ObjectType.OpportunitySuccessFactor) { //success factor
					int successIndex = GetSuccessFactorIndex(Strategy, type);
					if (successIndex > -1)
						Strategy.SuccessFactors.Remove(successIndex);
				}
				else if (objectType == ObjectType.OpportunityStep) { //step
					int stepIndex = GetStepIndex(Strategy, type);
					if (stepIndex > -1)
						Strategy.Steps.Remove(stepIndex);
				}
				else if (objectType == ObjectType.OpportunityActivity) { //activity
					int parentStepIndex = -1;
					// parentStepIndex is only set when a match is found; both indexes are checked
					// before removing from that step's activity list.
					int actIndex = GetActivityIndex(Strategy, type, ref parentStepIndex);
					if ( (actIndex > -1) && (parentStepIndex > -1) )
						Strategy.Steps[parentStepIndex].Activities.Remove(actIndex);
				}
				else if (objectType == ObjectType.Task) { //follow up
					int parentStepIndex = -1;
					// Same lookup as for activities, but over each step's follow-up tasks.
					int taskIndex = GetFollowUpTaskIndex(Strategy, type, ref parentStepIndex);
					if ( (taskIndex > -1) && (parentStepIndex > -1) )
						Strategy.Steps[parentStepIndex].FollowUpTasks.Remove(taskIndex);
				}

				//recalculate the reweighting
				Strategy.ReweightAndRecalculate();
				SetScores(Strategy);

				//send result back to client
				scriptToReturn="parent.document.forms[0].submit();";
				Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(scriptToReturn)));
			}
		}

		//Command_Complete
		private void Command_Complete() {
			OpportunityStrategy Strategy;
			string type, completed, isActivity;
			if (Session["___strat__CurrentStrategy"] != null) {
				Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				type = Param1.Value;
				completed = Param2.Value;
				// isActivity is read but the branch is decided from the key's type code instead.
				isActivity = Param3.Value.ToLower();
				
				// Only activities and follow-ups can be completed; any other type returns without
				// recalculating or sending anything back.
				if ( (ObjectType.GetObjectType(type) != ObjectType.OpportunityActivity) && (ObjectType.GetObjectType(type) != ObjectType.Task) ) //if not an activity or follow-up return
					return;
				if (ObjectType.GetObjectType(type) == ObjectType.OpportunityActivity) { //activity
					OpportunityActivity Activity = GetActivityByKey(Strategy, type);
					// Only the exact string "true" marks it done; any other value, including
					// "True", stores 0.
					Activity.ActivityTask.Completed.Value = (completed == "true") ? 1 : 0;
				}
				else { //follow-up
					Task FollowUp = GetFollowUpByKey(Strategy, type);
					FollowUp.Completed.Value = (completed == "true") ? 1 : 0;
				}

				//recalculate the reweighting
				Strategy.ReweightAndRecalculate();
			}
		}

		//GetRole
		// Gets the OpportunityRole object from the strategy from the primary key
		private OpportunityRole GetRole(OpportunityStrategy Strategy, string RoleKey) {
			OpportunityRole Role;
			if (Strategy != null) {
				foreach (OpportunityRole r in Strategy.Roles) {
					if (r.Key == RoleKey) {
						Role = r;
						return Role;
					}
				}
			}
			return null;				
		}

		//GetSuccessFactor
		// Gets the OpportunitySuccessFactor object from the strategy from the primary key
		private OpportunitySuccessFactor GetSuccessFactor(OpportunityStrategy Strategy, string SuccessFactorKey) {
			OpportunitySuccessFactor SuccessFactor;
			if (Strategy != null) {
				foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors) {
					if (sf.Key == SuccessFactorKey) {
						SuccessFactor = sf;
						return SuccessFactor;
					}
				}
			}
			return null;				
		}

		//GetRoleIndex
		// Gets the index for a role object in the strategies role collection
		private int GetRoleIndex(OpportunityStrategy Strategy, string RoleKey) {
			// The index counts positions in enumeration order, so it matches Remove(index) only if
			// the collection enumerates in index order.
			int i = 0;
			if (Strategy != null) {
				foreach (OpportunityRole r in Strategy.Roles) {
					if (r.Key == RoleKey) {
						return i;
					}
					i++;
				}
			}
			return -1;				
		}

		//GetSuccessFactorIndex
		// Gets the index for a success factor object in the strategies success factor collection
		private int GetSuccessFactorIndex(OpportunityStrategy Strategy, string SuccessFactorKey) {
			int i = 0;
			if (Strategy != null) {
				foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors) {
					if (sf.Key == SuccessFactorKey) {
						return i;
					}
					i++;
				}
			}
			return -1;				
		}

		//GetStepIndex
		private int GetStepIndex(OpportunityStrategy Strategy, string StepKey) {
			int i = 0;
			if (Strategy != null) {
				foreach (OpportunityStep s in Strategy.Steps) {
					if (s.Key == StepKey) {
						return i;
					}
					i++;
				}
			}
			return -1;				
		}

		//GetActivityIndex
		// Gets the index for an activity object in a step's activity collection
		private int GetActivityIndex(OpportunityStrategy Strategy, string ActivityKey, ref int stepIndex) {
			// i counts steps and j counts items within the current step; the first matching key in
			// step order wins.
			int i = 0;
			if (Strategy != null) {
				foreach (OpportunityStep s in Strategy.Steps) {
					int j = 0;
					foreach (OpportunityActivity a in s.Activities) {
						if (a.Key == ActivityKey) {
							stepIndex = i;
							return j;
						}
						j++;
					}
					i++;
				}
			}
			return -1;				
		}

		//GetFollowUpTaskIndex
		// Gets the index for an follow-up (task) object in a step's task collection
		private int GetFollowUpTaskIndex(OpportunityStrategy Strategy, string taskKey, ref int stepIndex) {
			int i = 0;
			if (Strategy != null) {
				foreach (OpportunityStep s in Strategy.Steps) {
					int j = 0;
					foreach (Valraria.Data.Task t in s.FollowUpTasks) {
						if (t.Key == taskKey) {
							stepIndex = i;
							return j;
						}
						j++;
					}
					i++;
				}
			}
			return -1;				
		}

		//GetActivityByKey
		// Gets an activity object in a step's activity collection
		private OpportunityActivity GetActivityByKey(OpportunityStrategy Strategy, string ActivityKey) {
			if (Strategy != null) {
				foreach (OpportunityStep s in Strategy.Steps) {
					foreach (OpportunityActivity a in s.Activities) {
						if (a.Key == ActivityKey) {
							return a;
						}
					}
				}
			}
			return null;				
		}

		//GetFollowUpByKey
		// Gets an follow-up (task) object in a step's task collection
		private Valraria.Data.Task GetFollowUpByKey(OpportunityStrategy Strategy, string TaskKey) {
			if (Strategy != null) {
				foreach (OpportunityStep s in Strategy.Steps) {
					foreach (Valraria.Data.Task t in s.FollowUpTasks) {
						if (t.Key == TaskKey) {
							return t;
						}
					}
				}
			}
			return null;				
		}

		//SetScores
		//	Gets the new scores for roles/success factors
		//	and sets them on the client
		private void SetScores(OpportunityStrategy Strategy) {
			// Add the score array javascript to client
			string script = "\nvar i=0; var score=new Array();\n";
			string scoreFormat = "";

			// Roles
			foreach (OpportunityRole r in Strategy.Roles) {
				scoreFormat = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				// The score is HTML-encoded, then each backslash is doubled so the text survives
				// inside the double-quoted JavaScript string; the key is inserted unescaped and
				// must not contain quotes or backslashes.
				script += string.Format(scoreFormat, r.Key, Server.HtmlEncode(r.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
			}
			//Success Factors
			foreach (OpportunitySuccessFactor sf in Strategy.SuccessFactors) {
				scoreFormat = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				script += string.Format(scoreFormat, sf.Key, Server.HtmlEncode(sf.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
			}
			
			script += "parent.rescore(score);";
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		}
	}
}
