/*
 * Runs a pop-up dialog that edits the recurrence settings of the appointment held in session under
 * "CurrentAppointment" and writes them back when OK is pressed. OnInit loads localized captions
 * first, so the string manager is ready before Page_Load checks the login, reads the appointment
 * and the allowModify query flag. On the first request the frequency and occurrence lists are
 * bound and preselected from the appointment; on every request only the panel matching the
 * selected frequency is shown. btnOk_Click validates the date range, copies the choices for the
 * active frequency back into the appointment and closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria;
using Valraria.Administrator;
using Valraria.Data;

using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Calendar
{
	public partial class RecurringDlg : System.Web.UI.Page
	{
		/// <summary>
		/// Taken from session in SetInterfaceStrings during OnInit; Page_Load, the list builders
		/// and btnOk_Click all rely on it being set by then.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		protected System.Web.UI.WebControls.PlaceHolder recOccurencePHolder;

		#region "Web neccessities"
        /// <summary>
        /// Captions read by the markup's data-binding expressions; they must be filled before
        /// DataBind in SetInterfaceStrings runs.
        /// </summary>
        protected string interfaceStringPageTitle = "";
		protected string interfaceStringFrequency = "";
		protected string interfaceStringOccurence = "";
		protected string interfaceStringEvery = "";
		protected string interfaceStringOfMonth = "";
		protected string interfaceStringDateRange = "";
        protected string interfaceStringStartDate = "";
        protected string interfaceStringEndDate = "";
		protected string interfaceStringSkipWeekend = "";
        protected string interfaceStringNearestWeekend = "";
		
		private void SetInterfaceStrings()
        {

            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_CAL_REC_PAGE_TITLE");
            interfaceStringFrequency = m_StrResMgr.GetString(-1, "GEN_CAL_REC_FREQENCY");
            interfaceStringOccurence = m_StrResMgr.GetString(-1, "GEN_CAL_REC_OCCURENCE");
            interfaceStringEvery = m_StrResMgr.GetString(-1, "GEN_CAL_REC_EVERY");
            interfaceStringOfMonth = m_StrResMgr.GetString(-1, "GEN_CAL_REC_OF_MONTH");
            interfaceStringDateRange= m_StrResMgr.GetString(-1, "GEN_CAL_REC_DATE_RANGE");
            interfaceStringStartDate = m_StrResMgr.GetString(-1, "FLD_CAL_REC_START_DATE");
            interfaceStringEndDate = m_StrResMgr.GetString(-1, "FLD_CAL_REC_END_DATE");
            interfaceStringSkipWeekend = m_StrResMgr.GetString(-1, "GEN_CAL_REC_SKIP_WEEKEND");
            interfaceStringNearestWeekend = m_StrResMgr.GetString(-1, "GEN_CAL_REC_MOVE_TO_NEAREST_WEEKEND");

			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			this.DataBind();
		}
		#endregion

		/// <summary>
		/// Built per request from the session address book and used only to read the frequency
		/// option list.
		/// </summary>
		private OptionAccess optionAccess;
		private Appointment currentAppt;
		/// <summary>
		/// From the allowModify query value; decides whether lists, checkboxes, dates and the OK
		/// button can be used.
		/// </summary>
		private bool bAllowModify;

		protected void Page_Load(object sender, System.EventArgs e)
		{

			// Must set NOT to cache, otherwise when user clicks IE's BACK button, the page may not refresh
			// so that logic won't work correctly.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

			// Access current session
			String nAB = "";
			AddressBookMaster oAB = null;
			if(Session["maxAb"] != null)
			{
				// The login check runs only when the address book is in session; without it the
				// request is refused.
				nAB = UserAccess.CheckLogin(this);
				oAB = (AddressBookMaster)Session["maxAb"];
			}
			else
				throw new UnauthorizedAccessException();

			// Access current AB
			optionAccess = oAB.CreateOptionAccess(nAB);
			// if Session does not contain Option list information, create new one.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			// Storing the list back means later requests start from the cached copy instead of
			// rebuilding it.
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			// Set dynamic image path.
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Close this dialog box if user clicks on CANCEL button
			btnCancel.Attributes.Add("onclick", "window.close()");
			
			if(Session["CurrentAppointment"] == null)
				throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_CAL_REC_CANNOT_FIND"));
			
			currentAppt = (Appointment)Session["CurrentAppointment"];

			// Convert.ToBoolean accepts only "true" or "false", in any case; any other text throws
			// FormatException.
			bAllowModify = Convert.ToBoolean(Request.QueryString["allowModify"].ToString());
		
			// Runs before SetListItems, so the weekday fallbacks are added only to lists this
			// binding left empty.
			LoadListBoxes();
			
			if(!IsPostBack)
			{
				SetListItems();
				LoadFrequences();
				recStartDate.Text = currentAppt.RecurringStartDate.DateValue;
				recEndDate.Text = currentAppt.RecurringEndDate.DateValue;
				PresetDate(recStartDate);
				PresetDate(recEndDate);
			}

			// Display specific occurence selection board that related to selected Frequence type
			DisplayOccurencePanel();	

			// When editing is not allowed the OK button is not rendered, so btnOk_Click cannot be
			// triggered from the page.
			btnOk.Visible = bAllowModify;

			if(btnOk.Visible)
				JavaScript.SetDefaultButton(this, btnOk.ID);
		}

		#region "MX Web Base procedures"
		/// <summary>
		/// Fills fixed weekday and day-type choices only for lists that are still empty, so bound
		/// option lists are never overwritten.
		/// </summary>
		private void SetListItems()
		{
			// Set weekday order explicitly, one item per day
			if(recWeeklyDayName.Items.Count<=0)
			{
				recWeeklyDayName.Items.AddRange(new ListItem[] {
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_SUN"), "Sunday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_MON"), "Monday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_TUE"), "Tuesday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_WED"), "Wednesday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_THU"), "Thursday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_FRI"), "Friday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_SAT"), "Saturday")});
			}
			
				if(recMonthlyDayName.Items.Count<=0)
			{
				recMonthlyDayName.Items.AddRange(new ListItem[] {
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_SUN"), "Sunday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_MON"), "Monday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_TUE"), "Tuesday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_WED"), "Wednesday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_THU"), "Thursday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_FRI"), "Friday"),
																	new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_SAT"), "Saturday")});
			}

			if(recDayOfMonthDayType.Items.Count<=0)
			{
				recDayOfMonthDayType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_DAY"), "Day"));
				recDayOfMonthDayType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_RECUR_DLG_WEEKDAY"), "Weekday"));
			}
		}

		/// <summary>
		/// An empty box gets today's date, then the appointment's own date if that string parses in
		/// invariant culture; a parse failure leaves today's date in place.
		/// </summary>
		private void PresetDate(TextBox oTextBox)
		{
			if(oTextBox.Text == string.Empty)
			{
				oTextBox.Text = DateTime.Today.ToShortDateString();

				try
				{
					if(currentAppt.DateTime.DateValue != "")
						oTextBox.Text = DateTime.Parse(currentAppt.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).ToShortDateString();
				}
				catch{/*Do nothing*/}
			}
		}
		#endregion

		#region "Dataset loading procedures"
		/// <summary>
		/// Binds the frequency list, selects the appointment's frequency and preselects the
		/// matching panel's controls from the stored occurrence, weekday and flag values.
		/// </summary>
		private void LoadFrequences()
		{
			OptionList opList = optionAccess.ReadList(currentAppt.RecurringFrequency);

			BindList(recFrequency, opList);

			SelectByValue(recFrequency, currentAppt.RecurringFrequency);

			// Values 0 to 4 match the Daily, Weekly, DayOfMonth, Monthly and Yearly panels shown
			// by DisplayOccurencePanel and read back in btnOk_Click.
			switch(currentAppt.RecurringFrequency.Value)
			{
				case 0: // Daily selection panel
					// Any nonzero stored value counts as checked.
					recSkipWeekends.Checked = (currentAppt.RecurringSkipWeekend.Value == 0) ? false : true;
					break;

				case 1: // Weekly slection panel
					SelectByValue(recWeeklyDayNumber, currentAppt.RecurringOccurrences);
					SelectByValue(recWeeklyDayName, currentAppt.RecurringDayOfWeek);
					break;

				case 2: // Date of month slection panel
					SelectByValue(recDayOfMonthDayNumber, currentAppt.RecurringOccurrences);
					SelectByValue(recDayOfMonthDayType, currentAppt.RecurringDayOfWeek);
					break;

				case 3: // Monthly slection panel
					SelectByValue(recMonthlyDayNumber, currentAppt.RecurringOccurrences);
					SelectByValue(recMonthlyDayName, currentAppt.RecurringDayOfWeek);
					break;

				case 4: // Yearly slection panel
					recMoveToNearestWeekday.Checked = (currentAppt.RecurringMoveToWeekday.Value == 0) ? false : true;
					break;
			}			
		}


		/// <summary>
		/// Binding happens on the first request only; after that the lists come back from view
		/// state.
		/// </summary>
		private void LoadListBoxes()
		{
			if(IsPostBack)
				return;

			// Load Recurring Occurrences options
			MxInteger mxInt = new MxInteger("", "", currentAppt.RecurringFrequency.MinimumValue, currentAppt.RecurringFrequency.MaximumValue, true);
			mxInt.Value = currentAppt.RecurringFrequency.MinimumValue;
			while(mxInt.Value < currentAppt.RecurringFrequency.MaximumValue)
			{
				// Compares the text form of the value, so a frequency of 2 binds the DayOfMonth
				// number and day-type lists.
				switch(mxInt.ToString())
				{
					case "1":
						BindList(recWeeklyDayNumber, currentAppt.GetRecurringOccurrencesList(mxInt));
						BindList(recWeeklyDayName, currentAppt.GetRecurringDayOfWeekList(mxInt));
						break;
					case "2":
						BindList(recDayOfMonthDayNumber, currentAppt.GetRecurringOccurrencesList(mxInt));
						BindList(recDayOfMonthDayType, currentAppt.GetRecurringDayOfWeekList(mxInt));
						break;
					case "3":
						BindList(recMonthlyDayNumber, currentAppt.GetRecurringOccurrencesList(mxInt));
						BindList(recMonthlyDayName, currentAppt.GetRecurringDayOfWeekList(mxInt));
						break;
				}
				mxInt.Value++;
			}
		}
		#endregion

		#region "Helper Collections for dataset loading"
		/// <summary>
		/// Each bound list is enabled only when editing is allowed, and existing items are cleared
		/// so data binding does not append duplicates.
		/// </summary>
		private void BindList(ListControl lBox, OptionList opList)
		{
			lBox.Enabled = bAllowModify;
			lBox.Items.Clear();
			
			lBox.DataSource		= opList;
			lBox.DataValueField	= "FieldValue";
			lBox.DataTextField	= "DisplayValue";
			lBox.DataBind();

			// Falls back to the first item so a bound list always has a selection when it has any
			// items.
			if(lBox.Items.Count>0 && lBox.SelectedItem == null)
				lBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Clears the current selection first; when no item's value equals the stored number, the
		/// list is left with nothing selected.
		/// </summary>
		private void SelectByValue(ListControl lBox, MxInteger mxInt)
		{
			ListItem listItem = lBox.Items.FindByValue(mxInt.Value.ToString());
			
			lBox.SelectedIndex = -1; 
			if(listItem != null)
				listItem.Selected = true;
		}
		#endregion
		
		#region "Occurrence Panel collections"
		/// <summary>
		/// Runs on every request because panel visibility is set in code each time; on a postback
		/// the selected frequency comes from view state.
		/// </summary>
		private void DisplayOccurencePanel()
		{
			string selectedFreq = recFrequency.SelectedValue;

			// Set all selected specific occurence panels to Invisible
			HideAllOccurences();

			// Read-only mode locks the frequency list, every panel's list boxes and checkboxes,
			// and both date boxes.
			if(!bAllowModify)
			{
				recFrequency.Enabled = false;
				DisableAllOccurences();
				// Disable the returned date range
				recStartDate.Enabled = false;
				recEndDate.Enabled = false;
			}

			// display selected frequences' occurence panel
			switch(selectedFreq)
			{
				case "0":
					ShowAllControls(occurence_Daily);
					break;
				case "1":
					ShowAllControls(occurence_Weekly);
					break;
				case "2":
					ShowAllControls(occurence_DayOfMonth);
					break;
				case "3":
					ShowAllControls(occurence_Monthly);
					break;
				case "4":
					ShowAllControls(occurence_Yearly);
					break;
			}
		}

		/// <summary>
		/// Hiding all panels first guarantees that at most one panel is visible after the switch.
		/// </summary>
		private void HideAllOccurences()
		{
			HideAllControls(occurence_Daily);
			HideAllControls(occurence_Weekly);
			HideAllControls(occurence_DayOfMonth);
			HideAllControls(occurence_Monthly);
			HideAllControls(occurence_Yearly);
		}

		/// <summary>
		/// A panel that is already hidden is skipped; otherwise the panel and each direct child are
		/// hidden.
		/// </summary>
		private void HideAllControls(Panel panel)
		{
			if(!panel.Visible)
				return;

			panel.Visible = false;
			foreach(System.Web.UI.Control ctrl in panel.Controls)
				ctrl.Visible = false;
		}

		private void DisableAllOccurences()
		{
			DisableAllControls(occurence_Daily);
			DisableAllControls(occurence_Weekly);
			DisableAllControls(occurence_DayOfMonth);
			DisableAllControls(occurence_Monthly);
			DisableAllControls(occurence_Yearly);
		}

		/// <summary>
		/// Matches on the exact runtime type name, so only direct children whose type is named
		/// ListBox or CheckBox are disabled, not other list types or nested controls.
		/// </summary>
		private void DisableAllControls(Panel panel)
		{
			foreach(System.Web.UI.Control ctrl in panel.Controls)
			{
				if(ctrl.GetType().Name == "ListBox")
					((ListBox)ctrl).Enabled = false;
				if(ctrl.GetType().Name == "CheckBox")
					((CheckBox)ctrl).Enabled = false;
			}
		}

		/// <summary>
		/// Mirror of HideAllControls: a visible panel is left alone, otherwise it and its direct
		/// children are made visible.
		/// </summary>
		private void ShowAllControls(Panel panel)
		{
			if(panel.Visible)
				return;

			panel.Visible = true;
			foreach(System.Web.UI.Control ctrl in panel.Controls)
				ctrl.Visible = true;
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Must run before Page_Load, which uses m_StrResMgr for error messages and list
			// captions.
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		}
		#endregion

		/// <summary>
		/// Validates and saves the dialog; any exception, including a parse failure, is shown as an
		/// alert and the window stays open with the session entry not written again.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Both dates are parsed with the server's current culture; a start later than the
				// end is rejected, and equal dates pass.
				DateTime startDate = DateTime.Parse(recStartDate.Text);
				DateTime endDate = DateTime.Parse(recEndDate.Text);
				// Start date can not after End date
				if(startDate.Ticks > endDate.Ticks)
					throw new Exception(m_StrResMgr.GetString(-1, "MSG_EXP_CAL_REC_DATE_ORDER"));
				
				currentAppt.RecurringStartDate.DateValue = MaxData.ParseStringToMxDate(recStartDate.Text);
				
				currentAppt.RecurringEndDate.DateValue = MaxData.ParseStringToMxDate(recEndDate.Text);
							
				// int.Parse throws when nothing is selected, which lands in the alert path below.
				currentAppt.RecurringFrequency.Value = int.Parse(recFrequency.SelectedValue);

				// Only the fields of the selected frequency are written; values that belong to
				// other panels stay as they were on the appointment.
				switch(recFrequency.SelectedValue)
				{
					case "0":
						// The checkbox is stored as 1 or 0, the same encoding LoadFrequences reads
						// as nonzero means checked.
						currentAppt.RecurringSkipWeekend.Value = (recSkipWeekends.Checked) ? 1 : 0;
						break;
					case "1":
						currentAppt.RecurringOccurrences.Value = int.Parse(recWeeklyDayNumber.SelectedValue);
						currentAppt.RecurringDayOfWeek.Value = int.Parse(recWeeklyDayName.SelectedValue);
						break;
					case "2":
						currentAppt.RecurringOccurrences.Value = int.Parse(recDayOfMonthDayNumber.SelectedValue);
						currentAppt.RecurringDayOfWeek.Value = int.Parse(recDayOfMonthDayType.SelectedValue);					
						break;
					case "3":
						currentAppt.RecurringOccurrences.Value = int.Parse(recMonthlyDayNumber.SelectedValue);
						currentAppt.RecurringDayOfWeek.Value = int.Parse(recMonthlyDayName.SelectedValue);					
						break;
					case "4":
						currentAppt.RecurringMoveToWeekday.Value = (recMoveToNearestWeekday.Checked) ? 1 : 0;
						break;
				}
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, ex.Message);
				return;
			}

			// Session.Add replaces any existing "CurrentAppointment" entry with the updated
			// appointment.
			Session.Add("CurrentAppointment", currentAppt);

			// The "1" passed on close is the dialog's success result; Cancel closes through
			// window.close without it.
			JavaScript.CloseWindow(this, "1");
		}

		
	} // End clas
} // End namespace
