/*
 * Runs a popup dialog that edits one success factor of the strategy held in session, or creates a
 * new one when the query string mode is "add". Page_Load resolves the factor through
 * SetSuccessFactor and, on the first request only, copies its standings into a session working
 * list. The list box and the Delete button act on that list across postbacks. The factor itself is
 * left as it is until OK, which writes the name, description, weight and working list back,
 * appends a new factor to the strategy, reweights and recalculates, then returns to the opening
 * window by script.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;

	/// <summary>
	/// This dialog allows user to add or edit a success factor
	/// The following query string parameters can be used to affect the behaviour of this dialog:
	///    * key: The key of success factor to edit.
	///    * mode: If set to "add", this dialog will add
	///            new success factors.
	///            If not specified, success factors can 
	///            only be modified.
	/// </summary>
	public class StrategySuccessFactor : System.Web.UI.Page
	{
		/// <summary>
		/// Stored in CurrentMode as an int; Modify is the default, and Add applies only when the
		/// query string mode equals "add" exactly.
		/// </summary>
		enum Modes { Add, Modify };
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
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		/// <summary>
		/// Recomputed by SetSuccessFactor on every request from session and query string, since
		/// page fields do not survive a postback.
		/// </summary>
		int CurrentMode;
		OpportunitySuccessFactor CurrentSuccessFactor;
		OpportunityStrategy CurrentStrategy;
		protected string interfaceStringDetails="";
		protected string interfaceStringName="";
		protected string interfaceStringWeight="";
		protected string interfaceStringDescription="";
		protected string interfaceStringStandingList="";
		protected string interfaceStringComments="";

		/// <summary>
		/// Taken from session in OnInit, before Page_Load and any click handler, all of which read
		/// their text through it.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrMgr;
		private void SetInterfaceStrings()
		{
			// The modify title is the default; SetSuccessFactor runs after this method and
			// replaces it in add mode, so the call order in Page_Load matters.
			Title.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_DLG_MODIFY_TITLE");
			this.interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_STGY_SUCC_FACTOR_DIALOG_TITLE");
			// The leading asterisk matches lblRequiredFld and marks the name, the field
			// OkButton_Click rejects when blank.
			this.interfaceStringName = "*" + m_StrMgr.GetString(-1, "GEN_STGY_NAME") + ":";
			this.interfaceStringDescription = m_StrMgr.GetString(-1, "FLD_STGY_DESCRIPTION") + ":";
			this.interfaceStringWeight = m_StrMgr.GetString(-1, "GEN_STGY_WEIGHT"); 
			this.interfaceStringStandingList = m_StrMgr.GetString(-1, "GEN_STGY_STANDING_LIST");
			this.interfaceStringComments = m_StrMgr.GetString(-1, "GEN_STGY_COMMENTS");
			NewButton.Text = m_StrMgr.GetString(-1, "GEN_STGY_NEW");
			ModifyButton.Text = m_StrMgr.GetString(-1, "GEN_STGY_MODIFY") + "...";
			DeleteButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_DEL");
			lblRequiredFld.Text = "*" + m_StrMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
			OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			// Disable page caching
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);


			SetSuccessFactor();
			if (CurrentSuccessFactor == null)
			{
				// Returning here does not stop the postback's click handlers, which is why
				// OkButton_Click checks for a null factor again.
				this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}
			if (!IsPostBack)
			{
				// Rebuilt only on the first request, so each opening starts from the factor's
				// saved standings while postbacks keep the edits; each entry is a new
				// OpportunityStanding object.
				Session.Remove("___strat__StandingsBeingEdited");
				OpportunityStandingList StandingsEdited = new OpportunityStandingList();
				foreach (OpportunityStanding std in CurrentSuccessFactor.Standings)
				{
					StandingsEdited.Add (new OpportunityStanding(std));
				}
				Session ["___strat__StandingsBeingEdited"] = StandingsEdited;
				PopulateForm();
			}
			// The client functions get the URL-encoded factor key, and their return value decides
			// whether the postback to NewButton_Click or ModifyButton_Click goes ahead.
			NewButton.Attributes.Add ("onclick", "return newStanding (\"" +  Server.UrlEncode (CurrentSuccessFactor.Key) + "\");");
			ModifyButton.Attributes.Add ("onclick", "return modifyStanding (\"" +  Server.UrlEncode (CurrentSuccessFactor.Key) + "\");");

			//These controls should be disabled for Standard "On Schedule" success factor
			bool enableForCurrent=true;
			// Compared in lower case, so "On Schedule" and "ON SCHEDULE" both match; Modify and
			// the standings list stay enabled for it.
			if (CurrentSuccessFactor.Name.Value.ToLower().Equals("on schedule"))
				enableForCurrent = false;
			NewButton.Enabled = enableForCurrent;
			DeleteButton.Enabled = enableForCurrent;
			// The script variable is written only when deletion is allowed.
			if (enableForCurrent)
				Response.Write ( "<Script language=\"javascript\">var IsDeleteButtonAvailable = true; </script>");
			SuccessFactorName.Enabled = enableForCurrent;
			SuccessFactorDescription.Enabled = enableForCurrent;
			SuccessFactorWeight.Enabled = enableForCurrent;
		}
		private void SetSuccessFactor()
		{
			// Left null when there is no strategy in session, no key in modify mode, or no factor
			// with that key; Page_Load then closes the dialog.
			this.CurrentSuccessFactor = null;
			if (Session ["___strat__CurrentStrategy"] == null)
				return;
			CurrentStrategy = (OpportunityStrategy) Session ["___strat__CurrentStrategy"];
			CurrentMode = (int)Modes.Modify;
			if (Request.QueryString ["mode"] == "add")
				CurrentMode = (int)Modes.Add;

			//Get current success factor
			if (CurrentMode == (int)Modes.Modify)
			{
				string CurrentKey = Request.QueryString ["key"];
				if (CurrentKey == null)
					return;
				CurrentSuccessFactor = StrategySession.GetSuccessFactorByKey (this, CurrentKey);
				if (this.CurrentSuccessFactor == null)
					return;
			}
			else
			{
				this.Title.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_ADD_SUCC_FACTOR");				
				CurrentSuccessFactor = new OpportunitySuccessFactor();
				// A new factor gets field labels for the session's CurrentAddressBookKey but joins
				// the strategy only when OK is pressed.
				CurrentSuccessFactor.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}
			StrategySession.SetCurrentSuccessFactor (this, CurrentSuccessFactor);
		}
		private void PopulateForm()
		{
			this.SuccessFactorName.Text = CurrentSuccessFactor.Name.Value;
			this.SuccessFactorDescription.Text = CurrentSuccessFactor.Description.Value;
			// Shown in the portal culture; OkButton_Click reads it back with Int32.Parse.
			this.SuccessFactorWeight.Text = CurrentSuccessFactor.Weight.ToFriendlyString (Valraria.External.MaxData.GetPortalCultureString(this)); ;
			PopulateStandigsList ();
		}
		private void PopulateStandigsList()
		{
			StandingsList.Items.Clear ();
			OpportunityStandingList CurrentStandings = (OpportunityStandingList) Session ["___strat__StandingsBeingEdited"];
			ArrayList tempArrayList = new ArrayList ();
			foreach (OpportunityStanding std in CurrentStandings)
				tempArrayList.Add (std);
			// Only the displayed order follows StandingComparerDesc; the session list keeps its
			// own order.
			tempArrayList.Sort (new Valraria.External.Comparers.StandingComparerDesc());
			for (int i =0;i<tempArrayList.Count;i++)
			{
				OpportunityStanding std =(OpportunityStanding) tempArrayList [i];
				// The item value is the URL-encoded key, which DeleteSelectedStanding decodes to
				// find the standing.
				StandingsList.Items.Add (new ListItem (StandingDisplayValue(std), Server.UrlEncode (std.Key)));
			}
		}
		private string StandingDisplayValue (OpportunityStanding Standing)
		{
			// The name is cut to 80 characters by TrimLongString and followed by the score in
			// brackets, formatted for the portal culture.
			return  Valraria.External.MaxData.TrimLongString(Standing.Name.Value, 80) +
				" [" + Standing.Score.ToFriendlyString(Valraria.External.MaxData.GetPortalCultureString(this))+ "]";
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Must come before InitializeComponent and Page_Load, since every string lookup goes
			// through m_StrMgr.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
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
			this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion

		private void NewButton_Click(object sender, System.EventArgs e)
		{
			// The server side only rebuilds the list box from the session working list, so it
			// shows whatever that list holds after the postback.
			PopulateStandigsList ();
		}

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateStandigsList ();
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			// Deleting before rebuilding makes the removed standing disappear from the list box in
			// the same response.
			DeleteSelectedStanding ();
			PopulateStandigsList ();
		}
		private void DeleteSelectedStanding ()
		{
			string selectedStandingKey = Server.UrlDecode ( StandingsList.SelectedValue);
			OpportunityStandingList StandingsEdited = (OpportunityStandingList) Session ["___strat__StandingsBeingEdited"];
			int i = 0;
			foreach (OpportunityStanding opStt in StandingsEdited)
			{
				if (opStt.Key == selectedStandingKey)
				{
					// Removes by the position counted in i; break stops at the first match and
					// leaves the foreach right after the list changed.
					StandingsEdited.Remove (i);
					break;
				}
				i++;
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Nothing is copied back, so edits to the working list are dropped and the factor
			// keeps its standings.
			this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
		}
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			bool ReweightRequired = false;
			// Page_Load's early return does not stop this handler, so the factor is resolved again
			// and the dialog closes if there is still none.
			if (CurrentSuccessFactor == null)
				SetSuccessFactor();
			if (CurrentSuccessFactor == null)
			{
				this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}

			//Success Factor Name cannot be blank
			if (this.SuccessFactorName.Text.Trim() == "")
			{
				// Nothing has been written to the factor yet at this point.
				Valraria.External.SessionVars.Alert (this, m_StrMgr.GetString(-1, "MSG_STGY_BLANK_SUCC_FACTOR"));
				return;
			}
			CurrentSuccessFactor.Name.Value = this.SuccessFactorName.Text;
			//Valid weight value should be selected
			int tempWeight = 0;
			try 
			{
				 // Only whole numbers parse, so "2.5" or "abc" show the invalid-weight message and
				 // return.
				 tempWeight = Int32.Parse (this.SuccessFactorWeight.Text);
			}
			catch
			{ 
				Valraria.External.SessionVars.Alert (this, m_StrMgr.GetString(-1, "MSG_STGY_INVALID_WEIGHT_VAL"));
				return;
			}
			CurrentSuccessFactor.Description.Value = this.SuccessFactorDescription.Text;
			// For example, editing a weight of 3 to 5 sets ReweightRequired, which adds an alert
			// before the window closes.
			if (CurrentSuccessFactor.Weight.Value != tempWeight)
				ReweightRequired = true;
			CurrentSuccessFactor.Weight.Value = tempWeight;
			// Replaces the factor's standings with new objects built from each entry of the
			// working list.
			CurrentSuccessFactor.Standings.Clear ();
			OpportunityStandingList StandingsBeingEdited = (OpportunityStandingList) Session ["___strat__StandingsBeingEdited"];
			foreach (OpportunityStanding opStd in StandingsBeingEdited)
			{
				CurrentSuccessFactor.Standings.Add (new OpportunityStanding (opStd));
			}
			//Add new factor to list if we are adding
			if (CurrentMode == (int)Modes.Add)
				CurrentStrategy.SuccessFactors.Add (CurrentSuccessFactor);
			//Reweight the success factors and recalculate the strategy
			OpportunitySuccessFactor.Reweight (ref CurrentStrategy.SuccessFactors, CurrentSuccessFactor);
			// Runs after an added factor has been appended, so the reweight above and this
			// recalculation both include it.
			CurrentStrategy.ReweightAndRecalculate ();
			// Return the new/modified success factor to caller and close
			string JavaScript = "var p = window.dialogArguments || window.opener; ";
			// Set current focus key
			JavaScript += "p.document.getElementById('CurrentFocusKey').value='{0}';";
			JavaScript += "window.returnValue = '1'; ";
			if (ReweightRequired)
			{
				JavaScript += "alert ('" + m_StrMgr.GetString(-1, "MSG_STGY_MODIFY_WEIGHT") + "');"; 
			}
			JavaScript += "window.close();";
			// The {0} in the CurrentFocusKey assignment becomes the factor's key, so the opener's
			// field names the saved factor.
			JavaScript = string.Format(JavaScript, 
				this.CurrentSuccessFactor.Key);
			this.Controls.Add(new LiteralControl(Valraria.External.SessionVars.ScriptEnclose(JavaScript)));

		}
	}
}
