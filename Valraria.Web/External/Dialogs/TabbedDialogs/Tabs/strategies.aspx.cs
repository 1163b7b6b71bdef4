#region Using Statements
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.External;
using Valraria.Data;
#endregion

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class Strategies : System.Web.UI.Page 
	{
		private StrResourceMgr m_StrResMgr;
		private void SetInterfaceStrings() {
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_TAB_TITLE");
			interfaceStringTemplate = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP");
			interfaceStringTempDetails = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP_DETAILS");
			DetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_ACT_DETAILS");
			ScheduleButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SCHE");
			
			DataBind();
		}

		private const string NO_STRATEGY = "";
		private const string STR_NOT_USING_A_STRATEGY = "(not using a strategy)";
		protected string interfaceStringTitle = "";
		protected string interfaceStringTemplate = "";
		protected string interfaceStringTempDetails = "";
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label SelectorLabel;


		protected string CurrentStrategyKey {
			get { return Session["vs_CurrentStrategyKey"] as string; }
			set { Session["vs_CurrentStrategyKey"] = value; }
		}

		private string CurrentStrategyKey_Encoded {
			get { return Server.UrlEncode(CurrentStrategyKey); }
		}

		private bool IsStrategySelected {
			get { 
				// "" is the default text of the "(not using a strategy") entry in the selector list
				return (StratsSelector.SelectedValue != NO_STRATEGY && StratsSelector.SelectedValue != "");
			}
		}

		private bool IsStrategyScheduled {
			get {
				if (oppAccess != null && CurrentOpp != null) {
					bool isScheduled = oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key);
					if (!isScheduled) {
						try {
							StrategySession.get_StrategyScheduleDate(this);
						} catch (NoStrategyScheduledException) {
							return false;
						}
					}
				} else {
					try {
						StrategySession.get_StrategyScheduleDate(this);
					} catch (NoStrategyScheduledException) {
						return false;
					}
				}

				return true;
			}
		}

		protected System.Web.UI.HtmlControls.HtmlForm StrategiesIFrameForm;
		protected System.Web.UI.WebControls.DropDownList StratsSelector;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.WebControls.Button ScheduleButton;

		private AddressBookMaster Master;
		private User CurrentUser;
		private string CurrentKey;
		private string CurrentMode;
		private Opportunity CurrentOpp;

		// The manager that allows for opportunity data access
		private OpportunityAccess oppAccess;
		private OptionAccess optAccess;
		// The login string - must be passed to OpportunityAccess() constructor
		private string LoginString;

		private string SavedStrategyKey;
		private bool SavedIsScheduled;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			LoginString = UserAccess.CheckLogin(this);

			Master = (AddressBookMaster) Session["maxAb"];
			CurrentUser = (User) Session["loggedInUser"];

			oppAccess = Master.CreateOpportunityAccess(LoginString);
			optAccess = Master.CreateOptionAccess(LoginString);

			CurrentKey = Request["key"];
			CurrentMode = Request["mode"];
			SavedStrategyKey = Request["currentstrategykey"];
			SavedIsScheduled = (Request["isscheduled"] == "1");

			CurrentOpp = GetCurrentOpportunity();
 
			if (!IsPostBack) {
				LoadCurrentStrategy();
				AssignButtons();
			}
		}

		// LoadCurrentStrategy initialises strategy-related variables and data (in the session)
		// appropriately. There are currently two modes: "view", in which the current strategy
		// applied to the opportunity is the only available strategy, and "edit" where the current
		// strategy is combined with other available strategies. (NOTE: "view" means that the user
		// can NOT change the current strategy).

		private void LoadCurrentStrategy() {

			OpportunityStrategy tempStrat;

			if (CurrentMode == "view") {
				// remove any session data relevant to the current opportunity

				CurrentStrategyKey = NO_STRATEGY;

				Session.Remove("___strat__CurrentOpportunity");
				Session.Remove("___strat__CurrentStrategy");
				StrategySession.clear_StrategyScheduleDate(this);

				// add an entry indicating the lack of a strategy (this will be the only one the user will see)
				StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, NO_STRATEGY));

				// if the opportunity we are dealing with is using one, add the appropriate data

				if (CurrentOpp != null && CurrentOpp.Strategy.Value != "") {
					try {
						tempStrat = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
						CurrentStrategyKey = tempStrat.Key;
						Session["___strat__CurrentStrategy"] = tempStrat;

						bool isScheduled = oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key);
						if (isScheduled) {
							StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
						}

						StratsSelector.Items.Clear();
						StratsSelector.Items.Insert(0, new ListItem(isScheduled ? string.Format("{0} ({1})", tempStrat.Name.Value, m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED")) : tempStrat.Name.Value, tempStrat.Key));
					} catch (MxOpportunityUsingStrategyException) {
						;
					} catch (Exception ex) {
						Response.Write("Unable to read strategy. Probably the strategy this opportunity is using has been deleted. <!-- " + ex.ToString() + ".\n\n  -->");
						Response.End();
						return;
					}
				}

				RefreshStratViewIFrame();

				return;
			}


			// If there is no opportunity in the session, add it (this is temporary, for the purposes 
			// of sharing data with the popup. We will check later to see if there are any changes, 
			// or post data to the database if necessary).
			if (CurrentOpp != null && Session["___strat__CurrentOpportunity"] == null) {
				Session.Add("___strat__CurrentOpportunity", CurrentOpp);
			}




			// load all available strategies, then check to see what our current one is.
			// if it's not in that list it's probably been deleted, in which case we'll
			// clear it from the selector and the session.

			LoadSelectorWitAllAvailableStrategies();

			if (CurrentOpp != null && CurrentOpp.Strategy.Value != "") {
				// CurrentStratKey should be used to retrieve a strategy from the database or
				// from that which is stored in the session; we use CurrentOppStratKey when
				// we're reading strategies (i.e. applied strategies) from the database.

				string selectorKeyValue = "";
				string selectorNameValue = CurrentOpp.StrategyName.Value;

				if (oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key)) {
					tempStrat = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
					CurrentStrategyKey = tempStrat.Key;
					SavedStrategyKey = CurrentStrategyKey;

					if (Session["___strat__CurrentStrategy"] == null) {
						Session["___strat__CurrentStrategy"] = tempStrat;
						StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
					}

					selectorKeyValue = tempStrat.Key;
					selectorNameValue = string.Format("{0} ({1})", tempStrat.Name.Value, m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED"));
				} else {
					tempStrat = oppAccess.ReadLibraryOpportunityStrategy(CurrentOpp.Strategy.Value);
					CurrentStrategyKey = tempStrat.Key;
					SavedStrategyKey = CurrentStrategyKey;
					if (Session["___strat__CurrentStrategy"] == null) {
						Session["___strat__CurrentStrategy"] = tempStrat;
					}

					selectorKeyValue = CurrentOpp.Strategy.Value;
				}

				if (StratsSelector.Items.FindByValue(selectorKeyValue) != null) {
					StratsSelector.Items.FindByValue(selectorKeyValue).Selected = true;
				} else {
					StratsSelector.Items.Insert(0, new ListItem(selectorNameValue, selectorKeyValue));
				}
			}


			if (MaxData.IsNullOrIsEmpty(SavedStrategyKey)) {
				CurrentStrategyKey = NO_STRATEGY;
				Session.Remove("___strat__CurrentStrategy");			
			} else {
				CurrentStrategyKey = SavedStrategyKey;
				StratsSelector.SelectedIndex = -1;
				if (StratsSelector.Items.FindByValue(CurrentStrategyKey) != null) {
					StratsSelector.SelectedValue = CurrentStrategyKey;
				} else {
					CurrentStrategyKey = NO_STRATEGY;
					Session.Remove("___strat__CurrentStrategy");
				}
			}

			
			if (!SavedIsScheduled && !(CurrentOpp != null && oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key))) {
				StrategySession.clear_StrategyScheduleDate(this);
			}

			RefreshStratViewIFrame();
		}

		// load the selector, then insert a default entry that indicates the current opportunity
		// is not using a strategy
		private void LoadSelectorWitAllAvailableStrategies() {
			OptionList options = ExternalSessionManagement.GetStrategyListForOpportunities(this);
			StratsSelector.Items.Clear();
			MaxData.BindOptionList(StratsSelector, options);

			StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, NO_STRATEGY));
		}


		// AssignButtons is called at at all appropriate times - note that this is rather haphazard
		// as there are multiple sources of change in the code (particularly since the StrategyPopup
		// page is updating this one and vice versa.
		private void AssignButtons() {
			AssignDetailsButton();
			AssignScheduleButton();
			AssignSelector();
			SaveCurrentState();
		}


		// Details button will allow the user to see the current details of the 
		// current strategy.

		private void AssignDetailsButton() {
			DetailsButton.Enabled = false;
			DetailsButton.CssClass = "disabledButton";
			// If there is no strategy selected then we're not going to show any details
			if (!IsStrategySelected) return;

			string strDetailsKey = CurrentStrategyKey_Encoded;
			string strDetailsScript = "return showStrategyDetails('" + strDetailsKey + "');";

			DetailsButton.Attributes.Add("onclick", strDetailsScript);

			DetailsButton.Enabled = true;
			DetailsButton.CssClass = "button";
		}

		// Schedule button will allow the user to schedule a strategy

		private void AssignScheduleButton() {
			ScheduleButton.Enabled = false;
			ScheduleButton.CssClass = "disabledButton";

			// If we can't modify the strategy we shouldn't be 
			// trying to schedule one
			if (!IsStrategySelected) return;

			if (IsStrategyScheduled) return;
			if (CurrentMode == "view") return;

			string strScheduleKey = CurrentStrategyKey_Encoded;
			string strScheduleScript = "return ScheduleStrategy('" + strScheduleKey + "');";

			// If there are no steps then we need date information in order to schedule, so call back to the
			// parent window to get that before scheduling goes ahead

			OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			if (currentStrategy == null) {
				currentStrategy = oppAccess.ReadLibraryOpportunityStrategy(CurrentStrategyKey);
				Session["___strat__CurrentStrategy"] = currentStrategy;
			}

			if (currentStrategy.Steps.Count == 0) {
				strScheduleScript = "return ScheduleStrategyWithoutSteps('" + strScheduleKey + "');";
			}
			ScheduleButton.Attributes.Add("onclick", strScheduleScript);

			ScheduleButton.Enabled = true;
			ScheduleButton.CssClass = "button";
		}


		// AssignSelector will set the apperance of the selector appropriate for the current mode
		// and the selector.

		private void AssignSelector() {
			StratsSelector.CssClass = "toolbar_entry_white_disabled";
			StratsSelector.Enabled = false;

			// An opportunity's strategy cannot be changed in 
			// 'view' mode or if the strategy has been scheduled
			if (CurrentMode != "view" && !IsStrategyScheduled) {
				StratsSelector.CssClass = "toolbar_entry_white";
				StratsSelector.Enabled = true;
			}
		}
		// Saves the CurrentStrategyKey and IsScheduled values to the page's browser form.
		// This is then saved to the browser's session for posting to the Opportunity 
		// property sheet when OK/Apply buttons are pressed by the user.
		private void SaveCurrentState() {
			string strStrategyKeyScript = "parent.document.getElementById(parent.CurrentStrategyKey).value = \"{0}\";";
					strStrategyKeyScript += "parent.document.getElementById(parent.IsScheduled).value = \"{1}\";";

			strStrategyKeyScript = string.Format(	strStrategyKeyScript, 
													StratsSelector.SelectedValue, 
													IsStrategyScheduled ? "1" : "0");

			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(strStrategyKeyScript)));
		}

		private Opportunity GetCurrentOpportunity() {
			// if no opportunity has been set, read from the database
			if (Session["___strat__CurrentOpportunity"] == null) {
				return ReadOpportunityFromDB();
			}

			// if the session contains no key that identifies an opportunity, or the key doesn't match 
			// the current key, read from the database
			if (Session["___strat__CurrentOpportunityKey"] == null) {
				return ReadOpportunityFromDB();
			}

			if (Session["___strat__CurrentOpportunityKey"] as string != CurrentKey) {
				return ReadOpportunityFromDB();
			}

			if (((Opportunity)Session["___strat__CurrentOpportunity"]).Key != CurrentKey) {
				return ReadOpportunityFromDB();			
			}

			// if we reach here, we have an opportunity in the session already
			return (Opportunity)Session["___strat__CurrentOpportunity"];
		}

		// read an opportunity from the database
		private Opportunity ReadOpportunityFromDB() {
			Session.Add("___strat__CurrentOpportunityKey", CurrentKey);

			OpportunityList opps = oppAccess.ReadList(Search.KEY(CurrentKey));
			if (opps == null || opps.Count == 0) {
				return null;
			}
			return opps[0];
		}

		// read a strategy from the database
		private OpportunityStrategy ReadStrategyFromDB() {
			if (CurrentOpp == null || CurrentOpp.Key == "") return null;
			try {
				OpportunityStrategy scheduledStrategy = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
				Session["___strat__CurrentStrategy"] = scheduledStrategy;
				StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
				return scheduledStrategy;
			} catch (Exception ex) {
				SessionVars.Alert(this, "Strategies.aspx: ReadStrategyFromDB (), key=" + CurrentOpp.Key + ", Exception: " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Occurs when the page is initialized.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			//Get the string resource manager.			
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

			InitializeComponent();
			base.OnInit(e);
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			StratsSelector.SelectedIndexChanged += new System.EventHandler(StratsSelector_SelectedIndexChanged);
			ScheduleButton.Click += new System.EventHandler(ScheduleButton_Click);
		}
		#endregion

		// ================= EVENT HANDLINGS =================

		private void StratsSelector_SelectedIndexChanged(object sender, System.EventArgs e) {
			CurrentStrategyKey = StratsSelector.SelectedValue;

			if (IsStrategySelected) {
				OpportunityStrategy tempStrat = oppAccess.ReadLibraryOpportunityStrategy(CurrentStrategyKey);
				Session.Add("___strat__CurrentStrategy", tempStrat);
			} else {
				Session.Remove("___strat__CurrentStrategy");
			}

			AssignButtons();
			RefreshStratViewIFrame();
		}


		private void ScheduleButton_Click(object sender, System.EventArgs e) {
			CurrentStrategyKey = StratsSelector.SelectedValue;
			AssignButtons();
			RefreshStratViewIFrame();
		}

		// this is the all-purpose routine that fires when the strategy selector is changed
		// and when the schedule button is clicked. It will reset the view IFrame accordingly
		// (usually either by making it disappear if no strategy is selected, or refreshing
		// the iframe display).
		private void RefreshStratViewIFrame() {

			string modeString = CurrentMode;
			if (!IsStrategyScheduled && modeString != "view") {
				modeString = "view";
			}

			string strBuffer = string.Format("setStratViewSrc('{0}', '{1}');", Server.UrlEncode(modeString), CurrentStrategyKey_Encoded);
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(strBuffer)));
		}
	}
}
