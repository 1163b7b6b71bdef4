/*
 * Handles background postbacks from a hidden frame of the strategy page. Page_Load reads a command
 * from the Command hidden field and its arguments from Param1 to Param3. It then edits the
 * OpportunityStrategy kept in session under "___strat__CurrentStrategy" and answers with script
 * blocks that call functions on the parent window. Each command finds its target by key through
 * the lookup helpers, changes it, then calls ReweightAndRecalculate so the scores stay balanced.
 * Script blocks are added as literal controls in call order, so the wait message is always cleared
 * last.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// The StrategyHiddenFrame class is used to respond to postbacks initiated by the persistent hidden
	/// javascript frame that is rendered by the main strategy page.
	/// </summary>
	public class StrategyHiddenFrame : System.Web.UI.Page
	{
		/// <summary>
		/// Param1 carries the object key. Param2 carries the new standing for REWEIGHT or the
		/// completed flag for COMPLETE, and Param3 carries the follow-up flag for COMPLETE.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Param5;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Command;
		protected System.Web.UI.HtmlControls.HtmlForm hiddenFrameForm;

		// Object type codes returned by ObjectType.GetObjectType
		private const int TaskObjectType = 9;
		/// <summary>
		/// Only the role and success factor codes can be reweighted. Role, success factor, step and
		/// activity codes can be deleted, and only activity and task codes can be completed.
		/// </summary>
		private const int SuccessFactorObjectType = 14;
		private const int RoleObjectType = 15;
		private const int StepObjectType = 16;
		private const int ActivityObjectType = 17;
		
#region Properties
		protected new DefaultProfile Profile
		{
			get
			{
				return (DefaultProfile)Context.Profile;
			}
		}
		
		// Convenience implementation of the Context.ApplicationInstance property to simplify nested class access to that property,
		// which iis marked with the [EditorBrowsable(EditorBrowsableState.Never)] attribute in the page's base class, and
		// therefore won't ordinarilly show up for Intellisense in a nested class.
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}
#endregion
		
		/// <summary>
		/// Command values are compared exactly and case-sensitively. An empty or unknown command
		/// changes nothing, but the wait message is still cleared.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Command.Value == "REWEIGHT")
			{
				Command_Reweight();
			}
			if(Command.Value == "DELETE")
			{
				Command_Delete();
			}
			if(Command.Value == "COMPLETE")
			{
				Command_Complete();
			}
			// This is added after any script the command emitted, so the parent hides its wait
			// message only after the rescoring or reload scripts have been written.
			string clearWait = "parent.clearWaitMessage()";
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(clearWait)));
		}
		
		/// <summary>
		/// If the key matches neither a role nor a success factor, nothing is changed, but the
		/// recalculation and rescoring still run. The rescore script is emitted before the
		/// probability script.
		/// </summary>
		private void Command_Reweight()
		{
			// Reweight a Role or Success Factor, then recalculate the strategy to balance the scores, and update
			// the scores and probability of close on the strategy page.
			if(Session["___strat__CurrentStrategy"] != null)
			{
				// Get the current object and the parameters for the specific command
				OpportunityStrategy Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				string ObjectKey = Param1.Value;
				string NewStanding = Param2.Value;
				
				// Get the specific role or success factor
				OpportunityRole Role;
				OpportunitySuccessFactor SuccessFactor;
				if(ObjectType.GetObjectType(ObjectKey) == RoleObjectType)
				{
					Role = GetRole(Strategy, ObjectKey);
					Role.SetSelectedStanding(NewStanding);
				}
				else if(ObjectType.GetObjectType(ObjectKey) == SuccessFactorObjectType)
				{
					SuccessFactor = GetSuccessFactor(Strategy, ObjectKey);
					SuccessFactor.SetSelectedStanding(NewStanding);
				}
				
				// Recalculate strategy to balance the scores.
				Strategy.ReweightAndRecalculate();
				
				// Scores are update through a script.
				SetScores(Strategy);
				
				// change probability of close
				string changeProbabilityOfClose = "parent.changeProbabilityOfClose(" + Strategy.DisplayProbabilityOfClose.Value + ");";
				// DisplayProbabilityOfClose.Value is concatenated directly as the argument of the
				// parent call.
				Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(changeProbabilityOfClose)));
			}
		}
		
		/// <summary>
		/// Each index lookup returns -1 when the key is absent, and in that case nothing is
		/// removed. An activity needs both its own index and its step's index, because activities
		/// are nested inside steps.
		/// </summary>
		private void Command_Delete()
		{
			// Delete an object and recalculate the strategy to balance the scores, and reload the strategy page.
			if(Session["___strat__CurrentStrategy"] != null) 
			{
				// Get the current object and the parameters for the specific command
				OpportunityStrategy Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				string ObjectKey = Param1.Value;

				// Get the specific role or success factor
				int index;
				if(ObjectType.GetObjectType(ObjectKey) == RoleObjectType)
				{
					index = GetRoleIndex(Strategy, ObjectKey);
					if(index > -1)
					{
						Strategy.Roles.Remove(index);
					}
				}
				else if(ObjectType.GetObjectType(ObjectKey) == SuccessFactorObjectType)
				{
					index = GetSuccessFactorIndex(Strategy, ObjectKey);
					if(index > -1)
					{
						Strategy.SuccessFactors.Remove(index);
					}
				}
				else if(ObjectType.GetObjectType(ObjectKey) == StepObjectType)
				{
					index = GetStepIndex(Strategy, ObjectKey);
					if(index > -1)
					{
						Strategy.Steps.Remove(index);
					}
				}
				else if(ObjectType.GetObjectType(ObjectKey) == ActivityObjectType)
				{
					// stepIndex is only set by GetActivityIndex on a match, so starting it at -1
					// lets the check below detect a miss.
					int stepIndex = -1;
					index = GetActivityIndex(Strategy, ObjectKey, ref stepIndex);
					if(index > -1 && stepIndex > -1)
					{
						Strategy.Steps[stepIndex].Activities.Remove(index);
					}
				}
				
				// Recalculate strategy to balance the scores.
				Strategy.ReweightAndRecalculate();
				
				// Scores are update through a script.
				SetScores(Strategy);
				
				// Reload the strategy page.
				string reloadScript = "parent.document.forms[0].submit();";
				// Submitting the parent's first form reloads the strategy page, so it is redrawn
				// from the session strategy after the removal.
				Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(reloadScript)));
			}
		}
		
		/// <summary>
		/// Other object types return early, before any recalculation. Completed is set to 1 only
		/// for exactly "true", and to 0 for anything else. Param3 is lowercased, so "True" also
		/// requests a follow-up. No rescore script is emitted for this command.
		/// </summary>
		private void Command_Complete()
		{
			if(Session["___strat__CurrentStrategy"] != null) 
			{
				// Get the current object and the parameters for the specific command
				OpportunityStrategy Strategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				string ObjectKey = Param1.Value;
				string Completed = Param2.Value;
				string CreateFollowup = Param3.Value.ToLower(); // case insensitive
				
				if ( (ObjectType.GetObjectType(ObjectKey) != ActivityObjectType) && (ObjectType.GetObjectType(ObjectKey) != TaskObjectType) )
				{
					return;
				}
				
				// Set completed value
				if(ObjectType.GetObjectType(ObjectKey) == ActivityObjectType) 
				{
					// Activity completion is stored on the activity's ActivityTask rather than on
					// the activity itself.
					OpportunityActivity oppActivity = GetActivityByKey(Strategy, ObjectKey);
					oppActivity.ActivityTask.Completed.Value = (Completed == "true") ? 1 : 0;
				}
				else
				{
					// Task keys are searched in the FollowUpTasks of every step.
					Task t = GetFollowUpByKey(Strategy, ObjectKey);
					t.Completed.Value = (Completed == "true") ? 1 : 0;
				}

				// Recalculate strategy to balance the scores.
				Strategy.ReweightAndRecalculate();

				// Create a follow up task if requested.
				if(CreateFollowup == "true")
				{
					// The key is HTML-encoded before it is placed inside a single-quoted script
					// string.
					string createFollowupTask = "createFollowUpTask ('" + Server.HtmlEncode(ObjectKey) + "');";
					Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(createFollowupTask)));
				}
			}
		}
		
		
		/// <summary>
		/// This does a linear search by exact key and returns the first match. It returns null when
		/// the strategy is null or no role matches.
		/// </summary>
		private OpportunityRole GetRole(OpportunityStrategy Strategy, string RoleKey)
		{
			if(Strategy != null)
			{
				foreach(OpportunityRole Role in Strategy.Roles)
				{
					if(Role.Key == RoleKey)
					{
						return Role;
					}
				}
			}
			return null;
		}
		
		private OpportunitySuccessFactor GetSuccessFactor(OpportunityStrategy Strategy, string SuccessFactorKey)
		{
			if(Strategy != null)
			{
				foreach(OpportunitySuccessFactor SuccessFactor in Strategy.SuccessFactors)
				{
					if(SuccessFactor.Key == SuccessFactorKey)
					{
						return SuccessFactor;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// The position is counted in enumeration order so it can be passed to Remove(index). For
		/// keys A, B, C, searching for C returns 2, and a miss or a null strategy returns -1.
		/// </summary>
		private int GetRoleIndex(OpportunityStrategy Strategy, string RoleKey)
		{
			int index = 0;
			if(Strategy != null)
			{
				foreach(OpportunityRole Role in Strategy.Roles)
				{
					if(Role.Key == RoleKey)
					{
						return index;
					}
					index ++;
				}
			}
			return -1;
		}
		
		private int GetSuccessFactorIndex(OpportunityStrategy Strategy, string SuccessFactorKey)
		{
			int index = 0;
			if(Strategy != null)
			{
				foreach(OpportunitySuccessFactor SuccessFactor in Strategy.SuccessFactors)
				{
					if(SuccessFactor.Key == SuccessFactorKey)
					{
						return index;
					}
					index ++;
				}
			}
			return -1;
		}

		private int GetStepIndex(OpportunityStrategy Strategy, string StepKey)
		{
			int index = 0;
			if(Strategy != null)
			{
				foreach(OpportunityStep oppStep in Strategy.Steps)
				{
					if(oppStep.Key == StepKey)
					{
						return index;
					}
					index ++;
				}
			}
			return -1;
		}

		/// <summary>
		/// This returns the activity's position within its own step and passes the step's position
		/// back through stepIndex. For example, if step 0 holds two activities and step 1 holds X
		/// first, searching for X returns 0 and sets stepIndex to 1. The counter i restarts at 0
		/// for each step.
		/// </summary>
		private int GetActivityIndex(OpportunityStrategy Strategy, string ActivityKey, ref int stepIndex)
		{
			int index = 0;
			if(Strategy != null)
			{
				foreach(OpportunityStep oppStep in Strategy.Steps)
				{
					int i = 0;
					foreach(OpportunityActivity oppActivity in oppStep.Activities)
					{
						if(oppActivity.Key == ActivityKey)
						{
							stepIndex = index;
							return i;
						}
						i ++;
					}
					index ++;
				}
			}
			return -1;
		}

		/// <summary>
		/// This searches every step's activities in order and returns the first key match, or null.
		/// </summary>
		private OpportunityActivity GetActivityByKey(OpportunityStrategy Strategy, string ActivityKey)
		{
			if(Strategy != null)
			{
				foreach (OpportunityStep oppStep in Strategy.Steps)
				{
					foreach(OpportunityActivity oppActivity in oppStep.Activities)
					{
						if(oppActivity.Key == ActivityKey)
						{
							return oppActivity;
						}
					}
				}
			}
			return null;
		}

		private Task GetFollowUpByKey(OpportunityStrategy Strategy, string TaskKey)
		{
			if(Strategy != null)
			{
				foreach (OpportunityStep oppStep in Strategy.Steps)
				{
					foreach(Task t in oppStep.FollowUpTasks)
					{
						if(t.Key == TaskKey)
						{
							return t;
						}
					}
				}
			}
			return null;
		}
		

		/// <summary>
		/// The script builds a JavaScript array of key and score pairs, roles first and then
		/// success factors, and passes it to parent.rescore. For one role with key R1 and score
		/// 50%, it emits score[i++]=new Array ("R1","50%"); followed by parent.rescore(score);.
		/// </summary>
		private void SetScores(OpportunityStrategy Strategy)
		{
			// Javascript execution template for rescoring Roles and Success Factors
			string strScript = "\nvar i=0; var score=new Array();\n";
			string Template = "";

			// Output new scores for all roles
			foreach(OpportunityRole Role in Strategy.Roles)
			{
				Template = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				// The score is formatted for the portal culture and HTML-encoded. Backslashes are
				// then doubled so they survive inside the double-quoted script string.
				strScript += string.Format(Template, Role.Key, Server.HtmlEncode(Role.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace(@"\", @"\\"));
			}
			// Output new scores for all success factors
			foreach(OpportunitySuccessFactor SuccessFactor in Strategy.SuccessFactors)
			{
				Template = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
				strScript += string.Format(Template, SuccessFactor.Key, Server.HtmlEncode(SuccessFactor.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace(@"\", @"\\"));
			}
			strScript += "parent.rescore(score);";
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(strScript)));
		}
		
#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so any wiring it adds is in place when the
		/// Init event fires.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
#endregion
		
	} // end class
} // end namespace
