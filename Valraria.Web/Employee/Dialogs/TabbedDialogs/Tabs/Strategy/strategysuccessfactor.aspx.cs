/*
 * An ASP.NET dialog page edits one success factor of the strategy kept in session: either a new
 * factor or an existing one looked up by the query-string key. OnInit loads the localized labels
 * first. Page_Load then resolves the factor and, on the first load only, copies its standings into
 * a session working list. The list box, the Delete handler and the client-side new/modify scripts
 * all work on that working list. Only the OK button writes back: it validates the name and weight,
 * replaces the factor's standings with copies from the working list, appends the factor to the
 * strategy in add mode, reweights and closes the window.
 */
#define TRACE

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	#endregion

	public class StrategySuccessFactor : System.Web.UI.Page, IRequiresSessionState
	{

		protected System.Web.UI.HtmlControls.HtmlGenericControl Title;
		protected System.Web.UI.WebControls.TextBox SuccessFactorName;
		protected System.Web.UI.WebControls.TextBox SuccessFactorDescription;
		protected System.Web.UI.WebControls.TextBox SuccessFactorWeight;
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

		/// <summary>
		/// Stored in CurrentMode as an int; Modify is the default unless the query string says
		/// mode=add.
		/// </summary>
		private enum Modes { Add, Modify }

		/// <summary>
		/// Filled from session by SetInterfaceStrings, which OnInit runs before Page_Load, so
		/// SetSuccessFactor and the click handlers can rely on it.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrResMgr;

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];

			interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR_DIALOG_TITLE");
			// The leading asterisk marks the name as required, matching the asterisk put on
			// lblRequiredFld below.
			interfaceStringName = "*" + m_StrResMgr.GetString(-1, "GEN_STGY_NAME"); 
			interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_STGY_DESCRIPTION");
			interfaceStringWeight = m_StrResMgr.GetString(-1, "GEN_STGY_WEIGHT");
			interfaceStringStandingList = m_StrResMgr.GetString(-1, "GEN_STGY_STANDING_LIST");
			interfaceStringComments = m_StrResMgr.GetString(-1, "GEN_STGY_COMMENTS");

			lblRequiredFld.Text = "*" + m_StrResMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
			NewButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_NEW");
			ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_TRTY_MODIFY");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");

			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}

		/// <summary>
		/// Protected so the page markup can render these localized labels; they are filled during
		/// OnInit, before rendering.
		/// </summary>
		protected string interfaceStringDetails = "";
		protected string interfaceStringName = "";
		protected string interfaceStringWeight = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringStandingList = "";
		protected string interfaceStringComments = "";

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			// A false result means the strategy is missing from session, the key is absent, or no
			// factor has that key; the page then stops without filling the form or wiring the
			// buttons.
			if (!SetSuccessFactor()) return;

			// The working copy is rebuilt only on the first load, so postbacks keep deletions and
			// changes made by the child standing dialogs.
			if (!IsPostBack)
			{
				// Clear whatever standings were being edited
				Session.Remove("___strat__StandingsBeingEdited");

				// Load the standings
				OpportunityStandingList EditStandings = new OpportunityStandingList();
				foreach (OpportunityStanding Standing in CurrentSuccessFactor.Standings)
				{
					// Each standing goes through the copy constructor, so edits to the working
					// list leave the factor's own standings untouched until OK is pressed.
					EditStandings.Add(new OpportunityStanding(Standing));
				}
				Session["___strat__StandingsBeingEdited"] = EditStandings;

				// Populate the form
				PopulateForm();
			}

			// The factor key is URL-encoded into the client call; the script's return value
			// decides whether the button posts back at all.
			NewButton.Attributes.Add ("onclick", "return newStanding (\"" + Server.UrlEncode(CurrentSuccessFactor.Key) + "\");");
			ModifyButton.Attributes.Add	("onclick", "return modifyStanding (\"" + Server.UrlEncode(CurrentSuccessFactor.Key) + "\");");
            
			// Set button availability
			bool StandingsAvailable = StrategySession.DoesCurrentUserHaveFullRights (this);

			// A factor named "on schedule" in any letter case is locked even for users with full
			// rights: no adding or deleting standings and no editing of name, description or
			// weight. The Modify button stays enabled.
			if (CurrentSuccessFactor.Name.Value.ToLower().Equals("on schedule"))
				StandingsAvailable = false;

			NewButton.Enabled = StandingsAvailable;
			DeleteButton.Enabled = StandingsAvailable;
			// The client flag is written only when standings are editable, so a script that checks
			// it sees it undefined otherwise.
			if (StandingsAvailable)
				Response.Write("<Script language=\"javascript\">var IsDeleteButtonAvailable = true; </script>");

			SuccessFactorName.Enabled = StandingsAvailable;
			SuccessFactorDescription.Enabled = StandingsAvailable;
			SuccessFactorWeight.Enabled = StandingsAvailable; 
		}

		/// <summary>
		/// Per-request state, set anew by SetSuccessFactor on every load and postback.
		/// </summary>
		private int CurrentMode;
		private OpportunitySuccessFactor CurrentSuccessFactor;
		private OpportunityStrategy CurrentStrategy;

		private bool SetSuccessFactor()
		{
			CurrentSuccessFactor = null;

			// Get the current strategy.
			if (Session["___strat__CurrentStrategy"] == null) return false;
			CurrentStrategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];

			// Determine whether we're modifying or adding a new success factor
			CurrentMode = (int) Modes.Modify;
			// Any other value, or no mode at all, leaves the page in Modify.
			if (Request.QueryString["mode"] == "add") CurrentMode = (int) Modes.Add;

			if (CurrentMode == (int) Modes.Modify)
			{
                Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_MODIFY_SUCC_FACTOR");

				string Key;
				Key = Request.QueryString["key"];
				if (Key == null) return false;
				CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey(this, Key);
				if (CurrentSuccessFactor == null) return false;
			}
			else
			{
                Title.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_ADD_SUCC_FACTOR");

				CurrentSuccessFactor = new OpportunitySuccessFactor(); 
				// A new factor gets its field labels from the address book key held in session.
				CurrentSuccessFactor.SetFieldLabels(Session ["CurrentAddressBookKey"].ToString());

			}

			// Store the current success factor in the session because we'll probably need it later
			StrategySession.SetCurrentSuccessFactor(this, CurrentSuccessFactor);
			
			return true;
		}

		private void PopulateForm()
		{
			SuccessFactorName.Text = CurrentSuccessFactor.Name.Value;
			SuccessFactorDescription.Text = CurrentSuccessFactor.Description.Value;
			// The weight is shown in the portal culture; OkButton_Click parses it back with
			// Int32.Parse.
			SuccessFactorWeight.Text = CurrentSuccessFactor.Weight.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(this));

			PopulateStandigsList();
		}

		private void PopulateStandigsList()
		{
			StandingsList.Items.Clear();
			OpportunityStandingList EditStandings = (OpportunityStandingList) Session["___strat__StandingsBeingEdited"];

			// Copy standings into an arraylist so we can sort it
			ArrayList standings = new ArrayList();
			foreach (OpportunityStanding Standing in EditStandings)
			{
				standings.Add(Standing);
			}
			// Sorting a separate ArrayList leaves the session list in its own order, which
			// DeleteSelectedStanding depends on because it removes by position in that list.
			standings.Sort(new Valraria.Employee.Comparers.StandingComparerDesc());

			OpportunityStanding StandingInQuestion;
			for (int i = 0; i < standings.Count; i++) 
			{
				StandingInQuestion = (OpportunityStanding) standings[i];
				// Each item value is the URL-encoded standing key, which DeleteSelectedStanding
				// decodes again to find the standing.
				StandingsList.Items.Add(new ListItem(StandingDisplayValue(StandingInQuestion), Server.UrlEncode(StandingInQuestion.Key)));
			}
		}

		private string StandingDisplayValue(OpportunityStanding Standing)
		{
			// The name is cut to 80 characters, and the score follows in square brackets in the
			// portal culture.
			return Valraria.Employee.MaxData.TrimLongString(Standing.Name.Value, 80) + " [" + Standing.Score.ToFriendlyString(Valraria.Employee.MaxData.GetPortalCultureString(this)) + "]";
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{

			// This runs before base.OnInit and therefore before Page_Load, so m_StrResMgr is ready
			// when SetSuccessFactor sets the title.
			SetInterfaceStrings();
 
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
			this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion

		private void NewButton_Click(object sender, System.EventArgs e)
		{
			// Adding a standing happens in the client dialog; on postback the server only redraws
			// the list from the session working copy.
			PopulateStandigsList();
		}

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateStandigsList();
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedStanding();
			PopulateStandigsList();
		}

		private void DeleteSelectedStanding()
		{
			// If no standing's key matches the selected value, the loop below removes nothing.
			string Key = Server.UrlDecode(StandingsList.SelectedValue);
			OpportunityStandingList EditStandings = (OpportunityStandingList) Session["___strat__StandingsBeingEdited"];
			int i = 0;
			// The counter tracks the position in the session list because Remove takes an index,
			// not a key.
			foreach (OpportunityStanding Standing in EditStandings) 
			{
				if (Standing.Key == Key) 
				{
					EditStandings.Remove(i);
					// Only the first match is removed, and the loop stops at once so the list
					// isn't enumerated again after it has changed.
					break;
				}
				i++;
			}		
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Closing writes nothing back; the working list stays in session until the next first
			// load clears it.
			Controls.Add(new LiteralControl("<script language=javascript> window_close(); </script>"));
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			bool WeightWasModified = false;

			// Get the current success factor
			if (CurrentSuccessFactor == null) SetSuccessFactor();
			if (CurrentSuccessFactor == null) 
			{
				Controls.Add(new LiteralControl("<script language=javascript> window_close(); </script>"));
				return;
			}

			// Validate the entry
			if (SuccessFactorName.Text.Trim() == "")
			{
				SessionVars.Alert (this, m_StrResMgr.GetString(-1, "MSG_STGY_BLANK_SUCC_FACTOR"));

				return;
			}

			CurrentSuccessFactor.Name.Value = SuccessFactorName.Text;

			int TempWeight = 0;
			try
			{
				// A non-integer entry such as "2.5" or blank text throws, shows the invalid-weight
				// alert and stops before the weight, description or standings are saved.
				TempWeight = Int32.Parse(SuccessFactorWeight.Text);
			}
			catch
			{
				SessionVars.Alert (this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_WEIGHT_VAL"));
				return;
			}

			CurrentSuccessFactor.Description.Value = SuccessFactorDescription.Text;
			// For example, changing the weight from 10 to 15 sets the flag, which later adds the
			// weight-modified alert to the closing script.
			if (CurrentSuccessFactor.Weight.Value != TempWeight) 
				WeightWasModified = true;
			CurrentSuccessFactor.Weight.Value = TempWeight;

			// The standings are replaced with fresh copies, so the factor never shares objects
			// with the session working list.
			CurrentSuccessFactor.Standings.Clear();
			OpportunityStandingList EditStandings = (OpportunityStandingList) Session["___strat__StandingsBeingEdited"];
			foreach (OpportunityStanding Standing in EditStandings) 
			{
				CurrentSuccessFactor.Standings.Add(new OpportunityStanding(Standing));
			}

			// Only add mode appends the factor to the strategy's list, and it does so before
			// reweighting so that the new factor is included.
			if (CurrentMode == (int) Modes.Add)
			{
				CurrentStrategy.SuccessFactors.Add(CurrentSuccessFactor);
			}

			//Reweight
			OpportunitySuccessFactor.Reweight(ref CurrentStrategy.SuccessFactors, CurrentSuccessFactor);

			CurrentStrategy.ReweightAndRecalculate();

			// Close the window
			string OnLoadScript = @"var p = window.dialogArguments || window.opener; p.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; ";
			if (WeightWasModified)
			{
				OnLoadScript += "alert ('" + m_StrResMgr.GetString(-1, "MSG_STGY_MODIFY_WEIGHT") + "');";
			}
			OnLoadScript += "window.close();";
			OnLoadScript = String.Format(OnLoadScript, CurrentSuccessFactor.Key);
			// ScriptEnclose wraps the assembled script, which runs when the response loads and
			// closes the dialog.
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(OnLoadScript)));
		}
	}
}
